using System.Reflection;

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
        public static Form1 Start(string? language = "English", bool ghostscript = true)
        {
            File.Delete(Ini);
            if (language != null)
            {
                File.WriteAllText(Ini, "Language," + language + "\nDisplay_time,1\n");
            }
            ViewerSettings.Message = null;
            ViewerSettings.Msg_String = null;
            ViewerSettings.Message_Count = 0;
            ViewerSettings.Text = null;
            ViewerSettings.Text_String = null;
            ViewerSettings.Text_Count = 0;
            ViewerSettings.Ghostscript_confirmation = false;
            Environment.SetEnvironmentVariable("Path", ghostscript ? Stubs : "");
            Boxes.Clear();
            OnDialog = null;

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

        /// <summary>
        /// A new empty folder under the Documents folder, whose node the tree shows at start.
        /// (Under Mono the children of the root "/" cannot be listed: their FullPath "/\\x" is
        /// taken for a network path.)
        /// </summary>
        public static string NewFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "awi_test_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Opens a folder made by NewFolder the way a user does: expanding the Documents node,
        /// then selecting the folder's node, which lists it.
        /// </summary>
        public static TreeNode Open(Form1 form, string folder)
        {
            TreeView tree = Get<TreeView>(form, "treeView1");
            TreeNode node = tree.Nodes.Cast<TreeNode>().First(n => n.Text == Path.GetDirectoryName(folder));
            node.Expand();
            node = node.Nodes.Cast<TreeNode>().First(n => n.Text == Path.GetFileName(folder));
            tree.SelectedNode = node;
            Pump(() => false, 100);
            return node;
        }
    }
}
