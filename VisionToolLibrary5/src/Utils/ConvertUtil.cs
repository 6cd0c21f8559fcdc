/*
 * Converts sizes and points between the integer System.Drawing types and the double-based WPF
 * types through static overloads, picked by argument type, that each build a new value from its
 * two components.
 */
using System;
using System.Windows.Media;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Drawing.Imaging;
using System.Windows.Media.Effects;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using System.Windows.Interop;
  
namespace VisionToolLibrary5.Utils
{
    public class ConvertUtil
    {
        
        /// <summary>
        /// Int to double is exact, but a WPF Size rejects negative dimensions, so a negative width
        /// or height here throws ArgumentException.
        /// </summary>
        public static System.Windows.Size Convert(System.Drawing.Size size)
        {
            return new System.Windows.Size(size.Width, size.Height);
        }

        /// <summary>
        /// Unlike Size, negative coordinates pass through unchanged.
        /// </summary>
        public static System.Windows.Point Convert(System.Drawing.Point point)
        {

            return new System.Windows.Point(point.X, point.Y);
        }

        /// <summary>
        /// Fractions are truncated toward zero, so (2.9, -1.7) becomes (2, -1). The opposite
        /// direction is exact.
        /// </summary>
        public static System.Drawing.Point Convert(System.Windows.Point point){

            return new System.Drawing.Point((int)point.X, (int)point.Y);
        }
        
    }
}
