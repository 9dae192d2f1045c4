/*
 * Lets the user pick a printer and one layer of the current image file, previews that layer, and
 * prints it scaled to the page. On load it fills the printer list and selects the stored printer,
 * else the system default, else the first one. Choosing a layer decodes that frame at full size
 * into printImage and shows a shrunk clone in pictureBox1. Print turns printImage, or the viewer's
 * current image when no layer was chosen, into printBitmap. The PrintPage handler draws
 * printBitmap, and it is released again before button1_Click returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using ImageMagick;

namespace AVIF_WebP_Image_Viewer
{
    /// <summary>
    /// Print dialog. Form1 hands in the preview (pictureBox1, fitted into panel2) and the layer
    /// list (listBox1). Print sends the previewed image at full size to the chosen printer.
    /// </summary>
    public class Form7 : Form
    {
        private IContainer components = null;

        // Full-size image of the layer chosen in listBox1; while null, ViewerSettings.ImageFile
        // (the image Form1 shows) is printed.
        private MagickImage? printImage = null;
        /// <summary>
        /// Exists only while a print job runs: button1_Click sets it just before Print and its
        /// finally block disposes it and sets it back to null, and printDocument1_PrintPage reads
        /// it in between.
        /// </summary>
        private Bitmap? printBitmap = null;

        public Form7()
        {
            InitializeComponent();
        }

        private void Form7_Load(object? sender, EventArgs e)
        {
            // Message holds the keys and Msg_String the localized texts at the same index, so the
            // caption is found by key. A missing list or key gives "Error".
            int mIndex = Array.IndexOf(ViewerSettings.Message ?? new string[0], "Msg1");
            string Msg1 = mIndex != -1
                ? ViewerSettings.Msg_String[mIndex]
                : "Error";

            // Captions from the [Text] section; a missing key gives the English text.
            Text = ViewerSettings.Text_Get("Form7_Title", "Print");
            label1.Text = ViewerSettings.Text_Get("Form7_Printer", "Printer:");
            label2.Text = ViewerSettings.Text_Get("Form7_Layer", "Layer:");
            button1.Text = ViewerSettings.Text_Get("Form7_Print", "Print");
            button2.Text = ViewerSettings.Text_Get("Form7_Close", "Close");

            try
            {
                // Any failure while listing printers or reading the default is shown in a message
                // box. SelectedIndex then stays at -1, and button1_Click reports that no printer
                // is installed.
                foreach (string printer in PrinterSettings.InstalledPrinters)
                    comboBox1.Items.Add(printer);

                // The printer used last, else the system default, else the first one.
                int index = comboBox1.Items.IndexOf(ViewerSettings.PrinterName ?? "");
                // A new PrinterSettings starts out with the system default printer's name.
                if (index == -1)
                    index = comboBox1.Items.IndexOf(new PrinterSettings().PrinterName ?? "");
                if (index == -1 && comboBox1.Items.Count > 0)
                    index = 0;
                // With an empty list, index is still -1 here, so nothing is selected.
                comboBox1.SelectedIndex = index;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Msg1);
            }
        }

        /// <summary>
        /// Shows the chosen layer. Form1 selects index 0 before the dialog is shown; that is
        /// ignored, so the preview stays the image Form1 handed in (maybe rotated).
        /// </summary>
        private void listBox1_SelectedIndexChanged(object? sender, EventArgs e)
        {
            // A SelectedIndex of -1 comes from a cleared selection and has no frame to read.
            if (!Visible || listBox1.SelectedIndex < 0)
                return;

            int mIndex = Array.IndexOf(ViewerSettings.Message ?? new string[0], "Msg1");
            string Msg1 = mIndex != -1
                ? ViewerSettings.Msg_String[mIndex]
                : "Error";

            try
            {
                // The "[n]" suffix makes Magick.NET read only frame n of the file.
                var image = new MagickImage(ViewerSettings.ImageFilePath + "[" + listBox1.SelectedIndex.ToString() + "]");
                // Rotates the pixels according to the file's orientation tag, so both the preview
                // and the printed page come out upright.
                image.AutoOrient();

                // Only the clone is shrunk, so image keeps its full size for printing; the clone
                // is disposed once it has been turned into a bitmap.
                using (var preview = image.Clone())
                {
                    // Shrinks only, keeping the aspect ratio, as Form1 does.
                    if (preview.Width > panel2.Width || preview.Height > panel2.Height)
                        preview.Resize(new MagickGeometry((uint)panel2.Width, (uint)panel2.Height));

                    // The old bitmap is disposed only after the new one is assigned, so the
                    // PictureBox never holds a disposed image.
                    Image? old = pictureBox1.Image;
                    pictureBox1.Image = preview.ToBitmap();
                    old?.Dispose();
                }

                // Swapped only after the preview is set, so a frame that fails to read leaves the
                // previous printImage in place.
                printImage?.Dispose();
                printImage = image;
            }
            catch (FileNotFoundException ex)
            {
                // Every exception type gets the same message box with the Msg1 caption, and the
                // dialog stays open.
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
        /// Prints the previewed image at full size; the printer name is stored after success.
        /// </summary>
        private void button1_Click(object? sender, EventArgs e)
        {
            int mIndex = Array.IndexOf(ViewerSettings.Message ?? new string[0], "Msg1");
            string Msg1 = mIndex != -1
                ? ViewerSettings.Msg_String[mIndex]
                : "Error";
            mIndex = Array.IndexOf(ViewerSettings.Message ?? new string[0], "Msg35");
            string Msg35 = mIndex != -1
                ? ViewerSettings.Msg_String[mIndex]
                : "No printer is installed.";

            try
            {
                // -1 means the printer list was empty or failed to load.
                if (comboBox1.SelectedIndex == -1)
                {
                    MessageBox.Show(Msg35, Msg1);
                    return;
                }

                // source is only converted here and never disposed: printImage is released in
                // Dispose or on the next layer choice.
                MagickImage source = printImage ?? ViewerSettings.ImageFile;
                // Must exist before Print, because PrintPage draws from this field rather than
                // from an argument.
                printBitmap = source.ToBitmap();

                printDocument1.PrinterSettings.PrinterName = comboBox1.Text;
                // Print raises PrintPage before it returns, so printBitmap is still valid there. A
                // printer that is no longer valid makes it throw, and the handlers below catch
                // that.
                printDocument1.Print();

                // Reached only when Print did not throw, so a printer that failed is not
                // remembered.
                ViewerSettings.PrinterName = comboBox1.Text;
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
            finally
            {
                // Runs on success, on failure and after the no-printer return, so no bitmap
                // outlives the click.
                printBitmap?.Dispose();
                printBitmap = null;
            }
        }

        // As large as fits into the margins, keeping the aspect ratio, centred.
        private void printDocument1_PrintPage(object? sender, PrintPageEventArgs e)
        {
            Rectangle m = e.MarginBounds;
            // The scale may exceed 1, so small images are enlarged. Example: a 1000 x 500 bitmap
            // in 650 x 900 margins scales by min(0.65, 1.8) = 0.65 to 650 x 325, and is drawn (900
            // - 325) / 2 = 287 px below the top margin.
            double scale = Math.Min((double)m.Width / printBitmap.Width, (double)m.Height / printBitmap.Height);
            int width = (int)(printBitmap.Width * scale);
            int height = (int)(printBitmap.Height * scale);
            e.Graphics.DrawImage(printBitmap, m.X + (m.Width - width) / 2, m.Y + (m.Height - height) / 2, width, height);
            // The whole image always fits on a single page.
            e.HasMorePages = false;
        }

        private void button2_Click(object? sender, EventArgs e)
        {
            // Form7 を閉じる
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
            // printImage and printDocument1 are not in the components container, so they are
            // released here. printBitmap needs nothing, because button1_Click always sets it back
            // to null.
            if (disposing)
            {
                printImage?.Dispose();
                printDocument1?.Dispose();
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
            panel1 = new Panel();
            label1 = new Label();
            comboBox1 = new ComboBox();
            label2 = new Label();
            listBox1 = new ListBox();
            panel2 = new Panel();
            pictureBox1 = new PictureBox();
            button1 = new Button();
            button2 = new Button();
            printDocument1 = new PrintDocument();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BorderStyle = BorderStyle.Fixed3D;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(comboBox1);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(listBox1);
            panel1.Controls.Add(panel2);
            panel1.Controls.Add(button1);
            panel1.Controls.Add(button2);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Margin = new Padding(4);
            panel1.Name = "panel1";
            panel1.Size = new Size(636, 424);
            panel1.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 12);
            label1.Margin = new Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new Size(67, 15);
            label1.TabIndex = 1;
            label1.Text = "プリンター：";
            // 
            // comboBox1
            // 
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new Point(12, 32);
            comboBox1.Margin = new Padding(4);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(400, 23);
            comboBox1.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(424, 12);
            label2.Margin = new Padding(4, 0, 4, 0);
            label2.Name = "label2";
            label2.Size = new Size(58, 15);
            label2.TabIndex = 3;
            label2.Text = "レイヤー：";
            // 
            // listBox1
            // 
            listBox1.FormattingEnabled = true;
            listBox1.ItemHeight = 15;
            listBox1.Location = new Point(424, 32);
            listBox1.Margin = new Padding(4);
            listBox1.Name = "listBox1";
            listBox1.Size = new Size(196, 334);
            listBox1.TabIndex = 4;
            listBox1.SelectedIndexChanged += listBox1_SelectedIndexChanged;
            // 
            // panel2
            // 
            panel2.BackColor = SystemColors.AppWorkspace;
            panel2.Controls.Add(pictureBox1);
            panel2.Location = new Point(12, 64);
            panel2.Margin = new Padding(4);
            panel2.Name = "panel2";
            panel2.Size = new Size(400, 300);
            panel2.TabIndex = 5;
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.Location = new Point(0, 0);
            pictureBox1.Margin = new Padding(4);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(400, 300);
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // button1
            // 
            button1.Location = new Point(320, 376);
            button1.Margin = new Padding(4);
            button1.Name = "button1";
            button1.Size = new Size(146, 36);
            button1.TabIndex = 6;
            button1.Text = "印刷";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // button2
            // 
            button2.Location = new Point(474, 376);
            button2.Margin = new Padding(4);
            button2.Name = "button2";
            button2.Size = new Size(146, 36);
            button2.TabIndex = 7;
            button2.Text = "閉じる";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;
            // 
            // printDocument1
            // 
            printDocument1.PrintPage += printDocument1_PrintPage;
            // 
            // Form7
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(636, 424);
            Controls.Add(panel1);
            Margin = new Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form7";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "印刷";
            Load += Form7_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
        #endregion

        private Panel panel1;
        private Label label1;
        private ComboBox comboBox1;
        private Label label2;
        // Public: Form1 hands in the preview and the layer list.
        public ListBox listBox1;
        public Panel panel2;
        /// <summary>
        /// CenterImage draws the bitmap unscaled, which is why previews are first shrunk to
        /// panel2's size.
        /// </summary>
        public PictureBox pictureBox1;
        private Button button1;
        private Button button2;
        // Public: a caller may set its PrintController (a PreviewPrintController, say).
        public PrintDocument printDocument1;
    }
}
