/*
 * Geometry helpers for shapes on a Canvas that keep their rotation inside a TransformGroup.
 * TransformUtils finds or installs the RotateTransform, and the angle methods read it, set it or
 * fold it into 0 to 360. GetRotatedPoint maps corners or edge midpoints of a rotated rectangle to
 * canvas coordinates by rotating offsets about the center. The containment tests use those
 * corners: an axis-aligned Rect check when the outer shape is unrotated, and otherwise a
 * point-in-polygon test on the outer shape's four rotated corners. Angles are in degrees and are
 * converted to radians only for the trigonometry.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.Windows.Media;

namespace VisionToolLibrary5.Adorners
{
    /// <summary>
    /// Transforms:
    /// 1. Resize --> 
    /// 2. Rotate
    /// 3. Move
    /// 
    /// 
    /// Sequence of transforms:
    /// RotateTransfrom
    /// ScaleTransform
    /// TranslateTransform
    /// </summary>
    class Shared
    {
        /// <summary>
        /// Rotates the drag vector by angle degrees with the standard rotation matrix and writes
        /// the result back through the refs. Example: angle 90 turns (1, 0) into roughly (0, 1).
        /// </summary>
        public static void NormalizeDragDelta(ref double deltaHorizontal, ref double deltaVertical, double angle)
        {
            double angleRad = angle * Math.PI / 180.0;
            double newDh = deltaHorizontal * Math.Cos(angleRad) - deltaVertical * Math.Sin(angleRad);
            double newVh = deltaVertical * Math.Cos(angleRad) + deltaHorizontal * Math.Sin(angleRad);

            deltaHorizontal = newDh;
            deltaVertical = newVh;

        }
        public static double GetNormalizedAngle(FrameworkElement element)
        {
            return GetNormalizedAngle(GetAngle(element));
        }
        /// <summary>
        /// Folds any angle into [0, 360). A negative value first gets enough whole turns added to
        /// make it non-negative, because C# % keeps the sign of the dividend. Examples: -30 gets
        /// one turn and becomes 330; -720 gets three turns to reach 360, and 360 % 360 gives 0; 370
        /// becomes 10.
        /// </summary>
        public static double GetNormalizedAngle(double angle)
        {
            if (angle < 0)
            {
                angle += ((((int)-angle) / 360) + 1) * 360;
            }
            return angle % 360;
        }

        /// <summary>
        /// Ensures a RotateTransform exists, then writes only when the angle differs, so an
        /// unchanged angle leaves the group untouched.
        /// </summary>
        public static void SetAngle(FrameworkElement element, double angle)
        {
            RotateTransform curTransform = Shared.TransformUtils.GetRotateTransform(element, true);

            if (curTransform.Angle != angle)
            {
                curTransform.Angle = angle;
                Shared.TransformUtils.SetRotateTransfrom(element, curTransform);
            }
        }

        /// <summary>
        /// Returns 0 when RenderTransform is not a TransformGroup or holds no RotateTransform; it
        /// never creates one.
        /// </summary>
        public static double GetAngle(UIElement element)
        {
            RotateTransform rotateTransform = Shared.TransformUtils.GetRotateTransform(element);
            double angle = 0.0;
            if (rotateTransform != null)
            {
                angle = rotateTransform.Angle;
            }

            return angle;
        }

        /// <summary>
        /// Rewrites the stored angle into [0, 360) in place and leaves elements without a
        /// RotateTransform untouched.
        /// </summary>
        public static void NormalizeAngle(UIElement element)
        {
            RotateTransform rotateTransfrom = Shared.TransformUtils.GetRotateTransform(element);
            if (rotateTransfrom != null)
            {
                double newAngle = GetNormalizedAngle(rotateTransfrom.Angle);
                if (newAngle != rotateTransfrom.Angle)
                {
                    rotateTransfrom.Angle = newAngle;
                    Shared.TransformUtils.SetRotateTransfrom(element, rotateTransfrom);
                }
            }
        }
        /// <summary>
        /// True only when all four rotated corners of element lie in outerRect; Rect.Contains
        /// counts a point on an edge as inside. Throws when element is null.
        /// </summary>
        public static bool Contains(Rect outerRect, FrameworkElement element)
        {

            if (element == null)
            {
                throw new Exception("inner element cannot be null");
            }

            Point element_tl = GetRotatedPoint(ResizeIndeces.TopLeft, element);
            Point element_tr = GetRotatedPoint(ResizeIndeces.TopRight, element);
            Point element_bl = GetRotatedPoint(ResizeIndeces.BottomLeft, element);
            Point element_br = GetRotatedPoint(ResizeIndeces.BottomRight, element);
            return outerRect.Contains(element_tl) && outerRect.Contains(element_tr) && outerRect.Contains(element_bl) && outerRect.Contains(element_br);
        }
        public static bool RotatedContains(FrameworkElement outerShape, FrameworkElement element)
        {

            if (element == null)
            {
                throw new Exception("inner element cannot be null");
            }

            Point element_tl = GetRotatedPoint(ResizeIndeces.TopLeft, element);
            Point element_tr = GetRotatedPoint(ResizeIndeces.TopRight, element);
            Point element_bl = GetRotatedPoint(ResizeIndeces.BottomLeft, element);
            Point element_br = GetRotatedPoint(ResizeIndeces.BottomRight, element);


            Point outer_tl = GetRotatedPoint(ResizeIndeces.TopLeft, outerShape);
            Point outer_tr = GetRotatedPoint(ResizeIndeces.TopRight, outerShape);
            Point outer_bl = GetRotatedPoint(ResizeIndeces.BottomLeft, outerShape);
            Point outer_br = GetRotatedPoint(ResizeIndeces.BottomRight, outerShape);



            // The corners are listed around the perimeter, so consecutive points form the
            // rectangle's edges rather than crossing diagonals.
            Point[] polyPoints = new Point[] { outer_tl, outer_tr, outer_br, outer_bl };

            return PointInPolygon(element_tl, polyPoints) && PointInPolygon(element_tr, polyPoints) && PointInPolygon(element_bl, polyPoints) && PointInPolygon(element_br, polyPoints);

        }

        /// <summary>
        /// A null outer shape means no limit, so any element counts as contained. When the outer
        /// shape's angle is exactly 0 the axis-aligned check is used; any other angle goes to the
        /// polygon test.
        /// </summary>
        public static bool  Contains(FrameworkElement outerShape, FrameworkElement element)
        {
            bool ret = false;
            if (outerShape == null)
            {
                return true;
            }
            if (element == null)
            {
                throw new Exception("Element is null. Cant do containment test");
            }

            // The bound reads Width and Height rather than the actual sizes, so the outer shape
            // needs explicit dimensions.
            Rect bound = new Rect(Canvas.GetLeft(outerShape), Canvas.GetTop(outerShape), outerShape.Width, outerShape.Height);

            if (Shared.GetAngle(outerShape) == 0)
                ret = Contains(bound, element);
            else
            {
                ret = RotatedContains(outerShape, element);
            }

            return ret;
        }
        /// <summary>
        /// The same test as Contains with the arguments reversed: true when innerShape's rotated
        /// corners lie within element. There are no null checks here.
        /// </summary>
        public static bool IsContained(FrameworkElement innerShape, FrameworkElement element)
        {
            Rect bound = new Rect(Canvas.GetLeft(element), Canvas.GetTop(element), element.Width, element.Height);

            if (Shared.GetAngle(element) == 0)
                return bound.Contains(GetRotatedPoint(ResizeIndeces.TopLeft, innerShape)) && bound.Contains(GetRotatedPoint(ResizeIndeces.TopRight, innerShape)) && bound.Contains(GetRotatedPoint(ResizeIndeces.BottomLeft, innerShape)) && bound.Contains(GetRotatedPoint(ResizeIndeces.BottomRight, innerShape));
            else
                return RotatedContains(element, innerShape);
        }

        /// <summary>
        /// Crossing-number test: for each polygon edge that a ray from p toward larger Y crosses,
        /// inside is toggled, so an odd count means p is inside. A polygon with fewer than three
        /// points always yields false.
        /// </summary>
        static bool PointInPolygon(Point p, Point[] poly)
        {
            Point p1, p2;
            bool inside = false;

            if (poly.Length < 3) return inside;

            Point oldPoint = new Point(poly[poly.Length - 1].X, poly[poly.Length - 1].Y);

            for (int i = 0; i < poly.Length; i++)
            {
                Point newPoint = new Point(poly[i].X, poly[i].Y);
                if (newPoint.X > oldPoint.X)
                {
                    p1 = oldPoint;
                    p2 = newPoint;
                }
                else
                {
                    p1 = newPoint;
                    p2 = oldPoint;
                }
                // The first clause holds when p.X lies in the edge's half-open X span, so a vertex
                // shared by two edges counts once and vertical edges are skipped. The second
                // clause, with p1 left of p2, asks whether p lies above the edge line. The long
                // casts truncate coordinates and differences to whole numbers before multiplying.
                if ((newPoint.X < p.X) == (p.X <= oldPoint.X)
                    && ((long)p.Y - (long)p1.Y) * (long)(p2.X - p1.X)
                    < ((long)p2.Y - (long)p1.Y) * (long)(p.X - p1.X))
                {
                    inside = !inside;
                }
                oldPoint = newPoint;
            }

            return inside;
        }

        public static Point GetRotatedPoint(ResizeIndeces pointOnRect, double angle, Size elementSize, Point elementTopLeft)
        {
            // Height is passed before width to match the called overload's parameter order.
            return GetRotatedPoint(pointOnRect, angle, elementSize.Height, elementSize.Width, elementTopLeft.X, elementTopLeft.Y);
            
        }
        /// <summary>
        /// Takes the chosen corner or edge midpoint as an offset from the rectangle's center,
        /// rotates it by angle degrees, then adds the center back. Example: a rectangle 100 wide
        /// and 60 high with top-left at (10, 20) and angle 90 has a TopLeft offset of (-50, -30),
        /// which rotates to (30, -50); adding the center (60, 50) gives (90, 0). Any other index
        /// throws.
        /// </summary>
        public static Point GetRotatedPoint(ResizeIndeces pointOnRect, double angle, double elementHeight, double elementWidth, double topLeftX, double topLeftY)
        {
            double x = 0, y = 0;

            //Top Left of element pt1
            // elementHalfHeight
            //    |
            //    v
            //    ------------      (belowx, belowy) 
            //    |   |    <- elementHalfHeight
            //    |   |
            //    |   |    <- elementHalfHeight
            //    -----*------      *--> ( betweenx, betweeny) center of the element
            //    |   |    <- elementHalfHeight
            //    |   |  
            //    |   |    <- elementHalfHeight
            //    -----*------ pt2
            //   /\_______
            //   elementHalfWidth

            switch (pointOnRect)
            {
                case ResizeIndeces.TopLeft:
                    x = -elementWidth / 2.0;
                    y = -elementHeight / 2.0;
                    break;
                case ResizeIndeces.TopRight:
                    x = elementWidth / 2.0;
                    y = -elementHeight / 2.0;
                    break;
                case ResizeIndeces.BottomLeft:
                    x = -elementWidth / 2.0;
                    y = elementHeight / 2.0;
                    break;
                case ResizeIndeces.BottomRight:
                    x = elementWidth / 2.0;
                    y = elementHeight / 2.0;
                    break;
                case ResizeIndeces.Bottom:
                    y = elementHeight / 2.0;
                    break;
                case ResizeIndeces.Top:
                    y = -elementHeight / 2.0;
                    break;
                case ResizeIndeces.Right:
                    x = elementWidth / 2.0;
                    break;
                case ResizeIndeces.Left:
                    x = -elementWidth / 2.0;
                    break;
                default:
                    throw new Exception("GetPoint not supported");

            }


            Point newPoint = Shared.GetRotatedPoint(x, y, angle);
            double centerx = topLeftX + elementWidth / 2.0;
            double centery = topLeftY + elementHeight / 2.0;

            newPoint.X = newPoint.X + centerx;
            newPoint.Y = newPoint.Y + centery;

            return newPoint;
        }

        public static Point GetRotatedPoint(ResizeIndeces pointOnRect, FrameworkElement element)
        {
            // Falls back to ActualHeight and ActualWidth when Height or Width is unset (NaN); the
            // position comes from Canvas.Left and Canvas.Top.
            return GetRotatedPoint(pointOnRect, GetAngle(element), double.IsNaN(element.Height) ? element.ActualHeight : element.Height, double.IsNaN(element.Width) ? element.ActualWidth : element.Width, Canvas.GetLeft(element), Canvas.GetTop(element));
        }

        /// <summary>
        /// Rotates an arbitrary point about the element's center by the element's angle; a null
        /// element yields (0, 0).
        /// </summary>
        public static Point GetRotatedPoint(Point point, FrameworkElement element)
        {
            if (element != null)
            {
                return GetRotatedPoint(point, GetAngle(element), GetCenter(element));
            }
            return new Point();
        }

        /// <summary>
        /// Shifts the point so referencePoint becomes the origin, rotates it, then shifts it back.
        /// </summary>
        public static Point GetRotatedPoint(Point point, double rotatedAngle, Point referencePoint)
        {
            Point newPt = new Point();
            newPt = Shared.GetRotatedPoint(point.X - referencePoint.X, point.Y - referencePoint.Y, rotatedAngle);
            newPt.X = newPt.X + referencePoint.X;
            newPt.Y = newPt.Y + referencePoint.Y;
            return newPt;
        }
        
        /// <summary>
        /// Rotates about the origin; because Y grows downward, a positive angle turns clockwise on
        /// screen.
        /// </summary>
        private static Point GetRotatedPoint(double x, double y, double rotatedAngle)
        {
            double angle = rotatedAngle * Math.PI / 180.0;
            return new Point() {X = x * Math.Cos(angle) - y * Math.Sin(angle), Y = x * Math.Sin(angle) + y * Math.Cos(angle) };
        }

        /// <summary>
        /// Uses Width and Height, so an element without explicit sizes gets a NaN center; a null
        /// element gives (0, 0).
        /// </summary>
        public static Point GetCenter(FrameworkElement element)
        {
            Point retValue = new Point();
            if (element != null)
            {
                retValue = new Point(Canvas.GetLeft(element) + element.Width / 2.0, Canvas.GetTop(element) + element.Height / 2.0);
              
            }
            return retValue;

        }
        public class TransformUtils
        {

            public static RotateTransform GetRotateTransform(UIElement element) 
            {
                return GetRotateTransform(element, false);                
            }
            

            /// <summary>
            /// Returns the first RotateTransform in a TransformGroup render transform. If
            /// setDefaultRotateTransform is true and none is found, a zero-angle one is installed
            /// and the lookup repeats without the flag, which returns the new instance.
            /// </summary>
            public static RotateTransform GetRotateTransform(UIElement element, bool setDefaultRotateTransform) 
            {                
                TransformGroup group = element.RenderTransform as TransformGroup;
                RotateTransform rotateTransform = null;
                if (group != null)
                {
                    for (int i = 0; i < group.Children.Count; i++)
                    {
                        rotateTransform = group.Children[i] as RotateTransform;
                        if (rotateTransform != null)
                        {
                            break;
                        }
                    }
                }

                if (setDefaultRotateTransform && rotateTransform == null)
                {
                    SetRotateTransfrom(element, GetDefaultRotateTransform());
                }
                else
                {
                    return rotateTransform;
                }

                return GetRotateTransform(element, false);
            }

            /// <summary>
            /// A render transform that is not a TransformGroup is replaced by a new empty group.
            /// The first RotateTransform child is swapped in place, keeping its position in the
            /// group's order; if there is none, the new one is appended after the existing children
            /// and so applies last.
            /// </summary>
            public static void SetRotateTransfrom(UIElement element, RotateTransform rotateTransform) 
            {
                TransformGroup group = element.RenderTransform as TransformGroup;

                //create a new Transform Group if no transform group is already assigned to this
                if (group == null)
                {
                    group = new TransformGroup();
                    element.RenderTransform = group;
                }

                bool found = false;

                for (int i = 0; i < group.Children.Count; i++)
                {
                    if (group.Children[i] is RotateTransform)
                    {
                        group.Children[i] = rotateTransform;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    group.Children.Add(rotateTransform);
                }
            }

            private static RotateTransform GetDefaultRotateTransform()
            {
                return new RotateTransform(0);
            }
        }
    }
}
