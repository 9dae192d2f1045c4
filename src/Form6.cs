/*
 * Shows a fixed-size dialog about Ghostscript support for AI, EPS and PDF files, with the
 * project's website link, an open-website button and a close button. The link label and the button
 * both run button2_Click, which hands the link label's current text to the shell. On load, texts
 * are first localized from the language ini file, then the link is moved to sit right after
 * label2, whose width follows its text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AVIF_WebP_Image_Viewer
{
    public class Form6 : Form
    {
        private IContainer components = null;

        public Form6()
        {
            InitializeComponent();

            // イベントハンドラーの設定
            this.linkLabel1.Click += this.button2_Click;
        }

        private void Form6_Load(object? sender, EventArgs e)
        {
            // An empty language setting becomes English and is written back before loading texts.
            if (ViewerSettings.Language == "")
                ViewerSettings.Language = "English";
            Language_Set(ViewerSettings.Language);

            // This must follow Language_Set: label2 is AutoSize, so a translated caption changes
            // its width. With the designer values, left 165 plus width 133 puts the link at 298.
            this.linkLabel1.Left = this.label2.Left + this.label2.Width;
        }

        private void button1_Click(object? sender, EventArgs e)
        {
            // Form6 を閉じる
            Close();
        }

        private void button2_Click(object? sender, EventArgs e)
        {
            // The index of "Msg1" in Message picks the error caption from the parallel Msg_String
            // array, or "Error" if absent.
            int mIndex = Array.IndexOf(ViewerSettings.Message, "Msg1");
            string Msg1 = mIndex != -1
                ? ViewerSettings.Msg_String[mIndex]
                : "Error";

            try
            {
                // The link is marked visited before launching, so its color changes even if the
                // launch fails.
                linkLabel1.LinkVisited = true;
                // UseShellExecute lets the shell open the URL with its default handler. The target
                // is the label's Text, so a language entry for linkLabel1 also changes the address
                // opened.
                System.Diagnostics.Process.Start(
                    new System.Diagnostics.ProcessStartInfo(linkLabel1.Text) { UseShellExecute = true });
            }
            catch (FileNotFoundException ex)
            {
                // FileNotFoundException is caught before IOException, its base type; every handler
                // shows the message with the localized caption.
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
        /// Reads the "[Form6.Designer]" section of the language ini file. Entries naming a child
        /// control, including those inside panel1, set its Text at once. The rest are collected so
        /// the form's own entry can set the title.
        /// </summary>
        private void Language_Set(string Language)
        {
            int mIndex = Array.IndexOf(ViewerSettings.Message, "Msg1");
            string Msg1 = mIndex != -1
                ? ViewerSettings.Msg_String[mIndex]
                : "Error";

            try
            {
                // The path is built from the program's folder, whatever the working directory.
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", Language + ".ini");
                // Without the file the designer texts stay as they are and no error is shown.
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

                while (rfs.Peek() > -1)
                {
                    line = rfs.ReadLine()!;
                    // Lines of two characters or fewer are skipped as too short for an entry.
                    if (line.Length <= 2) continue;

                    // セクション判定
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        // Each header resets the flag, so a later section ends the one this form
                        // reads.
                        inTargetSection = line == "[Form6.Designer]";
                        continue;
                    }
                    // The dot may lie in the value instead; for "label1=1.5" key has one part and
                    // the property is stored as empty.
                    if (!inTargetSection || !line.Contains("=") || !line.Contains("."))
                        continue;

                    // "Control.Property=Value" を分割してパース
                    string[] pair = line.Split('=');
                    // Splitting on every '=' drops anything after a second '=' in the value.
                    string[] key  = pair[0].Split('.');

                    // 「ControlName.Text」ならコントロールに直接代入
                    var found = Controls.Find(key[0], true);
                    // Only the first of several same-named controls is updated; key[0] is not
                    // trimmed before the lookup.
                    if (found.Length > 0)
                    {
                        found[0].Text = pair[1].Trim();
                        continue;
                    }

                    // 残りのプロパティは配列に溜めて後刻処理
                    Array.Resize(ref ctrlNames,  ctrlNames.Length  + 1);
                    // The three arrays grow together so index count refers to one entry in each.
                    Array.Resize(ref properties, properties.Length + 1);
                    Array.Resize(ref texts,      texts.Length      + 1);
                    ctrlNames[count]  = key[0].Trim();
                    properties[count] = key.Length > 1 ? key[1].Trim() : "";
                    texts[count]      = pair[1].Trim();
                    count++;
                }

                rfs.Close();

                // フォーム自身のタイトルを設定
                int selfIdx = Array.IndexOf(ctrlNames, Name);
                // Find never returns the form itself, so a "Form6.Text" entry is found here and
                // becomes the title.
                if (selfIdx != -1)
                    Text = texts[selfIdx];
            }
            catch (FileNotFoundException ex)
            {
                // Each handler shows the exception message under the localized caption.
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
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form6));
            panel1 = new Panel();
            label2 = new Label();
            linkLabel1 = new LinkLabel();
            button2 = new Button();
            button1 = new Button();
            pictureBox1 = new PictureBox();
            label1 = new Label();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BorderStyle = BorderStyle.Fixed3D;
            panel1.Controls.Add(label2);
            panel1.Controls.Add(linkLabel1);
            panel1.Controls.Add(button2);
            panel1.Controls.Add(button1);
            panel1.Controls.Add(pictureBox1);
            panel1.Controls.Add(label1);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Margin = new Padding(4);
            panel1.Name = "panel1";
            panel1.Size = new Size(583, 232);
            panel1.TabIndex = 0;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(165, 115);
            label2.Margin = new Padding(4, 0, 4, 0);
            label2.Name = "label2";
            label2.Size = new Size(133, 15);
            label2.TabIndex = 18;
            label2.Text = "Ghostscript ウェブサイト：";
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.Location = new Point(296, 115);
            linkLabel1.Margin = new Padding(4, 0, 4, 0);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new Size(166, 15);
            linkLabel1.TabIndex = 7;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "https://www.ghostscript.com/";
            // 
            // button2
            // 
            button2.Image = (Image)resources.GetObject("button2.Image");
            button2.ImageAlign = ContentAlignment.MiddleRight;
            button2.Location = new Point(228, 154);
            button2.Margin = new Padding(4);
            button2.Name = "button2";
            button2.Size = new Size(146, 36);
            button2.TabIndex = 17;
            button2.TabStop = false;
            button2.Text = "ウェブサイトを開く";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;
            // 
            // button1
            // 
            button1.Image = (Image)resources.GetObject("button1.Image");
            button1.ImageAlign = ContentAlignment.MiddleRight;
            button1.Location = new Point(403, 154);
            button1.Margin = new Padding(4);
            button1.Name = "button1";
            button1.Size = new Size(146, 36);
            button1.TabIndex = 16;
            button1.Text = "閉じる";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // pictureBox1
            // 
            pictureBox1.BorderStyle = BorderStyle.Fixed3D;
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(12, 12);
            pictureBox1.Margin = new Padding(4);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(131, 203);
            pictureBox1.TabIndex = 1;
            pictureBox1.TabStop = false;
            // 
            // label1
            // 
            label1.BorderStyle = BorderStyle.Fixed3D;
            label1.Location = new Point(165, 38);
            label1.Margin = new Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new Size(384, 50);
            label1.TabIndex = 0;
            label1.Text = "AI、EPS、PDF ファイルは \"Ghostscript\" をインストールする事により画像表示が可能になります。";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Form6
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(583, 232);
            Controls.Add(panel1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form6";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Ghostscript";
            Load += Form6_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
        #endregion

        private Panel panel1;
        private Label label1;
        private PictureBox pictureBox1;
        private Button button2;
        private Button button1;
        private Label label2;
        private LinkLabel linkLabel1;
    }
}
