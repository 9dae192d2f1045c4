/*
 * Handlers for the viewer's toolbar, menu, zoom controls and folder tree. A slideshow steps the
 * list selection on a timer whose wait runs off the UI thread, and a stop button ends it through
 * the shared Canceled flag. Zoom, flip and rotate handlers share DspRatio and
 * ViewerSettings.ImageFile: transforms replace the stored full-size picture, then show a copy
 * scaled by DspRatio. Zoom requests reach the display by setting numericUpDown1.Value, and
 * IsValueChanging records whether the spinner or the slider made the change. Localized text is
 * found by key in ViewerSettings.Message and read from Msg_String at the same index, with English
 * used when the key is absent.
 */
using ImageMagick;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace AVIF_WebP_Image_Viewer
{
    public partial class Form1 : Form
    {
        private async void toolStripButton2_ClickAsync(object sender, EventArgs e)
        {
            // The caption is resolved once, before the loop, so each countdown update only
            // concatenates strings.
            string Msg22 = "";
            var x = Array.IndexOf(ViewerSettings.Message, "Msg22");
            if (x != -1)
            {
                Msg22 = ViewerSettings.Msg_String[x];
            }
            else
            {
                Msg22 = "Remaining display time (seconds) :";
            }

            // Control_False here pairs with Control_True at the end of the method and in the stop
            // handler.
            Control_False();

            // Only the stop button is enabled, since it is the one way to set Canceled while this
            // loop runs.
            toolStripButton3.Enabled = true;

            // Canceled is reset so a stop from an earlier run does not end this one at the first
            // check.
            Canceled = false;
            Auto_Play = true;

            var sw = new Stopwatch();
            // The setting is in seconds, so 5 becomes 5000 ms.
            int Display_time_ms = ViewerSettings.Display_time * 1000;

            // Progress<int> is built on the UI thread and captures its synchronization context, so
            // Report calls from the background task set the bar on the UI thread.
            var progress = new Progress<int>(v =>
            {
                toolStripProgressBar1.Value = v;
            });

            // The loop makes one pass per list item and does not use i, so with 3 items starting
            // at index 0 the selection moves to 1, 2 and then back to 0. Items.Count is read again
            // on each pass.
            for (int i = 1; i <= listView1.Items.Count; i++)
            {
                if (Canceled == true)
                {
                    break;
                }

                sw.Reset();
                sw.Start();

                // The timed wait runs on a pool thread and is awaited, so the form keeps handling
                // input, including the stop button, during the display time.
                await Task.Run(() =>
                {
                    // This polls every 50 ms and checks Canceled on each pass, so a stop ends the
                    // wait within about 50 ms. The reported percent is elapsed * 100 /
                    // Display_time_ms, so 2500 ms of 5000 reports 50; a last poll that overshoots
                    // reports 100, the bar's maximum.
                    while (sw.ElapsedMilliseconds < Display_time_ms)
                    {
                        if (Canceled == true)
                        {
                            return;
                        }

                        ///////////////// This is to prevent freezing during processing.
                        Thread.Sleep(50);

                        ((IProgress<int>)progress).Report((int)Math.Min(100, (sw.ElapsedMilliseconds * 100) / Display_time_ms));

                        // The text updates only when the remaining milliseconds are an exact
                        // multiple of 1000, so with 3000 ms left it shows 3. Polls that land
                        // between whole seconds leave the previous text in place. The label
                        // belongs to the UI thread, so the text is handed to it.
                        if ((Display_time_ms - sw.ElapsedMilliseconds) % 1000 == 0)
                        {
                            string remaining = Msg22 + " " + ((Display_time_ms - sw.ElapsedMilliseconds) * 0.001).ToString();
                            BeginInvoke(new Action(() => toolStripStatusLabel5.Text = remaining));
                        }
                    }
                });

                // The stopwatch is stopped and the bar cleared so the next item starts its wait
                // from zero.
                sw.Stop();

                toolStripProgressBar1.Value = 0;

                // An item must already be selected; with none, SelectedItems[0] throws. A stop
                // during the wait still advances one item, because Canceled is only checked again
                // at the top of the next pass.
                sel_Index = listView1.SelectedItems[0].Index;

                // The index wraps at the end of the list, so with 5 items index 4 goes to 0.
                if (sel_Index + 1 < listView1.Items.Count)
                {
                    sel_Index = sel_Index + 1;
                }
                else
                {
                    sel_Index = 0;
                }

                // Scrolling comes before selecting so the new item is in view when it becomes
                // selected.
                listView1.EnsureVisible(sel_Index);
                listView1.Items[sel_Index].Selected = true;

                // Focus returns to the list after each step.
                listView1.Focus();
            }

            // The buttons, bar and Auto_Play are restored after a normal finish or a stop.
            toolStripButton2.Enabled = true;
            toolStripButton3.Enabled = false;

            toolStripProgressBar1.Value = 0;

            Auto_Play = false;

            Control_True();
        }

        /// <summary>
        /// This runs on the UI thread while the slideshow awaits its wait. Control_True runs here
        /// at once and again when the slideshow loop exits.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            Control_True();

            toolStripButton3.Enabled = false;

            // Canceled is read by both the background poll and the slideshow loop head; Auto_Play
            // is cleared here too, before that loop has ended.
            Canceled = true;
            Auto_Play = false;
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            // エラー
            int ind2 = Array.IndexOf(ViewerSettings.Message, "Msg1");
            // Msg1 is the caption of every error box in this handler.
            string Msg1;
            if (ind2 != -1)
            {
                Msg1 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg1 = "Error";
            }

            //The minimum image reduction limit has been reached.
            ind2 = Array.IndexOf(ViewerSettings.Message, "Msg5");
            string Msg5;
            if (ind2 != -1)
            {
                Msg5 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg5 = "The minimum image reduction limit has been reached.";
            }

            //Minimum image reduction limit
            ind2 = Array.IndexOf(ViewerSettings.Message, "Msg6");
            string Msg6;
            if (ind2 != -1)
            {
                Msg6 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg6 = "Minimum image reduction limit";
            }

            try
            {
                // The clone is disposed when the block ends.
                using (ViewerSettings.ImageFile.Clone())
                {
                    // The ratio drops by 5 only if the result stays above 2: 10 becomes 5, 8
                    // becomes 3, but 7 would give 2, so the warning is shown and the ratio stays
                    // at 7.
                    if ((DspRatio - 5) > 2)
                    {
                        // Setting IsValueChanging to 1 first makes the ValueChanged handler accept
                        // the new value and rezoom.
                        IsValueChanging = 1;
                        DspRatio = DspRatio - 5;

                        // This assignment drives the zoom: ValueChanged copies it to the slider
                        // and calls Zoom_In_Out. A value outside the spinner's range throws
                        // ArgumentOutOfRangeException, which the ArgumentException branch catches.
                        numericUpDown1.Value = DspRatio;
                    }
                    else
                    {
                        MessageBox.Show(Msg5, Msg6,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }
                }
            }
            catch (FileNotFoundException fe)
            {
                // FileNotFoundException must come before IOException, which it derives from, and
                // the last branch takes all other exceptions; every branch shows the same box with
                // the Msg1 caption.
                MessageBox.Show(fe.Message, Msg1);
            }
            catch (IOException ie)
            {
                MessageBox.Show(ie.Message, Msg1);
            }
            catch (UnauthorizedAccessException ue)
            {
                MessageBox.Show(ue.Message, Msg1);
            }
            catch (ArgumentException ae)
            {
                MessageBox.Show(ae.Message, Msg1);
            }
            catch (OutOfMemoryException me)
            {
                MessageBox.Show(me.Message, Msg1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Msg1);
            }
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            // エラー
            int ind2 = Array.IndexOf(ViewerSettings.Message, "Msg1");
            string Msg1;
            if (ind2 != -1)
            {
                Msg1 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg1 = "Error";
            }

            try
            {
                // A clone is resized, so the stored full-size picture keeps its resolution.
                using (var image = ViewerSettings.ImageFile.Clone())
                {
                    // The width is read before the resize; the ratio below compares against it.
                    int originalWidth = (int)image.Width;

                    var size = new MagickGeometry((uint)panel2.Width, (uint)panel2.Height);

                    // A plain width-by-height geometry keeps the aspect ratio and fits the picture
                    // inside the panel.
                    image.Resize(size);

                    // Integer division truncates: a 4000 x 3000 picture fitted to an 800 x 600
                    // panel gives 800 * 100 / 4000 = 20, and a result 799 wide would give 19.
                    DspRatio = (int)(image.Width * 100) / originalWidth;

                    // The flag is set so the spinner's ValueChanged applies the fitted ratio; if
                    // the ratio equals the current value, NumericUpDown raises no event.
                    IsValueChanging = 1;

                    numericUpDown1.Value = DspRatio;
                }
            }
            catch (FileNotFoundException fe)
            {
                MessageBox.Show(fe.Message, Msg1);
            }
            catch (IOException ie)
            {
                MessageBox.Show(ie.Message, Msg1);
            }
            catch (UnauthorizedAccessException ue)
            {
                MessageBox.Show(ue.Message, Msg1);
            }
            catch (ArgumentException ae)
            {
                MessageBox.Show(ae.Message, Msg1);
            }
            catch (OutOfMemoryException me)
            {
                MessageBox.Show(me.Message, Msg1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Msg1);
            }
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            // エラー
            int ind2 = Array.IndexOf(ViewerSettings.Message, "Msg1");
            string Msg1;
            if (ind2 != -1)
            {
                Msg1 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg1 = "Error";
            }

            //Display size :
            ind2 = Array.IndexOf(ViewerSettings.Message, "Msg7");
            string Msg7;
            if (ind2 != -1)
            {
                Msg7 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg7 = "Display size :";
            }

            //Display ratio :
            ind2 = Array.IndexOf(ViewerSettings.Message, "Msg11");
            string Msg11;
            if (ind2 != -1)
            {
                Msg11 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg11 = "Display ratio :";
            }

            try
            {
                using (var image = ViewerSettings.ImageFile.Clone())
                {
                    // Flip mirrors the picture top to bottom.
                    image.Flip();

                    // The transformed full-size picture is stored before the resize. Later zooms
                    // and turns then start from full resolution, not from the reduced display
                    // copy. The picture it replaces, and the bitmap shown before, are released.
                    ViewerSettings.ImageFile.Dispose();
                    ViewerSettings.ImageFile = (MagickImage)image.Clone();

                    // Only this working copy is scaled to the display ratio; the stored copy was
                    // taken before this step.
                    image.Resize(new Percentage(DspRatio));

                    Image? old = pictureBox1.Image;
                    pictureBox1.Image = image.ToBitmap();
                    old?.Dispose();

                    // The display size is of the scaled copy, not of the stored picture.
                    toolStripStatusLabel3.Text = Msg7 + " " + image.Width.ToString() + " x " + image.Height.ToString();
                    // DspRatio is an integer, so the format always shows two zero decimals, such
                    // as 75.00.
                    toolStripStatusLabel4.Text = Msg11 + " " + DspRatio.ToString("0.00") + " %";
                }
            }
            catch (FileNotFoundException fe)
            {
                MessageBox.Show(fe.Message, Msg1);
            }
            catch (IOException ie)
            {
                MessageBox.Show(ie.Message, Msg1);
            }
            catch (UnauthorizedAccessException ue)
            {
                MessageBox.Show(ue.Message, Msg1);
            }
            catch (ArgumentException ae)
            {
                MessageBox.Show(ae.Message, Msg1);
            }
            catch (OutOfMemoryException me)
            {
                MessageBox.Show(me.Message, Msg1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Msg1);
            }
        }

        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            // エラー
            int ind2 = Array.IndexOf(ViewerSettings.Message, "Msg1");
            string Msg1;
            if (ind2 != -1)
            {
                Msg1 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg1 = "Error";
            }

            //Display size :
            ind2 = Array.IndexOf(ViewerSettings.Message, "Msg7");
            string Msg7;
            if (ind2 != -1)
            {
                Msg7 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg7 = "Display size :";
            }

            //Display ratio :
            ind2 = Array.IndexOf(ViewerSettings.Message, "Msg11");
            string Msg11;
            if (ind2 != -1)
            {
                Msg11 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg11 = "Display ratio :";
            }

            try
            {
                using (var image = ViewerSettings.ImageFile.Clone())
                {
                    // Flop mirrors left to right; the store, scale and swap steps match the
                    // vertical flip.
                    image.Flop();

                    ViewerSettings.ImageFile.Dispose();
                    ViewerSettings.ImageFile = (MagickImage)image.Clone();

                    image.Resize(new Percentage(DspRatio));

                    Image? old = pictureBox1.Image;
                    pictureBox1.Image = image.ToBitmap();
                    old?.Dispose();

                    toolStripStatusLabel3.Text = Msg7 + " " + image.Width.ToString() + " x " + image.Height.ToString();
                    toolStripStatusLabel4.Text = Msg11 + " " + DspRatio.ToString("0.00") + " %";
                }
            }
            catch (FileNotFoundException fe)
            {
                MessageBox.Show(fe.Message, Msg1);
            }
            catch (IOException ie)
            {
                MessageBox.Show(ie.Message, Msg1);
            }
            catch (UnauthorizedAccessException ue)
            {
                MessageBox.Show(ue.Message, Msg1);
            }
            catch (ArgumentException ae)
            {
                MessageBox.Show(ae.Message, Msg1);
            }
            catch (OutOfMemoryException me)
            {
                MessageBox.Show(me.Message, Msg1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Msg1);
            }
        }

        private void toolStripButton9_Click(object sender, EventArgs e)
        {
            // エラー
            int ind2 = Array.IndexOf(ViewerSettings.Message, "Msg1");
            string Msg1;
            if (ind2 != -1)
            {
                Msg1 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg1 = "Error";
            }

            //Display size :
            ind2 = Array.IndexOf(ViewerSettings.Message, "Msg7");
            string Msg7;
            if (ind2 != -1)
            {
                Msg7 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg7 = "Display size :";
            }

            //Image size :
            ind2 = Array.IndexOf(ViewerSettings.Message, "Msg9");
            string Msg9;
            if (ind2 != -1)
            {
                Msg9 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg9 = "Image size :";
            }

            // Display ratio :
            ind2 = Array.IndexOf(ViewerSettings.Message, "Msg11");
            string Msg11;
            if (ind2 != -1)
            {
                Msg11 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg11 = "Display ratio :";
            }

            try
            {
                // The wait cursor covers the rotate, clone and resize, which can be slow on large
                // pictures.
                Cursor.Current = Cursors.WaitCursor;
                using (var image = ViewerSettings.ImageFile.Clone())
                {
                    // A 90-degree turn swaps width and height, so 4000 x 3000 becomes 3000 x 4000.
                    image.Rotate(90);

                    ViewerSettings.ImageFile.Dispose();
                    ViewerSettings.ImageFile = (MagickImage)image.Clone();

                    // The image size label is updated here because of that swap, and before the
                    // resize so it shows full-size dimensions.
                    toolStripStatusLabel2.Text = Msg9 + " " + image.Width.ToString() + " x " + image.Height.ToString();

                    image.Resize(new Percentage(DspRatio));

                    Image? old = pictureBox1.Image;
                    pictureBox1.Image = image.ToBitmap();
                    old?.Dispose();

                    toolStripStatusLabel3.Text = Msg7 + " " + image.Width.ToString() + " x " + image.Height.ToString();
                    toolStripStatusLabel4.Text = Msg11 + " " + DspRatio.ToString("0.00") + " %";
                }
                // The cursor is reset only when the block ends normally.
                Cursor.Current = Cursors.Default;
            }
            catch (FileNotFoundException fe)
            {
                MessageBox.Show(fe.Message, Msg1);
            }
            catch (IOException ie)
            {
                MessageBox.Show(ie.Message, Msg1);
            }
            catch (UnauthorizedAccessException ue)
            {
                MessageBox.Show(ue.Message, Msg1);
            }
            catch (ArgumentException ae)
            {
                MessageBox.Show(ae.Message, Msg1);
            }
            catch (OutOfMemoryException me)
            {
                MessageBox.Show(me.Message, Msg1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Msg1);
            }
        }

        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            // エラー
            int ind2 = Array.IndexOf(ViewerSettings.Message, "Msg1");
            string Msg1;
            if (ind2 != -1)
            {
                Msg1 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg1 = "Error";
            }

            //Image size :
            ind2 = Array.IndexOf(ViewerSettings.Message, "Msg9");
            string Msg9;
            if (ind2 != -1)
            {
                Msg9 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg9 = "Image size :";
            }

            //Display size :
            ind2 = Array.IndexOf(ViewerSettings.Message, "Msg7");
            string Msg7;
            if (ind2 != -1)
            {
                Msg7 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg7 = "Display size :";
            }

            //Display ratio :
            ind2 = Array.IndexOf(ViewerSettings.Message, "Msg11");
            string Msg11;
            if (ind2 != -1)
            {
                Msg11 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg11 = "Display ratio :";
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                using (var image = ViewerSettings.ImageFile.Clone())
                {
                    // A turn of -90 degrees is counterclockwise; as with the clockwise turn, width
                    // and height swap, so the image size label is refreshed before scaling.
                    image.Rotate(-90);

                    ViewerSettings.ImageFile.Dispose();
                    ViewerSettings.ImageFile = (MagickImage)image.Clone();

                    toolStripStatusLabel2.Text = Msg9 + " " + image.Width.ToString() + " x " + image.Height.ToString();

                    image.Resize(new Percentage(DspRatio));

                    Image? old = pictureBox1.Image;
                    pictureBox1.Image = image.ToBitmap();
                    old?.Dispose();

                    toolStripStatusLabel3.Text = Msg7 + " " + image.Width.ToString() + " x " + image.Height.ToString();
                    toolStripStatusLabel4.Text = Msg11 + " " + DspRatio.ToString("0.00") + " %";
                }
                Cursor.Current = Cursors.Default;
            }
            catch (FileNotFoundException fe)
            {
                MessageBox.Show(fe.Message, Msg1);
            }
            catch (IOException ie)
            {
                MessageBox.Show(ie.Message, Msg1);
            }
            catch (UnauthorizedAccessException ue)
            {
                MessageBox.Show(ue.Message, Msg1);
            }
            catch (ArgumentException ae)
            {
                MessageBox.Show(ae.Message, Msg1);
            }
            catch (OutOfMemoryException me)
            {
                MessageBox.Show(me.Message, Msg1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Msg1);
            }
        }

        private void toolStripButton11_Click(object sender, EventArgs e)
        {
            // エラー
            int ind2 = Array.IndexOf(ViewerSettings.Message, "Msg1");
            string Msg1;
            if (ind2 != -1)
            {
                Msg1 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg1 = "Error";
            }

            //Display size :
            ind2 = Array.IndexOf(ViewerSettings.Message, "Msg7");
            string Msg7;
            if (ind2 != -1)
            {
                Msg7 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg7 = "Display size :";
            }

            //Display ratio :
            ind2 = Array.IndexOf(ViewerSettings.Message, "Msg11");
            string Msg11;
            if (ind2 != -1)
            {
                Msg11 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg11 = "Display ratio :";
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                using (var image = ViewerSettings.ImageFile.Clone())
                {
                    // A half turn keeps width and height, so the image size label is left as it
                    // is.
                    image.Rotate(180);

                    ViewerSettings.ImageFile.Dispose();
                    ViewerSettings.ImageFile = (MagickImage)image.Clone();

                    image.Resize(new Percentage(DspRatio));

                    Image? old = pictureBox1.Image;
                    pictureBox1.Image = image.ToBitmap();
                    old?.Dispose();

                    toolStripStatusLabel3.Text = Msg7 + " " + image.Width.ToString() + " x " + image.Height.ToString();
                    toolStripStatusLabel4.Text = Msg11 + " " + DspRatio.ToString("0.00") + " %";
                }
                Cursor.Current = Cursors.Default;
            }
            catch (FileNotFoundException fe)
            {
                MessageBox.Show(fe.Message, Msg1);
            }
            catch (IOException ie)
            {
                MessageBox.Show(ie.Message, Msg1);
            }
            catch (UnauthorizedAccessException ue)
            {
                MessageBox.Show(ue.Message, Msg1);
            }
            catch (ArgumentException ae)
            {
                MessageBox.Show(ae.Message, Msg1);
            }
            catch (OutOfMemoryException me)
            {
                MessageBox.Show(me.Message, Msg1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Msg1);
            }
        }

        private void toolStripButton12_Click(object sender, EventArgs e)
        {
            // The button for the active order is disabled, leaving only the opposite order
            // clickable.
            listView1.Sorting = SortOrder.Ascending;

            toolStripButton12.Enabled = false;
            toolStripButton13.Enabled = true;

            listView1.Focus();
        }

        private void toolStripButton13_Click(object sender, EventArgs e)
        {
            listView1.Sorting = SortOrder.Descending;

            toolStripButton12.Enabled = true;
            toolStripButton13.Enabled = false;

            listView1.Focus();
        }

        private void toolStripButton15_Click(object sender, EventArgs e)
        {
            // An item must be selected, or SelectedItems[0] throws.
            int sel_index = listView1.SelectedItems[0].Index;
            // Past the last item the index wraps to 0, the same step the slideshow uses.
            if (sel_index + 1 < listView1.Items.Count)
            {
                sel_index = sel_index + 1;
            }
            else
            {
                sel_index = 0;
            }

            listView1.EnsureVisible(sel_index);
            listView1.Items[sel_index].Selected = true;

            listView1.Focus();
        }

        private void toolStripButton16_Click(object sender, EventArgs e)
        {
            int sel_index = listView1.SelectedItems[0].Index;
            // Before the first item the index wraps to the last, so index 0 of 5 items goes to 4.
            if (sel_index - 1 > -1)
            {
                sel_index = sel_index - 1;
            }
            else
            {
                sel_index = listView1.Items.Count - 1;
            }

            listView1.EnsureVisible(sel_index);
            listView1.Items[sel_index].Selected = true;

            listView1.Focus();
        }

        private void toolStripButton17_Click(object sender, EventArgs e)
        {
            // The list must hold at least one item, or Items[0] throws.
            listView1.EnsureVisible(0);
            listView1.Items[0].Selected = true;

            listView1.Focus();
        }

        private void toolStripButton18_Click(object sender, EventArgs e)
        {
            // With an empty list the index is -1 and the indexer throws.
            listView1.EnsureVisible(listView1.Items.Count - 1);
            listView1.Items[listView1.Items.Count - 1].Selected = true;

            listView1.Focus();
        }

        private void toolStripButton19_Click(object sender, EventArgs e)
        {
            // With no node selected there is nothing to refresh, so the handler returns.
            TreeNode CurNode = treeView1.SelectedNode;
            if (CurNode == null)
            {
                return;
            }

            // Clearing the selection first makes assigning the same node a real change, so the
            // tree handles it as a new selection.
            treeView1.SelectedNode = null;

            treeView1.SelectedNode = CurNode;

            treeView1.Focus();
        }

        private void toolStripMenuItem14_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes, and a form shown modally is not disposed
            // on close, so Dispose follows.
            Form2 fmm = new Form2();

            fmm.ShowDialog(this);

            fmm.Dispose();
        }

        private void toolStripMenuItem15_Click(object sender, EventArgs e)
        {
            Form3 fmm = new Form3();

            fmm.ShowDialog(this);

            fmm.Dispose();
        }

        private void toolStripMenuItem16_Click(object sender, EventArgs e)
        {
            Form4 fmm = new Form4();

            fmm.ShowDialog(this);

            fmm.Dispose();
        }

        private void toolStripMenuItem44_Click(object sender, EventArgs e)
        {
            Form6 f6 = new Form6();

            f6.ShowDialog(this);

            f6.Dispose();
        }

        private void toolStripButton20_Click(object sender, EventArgs e)
        {
            // The dialog is built and filled before it is shown modally.
            Form7 fm7 = new Form7();

            // 初期設定
            // どちらかの辺の長さが表示範囲から溢れているとき。
            using var image = ViewerSettings.ImageFile.Clone();
            if (image.Width > fm7.panel2.Width || image.Height > fm7.panel2.Height)
            {
                // 表示範囲の大きさに合わせて縮小して表示する。
                image.Resize((uint)fm7.panel2.Width, (uint)fm7.panel2.Height);
            }

            // The bitmap is separate from the clone, which the using declaration disposes when the
            // method returns.
            fm7.pictureBox1.Image = image.ToBitmap();

            fm7.listBox1.Items.Clear();
            if (listBox1.Items.Count > 0)
            {
                // AddRange takes an object array, so the items are cast and copied.
                fm7.listBox1.Items.AddRange(listBox1.Items.Cast<object>().ToArray());

                // The first entry is selected so the dialog opens with a choice made.
                fm7.listBox1.SelectedIndex = 0;
            }
            else
            {
                // With nothing to copy, the dialog's list is disabled rather than left empty and
                // usable.
                fm7.listBox1.Enabled = false;
            }

            fm7.ShowDialog(this);

            // Disposed here because a modally shown form is not disposed when it closes.
            fm7.Dispose();
        }

        private void toolStripButton21_Click(object sender, EventArgs e)
        {
            // Setting IsValueChanging to 1 lets the spinner's ValueChanged rezoom to 100.
            IsValueChanging = 1;
            DspRatio = 100;

            numericUpDown1.Value = DspRatio;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            IsValueChanging = 1;
            // Initial_DspRatio holds a ratio set elsewhere; this restores it through the same
            // spinner path.
            DspRatio = Initial_DspRatio;

            numericUpDown1.Value = DspRatio;
        }

        private void numericUpDown1_Enter(object sender, EventArgs e)
        {
            // Entering the spinner marks later value changes as spinner-driven, so typing or arrow
            // clicks rezoom.
            IsValueChanging = 1;
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // IsValueChanging = 1 will only be executed when the value is changed via numericUpDown1.
            // This prevents DspRatio from being set unnecessarily when the slider is changed.
            if (IsValueChanging == 1)
            {
                // The spinner's decimal value is truncated to int before it is copied to the
                // slider.
                DspRatio = (int)numericUpDown1.Value;
                // Setting the slider's Value does not raise its mouse events, so this copy does
                // not cause a second zoom.
                trackBar1.Value = DspRatio;

                Zoom_In_Out();
            }
        }

        private void trackBar1_MouseDown(object sender, MouseEventArgs e)
        {
            // While the slider is held, IsValueChanging is 2, so the spinner update at release is
            // ignored by ValueChanged and the zoom runs once.
            IsValueChanging = 2;
        }

        private void trackBar1_MouseUp(object sender, MouseEventArgs e)
        {
            // IsValueChanging = 2 will only be executed when the value is changed via trackBar1.
            // This prevents DspRatio from being set unnecessarily when numericUpDown1 is changed.
            if (IsValueChanging == 2)
            {
                // Zooming happens only on release, not on each step of a drag.
                DspRatio = trackBar1.Value;
                numericUpDown1.Value = DspRatio;

                Zoom_In_Out();
            }
        }

        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // エラー
            int ind2 = Array.IndexOf(ViewerSettings.Message, "Msg1");
            string Msg1;
            if (ind2 != -1)
            {
                Msg1 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg1 = "Error";
            }

            //Insert the disc into
            ind2 = Array.IndexOf(ViewerSettings.Message, "Msg21");
            string Msg21;
            if (ind2 != -1)
            {
                Msg21 = ViewerSettings.Msg_String[ind2];
            }
            else
            {
                Msg21 = "Insert the disc into";
            }

            try
            {
                // BeginUpdate stops redrawing while child nodes are rebuilt; the finally block
                // always calls EndUpdate.
                treeView1.BeginUpdate();
                TreeNode tn = e.Node;
                // Clearing the children removes the placeholder node added when this folder was
                // listed by its parent.
                tn.Nodes.Clear();
                // The node texts joined by the tree's path separator form the folder path, so the
                // root node's text must be a drive or folder path. Under the root "/" that gives
                // "/\tmp", which Mono takes for a network path, so it becomes "/tmp".
                DirectoryInfo dir = new DirectoryInfo(tn.FullPath.Replace("/\\", "/"));
                // A folder that does not exist, such as an empty disc drive, shows the warning
                // instead of a listing.
                if (dir.Exists)
                {
                    DirectoryInfo[] dis = dir.GetDirectories();
                    foreach (DirectoryInfo di in dis)
                    {
                        try
                        {
                            // Each subfolder becomes a child node named by its folder name; the
                            // two image indexes choose its normal and selected icons.
                            TreeNode node = tn.Nodes.Add(di.Name);
                            node.ImageIndex = 8;
                            node.SelectedImageIndex = 9;
                            // Only one level is listed now; the grandchildren are checked just to
                            // decide whether this node needs an expand marker.
                            DirectoryInfo[] dis2 = di.GetDirectories();
                            if (dis2.Length > 0)
                            {
                                // The placeholder gives the node an expand marker without listing
                                // its contents; it is replaced when the node itself is expanded.
                                node.Nodes.Add("dummy");
                            }
                        }
                        catch (Exception Exc2)
                        {
                            // A subfolder that cannot be read, for example for lack of access, is
                            // reported in the status bar and the loop goes on with the rest.
                            toolStripStatusLabel1.Text = Exc2.Message;
                        }
                    }
                }
                else
                {
                    // The root name is joined to the message with no space, and the form's title
                    // is the caption.
                    MessageBox.Show(dir.Root.Name + Msg21, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (FileNotFoundException fe)
            {
                MessageBox.Show(fe.Message, Msg1);
            }
            catch (IOException ie)
            {
                MessageBox.Show(ie.Message, Msg1);
            }
            catch (UnauthorizedAccessException ue)
            {
                MessageBox.Show(ue.Message, Msg1);
            }
            catch (ArgumentException ae)
            {
                MessageBox.Show(ae.Message, Msg1);
            }
            catch (OutOfMemoryException me)
            {
                MessageBox.Show(me.Message, Msg1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Msg1);
            }
            finally
            {
                // The tree draws again whether or not the folder could be listed.
                treeView1.EndUpdate();
            }
        }
    }
}
