/*
 * Gives an element a rotate handle: a styled Thumb, kept as this adorner's only visual child and
 * arranged centered above the element's top edge at a distance chosen by the size type. Dragging
 * the thumb reads the pointer in the element's own coordinates. It measures the signed angle
 * between the thumb's resting direction from the element's center and the current pointer
 * direction, then passes that angle with Bounds to RotateElement.Rotate. When that call returns
 * true, ElementShapeChanged is raised. Drag start is forwarded to the base DragStarted.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Input;
using System;
using VisionToolLibrary5.ROIShapeChange;

namespace VisionToolLibrary5.Adorners
{
    public class RotationAdorner : AdornerBase
    {
        
        Thumb rotateThumb;
        /// <summary>
        /// Size variant from VaoConfig.VaoRoiInnerAdorners. It selects both the thumb style and the
        /// thumb's distance above the element, so the constructor switch and the two distance
        /// switches must stay in step.
        /// </summary>
        private int _type;
        /// <summary>
        /// Backs VisualChildrenCount and GetVisualChild, which is how WPF finds the thumb to draw
        /// and hit-test it.
        /// </summary>
        System.Windows.Media.VisualCollection visualChildren;
        public RotationAdorner(UIElement adornedElement, int type)
            : base(adornedElement)
        {

            //visual collection that is supposed to hold this adorner's shape
            visualChildren = new VisualCollection(this);

            rotateThumb = new Thumb();
            _type = type;
            // An unrecognized type leaves the thumb without a resource style, while both distance
            // switches fall back to the Normal distance.
            switch(type)
            {
                case (int)VaoConfig.VaoRoiInnerAdorners.Normal:
                    rotateThumb.Style = Application.Current.Resources["RotateThumbStyle0"] as Style;
                    break;
                case (int)VaoConfig.VaoRoiInnerAdorners.Mid:
                    rotateThumb.Style = Application.Current.Resources["RotateThumbStyle1"] as Style;
                    break;
                case (int)VaoConfig.VaoRoiInnerAdorners.Small:
                    rotateThumb.Style = Application.Current.Resources["RotateThumbStyle2"] as Style;
                    break;
            }
            rotateThumb.Cursor = CursorFactory.GetRotateCursor();
            visualChildren.Add(rotateThumb);
            
            //hook the drag events of the rotate thumb
            rotateThumb.DragDelta += new DragDeltaEventHandler(HandleRotate);
            rotateThumb.DragCompleted += new DragCompletedEventHandler(DragCompleted);
            rotateThumb.DragStarted += new DragStartedEventHandler(HandleDragStarted);
        }

        private void HandleDragStarted(object sender, DragStartedEventArgs args)
        {
            DragStarted(sender, args);
           
        }
        private void HandleRotate(object sender, DragDeltaEventArgs args)
        {

            double deltaHorizontal = args.HorizontalChange;
            double deltaVertical = args.VerticalChange;

            FrameworkElement element = AdornedElement as FrameworkElement;



            //find the vector of rotateThumb with respect to the center of the element
            Vector rotateThumbVector = new Vector(Mouse.GetPosition(AdornedElement).X, Mouse.GetPosition(AdornedElement).Y);
            // Mouse.GetPosition relative to the adorned element gives coordinates in its unrotated
            // frame, so subtracting the center found from Width and Height gives the pointer
            // direction as if the element were upright.
            Vector center = new Vector(element.Width / 2.0, element.Height / 2.0);
            Vector curRotateVector = rotateThumbVector - center;


            double distanceOfRotateThumb;

            switch (_type)
            {
                case (int)VaoConfig.VaoRoiInnerAdorners.Normal:
                    distanceOfRotateThumb = Constants.RotateThumbDistanceFromTop0;
                    break;
                case (int)VaoConfig.VaoRoiInnerAdorners.Mid:
                    distanceOfRotateThumb = Constants.RotateThumbDistanceFromTop1;
                    break;
                case (int)VaoConfig.VaoRoiInnerAdorners.Small:
                    distanceOfRotateThumb = Constants.RotateThumbDistanceFromTop2;
                    break;
                default:
                    distanceOfRotateThumb = Constants.RotateThumbDistanceFromTop0;
                    break;
            }

            // Direction from the center to the thumb's resting spot: straight up by half the
            // height plus the thumb's offset, which is where ArrangeOverride places the thumb.
            Vector defaultVector = new Vector(0.0, -element.Height / 2.0 - distanceOfRotateThumb);


            Vector relativeVector = curRotateVector - defaultVector;

            // Passing true inserts a zero-angle RotateTransform into the element's group when none
            // exists, so Angle can always be read here.
            RotateTransform rotateTransform = Shared.TransformUtils.GetRotateTransform(AdornedElement, true);

            Shared.NormalizeDragDelta(ref deltaHorizontal, ref deltaVertical, rotateTransform.Angle);

            System.Console.WriteLine(deltaHorizontal + "," + deltaVertical + " vector:" + relativeVector);

            // Vector.AngleBetween returns signed degrees between -180 and 180, positive clockwise
            // on screen. Example: a 100x60 element with the pointer at (100, 30) gives a current
            // vector (50, 0) against a default of (0, -30 - d), so angle is 90.
            double angle = Vector.AngleBetween(defaultVector, curRotateVector);




            // Rotate decides against Bounds whether the turn is applied, and listeners are
            // notified only when it reports true.
            if (RotateElement.Rotate(element, angle, Bounds))
            {

                ElementShapeChanged();

            }


            System.Console.WriteLine(" Drag " + deltaHorizontal + "," + deltaVertical + " angle=" + rotateTransform.Angle);

        }

        #region FrameworkElement Overrides

        
        /// <summary>
        /// Centers the thumb horizontally on the element and places it above the top edge. Example:
        /// with an element 100 wide, a thumb 20 wide and distance d, the thumb is arranged at (40,
        /// -d). The adorner itself keeps finalSize.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Size desiredSize = rotateThumb.DesiredSize;
            Rect bound = new Rect(AdornedElement.DesiredSize);
            double distanceOfRotateThumb;

            switch (_type)
            {
                case (int)VaoConfig.VaoRoiInnerAdorners.Normal:
                    distanceOfRotateThumb = Constants.RotateThumbDistanceFromTop0;
                    break;
                case (int)VaoConfig.VaoRoiInnerAdorners.Mid:
                    distanceOfRotateThumb = Constants.RotateThumbDistanceFromTop1;
                    break;
                case (int)VaoConfig.VaoRoiInnerAdorners.Small:
                    distanceOfRotateThumb = Constants.RotateThumbDistanceFromTop2;
                    break;
                default:
                    distanceOfRotateThumb = Constants.RotateThumbDistanceFromTop0;
                    break;
            }

            Point position = new Point(bound.Left + bound.Width / 2.0 - desiredSize.Width / 2.0,
                                       bound.Top - distanceOfRotateThumb);
            rotateThumb.Arrange(new Rect(position, desiredSize));
            
            System.Console.WriteLine(">>");
            return finalSize;
        }
        #endregion

        protected override int VisualChildrenCount
        {
            get { return visualChildren.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return visualChildren[index];
        }
        /// <summary>
        /// Replaces an unset (NaN) Width or Height with the measured desired size; double.Equals
        /// treats NaN as equal to NaN, so the test matches.
        /// </summary>
        private void EnforceSize(FrameworkElement adornedElement)
        {
            double width = adornedElement.Width;
            if (width.Equals(double.NaN))
            {
                adornedElement.Width = adornedElement.DesiredSize.Width;
            }
            if (adornedElement.Height.Equals(double.NaN))
            {
                adornedElement.Height = adornedElement.DesiredSize.Height;
            }
        }
    }
}
