/*
 * Draws the result overlay for a rectangular ROI tied to an edge-locating, edge-counting or
 * width-measuring tool. The tool kind is kept as a number (0, 1 or 2) that the constructor sets,
 * the Model setter overwrites, and UpdateToolResults switches on. Each update reads the direction
 * from the model and fetches the named parts path1, path2 and rect from the result template. It
 * sets their visibility and clears old geometry. Then, per kind, it reads result points from the
 * model and puts an arrow in path1, dots or a second arrow in path2, and sizes rect to span the
 * found edge or width.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using WPFResourceLibrary.Shared;
using VisionToolLibrary5.Adorners;
using PointF = System.Drawing.PointF;
using Arrowheads = WPFResourceLibrary.Arrowheads;

namespace VisionToolLibrary5
{
    public class PosRectROI : ROI
    {
        /// <summary>
        /// Starts at (-1,-1) until an edge-locator result is read, then holds the single edge point
        /// that the highlight rectangle starts from.
        /// </summary>
        private PointF position = new PointF(-1, -1);
        /// <summary>
        /// Points drawn as dots by DrawEdgeResult. It starts as a one-element array so the
        /// edge-locator case can write index 0, and edge counting replaces it with the model's
        /// array.
        /// </summary>
        private PointF[] positions;
        /// <summary>
        /// Caliper result points; only indices 0 and 1 are read, so drawing needs at least two.
        /// </summary>
        private PointF[] calPositions;
        private EdgeToolDirection direction;
        private WidthToolDirection w_direction;
        private CaliperType tipoCalibro;
        /// <summary>
        /// Tool kind: 0 edge locator, 1 edge count, 2 width tool. While it is -1, setDirection
        /// changes nothing and UpdateToolResults throws once it reaches its switch.
        /// </summary>
        private int tipoTool = -1;

        private Path path1;
        private Path path2;
        private Rectangle rect;
        private GeometryGroup debug;

        /// <summary>
        /// Background drawing is turned off, and the kind given here stays in force until the Model
        /// setter replaces it.
        /// </summary>
        public PosRectROI(int toolType)
        {
            _drawBackground = false;
            tipoTool = toolType;
            positions = new PointF[1];
        }
        /// <summary>
        /// Same as the single-argument form, and also records whether the ROI may be rotated.
        /// </summary>
        public PosRectROI(int toolType, bool allowRotation)
        {
            _allowRotation = allowRotation;
            _drawBackground = false;
            tipoTool = toolType;
            positions = new PointF[1];
        }




        /// <summary>
        /// Resource key of the result control template, which must hold elements named path1, path2
        /// and rect and may hold one named debug.
        /// </summary>
        protected override string GetResultTemplateName()
        {
            return "EdgeToolResultTemplateElnovex";
        }
        /// <summary>
        /// Setting a tool derives the kind number from the tool's type and so overrides the
        /// constructor's value. A tool of none of the three types leaves the previous number. The
        /// result template is then looked up by key and applied.
        /// </summary>
        public override Tool Model
        {
            set
            {
                base.Model = value;
                if (model is EdgeLocator)
                {
                    tipoTool = 0;
                }
                if (model is EdgeCount)
                {
                    tipoTool = 1;
                }
                if (model is Calibre)
                {
                    tipoTool = 2;
                }
                try
                {
                    result.Template = System.Windows.Application.Current.Resources[GetResultTemplateName()] as ControlTemplate;
                }
                catch
                {

                }
            }
            get
            {
                return base.Model;
            }
        }

        /// <summary>
        /// Casts the model's DIRECTION integer into the matching enum, so the model type must match
        /// the kind number. Edge tools fill direction, the width tool fills w_direction, and any
        /// other number changes nothing.
        /// </summary>
        private void setDirection()
        {
            switch (tipoTool)
            {
                case 0:
                    direction = (EdgeToolDirection)((EdgeLocator)model).DIRECTION;
                    break;
                case 1:
                    direction = (EdgeToolDirection)((EdgeCount)model).DIRECTION;
                    break;
                case 2:
                    w_direction = (WidthToolDirection)((Calibre)model).DIRECTION;
                    break;
            }
        }
        /// <summary>
        /// Accepts exactly the three tool types that the Model setter maps to kind numbers.
        /// </summary>
        protected override bool IsValidModel(Tool model)
        {
            return (model is EdgeCount) || (model is EdgeLocator) || (model is Calibre);
        }


        /// <summary>
        /// Values are cast straight from the tool's DIRECTION integer, so 0 to 3 must keep these
        /// meanings. Rt2Lt and Bot2Up make GetRotatedArrow turn the arrow by 180 degrees.
        /// </summary>
        public enum EdgeToolDirection
        {
            Lt2Rt = 0,
            Rt2Lt = 1,
            Top2Bot = 2,
            Bot2Up = 3,
        }
        /// <summary>
        /// Cast from the width tool's DIRECTION: 0 is horizontal, 1 vertical.
        /// </summary>
        public enum WidthToolDirection
        {
            Hor,
            Ver
        }
        /// <summary>
        /// Cast from the width tool's TIPO_CALIBRO. 0 draws one double-headed arrow between the two
        /// points, and 1 draws two arrows pointing in from the ROI sides.
        /// </summary>
        private enum CaliperType
        {
            Int,
            Ext
        }

        /// <summary>
        /// The parts are looked up from the template on every update rather than kept from a
        /// previous call.
        /// </summary>
        protected override void UpdateToolResults()
        {
            setDirection();
            path1 = result.Template.FindName("path1", result) as Path;
            path2 = result.Template.FindName("path2", result) as Path;
            rect = result.Template.FindName("rect", result) as Rectangle;

            // The parts are shown only when the ROI is visible and the tool is either in debug
            // view or has focus; every other combination hides them.
            if (this.Visible)
            {
                if (!model.DebugView)
                {
                    if (model.HasFocus)
                    {
                        result.Visibility = Visibility.Visible;
                        path1.Visibility = Visibility.Visible;
                        path2.Visibility = Visibility.Visible;
                        rect.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        result.Visibility = Visibility.Hidden;
                        path1.Visibility = Visibility.Hidden;
                        path2.Visibility = Visibility.Hidden;
                        rect.Visibility = Visibility.Hidden;
                    }
                }
                else
                {
                    result.Visibility = Visibility.Visible;
                    path1.Visibility = Visibility.Visible;
                    path2.Visibility = Visibility.Visible;
                    rect.Visibility = Visibility.Visible;
                }
            }
            else
            {
                result.Visibility = Visibility.Hidden;
                path1.Visibility = Visibility.Hidden;
                path2.Visibility = Visibility.Hidden;
                rect.Visibility = Visibility.Hidden;
            }
            // Old geometry and the rectangle size are cleared before any early return, so a
            // previous result never stays on screen.
            path1.Data = path2.Data = null;
            rect.Height = rect.Width = 0;

            // When IntResult is above 1 nothing more is drawn, not even the base result.
            if (model.IntResult > 1)
                return;

            base.UpdateToolResults();

            Path debugPath = result.Template.FindName("debug", result) as Path;
            // A fresh empty group replaces the debug path's data on each update.
            debug = new GeometryGroup();
            if (debugPath != null)
                debugPath.Data = debug;

            if ((path1 == null) || (path2 == null) || (rect == null))
                return;

            switch (tipoTool)
            {
                case 0: //edgeLocator
                    // The single edge point goes both into position, for the rectangle, and into
                    // positions[0], so DrawEdgeResult draws it as one dot.
                    position = positions[0] = ((EdgeLocator)model).EdgePosition;

                    DrawEdgeLocatorResult();
                    break;

                case 1: //edgeCount
                    // Drawing needs at least one point; a null or empty array leaves the cleared
                    // parts empty.
                    positions = ((EdgeCount)model).EdgePositions;
                    if ((positions != null) && (positions.Length > 0))
                    {
                        DrawEdgeResult();
                    }
                    break;

                case 2: //widthTool
                    calPositions = ((Calibre)model).Positions;
                    tipoCalibro = (CaliperType)((Calibre)model).TIPO_CALIBRO;
                    // Both ends of the width must be present, since DrawWidthToolResult reads
                    // indices 0 and 1.
                    if ((calPositions != null) && (calPositions.Length > 1))
                    {
                        DrawWidthToolResult();

                    }
                    break;

                default:
                    throw new Exception("Invalid tooltype in PosRectRoi.cs");
            }
        }
        /// <summary>
        /// Puts an arrow across the ROI in the scan direction into path1 and a dot for each edge
        /// point into path2. Arrow length 9, 6 or 3 and dot radius 2, 1.5 or 1 follow the adorner
        /// size. Any other adorner value keeps the ArrowLine's own length and adds no dots.
        /// </summary>
        private void DrawEdgeResult()
        {
            Arrowheads.ArrowLine arr = GetRotatedArrow(Alpha, direction);
            switch (_adornerType)
            {
                case (int)VisionToolLibrary5.VaoConfig.VaoRoiInnerAdorners.Normal:
                    arr.ArrowLength = 9;
                    break;
                case (int)VisionToolLibrary5.VaoConfig.VaoRoiInnerAdorners.Mid:
                    arr.ArrowLength = 6;
                    break;
                case (int)VisionToolLibrary5.VaoConfig.VaoRoiInnerAdorners.Small:
                    arr.ArrowLength = 3;
                    break;
            }
            path1.Data = arr.ArrowGeometry;
            GeometryGroup gg = new GeometryGroup();
            foreach (var p in positions)
            {
                switch (_adornerType)
                {
                    case (int)VaoConfig.VaoRoiInnerAdorners.Normal:
                        gg.Children.Add(new EllipseGeometry(GDI2WPFLib.ConvertPointFToWPFPoint(p), 2, 2));
                        break;
                    case (int)VaoConfig.VaoRoiInnerAdorners.Mid:
                        gg.Children.Add(new EllipseGeometry(GDI2WPFLib.ConvertPointFToWPFPoint(p), 1.5, 1.5));
                        break;
                    case (int)VaoConfig.VaoRoiInnerAdorners.Small:
                        gg.Children.Add(new EllipseGeometry(GDI2WPFLib.ConvertPointFToWPFPoint(p), 1, 1));
                        break;
                }

            }
            path2.Data = gg;
        }
        /// <summary>
        /// Adds the highlight rectangle from the found edge to the far side of the ROI; passing
        /// null makes GetEdgeToolRect take that side's point from the ROI shape.
        /// </summary>
        private void DrawEdgeLocatorResult()
        {
            DrawEdgeResult();
            GetEdgeToolRect(GDI2WPFLib.ConvertPointFToWPFPoint(position), null, Alpha, direction);
        }
        /// <summary>
        /// For an internal caliper this draws one double-headed arrow from calPositions[0] to
        /// calPositions[1]. For an external one it draws two arrows along the width axis, each
        /// starting on an ROI side and ending on one of the points, in path1 and path2. Arrowhead
        /// size follows the adorner size.
        /// </summary>
        private void DrawWidthToolResult()
        {
            Arrowheads.ArrowLine arr = new Arrowheads.ArrowLine();
            int arrowSize = 9;
            switch (_adornerType)
            {
                case (int)VisionToolLibrary5.VaoConfig.VaoRoiInnerAdorners.Normal:
                    arrowSize = 9;
                    break;
                case (int)VisionToolLibrary5.VaoConfig.VaoRoiInnerAdorners.Mid:
                    arrowSize = 6;
                    break;
                case (int)VisionToolLibrary5.VaoConfig.VaoRoiInnerAdorners.Small:
                    arrowSize = 3;
                    break;
            }
            if (tipoCalibro == CaliperType.Int)
            { //calibro interno
                arr.X1 = calPositions[0].X; arr.Y1 = calPositions[0].Y;
                arr.X2 = calPositions[1].X; arr.Y2 = calPositions[1].Y;
                arr.ArrowEnds = Arrowheads.ArrowEnds.Both;
                arr.ArrowLength = arrowSize;
                path1.Data = arr.ArrowGeometry;
            }
            else
            {
                arr = GetRotatedArrow(Alpha, w_direction == WidthToolDirection.Hor ? EdgeToolDirection.Lt2Rt : EdgeToolDirection.Top2Bot, GDI2WPFLib.ConvertPointFToWPFPoint(calPositions[0]));
                arr.ArrowLength = arrowSize;
                path1.Data = arr.ArrowGeometry;

                Arrowheads.ArrowLine arr1 = GetRotatedArrow(Alpha, w_direction == WidthToolDirection.Hor ? EdgeToolDirection.Rt2Lt : EdgeToolDirection.Bot2Up, GDI2WPFLib.ConvertPointFToWPFPoint(calPositions[1]));
                arr1.ArrowLength = arrowSize;

                path2.Data = arr1.ArrowGeometry;
            }
            // The shared direction field is overwritten so GetEdgeToolRect measures along the
            // width axis: horizontal maps to Lt2Rt and vertical to Top2Bot.
            direction = (w_direction == WidthToolDirection.Hor) ? EdgeToolDirection.Lt2Rt : EdgeToolDirection.Top2Bot;
            GetEdgeToolRect(GDI2WPFLib.ConvertPointFToWPFPoint(calPositions[0]), GDI2WPFLib.ConvertPointFToWPFPoint(calPositions[1]), Alpha, direction);
        }
        /// <summary>
        /// Sizes rect to span from p1 to p2 along the scan axis and the full ROI across it, both
        /// minus 1, centres it on their midpoint shifted by 1 and rotates it to Alpha. For example,
        /// p1 (10,20), p2 (50,20), Lt2Rt and RifSize.Height 30 give width 39, height 29, centre
        /// (30,20), left 11.5 and top 6.5.
        /// </summary>
        private void GetEdgeToolRect(Point p1, Point? p2, double angle, EdgeToolDirection dir)
        {
            // Without p2, the far end is the ROI's rotated point on the side the scan runs toward,
            // for example Right for Lt2Rt.
            if (p2 == null)
            {
                switch (dir)
                {
                    case EdgeToolDirection.Lt2Rt:
                        p2 = VisionToolLibrary5.Adorners.Shared.GetRotatedPoint(ResizeIndeces.Right, roiShape);
                        break;
                    case EdgeToolDirection.Rt2Lt:
                        p2 = VisionToolLibrary5.Adorners.Shared.GetRotatedPoint(ResizeIndeces.Left, roiShape);
                        break;
                    case EdgeToolDirection.Top2Bot:
                        p2 = VisionToolLibrary5.Adorners.Shared.GetRotatedPoint(ResizeIndeces.Bottom, roiShape);
                        break;
                    case EdgeToolDirection.Bot2Up:
                        p2 = VisionToolLibrary5.Adorners.Shared.GetRotatedPoint(ResizeIndeces.Top, roiShape);
                        break;
                }
            }
            if ((dir == EdgeToolDirection.Lt2Rt) || (dir == EdgeToolDirection.Rt2Lt))
            {
                rect.Width = GDI2WPFLib.distance(p1, p2.Value) - 1;
                rect.Height = RifSize.Height - 1;
            }
            else
            {
                rect.Height = GDI2WPFLib.distance(p1, p2.Value) - 1;
                rect.Width = RifSize.Width - 1;
            }
            Point edgePos = new Point((p1.X + p2.Value.X) / 2.0, (p1.Y + p2.Value.Y) / 2.0);
            DebugShowPoint(edgePos, false);
            DebugShowPoint(edgePos, true);
            Canvas.SetLeft(rect, edgePos.X + 1 - rect.Width / 2);
            Canvas.SetTop(rect, edgePos.Y + 1 - rect.Height / 2);
            VisionToolLibrary5.Adorners.Shared.SetAngle(rect, (Alpha));
        }
        /// <summary>
        /// Builds an arrow through the ROI centre along the scan axis, reaching half the width
        /// (horizontal) or half the height (vertical) to each side and rotated by angle degrees.
        /// With endPt, the head ends at that point instead. For example, horizontal at location
        /// (0,0) with size 100×40 gives (0,20) to (100,20) at 0 degrees, and at 90 degrees cos 0
        /// and sin 1 give (50,-30) to (50,70).
        /// </summary>
        private Arrowheads.ArrowLine GetRotatedArrow(double angle, EdgeToolDirection dir, Point? endPt = null)
        {
            Arrowheads.ArrowLine aToRet = new Arrowheads.ArrowLine();
            // Reverse directions turn the same line by 180 degrees, so start and head swap sides.
            if ((dir == EdgeToolDirection.Rt2Lt) || (dir == EdgeToolDirection.Bot2Up))
                angle += 180;

            double cos = Math.Cos(GDI2WPFLib.DegToRadians(angle));
            double sen = Math.Sin(GDI2WPFLib.DegToRadians(angle));
            if ((dir == EdgeToolDirection.Lt2Rt) || (dir == EdgeToolDirection.Rt2Lt))
            {
                aToRet.X1 = CurrentLocation.X + (RifSize.Width / 2) * (1 - cos);
                aToRet.Y1 = CurrentLocation.Y + (RifSize.Height / 2) - (RifSize.Width / 2) * sen;
                aToRet.X2 = endPt != null ? endPt.Value.X : CurrentLocation.X + (RifSize.Width / 2) * (1 + cos);
                aToRet.Y2 = endPt != null ? endPt.Value.Y : CurrentLocation.Y + (RifSize.Height / 2) + (RifSize.Width / 2) * sen;
                var v = VisionToolLibrary5.Adorners.Shared.GetRotatedPoint(ResizeIndeces.Left, roiShape);
                var v1 = VisionToolLibrary5.Adorners.Shared.GetRotatedPoint(ResizeIndeces.Right, roiShape);
            }
            else
            {
                // Vertical axis: at 0 degrees the start is the top middle of the ROI, and the sine
                // term moves it sideways as the angle grows.
                aToRet.X1 = CurrentLocation.X + (RifSize.Width / 2) + (RifSize.Height / 2) * sen;
                aToRet.Y1 = CurrentLocation.Y + (RifSize.Height / 2) * (1 - cos);
                var v = VisionToolLibrary5.Adorners.Shared.GetRotatedPoint(ResizeIndeces.Top, roiShape);
                var v1 = VisionToolLibrary5.Adorners.Shared.GetRotatedPoint(ResizeIndeces.Bottom, roiShape);
                aToRet.X2 = endPt != null ? endPt.Value.X : CurrentLocation.X + (RifSize.Width / 2) - (RifSize.Height / 2) * sen;
                aToRet.Y2 = endPt != null ? endPt.Value.Y : CurrentLocation.Y + (RifSize.Height / 2) * (1 + cos);
            }
            return aToRet;
        }

        public PointF Position
        {
            get { return position; }
            set { position = value; }
        }
        public PointF[] Positions
        {
            get { return positions; }
            set { positions = value; }
        }
        public PointF[] CalPositions
        {
            get { return calPositions; }
            set { calPositions = value; }
        }
        /// <summary>
        /// Exposes the caliper type as its integer; the setter casts any int without a range check.
        /// </summary>
        public int TipoCalibro
        {
            get { return (int)tipoCalibro; }
            set { tipoCalibro = (CaliperType)value; }
        }


        private void DebugShowPoint(Point p, bool showRect)
        {
        }
        private void PrintTree(FrameworkElementFactory obj)
        {
            if (obj == null)
                return;

            Console.WriteLine(obj.Name + ":" + obj);
            PrintTree(obj.NextSibling);
        }
    }
}
