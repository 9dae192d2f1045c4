using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AVIF_WebP_Image_Viewer
{
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LoadMagickNative();
            Application.Run(new Form1());
        }

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string fileName, int flags);

        /// <summary>
        /// Under Mono on Linux, ImageMagick's native library holds and exports its own copies of
        /// GLib, cairo, fontconfig and others, while libgdiplus uses the system's, and whichever is
        /// loaded first takes the other's calls. GDI+ is loaded first, then ImageMagick's library
        /// bound at once to its own copies (RTLD_NOW | RTLD_DEEPBIND), so each keeps its own.
        /// </summary>
        internal static void LoadMagickNative()
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                return;
            }
            using (new Bitmap(1, 1))
            {
            }
            string arch = RuntimeInformation.ProcessArchitecture == Architecture.Arm64 ? "arm64" : "x64";
            dlopen(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libMagick.Native-Q8-" + arch + ".dll.so"), 2 | 8);
        }
    }
}
