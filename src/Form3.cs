/*
 * Runs the About dialog. On load it fills the caption and labels from the assembly details and
 * language texts in ViewerSettings, replacing the designer's Japanese placeholders, with English
 * fallbacks. Clicking the link opens the address shown in the link label. If the start fails, a
 * message box titled with the Msg1 text reports it instead of letting the exception leave the
 * handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AVIF_WebP_Image_Viewer
{
    /// <summary>
    /// About dialog: title, product, version and copyright from the assembly, and a link to the
    /// program's web page.
    /// </summary>
    public class Form3 : Form
    {
        private IContainer components = null;

        public Form3()
        {
            InitializeComponent();
        }

        private void Form3_Load(object? sender, EventArgs e)
        {
            // For example, with the key missing, the caption reads "About", a space, then the
            // assembly title.
            Text = ViewerSettings.Text_Get("Form3_Title", "About") + " " + ViewerSettings.AssemblyTitle;
            label1.Text = ViewerSettings.AssemblyProduct;
            label2.Text = ViewerSettings.Text_Get("Form3_Version", "Version") + " " + ViewerSettings.AssemblyVersion;
            label3.Text = ViewerSettings.AssemblyCopyright;
            button1.Text = ViewerSettings.Text_Get("Form3_Close", "Close");
        }

        /// <summary>
        /// Enter and Esc also reach this handler, because button1 is both AcceptButton and
        /// CancelButton.
        /// </summary>
        private void button1_Click(object? sender, EventArgs e)
        {
            // Form3 を閉じる
            Close();
        }

        /// <summary>
        /// Opens the text of linkLabel1 through the shell (the default browser), as Form6 does.
        /// </summary>
        private void linkLabel1_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
        {
            // The error caption is looked up the same way as in the settings dialog, falling back
            // to "Error".
            int mIndex = Array.IndexOf(ViewerSettings.Message ?? new string[0], "Msg1");
            string Msg1 = mIndex != -1
                ? ViewerSettings.Msg_String[mIndex]
                : "Error";

            try
            {
                // The link is marked visited before the start, so it stays marked even when the
                // start fails.
                linkLabel1.LinkVisited = true;
                // UseShellExecute lets the shell choose the handler for the URL. Without it,
                // Process.Start would treat the text as a program file and throw.
                System.Diagnostics.Process.Start(
                    new System.Diagnostics.ProcessStartInfo(linkLabel1.Text) { UseShellExecute = true });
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
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            linkLabel1 = new LinkLabel();
            button1 = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new Point(12, 12);
            label1.Name = "label1";
            label1.Size = new Size(476, 20);
            label1.TabIndex = 0;
            label1.Text = "製品名";
            // 
            // label2
            // 
            label2.Location = new Point(12, 40);
            label2.Name = "label2";
            label2.Size = new Size(476, 20);
            label2.TabIndex = 1;
            label2.Text = "バージョン";
            // 
            // label3
            // 
            label3.Location = new Point(12, 68);
            label3.Name = "label3";
            label3.Size = new Size(476, 20);
            label3.TabIndex = 2;
            label3.Text = "著作権";
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.Location = new Point(12, 96);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new Size(420, 15);
            linkLabel1.TabIndex = 4;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "https://updates.example/AVIF_WebP_Image_Viewer/AVIF_WebP_Image_Viewer.html";
            linkLabel1.LinkClicked += linkLabel1_LinkClicked;
            // 
            // button1
            // 
            button1.Location = new Point(388, 130);
            button1.Name = "button1";
            button1.Size = new Size(100, 30);
            button1.TabIndex = 3;
            button1.Text = "閉じる";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // Form3
            // 
            AcceptButton = button1;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button1;
            ClientSize = new Size(500, 172);
            Controls.Add(label1);
            Controls.Add(label2);
            Controls.Add(label3);
            Controls.Add(linkLabel1);
            Controls.Add(button1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form3";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "バージョン情報";
            Load += Form3_Load;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private Label label1;
        private Label label2;
        private Label label3;
        private LinkLabel linkLabel1;
        private Button button1;
    }
}
