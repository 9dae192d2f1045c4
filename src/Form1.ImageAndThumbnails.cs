/*
 * Responds to a selection in the file list by showing either a drawn notice or the chosen image's
 * layer list, rescales the loaded image for the zoom ratio, and fills the list's thumbnails in
 * time-limited batches. ViewerSettings.Thumbnail_Path and Thumbnail_FileName are parallel arrays
 * that act as a path-to-PNG cache, where a file name of "*" marks a file that could not be
 * decoded. Thumbnail_Set writes that cache, and the selection handler reads it to skip or flag bad
 * files. ListItemsNum records how far thumbnail generation has got, so mouse, key and wheel events
 * on the list can resume it. Auto_Play makes the selection handler move on to the next item,
 * wrapping to the first, when a file is missing or unreadable. Labels come from the parallel
 * Message and Msg_String arrays, with English fallbacks.
 */
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Resources;
using System.Drawing.Drawing2D;
using ImageMagick;
using ImageMagick.Drawing;
using Icon = System.Drawing.Icon;

namespace AVIF_WebP_Image_Viewer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Works only on the first selected item. It resolves its localized labels first, so that
        /// every later branch and every error box can use them. It then clears the display and
        /// takes one of four paths: a missing file, a file already known to be unreadable, a vector
        /// file awaiting Ghostscript confirmation, or a readable file whose frames are listed in
        /// listBox1.
        /// </summary>
        private void listView1_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (listView1.Items.Count == 0)
                return;
            if (listView1.SelectedItems.Count == 0)
                return;
            // Each label is looked up by key in ViewerSettings.Message and taken from the same
            // position in Msg_String. A key that is absent gives -1, and the English text is used
            // instead.
            var index_message = Array.IndexOf(ViewerSettings.Message, "Msg1");
            string ErrString;
            if (index_message != -1)
            {
                ErrString = ViewerSettings.Msg_String[index_message];
            }
            else
            {
                ErrString = "Error";
            }

            index_message = Array.IndexOf(ViewerSettings.Message, "Msg9");
            string ImageSizeString;
            if (index_message != -1)
            {
                ImageSizeString = ViewerSettings.Msg_String[index_message];
            }
            else
            {
                ImageSizeString = "Image size :";
            }

            index_message = Array.IndexOf(ViewerSettings.Message, "Msg10");
            string ImageFileString;
            if (index_message != -1)
            {
                ImageFileString = ViewerSettings.Msg_String[index_message];
            }
            else
            {
                ImageFileString = "File name :";
            }

            index_message = Array.IndexOf(ViewerSettings.Message, "Msg7");
            string DspSizeString;
            if (index_message != -1)
            {
                DspSizeString = ViewerSettings.Msg_String[index_message];
            }
            else
            {
                DspSizeString = "Display size :";
            }


            index_message = Array.IndexOf(ViewerSettings.Message, "Msg11");
            string DspRatioString;
            if (index_message != -1)
            {
                DspRatioString = ViewerSettings.Msg_String[index_message];
            }
            else
            {
                DspRatioString = "Display ratio :";
            }

            index_message = Array.IndexOf(ViewerSettings.Message, "Msg8");
            string LayerString;
            if (index_message != -1)
            {
                LayerString = ViewerSettings.Msg_String[index_message];
            }
            else
            {
                LayerString = "Layer";
            }
            index_message = Array.IndexOf(ViewerSettings.Message, "Msg23");
            string Msg23String;
            if (index_message != -1)
            {
                Msg23String = ViewerSettings.Msg_String[index_message];
            }
            else
            {
                Msg23String = "The file may be in an unsupported format or may be corrupted.";
            }
            index_message = Array.IndexOf(ViewerSettings.Message, "Msg24");
            string Msg24String;
            if (index_message != -1)
            {
                Msg24String = ViewerSettings.Msg_String[index_message];
            }
            else
            {
                Msg24String = "File not found.";
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Control_False();
                Display_Clear();
                listBox1.Items.Clear();
                listBox2.Items.Clear();


                int inx;

                // The full path is read from the item's second column, SubItems[1]. The item's own
                // Text is used further down only for the extension test.
                ViewerSettings.ImageFilePath = listView1.SelectedItems[0].SubItems[1].Text;
                if (!File.Exists(ViewerSettings.ImageFilePath))
                {
                    // The notice font is Arial unless the language is Japanese and msgothic.ttc
                    // exists in the Windows Fonts folder. In that case the font is given as that
                    // file's full path. For any other language the text is reset to English,
                    // replacing any localized Msg24 text.
                    string font = "Arial";
                    if (ViewerSettings.Language == "Japanese")
                    {
                        if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\Fonts\\msgothic.ttc"))
                        {
                            font = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\Fonts\\msgothic.ttc";
                        }
                    }
                    else
                    {
                        Msg24String = "File not found.";
                    }
                    // The 300 x 100 white canvas gets a pink box inset 10 pixels on every side,
                    // from (10,10) to (290,90). The text is centred on the whole canvas.
                    using (MagickImage image = new(MagickColors.White, 300, 100))
                    {
                        var drawables = new Drawables().FillColor(MagickColors.LightPink).StrokeColor(MagickColors.Black).StrokeWidth(2).Rectangle(10, 10, 290, 90);
                        drawables.Draw(image);
                        drawables = new Drawables().Font(font).FontPointSize(14).FillColor(MagickColors.Black).Gravity(Gravity.Center).Text(0, 0, Msg24String);
                        drawables.Draw(image);
                        pictureBox1.Image = image.ToBitmap();
                    }
                    // In auto-play the next item is selected, wrapping from the last item back to
                    // index 0. With 5 items and item 4 selected, 4 + 1 is not below 5, so index 0
                    // is chosen. Selecting it raises this handler again, so a missing file is
                    // passed over.
                    if (Auto_Play)
                    {
                        sel_Index = listView1.SelectedItems[0].Index;
                        if (sel_Index + 1 < listView1.Items.Count)
                        {
                            sel_Index = sel_Index + 1;
                        }
                        else
                        {
                            sel_Index = 0;
                        }
                        listView1.EnsureVisible(sel_Index);
                        listView1.Items[sel_Index].Selected = true;
                        listView1.Focus();
                        return;
                    }
                    else
                    {
                        Control_True();
                        return;
                    }
                }


                // Outside auto-play, listBox1 stays disabled while its layers are filled. It is
                // enabled again further down only if at least one layer was listed.
                if (!Auto_Play)
                {
                    listBox1.Enabled = false;
                }

                // The cache is searched by full path. An entry whose file name is "*" was recorded
                // by Thumbnail_Set as a file that failed to decode, so here the file is not opened
                // at all.
                inx = Array.IndexOf(ViewerSettings.Thumbnail_Path, ViewerSettings.ImageFilePath);
                if (inx != -1)
                {
                    if (ViewerSettings.Thumbnail_FileName[inx] == "*")
                    {
                        // In auto-play, a file known to be unreadable is skipped silently by
                        // moving to the next item, with the same wrap to index 0.
                        if (Auto_Play)
                        {
                            sel_Index = listView1.SelectedItems[0].Index;
                            if (sel_Index + 1 < listView1.Items.Count)
                            {
                                sel_Index = sel_Index + 1;
                            }
                            else
                            {
                                sel_Index = 0;
                            }
                            listView1.EnsureVisible(sel_Index);
                            listView1.Items[sel_Index].Selected = true;
                            listView1.Focus();
                            return;
                        }
                        string font = "Arial";
                        if (ViewerSettings.Language == "Japanese")
                        {
                            if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\Fonts\\msgothic.ttc"))
                            {
                                font = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\Fonts\\msgothic.ttc";
                            }
                        }
                        else
                        {
                            Msg23String = "The file may be in an unsupported format or may be corrupted.";
                        }
                        // This notice is 600 x 100, with a green box from (10,10) to (590,90) and
                        // the same centred text.
                        using (MagickImage image = new(MagickColors.White, 600, 100))
                        {
                            var drawables = new Drawables().FillColor(MagickColors.LightGreen).StrokeColor(MagickColors.Black).StrokeWidth(2).Rectangle(10, 10, 590, 90);
                            drawables.Draw(image);
                            drawables = new Drawables().Font(font).FontPointSize(14).FillColor(MagickColors.Black).Gravity(Gravity.Center).Text(0, 0, Msg23String);
                            drawables.Draw(image);

                            pictureBox1.Image = image.ToBitmap();
                            // Zoom is reset to 100 percent with the track bar capped at 100. The
                            // status bar reports the notice's own 600 x 100 size as both the image
                            // size and the display size.
                            Maxrate = 100;
                            DspRatio = 100;
                            trackBar1.Maximum = Maxrate;
                            trackBar1.Value = DspRatio;
                            toolStripStatusLabel1.Text = ImageFileString + " " + ViewerSettings.ImageFilePath;
                            toolStripStatusLabel2.Text = ImageSizeString + " " + image.Width.ToString() + " x " + image.Height.ToString();
                            toolStripStatusLabel3.Text = DspSizeString + " " + image.Width.ToString() + " x " + image.Height.ToString();
                            toolStripStatusLabel4.Text = DspRatioString + " " + DspRatio.ToString("0.00") + " %";
                        }
                        // Only these controls are enabled on this path; Control_True is not called
                        // here.
                        treeView1.Enabled = true;
                        listView1.Enabled = true;
                        toolStripButton1.Enabled = true;
                        toolStripMenuItem1.Enabled = true;
                        toolStripMenuItem2.Enabled = true;
                        toolStripMenuItem31.Enabled = true;
                        return;
                    }
                }

                // Until Ghostscript use has been confirmed, a file whose upper-cased extension is
                // in the vector list is not opened. Form6 is shown as a modal dialog, and the
                // handler returns without loading the file, whatever the dialog's outcome.
                if (!ViewerSettings.Ghostscript_confirmation)
                {
                    if (ViewerSettings.ImageExtensions_vector.Contains(Path.GetExtension(listView1.SelectedItems[0].Text).ToUpperInvariant()))
                    {
                        Form6 f6 = new Form6();
                        f6.ShowDialog(this);
                        f6.Dispose();
                        if (!Auto_Play)
                        {
                            Control_True();
                        }
                        return;
                    }
                }
                try
                {
                    // The collection is opened only to count frames. Each frame is then read on
                    // its own using ImageMagick's path[index] syntax. For a three-frame file the
                    // reads are path[0], path[1] and path[2], and each entry reads, for example,
                    // "Layer 1  (640 x 480)".
                    using (var images = new MagickImageCollection(ViewerSettings.ImageFilePath))
                    {
                        for (int i = 0; i < images.Count; i = i + 1)
                        {
                            using MagickImage image = new MagickImage(ViewerSettings.ImageFilePath + "[" + i.ToString("0") + "]");
                            listBox1.Items.Add(LayerString + " " + i.ToString("0") + "  (" + image.Width.ToString() + " x " + image.Height.ToString() + ")");
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure while opening the file or counting its frames is shown as the
                    // unreadable-file notice instead of an error box. Unlike the cached case, zoom
                    // and the status labels are not set here, and these toolbar buttons and menu
                    // items are disabled.
                    string font = "Arial";
                    if (ViewerSettings.Language == "Japanese")
                    {
                        if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\Fonts\\msgothic.ttc"))
                        {
                            font = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\Fonts\\msgothic.ttc";
                        }
                    }
                    else
                    {
                        Msg23String = "The file may be in an unsupported format or may be corrupted.";
                    }
                    using (MagickImage image = new(MagickColors.White, 600, 100))
                    {
                        var drawables = new Drawables().FillColor(MagickColors.LightGreen).StrokeColor(MagickColors.Black).StrokeWidth(2).Rectangle(10, 10, 590, 90);
                        drawables.Draw(image);
                        drawables = new Drawables().Font(font).FontPointSize(14).FillColor(MagickColors.Black).Gravity(Gravity.Center).Text(0, 0, Msg23String);
                        drawables.Draw(image);

                        pictureBox1.Image = image.ToBitmap();
                        toolStripButton20.Enabled = false;
                        toolStripButton21.Enabled = false;
                        toolStripMenuItem45.Enabled = false;
                        toolStripMenuItem46.Enabled = false;
                        toolStripMenuItem47.Enabled = false;
                        toolStripMenuItem48.Enabled = false;
                    }
                    // In auto-play this moves on to the next item; otherwise the notice stays on
                    // the selected file.
                    if (Auto_Play)
                    {
                        sel_Index = listView1.SelectedItems[0].Index;
                        if (sel_Index + 1 < listView1.Items.Count)
                        {
                            sel_Index = sel_Index + 1;
                        }
                        else
                        {
                            sel_Index = 0;
                        }
                        listView1.EnsureVisible(sel_Index);
                        listView1.Items[sel_Index].Selected = true;
                        listView1.Focus();
                    }
                }
                // Setting SelectedIndex to 0 raises listBox1's SelectedIndexChanged event for the
                // first layer. When no layer was listed, as after a failure, nothing is selected
                // and the list stays disabled.
                if (listBox1.Items.Count > 0)
                {
                    listBox1.Enabled = true;
                    listBox1.SelectedIndex = 0;
                }
                if (!Auto_Play)
                {
                    Control_True();
                }
                Cursor.Current = Cursors.Default;
            }
            catch (FileNotFoundException eEx)
            {
                // Every catch below shows the exception's message in a box titled with the
                // localized error text. The catches differ only in the exception type they match.
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
            catch (IOException eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
            catch (UnauthorizedAccessException eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
            catch (ArgumentException eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
            catch (OutOfMemoryException eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
            catch (Exception eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }


        }

        /// <summary>
        /// A mouse release on the list continues thumbnail generation where the last batch stopped,
        /// with a 200 ms budget. This happens only while items remain and Set_Thumbnail is false.
        /// </summary>
        private void listView1_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (ListItemsNum < listView1.Items.Count && Set_Thumbnail == false)
            {
                Thumbnail_Set(200);
            }
        }

        /// <summary>
        /// A key release resumes thumbnail generation under the same conditions and with the same
        /// budget as a mouse release.
        /// </summary>
        private void listView1_KeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (ListItemsNum < listView1.Items.Count && Set_Thumbnail == false)
            {
                Thumbnail_Set(200);
            }
        }

        private void listView1_MouseWheel(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only scrolling toward the end of the list starts a batch. With 3 lines per notch, a
            // downward notch gives -120 * 3 / 120 = -3, which is negative, while an upward notch
            // gives 3.
            if ((e.Delta * SystemInformation.MouseWheelScrollLines / 120) < 0)
            {
                if (ListItemsNum < listView1.Items.Count && Set_Thumbnail == false)
                {
                    Thumbnail_Set(200);
                }
            }
        }

        private void pictureBox1_Resize(object sender, System.EventArgs e)
        {
            // This centres the picture in panel2. A picture wider than the panel gets a negative
            // Left; for example, (800 - 1000) / 2 = -100.
            // Mono raises Resize inside the parent's layout, which then puts the box back where it
            // was, so there the centring waits until that layout is done.
            if (sender is PictureBox && IsHandleCreated && Type.GetType("Mono.Runtime") != null)
            {
                // The re-posted call passes the form as the sender, so it fails the PictureBox
                // test and does the centring instead of posting itself again.
                BeginInvoke(new EventHandler(pictureBox1_Resize), this, e);
                return;
            }
            pictureBox1.Left = (panel2.ClientSize.Width - pictureBox1.Width) / 2;
            pictureBox1.Top = (panel2.ClientSize.Height - pictureBox1.Height) / 2;
        }

        /// <summary>
        /// Rebuilds the displayed picture from ViewerSettings.ImageFile at DspRatio percent. The
        /// clone keeps the loaded image at full size, so each zoom step scales from the original
        /// rather than from the previous result. At 50 percent, a 1000 x 800 image shows as 500 x
        /// 400.
        /// </summary>
        private void Zoom_In_Out()
        {
            if (ViewerSettings.ImageFile is null)
                return;
            var index_message = Array.IndexOf(ViewerSettings.Message, "Msg1");
            string ErrString;
            if (index_message != -1)
            {
                ErrString = ViewerSettings.Msg_String[index_message];
            }
            else
            {
                ErrString = "Error";
            }


            index_message = Array.IndexOf(ViewerSettings.Message, "Msg7");
            string DspSizeString;
            if (index_message != -1)
            {
                DspSizeString = ViewerSettings.Msg_String[index_message];
            }
            else
            {
                DspSizeString = "Display size :";
            }

            index_message = Array.IndexOf(ViewerSettings.Message, "Msg11");
            string DspRatioString;
            if (index_message != -1)
            {
                DspRatioString = ViewerSettings.Msg_String[index_message];
            }
            else
            {
                DspRatioString = "Display ratio :";
            }


            try
            {
                Cursor.Current = Cursors.WaitCursor;

                using (var Resize_ImageFile = ViewerSettings.ImageFile.Clone())
                {

                    Resize_ImageFile.Resize(new Percentage(DspRatio));
                    // The new bitmap is assigned before the old one is disposed, so the picture
                    // box never holds a disposed image.
                    Image? old = pictureBox1.Image;
                    pictureBox1.Image = Resize_ImageFile.ToBitmap();
                    old?.Dispose();
                    // The display-size label reports the resized clone's dimensions, while the
                    // image-size label is left unchanged.
                    toolStripStatusLabel3.Text = DspSizeString + " " + Resize_ImageFile.Width.ToString() + " x " + Resize_ImageFile.Height.ToString();
                    toolStripStatusLabel4.Text = DspRatioString + " " + DspRatio.ToString("0.00") + " %";
                }
                Cursor.Current = Cursors.Default;
            }
            catch (FileNotFoundException eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
            catch (IOException eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
            catch (UnauthorizedAccessException eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
            catch (ArgumentException eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
            catch (OutOfMemoryException eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
            catch (Exception eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
        }

        /// <summary>
        /// Generates list thumbnails from index ListItemsNum onward until Thumbnail_Settime
        /// milliseconds have passed, then records where it stopped. The time is checked before each
        /// item, so the first item is always processed. The last item may run past the budget by
        /// its own processing time.
        /// </summary>
        private void Thumbnail_Set(int Thumbnail_Settime)
        {
            string ErrString;
            // Nothing is left to do once ListItemsNum has reached the item count, as after a batch
            // that got through the whole list.
            if (ListItemsNum >= listView1.Items.Count)
            {
                return;
            }

            var index_message = Array.IndexOf(ViewerSettings.Message, "Msg1");
            if (index_message != -1)
            {
                ErrString = ViewerSettings.Msg_String[index_message];
            }
            else
            {
                ErrString = "Error";
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                int indx;
                int i;
                Stopwatch sw = new Stopwatch();
                sw.Start();
                for (i = ListItemsNum; i < listView1.Items.Count; i++)
                {
                    if (sw.ElapsedMilliseconds > Thumbnail_Settime)
                    {
                        break;
                    }
                    // Only items whose ImageIndex is below the image count of imageList3 are
                    // processed. Any other item is passed over but still counts as done when
                    // ListItemsNum is saved.
                    if (listView1.Items[i].ImageIndex < imageList3.Images.Count)
                    {
                        // A cached path reuses its earlier result. An uncached path is decoded,
                        // and either outcome, success or failure, is added to the cache.
                        indx = Array.IndexOf(ViewerSettings.Thumbnail_Path, listView1.Items[i].SubItems[1].Text);
                        if (indx != -1)
                        {
                            if (ViewerSettings.Thumbnail_FileName[indx] != "*")
                            {
                                // A cached thumbnail is read from its saved PNG rather than from
                                // the source file. The list keeps its own copy, so the PNG is
                                // released at once.
                                using (var s = System.Drawing.Image.FromFile(ViewerSettings.Thumbnail_FileName[indx]))
                                {
                                    imageList2.Images.Add(s);
                                }
                                // Each image is appended to imageList2, so the item's index is
                                // always the last position, Count - 1.
                                listView1.Items[i].ImageIndex = imageList2.Images.Count - 1;
                            }
                            else
                            {
                                // A cached "*" entry gets image 41 of imageList3, the same image
                                // the decode failure below uses.
                                imageList2.Images.Add(imageList3.Images[41]);
                                listView1.Items[i].ImageIndex = imageList2.Images.Count - 1;
                            }
                        }
                        else
                        {
                            // The size test needs FileInfo here because only uncached files are
                            // decoded from source.
                            FileInfo minfo = new FileInfo(listView1.Items[i].SubItems[1].Text);
                            // The limit is 1,000,000 bytes. Files at or above it get neither a
                            // thumbnail nor a cache entry, and they keep their current icon. A
                            // file gone since the listing is tried below, fails and is marked
                            // like an unreadable one.
                            if (!minfo.Exists || minfo.Length < 1000000)// 1 MByte
                            {
                                try
                                {
                                    using (var image = new MagickImage(listView1.Items[i].SubItems[1].Text))
                                    {
                                        int Thumbnail_width;
                                        int Thumbnail_height;
                                        // A source larger than the list's image size in either
                                        // dimension is fitted into 90 percent of that size. With a
                                        // 100 x 100 list size this is a 90 x 90 box. A smaller
                                        // source keeps its own size and is not enlarged.
                                        if ((image.Width > imageList2.ImageSize.Width) || (image.Height > (imageList2.ImageSize.Height)))
                                        {
                                            Thumbnail_width = (int)(imageList2.ImageSize.Width * 0.9);
                                            Thumbnail_height = (int)(imageList2.ImageSize.Height * 0.9);
                                        }
                                        else
                                        {
                                            Thumbnail_width = (int)image.Width;
                                            Thumbnail_height = (int)image.Height;
                                        }
                                        // Strip removes embedded profiles and comments before
                                        // scaling. Thumbnail fits the image inside the box and
                                        // keeps its aspect ratio, so a 400 x 200 source in a 90 x
                                        // 90 box becomes 90 x 45.
                                        image.Strip();
                                        image.Quality = 70;
                                        image.Thumbnail((uint)Thumbnail_width, (uint)Thumbnail_height);
                                        // The scaled image is centred on a white canvas of the
                                        // list's image size. Border first adds one black pixel on
                                        // each side, so a 100 x 100 canvas becomes 102 x 102
                                        // before the composite.
                                        using (MagickImage image2 = new(MagickColors.White, (uint)imageList2.ImageSize.Width, (uint)imageList2.ImageSize.Height))
                                        {
                                            image2.BorderColor = MagickColors.Black;
                                            image2.Border(1);
                                            image2.Composite(image, Gravity.Center, CompositeOperator.Over);
                                            imageList2.Images.Add(image2.ToBitmap());
                                            // The path is looked up again. Only an uncached path
                                            // gets a PNG written and a cache slot, and only in
                                            // that case is the item's ImageIndex set.
                                            indx = Array.IndexOf(ViewerSettings.Thumbnail_Path, listView1.Items[i].SubItems[1].Text);
                                            if (indx == -1)
                                            {
                                                // The counter starts at -1 and is raised before
                                                // use, so the first entry is slot 0. It also goes
                                                // into the PNG name, so two files named photo in
                                                // different folders are saved as, say, photo7.png
                                                // and photo8.png.
                                                ViewerSettings.Thumbnail_Count = ViewerSettings.Thumbnail_Count + 1;
                                                image2.Write(Path.Combine(ViewerSettings.LocalAppData, ViewerSettings.ThumbnailFolder, Path.GetFileNameWithoutExtension(listView1.Items[i].Text) + ViewerSettings.Thumbnail_Count.ToString() + ".png"));
                                                listView1.Items[i].ImageIndex = imageList2.Images.Count - 1;
                                                // When the counter reaches the array length, both
                                                // parallel arrays grow to the counter + 100, so they
                                                // stay the same length. For example, a count of 100
                                                // with a length of 100 grows both arrays to 200.
                                                if (ViewerSettings.Thumbnail_Count >= ViewerSettings.Thumbnail_FileName.Length)
                                                {
                                                    Array.Resize<string>(ref ViewerSettings.Thumbnail_FileName, ViewerSettings.Thumbnail_Count + 100);
                                                    Array.Resize<string>(ref ViewerSettings.Thumbnail_Path, ViewerSettings.Thumbnail_Count + 100);
                                                }
                                                // The slot's file name is the same full PNG path
                                                // written just above. The matching Thumbnail_Path
                                                // slot holds the source path, which the lookups
                                                // search.
                                                ViewerSettings.Thumbnail_FileName[ViewerSettings.Thumbnail_Count] = Path.Combine(ViewerSettings.LocalAppData, ViewerSettings.ThumbnailFolder, Path.GetFileNameWithoutExtension(listView1.Items[i].Text) + ViewerSettings.Thumbnail_Count.ToString() + ".png");
                                                ViewerSettings.Thumbnail_Path[ViewerSettings.Thumbnail_Count] = listView1.Items[i].SubItems[1].Text;
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    // A file that cannot be decoded shows image 41 of imageList3.
                                    // If it is uncached, it gets a slot whose file name is "*", so
                                    // later batches and the selection handler treat it as
                                    // unreadable without opening it again.
                                    imageList2.Images.Add(imageList3.Images[41]);
                                    listView1.Items[i].ImageIndex = imageList2.Images.Count - 1;
                                    if (indx == -1)
                                    {
                                        ViewerSettings.Thumbnail_Count = ViewerSettings.Thumbnail_Count + 1;
                                        listView1.Items[i].ImageIndex = imageList2.Images.Count - 1;
                                        if (ViewerSettings.Thumbnail_Count >= ViewerSettings.Thumbnail_FileName.Length)
                                        {
                                            Array.Resize<string>(ref ViewerSettings.Thumbnail_FileName, ViewerSettings.Thumbnail_Count + 100);
                                            Array.Resize<string>(ref ViewerSettings.Thumbnail_Path, ViewerSettings.Thumbnail_Count + 100);
                                        }
                                        ViewerSettings.Thumbnail_FileName[ViewerSettings.Thumbnail_Count] = "*";
                                        ViewerSettings.Thumbnail_Path[ViewerSettings.Thumbnail_Count] = listView1.Items[i].SubItems[1].Text;
                                    }
                                }
                                // Every fifth index refreshes the list, for example at 0, 5 and
                                // 10, so finished thumbnails appear while a long batch runs.
                                if (i % 5 == 0)
                                {
                                    listView1.Refresh();
                                    listView1.Refresh();
                                }
                            }
                        }
                    }
                }
                sw.Stop();
                // i is the first item not handled, or the item count when the loop ran to the end.
                // The next call starts there, so items passed over, including files at or above
                // the size limit, are not visited again.
                ListItemsNum = i;
                listView1.Refresh();
                Cursor.Current = Cursors.Default;
            }
            catch (FileNotFoundException eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
            catch (IOException eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
            catch (UnauthorizedAccessException eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
            catch (ArgumentException eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
            catch (OutOfMemoryException eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
            catch (Exception eEx)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(eEx.Message, ErrString);
            }
        }
    }
}
