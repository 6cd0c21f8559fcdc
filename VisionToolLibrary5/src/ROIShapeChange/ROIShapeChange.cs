/*
 * Static helpers move, resize and rotate an element placed on a Canvas. Each one applies the
 * change first and then asks an ElementBounds whether the result is allowed. When the answer is
 * no, the position, size or angle is put back and false is returned. ElementBounds combines an
 * optional inner-element test with tests against an optional outer element and an optional
 * rectangle. Rotation also carries along a child stored in the element's resources under the key
 * "internal", turning its centre about the parent's centre and matching its angle.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using VisionToolLibrary5.Adorners;
using System.Windows.Media;

namespace VisionToolLibrary5.ROIShapeChange
{
    public class MoveElement
    {
        /// <summary>
        /// Shifts the element's Canvas left and top by the deltas. For example, left 10 and a
        /// change of 5 gives 15, which goes back to 10 if the bounds reject it. A null element
        /// returns false without moving anything.
        /// </summary>
        public static bool UpdatePosition(FrameworkElement adornedElement, 
                                          double horizontalChange, 
                                          double verticalChange, 
                                          ElementBounds bounds)
        {
            if (adornedElement == null)
                return false;

            double left = Canvas.GetLeft(adornedElement);
            double top = Canvas.GetTop(adornedElement);

            double dx = horizontalChange;
            double dy = verticalChange;

            Canvas.SetLeft(adornedElement, left + dx);
            Canvas.SetTop(adornedElement, top + dy);

            if (bounds.IsInBounds(adornedElement))
                return true;
            else
            {
                Canvas.SetLeft(adornedElement, left); // put back
                Canvas.SetTop(adornedElement, top);
                return false;
            }
        }
    }
    public class ResizeElement
    {
        /// <summary>
        /// Resizes the element about its centre, and the centre itself may shift by deltaCX and
        /// deltaCY. For example, left 0, width 100, deltaCX 0 and deltaWidth 20 give centre 50,
        /// width 120 and a new left of -10. When the bounds check fails, both position and size are
        /// restored.
        /// </summary>
        public static bool RepositionElementAfterResize(double deltaCX,
                                                       double deltaCY,
                                                       double deltaHeight,
                                                       double deltaWidth,
                                                       FrameworkElement element,
                                                       ElementBounds bounds)
        {
            double left = Canvas.GetLeft(element);
            double top = Canvas.GetTop(element);
            
            // The centre is taken before the NaN fallback below, so an auto width or height is
            // read from the measured size here.
            double centerX = left + (double.IsNaN(element.Width) ? element.DesiredSize.Width : element.Width) / 2 + deltaCX;
            double centerY = top + (double.IsNaN(element.Height) ? element.DesiredSize.Height : element.Height) / 2 + deltaCY;

            
            // An auto (NaN) size is first fixed to the measured size, because adding a delta to
            // NaN would stay NaN.
            if (element.Width.Equals(double.NaN))
                element.Width = element.DesiredSize.Width;
            if (element.Height.Equals(double.NaN))
                element.Height = element.DesiredSize.Height;

            double oldeH = element.Height;
            double oldeW = element.Width;

            element.Height += deltaHeight;
            element.Width += deltaWidth;
            
            double newleft = centerX - element.Width/2;
            double newtop = centerY - element.Height/2;

            Canvas.SetLeft(element, newleft);
            Canvas.SetTop(element, newtop);

            if (bounds.IsInBounds(element))
                return true;
            else
            {
                Canvas.SetLeft(element, left); // put back
                Canvas.SetTop(element, top);
                element.Height = oldeH;
                element.Width = oldeW;
                return false;
            }
        }
    }

    /// <summary>
    /// Holds the limits an adorned element must respect; each limit is optional, and an unset one
    /// passes.
    /// </summary>
    public class ElementBounds
    {
        private FrameworkElement outerElement;
        private FrameworkElement innerElement;
        private Rect boundingRect;
        private bool respectBoundingRect;
        private double minHeight;

        public double MinHeight
        {
            get { return minHeight; }
            set { minHeight = value; }
        }
        private double minWidth;
        public double MinWidth
        {
            get { return minWidth; }
            set { minWidth = value; }
        }
        public FrameworkElement OuterElement
        {
            get { return outerElement; }
            set { outerElement = value; }
        }

        public FrameworkElement InnerElement
        {
            get { return innerElement; }
            set { innerElement = value; }
        }
        public Rect BoundingRect
        {
            get { return boundingRect; }
            set { boundingRect = value; }
        }
        /// <summary>
        /// Writes straight into the stored Rect. This works because boundingRect is a field,
        /// whereas a property returning the struct would hand back a copy.
        /// </summary>
        public double BoundingRectHeight
        {
            get { return boundingRect.Height; }
            set { boundingRect.Height = value; }
        }
        public bool RespectBoundingRect
        {
            get { return respectBoundingRect; }
            set { respectBoundingRect = value; }
        }

        /// <summary>
        /// BoundingRect is ignored until RespectBoundingRect is set, and the minimum sizes start
        /// from the library's constants.
        /// </summary>
        public ElementBounds()
        {
            RespectBoundingRect = false;
            MinWidth = Constants.RoiMinWidth;
            MinHeight = Constants.RoiMinHeight;
        }

        /// <summary>
        /// Returns true when there is no outer element and RespectBoundingRect is off. Otherwise
        /// the element must pass Shared.Contains against OuterElement and, when enabled, against
        /// BoundingRect as well.
        /// </summary>
        public bool IsContainedInEnclosingElement(FrameworkElement AdornedFrameworkElement)
        {
            bool contained = true;

            if (OuterElement != null)
            {
                #region DEBUG
                
                System.Console.WriteLine("OuterElement:\nleft " + Canvas.GetLeft(OuterElement) + "\ntop " + Canvas.GetTop(OuterElement) + "\nwidth " + OuterElement.Width + "\nheight " + OuterElement.Height);
                System.Console.WriteLine("adornedElement: \nleft " + Canvas.GetLeft(AdornedFrameworkElement) + "\ntop " + Canvas.GetTop(AdornedFrameworkElement) + "\nwidth " + (AdornedFrameworkElement.Width) + "\nheight " + (AdornedFrameworkElement.Height));
                #endregion

                contained = Shared.Contains(OuterElement, AdornedFrameworkElement);
            }
            if (RespectBoundingRect)
            {
                contained = contained && Shared.Contains(BoundingRect, AdornedFrameworkElement);
            }
            return contained;
        }
        /// <summary>
        /// Passes when no inner element is set; otherwise it returns Shared.IsContained for the
        /// inner and adorned elements.
        /// </summary>
        protected bool IsInnerElementContained(FrameworkElement AdornedFrameworkElement)
        {
            if (innerElement != null)
            {
                #region DEBUG
                
                System.Console.WriteLine("innerElement:" + "left " + Canvas.GetLeft(innerElement) + "top " + Canvas.GetTop(innerElement) + "width " + innerElement.Width + "height " + innerElement.Height);
                System.Console.WriteLine("adornedElement: " + "left " + Canvas.GetLeft(AdornedFrameworkElement) + "top " + Canvas.GetTop(AdornedFrameworkElement) + "width " + AdornedFrameworkElement.Width + "height " + AdornedFrameworkElement.Height);
                #endregion

                return Shared.IsContained(innerElement, AdornedFrameworkElement);
            }
            return true;
        }
        /// <summary>
        /// The inner test runs first, and &amp;&amp; skips the outer test and its console output
        /// when the inner test fails.
        /// </summary>
        public bool IsInBounds(FrameworkElement AdornedFrameworkElement)
        {
            return this.IsInnerElementContained(AdornedFrameworkElement) && this.IsContainedInEnclosingElement(AdornedFrameworkElement);
        }
    }
    
    public class RotateElement
    {
        /// <summary>
        /// Adds deltaDegree to the element's rotation and normalizes it. If the enclosing test then
        /// fails, the delta is subtracted again and false is returned. The inner-element test is
        /// not applied here.
        /// </summary>
        public static bool Rotate(FrameworkElement adornedElement, double deltaDegree, ElementBounds bounds)
        {
            // Rotate the element
            System.Windows.Media.RotateTransform rotateTransform = Shared.TransformUtils.GetRotateTransform(adornedElement, true);
            rotateTransform.Angle += deltaDegree;
            Shared.NormalizeAngle(adornedElement);
            // The transform is fetched again after normalization, so the rollback and the copy to
            // the child act on the one the element holds now.
            rotateTransform = Shared.TransformUtils.GetRotateTransform(adornedElement);
            if (!bounds.IsContainedInEnclosingElement(adornedElement))
            { // if the rotation takes it out of its bounds
                rotateTransform.Angle -= deltaDegree; // we put it back and return false
                return false;
            }
            // if the innerElement of the adorned element is rotated, it has to be rotated relatively to its center
            FrameworkElement internalElement = null;
            double deltaX = 0, deltaY = 0;
            // ResourceDictionary keys are unique, so at most one entry can match "internal".
            foreach (DictionaryEntry dictionaryEntry in adornedElement.Resources)
            {
                if (dictionaryEntry.Key.Equals("internal"))
                {
                    internalElement = (FrameworkElement)(dictionaryEntry.Value);
                }
            }
            if (internalElement != null)
            {
                // The child's centre is turned by the same delta about the parent's centre, and
                // the child is moved by the difference between new and old centre.
                Point newCenter = Shared.GetRotatedPoint(Shared.GetCenter(internalElement), deltaDegree, Shared.GetCenter(adornedElement));

                deltaX = newCenter.X - Shared.GetCenter(internalElement).X;
                deltaY = newCenter.Y - Shared.GetCenter(internalElement).Y;

                ElementBounds ib = new ElementBounds();
                ib.BoundingRect = new Rect(Canvas.GetLeft(adornedElement), Canvas.GetTop(adornedElement), adornedElement.Width, adornedElement.Height);
                MoveElement.UpdatePosition(internalElement, deltaX, deltaY, ib);

                System.Windows.Media.RotateTransform internalElementRotateTransform = Shared.TransformUtils.GetRotateTransform(internalElement, true);
                // The child takes the parent's absolute angle after normalization rather than
                // adding the delta, so the two angles stay equal.
                internalElementRotateTransform.Angle = rotateTransform.Angle;
                Shared.NormalizeAngle(internalElement);
                internalElementRotateTransform = Shared.TransformUtils.GetRotateTransform(internalElement);
                double innerLeftTop_x = Canvas.GetLeft(internalElement);
                double innerLeftTop_y = Canvas.GetTop(internalElement);
                Canvas.SetLeft(internalElement, innerLeftTop_x);
                Canvas.SetTop(internalElement, innerLeftTop_y);
                internalElement.InvalidateArrange();
            }
            // we need to update the view of the new position of the outerElement
            adornedElement.InvalidateArrange();
            return true;
        }
    }
}
