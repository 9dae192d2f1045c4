/*
 * Drives the viewer as a user would, one behaviour per test. Each test fills a folder given by
 * Viewer.Run with image files, then clicks buttons, selects items or raises keys on the window
 * opened on that folder. It checks the list, picture, labels and status bar. Images are built with
 * Magick.NET. State shared through ViewerSettings, such as the loaded image and the thumbnail
 * paths, is read to see what the window holds. Dialogs are caught through Viewer.OnDialog and
 * message box texts through Viewer.Boxes.
 */
using ImageMagick;
using ImageMagick.Drawing;

namespace AVIF_WebP_Image_Viewer.Tests
{
    /// <summary>One test for each thing the user does, done as the user does it.</summary>
    public class UsageTests
    {
        /// <summary>
        /// Writes a solid green image with an EXIF profile holding Make "Tester" and Model "X1";
        /// Magick.NET picks the format from the extension, so a .jpg name gives a JPEG carrying
        /// that EXIF data.
        /// </summary>
        internal static void Exif(string file, int width, int height)
        {
            using (var image = new MagickImage(MagickColors.Green, (uint)width, (uint)height))
            {
                var exif = new ExifProfile();
                exif.SetValue(ExifTag.Make, "Tester");
                exif.SetValue(ExifTag.Model, "X1");
                image.SetProfile(exif);
                image.Write(file);
            }
        }

        [Fact]
        public void Expanding_a_folder_lists_its_subfolders_through_the_dummy_child()
        {
            Viewer.Run(folder =>
            {
                Directory.CreateDirectory(Path.Combine(folder, "a", "a1"));
                Directory.CreateDirectory(Path.Combine(folder, "b"));
            }, (form, folder) =>
            {
                TreeNode node = Viewer.Get<TreeView>(form, "treeView1").SelectedNode;
                // Before expansion the selected folder holds only the placeholder node, which
                // gives an expand sign without reading its subfolders.
                Assert.Equal(new[] { "dummy" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text));
                node.Expand();
                // Sorted here so the test does not depend on the order in which subfolders are
                // listed.
                Assert.Equal(new[] { "a", "b" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t));
                TreeNode a = node.Nodes.Cast<TreeNode>().First(n => n.Text == "a");
                Assert.Equal(new[] { "dummy" }, a.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // b has no subfolders and so gets no placeholder; a gets one because it holds a1.
                Assert.Empty(node.Nodes.Cast<TreeNode>().First(n => n.Text == "b").Nodes);
                a.Expand();
                Assert.Equal(new[] { "a1" }, a.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(8, a.Nodes[0].ImageIndex);
            });
        }

        [Fact]
        public void A_folder_lists_its_images_with_thumbnails_and_selects_the_first_by_name()
        {
            Viewer.Run(folder =>
            {
                Viewer.Write(folder, "c.png", 30, 20);
                Viewer.Write(folder, "b.gif", 30, 20);
                Viewer.Write(folder, "a.bmp", 30, 20);
                File.WriteAllText(Path.Combine(folder, "notes.txt"), "text");
                Directory.CreateDirectory(Path.Combine(folder, "gone"));
            }, (form, folder) =>
            {
                // Only the three images are listed, not the text file or the subfolder, and they
                // are in name order although they were written c, b, a.
                Assert.Equal(new[] { "a.bmp", "b.gif", "c.png" }, Viewer.Items(form));
                Assert.Equal("a.bmp", Viewer.Selected(form));
                // Each image has its thumbnail, after the 42 type icons.
                Assert.Equal(42 + 3, Viewer.Get<ImageList>(form, "imageList2").Images.Count);
                // Indices 42 to 44 mean each item points at its own thumbnail rather than at a
                // type icon.
                Assert.Equal(new[] { 42, 43, 44 }, Viewer.Get<ListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => i.ImageIndex).OrderBy(i => i));
                // Thumbnail_Path must hold one cached path per image of this folder; null entries
                // are skipped.
                Assert.Equal(3, ViewerSettings.Thumbnail_Path.Count(p => p != null && p.StartsWith(folder)));
                Assert.Equal("File name : " + Path.Combine(folder, "a.bmp"), Viewer.Label(form, 1));
                Assert.Empty(Viewer.Boxes);

                // A folder deleted after the tree showed it: the list draws again (Mono's flag).
                TreeView tree = Viewer.Get<TreeView>(form, "treeView1");
                tree.SelectedNode.Expand();
                TreeNode gone = tree.SelectedNode.Nodes.Cast<TreeNode>().First(n => n.Text == "gone");
                Directory.Delete(Path.Combine(folder, "gone"));
                // Selecting a node whose folder is gone must empty the list and leave the list
                // view's private updating field false.
                tree.SelectedNode = gone;
                Assert.Empty(Viewer.Items(form));
                Assert.False(Viewer.Get<bool>(Viewer.Get<ListView>(form, "listView1"), "updating"));
            });
        }

        [Fact]
        public void A_file_shows_its_layers_fitted_picture_EXIF_details_and_status()
        {
            Viewer.Run(folder => Exif(Path.Combine(folder, "c.jpg"), 1600, 80), (form, folder) =>
            {
                // The picture width must equal panel2's width, so the 1600-pixel-wide image is
                // scaled down to fit the panel.
                int width = Viewer.Get<Panel>(form, "panel2").Width;
                Assert.Equal(new[] { "Layer 0  (1600 x 80)" }, Viewer.Get<ListBox>(form, "listBox1").Items.Cast<string>());
                Assert.Equal(width, Viewer.Picture(form).Width);
                Assert.Contains("Make : Tester", Viewer.Get<ListBox>(form, "listBox2").Items.Cast<string>());
                var details = Viewer.Get<ListView>(form, "listView2").Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[1].Text);
                Assert.Equal("c.jpg", details["File name :"]);
                Assert.Equal("1600 x 80", details["Image size :"]);
                Assert.Equal("File name : " + Path.Combine(folder, "c.jpg"), Viewer.Label(form, 1));
                Assert.Equal("Image size : 1600 x 80", Viewer.Label(form, 2));
                Assert.Equal("Display size : " + width + " x " + Viewer.Picture(form).Height, Viewer.Label(form, 3));
                // The ratio is the integer percent of panel width over 1600 with ".00" appended;
                // for example an 800-pixel panel gives 800 * 100 / 1600 = 50, shown as "50.00 %".
                Assert.Equal("Display ratio : " + (width * 100 / 1600) + ".00 %", Viewer.Label(form, 4));
            });
        }

        [Fact]
        public void A_PDF_without_Ghostscript_brings_the_Ghostscript_dialog()
        {
            Viewer.Run(folder =>
            {
                Viewer.Write(folder, "d.pdf", 50, 40);
                Viewer.Write(folder, "c.png", 30, 20);
            }, (form, folder) =>
            {
                Form? shown = null;
                // Every dialog the viewer opens is passed here, recorded and closed at once, so
                // the test goes on without a user.
                Viewer.OnDialog = dialog => { shown = dialog; dialog.Close(); };
                Viewer.Item(form, "d.pdf").Selected = true;
                // Pumps events for up to 3000 ms until the dialog has been recorded; false means
                // it never appeared.
                Assert.True(Viewer.Pump(() => shown != null, 3000));
                Assert.IsType<Form6>(shown);
                // The unreadable PDF leaves neither a picture nor any layers behind.
                Assert.Null(Viewer.Picture(form));
                Assert.Empty(Viewer.Get<ListBox>(form, "listBox1").Items);
                // After the dialog the window is usable: the next image can be viewed.
                Assert.True(Viewer.Get<TreeView>(form, "treeView1").Enabled);
                Assert.True(Viewer.Get<ListView>(form, "listView1").Enabled);
                // Next from the last item, d.pdf, wraps round to the first, c.png, which must then
                // be shown at its 30 x 20 size.
                Viewer.Click(form, "toolStripButton15");
                Assert.Equal("c.png", Viewer.Selected(form));
                Assert.Equal(new Size(30, 20), Viewer.Picture(form).Size);
            }, ghostscript: false);
        }

        [Fact]
        public void Choosing_a_layer_shows_that_frame()
        {
            Viewer.Run(folder =>
            {
                using (var frames = new MagickImageCollection())
                {
                    // Two frames of the same size, red then blue, so the colour on screen tells
                    // which layer is shown.
                    frames.Add(new MagickImage(MagickColors.Red, 20, 10));
                    frames.Add(new MagickImage(MagickColors.Blue, 20, 10));
                    frames.Write(Path.Combine(folder, "a.gif"));
                }
            }, (form, folder) =>
            {
                ListBox layers = Viewer.Get<ListBox>(form, "listBox1");
                Assert.Equal(new[] { "Layer 0  (20 x 10)", "Layer 1  (20 x 10)" }, layers.Items.Cast<string>());
                Assert.Equal(Color.FromArgb(255, 0, 0), Viewer.Picture(form).GetPixel(5, 5));
                // Kept so the test can check afterwards that switching layers disposes it.
                MagickImage shown = ViewerSettings.ImageFile!;
                layers.SelectedIndex = 1;
                Assert.Equal(Color.FromArgb(0, 0, 255), Viewer.Picture(form).GetPixel(5, 5));
                // The frame shown before is released.
                Assert.Throws<ObjectDisposedException>(() => shown.Width);

                // Over 1 MB and no longer readable: the error box, and the loading window goes.
                File.WriteAllText(Path.Combine(folder, "a.gif"), "not an image");
                Viewer.Pad(Path.Combine(folder, "a.gif"), 1100000);
                // Choosing layer 0 rereads the file, which now holds text, so exactly one error
                // box must be recorded.
                layers.SelectedIndex = 0;
                Assert.Single(Viewer.Boxes);
                Assert.Empty(Application.OpenForms.OfType<Form5>());
            });
        }

        [Fact]
        public void Fit_slider_100_percent_initial_and_typed_ratio()
        {
            Viewer.Run(folder => Viewer.Write(folder, "a.png", 100, 50), (form, folder) =>
            {
                Panel panel = Viewer.Get<Panel>(form, "panel2");
                // With a 100-pixel-wide image the picture width in pixels equals the percent, so
                // both the label and the width check the same ratio.
                Action<int> shows = percent =>
                {
                    Assert.Equal("Display ratio : " + percent + ".00 %", Viewer.Label(form, 4));
                    Assert.Equal(percent, Viewer.Picture(form).Width);
                };
                shows(100);
                Viewer.Click(form, "toolStripButton6");
                // Fitting the 100 x 50 image is limited by the panel width and, at 2:1, by twice
                // the panel height; for example a 300 x 120 panel gives min(300, 240) = 240.
                shows(Math.Min(panel.Width, panel.Height * 2));
                // The slider marks its changes apart, so each step after it needs its own mark.
                Viewer.Slide(form, 250);
                shows(250);
                Assert.Equal(250, Viewer.Get<NumericUpDown>(form, "numericUpDown1").Value);
                // toolStripButton21 returns to 100 percent after the slider moved to 250.
                Viewer.Click(form, "toolStripButton21");
                shows(100);
                Viewer.Slide(form, 150);
                // button3 also brings back 100, which is this image's initial ratio.
                Viewer.Click(form, "button3");
                shows(100);
                Viewer.Slide(form, 50);
                // A typed 40 wins over the 50 the slider set just before.
                Viewer.Type(form, 40);
                shows(40);
            });
        }

        [Fact]
        public void Flip_flop_and_rotations_move_the_marked_corner()
        {
            Viewer.Run(folder =>
            {
                using (var image = new MagickImage(MagickColors.White, 40, 20))
                {
                    // A 10 x 10 red square in the top-left corner of a 40 x 20 white image; one
                    // pixel inside it is sampled after each turn to follow where it went.
                    new Drawables().FillColor(MagickColors.Red).Rectangle(0, 0, 9, 9).Draw(image);
                    image.Write(Path.Combine(folder, "a.png"));
                }
            }, (form, folder) =>
            {
                Action<int, int> red = (x, y) => Assert.Equal(Color.FromArgb(255, 0, 0), Viewer.Picture(form).GetPixel(x, y));
                red(2, 2);
                MagickImage before = ViewerSettings.ImageFile!;
                Viewer.Click(form, "toolStripButton7");
                // The square moves from (2,2) to (2,17), top-left to bottom-left, so this button
                // mirrors top to bottom.
                red(2, 17);
                // The picture before the turn is released.
                Assert.Throws<ObjectDisposedException>(() => before.Width);
                Viewer.Click(form, "toolStripButton8");
                // From (2,17) to (37,17): this button mirrors left to right, putting the square
                // bottom-right.
                red(37, 17);
                Viewer.Click(form, "toolStripButton9");
                Assert.Equal("Image size : 20 x 40", Viewer.Label(form, 2));
                // The size becomes 20 x 40 and the bottom-right point (37,17) lands at (20-1-17,
                // 37) = (2,37), a quarter turn clockwise.
                red(2, 37);
                Viewer.Click(form, "toolStripButton10");
                Assert.Equal("Image size : 40 x 20", Viewer.Label(form, 2));
                // Back to 40 x 20 with the square at (37,17): a quarter turn counter-clockwise
                // undoes the last one.
                red(37, 17);
                Viewer.Click(form, "toolStripButton11");
                // Bottom-right to top-left on the same 40 x 20 size: a half turn.
                red(2, 2);
            });
        }

        /// <summary>
        /// Written out of name order and in three colours, so the list reads a, b, c as red, lime,
        /// blue and a pixel shows which one is displayed.
        /// </summary>
        internal static void ThreeImages(string folder)
        {
            Viewer.Write(folder, "b.png", 10, 10, "lime");
            Viewer.Write(folder, "c.png", 10, 10, "blue");
            Viewer.Write(folder, "a.png", 10, 10, "red");
        }

        [Fact]
        public void Next_previous_last_and_first()
        {
            Viewer.Run(ThreeImages, (form, folder) =>
            {
                // Starts on a.png, the first by name, so Next gives b.png.
                Viewer.Click(form, "toolStripButton15");
                Assert.Equal("b.png", Viewer.Selected(form));
                Assert.Equal("File name : " + Path.Combine(folder, "b.png"), Viewer.Label(form, 1));
                Viewer.Click(form, "toolStripButton16");
                Assert.Equal("a.png", Viewer.Selected(form));
                Viewer.Click(form, "toolStripButton18");
                Assert.Equal("c.png", Viewer.Selected(form));
                // c.png is blue, so the pixel shows the picture changed as well as the selection.
                Assert.Equal(Color.FromArgb(0, 0, 255), Viewer.Picture(form).GetPixel(5, 5));
                Viewer.Click(form, "toolStripButton17");
                Assert.Equal("a.png", Viewer.Selected(form));
            });
        }

        [Fact]
        public void Sort_descending_and_ascending()
        {
            Viewer.Run(ThreeImages, (form, folder) =>
            {
                // Descending disables its own button and enables the ascending one, so only the
                // other order can be chosen.
                Viewer.Click(form, "toolStripButton13");
                Assert.Equal(new[] { "c.png", "b.png", "a.png" }, Viewer.Items(form));
                Assert.True(Viewer.Get<ToolStripButton>(form, "toolStripButton12").Enabled);
                Assert.False(Viewer.Get<ToolStripButton>(form, "toolStripButton13").Enabled);
                Viewer.Click(form, "toolStripButton12");
                Assert.Equal(new[] { "a.png", "b.png", "c.png" }, Viewer.Items(form));
                Assert.False(Viewer.Get<ToolStripButton>(form, "toolStripButton12").Enabled);
            });
        }

        [Fact]
        public void Reload_the_image_and_the_folder()
        {
            Viewer.Run(folder => Viewer.Write(folder, "a.png", 10, 10, "red"), (form, folder) =>
            {
                Viewer.Write(folder, "a.png", 10, 10, "blue");
                Viewer.Write(folder, "b.png", 10, 10, "lime");
                // Reloading the image rereads a.png, now blue, but keeps the list, so b.png is not
                // listed until the folder is reloaded with toolStripButton19.
                Viewer.Click(form, "toolStripButton14");
                Assert.Equal(Color.FromArgb(0, 0, 255), Viewer.Picture(form).GetPixel(5, 5));
                Assert.Equal(new[] { "a.png" }, Viewer.Items(form));
                Viewer.Click(form, "toolStripButton19");
                Assert.Equal(new[] { "a.png", "b.png" }, Viewer.Items(form));
                Assert.Equal("a.png", Viewer.Selected(form));
                // a.png's thumbnail is read back from the cache, b.png's is new: no type icon.
                Assert.Empty(Viewer.Boxes);
                // Every index from 42 up is a thumbnail, not one of the type icons.
                Assert.All(Viewer.Get<ListView>(form, "listView1").Items.Cast<ListViewItem>(), i => Assert.True(i.ImageIndex >= 42));
            });
        }

        [Fact]
        public void Slideshow_advances_each_second_until_stop_or_Esc()
        {
            Viewer.Run(ThreeImages, (form, folder) =>
            {
                var bar = Viewer.Get<ToolStripProgressBar>(form, "toolStripProgressBar1");
                var stop = Viewer.Get<ToolStripButton>(form, "toolStripButton3");
                // The same run is done twice, halted once by the Stop button and once by Esc on
                // the form.
                foreach (Action halt in new Action[] { () => stop.PerformClick(), () => Viewer.Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Escape)) })
                {
                    int start = Viewer.Get<ListView>(form, "listView1").SelectedIndices[0];
                    // Position relative to where the show started, wrapped over the three images;
                    // adding 3 keeps it non-negative, for example start 2 and now 0 gives (0 - 2 +
                    // 3) % 3 = 1.
                    Func<int> at = () => (Viewer.Get<ListView>(form, "listView1").SelectedIndices[0] - start + 3) % 3;
                    int progress = 0;
                    Viewer.Click(form, "toolStripButton2");
                    Assert.True(stop.Enabled);
                    // Waits up to 3000 ms for one advance, keeping the highest progress bar value
                    // seen, so the bar must have moved while waiting.
                    Assert.True(Viewer.Pump(() => { progress = Math.Max(progress, bar.Value); return at() == 1; }, 3000));
                    Assert.True(progress > 0);
                    halt();
                    // The item shown may still be passed (the loop is told within 50 ms), then no more.
                    Viewer.Pump(() => false, 500);
                    int stopped = at();
                    Viewer.Pump(() => false, 1300);
                    Assert.Equal(stopped, at());
                    // One advance before halting plus at most one already under way leaves the
                    // show at step 1 or 2.
                    Assert.InRange(stopped, 1, 2);
                    Assert.False(stop.Enabled);
                    Assert.True(Viewer.Get<ToolStripButton>(form, "toolStripButton2").Enabled);
                }
            });
        }

        [Fact]
        public void An_EXIF_line_shows_in_the_status_bar()
        {
            Viewer.Run(folder => Exif(Path.Combine(folder, "c.jpg"), 20, 10), (form, folder) =>
            {
                ListBox exif = Viewer.Get<ListBox>(form, "listBox2");
                exif.SelectedIndex = exif.Items.IndexOf("Model : X1");
                // Selecting an EXIF line copies its text into status label 5.
                Assert.Equal("Model : X1", Viewer.Label(form, 5));
            });
        }

        [Fact]
        public void The_Ghostscript_dialog_opens_the_site_and_closes()
        {
            Form1 form = Viewer.Start();
            try
            {
                Form? shown = null;
                bool visited = false, closed = false;
                Viewer.OnDialog = dialog =>
                {
                    shown = dialog;
                    // Outside the harness timer's Tick, so the error box of the launch is answered.
                    dialog.BeginInvoke(new Action(() =>
                    {
                        Viewer.Get<Button>(dialog, "button2").PerformClick();
                        // Read right after button2, so that click alone must have marked the link
                        // as visited.
                        visited = Viewer.Get<LinkLabel>(dialog, "linkLabel1").LinkVisited;
                        Viewer.Get<Button>(dialog, "button1").PerformClick();
                        closed = !dialog.Visible;
                    }));
                };
                Viewer.Get<ToolStripMenuItem>(form, "toolStripMenuItem44").PerformClick();
                Assert.IsType<Form6>(shown);
                Assert.True(visited);
                Assert.True(closed);
                // The button text is read from the closed dialog through shown and must be the
                // English text.
                Assert.Equal("Open website", Viewer.Get<Button>(shown!, "button2").Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void A_PDF_shows_when_Ghostscript_is_present()
        {
            Viewer.Run(folder => Viewer.Write(folder, "d.pdf", 50, 40, "blue"), (form, folder) =>
            {
                Assert.Equal("Image size : 50 x 40", Viewer.Label(form, 2));
                // The blue fill is sampled at the centre of the 50 x 40 page.
                Assert.Equal(Color.FromArgb(0, 0, 255), Viewer.Picture(form).GetPixel(25, 20));
            });
        }

        [Fact]
        public void Exit_closes_the_window_and_removes_the_thumbnail_folder()
        {
            // Where a thumbnail written at a wrong path would land: beside the thumbnail folder's parent.
            string beside = Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
            // Files there are listed before the run and compared after exit, so a thumbnail
            // written outside its folder would show up as a new file.
            string[] before = Directory.GetFiles(beside);
            Viewer.Run(folder => Viewer.Write(folder, "a.png", 10, 10), (form, folder) =>
            {
                string thumbnails = Path.Combine(ViewerSettings.LocalAppData, ViewerSettings.ThumbnailFolder);
                // At least one thumbnail for a.png, named a*.png, must exist before exit.
                Assert.NotEmpty(Directory.GetFiles(thumbnails, "a*.png"));
                // Exit must dispose the form and delete the whole thumbnail folder.
                Viewer.Click(form, "toolStripButton1");
                Assert.True(form.IsDisposed);
                Assert.False(Directory.Exists(thumbnails));
            });
            Assert.Equal(before, Directory.GetFiles(beside));
        }

        [Fact]
        public void Japanese_gives_the_Japanese_texts()
        {
            Form1 form = Viewer.Start("Japanese");
            try
            {
                // With Japanese chosen, the update-check failure box must come in Japanese as
                // well.
                Assert.Equal(new[] { "エラー: サーバーに接続できません。\r\n\r\n更新の確認をスキップします。" }, Viewer.Boxes);
                Assert.Equal("スライドショー", Viewer.Get<ToolStripButton>(form, "toolStripButton2").Text);
                Assert.Equal("表示(&V)", Viewer.Get<ToolStripMenuItem>(form, "toolStripMenuItem3").Text);
                // Status label 1 holds the file count here; the same label shows the file name
                // once an image is chosen.
                Assert.Equal("読み込みファイル数 : 0", Viewer.Label(form, 1));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
