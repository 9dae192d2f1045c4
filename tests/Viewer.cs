using System.Reflection;
using ImageMagick;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AVIF_WebP_Image_Viewer.Tests
{
    /// <summary>
    /// Starts Form1 as Program does: from the folder that holds Language\ and AWI_Viewer.ini,
    /// with Path naming the Ghostscript stand-in, and ImageMagick loaded after GDI+. While a form
    /// runs, every message box is answered and its caption and text are kept in Boxes, and every
    /// other dialog is handed to OnDialog (closed when that is null).
    /// </summary>
    static class Viewer
    {
        public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(Folder, "..", "..", "..", "..", "stubs"));
        public static readonly string Ini = Path.Combine(Folder, "AWI_Viewer.ini");
        public static readonly List<string> Boxes = new List<string>();
        public static Action<Form>? OnDialog;

        private static readonly Type BoxType = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);

        static Viewer()
        {
            Environment.CurrentDirectory = Folder;
            Program.LoadMagickNative();
        }

        /// <summary>
        /// Shows a new Form1 (its Load runs) in the given language (null: a first run, with no
        /// AWI_Viewer.ini), with or without Ghostscript on Path. The language arrays are emptied
        /// first, as at a fresh start.
        /// </summary>
        public static Form1 Start(string? language = "English", bool ghostscript = true, string displayTime = "1")
        {
            File.Delete(Ini);
            if (language != null)
            {
                File.WriteAllText(Ini, "Language," + language + "\nDisplay_time," + displayTime + "\n");
            }
            ViewerSettings.Message = null;
            ViewerSettings.Msg_String = null;
            ViewerSettings.Message_Count = 0;
            ViewerSettings.Text = null;
            ViewerSettings.Text_String = null;
            ViewerSettings.Text_Count = 0;
            ViewerSettings.Ghostscript_confirmation = false;
            Environment.SetEnvironmentVariable("Path", ghostscript ? Stubs : Folder);
            Boxes.Clear();
            OnDialog = null;

            // As under Application.Run: awaits and Progress reports come back to this thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var form = new Form1();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) => Answer();
            timer.Start();
            form.Disposed += (s, e) => timer.Dispose();
            form.Show();
            Pump(() => false, 200);
            return form;
        }

        private static void Answer()
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (open.GetType() == BoxType)
                {
                    Boxes.Add(open.Text + ": " + BoxType.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
                    open.Close();
                }
                else if (open.Modal && open.Visible)
                {
                    Action<Form>? handle = OnDialog;
                    OnDialog = null;
                    if (handle != null)
                    {
                        handle(open);
                    }
                    else
                    {
                        open.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Makes a new folder, lets fill put files in it, starts the viewer, lists the
        /// folder and runs test; then closes the viewer and removes the folder.
        /// </summary>
        public static void Run(Action<string> fill, Action<Form1, string> test, bool ghostscript = true)
        {
            string folder = NewFolder();
            try
            {
                fill(folder);
                Form1 form = Start(ghostscript: ghostscript);
                try
                {
                    Boxes.Clear();
                    Open(form, folder);
                    test(form, folder);
                }
                finally
                {
                    form.Close();
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public static bool Pump(Func<bool> until, int milliseconds = 15000)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                if (until())
                {
                    return true;
                }
                Thread.Sleep(10);
            }
            return false;
        }

        /// <summary>A private field of the form, such as a control the designer made.</summary>
        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Calls a private method of the form.</summary>
        public static object Call(object form, string name, params object[] args)
        {
            return form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>A new empty folder under the system's temporary folder.</summary>
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "awi_test_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Opens a folder made by NewFolder the way a user does: expanding the root "/" and each
        /// folder on the way, then selecting the folder's node, which lists it.
        /// </summary>
        public static TreeNode Open(Form1 form, string folder)
        {
            TreeView tree = Get<TreeView>(form, "treeView1");
            TreeNode node = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "/");
            foreach (string name in folder.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == name);
            }
            tree.SelectedNode = node;
            Pump(() => false, 100);
            return node;
        }

        /// <summary>Raises a control's event as the user's action would, e.g. "OnEnter", "OnKeyDown".</summary>
        public static void Raise(Control control, string on, EventArgs args)
        {
            typeof(Control).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
        }

        /// <summary>Drags the zoom slider to percent: pressed, moved, let go.</summary>
        public static void Slide(Form1 form, int percent)
        {
            TrackBar slider = Get<TrackBar>(form, "trackBar1");
            var mouse = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            Raise(slider, "OnMouseDown", mouse);
            slider.Value = percent;
            Raise(slider, "OnMouseUp", mouse);
        }

        /// <summary>Enters the ratio box and types percent.</summary>
        public static void Type(Form1 form, int percent)
        {
            NumericUpDown box = Get<NumericUpDown>(form, "numericUpDown1");
            Raise(box, "OnEnter", EventArgs.Empty);
            box.Value = percent;
        }

        /// <summary>Writes a w x h image of one colour, in the format its extension names.</summary>
        public static string Write(string folder, string name, int width, int height, string color = "red")
        {
            string file = Path.Combine(folder, name);
            using (var image = new MagickImage(new MagickColor(color), (uint)width, (uint)height))
            {
                image.Write(file);
            }
            return file;
        }

        /// <summary>Sets a file's length: zeros are added (sparse, so even a gigabyte is free).</summary>
        public static string Pad(string file, long length)
        {
            using (var stream = new FileStream(file, FileMode.OpenOrCreate))
            {
                stream.SetLength(length);
            }
            return file;
        }

        /// <summary>The list's item of that name.</summary>
        public static ListViewItem Item(Form1 form, string name)
        {
            return Get<ListView>(form, "listView1").Items.Cast<ListViewItem>().First(i => i.Text == name);
        }

        /// <summary>The texts of the list's items, in their order.</summary>
        public static string[] Items(Form1 form)
        {
            return Get<ListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>The text of the list's selected item.</summary>
        public static string Selected(Form1 form)
        {
            return Get<ListView>(form, "listView1").SelectedItems[0].Text;
        }

        /// <summary>The status bar's label n (1 to 5).</summary>
        public static string Label(Form1 form, int n)
        {
            return Get<ToolStripStatusLabel>(form, "toolStripStatusLabel" + n).Text;
        }

        /// <summary>What pictureBox1 shows.</summary>
        public static Bitmap Picture(Form1 form)
        {
            return (Bitmap)Get<PictureBox>(form, "pictureBox1").Image;
        }

        /// <summary>Clicks a tool strip button or menu item, or a button, by its name.</summary>
        public static void Click(Form1 form, string name)
        {
            object item = Get<object>(form, name);
            if (item is ToolStripItem strip)
            {
                strip.PerformClick();
            }
            else
            {
                ((Button)item).PerformClick();
            }
            Pump(() => false, 50);
        }
    }
}
