/*
 * Runs the main window of an image viewer built on Magick.NET (ImageMagick). At load it checks for
 * the language folder, reads or creates a comma-separated settings file, and loads interface
 * strings. It then asks a remote text file for the latest version, fills the folder tree with user
 * folders and drives, and resets a thumbnail folder under local application data. The toolbar
 * buttons, two menus and two plain buttons share the same handlers. The zoom-in handler moves
 * DspRatio in steps of 5 up to Maxrate and copies it into numericUpDown1. Settings, interface
 * strings and thumbnail bookkeeping live in the static ViewerSettings.
 */
using ImageMagick;
using ImageMagick.Formats;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO.Compression;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using static System.Net.Mime.MediaTypeNames;

#pragma warning disable CA1416

namespace AVIF_WebP_Image_Viewer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Display ratio in percent, starting at 100; the zoom-in handler raises it by 5 and writes
        /// the new value into numericUpDown1.
        /// </summary>
        private int DspRatio = 100;
        private int Initial_DspRatio = 100;
        /// <summary>
        /// Upper limit for DspRatio, checked before each zoom step; at its starting value of 0 the
        /// check 100 + 5 &gt; 0 holds, so zoom-in only warns until something raises it.
        /// </summary>
        private int Maxrate = 0;
        /// <summary>
        /// Set to true by the Escape key in Form1_KeyDown.
        /// </summary>
        private bool Canceled = false;
        private bool Auto_Play = false;
        private bool Set_Thumbnail = false;
        private int ListItemsNum;
        private int sel_Index;
        /// <summary>
        /// Set to 1 just before the zoom-in handler writes numericUpDown1.Value, so it is already 1
        /// when that write raises the control's value-changed event.
        /// </summary>
        private int IsValueChanging = 0;

        /// <summary>
        /// Controls created by InitializeComponent; the numbered names are the ones the constructor
        /// uses to share click handlers.
        /// </summary>
        private ToolStripButton toolStripButton10;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem toolStripMenuItem28;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripButton toolStripButton14;
        private ToolStripButton toolStripButton11;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripButton toolStripButton9;
        private MenuStrip menuStrip1;
        private Panel panel1;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private TreeView treeView1;
        private ImageList imageList1;
        private ToolStrip toolStrip2;
        private ToolStripButton toolStripButton15;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripButton toolStripButton16;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripButton toolStripButton17;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripButton toolStripButton18;
        private ToolStripSeparator toolStripSeparator16;
        private Button button2;
        private Button button1;
        private TrackBar trackBar1;
        private Label label18;
        private ListBox listBox1;
        private Label label19;
        private Panel panel2;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem toolStripMenuItem19;
        private ToolStripMenuItem toolStripMenuItem20;
        private ToolStripMenuItem toolStripMenuItem21;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem toolStripMenuItem22;
        private ToolStripMenuItem toolStripMenuItem23;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem toolStripMenuItem24;
        private ToolStripMenuItem toolStripMenuItem25;
        private ToolStripMenuItem toolStripMenuItem26;
        private ToolStripMenuItem toolStripMenuItem27;
        private PictureBox pictureBox1;
        private ToolStripButton toolStripButton1;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripButton7;
        private ToolStripButton toolStripButton8;
        private ToolStripSeparator toolStripSeparator7;
        private ImageList imageList2;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripMenuItem toolStripMenuItem16;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem17;
        private ToolStripMenuItem toolStripMenuItem31;
        private ToolStripMenuItem toolStripMenuItem18;
        private ToolStripMenuItem toolStripMenuItem32;
        private ToolStripMenuItem toolStripMenuItem33;
        private ToolStripMenuItem toolStripMenuItem34;
        private ToolStripMenuItem toolStripMenuItem35;
        private ToolStripMenuItem toolStripMenuItem36;
        private ToolStripMenuItem toolStripMenuItem37;
        private ToolStripMenuItem toolStripMenuItem38;
        private ToolStripMenuItem toolStripMenuItem39;
        private ToolStripMenuItem toolStripMenuItem40;
        private ToolStripMenuItem toolStripMenuItem29;
        private ToolStripMenuItem toolStripMenuItem41;
        private ToolStripMenuItem toolStripMenuItem30;
        private ToolStripMenuItem toolStripMenuItem42;
        private ToolStripMenuItem toolStripMenuItem43;
        private ToolStripMenuItem toolStripMenuItem44;
        private ToolStripSeparator toolStripSeparator8;
        private ListBox listBox2;
        private Label label20;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private Panel panel3;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ToolStrip toolStrip3;
        private ToolStripButton toolStripButton12;
        private ToolStripButton toolStripButton13;
        private ToolStripButton toolStripButton19;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolStripMenuItem45;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton toolStripButton20;
        private ImageList imageList3;
        private ListView listView2;
        private Label label1;
        private SplitContainer splitContainer3;
        private NumericUpDown numericUpDown1;
        private ColumnHeader Lv2_columnHeader1;
        private ColumnHeader Lv2_columnHeader2;
        private Button button3;
        private ToolStripButton toolStripButton21;
        private ToolStripMenuItem toolStripMenuItem46;
        private ToolStripMenuItem toolStripMenuItem47;
        private ToolStripMenuItem toolStripMenuItem48;
        private System.ComponentModel.IContainer? components = null;

        [Obsolete]
        public Form1()
        {
            // InitializeComponent has to run first: it creates every control subscribed below, and
            // adding a handler to a field that is still null would throw NullReferenceException.
            InitializeComponent();
            // Main-menu and context-menu items reuse the toolbar handlers, so one command runs the
            // same method from any of them; only the sender differs, and none of the shown
            // handlers reads it.
            toolStripMenuItem2.Click += new EventHandler(this.toolStripButton1_Click);
            toolStripMenuItem4.Click += new EventHandler(this.toolStripButton4_Click);
            toolStripMenuItem5.Click += new EventHandler(this.toolStripButton5_Click);
            toolStripMenuItem8.Click += new EventHandler(this.toolStripButton6_Click);
            toolStripMenuItem9.Click += new EventHandler(this.toolStripButton7_Click);
            toolStripMenuItem10.Click += new EventHandler(this.toolStripButton8_Click);
            toolStripMenuItem11.Click += new EventHandler(this.toolStripButton9_Click);
            toolStripMenuItem12.Click += new EventHandler(this.toolStripButton10_Click);
            toolStripMenuItem13.Click += new EventHandler(this.toolStripButton11_Click);
            toolStripMenuItem19.Click += new EventHandler(this.toolStripButton4_Click);
            toolStripMenuItem20.Click += new EventHandler(this.toolStripButton5_Click);
            toolStripMenuItem21.Click += new EventHandler(this.toolStripButton6_Click);
            toolStripMenuItem22.Click += new EventHandler(this.toolStripButton7_Click);
            toolStripMenuItem23.Click += new EventHandler(this.toolStripButton8_Click);
            toolStripMenuItem24.Click += new EventHandler(this.toolStripButton9_Click);
            toolStripMenuItem25.Click += new EventHandler(this.toolStripButton10_Click);
            toolStripMenuItem26.Click += new EventHandler(this.toolStripButton11_Click);
            // These items call the list selection handler directly, so it also runs on a menu
            // click with the current selection unchanged.
            toolStripMenuItem27.Click += new EventHandler(this.listView1_SelectedIndexChanged);
            toolStripMenuItem28.Click += new EventHandler(this.listView1_SelectedIndexChanged);
            toolStripMenuItem31.Click += new EventHandler(this.toolStripButton1_Click);
            toolStripMenuItem32.Click += new EventHandler(this.toolStripButton4_Click);
            toolStripMenuItem33.Click += new EventHandler(this.toolStripButton5_Click);
            toolStripMenuItem34.Click += new EventHandler(this.toolStripButton6_Click);
            toolStripMenuItem35.Click += new EventHandler(this.toolStripButton7_Click);
            toolStripMenuItem36.Click += new EventHandler(this.toolStripButton8_Click);
            toolStripMenuItem37.Click += new EventHandler(this.toolStripButton9_Click);
            toolStripMenuItem38.Click += new EventHandler(this.toolStripButton10_Click);
            toolStripMenuItem39.Click += new EventHandler(this.toolStripButton11_Click);
            toolStripMenuItem40.Click += new EventHandler(this.listView1_SelectedIndexChanged);
            toolStripMenuItem41.Click += new EventHandler(this.toolStripMenuItem14_Click);
            toolStripMenuItem42.Click += new EventHandler(this.toolStripMenuItem15_Click);
            toolStripMenuItem43.Click += new EventHandler(this.toolStripMenuItem16_Click);
            toolStripMenuItem45.Click += new EventHandler(this.toolStripButton20_Click);
            toolStripMenuItem46.Click += new EventHandler(this.toolStripButton21_Click);
            toolStripMenuItem47.Click += new EventHandler(this.toolStripButton21_Click);
            toolStripMenuItem48.Click += new EventHandler(this.toolStripButton21_Click);
            toolStripButton14.Click += new EventHandler(this.listView1_SelectedIndexChanged);
            // button1 goes to the same handler as toolStripButton5, and button2 to
            // toolStripButton4_Click, the zoom-in step below.
            button1.Click += new EventHandler(this.toolStripButton5_Click);
            button2.Click += new EventHandler(this.toolStripButton4_Click);
            // The wheel handler on listView1 is attached here in code, next to the click wiring.
            listView1.MouseWheel += new System.Windows.Forms.MouseEventHandler(listView1_MouseWheel);
        }

        /// <summary>
        /// Startup order matters: the language folder check comes first, then the settings file,
        /// then the strings. Everything after uses those strings for its messages. Any exception
        /// from the settings file onward skips the rest of the setup and only shows its message, so
        /// the window still opens.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // The wait cursor is set back to the default only on the path that reaches the
            // status-bar update below.
            Cursor.Current = Cursors.WaitCursor;
            this.listView1.Items.Clear();
            toolStripMenuItem3.Enabled = false;
            Display_Clear();

            try
            {
                // Paths here are built from the program's folder, so a start from another working
                // directory, such as a shortcut or a file association, finds the same files.
                if (!Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language")))
                {
                    // The culture name chooses the text here because no language strings are
                    // loaded yet.
                    if (CultureInfo.CurrentCulture.Name == "ja-JP")
                    {
                        MessageBox.Show("言語ファイルフォルダが見つかりません。" + Environment.NewLine + Environment.NewLine + "プログラムを再インストールしてください。", "重大なエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Language file folder not found." + Environment.NewLine + Environment.NewLine + "Please reinstall the program.", "Critical error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Close does not end this method, so the return is what stops the setup below
                    // from running.
                    this.Close();
                    return;
                }

                // The settings file name comes from ViewerSettings.IWAconvini and sits beside the
                // program.
                if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ViewerSettings.IWAconvini)))
                {
                    string[] Option;
                    using StreamReader sr = new StreamReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ViewerSettings.IWAconvini), Encoding.GetEncoding("UTF-8"));
                    // Peek returns -1 at the end of the stream, so every line is read, including
                    // blank ones.
                    while (sr.Peek() > -1)
                    {
                        // Each line is "key,value". Unknown keys are ignored. A line with no comma
                        // has no Option[1], so the exception goes to the outer catch, which shows
                        // it and skips all the setup that follows; the file is closed all the same.
                        Option = sr.ReadLine().Split(',');

                        // Keys match exactly and are case-sensitive, and text after a second comma
                        // is dropped: "Language,English,x" gives Option[1] = "English".
                        switch (Option[0])
                        {
                            case "Language":
                                // The value is taken as it stands; "Language," gives an empty
                                // string, which the check further down turns into English.
                                ViewerSettings.Language = Option[1];
                                break;

                            case "Display_time":
                                // TryParse writes straight into the static field and leaves 0
                                // there on failure, so the else branch has to overwrite it:
                                // "Display_time,abc" ends as 10.
                                if (int.TryParse(Option[1], out ViewerSettings.Display_time))
                                {
                                }
                                else
                                {
                                    ViewerSettings.Display_time = 10;
                                }
                                break;
                        }
                    }
                    sr.Close();
                }
                else
                {
                    // With no settings file, the defaults are written in the same "key,value" form
                    // the reader above expects, so the next start takes the read branch.
                    StreamWriter sw = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ViewerSettings.IWAconvini), false, Encoding.GetEncoding("UTF-8"));

                    if (CultureInfo.CurrentCulture.Name == "ja-JP")
                    {
                        ViewerSettings.Language = "Japanese";
                        sw.WriteLine("Language,Japanese");
                    }
                    else
                    {
                        ViewerSettings.Language = "English";
                        sw.WriteLine("Language,English");
                    }
                    sw.WriteLine("Display_time,10");
                    ViewerSettings.Display_time = 10;
                    sw.Close();
                }
                // An empty language name would make Language_Set look for a language with no name,
                // so English is used instead.
                if (ViewerSettings.Language == "")
                {
                    ViewerSettings.Language = "English";
                }
                // Language_Set must fill ViewerSettings.Message; a null array afterwards is
                // treated as a failed load and closes the form.
                Language_Set(ViewerSettings.Language);
                if (ViewerSettings.Message == null)
                {
                    if (CultureInfo.CurrentCulture.Name == "ja-JP")
                    {
                        MessageBox.Show("インターフェース言語が取得できませんでした。" + Environment.NewLine + Environment.NewLine + "プログラムを再インストールしてください。", "重大なエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Failed to obtain interface language." + Environment.NewLine + Environment.NewLine + "Please reinstall the program.", "Critical error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    this.Close();
                    return;
                }

                // Stored before the thumbnail folder path is built from it at the end of this
                // method and again in Form1_FormClosed.
                ViewerSettings.LocalAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

                // Message holds keys and Msg_String the matching texts at the same index; a key
                // that is missing gives -1, and the built-in English text is used instead.
                int i = Array.IndexOf(ViewerSettings.Message, "Msg1");
                string Msg1;
                if (i != -1)
                {
                    Msg1 = ViewerSettings.Msg_String[i];
                }
                else
                {
                    Msg1 = "Error";
                }

                i = Array.IndexOf(ViewerSettings.Message, "Msg2");
                string Msg2;
                if (i != -1)
                {
                    Msg2 = ViewerSettings.Msg_String[i];
                }
                else
                {
                    Msg2 = "Number of files to read :";
                }

                i = Array.IndexOf(ViewerSettings.Message, "Msg25");
                string Msg25;
                if (i != -1)
                {
                    Msg25 = ViewerSettings.Msg_String[i];
                }
                else
                {
                    Msg25 = "Unable to connect to the server.";
                }

                i = Array.IndexOf(ViewerSettings.Message, "Msg26");
                string Msg26;
                if (i != -1)
                {
                    Msg26 = ViewerSettings.Msg_String[i];
                }
                else
                {
                    Msg26 = "Skip checking for updates.";
                }


                // This inner try keeps any network or parsing failure local, so it shows one
                // notice and startup continues with the tree and thumbnail setup.
                try
                {
                    // An available network does not mean the server answers; a failed request
                    // throws and lands in the catch below with the same notice.
                    if (NetworkInterface.GetIsNetworkAvailable())
                    {
                        string Site = "https://updates.example/AVIF_WebP_Image_Viewer/Version.txt";
                        string Rsltstr = "";
                        CookieContainer http_cc = new CookieContainer();
                        HttpWebRequest http = (HttpWebRequest)WebRequest.Create(Site);
                        http.CookieContainer = http_cc;
                        //GETメソッドでアクセスする
                        http.Accept = "text/html, application/xhtml+xml, */*";
                        //HTTPヘッダのReferrerを設定する
                        http.Referer = "https://updates.example/";
                        //リクエストヘッダの設定
                        http.Headers.Add("Accept-Language", "ja");
                        //ユーザエージェントの設定
                        http.UserAgent = "Mozilla/5.0 (compatible; MSIE 10.0; Windows NT 6.2; Trident/6.0)";
                        // The Host header is set to match the host in the request address.
                        http.Host = "updates.example";

                        //HttpWebResponseを取得
                        HttpWebResponse res = (HttpWebResponse)http.GetResponse();
                        //HTTPレスポンスからメッセージボディを取得
                        using (StreamReader readStream = new StreamReader(res.GetResponseStream()))
                        {
                            Rsltstr = readStream.ReadToEnd();
                        }

                        //指定した文字列を検索する
                        string Find_Text = "";
                        // The version is the text between "Version=" and the next "]": for
                        // "[Version=1.2.3]", Find_Text is "1.2.3"; with no "]" after the marker,
                        // no check is made.
                        int p = Rsltstr.IndexOf("Version=");
                        if (p != -1)
                        {
                            int q = Rsltstr.IndexOf("]", p);
                            if (q != -1)
                            {
                                // The start skips the 8 characters of "Version=", and the length
                                // is the distance to "]" less those 8.
                                Find_Text = Rsltstr.Substring(p + "Version=".Length, q - p - "Version=".Length);

                                // The parts are compared one by one, so "1.2.3" is newer than
                                // "1.0.0.0" whatever the number of parts.
                                Version Latest = new Version();
                                // Both start as version 0.0; Local keeps that value if Find_Text
                                // does not parse, because the local version is then never parsed.
                                Version Local = new Version();
                                // On failure Version.TryParse sets Latest to null, and a null on
                                // the left of ">" compares false, so an unreadable remote version
                                // never prompts.
                                if (Version.TryParse(Find_Text, out Latest))
                                {
                                    if (Version.TryParse(ViewerSettings.AssemblyVersion, out Local))
                                    { }
                                }

                                if (Latest > Local)
                                {
                                    DialogResult Answer;
                                    if (CultureInfo.CurrentCulture.Name == "ja-JP")
                                    {
                                        // Only the Japanese prompt appends the version string read
                                        // from the server.
                                        Answer = MessageBox.Show("新しいバージョンが利用可能です。" + Environment.NewLine + Environment.NewLine + "アップデートを行いますか？" + Environment.NewLine + Environment.NewLine + Find_Text, "アップデート確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                    }
                                    else
                                    {
                                        Answer = MessageBox.Show("A new version is available." + Environment.NewLine + Environment.NewLine + "Would you like to update?", "Update confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                    }

                                    if (Answer == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        // UseShellExecute must be true for a web address to open
                                        // in the default browser, because .NET's default of false
                                        // would try to start it as a program.
                                        System.Diagnostics.Process.Start(new ProcessStartInfo(@"https://updates.example/AVIF_WebP_Image_Viewer/AVIF_WebP_Image_Viewer.html") { UseShellExecute = true });
                                        // No return follows, so the rest of this method still runs
                                        // after Close.
                                        this.Close();
                                    }

                                    // Set only when a newer version was found, whether or not the
                                    // user agreed to update.
                                    ViewerSettings.Update_confirmation = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The same two messages appear for a missing network and for a failed
                        // request, and both mark Internet_connection false.
                        MessageBox.Show(Msg25 + "\r\n\r\n" + Msg26, Msg1);
                        ViewerSettings.Internet_connection = false;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show(Msg25 + "\r\n\r\n" + Msg26, Msg1);
                    ViewerSettings.Internet_connection = false;
                }

#pragma warning disable CA1416
                Cursor.Current = Cursors.Default;
                // The list was cleared at the start of this method, so this shows "Number of files
                // to read : 0" with the default text; the "0" format gives a whole number with no
                // group separators.
                toolStripStatusLabel1.Text = Msg2 + " " + listView1.Items.Count.ToString("0");
#pragma warning restore CA1416

                // User folders are added first and drives after them, all inside BeginUpdate and
                // EndUpdate so the tree redraws once.
                TreeNode tns;
                treeView1.BeginUpdate();
                string? Folder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                if (Directory.Exists(Folder))
                {
                    tns = new TreeNode(Folder);
                    // Indexes 10 to 13 mark the four user folders in the tree's image list, apart
                    // from the drive icons 0 to 7 below.
                    tns.ImageIndex = 10;
                    tns.SelectedImageIndex = 10;
                    treeView1.Nodes.Add(tns);
                    // A "dummy" child gives the node an expand button without listing its
                    // subfolders now; folders without subfolders get none and show no button.
                    if (Directory.GetDirectories(Folder).Length != 0)
                    {
                        tns.Nodes.Add("dummy");
                        // Only the Pictures node is expanded when the window opens.
                        tns.Expand();
                    }
                }

                Folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                if (Directory.Exists(Folder))
                {
                    tns = new TreeNode(Folder);
                    tns.ImageIndex = 11;
                    tns.SelectedImageIndex = 11;
                    treeView1.Nodes.Add(tns);
                    if (Directory.GetDirectories(Folder).Length != 0)
                    {
                        tns.Nodes.Add("dummy");
                    }
                }

                Folder = Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);
                if (Directory.Exists(Folder))
                {
                    tns = new TreeNode(Folder);
                    tns.ImageIndex = 12;
                    tns.SelectedImageIndex = 12;
                    treeView1.Nodes.Add(tns);
                    if (Directory.GetDirectories(Folder).Length != 0)
                    {
                        tns.Nodes.Add("dummy");
                    }
                }

                Folder = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                if (Directory.Exists(Folder))
                {
                    tns = new TreeNode(Folder);
                    tns.ImageIndex = 13;
                    tns.SelectedImageIndex = 13;
                    treeView1.Nodes.Add(tns);
                    if (Directory.GetDirectories(Folder).Length != 0)
                    {
                        tns.Nodes.Add("dummy");
                    }
                }

                // Each drive root, such as "C:\", becomes a top-level node with its text set to
                // the root path.
                string[] drives = System.Environment.GetLogicalDrives();

                foreach (string s in drives)
                {
                    tns = new TreeNode(s);
                    // The A: root gets its icon without a DriveInfo query, so the drive itself is
                    // not read.
                    if (s == "A:\\")
                    {
                        tns.ImageIndex = 0;
                        tns.SelectedImageIndex = 0;
                    }
                    else
                    {
                        // DriveInfo takes the root as it is, "C:\" on Windows and "/" under Mono.
                        DriveInfo drv = new DriveInfo(s);
                        switch (drv.DriveType)
                        {
                            case DriveType.Fixed:
                                //ハードディスク
                                tns.ImageIndex = 1;
                                tns.SelectedImageIndex = 1;
                                break;
                            case DriveType.CDRom:
                                //CDRom
                                tns.ImageIndex = 2;
                                tns.SelectedImageIndex = 2;
                                break;
                            case DriveType.Removable:
                                //リムーバブル
                                tns.ImageIndex = 3;
                                tns.SelectedImageIndex = 3;
                                break;
                            case DriveType.Network:
                                //ネットワーク
                                tns.ImageIndex = 4;
                                tns.SelectedImageIndex = 4;
                                break;
                            case DriveType.Ram:
                                tns.ImageIndex = 5;
                                tns.SelectedImageIndex = 5;
                                break;
                            case DriveType.NoRootDirectory:
                                tns.ImageIndex = 6;
                                tns.SelectedImageIndex = 6;
                                break;
                            case DriveType.Unknown:
                                tns.ImageIndex = 7;
                                tns.SelectedImageIndex = 7;
                                break;
                            // DriveType has only the seven values above, so this branch is reached
                            // only for a value outside them, and the node keeps its default image
                            // index.
                            default:
                                break;
                        }
                    }
                    treeView1.Nodes.Add(tns);
                    // Every drive gets a placeholder, whether or not it has folders, so no drive,
                    // not even an empty disc drive, is read while the window opens.
                    tns.Nodes.Add("dummy");
                }
                treeView1.EndUpdate();

                // The same call the Escape handler makes, here run once the tree is filled.
                Control_True();

                // Entries of PATH are checked for the gswin64c.exe or gswin32c.exe console
                // programs, and the first hit sets Ghostscript_confirmation.
                string[] folders = Environment.GetEnvironmentVariable("Path").Split(';');
                foreach (string folder in folders)
                {
                    // The first test covers entries that end in a backslash: "C:\tools\" gives
                    // "C:\tools\gswin64c.exe", while "C:\tools" is matched by the "\gswin64c.exe"
                    // form.
                    if (File.Exists(folder + "gswin64c.exe") || File.Exists(folder + @"\gswin64c.exe") || File.Exists(folder + @"\gswin32c.exe") || File.Exists(folder + @"\gswin32c.exe"))
                    {
                        ViewerSettings.Ghostscript_confirmation = true;
                        break;
                    }
                }

                // Deleting the folder with all its contents and creating it again means each run
                // starts with an empty thumbnail folder.
                if (Directory.Exists(ViewerSettings.LocalAppData + "\\" + ViewerSettings.ThumbnailFolder))
                {
                    Directory.Delete(ViewerSettings.LocalAppData + "\\" + ViewerSettings.ThumbnailFolder, true);
                }
                Directory.CreateDirectory(ViewerSettings.LocalAppData + "\\" + ViewerSettings.ThumbnailFolder);
                // Room for 100 thumbnail names and 100 paths, with the count reset to -1.
                ViewerSettings.Thumbnail_FileName = new string[100];
                ViewerSettings.Thumbnail_Path = new string[100];
                ViewerSettings.Thumbnail_Count = -1;
            }
            catch (FileNotFoundException ex)
            {
                // Every catch shows only the message, titled by culture, and none closes the form.
                // FileNotFoundException has to come before IOException, its base class, or the
                // compiler rejects the order.
                if (CultureInfo.CurrentCulture.Name == "ja-JP")
                {
                    MessageBox.Show(ex.Message, "エラー");
                }
                else
                {
                    MessageBox.Show(ex.Message, "Error");
                }
            }
            catch (IOException ex)
            {
                if (CultureInfo.CurrentCulture.Name == "ja-JP")
                {
                    MessageBox.Show(ex.Message, "エラー");
                }
                else
                {
                    MessageBox.Show(ex.Message, "Error");
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                if (CultureInfo.CurrentCulture.Name == "ja-JP")
                {
                    MessageBox.Show(ex.Message, "エラー");
                }
                else
                {
                    MessageBox.Show(ex.Message, "Error");
                }
            }
            catch (ArgumentException ex)
            {
                if (CultureInfo.CurrentCulture.Name == "ja-JP")
                {
                    MessageBox.Show(ex.Message, "エラー");
                }
                else
                {
                    MessageBox.Show(ex.Message, "Error");
                }
            }
            catch (OutOfMemoryException ex)
            {
                if (CultureInfo.CurrentCulture.Name == "ja-JP")
                {
                    MessageBox.Show(ex.Message, "エラー");
                }
                else
                {
                    MessageBox.Show(ex.Message, "Error");
                }
            }
            catch (Exception ex)
            {
                if (CultureInfo.CurrentCulture.Name == "ja-JP")
                {
                    MessageBox.Show(ex.Message, "エラー");
                }
                else
                {
                    MessageBox.Show(ex.Message, "Error");
                }
            }
        }
        private void Form1_Resize(object sender, EventArgs e)
        {
            // Integer division centres the picture in panel2: a panel 800 wide with a picture 600
            // wide gives Left 100, and a picture wider than the panel gets a negative Left.
            pictureBox1.Left = (panel2.ClientSize.Width - pictureBox1.Width) / 2;
            pictureBox1.Top = (panel2.ClientSize.Height - pictureBox1.Height) / 2;
        }
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only Escape pressed alone matches; Shift+Escape
            // does not.
            if (e.KeyData == Keys.Escape)
            {
                this.Control_True();
                // toolStripButton3 is disabled after Control_True runs, so it stays off whatever
                // that call sets.
                this.toolStripButton3.Enabled = false;
                this.Canceled = true;
            }
        }


        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the thumbnail folder and its files on exit, matching the fresh folder
            // created at load.
            if (Directory.Exists(ViewerSettings.LocalAppData + "\\" + ViewerSettings.ThumbnailFolder))
            {
                Directory.Delete(ViewerSettings.LocalAppData + "\\" + ViewerSettings.ThumbnailFolder, true);
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Shared by the two exit menu items wired in the constructor.
            this.Close();
        }

        /// <summary>
        /// One zoom-in step of 5 percent, reached from this button, three menu items and button2.
        /// The captions come from the language strings, falling back to English.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            int i = Array.IndexOf(ViewerSettings.Message, "Msg1");
            string Msg1;
            if (i != -1)
            {
                Msg1 = ViewerSettings.Msg_String[i];
            }
            else
            {
                Msg1 = "Error";
            }

            i = Array.IndexOf(ViewerSettings.Message, "Msg3");
            string Msg3;
            if (i != -1)
            {
                Msg3 = ViewerSettings.Msg_String[i];
            }
            else
            {
                Msg3 = "The maximum value for image enlargement has been reached.";
            }

            i = Array.IndexOf(ViewerSettings.Message, "Msg4");
            string Msg4;
            if (i != -1)
            {
                Msg4 = ViewerSettings.Msg_String[i];
            }
            else
            {
                Msg4 = "Maximum expansion value";
            }

            try
            {
                // The clone is disposed as soon as the block ends; if ImageFile is null, the call
                // throws and the last catch shows the message, so no step is taken.
                using (ViewerSettings.ImageFile.Clone())
                {
                    // With Maxrate 100 and DspRatio 95 the step gives 100 and is taken; at 100 the
                    // next step would give 105, which is over, so only the warning appears.
                    if (DspRatio + 5 > Maxrate)
                    {
                        MessageBox.Show(Msg3, Msg4, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        IsValueChanging = 1;
                        this.DspRatio = this.DspRatio + 5;
                        // Setting Value outside the control's Minimum and Maximum throws
                        // ArgumentOutOfRangeException, a kind of ArgumentException, which the
                        // catch below shows; DspRatio has already moved by then.
                        numericUpDown1.Value = DspRatio;
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                MessageBox.Show(ex.Message, Msg1);
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, Msg1);
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show(ex.Message, Msg1);
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, Msg1);
            }
            catch (OutOfMemoryException ex)
            {
                MessageBox.Show(ex.Message, Msg1);
            }
            catch (Exception ex)
            {
                // The last catch takes anything the earlier ones did not, including a
                // NullReferenceException from a null ImageFile.
                MessageBox.Show(ex.Message, Msg1);
            }
        }

    }
}
