/*
 * UI tests that drive Form1 through the Viewer helper. They click a menu item or toolbar button,
 * and Viewer.OnDialog receives each modal dialog so the test can set its controls and then click a
 * button or close it. Settings are checked against the ini file and ViewerSettings. The about and
 * update dialogs are checked by their label texts, and the print dialog by the centre pixel of a
 * previewed page and by its no-printer message. Button clicks are queued with BeginInvoke, so they
 * run inside the dialog's own message loop after the callback returns.
 */
using System.Drawing.Printing;
using ImageMagick;

namespace AVIF_WebP_Image_Viewer.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Searches the dialog's whole control tree by name. A missing name makes the indexer
        /// throw, which fails the test.
        /// </summary>
        private static T Control<T>(Form dialog, string name) where T : System.Windows.Forms.Control
        {
            return (T)dialog.Controls.Find(name, true)[0];
        }

        [Fact]
        public void Settings_ok_writes_the_ini_and_the_next_slideshow_time_and_cancel_keeps_them()
        {
            Form1 form = Viewer.Start();
            try
            {
                Viewer.OnDialog = dialog =>
                {
                    Control<ComboBox>(dialog, "comboBox1").SelectedItem = "Japanese";
                    Control<NumericUpDown>(dialog, "numericUpDown1").Value = 3;
                    // Queued rather than called directly, so OK is handled by the running dialog
                    // after this callback has returned.
                    dialog.BeginInvoke(new Action(Control<Button>(dialog, "button1").PerformClick));
                };
                Viewer.Get<ToolStripMenuItem>(form, "toolStripMenuItem14").PerformClick();
                // The ini is written as key,value lines in this order, each ending with a newline.
                Assert.Equal("Language,Japanese\nDisplay_time,3\n".Replace("\n", Environment.NewLine), File.ReadAllText(Viewer.Ini));
                Assert.Equal(3, ViewerSettings.Display_time);
                // The language change is saved but the running language stays English, while
                // Display_time takes effect at once.
                Assert.Equal("English", ViewerSettings.Language);

                object? language = null;
                Viewer.OnDialog = dialog =>
                {
                    language = Control<ComboBox>(dialog, "comboBox1").SelectedItem;
                    Control<NumericUpDown>(dialog, "numericUpDown1").Value = 7;
                    // button2 cancels, so the 7 must reach neither ViewerSettings nor the ini.
                    dialog.BeginInvoke(new Action(Control<Button>(dialog, "button2").PerformClick));
                };
                Viewer.Get<ToolStripMenuItem>(form, "toolStripMenuItem41").PerformClick();
                Assert.Equal(3, ViewerSettings.Display_time);
                Assert.Contains("Display_time,3", File.ReadAllText(Viewer.Ini));
                // Reopened, it shows the saved language, not the running one.
                Assert.Equal("Japanese", language);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void About_and_update_information_show_the_version_and_the_check_result()
        {
            Form1 form = Viewer.Start();
            try
            {
                string about = "";
                // The callback closes the dialog itself, so PerformClick returns only after the
                // texts have been read.
                Viewer.OnDialog = dialog => { about = dialog.Text + "|" + Control<Label>(dialog, "label2").Text + "|" + Control<LinkLabel>(dialog, "linkLabel1").Text; dialog.Close(); };
                Viewer.Get<ToolStripMenuItem>(form, "toolStripMenuItem42").PerformClick();
                Assert.Equal("About AVIF WebP Image Viewer|Version " + ViewerSettings.AssemblyVersion + "|https://updates.example/AVIF_WebP_Image_Viewer/AVIF_WebP_Image_Viewer.html", about);

                string update = "";
                Viewer.OnDialog = dialog => { update = Control<Label>(dialog, "label1").Text + "|" + Control<Label>(dialog, "label2").Text; dialog.Close(); };
                Viewer.Get<ToolStripMenuItem>(form, "toolStripMenuItem43").PerformClick();
                // The update check is expected to fail here and show its fallback text.
                Assert.Equal("Current version: " + ViewerSettings.AssemblyVersion + "|Could not check for updates.", update);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Print_prints_the_chosen_layer_on_the_page_and_without_a_printer_says_so()
        {
            Viewer.Run(folder =>
            {
                using (var frames = new MagickImageCollection())
                {
                    // Two 40 x 30 frames, red then blue; choosing index 1 must print blue, not the
                    // red first frame.
                    frames.Add(new MagickImage(MagickColors.Red, 40, 30));
                    frames.Add(new MagickImage(MagickColors.Blue, 40, 30));
                    frames.Write(Path.Combine(folder, "two.gif"));
                }
            }, (form, folder) =>
            {
                // Waits until Form1's layer list holds both frames, since the print dialog works
                // with that list.
                Assert.True(Viewer.Pump(() => Viewer.Get<ListBox>(form, "listBox1").Items.Count == 2));

                Color printed = Color.Empty;
                string? printer = null;
                Viewer.OnDialog = dialog =>
                {
                    // printDocument1 is a public field, so reflection can reach it; a
                    // PreviewPrintController renders pages to bitmaps instead of sending them to a
                    // printer.
                    var document = (PrintDocument)dialog.GetType().GetField("printDocument1").GetValue(dialog);
                    document.PrintController = new PreviewPrintController();
                    Control<ListBox>(dialog, "listBox1").SelectedIndex = 1;
                    dialog.BeginInvoke(new Action(() =>
                    {
                        Control<Button>(dialog, "button1").PerformClick();
                        var page = (Bitmap)((PreviewPrintController)document.PrintController).GetPreviewPageInfo()[0].Image;
                        // The image is scaled to fill the margins and centred, so the page centre
                        // lies inside it.
                        printed = page.GetPixel(page.Width / 2, page.Height / 2);
                        // Read right after a successful print, so it holds the name of the
                        // selected printer.
                        printer = ViewerSettings.PrinterName;
                        // No selection looks like an empty printer list, so this second click must
                        // show the no-printer message.
                        Control<ComboBox>(dialog, "comboBox1").SelectedIndex = -1;
                        Control<Button>(dialog, "button1").PerformClick();
                        dialog.Close();
                    }));
                };
                Viewer.Get<ToolStripButton>(form, "toolStripButton20").PerformClick();
                Assert.Equal(Color.Blue.ToArgb(), printed.ToArgb());
                Assert.Equal("PDF", printer);
                // Only one box is recorded, so the first print raised no error.
                Assert.Equal(new[] { "Error: No printer is installed." }, Viewer.Boxes);
            });
        }
    }
}
