/*
 * Runs the update information dialog. It shows the running version and one sentence chosen from
 * the two flags that the start-up check leaves in ViewerSettings, plus a button that opens the
 * program's page in the default browser. It only reads those flags, so it reports what was found
 * at start-up, not a fresh check. Texts come from the language file with English fallbacks,
 * replacing the designer's Japanese placeholders. A failure to start the browser is shown in a
 * message box titled with the Msg1 text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AVIF_WebP_Image_Viewer
{
    /// <summary>
    /// Update information: this version and the result of the start-up check in Form1_Load, and a
    /// button that opens the program's web page.
    /// </summary>
    public class Form4 : Form
    {
        private IContainer components = null;

        public Form4()
        {
            InitializeComponent();
        }

        private void Form4_Load(object? sender, EventArgs e)
        {
            Text = ViewerSettings.Text_Get("Form4_Title", "Update information");
            // The sentence below depends on both flags. If Internet_connection is false, the
            // unchecked text appears whatever Update_confirmation holds. If it is true and
            // Update_confirmation is false, the newer-version text appears. If both are true, the
            // latest-version text appears.
            label1.Text = ViewerSettings.Text_Get("Form4_Version", "Current version:") + " " + ViewerSettings.AssemblyVersion;

            // Update_confirmation is cleared when the check found a newer version. It stays true
            // when the site could not be reached, so Internet_connection is looked at first.
            if (!ViewerSettings.Internet_connection)
                label2.Text = ViewerSettings.Text_Get("Form4_Unchecked", "Could not check for updates.");
            else if (!ViewerSettings.Update_confirmation)
                label2.Text = ViewerSettings.Text_Get("Form4_Newer", "A newer version is available.");
            else
                label2.Text = ViewerSettings.Text_Get("Form4_Latest", "This is the latest version.");

            button2.Text = ViewerSettings.Text_Get("Form4_Open", "Open website");
            button1.Text = ViewerSettings.Text_Get("Form4_Close", "Close");
        }

        /// <summary>
        /// Enter and Esc also reach this handler, because button1 is both AcceptButton and
        /// CancelButton.
        /// </summary>
        private void button1_Click(object? sender, EventArgs e)
        {
            // Form4 を閉じる
            Close();
        }

        /// <summary>
        /// Opens the program's web page (the page the update check offers) in the default browser.
        /// </summary>
        private void button2_Click(object? sender, EventArgs e)
        {
            int mIndex = Array.IndexOf(ViewerSettings.Message ?? new string[0], "Msg1");
            string Msg1 = mIndex != -1
                ? ViewerSettings.Msg_String[mIndex]
                : "Error";

            try
            {
                // The shell opens the address, so the default browser handles it. Any start
                // failure ends in one of the message boxes below.
                System.Diagnostics.Process.Start(
                    new System.Diagnostics.ProcessStartInfo(SiteUrl) { UseShellExecute = true });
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
            button2 = new Button();
            button1 = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new Point(12, 12);
            label1.Name = "label1";
            label1.Size = new Size(376, 20);
            label1.TabIndex = 0;
            label1.Text = "現在のバージョン：";
            // 
            // label2
            // 
            label2.Location = new Point(12, 40);
            label2.Name = "label2";
            label2.Size = new Size(376, 40);
            label2.TabIndex = 1;
            label2.Text = "お使いのバージョンは最新です。";
            // 
            // button2
            // 
            button2.Location = new Point(142, 92);
            button2.Name = "button2";
            button2.Size = new Size(140, 30);
            button2.TabIndex = 2;
            button2.Text = "ウェブサイトを開く";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;
            // 
            // button1
            // 
            button1.Location = new Point(288, 92);
            button1.Name = "button1";
            button1.Size = new Size(100, 30);
            button1.TabIndex = 3;
            button1.Text = "閉じる";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // Form4
            // 
            AcceptButton = button1;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button1;
            ClientSize = new Size(400, 134);
            Controls.Add(label1);
            Controls.Add(label2);
            Controls.Add(button2);
            Controls.Add(button1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form4";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "アップデート情報";
            Load += Form4_Load;
            ResumeLayout(false);
        }
        #endregion

        private Label label1;
        private Label label2;
        private Button button2;
        private Button button1;
        /// <summary>
        /// This holds the same address as the link text in Form3, but it is kept separately, so a
        /// change of address must be made in both places.
        /// </summary>
        private const string SiteUrl = "https://updates.example/AVIF_WebP_Image_Viewer/AVIF_WebP_Image_Viewer.html";
    }
}
