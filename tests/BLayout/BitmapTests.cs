/*
 * Checks that a small frame written as a bitmap file by BitmapUtilities reads back unchanged,
 * first pixel by pixel through System.Drawing, then whole through FileBmpToFrame.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using BLayout;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Frames saved as bitmap files, as the connection handler saves each image, and read back.
    /// </summary>
    public class BitmapTests
    {
        [Theory]
        [InlineData(5, 1)]
        [InlineData(3, 3)]
        public void SavedFrameReadsBackPixelForPixel(int width, int bytesPerPixel)
        {
            BitmapUtilities.SVSFrame frame = new BitmapUtilities.SVSFrame { FrameWidth = (uint)width, FrameHeight = 2, FrameBPP = (uint)bytesPerPixel, SizeImg = width * 2 * bytesPerPixel };
            // Bytes run 10, 17, 24 and so on, up to 129 here, so every byte is distinct and a
            // shifted or swapped byte shows.
            frame.FramePixel = Enumerable.Range(0, (int)frame.SizeImg).Select(i => (byte)(10 + i * 7)).ToArray();
            string path = Path.GetTempFileName();
            Assert.Equal(0, BitmapUtilities.FrameToBmpFile(frame, path));

            // Disposing the Bitmap releases the file GDI+ holds open before it is read again and
            // deleted.
            using (Bitmap saved = new Bitmap(path))
                for (int y = 0; y < 2; y++)
                    for (int x = 0; x < width; x++)
                    {
                        int i = (y * width + x) * bytesPerPixel;
                        Assert.Equal(frame.FramePixel[i], saved.GetPixel(x, y).B);
                        // A one-byte pixel must read as grey, so blue and red both equal it; a
                        // three-byte pixel stores blue first and red last.
                        Assert.Equal(frame.FramePixel[i + bytesPerPixel - 1], saved.GetPixel(x, y).R);
                    }
            Assert.Equal(frame.FramePixel, BitmapUtilities.FileBmpToFrame(path).FramePixel);
            File.Delete(path);
        }
    }
}
