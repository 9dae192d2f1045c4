/*
 * Checks a first launch of the viewer against what a user would see: the failed update check, the
 * English texts, the settings file and a folder tree whose root holds a placeholder child. A
 * second launch runs with the temp folder as the working directory. It shows that texts and
 * settings are found beside the program. The working directory is restored in a finally block, so
 * later tests do not run from the temp folder.
 */
namespace AVIF_WebP_Image_Viewer.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_loads_the_texts_writes_the_settings_and_fills_the_folder_tree()
        {
            Form1 form = Viewer.Start(null);
            try
            {
                // Exactly one message box is expected, the English update-check failure, so any
                // other box raised during start fails the test.
                Assert.Equal(new[] { "Error: Unable to connect to the server.\r\n\r\nSkip checking for updates." }, Viewer.Boxes);
                Assert.False(Viewer.Get<ToolStripMenuItem>(form, "toolStripMenuItem15").Enabled);
                // The literal uses CRLF and is converted to the platform newline, so the
                // comparison also holds where the file is written with LF.
                Assert.Equal("Language,English\r\nDisplay_time,10\r\n".Replace("\r\n", Environment.NewLine), File.ReadAllText(Viewer.Ini));
                Assert.Equal("Slideshow", Viewer.Get<ToolStripButton>(form, "toolStripButton2").Text);
                Assert.Equal("&View", Viewer.Get<ToolStripMenuItem>(form, "toolStripMenuItem3").Text);
                Assert.Equal("Layers", Viewer.Get<Label>(form, "label19").Text);
                Assert.Equal("Number of files to read : 0", Viewer.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);

                TreeView tree = Viewer.Get<TreeView>(form, "treeView1");
                // The filesystem root must be the last top-level node, and its only child the
                // placeholder that gives it an expand sign before any subfolder is read.
                Assert.Equal("/", tree.Nodes[tree.Nodes.Count - 1].Text);
                Assert.Equal("dummy", tree.Nodes[tree.Nodes.Count - 1].Nodes[0].Text);
                Assert.True(Directory.Exists(ViewerSettings.LocalAppData + "/" + ViewerSettings.ThumbnailFolder));
            }
            finally
            {
                // Closed in finally so a failed assertion does not leave the window open for the
                // next test.
                form.Close();
            }

            // Started from another working directory, as by a shortcut or a file association, it
            // finds its texts and settings beside the program.
            Environment.CurrentDirectory = Path.GetTempPath();
            try
            {
                // The display time passed as the string "4" must arrive as the number 4 in
                // ViewerSettings.Display_time, although the working directory is now the temp
                // folder.
                form = Viewer.Start("English", displayTime: "4");
                Assert.False(form.IsDisposed);
                Assert.Equal("Slideshow", Viewer.Get<ToolStripButton>(form, "toolStripButton2").Text);
                Assert.Equal(4, ViewerSettings.Display_time);
                form.Close();
            }
            finally
            {
                Environment.CurrentDirectory = Viewer.Folder;
            }
        }
    }
}
