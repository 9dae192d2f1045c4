/*
 * Lists a chosen folder's image files, shows one frame of the current image file with its
 * properties, and shows a picked metadata line in the status bar. When a tree node is picked, the
 * folder's files are scanned, those with a known image extension are added to listView1 with a
 * file-type icon, and the first item is selected when it can be shown. When a frame is picked in
 * listBox1, that frame is read with ImageMagick, its dates and image properties fill listView2,
 * and its metadata lines go to listBox2. A full-size copy is kept in ViewerSettings.ImageFile, a
 * bitmap fitted to panel2 is shown, and the zoom controls are set. For frame 0, a bordered
 * thumbnail is also built, saved to disk and recorded in the ViewerSettings thumbnail arrays.
 * Set_Thumbnail stays true during a folder scan, so listBox1 changes are ignored until the list is
 * built.
 */
#pragma warning disable CS8604
#pragma warning disable SYSLIB1045
using ImageMagick;
using Microsoft.Win32;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Drawing.Text;

namespace AVIF_WebP_Image_Viewer
{
    public partial class Form1 : Form
    {
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Captions come from two parallel arrays: the index of a key in ViewerSettings.Message
            // picks the text in Msg_String. If the key is not found, the English text after the
            // colon is used.
            int p = Array.IndexOf(ViewerSettings.Message, "Msg1");
            string errorTitle = p != -1 ? ViewerSettings.Msg_String[p] : "Error";
            p = Array.IndexOf(ViewerSettings.Message, "Msg19");
            string loadingText = p != -1 ? ViewerSettings.Msg_String[p] : "Loading file:";
            p = Array.IndexOf(ViewerSettings.Message, "Msg20");
            string updatingText = p != -1 ? ViewerSettings.Msg_String[p] : "Updating list:";

            // Set_Thumbnail stays true until the scan ends, and listBox1_SelectedIndexChanged
            // returns at once while it is set.
            Set_Thumbnail = true;
            try
            {
                Control_False();
                Display_Clear();
                // The node's full path, with each "/\" pair reduced to "/", is used as the
                // directory to scan.
                DirectoryInfo directory = new DirectoryInfo(e.Node.FullPath.Replace("/\\", "/"));
                ListViewItem item;
                List<ListViewItem> items = new List<ListViewItem>();
                Form5 progressForm = new Form5();
                listView1.Items.Clear();
                listView1.Sorting = SortOrder.None;
                listView1.BeginUpdate();
                int count = 0;
                // The node whose text is exactly "A:\" is never read, and a path that no longer
                // exists is skipped too. Both cases end the list update with an empty list.
                if (e.Node.Text != "A:\\" && directory.Exists)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // Every top-level file counts here, image or not, so the count and the bar
                        // track files scanned rather than images found. The separate progress
                        // window is used only for more than 20 files.
                        int fileCount = Directory.GetFiles(e.Node.FullPath.Replace("/\\", "/"), "*", SearchOption.TopDirectoryOnly).Length;
                        if (fileCount > 20)
                        {
                            progressForm.Show();
                            progressForm.Refresh();
                        }
                        foreach (FileInfo file in directory.GetFiles())
                        {
                            count++;
                            toolStripStatusLabel1.Text = loadingText + "  " + count.ToString() + " / " + fileCount.ToString();
                            // This is an integer percentage of files scanned. For example, the
                            // 15th of 60 files gives 15 * 100 / 60 = 25. A folder with no files
                            // never enters the loop, so the division never sees a zero count.
                            toolStripProgressBar1.Value = count * 100 / fileCount;
                            if (fileCount > 20)
                            {
                                progressForm.toolStripStatusLabel1.Text = loadingText + "  " + count.ToString() + " / " + fileCount.ToString();
                                progressForm.statusStrip1.Refresh();
                            }
                            statusStrip1.Refresh();
                            // Extensions are compared in upper case with the dot, so ".avif" and
                            // ".AVIF" match the same entry.
                            if (ViewerSettings.ImageExtensions.Contains(Path.GetExtension(file.Name).ToUpperInvariant()))
                            {
                                // getFileType puts the icon index for this file's type into p
                                // through ref, and that index becomes the item's ImageIndex.
                                getFileType(file.Name, ref p);
                                item = new ListViewItem(file.Name);
                                item.ImageIndex = p;
                                // The full path is kept as the second subitem, while the visible
                                // text is the bare file name.
                                item.SubItems.Add(file.FullName);
                                items.Add(item);
                            }
                        }
                        listView1.Items.AddRange(items.ToArray());
                        listView1.EndUpdate();
                        toolStripStatusLabel1.Text = updatingText;
                        toolStripProgressBar1.Value = 100;
                        statusStrip1.Refresh();
                        toolStripProgressBar1.Value = 0;
                        statusBarTextShow(e);
                        this.Refresh();
                        // imageList2 is rebuilt from the icon images in imageList3 only.
                        // Thumbnails from an earlier folder are dropped, icon indexes stay valid,
                        // and each new thumbnail is appended after the icons.
                        imageList2.Images.Clear();
                        for (int i = 0; i < imageList3.Images.Count; i++)
                        {
                            imageList2.Images.Add(imageList3.Images[i]);
                        }
                        ListItemsNum = 0;
                        Thumbnail_Set(500);
                        if (fileCount > 20)
                        {
                            progressForm.Close();
                            progressForm.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // The list draws again and the progress window goes, as on success.
                        listView1.EndUpdate();
                        progressForm.Close();
                        progressForm.Dispose();
                        Control_True();
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    listView1.EndUpdate();
                }
                Control_True();
                Cursor.Current = Cursors.Default;
                Set_Thumbnail = false;

                // No item is selected when the list is empty, or when the first file has a vector
                // extension and Ghostscript use has not been confirmed. In that case the picture
                // box is cleared and the kept full-size frame is released.
                if (listView1.Items.Count == 0
                    || (!ViewerSettings.Ghostscript_confirmation
                        && Array.IndexOf(ViewerSettings.ImageExtensions_vector, Path.GetExtension(listView1.Items[0].Text).ToUpperInvariant()) >= 0))
                {
                    pictureBox1.Image = null;
                    if (ViewerSettings.ImageFile != null)
                    {
                        ViewerSettings.ImageFile.Dispose();
                        toolStripButton12.Enabled = false;
                        toolStripButton13.Enabled = false;
                    }
                }
                else
                {
                    // Ascending sorting is switched on only after all items are added, so Items[0]
                    // below is the first name in sort order.
                    listView1.Sorting = SortOrder.Ascending;
                    toolStripButton12.Enabled = false;
                    toolStripButton13.Enabled = true;
                    // Selecting and focusing item 0 raises the list's selection events, so the
                    // first image is picked without a click.
                    listView1.Items[0].Selected = true;
                    listView1.Items[0].Focused = true;
                    listView1.Focus();
                    listView1.Select();
                    listView1.EnsureVisible(0);
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(ex.Message, errorTitle);
            }
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing happens while the list is disabled or empty, or while a folder scan has
            // Set_Thumbnail set.
            if (!listBox1.Enabled || listBox1.Items.Count == 0 || Set_Thumbnail)
            {
                return;
            }

            int p = Array.IndexOf(ViewerSettings.Message, "Msg1");
            string errorTitle = p != -1 ? ViewerSettings.Msg_String[p] : "Error";
            p = Array.IndexOf(ViewerSettings.Message, "Msg9");
            string imageSizeText = p != -1 ? ViewerSettings.Msg_String[p] : "Image size :";
            p = Array.IndexOf(ViewerSettings.Message, "Msg7");
            string displaySizeText = p != -1 ? ViewerSettings.Msg_String[p] : "Display size :";
            p = Array.IndexOf(ViewerSettings.Message, "Msg10");
            string fileNameText = p != -1 ? ViewerSettings.Msg_String[p] : "File name :";
            p = Array.IndexOf(ViewerSettings.Message, "Msg11");
            string displayRatioText = p != -1 ? ViewerSettings.Msg_String[p] : "Display ratio :";
            p = Array.IndexOf(ViewerSettings.Message, "Msg27");
            string fileSizeText = p != -1 ? ViewerSettings.Msg_String[p] : "File Size:";
            p = Array.IndexOf(ViewerSettings.Message, "Msg28");
            string densityText = p != -1 ? ViewerSettings.Msg_String[p] : "Density:";
            p = Array.IndexOf(ViewerSettings.Message, "Msg29");
            string colorSpaceText = p != -1 ? ViewerSettings.Msg_String[p] : "Color space:";
            p = Array.IndexOf(ViewerSettings.Message, "Msg30");
            string qualityText = p != -1 ? ViewerSettings.Msg_String[p] : "Image Quality (Compression Level):";
            p = Array.IndexOf(ViewerSettings.Message, "Msg31");
            string colorDepthText = p != -1 ? ViewerSettings.Msg_String[p] : "Color depth:";
            p = Array.IndexOf(ViewerSettings.Message, "Msg32");
            string createdText = p != -1 ? ViewerSettings.Msg_String[p] : "Created:";
            p = Array.IndexOf(ViewerSettings.Message, "Msg33");
            string modifiedText = p != -1 ? ViewerSettings.Msg_String[p] : "Modified:";
            p = Array.IndexOf(ViewerSettings.Message, "Msg34");
            string accessedText = p != -1 ? ViewerSettings.Msg_String[p] : "Accessed:";

            Form5 progressForm = new Form5();
            listView2.Items.Clear();
            try
            {
                FileInfo fileInfo = new FileInfo(ViewerSettings.ImageFilePath);
                bool progressShown;
                // Files larger than 1,000,000 bytes show a progress window while the frame is
                // read. progressShown records this, so the window is closed only if it was opened.
                if (fileInfo.Length > 1000000L)
                {
                    progressForm.toolStripStatusLabel1.Text = fileNameText + ViewerSettings.ImageFilePath + "  " + fileSizeText + getFileSize(fileInfo.Length);
                    progressForm.Show();
                    progressForm.Refresh();
                    progressShown = true;
                }
                else
                {
                    progressShown = false;
                }

                // The "[n]" suffix is ImageMagick's frame selector, so only the frame at
                // listBox1's selected index is read from the file.
                using (MagickImage image = new MagickImage(ViewerSettings.ImageFilePath + "[" + listBox1.SelectedIndex.ToString() + "]"))
                {
                    // The frame is turned upright from its orientation tag first, so the sizes,
                    // ratios and thumbnail below use the turned width and height.
                    image.AutoOrient();
                    IExifProfile? exifProfile = image.GetExifProfile();
                    try
                    {
                        if (exifProfile != null)
                        {
                            foreach (IExifValue value in exifProfile.Values)
                            {
                                // Each metadata value is added as "tag : value". Items are added
                                // to listBox2 without clearing it in this method.
                                listBox2.Items.Add(value.Tag?.ToString() + " : " + value.ToString());
                            }
                        }
                    }
                    catch (Exception)
                    {
                        if (exifProfile != null)
                        {
                            foreach (IExifValue value in exifProfile.Values)
                            {
                                listBox2.Items.Add(value.Tag?.ToString() + " : " + value.ToString());
                            }
                        }
                    }

                    // Both copies are taken before the resize below. ImageFile keeps full
                    // resolution, and fitImage is scaled separately. The frame shown before is
                    // released.
                    ViewerSettings.ImageFile?.Dispose();
                    ViewerSettings.ImageFile = (MagickImage)image.Clone();
                    MagickImage fitImage = (MagickImage)image.Clone();
                    FileInfo file = new FileInfo(ViewerSettings.ImageFilePath);

                    ListViewItem item = new ListViewItem(fileNameText);
                    // The name shown is listView1's selected item text, so a listView1 item must
                    // be selected when this runs.
                    item.SubItems.Add(listView1.SelectedItems[0].Text);
                    // Group 0 collects the file name and the three dates. Group 1 collects size,
                    // dimensions, density, color space, quality and depth.
                    item.Group = listView2.Groups[0];
                    listView2.Items.Add(item);

                    item = new ListViewItem(createdText);
                    // Dates are shown as year/month/day only, without the time of day.
                    item.SubItems.Add(file.CreationTime.ToString("yyyy/MM/dd"));
                    item.Group = listView2.Groups[0];
                    listView2.Items.Add(item);

                    item = new ListViewItem(modifiedText);
                    item.SubItems.Add(file.LastWriteTime.ToString("yyyy/MM/dd"));
                    item.Group = listView2.Groups[0];
                    listView2.Items.Add(item);

                    item = new ListViewItem(accessedText);
                    item.SubItems.Add(file.LastAccessTime.ToString("yyyy/MM/dd"));
                    item.Group = listView2.Groups[0];
                    listView2.Items.Add(item);

                    item = new ListViewItem(fileSizeText);
                    item.SubItems.Add(getFileSize(file.Length));
                    item.Group = listView2.Groups[1];
                    listView2.Items.Add(item);

                    item = new ListViewItem(imageSizeText);
                    item.SubItems.Add(image.Width.ToString("0") + " x " + image.Height.ToString("0"));
                    item.Group = listView2.Groups[1];
                    listView2.Items.Add(item);

                    item = new ListViewItem(densityText);
                    item.SubItems.Add(image.Density.X.ToString() + "x" + image.Density.Y.ToString() + " " + image.Density.Units.ToString());
                    item.Group = listView2.Groups[1];
                    listView2.Items.Add(item);

                    item = new ListViewItem(colorSpaceText);
                    item.SubItems.Add(image.ColorSpace.ToString());
                    item.Group = listView2.Groups[1];
                    listView2.Items.Add(item);

                    item = new ListViewItem(qualityText);
                    item.SubItems.Add(image.Quality.ToString());
                    item.Group = listView2.Groups[1];
                    listView2.Items.Add(item);

                    item = new ListViewItem(colorDepthText);
                    item.SubItems.Add(image.Depth.ToString());
                    item.Group = listView2.Groups[1];
                    listView2.Items.Add(item);

                    // The original width is kept because the ratios below compare against it after
                    // the resize.
                    int originalWidth = (int)image.Width;

                    toolStripStatusLabel1.Text = fileNameText + " " + ViewerSettings.ImageFilePath;
                    toolStripStatusLabel2.Text = imageSizeText + " " + image.Width.ToString() + " x " + image.Height.ToString();

                    // The displayed copy is shrunk only when it is larger than panel2 in either
                    // direction. The geometry keeps its aspect ratio, and a smaller image is shown
                    // at its own size.
                    if (image.Width > panel2.Width || image.Height > panel2.Height)
                    {
                        image.Resize(new MagickGeometry((uint)panel2.Width, (uint)panel2.Height));
                    }
                    // The new bitmap is assigned before the old one is disposed, so the picture
                    // box never holds a disposed image.
                    Image? old = pictureBox1.Image;
                    pictureBox1.Image = image.ToBitmap();
                    old?.Dispose();

                    // The display ratio is an integer percentage of the original width. For
                    // example, a 4000 px wide frame fitted to 1000 px gives 1000 * 100 / 4000 =
                    // 25, and a frame that fits unchanged gives 100.
                    Initial_DspRatio = (int)(image.Width * 100) / originalWidth;
                    DspRatio = (int)(image.Width * 100) / originalWidth;
                    // The zoom ceiling is the current ratio when that is above 300. Otherwise it
                    // is 300 when width * 300 stays below 1,000,000, or else 100. For example, a
                    // 1000 px frame gives 300,000 and a 300 % ceiling, while a 4000 px frame gives
                    // 1,200,000 and a 100 % ceiling.
                    if (DspRatio > 300)
                    {
                        Maxrate = DspRatio;
                    }
                    else if (image.Width * 300 < 1000000)
                    {
                        Maxrate = 300;
                    }
                    else
                    {
                        Maxrate = 100;
                    }
                    // Each maximum is set before its value, so the value is always within the
                    // current range.
                    trackBar1.Maximum = Maxrate;
                    trackBar1.Value = DspRatio;
                    numericUpDown1.Maximum = Maxrate;
                    numericUpDown1.Value = DspRatio;

                    // fitImage is fitted to panel2 in both directions, so a small frame can be
                    // enlarged here. If that fitted ratio is above the ceiling, it becomes the new
                    // ceiling. For example, a 200 px wide frame fitted to a 1000 px panel gives
                    // 500 %, above 300, so fit-to-panel stays reachable by zoom.
                    fitImage.Resize(new MagickGeometry((uint)panel2.Width, (uint)panel2.Height));
                    if (Maxrate < (long)(fitImage.Width * 100) / originalWidth)
                    {
                        Maxrate = (int)(fitImage.Width * 100) / originalWidth;
                        trackBar1.Maximum = Maxrate;
                        numericUpDown1.Maximum = Maxrate;
                    }
                    // fitImage is only needed for this ratio, so it is released here.
                    fitImage.Dispose();

                    toolStripStatusLabel3.Text = displaySizeText + " " + image.Width.ToString() + " x " + image.Height.ToString();
                    toolStripStatusLabel4.Text = displayRatioText + " " + DspRatio.ToString("0.00") + " %";

                    // A thumbnail is built only for frame 0, and only while the item still shows a
                    // type icon. An index below imageList3's count is an icon, while a built
                    // thumbnail sits after the icons, so each item is thumbnailed at most once per
                    // folder listing.
                    if (listBox1.SelectedIndex == 0 && listView1.SelectedItems[0].ImageIndex < imageList3.Images.Count)
                    {
                        int thumbWidth;
                        int thumbHeight;
                        // An image wider or taller than the cell is fitted into 90 % of it so
                        // the border stays visible. A smaller image keeps its size.
                        if (image.Width > imageList2.ImageSize.Width || image.Height > imageList2.ImageSize.Height)
                        {
                            thumbWidth = (int)(imageList2.ImageSize.Width * 0.9);
                            thumbHeight = (int)(imageList2.ImageSize.Height * 0.9);
                        }
                        else
                        {
                            thumbWidth = (int)image.Width;
                            thumbHeight = (int)image.Height;
                        }
                        // Metadata is stripped and the quality lowered before the thumbnail step,
                        // as only a small preview is needed. This changes the displayed copy only
                        // after its bitmap has been taken.
                        image.Strip();
                        image.Quality = 70;
                        image.Thumbnail((uint)thumbWidth, (uint)thumbHeight);

                        // The thumbnail is a white canvas the size of an imageList2 cell with a
                        // one-pixel black border around it, and the shrunken frame is centered on
                        // top.
                        using (MagickImage thumbnail = new MagickImage(MagickColors.White, (uint)imageList2.ImageSize.Width, (uint)imageList2.ImageSize.Height))
                        {
                            thumbnail.BorderColor = MagickColors.Black;
                            thumbnail.Border(1);
                            thumbnail.Composite(image, Gravity.Center, CompositeOperator.Over);
                            imageList2.Images.Add(thumbnail.ToBitmap());

                            // A thumbnail file is written only for an image path not already
                            // recorded in Thumbnail_Path. A path seen before reuses its entry, and
                            // only the in-memory image is added.
                            p = Array.IndexOf(ViewerSettings.Thumbnail_Path, ViewerSettings.ImageFilePath);
                            if (p == -1)
                            {
                                // The counter starts at -1 and is raised before use, so the first
                                // entry is slot 0. The number in the file name keeps same-named
                                // files from different folders apart.
                                ViewerSettings.Thumbnail_Count = ViewerSettings.Thumbnail_Count + 1;
                                // The thumbnail is saved as a PNG in the thumbnail folder under
                                // LocalAppData.
                                thumbnail.Write(Path.Combine(ViewerSettings.LocalAppData, ViewerSettings.ThumbnailFolder,
                                    Path.GetFileNameWithoutExtension(listView1.SelectedItems[0].Text)
                                    + ViewerSettings.Thumbnail_Count.ToString() + ".png"));
                                // The two parallel arrays grow together, with 100 free slots, when
                                // the counter reaches their length. For example, at length 100 and
                                // count 100 both become 200 long before slot 100 is written.
                                if (ViewerSettings.Thumbnail_Count >= ViewerSettings.Thumbnail_FileName.Length)
                                {
                                    Array.Resize(ref ViewerSettings.Thumbnail_FileName, ViewerSettings.Thumbnail_Count + 100);
                                    Array.Resize(ref ViewerSettings.Thumbnail_Path, ViewerSettings.Thumbnail_Count + 100);
                                }
                                ViewerSettings.Thumbnail_FileName[ViewerSettings.Thumbnail_Count] = Path.Combine(ViewerSettings.LocalAppData, ViewerSettings.ThumbnailFolder,
                                    Path.GetFileNameWithoutExtension(ViewerSettings.ImageFilePath)
                                    + ViewerSettings.Thumbnail_Count.ToString() + ".png");
                                ViewerSettings.Thumbnail_Path[ViewerSettings.Thumbnail_Count] = ViewerSettings.ImageFilePath;
                            }
                        }
                        // The new thumbnail is the last image in imageList2, so its index replaces
                        // the type icon on the selected item.
                        listView1.SelectedItems[0].ImageIndex = imageList2.Images.Count - 1;
                        listView1.Refresh();
                    }
                }

                if (progressShown)
                {
                    progressForm.Close();
                    progressForm.Dispose();
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // On any failure the progress window is closed whether or not it was shown, and
                // the message is shown under the localized error title.
                progressForm.Close();
                progressForm.Dispose();
                MessageBox.Show(ex.Message, errorTitle);
            }
        }

        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox2.Enabled)
            {
                // While listBox2 is enabled, the selected metadata line is copied to the fifth
                // status label in full.
                toolStripStatusLabel5.Text = listBox2.Text;
            }
        }
    }
}
