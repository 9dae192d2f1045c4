/*
 * Runs a modal settings dialog. On load it fills the language list from the *.ini files in the
 * Language folder beside the program, selects the language stored in the settings file and shows
 * the current slideshow time. On OK it rewrites that settings file and updates the shared time in
 * ViewerSettings. All texts and shared state live in the static ViewerSettings members, and Load
 * calls Language_Set before it fills the controls. Every failure in loading or saving ends in a
 * message box titled with the Msg1 text, and the caller reads DialogResult to tell OK from Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AVIF_WebP_Image_Viewer
{
    /// <summary>
    /// Settings dialog: the interface language and the slideshow time. OK writes AWI_Viewer.ini
    /// ("key,value" lines, as Form1_Load writes it). The new time is used by the next slideshow;
    /// the language only from the next start, since Form1 loads its texts once.
    /// </summary>
    public class Form2 : Form
    {
        /// <summary>
        /// Disposed together with the form in Dispose, and only when it is not null.
        /// </summary>
        private IContainer components = null;

        public Form2()
        {
            InitializeComponent();
        }

        private void Form2_Load(object? sender, EventArgs e)
        {
            Language_Set();

            // Picks the caption for error boxes. Msg_String is indexed by the position of the key
            // in Message, so a missing key (index -1) or a null Message gives "Error" instead.
            int mIndex = Array.IndexOf(ViewerSettings.Message ?? new string[0], "Msg1");
            string Msg1 = mIndex != -1
                ? ViewerSettings.Msg_String[mIndex]
                : "Error";

            try
            {
                // The language names are the *.ini file names in the Language folder.
                string[] files = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language"), "*.ini");
                // Sorting compares full paths case-insensitively, but all files share one folder,
                // so this orders the list by language name.
                Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                foreach (string file in files)
                    comboBox1.Items.Add(Path.GetFileNameWithoutExtension(file));

                // The language that AWI_Viewer.ini holds, which an earlier OK may have changed.
                string language = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ViewerSettings.IWAconvini))
                    .Select(line => line.Split(',')).Where(o => o[0] == "Language").Select(o => o[1]).FirstOrDefault();
                // Each settings line is split at commas, and the second field of the first line
                // whose first field is Language is used. If there is none, the running language is
                // used. A Language line with no comma throws and ends in the generic catch. A name
                // with no matching file falls back to the first entry.
                int i = comboBox1.Items.IndexOf(language ?? ViewerSettings.Language);
                if (i == -1 && comboBox1.Items.Count > 0)
                    i = 0;
                // With an empty Language folder, i stays -1 and the box is left unselected. The
                // clamp below turns a stored 0 into 1 and 5000 into 3600.
                comboBox1.SelectedIndex = i;

                // A value outside Minimum..Maximum would throw, so it is clamped first.
                numericUpDown1.Value = Math.Max(numericUpDown1.Minimum,
                    Math.Min(numericUpDown1.Maximum, ViewerSettings.Display_time));
            }
            catch (FileNotFoundException ex)
            {
                // A failure stops the rest of the try. A missing settings file leaves the time at
                // the designer's 10, and the dialog still opens.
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
        /// Captions from the [Text] section of the language file, English when a key is missing.
        /// </summary>
        private void Language_Set()
        {
            // The English fallbacks differ from the Japanese designer texts, so these calls decide
            // what the dialog shows.
            Text = ViewerSettings.Text_Get("Form2_Title", "Settings");
            label1.Text = ViewerSettings.Text_Get("Form2_Language", "Language (applies from the next start):");
            label2.Text = ViewerSettings.Text_Get("Form2_Display_time", "Slideshow display time (seconds):");
            button1.Text = ViewerSettings.Text_Get("Form2_OK", "OK");
            button2.Text = ViewerSettings.Text_Get("Form2_Cancel", "Cancel");
        }

        private void button1_Click(object? sender, EventArgs e)
        {
            int mIndex = Array.IndexOf(ViewerSettings.Message ?? new string[0], "Msg1");
            string Msg1 = mIndex != -1
                ? ViewerSettings.Msg_String[mIndex]
                : "Error";

            try
            {
                // SelectedItem is null only when nothing is selected, as with an empty Language
                // folder; the running language is then written back unchanged.
                string language = comboBox1.SelectedItem as string ?? ViewerSettings.Language;
                // The control allows whole numbers from 1 to 3600 with no decimal places, so the
                // cast keeps the value.
                int time = (int)numericUpDown1.Value;

                // Same file, encoding and lines as the first-run file written in Form1_Load.
                using (StreamWriter sw = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ViewerSettings.IWAconvini), false, Encoding.GetEncoding("UTF-8")))
                {
                    // Passing false truncates the file, so only these two lines remain and any
                    // other keys it held are dropped. For example, a language named French with
                    // time 15 gives "Language,French" and "Display_time,15".
                    sw.WriteLine("Language," + language);
                    sw.WriteLine("Display_time," + time.ToString());
                }

                // ViewerSettings.Language is left alone: Form1's texts are loaded only once.
                ViewerSettings.Display_time = time;
                // DialogResult is set before Close so that ShowDialog returns OK. If an exception
                // occurs, neither line runs and the dialog stays open for another try.
                DialogResult = DialogResult.OK;
                Close();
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

        private void button2_Click(object? sender, EventArgs e)
        {
            // 何も変更せずに閉じる
            DialogResult = DialogResult.Cancel;
            // Esc also reaches this handler, since button2 is the CancelButton.
            Close();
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
            comboBox1 = new ComboBox();
            label2 = new Label();
            numericUpDown1 = new NumericUpDown();
            button1 = new Button();
            button2 = new Button();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new Point(12, 12);
            label1.Name = "label1";
            label1.Size = new Size(336, 20);
            label1.TabIndex = 0;
            label1.Text = "言語（次回起動時から有効）：";
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Location = new Point(12, 35);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(200, 23);
            comboBox1.TabIndex = 1;
            // 
            // label2
            // 
            label2.Location = new Point(12, 72);
            label2.Name = "label2";
            label2.Size = new Size(336, 20);
            label2.TabIndex = 2;
            label2.Text = "スライドショー表示時間（秒）：";
            // 
            // numericUpDown1
            // 
            numericUpDown1.Location = new Point(12, 95);
            numericUpDown1.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new Size(80, 23);
            numericUpDown1.TabIndex = 3;
            numericUpDown1.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // button1
            // 
            button1.Location = new Point(142, 140);
            button1.Name = "button1";
            button1.Size = new Size(100, 30);
            button1.TabIndex = 4;
            button1.Text = "OK";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // button2
            // 
            button2.Location = new Point(248, 140);
            button2.Name = "button2";
            button2.Size = new Size(100, 30);
            button2.TabIndex = 5;
            button2.Text = "キャンセル";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;
            // 
            // Form2
            // 
            AcceptButton = button1;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = button2;
            ClientSize = new Size(360, 182);
            Controls.Add(label1);
            Controls.Add(comboBox1);
            Controls.Add(label2);
            Controls.Add(numericUpDown1);
            Controls.Add(button1);
            Controls.Add(button2);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form2";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "設定";
            Load += Form2_Load;
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).EndInit();
            ResumeLayout(false);
        }
        #endregion

        private Label label1;
        private ComboBox comboBox1;
        private Label label2;
        private NumericUpDown numericUpDown1;
        private Button button1;
        private Button button2;
    }
}
