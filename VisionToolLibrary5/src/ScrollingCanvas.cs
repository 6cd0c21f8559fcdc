using System;
using System.Windows;
using System.Windows.Controls;

namespace VisionToolLibrary5
{
    /// <summary>
    /// Represents a scrollable canvas that takes bigger size than the embedded item to be scrollable.
    /// </summary>
    public class ScrollingCanvas : Canvas
    {
        #region Computing Methods

        /// <summary>
        /// Measures the size that the panel needs in order to arrange its children. 
        /// Returns that size so that the ScrollViewer knows how much space is needed.
        /// </summary>
        /// <param name="constraint">
        /// A size to constrain the panel to.  This is usually the size of the window.
        /// </param>
        protected override Size MeasureOverride(Size constraint)
        {
            // Reports the children's bounding box plus a 10 px margin on each axis, capped at the
            // available size. A child at Left 100 with width 200 yields 310 when at least 310 is
            // available, and 305 when only 305 is.
            Size boundingSise = new Size(0, 0);
            double w = constraint.Width;   //available width we can take
            double h = constraint.Height;  //available height we can take

            // all the children need to be measured first so that
            // DesiredSize gets calculated 
            foreach (UIElement child in this.Children)
            {
                // An unset Canvas.Left or Canvas.Top is NaN and is treated as 0.
                double left = Canvas.GetLeft(child);
                double top = Canvas.GetTop(child);

                //Canvas.Left and Canvas.Top could be double.Nan, in that case no values are set
                left = Double.IsNaN(left) ? 0 : left;
                top = Double.IsNaN(top) ? 0 : top;
                // The constraint is reassigned inside the loop, so each child is measured in a
                // larger square. For 800x600 the first child gets 1400x1400 and the second
                // 2800x2800.
                constraint = new Size(constraint.Width + constraint.Height, constraint.Width + constraint.Height);
                child.Measure(constraint);
                Size desiredSize = child.DesiredSize;

                if (!Double.IsNaN(desiredSize.Width) && !Double.IsNaN(desiredSize.Height))
                {
                    boundingSise.Width = Math.Max(boundingSise.Width, left + desiredSize.Width);
                    boundingSise.Height = Math.Max(boundingSise.Height, top + desiredSize.Height);
                }
            }
            // w and h keep the original constraint. An infinite constraint, as inside a
            // ScrollViewer, never caps the result.
            if ((boundingSise.Width + 10) <= w)
                boundingSise.Width += 10;
            else boundingSise.Width = w; //se le width riadattate superano la larghezza del container imposto la larghezza del container
            if ((boundingSise.Height + 10) <= h)
            {
                boundingSise.Height += 10;
            }
            else boundingSise.Height = h; //se gli height riadattati superano l'altezza del container imposto l'altezza del container

            return boundingSise;
        }
        #endregion
    }
}
