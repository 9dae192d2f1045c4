/*
 * Shows a small status window with no control box, holding a panel with a background image and a
 * status strip whose label stretches to fill it. The strip and label are public, so other code can
 * write progress text into them. On load, Language_Set replaces the designer's texts with strings
 * from the current language's ini file, and the title bar is set last from entries no child
 * control matched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AVIF_WebP_Image_Viewer
{
    public class Form5 : Form
    {
        private IContainer components = null;

        public Form5()
        {
            InitializeComponent();
        }

        private void Form5_Load(object? sender, EventArgs e)
        {
            // An empty language setting is replaced with English and stored back in the shared
            // settings before any texts are loaded.
            if (ViewerSettings.Language == "")
                ViewerSettings.Language = "English";
            Language_Set(ViewerSettings.Language);
        }

        private void Language_Set(string Language)
        {
            // Message and Msg_String are read as parallel arrays: the index of "Msg1" in the first
            // picks the dialog caption from the second, falling back to "Error" when the key is
            // absent.
            int mIndex = Array.IndexOf(ViewerSettings.Message, "Msg1");
            string Msg1 = mIndex != -1
                ? ViewerSettings.Msg_String[mIndex]
                : "Error";

            try
            {
                // The path is built from the program's folder, whatever the working directory.
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", Language + ".ini");
                // A missing file returns quietly and leaves the designer's texts in place.
                if (!File.Exists(path))
                    return;

                using var rfs = new StreamReader(
                    path,
                    System.Text.Encoding.GetEncoding("UTF-8"));

                string line;
                bool inTargetSection = false;
                var texts = new string[0];
                var ctrlNames = new string[0];
                var properties = new string[0];
                int count   = 0;

                // Peek returns -1 only at end of stream, so every line is read, including a last
                // line with no newline.
                while (rfs.Peek() > -1)
                {
                    line = rfs.ReadLine()!;
                    // Lines of two characters or fewer cannot hold a "name.prop=value" entry and
                    // are skipped.
                    if (line.Length <= 2) continue;

                    // セクション判定
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        // Each header resets the flag, so only lines between "[Form5.Designer]"
                        // and the next header are applied.
                        inTargetSection = line == "[Form5.Designer]";
                        continue;
                    }
                    if (!inTargetSection || !line.Contains("=") || !line.Contains("."))
                        continue;

                    // Only the text between the first and second '=' becomes the value, so
                    // "a.Text=x=y" yields "x".
                    string[] pair = line.Split('=');
                    string[] key  = pair[0].Split('.');

                    // Find searches child controls recursively and never returns the form itself,
                    // so "Form5.Text=..." falls through to the arrays. ToolStripStatusLabel is a
                    // ToolStripItem, not a Control, so its entries land there too. key[0] is
                    // untrimmed here, so a space before the dot makes the lookup miss.
                    var found = Controls.Find(key[0], true);
                    if (found.Length > 0)
                    {
                        // When several controls share the name, only the first found is changed.
                        found[0].Text = pair[1].Trim();
                        continue;
                    }

                    // Each unmatched entry grows all three arrays by one, keeping them
                    // index-aligned through count.
                    Array.Resize(ref ctrlNames,  ctrlNames.Length  + 1);
                    Array.Resize(ref properties, properties.Length + 1);
                    Array.Resize(ref texts,      texts.Length      + 1);
                    ctrlNames[count]  = key[0].Trim();
                    properties[count] = key.Length > 1 ? key[1].Trim() : "";
                    texts[count]      = pair[1].Trim();
                    count++;
                }

                rfs.Close();

                // The first unmatched entry whose name equals the form's Name supplies the title
                // bar text.
                int selfIdx = Array.IndexOf(ctrlNames, Name);
                if (selfIdx != -1)
                    Text = texts[selfIdx];
            }
            catch (FileNotFoundException ex)
            {
                // FileNotFoundException must stay above IOException, from which it derives; every
                // handler shows the message under the localized caption.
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
                MessageBox.Show(ex.Message, Msg1);
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form5));
            panel1 = new Panel();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackgroundImage = (Image)resources.GetObject("panel1.BackgroundImage");
            panel1.BackgroundImageLayout = ImageLayout.Center;
            panel1.Location = new Point(0, 0);
            panel1.Margin = new Padding(4);
            panel1.Name = "panel1";
            panel1.Size = new Size(391, 103);
            panel1.TabIndex = 0;
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1 });
            statusStrip1.Location = new Point(0, 103);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Padding = new Padding(1, 0, 16, 0);
            statusStrip1.Size = new Size(391, 22);
            statusStrip1.TabIndex = 1;
            statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(374, 17);
            toolStripStatusLabel1.Spring = true;
            toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // Form5
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(391, 125);
            ControlBox = false;
            Controls.Add(statusStrip1);
            Controls.Add(panel1);
            Margin = new Padding(4);
            Name = "Form5";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ファイル読み込み中...";
            Load += Form5_Load;
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private Panel panel1;
        public StatusStrip statusStrip1;
        public ToolStripStatusLabel toolStripStatusLabel1;
    }
}
