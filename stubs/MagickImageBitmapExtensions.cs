// Stand-in for Magick.NET.SystemDrawing, which no registry here serves: only the ToBitmap() that
// the viewer calls. The image is written to an in-memory PNG and read back by System.Drawing,
// so its pixels, size and alpha channel carry over.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ImageMagick
{
    public static class MagickImageBitmapExtensions
    {
        public static Bitmap ToBitmap(this IMagickImage<byte> image)
        {
            using (var stream = new MemoryStream())
            {
                image.Write(stream, MagickFormat.Png32);
                stream.Position = 0;
                using (var decoded = new Bitmap(stream))
                {
                    // The copy no longer needs the stream, which GDI+ would otherwise keep open.
                    var bitmap = new Bitmap(decoded.Width, decoded.Height, PixelFormat.Format32bppArgb);
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.DrawImageUnscaled(decoded, 0, 0);
                    }
                    return bitmap;
                }
            }
        }
    }
}
