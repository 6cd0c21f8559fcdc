using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WPFResourceLibrary.Shared
{
    /// <summary>Conversions between System.Drawing (GDI+) and WPF values, and small geometry helpers.</summary>
    public static class GDI2WPFLib
    {
        public static System.Windows.Point ConvertPointToWPFPoint(System.Drawing.Point point)
        {
            return new System.Windows.Point(point.X, point.Y);
        }

        public static System.Windows.Point ConvertPointFToWPFPoint(System.Drawing.PointF point)
        {
            return new System.Windows.Point(point.X, point.Y);
        }

        /// <summary>A frozen WPF copy of a GDI+ image (encoded as BMP, so no pixels are lost).</summary>
        public static ImageSource ConvertToWPFImage(System.Drawing.Image image)
        {
            if (image == null)
                return null;
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Bmp);
                stream.Position = 0;
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.StreamSource = stream;
                bitmap.EndInit();
                bitmap.Freeze();
                return bitmap;
            }
        }

        public static double DegToRadians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }

        public static double distance(System.Windows.Point p1, System.Windows.Point p2)
        {
            return (p2 - p1).Length;
        }
    }
}
