/*
 * Scrolls so that a canvas element, possibly rotated and drawn at a zoom scale, comes into view.
 * BringToView reads the element's size, canvas position and angle. The horizontal and vertical
 * helpers then rotate its four corners and check that the rotated bounds fit the viewport. They
 * try each corner in turn until one produces a nonzero scroll. GetScrollOffsetDelta works out that
 * scroll from the scaled coordinate, the current offset and the viewport length.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VisionToolLibrary5.Adorners;

namespace VisionToolLibrary5.Utils
{
    public class ExtendedScrollViewer : ScrollViewer
    {
        public ExtendedScrollViewer()
            : base()
        {
            // Turning off tab stop and focus means the viewer itself never takes keyboard focus.
            IsTabStop = false;
            Focusable = false;
        }

        public void BringToView(FrameworkElement element, double scaleX, double scaleY)
        {
            if (element != null)
            {
                // When both scales are at most 0.1, WPF's own BringIntoView is used instead of the
                // corner calculation. Example: scales 0.05 and 0.05 take this branch, while 0.05
                // and 0.5 do not.
                if (scaleX <= 0.1 && scaleY <= 0.1)
                {
                    element.BringIntoView();
                }
                else
                {
                    Size size = new Size(element.ActualWidth, element.ActualHeight);
                    Point topLeft =
                        new Point(Canvas.GetLeft(element), Canvas.GetTop(element));
                    double angle = Shared.GetAngle(element);
                    SetHorizontalScrollOffset(size, topLeft, angle, scaleX, scaleY);
                    SetVerticalScrollOffset(size, topLeft, angle, scaleX, scaleY);
                }
            }
        }

        private void SetVerticalScrollOffset(Size size, Point topLeft, double angle, double scaleX, double scaleY)
        {
            Point rotatedTopLeft = Shared.GetRotatedPoint(ResizeIndeces.TopLeft, angle, size, topLeft);
            Point rotatedTopRight = Shared.GetRotatedPoint(ResizeIndeces.TopRight, angle, size, topLeft);
            Point rotatedBottomLeft = Shared.GetRotatedPoint(ResizeIndeces.BottomLeft, angle, size, topLeft);
            Point rotatedBottomRight = Shared.GetRotatedPoint(ResizeIndeces.BottomRight, angle, size, topLeft);
            // The if has an empty body, and all of its effect comes from evaluating the condition.
            // Each TrySet call scrolls as a side effect, and || stops at the first corner that
            // scrolls. If the rotated height plus the margin does not fit the viewport, no
            // vertical scroll happens.
            if (CanDisplayInVisibleVerticalLength(rotatedTopLeft, rotatedTopRight, rotatedBottomLeft, rotatedBottomRight) &&
                (TrySetElementInVisibleVerticalArea(rotatedTopLeft.Y, size, scaleX, scaleY) ||
                TrySetElementInVisibleVerticalArea(rotatedTopRight.Y, size, scaleX, scaleY) ||
                TrySetElementInVisibleVerticalArea(rotatedBottomLeft.Y, size, scaleX, scaleY) ||
                TrySetElementInVisibleVerticalArea(rotatedBottomRight.Y, size, scaleX, scaleY)))
            { }
        }

        private void SetHorizontalScrollOffset(Size size, Point topLeft, double angle, double scaleX, double scaleY)
        {
            Point rotatedTopLeft = Shared.GetRotatedPoint(ResizeIndeces.TopLeft, angle, size, topLeft);
            Point rotatedTopRight = Shared.GetRotatedPoint(ResizeIndeces.TopRight, angle, size, topLeft);
            Point rotatedBottomLeft = Shared.GetRotatedPoint(ResizeIndeces.BottomLeft, angle, size, topLeft);
            Point rotatedBottomRight = Shared.GetRotatedPoint(ResizeIndeces.BottomRight, angle, size, topLeft);
            // Horizontal counterpart of the vertical check. Here too the condition alone does the
            // work, and the first corner that yields a nonzero delta ends the attempts.
            if (CanDisplayInVisibleHorizontalLength(rotatedTopLeft, rotatedTopRight, rotatedBottomLeft, rotatedBottomRight) &&
                (TrySetElementInVisibleHorizontalArea(rotatedTopLeft.X, size, scaleX) ||
                TrySetElementInVisibleHorizontalArea(rotatedTopRight.X, size, scaleX) ||
                TrySetElementInVisibleHorizontalArea(rotatedBottomLeft.X, size, scaleX) ||
                TrySetElementInVisibleHorizontalArea(rotatedBottomRight.X, size, scaleX))
                )
            { }
        }

        /// <summary>
        /// A nonzero delta scrolls by that amount and returns true so the caller skips the
        /// remaining corners. The Console lines only write diagnostics.
        /// </summary>
        private bool TrySetElementInVisibleHorizontalArea(double xCoordinate, Size size, double scaleX)
        {
            Console.WriteLine("ROI X " + xCoordinate);
            double offset = GetScrollOffsetDelta(scaleX, size.Width, ActualWidth, xCoordinate, HorizontalOffset);
            if (offset != 0)
            {
                Console.WriteLine("ROI X " + xCoordinate + "offset happened");
                ScrollToHorizontalOffset(HorizontalOffset + offset);
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Vertical counterpart of the horizontal method, using scaleY, the element's height,
        /// ActualHeight and VerticalOffset.
        /// </summary>
        private bool TrySetElementInVisibleVerticalArea(double yCoordinate, Size size, double scaleX, double scaleY)
        {
            Console.WriteLine("ROI Y " + yCoordinate);
            double offset = GetScrollOffsetDelta(scaleY, size.Height, ActualHeight, yCoordinate, VerticalOffset);
            if (offset != 0)
            {
                Console.WriteLine("ROI Y " + yCoordinate + "offset happened");
                ScrollToVerticalOffset(VerticalOffset + offset);
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool CanDisplayInVisibleHorizontalLength(Point topLeft, Point topRight, Point bottomLeft, Point bottomRight)
        {
            // Compares the unscaled width of the rotated corners' bounding box, plus
            // CanvasMinimumMargin, against the viewport width.
            double leftMost = Math.Min(Math.Min(topLeft.X, topRight.X), Math.Min(bottomLeft.X, bottomRight.X));
            double rightMost = Math.Max(Math.Max(topLeft.X, topRight.X), Math.Max(bottomLeft.X, bottomRight.X));
            if (rightMost - leftMost + Constants.CanvasMinimumMargin < ActualWidth)
                return true;
            else
                return false;
        }

        private bool CanDisplayInVisibleVerticalLength(Point topLeft, Point topRight, Point bottomLeft, Point bottomRight)
        {
            double topMost = Math.Min(Math.Min(topLeft.Y, topRight.Y), Math.Min(bottomLeft.Y, bottomRight.Y));
            double bottomMost = Math.Max(Math.Max(topLeft.Y, topRight.Y), Math.Max(bottomLeft.Y, bottomRight.Y));
            if (bottomMost - topMost + Constants.CanvasMinimumMargin < ActualHeight)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns zero unless the scaled element is shorter than the viewport. A scaled coordinate
        /// before the current offset gives a negative delta that moves the offset onto it. A
        /// coordinate past the viewport end minus four margins gives a positive delta of the
        /// overshoot. Example: scale 2, element length 50 (scaled 100) and viewport 400, with
        /// coordinate 30 and offset 100. The scaled coordinate is 60, so the method returns -40 and
        /// the new offset is 60.
        /// </summary>
        private double GetScrollOffsetDelta(double scale, double elementLength, double scrollLength, double coordinate, double scrollOffset)
        {
            double resultingLength = scale * elementLength;
            if (resultingLength < scrollLength)
            {
                double resultingCoordinate = coordinate * scale;
                if (resultingCoordinate < scrollOffset)
                {
                    return resultingCoordinate - scrollOffset;
                }
                else if (resultingCoordinate > scrollOffset + scrollLength - (4 * Constants.CanvasMinimumMargin))
                {
                    return resultingCoordinate - (scrollOffset + scrollLength - (4 * Constants.CanvasMinimumMargin));
                }
            }
            return 0;
        }
    }
}
