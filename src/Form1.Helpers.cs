using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AVIF_WebP_Image_Viewer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Disables the listed toolbar buttons, main menu items, context-menu conversion items and
        /// panel controls, including the tree, the list view and both list boxes, so no action can
        /// start while a file loads. Control_True is the counterpart. Controls not named here keep
        /// whatever state they already had.
        /// </summary>
        private void Control_False()
        {
            // Set to False before loading the image file

            // メニューストリップ
            toolStripButton1.Enabled = false;
            toolStripButton2.Enabled = false;
            toolStripButton4.Enabled = false;
            toolStripButton5.Enabled = false;
            toolStripButton6.Enabled = false;
            toolStripButton7.Enabled = false;
            toolStripButton8.Enabled = false;
            toolStripButton9.Enabled = false;
            toolStripButton10.Enabled = false;
            toolStripButton11.Enabled = false;
            toolStripButton12.Enabled = false;
            toolStripButton13.Enabled = false;
            toolStripButton14.Enabled = false;
            toolStripButton15.Enabled = false;
            toolStripButton16.Enabled = false;
            toolStripButton17.Enabled = false;
            toolStripButton18.Enabled = false;
            toolStripButton19.Enabled = false;
            toolStripButton20.Enabled = false;
            toolStripButton21.Enabled = false;
            toolStripMenuItem1.Enabled = false;
            toolStripMenuItem2.Enabled = false;
            toolStripMenuItem3.Enabled = false;
            toolStripMenuItem4.Enabled = false;
            toolStripMenuItem5.Enabled = false;
            toolStripMenuItem8.Enabled = false;
            toolStripMenuItem9.Enabled = false;
            toolStripMenuItem10.Enabled = false;
            toolStripMenuItem11.Enabled = false;
            toolStripMenuItem12.Enabled = false;
            toolStripMenuItem13.Enabled = false;

            // コンテキストメニュー
            toolStripMenuItem17.Enabled = false; // ﾛｰｶﾙﾃﾞｨｽｸに保存(&L)
            toolStripMenuItem18.Enabled = false; // ﾌｧｲﾙ削除(&D)
            toolStripMenuItem19.Enabled = false; // AVIF変換(&A)
            toolStripMenuItem20.Enabled = false; // WEBP変換(&E)
            toolStripMenuItem21.Enabled = false; // BMP変換(&B)
            toolStripMenuItem22.Enabled = false; // GIF変換(&G)
            toolStripMenuItem23.Enabled = false; // JPEG変換(&J)
            toolStripMenuItem24.Enabled = false; // JP2変換(&K)
            toolStripMenuItem25.Enabled = false; // JXL変換(&X)
            toolStripMenuItem26.Enabled = false; // PSD変換(&P)
            toolStripMenuItem27.Enabled = false; // PNG変換(&N)
            toolStripMenuItem28.Enabled = false; // TGA変換(&Z)
            toolStripMenuItem29.Enabled = false; // TIFF変換(&T)
            toolStripMenuItem30.Enabled = false; // ICO変換(&C)
            toolStripMenuItem31.Enabled = false; // PFM変換(&F)
            toolStripMenuItem32.Enabled = false; // CUR変換
            toolStripMenuItem33.Enabled = false; // DDS変換
            toolStripMenuItem34.Enabled = false; // EXR変換
            toolStripMenuItem35.Enabled = false; // HDR変換
            toolStripMenuItem36.Enabled = false; // HEIF変換
            toolStripMenuItem37.Enabled = false; // MNG変換
            toolStripMenuItem38.Enabled = false; // PCX変換
            toolStripMenuItem39.Enabled = false; // PES変換
            toolStripMenuItem40.Enabled = false; // PAM変換
            toolStripMenuItem45.Enabled = false; // PICT変換
            toolStripMenuItem46.Enabled = false; // PNM変換
            toolStripMenuItem47.Enabled = false; // PPM変換
            toolStripMenuItem48.Enabled = false; // XPM変換

            // ボタン　パネル１
            button1.Enabled = false;
            button2.Enabled = false;
            button3.Enabled = false;
            numericUpDown1.Enabled = false;
            trackBar1.Enabled = false;
            listBox1.Enabled = false;
            listBox2.Enabled = false;
            treeView1.Enabled = false;
            listView1.Enabled = false;
        }
        /// <summary>
        /// Re-enables controls in two tiers after a load. Opening a file and the navigation
        /// controls come back unconditionally. Everything that acts on a shown image comes back
        /// only when listView1 has at least one item. Calling it after Control_False with an empty
        /// list leaves the image actions disabled while the form stays usable for choosing another
        /// source.
        /// </summary>
        private void Control_True()
        {
            // Set to True after the image file is loaded

            // メニューストリップ
            toolStripButton1.Enabled = true; // 画像ファイルを開く
            // The navigation controls and Exit are re-enabled even when the list is empty, so
            // another folder or file can still be chosen.
            treeView1.Enabled = true;
            listView1.Enabled = true;
            listBox1.Enabled = true;
            listBox2.Enabled = true;
            toolStripMenuItem2.Enabled = true; // 開く(&O)
            // With an empty list, the slideshow, zoom, turn and navigation actions stay disabled.
            if (listView1.Items.Count > 0)
            {
                // Each button here matches one disabled in Control_False. listView1.Items.Count is
                // read at call time, so the list must already be filled for the new folder, or
                // these actions stay off.
                toolStripButton2.Enabled = true; // 保存
                toolStripButton4.Enabled = true; // 上
                toolStripButton5.Enabled = true; // 下
                toolStripButton6.Enabled = true; // 左
                toolStripButton7.Enabled = true; // 右
                toolStripButton8.Enabled = true; // 左回転
                toolStripButton9.Enabled = true; // 右回転
                toolStripButton10.Enabled = true; // フルスクリーン
                toolStripButton11.Enabled = true; // 等倍表示
                toolStripButton13.Enabled = true; // 保存
                toolStripButton14.Enabled = true; // 拡大
                toolStripButton15.Enabled = true; // 縮小
                toolStripButton16.Enabled = true; // 左回転
                toolStripButton17.Enabled = true; // 右回転
                toolStripButton18.Enabled = true; // 左右反転
                toolStripButton19.Enabled = true; // 上下反転
                toolStripButton20.Enabled = true; // 左回転
                toolStripButton21.Enabled = true; // 右回転

                toolStripMenuItem1.Enabled = true; // ﾌｧｲﾙ(&F)
                toolStripMenuItem3.Enabled = true; // 保存(&S)
                toolStripMenuItem4.Enabled = true; // 複製画像(&I)
                toolStripMenuItem5.Enabled = true; // 名前を付けて保存(&A)
                toolStripMenuItem8.Enabled = true; // 拡大(&+)
                toolStripMenuItem9.Enabled = true; // 縮小(&-)
                toolStripMenuItem10.Enabled = true; // 左回転(&L)
                toolStripMenuItem11.Enabled = true; // 右回転(&R)
                toolStripMenuItem12.Enabled = true; // 上下反転(&V)
                toolStripMenuItem13.Enabled = true; // 左右反転(&H)
                // About and Update information need an internet connection. Control_False does not
                // switch them off, so once enabled they stay enabled.
                if (ViewerSettings.Internet_connection)
                {
                    // ViewerSettings.Internet_connection is read on each call, so it must already
                    // hold its final value for these two items to be switched on.
                    toolStripMenuItem15.Enabled = true; // 検索(&G)
                    toolStripMenuItem16.Enabled = true; // Google画像検索
                }
                toolStripMenuItem17.Enabled = true; // ﾛｰｶﾙﾃﾞｨｽｸに保存(&L)
                toolStripMenuItem18.Enabled = true; // ﾌｧｲﾙ削除(&D)
                toolStripMenuItem19.Enabled = true; // AVIF変換(&A)
                toolStripMenuItem20.Enabled = true; // WEBP変換(&E)
                toolStripMenuItem21.Enabled = true; // BMP変換(&B)
                toolStripMenuItem22.Enabled = true; // GIF変換(&G)
                toolStripMenuItem23.Enabled = true; // JPEG変換(&J)
                toolStripMenuItem24.Enabled = true; // JP2変換(&K)
                toolStripMenuItem25.Enabled = true; // JXL変換(&X)
                toolStripMenuItem26.Enabled = true; // PSD変換(&P)
                toolStripMenuItem27.Enabled = true; // PNG変換(&N)
                toolStripMenuItem28.Enabled = true; // TGA変換(&Z)
                toolStripMenuItem29.Enabled = true; // TIFF変換(&T)
                toolStripMenuItem30.Enabled = true; // ICO変換(&C)
                toolStripMenuItem31.Enabled = true; // PFM変換(&F)
                toolStripMenuItem32.Enabled = true; // CUR変換
                toolStripMenuItem33.Enabled = true; // DDS変換
                toolStripMenuItem34.Enabled = true; // EXR変換
                toolStripMenuItem35.Enabled = true; // HDR変換
                toolStripMenuItem36.Enabled = true; // HEIF変換
                toolStripMenuItem37.Enabled = true; // MNG変換
                toolStripMenuItem38.Enabled = true; // PCX変換
                toolStripMenuItem39.Enabled = true; // PES変換
                toolStripMenuItem40.Enabled = true; // PAM変換
                toolStripMenuItem45.Enabled = true; // PICT変換
                toolStripMenuItem46.Enabled = true; // PNM変換
                toolStripMenuItem47.Enabled = true; // PPM変換
                toolStripMenuItem48.Enabled = true; // XPM変換

                // ボタン　パネル１
                button1.Enabled = true;
                button2.Enabled = true;
                button3.Enabled = true;
                numericUpDown1.Enabled = true;
                trackBar1.Enabled = true;
            }
        }
        /// <summary>
        /// Resets the five status labels, both list boxes, listView2, the progress bar and the
        /// picture box, then disposes ViewerSettings.ImageFile when one is set. The field keeps its
        /// reference after Dispose, so code that reads it before a new image is assigned sees a
        /// disposed object.
        /// </summary>
        private void Display_Clear()
        {
            toolStripStatusLabel1.Text = "";
            toolStripStatusLabel2.Text = "";
            toolStripStatusLabel3.Text = "";
            toolStripStatusLabel4.Text = "";
            toolStripStatusLabel5.Text = "";

            this.listBox1.Items.Clear();
            this.listBox2.Items.Clear();
            this.listView2.Items.Clear();

            // The progress bar is set back to zero so the next load starts it from an empty state.
            toolStripProgressBar1.Value = 0;
            pictureBox1.Image = null;
            // Refresh invalidates and repaints at once, so the emptied box appears before any long
            // work that follows on the UI thread.
            pictureBox1.Refresh();

            if (ViewerSettings.ImageFile != null)
            {
                ViewerSettings.ImageFile.Dispose();
            }
        }
        /// <summary>
        /// Maps a file name's extension to a fixed format number through fileIndex: 0 to 40 for the
        /// recognised formats and their aliases, 41 for everything else. The match ignores case
        /// because the extension is upper-cased first. The caller's variable is overwritten on
        /// every path, so its incoming value never matters. Code that compares fileIndex depends on
        /// these exact numbers, so reordering or renumbering cases changes what such code sees.
        /// </summary>
        private void getFileType(string fileName, ref int fileIndex)
        {
            // Example: "Photo.Jpeg" gives ".Jpeg", then ".JPEG", then "JPEG", so fileIndex becomes
            // 5. A name with no extension gives an empty string and falls to the default, 41.
            string extension = Path.GetExtension(fileName).ToUpper().Replace(".", "");
            switch (extension)
            {
                case "WEBP": // WEBP画像ファイル
                    fileIndex = 0;
                    break;
                case "AVIF": // AVIF Image File
                    fileIndex = 1;
                    break;
                // Several extensions can share one number. Here five extensions all give 2.
                case "JP2": // JP2 Image File
                case "JPX":
                case "J2K":
                case "J2C":
                case "JPF":
                    fileIndex = 2;
                    break;
                case "JXL": // JXL Image File
                    fileIndex = 3;
                    break;
                case "PSD": // PSD-Adobe-Photoshop-Image-File
                case "PSB":
                case "PDD":
                    fileIndex = 4;
                    break;
                case "JPG": // JPEG準拠画像ファイル
                case "JPE":
                case "JPEG":
                case "JFIF":
                    fileIndex = 5;
                    break;
                case "BMP": // BMP準拠画像ファイル
                    fileIndex = 6;
                    break;
                case "GIF": // GIF準拠画像ファイル
                    fileIndex = 7;
                    break;
                case "PNG": // PNG準拠画像ファイル
                    fileIndex = 8;
                    break;
                case "TIFF":
                case "TIF": // TIFF準拠画像ファイル
                    fileIndex = 9;
                    break;
                case "TGA":
                case "ICB":
                case "VDA":
                case "VST": // Truevision（TGA）準拠画像ファイル
                    fileIndex = 10;
                    break;
                case "ICO": // ICO準拠画像ファイル
                    fileIndex = 11;
                    break;
                case "PFM": // PFM (Portable FloatMap) Image File
                    fileIndex = 12;
                    break;
                case "XCF": // XCF Image File
                    fileIndex = 13;
                    break;
                case "XPM": // XPM (X PixMap) Image File
                    fileIndex = 14;
                    break;
                // HEIC gives 15 while HEIF gives 20, so the two are not merged into one number.
                case "HEIC":
                    fileIndex = 15;
                    break;
                case "CUR":
                    fileIndex = 16;
                    break;
                case "DDS":
                    fileIndex = 17;
                    break;
                case "EXR":
                    fileIndex = 18;
                    break;
                case "HDR":
                    fileIndex = 19;
                    break;
                case "HEIF":
                    fileIndex = 20;
                    break;
                case "MNG":
                    fileIndex = 21;
                    break;
                case "PCX":
                    fileIndex = 22;
                    break;
                case "PES":
                    fileIndex = 23;
                    break;
                case "PAM":
                    fileIndex = 24;
                    break;
                case "PICT":
                    fileIndex = 25;
                    break;
                case "PNM":
                    fileIndex = 26;
                    break;
                case "PPM":
                    fileIndex = 27;
                    break;
                // Numbers 28 to 36 cover camera raw extensions, grouped as the cases list them.
                case "CR2":
                case "CR3":
                case "CRW":
                    fileIndex = 28;
                    break;
                case "RAF":
                    fileIndex = 29;
                    break;
                case "RWL":
                    fileIndex = 30;
                    break;
                case "NEF":
                case "NRW":
                    fileIndex = 31;
                    break;
                case "ORF":
                    fileIndex = 32;
                    break;
                case "RW2":
                    fileIndex = 33;
                    break;
                case "PEF":
                    fileIndex = 34;
                    break;
                case "ARW":
                case "SR2":
                case "SRF":
                    fileIndex = 35;
                    break;
                case "DNG":
                    fileIndex = 36;
                    break;
                case "AI":
                    fileIndex = 37;
                    break;
                case "EPS":
                    fileIndex = 38;
                    break;
                case "PDF":
                    fileIndex = 39;
                    break;
                case "SVG":
                    fileIndex = 40;
                    break;
                // Any unlisted extension, including an empty one, lands here.
                default: // 上記画像形式以外
                    fileIndex = 41;
                    break;
            }
        }
        /// <summary>
        /// Formats a byte count for display with binary units: whole bytes up to 1024, whole
        /// kilobytes above that, and megabytes or gigabytes with up to two decimals. The
        /// comparisons are strict, so exactly 1024 stays "1024 Byte" and exactly 1,048,576 shows as
        /// "1024 KB". Zero and negative counts take the Byte form. ToString uses the current
        /// culture, so the decimal separator follows the user's locale.
        /// </summary>
        private string getFileSize(long fileSize)
        {
            string ret = fileSize.ToString() + " Byte";

            // 1024 * 1024 * 1024 is 1,073,741,824, which still fits in an int. The long fileSize
            // is compared against it after widening.
            if (fileSize > 1024 * 1024 * 1024)
            {
                // Example: 1,610,612,736 bytes divides to 1.5 and shows "1.5 GB".
                float size = fileSize / 1024f / 1024f / 1024f;
                ret = Math.Round(size, 2).ToString() + " GB";
            }
            else if (fileSize > 1024 * 1024)
            {
                float size = fileSize / 1024f / 1024f;
                // Example: 1,572,864 bytes is exactly 1.5 and shows "1.5 MB". 1,234,567 bytes is
                // about 1.1774 and rounds to "1.18 MB".
                ret = Math.Round(size, 2).ToString() + " MB";
            }
            else if (fileSize > 1024)
            {
                float size = fileSize / 1024f;
                // Kilobytes are rounded to a whole number with Math.Round's default
                // round-half-to-even rule. So 2,560 bytes (2.5) shows "2 KB" and 3,584 bytes (3.5)
                // shows "4 KB".
                ret = Math.Round(size).ToString() + " KB";
            }
            return ret;
        }
        /// <summary>
        /// Puts the path of the selected tree node in the first status label. FullPath joins node
        /// texts with the tree's path separator, so a root node whose text already ends in a
        /// separator yields a doubled one, which this method removes.
        /// </summary>
        private void statusBarTextShow(TreeViewEventArgs e)
        {
            string head;
            string tail;
            // With a root node "/" and a backslash separator, "/" + "\" + "home" becomes "/\home",
            // which this replacement turns into "/home".
            string path = e.Node.FullPath.Replace("/\\", "/");
            if (path.Length <= 3 || path[3] != '\\')
            {
                // A path of three characters or fewer, such as "C:\" or "/", or one without the
                // doubled separator after a drive, such as "/tmp" or "/home/me/Pictures", is shown
                // unchanged.
                head = path;
                tail = "";
            }
            else
            {
                // Example: root "C:\" plus child "Users" gives FullPath "C:\\Users", whose fourth
                // character is a backslash. The first three characters "C:\" and everything from
                // the fifth, "Users", are joined into "C:\Users". This branch slices FullPath
                // itself rather than path.
                head = e.Node.FullPath.Substring(0, 3);
                tail = e.Node.FullPath.Substring(4, e.Node.FullPath.Length - 4);
            }
            this.toolStripStatusLabel1.Text = head + tail;
        }
        /// <summary>
        /// Loads the interface language from an ini file and applies it. Lines are read in order; a
        /// bracketed line starts a section, and lines holding "=" are handled per section. In
        /// [Form1.Designer], a value for a control found on the form is applied at once. Names that
        /// are not controls, such as tool strip items, list view groups and columns, are collected
        /// in the parallel key, pro and str arrays and applied after the file is read. [Message],
        /// [Items] and [Text] lines are appended to the matching ViewerSettings arrays and counts.
        /// </summary>
        private void Language_Set(string Language)
        {
            try
            {
                // The path is built from the program's folder, whatever the working directory.
                string fn = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", Language + ".ini");

                // A missing file shows a fixed English message, closes the form and returns before
                // anything is translated.
                if (!File.Exists(fn))
                {
                    _ = MessageBox.Show("Language file not found" + Environment.NewLine + Environment.NewLine + "Please reinstall the program.", "Critical error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }
                // key, pro and str start empty and grow together, one element per buffered entry,
                // with ct as the next free index. The same index in all three belongs to one line
                // of the file.
                int ptr = 0;
                string sec = "";
                int ct = 0;
                string[] key = new string[ct];
                string[] pro = new string[ct];
                string[] str = new string[ct];
                using StreamReader r = new StreamReader(fn, System.Text.Encoding.GetEncoding("UTF-8"));
                // Peek returns -1 at the end of the stream, which ends the loop. Lines of two
                // characters or fewer, including blank lines, are skipped, so a section name needs
                // at least one character between its brackets.
                while (r.Peek() > -1)
                {
                    string ln = r.ReadLine();
                    if (ln.Length > 2)
                    {
                        // A section line is stored whole, brackets included, and stays current
                        // until the next one. Lines before the first section match no branch and
                        // are ignored.
                        if (ln.Substring(0, 1) == "[" && ln.Substring(ln.Length - 1, 1) == "]")
                        {
                            sec = ln;
                        }
                        else if (sec == "[Form1.Designer]" && ln.IndexOf("=") != -1)
                        {
                            // The '.' test looks at the whole line, so "name=a.b" passes with no
                            // property part. s then has one element and pro gets an empty string.
                            if (ln.IndexOf("=") >= 0 && ln.IndexOf(".") >= 0)
                            {
                                // Only t[1] is kept, so a value containing '=' loses everything
                                // from its second '='. Example: "label1.Text=a=b" gives "a".
                                string[] t = ln.Split('=');
                                string[] s = t[0].Split('.');
                                // Controls.Find with true searches all nested child controls by
                                // Name. When one is found, only its Text is set, whatever property
                                // follows the dot. No entry is buffered, so the later loops never
                                // see that name.
                                Control[] c = this.Controls.Find(s[0], true);
                                if (c.Length > 0)
                                {
                                    c[0].Text = t[1].Trim();
                                }
                                else
                                {
                                    // Items on tool strips and menus are not in the Controls
                                    // collection, so their entries land here. Each entry grows all
                                    // three arrays by one.
                                    Array.Resize(ref key, key.Length + 1);
                                    Array.Resize(ref pro, pro.Length + 1);
                                    Array.Resize(ref str, str.Length + 1);
                                    key[ct] = s[0].Trim();
                                    pro[ct] = s.Length > 1 ? s[1].Trim() : "";
                                    str[ct] = t[1].Trim();
                                    ct++;
                                }
                            }
                        }
                        else if (sec == "[Message]" && ln.IndexOf("=") != -1)
                        {
                            string[] t = ln.Split('=');
                            // Array.Resize creates the array if it is still null. Nothing in this
                            // method clears these arrays, so each call appends another copy of
                            // every [Message] line and Message_Count keeps rising.
                            Array.Resize(ref ViewerSettings.Message, ViewerSettings.Message_Count + 1);
                            Array.Resize(ref ViewerSettings.Msg_String, ViewerSettings.Message_Count + 1);
                            ViewerSettings.Message[ViewerSettings.Message_Count] = t[0].Trim();
                            ViewerSettings.Msg_String[ViewerSettings.Message_Count] = t[1].Trim();
                            ViewerSettings.Message_Count++;
                        }
                        else if (sec == "[Items]" && ln.IndexOf("=") != -1)
                        {
                            string[] t = ln.Split('=');
                            // Same pattern for [Items]: parallel name and string arrays, each
                            // resized by one, with Items_Count as the next index.
                            Array.Resize(ref ViewerSettings.Items, ViewerSettings.Items_Count + 1);
                            Array.Resize(ref ViewerSettings.Itm_String, ViewerSettings.Items_Count + 1);
                            ViewerSettings.Items[ViewerSettings.Items_Count] = t[0].Trim();
                            ViewerSettings.Itm_String[ViewerSettings.Items_Count] = t[1].Trim();
                            ViewerSettings.Items_Count++;
                        }
                        else if (sec == "[Text]" && ln.IndexOf("=") != -1)
                        {
                            string[] t = ln.Split('=');
                            // Same again for [Text], with Text_Count as the next index.
                            Array.Resize(ref ViewerSettings.Text, ViewerSettings.Text_Count + 1);
                            Array.Resize(ref ViewerSettings.Text_String, ViewerSettings.Text_Count + 1);
                            ViewerSettings.Text[ViewerSettings.Text_Count] = t[0].Trim();
                            ViewerSettings.Text_String[ViewerSettings.Text_Count] = t[1].Trim();
                            ViewerSettings.Text_Count++;
                        }
                    }
                }
                // The file is closed here, before the buffered values are applied, rather than
                // being held open until the using declaration ends with the method.
                r.Close();
                // Array.IndexOf finds the first match, so if the file lists a name twice, the
                // earlier line wins. A main menu's dropdown items are translated only when the top
                // item itself has a Text entry, and only one level deep.
                foreach (ToolStripMenuItem toolStripMenuItem in menuStrip1.Items)
                {
                    ptr = Array.IndexOf(key, toolStripMenuItem.Name);
                    if (ptr != -1)
                    {
                        // ptr is reused for the dropdown items inside this branch, which is why
                        // the top item's value is applied before the inner loop.
                        if (pro[ptr] == "Text")
                        {
                            toolStripMenuItem.Text = str[ptr];
                            for (int i = 0; i < toolStripMenuItem.DropDownItems.Count; i++)
                            {
                                ptr = Array.IndexOf(key, toolStripMenuItem.DropDownItems[i].Name);
                                if (ptr != -1)
                                {
                                    if (pro[ptr] == "Text")
                                    {
                                        toolStripMenuItem.DropDownItems[i].Text = str[ptr];
                                    }
                                }
                            }
                        }
                    }
                }
                // toolStrip1, toolStrip2 and toolStrip3 accept either Text or ToolTipText for an
                // item. Any other property name is ignored.
                foreach (ToolStripItem toolStripItem in toolStrip1.Items)
                {
                    ptr = Array.IndexOf(key, toolStripItem.Name);
                    if (ptr != -1)
                    {
                        if (pro[ptr] == "Text")
                        {
                            toolStripItem.Text = str[ptr];
                        }
                        else if (pro[ptr] == "ToolTipText")
                        {
                            toolStripItem.ToolTipText = str[ptr];
                        }
                    }
                }
                foreach (ToolStripItem ts in toolStrip2.Items)
                {
                    ptr = Array.IndexOf(key, ts.Name);
                    if (ptr != -1)
                    {
                        if (pro[ptr] == "Text")
                        {
                            ts.Text = str[ptr];
                        }
                        else if (pro[ptr] == "ToolTipText")
                        {
                            ts.ToolTipText = str[ptr];
                        }
                    }
                }
                foreach (ToolStripItem ts in toolStrip3.Items)
                {
                    ptr = Array.IndexOf(key, ts.Name);
                    if (ptr != -1)
                    {
                        if (pro[ptr] == "Text")
                        {
                            ts.Text = str[ptr];
                        }
                        else if (pro[ptr] == "ToolTipText")
                        {
                            ts.ToolTipText = str[ptr];
                        }
                    }
                }
                // Context-menu items with a Text entry are translated, and so are the direct
                // dropdown children of a menu item. Separators and other non-menu children are
                // skipped by the type test.
                for (int i = 0; i < contextMenuStrip1.Items.Count; i++)
                {
                    ptr = Array.IndexOf(key, contextMenuStrip1.Items[i].Name);
                    if (ptr != -1)
                    {
                        if (pro[ptr] == "Text")
                        {
                            contextMenuStrip1.Items[i].Text = str[ptr];
                            if (contextMenuStrip1.Items[i] is ToolStripMenuItem toolStripMenuItem)
                            {
                                if (toolStripMenuItem.HasDropDownItems)
                                {
                                    foreach (ToolStripItem toolStripItem in toolStripMenuItem.DropDownItems)
                                    {
                                        if (toolStripItem is ToolStripMenuItem toolStripMenuItem2)
                                        {
                                            ptr = Array.IndexOf(key, toolStripItem.Name);
                                            if (ptr != -1)
                                            {
                                                if (pro[ptr] == "Text")
                                                {
                                                    toolStripMenuItem2.Text = str[ptr];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // contextMenuStrip2 is handled one level deep only, with Text as the sole
                // property.
                for (int i = 0; i < contextMenuStrip2.Items.Count; i++)
                {
                    ptr = Array.IndexOf(key, contextMenuStrip2.Items[i].Name);
                    if (ptr != -1)
                    {
                        if (pro[ptr] == "Text")
                        {
                            contextMenuStrip2.Items[i].Text = str[ptr];
                        }
                    }
                }
                for (int i = 0;i < listView2.Groups.Count;i++)
                {
                    // Groups are matched by position, not by their own names: "Lv2_listViewGroup1"
                    // sets Groups[0], "Lv2_listViewGroup2" sets Groups[1], and so on.
                    ptr = Array.IndexOf(key, "Lv2_listViewGroup" + (i + 1).ToString());
                    if (ptr != -1)
                    {
                        if (pro[ptr] == "Text")
                        {
                            listView2.Groups[i].Header = str[ptr];
                        }
                    }
                }
                for (int i = 0; i < listView2.Columns.Count; i++)
                {
                    // Columns use the same one-based numbering, so "Lv2_columnHeader3" sets
                    // Columns[2].Text.
                    ptr = Array.IndexOf(key, "Lv2_columnHeader" + (i + 1).ToString());
                    if (ptr != -1)
                    {
                        if (pro[ptr] == "Text")
                        {
                            listView2.Columns[i].Text = str[ptr];
                        }
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                // Every handler does the same thing: it shows the exception message with a title
                // chosen by the current culture, Japanese only for exactly "ja-JP".
                // FileNotFoundException must stay ahead of IOException, which it derives from,
                // since C# rejects a catch placed after a broader one that already covers it.
                // Texts applied before the failure are kept.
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
                // The final handler takes any other exception, so exceptions from the try block do
                // not leave this method. The form continues with whatever texts were set before
                // the error.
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
        /// <summary>
        /// When called from Dispose rather than a finalizer, releases the designer's components
        /// container, then lets the base Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
