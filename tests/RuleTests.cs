/*
 * Runs Form1 on generated image folders through the Viewer helper and checks the viewer's rules
 * end to end. These are the zoom limits, wrap-around navigation, the icon number for each
 * extension, file-size units, notices for missing and unreadable files, the '*' mark for
 * unreadable files, centring of the picture, status-bar paths and the Display_time fallback.
 * Viewer.Run builds the folder first and then hands the loaded form to the test body. Viewer.Boxes
 * collects every message box shown, so an empty list means no error was reported.
 */
using ImageMagick;

namespace AVIF_WebP_Image_Viewer.Tests
{
    /// <summary>The rules that viewing, listing and zooming rest on, and their error paths.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Rebuilt from ARGB because Color equality also compares names and GetPixel returns an
        /// unnamed Color, so Color.LightGreen itself would never equal a pixel.
        /// </summary>
        private static readonly Color LightGreen = Color.FromArgb(Color.LightGreen.ToArgb());
        private static readonly Color LightPink = Color.FromArgb(Color.LightPink.ToArgb());

        [Fact]
        public void Zoom_in_reaches_Maxrate_but_not_past_it_and_zoom_out_stays_above_2()
        {
            // 400 px wide: Maxrate is 300.
            Viewer.Run(folder => Viewer.Write(folder, "a.png", 400, 40), (form, folder) =>
            {
                // Sets the zoom slider to from percent, clears the recorded boxes, clicks a zoom
                // button, and checks that exactly the given message was shown, or none.
                Action<int, string, string?> zoom = (from, button, box) =>
                {
                    Viewer.Slide(form, from);
                    Viewer.Boxes.Clear();
                    Viewer.Click(form, button);
                    Assert.Equal(box == null ? new string[0] : new[] { box }, Viewer.Boxes);
                };
                // From 295 the ratio lands on 300, the limit. From 300 the click is refused with a
                // message and the ratio stays.
                zoom(295, "toolStripButton4", null);
                Assert.Equal("Display ratio : 300.00 %", Viewer.Label(form, 4));
                zoom(300, "toolStripButton4", "Maximum expansion value: The maximum value for image enlargement has been reached.");
                Assert.Equal("Display ratio : 300.00 %", Viewer.Label(form, 4));
                // From 8 the ratio drops to 3. From 7 it would drop to 2, which is not above 2, so
                // the click is refused and the ratio stays at 7.
                zoom(8, "toolStripButton5", null);
                Assert.Equal("Display ratio : 3.00 %", Viewer.Label(form, 4));
                zoom(7, "toolStripButton5", "Minimum image reduction limit: The minimum image reduction limit has been reached.");
                Assert.Equal("Display ratio : 7.00 %", Viewer.Label(form, 4));
            });
        }

        [Fact]
        public void Next_wraps_from_the_last_to_the_first_and_previous_back()
        {
            Viewer.Run(UsageTests.ThreeImages, (form, folder) =>
            {
                // After these two clicks a.png is selected, and toolStripButton16 then goes back
                // from it to the last image, c.png.
                Viewer.Click(form, "toolStripButton18");
                Viewer.Click(form, "toolStripButton15");
                Assert.Equal("a.png", Viewer.Selected(form));
                Viewer.Click(form, "toolStripButton16");
                Assert.Equal("c.png", Viewer.Selected(form));
            });
        }

        [Fact]
        public void Each_image_type_gets_its_icon_number()
        {
            // Pairs of extension and expected ImageIndex. "Jpg" checks that mixed case maps like
            // JPG, and RAW shares 41 with XBM.
            const string numbers = "WEBP 0 AVIF 1 JP2 2 JPX 2 J2K 2 J2C 2 JPF 2 JXL 3 PSD 4 PSB 4 PDD 4 JPG 5 JPE 5 JPEG 5 JFIF 5 Jpg 5 "
                + "BMP 6 GIF 7 PNG 8 TIFF 9 TIF 9 TGA 10 ICB 10 VDA 10 VST 10 ICO 11 PFM 12 XCF 13 XPM 14 HEIC 15 CUR 16 DDS 17 "
                + "EXR 18 HDR 19 HEIF 20 MNG 21 PCX 22 PES 23 PAM 24 PICT 25 PNM 26 PPM 27 CR2 28 CR3 28 CRW 28 RAF 29 RWL 30 "
                + "NEF 31 NRW 31 ORF 32 RW2 33 PEF 34 ARW 35 SR2 35 SRF 35 DNG 36 AI 37 EPS 38 PDF 39 SVG 40 XBM 41 RAW 41";
            string[] pairs = numbers.Split(' ');
            Viewer.Run(folder =>
            {
                // The files of 1,000,000 bytes get no thumbnail and keep their type icon.
                Viewer.Write(folder, "0.png", 10, 10);
                for (int i = 0; i < pairs.Length; i += 2)
                {
                    Viewer.Pad(Path.Combine(folder, "f" + i + "." + pairs[i]), 1000000);
                }
            }, (form, folder) =>
            {
                // One item per extension plus 0.png, so no extension is skipped by the listing.
                Assert.Equal(pairs.Length / 2 + 1, Viewer.Items(form).Length);
                for (int i = 0; i < pairs.Length; i += 2)
                {
                    // The extension is on both sides, so a failure names the type whose icon is
                    // wrong.
                    Assert.Equal(pairs[i] + " " + pairs[i + 1], pairs[i] + " " + Viewer.Item(form, "f" + i + "." + pairs[i]).ImageIndex);
                }
            });
        }

        [Fact]
        public void A_file_gone_before_its_thumbnail_is_marked_unreadable_and_the_rest_go_on()
        {
            // Slow to thumbnail, so the listing's 500 ms slice leaves some for the list's later calls.
            Viewer.Run(folder =>
            {
                foreach (string name in new[] { "a", "b", "c", "d", "e", "f" })
                {
                    Viewer.Write(folder, name + ".png", 6000, 6000);
                }
            }, (form, folder) =>
            {
                ListView list = Viewer.Get<ListView>(form, "listView1");
                // Takes the last item past ListItemsNum that still has a type icon (index below
                // 42), so its thumbnail has not yet been made, and deletes its file.
                ListViewItem gone = list.Items.Cast<ListViewItem>().Skip(Viewer.Get<int>(form, "ListItemsNum")).Last(i => i.ImageIndex < 42);
                File.Delete(gone.SubItems[1].Text);
                // Each Down key-up lets the listing continue. At most 10 rounds run, ending early
                // on a message box or once every item is done.
                for (int i = 0; i < 10 && Viewer.Boxes.Count == 0 && Viewer.Get<int>(form, "ListItemsNum") < list.Items.Count; i++)
                {
                    Viewer.Raise(list, "OnKeyUp", new KeyEventArgs(Keys.Down));
                    Viewer.Pump(() => false, 50);
                }
                Assert.Empty(Viewer.Boxes);
                Assert.Equal(list.Items.Count, Viewer.Get<int>(form, "ListItemsNum"));
                // The deleted file is marked '*' in Thumbnail_FileName, at the index of its path
                // in Thumbnail_Path.
                Assert.Equal("*", ViewerSettings.Thumbnail_FileName[Array.IndexOf(ViewerSettings.Thumbnail_Path, gone.SubItems[1].Text)]);
            });
        }

        [Fact]
        public void File_sizes_show_in_Byte_up_to_1024_then_KB_MB_and_GB()
        {
            // Each boundary and one byte past it. 1024 stays in bytes and 1025 shows as 1 KB, and
            // MB and GB work the same way, so a unit changes only above 1024 of the smaller one
            // and the value is a whole number.
            long[] sizes = { 1024, 1025, 1048576, 1048577, 1073741824, 1073741825 };
            Viewer.Run(folder =>
            {
                foreach (long size in sizes)
                {
                    // Grows the 1 x 1 image file to the given size.
                    Viewer.Pad(Viewer.Write(folder, size + ".png", 1, 1), size);
                }
            }, (form, folder) =>
            {
                var shown = new List<string>();
                foreach (long size in sizes)
                {
                    Viewer.Item(form, size + ".png").Selected = true;
                    Viewer.Pump(() => false, 50);
                    shown.Add(Viewer.Get<ListView>(form, "listView2").Items.Cast<ListViewItem>().First(i => i.Text == "File Size:").SubItems[1].Text);
                }
                Assert.Equal(new[] { "1024 Byte", "1 KB", "1024 KB", "1 MB", "1024 MB", "1 GB" }, shown);
            });
        }

        [Fact]
        public void A_missing_file_and_an_unreadable_file_show_their_notices()
        {
            Viewer.Run(folder => Viewer.Write(folder, "a.png", 10, 10), (form, folder) =>
            {
                // Text makes the file exist but fail to decode, which gives a 600 x 100 light
                // green notice. After deletion it gives a 300 x 100 light pink notice, and neither
                // shows a message box.
                File.WriteAllText(Path.Combine(folder, "a.png"), "not an image");
                Viewer.Click(form, "toolStripButton14");
                Assert.Equal(new Size(600, 100), Viewer.Picture(form).Size);
                Assert.Equal(LightGreen, Viewer.Picture(form).GetPixel(20, 20));
                File.Delete(Path.Combine(folder, "a.png"));
                Viewer.Click(form, "toolStripButton14");
                Assert.Equal(new Size(300, 100), Viewer.Picture(form).Size);
                Assert.Equal(LightPink, Viewer.Picture(form).GetPixel(20, 20));
                Assert.Empty(Viewer.Boxes);
            });
        }

        [Fact]
        public void An_unreadable_file_is_remembered_with_a_star_and_not_decoded_again()
        {
            Viewer.Run(folder =>
            {
                Viewer.Write(folder, "a.png", 10, 10);
                File.WriteAllText(Path.Combine(folder, "b.png"), "not an image");
            }, (form, folder) =>
            {
                string b = Path.Combine(folder, "b.png");
                // The unreadable file was marked during listing.
                Assert.Equal("*", ViewerSettings.Thumbnail_FileName[Array.IndexOf(ViewerSettings.Thumbnail_Path, b)]);
                // Readable now, but the list remembers it as unreadable.
                Viewer.Write(folder, "b.png", 10, 10);
                Viewer.Item(form, "b.png").Selected = true;
                Viewer.Pump(() => false, 50);
                // Still the 600 x 100 unreadable notice, though the file decodes now; the size
                // label reports the notice's size.
                Assert.Equal(LightGreen, Viewer.Picture(form).GetPixel(20, 20));
                Assert.Equal("Image size : 600 x 100", Viewer.Label(form, 2));
            });
        }

        [Fact]
        public void Outside_a_slideshow_the_unreadable_notice_stays_on_the_selected_file()
        {
            // Over 1 MB, so the listing makes no thumbnail and the file is decoded only when shown.
            var random = new Random(1);
            Viewer.Run(folder =>
            {
                foreach (string name in new[] { "x1.png", "x2.png" })
                {
                    // Random bytes from a fixed seed: not a valid PNG, and over 1 MB.
                    var bytes = new byte[1300000];
                    random.NextBytes(bytes);
                    File.WriteAllBytes(Path.Combine(folder, name), bytes);
                }
            }, (form, folder) =>
            {
                Viewer.Item(form, "x1.png").Selected = true;
                Viewer.Pump(() => false, 100);
                // The selection stays on x1.png instead of moving on to x2.png.
                Assert.Equal("x1.png", Viewer.Selected(form));
                Assert.Equal(new Size(600, 100), Viewer.Picture(form).Size);
                Assert.Equal(LightGreen, Viewer.Picture(form).GetPixel(20, 20));
            });
        }

        [Fact]
        public void An_unparsable_Display_time_falls_back_to_10()
        {
            foreach (string time in new[] { "3", "three" })
            {
                // Display_time is passed as the ini text; "three" cannot be parsed, so 10 is used.
                Viewer.Start(displayTime: time).Close();
                Assert.Equal(time == "3" ? 3 : 10, ViewerSettings.Display_time);
            }
        }

        [Fact]
        public void Zoom_shows_name_image_size_display_size_and_ratio_in_labels_1_to_4()
        {
            Viewer.Run(folder => Viewer.Write(folder, "a.png", 40, 20), (form, folder) =>
            {
                // One zoom-in from 100 % shows 105 %, so 40 x 20 becomes 42 x 21.
                Viewer.Click(form, "toolStripButton4");
                Assert.Equal("File name : " + Path.Combine(folder, "a.png"), Viewer.Label(form, 1));
                Assert.Equal("Image size : 40 x 20", Viewer.Label(form, 2));
                Assert.Equal("Display size : 42 x 21", Viewer.Label(form, 3));
                Assert.Equal("Display ratio : 105.00 %", Viewer.Label(form, 4));
            });
        }

        [Fact]
        public void The_picture_is_centred_in_panel2_after_a_load_and_a_zoom_past_the_panel()
        {
            Viewer.Run(folder =>
            {
                Viewer.Write(folder, "a.png", 100, 50);
                Viewer.Write(folder, "b.png", 640, 480);
            }, (form, folder) =>
            {
                Panel panel = Viewer.Get<Panel>(form, "panel2");
                PictureBox box = Viewer.Get<PictureBox>(form, "pictureBox1");
                Action centred = () =>
                {
                    Viewer.Pump(() => false, 100);
                    // Centred means an offset of half the free space on each axis. The offset
                    // turns negative when the picture is larger than the panel.
                    Assert.Equal(new Point((panel.ClientSize.Width - box.Width) / 2, (panel.ClientSize.Height - box.Height) / 2), box.Location);
                };
                Viewer.Item(form, "b.png").Selected = true;
                centred();
                // At 200 % the 640 x 480 picture is 1280 x 960, larger than the panel, so its left
                // edge goes below 0.
                Viewer.Slide(form, 200);
                centred();
                Assert.True(box.Left < 0);
            });
        }

        [Fact]
        public void The_status_bar_shows_a_folder_node_s_path_with_one_separator_after_the_root()
        {
            Viewer.Run(folder => { }, (form, folder) =>
            {
                TreeView tree = Viewer.Get<TreeView>(form, "treeView1");
                Func<TreeNode, string> shown = node =>
                {
                    Viewer.Call(form, "statusBarTextShow", new TreeViewEventArgs(node));
                    return Viewer.Label(form, 1);
                };
                // A node under the root "/" shows "/tmp" rather than a doubled separator. A top
                // node that already holds a full path is shown as it is, and a node under "C:\"
                // gets no second separator.
                Assert.Equal("/tmp", shown(tree.Nodes.Cast<TreeNode>().First(n => n.Text == "/").Nodes.Cast<TreeNode>().First(n => n.Text == "tmp")));
                Assert.Equal("/home/me/Pictures", shown(tree.Nodes.Add("/home/me/Pictures")));
                Assert.Equal("C:\\Windows", shown(tree.Nodes.Add("C:\\").Nodes.Add("Windows")));
            });
        }

        [Fact]
        public void A_large_file_keeps_type_icon_41_as_all_42_icons_are_copied()
        {
            Viewer.Run(folder =>
            {
                Viewer.Write(folder, "a.png", 10, 10);
                // A 1200 x 1200 white XBM is over 1,000,000 bytes, so it gets no thumbnail.
                Viewer.Write(folder, "z.xbm", 1200, 1200, "white");
            }, (form, folder) =>
            {
                Assert.True(new FileInfo(Path.Combine(folder, "z.xbm")).Length > 1000000);
                Assert.Equal(41, Viewer.Item(form, "z.xbm").ImageIndex);
                var icon = (Bitmap)Viewer.Get<ImageList>(form, "imageList3").Images[41];
                var shown = (Bitmap)Viewer.Get<ImageList>(form, "imageList2").Images[41];
                // Sampled at the centre of each, (8, 8) and (50, 50), and at the corner, the icon
                // shown in the list matches type icon 41.
                Assert.Equal(icon.GetPixel(8, 8), shown.GetPixel(50, 50));
                Assert.Equal(icon.GetPixel(0, 0), shown.GetPixel(0, 0));
            });
        }
    }
}
