/*
 * Draws shape-match results for a region of interest on a WPF canvas and lets the user edit the
 * match model while in pre-run mode. UpdateValue and UpdateToolResults read results, the result
 * frame, contour points and removed components from the model cast as ShapeMatchTool, then clear
 * and rebuild the canvas found in the result template. Each match gets an outline scaled and
 * rotated like the ROI, a score label, axis guides and, when it has a capture point, a draggable
 * grasping-point marker. The first match also carries an indexed-colour overlay built from the
 * frame's pixels. In debug view, contours become polylines whose mouse handlers toggle them in or
 * out of REMOVED_COMPONENTS or split them at the click. Grasp-point drags and contour toggles are
 * written back to the model and then ActivateROIEvent is called, while splits change only the
 * canvas.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Media;


using System.Windows;
using VisionToolLibrary5;
using VisionToolLibrary5.Utils;

namespace VisionToolLibrary5
{
    public class SMRoi : ROI
    {
        /// <summary>
        /// Frame whose pixels feed the overlay image; it is replaced from the model on each results
        /// update and read by GenerateImage for the size and byte buffer.
        /// </summary>
        private ToolFrame resultFrame;

        /// <summary>
        /// Overlay image rebuilt by every GenerateImage call; UpdateToolResults positions it on the
        /// first match only.
        /// </summary>
        private Image resultImage;

        /// <summary>
        /// At 96 DPI one bitmap pixel equals one device-independent unit, so overlay pixels line up
        /// 1:1 with canvas coordinates.
        /// </summary>
        private static double dpiX = 96;
        private static double dpiY = 96;

        /// <summary>
        /// Four-entry palette for the Indexed8 overlay: pixel byte 0 is transparent, 1 green, 2 red
        /// and 3 yellow, as built in InitializeCustomPallete.
        /// </summary>
        BitmapPalette customPallete;

        /// <summary>
        /// Results of the last UpdateToolResults call; index 0 also positions and rotates the
        /// overlay image.
        /// </summary>
        private ShapeMatchTool.MatchResult[] matchResults;

        private System.Drawing.Point[] contourPoints;

        /// <summary>
        /// Guide arrows of the match drawn last; each match in the loop overwrites these fields.
        /// </summary>
        private WPFResourceLibrary.Arrow absArrowRef;
        private WPFResourceLibrary.Arrow ordArrowRef;

        /// <summary>
        /// Holds the marker of the last match that had a capture point; the mouse handlers act on
        /// this field rather than on the sender, so they always reach the most recently created
        /// marker.
        /// </summary>
        private Ellipse graspingPointEllipse;

        private ToolTip graspingPointToolTip;
        
        private Style resStyle;
        private Style badResStyle;

        /// <summary>
        /// Polylines for removed components drawn in the last pre-run redraw; SplitLine lifts them
        /// off and re-adds them so they stay on top of the new pieces.
        /// </summary>
        private List<Polyline> removedLines;

        /// <summary>
        /// Styles looked up once in the constructor; SelectLine, UnselectLine and DeleteLine find a
        /// contour's state by comparing its Style against these cached instances, so swapping a
        /// style elsewhere breaks those checks.
        /// </summary>
        private Style _arrowStyle;
        private Style _pathStyle;
        private Style _contoursStyle;
        private Style _contoursDeletedStyle;
        private Style _contoursSelectionStyle;
        private Style _contoursDeletedSelectionStyle;
        private Style _graspingPointStyle;
        private Style _graspingPointSelectionStyle;

        public SMRoi()
            : base()
        {
            // The shape-match ROI is not rotatable; match angles are shown only through transforms
            // on the drawn results.
            this._allowRotation = false;

            // The result control spans the whole canvas so the result shapes can be placed in
            // canvas coordinates.
            this.result.Height = ToolContainer.CANVAS_HEIGHT;
            this.result.Width = ToolContainer.CANVAS_WIDTH;
            this.result.IsEnabled = true;
            this.result.IsHitTestVisible = true;

            this._arrowStyle = Application.Current.Resources["ShapeMatchArrowStyle"] as Style;
            this._pathStyle = Application.Current.Resources["ShapeMatchArcStyle"] as Style;
            this._contoursStyle = Application.Current.Resources["ShapeMatchContoursFoundStyle"] as Style;
            this._contoursDeletedStyle = Application.Current.Resources["ShapeMatchContoursDeletedStyle"] as Style;
            this._contoursSelectionStyle = Application.Current.Resources["ShapeMatchFocusedContoursFoundStyle"] as Style;
            this._contoursDeletedSelectionStyle = Application.Current.Resources["ShapeMatchFocusedContoursDeletedStyle"] as Style;
            this._graspingPointStyle = Application.Current.Resources["GraspingPointStyle"] as Style;
            this._graspingPointSelectionStyle = Application.Current.Resources["GraspingPointSelectionStyle"] as Style;

            // The palette must exist before GenerateImage builds any Indexed8 bitmap.
            InitializeCustomPallete();
        }

        /// <summary>
        /// Builds the overlay palette; the order of the colours fixes which pixel byte value maps
        /// to which colour.
        /// </summary>
        private void InitializeCustomPallete()
        {
            List<Color> colors = new List<Color>();

            colors.Add(Colors.Transparent);
            colors.Add(Colors.Green);
            colors.Add(Colors.Red);
            colors.Add(Colors.Yellow);

            this.customPallete = new BitmapPalette(colors);
        }

        public ToolFrame ResultFrame
        {
            get { return resultFrame; }
            set { resultFrame = value; }
        }

        /// <summary>
        /// Name of the control template that must contain an element named "canvas";
        /// UpdateToolResults and SplitLine look it up by that name.
        /// </summary>
        protected override string GetResultTemplateName()
        {
            return "ShapeMatchResultTemplate";
        }

        /// <summary>
        /// Setting the inner ROI also resets the model's capture point to the new ROI centre,
        /// converted from a System.Drawing point to a WPF point.
        /// </summary>
        public override ROI InternalROI
        {
            get
            {
                return base.InternalROI;
            }
            set
            {
                base.InternalROI = value;

                // The cast throws InvalidCastException if the model is not a ShapeMatchTool; a
                // null model fails on the next line.
                ShapeMatchTool tool = (ShapeMatchTool)this.model;

                tool.CAPTURE_POINT = WPFResourceLibrary.Shared.GDI2WPFLib.ConvertPointToWPFPoint(this.InternalROI.RifCenterLocation);
            }
        }

        /// <summary>
        /// Rebuilds resultImage from ResultFrame as an 8-bit indexed bitmap. resultImage is
        /// assigned before anything can throw, so callers get a non-null Image even on failure; an
        /// empty frame leaves it without a Source.
        /// </summary>
        private void GenerateImage()
        {
            try
            {
                resultImage = new Image();

                if (ResultFrame.Width > 0 && ResultFrame.Height > 0)
                {
                    // The stride is the row size in bytes rounded up: for a width of 100, (100 * 8
                    // + 7) / 8 = 807 / 8 = 100, so pixels must hold at least Width * Height bytes
                    // or Create throws.
                    resultImage.Source = BitmapSource.Create(ResultFrame.Width, ResultFrame.Height, dpiX, dpiY,
                        PixelFormats.Indexed8, customPallete, ResultFrame.pixels, (ResultFrame.Width * PixelFormats.Indexed8.BitsPerPixel + 7) / 8);
                }
            }
            catch (Exception e)
            {
                // Errors such as a null frame or a short pixel buffer are only written to the
                // console, leaving an image with no source.
                Console.WriteLine(e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Empties the current frame and, for a RESULTS update, takes the model's frame before
        /// handing on to the base update.
        /// </summary>
        public override void UpdateValue(int valueType)
        {
            Console.WriteLine("update value" + valueType);

            // Without a model there is nothing to refresh and the frame is left as it was.
            if (this.model == null)
                return;

            // The reset acts on the object resultFrame currently refers to, which may be the frame
            // taken from the model on an earlier update.
            resultFrame.pixels = null;
            resultFrame.X = 0;
            resultFrame.Y = 0;
            resultFrame.Width = 0;
            resultFrame.Height = 0;

            switch (valueType)
            {
                // Only RESULTS brings in a new frame; other update types leave the emptied frame
                // in place, so GenerateImage then makes an image with no source.
                case (int)UpdateValues.RESULTS:
                    this.ResultFrame = ((ShapeMatchTool)this.model).ResultFrame;
                    break;
            }
            base.UpdateValue(valueType);               
        }

        /// <summary>
        /// Rebuilds the whole result canvas from the model's current results; the earlier Clear
        /// means every call starts from an empty canvas, and any split made in SplitLine is lost
        /// here.
        /// </summary>
        protected override void UpdateToolResults()
        {
            // The editable inner ROI is shown only in pre-run mode and only while this ROI is
            // visible.
            InternalROI.Visible = this.Visible && model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN;

            matchResults = ((ShapeMatchTool)this.Model).Results;
            this.ResultFrame = ((ShapeMatchTool)this.Model).ResultFrame;

            #region draw result

            // Assumes the template is applied and holds a Canvas named "canvas"; otherwise canvas
            // is null and the next line throws.
            Canvas canvas = result.Template.FindName("canvas", result) as Canvas;
            canvas.Children.Clear();

            if (this.Visible)
            {
                canvas.Visibility = System.Windows.Visibility.Visible;
                result.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                canvas.Visibility = System.Windows.Visibility.Hidden;
                result.Visibility = System.Windows.Visibility.Hidden;
            }

            // Type 1 selects ellipse outlines and styles for the matches; any other type uses
            // rectangles.
            if (this.InternalROI.Type == 1)
            {
                resStyle = Application.Current.Resources["SMEllipseMatchResultStyle"] as Style;
                badResStyle = Application.Current.Resources["SMEllipseMatchBadResultStyle"] as Style;
            }
            else
            {
                resStyle = Application.Current.Resources["SMRectMatchResultStyle"] as Style;
                badResStyle = Application.Current.Resources["SMRectMatchBadResultStyle"] as Style;
            }

            //Assemble the results
            if (matchResults != null && matchResults.Length > 0)
            {
                GenerateImage();
                // Centres the overlay on the first match. Frame sizes are integers, so halving
                // truncates: x = 200 with width 101 gives 101 / 2 = 50 and a left edge of 150.
                Canvas.SetLeft(resultImage, matchResults[0].x - this.resultFrame.Width / 2);
                Canvas.SetTop(resultImage, matchResults[0].y - this.resultFrame.Height / 2);

                if (matchResults[0].alpha != 0)
                {
                    // Rotates the overlay about its own centre by the match angle; WPF angles are
                    // in degrees and turn clockwise on screen.
                    resultImage.RenderTransform = new RotateTransform(matchResults[0].alpha, this.resultFrame.Width / 2, this.resultFrame.Height / 2);
                }

                canvas.Children.Add(resultImage);
                foreach (ShapeMatchTool.MatchResult mr in matchResults)
                {
                    Shape shape = null;

                    if (this.InternalROI.Type == 1)
                    {
                        shape = new Ellipse();
                    }
                    else
                    {
                        shape = new Rectangle();
                    }

                    // Outline size is the ROI's current size times the match scale in percent:
                    // scale 80 on a 100 x 50 ROI gives 80 x 40, placed with its left edge at x -
                    // 40 and top at y - 20.
                    double scaleRatio = mr.scale / 100.0;
                    double width = this.InternalROI.CurrentSize.Width * scaleRatio;
                    double height = this.InternalROI.CurrentSize.Height * scaleRatio;

                    shape.Width = width;
                    shape.Height = height;
                    Canvas.SetLeft(shape, mr.x - width / 2);
                    Canvas.SetTop(shape, mr.y - height / 2);

                    double angle = mr.alpha;

                    if (mr.alpha != 0)
                    {
                        shape.RenderTransform = new RotateTransform(angle, shape.Width / 2, shape.Height / 2);
                    }

                    // One verdict for the whole run picks the style, so every outline is drawn
                    // good when IntResult is 0 and bad otherwise.
                    if (this.model.IntResult == 0)
                    {
                        shape.Style = resStyle;
                    }
                    else
                    {
                        shape.Style = badResStyle;
                    }

                    canvas.Children.Add(shape);

                    TextBlock textBlock = new TextBlock();
                    // The label covers the outline's box, so the padding sets it just inside the
                    // top-left corner, and it turns with the outline about the same centre.
                    textBlock.Text = mr.score.ToString() + "%";
                    textBlock.Width = width;
                    textBlock.Height = height;
                    textBlock.Padding = new Thickness(3, 2, 0, 0);

                    Canvas.SetLeft(textBlock, mr.x - width / 2);
                    Canvas.SetTop(textBlock, mr.y - height / 2);

                    if (mr.alpha != 0)
                    {
                        textBlock.RenderTransform = new RotateTransform(angle, shape.Width / 2, shape.Height / 2);
                    }
                        
                    textBlock.Style = Application.Current.Resources["SMMatchResultValueStyle"] as Style;

                    canvas.Children.Add(textBlock);

                    // Rotating the match centre about itself leaves it unchanged, so rotatedOrigin
                    // equals (mr.x, mr.y); only the guide end points computed later really move.
                    RotateTransform trans = new RotateTransform(angle, mr.x, mr.y);

                    Point origin = new Point(mr.x, mr.y);
                    Point rotatedOrigin = trans.Transform(origin);

                    #region draw guides

                    absArrowRef = new WPFResourceLibrary.Arrow();
                    // Fixed 60-unit horizontal guide centred on the match, unrotated.
                    absArrowRef.X1 = rotatedOrigin.X - 30;
                    absArrowRef.Y1 = rotatedOrigin.Y;
                    absArrowRef.X2 = rotatedOrigin.X + 30;
                    absArrowRef.Y2 = rotatedOrigin.Y;

                    absArrowRef.Style = _arrowStyle;

                    canvas.Children.Add(absArrowRef);

                    ordArrowRef = new WPFResourceLibrary.Arrow();
                    // The vertical guide runs from 30 below to 30 above the centre; WPF y grows
                    // downwards, so the arrow points up.
                    ordArrowRef.X1 = rotatedOrigin.X;
                    ordArrowRef.Y1 = rotatedOrigin.Y + 30;
                    ordArrowRef.X2 = rotatedOrigin.X;
                    ordArrowRef.Y2 = rotatedOrigin.Y - 30;

                    ordArrowRef.Style = _arrowStyle;

                    canvas.Children.Add(ordArrowRef);

                    System.Drawing.Point gp = mr.capturePointFound;
                    // A capture point with X of 0 or less draws no grasping marker for that match.
                    if (gp.X > 0)
                    {
                        if (mr.capturePointFound.X > 0)
                        {
                            graspingPointEllipse = new Ellipse();

                            Point graspingPoint = WPFResourceLibrary.Shared.GDI2WPFLib.ConvertPointToWPFPoint(mr.capturePointFound);

                            graspingPointToolTip = new ToolTip();
                            graspingPointEllipse.ToolTip = graspingPointToolTip;
                            
                            // Must run after the tooltip is created, because DrawGraspingPoint
                            // writes the coordinates into its content.
                            DrawGraspingPoint(graspingPoint);

                            graspingPointEllipse.Style = _graspingPointStyle;
                            graspingPointToolTip.IsOpen = false;
                            graspingPointEllipse.MouseEnter += HandCursor;
                            graspingPointEllipse.MouseLeave += ArrowCursor;
                            graspingPointEllipse.MouseDown += GraspingPoint_MouseDown;
                            graspingPointEllipse.MouseUp += GraspingPoint_MouseUp;
                            graspingPointEllipse.MouseMove += GraspingPoint_MouseMove;
                            
                            canvas.Children.Add(graspingPointEllipse);
                        }
                    }
                    // Rotated guides and the angle arc appear only in run mode and only for a
                    // non-zero angle.
                    if (angle != 0 && model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_RUN)
                    {
                        DoubleCollection dashes = new DoubleCollection(2);
                        dashes.Add(5);
                        dashes.Add(3);

                        WPFResourceLibrary.Arrow absArrowRot = new WPFResourceLibrary.Arrow();
                        absArrowRot.X1 = rotatedOrigin.X;
                        absArrowRot.Y1 = rotatedOrigin.Y;

                        // The end of the rotated horizontal guide is the point 30 to the right
                        // turned by the angle; at 90 degrees it lands at (x, y + 30), straight
                        // below the centre.
                        Point rotatedAbsPoint = new Point(origin.X + 30, origin.Y);
                        Point rotatedAbsPointWithAngle = trans.Transform(rotatedAbsPoint);

                        absArrowRot.X2 = rotatedAbsPointWithAngle.X;
                        absArrowRot.Y2 = rotatedAbsPointWithAngle.Y;

                        absArrowRot.StrokeDashArray = dashes;

                        absArrowRot.Style = _arrowStyle;

                        canvas.Children.Add(absArrowRot);

                        WPFResourceLibrary.Arrow ordArrowRot = new WPFResourceLibrary.Arrow();
                        ordArrowRot.X1 = rotatedOrigin.X;
                        ordArrowRot.Y1 = rotatedOrigin.Y;

                        // Same for the vertical guide: at 90 degrees, (x, y - 30) turns to (x +
                        // 30, y).
                        Point rotatedOrdPoint = new Point(origin.X, origin.Y - 30);
                        Point rotatedOrdPointWithAngle = trans.Transform(rotatedOrdPoint);
                        ordArrowRot.X2 = rotatedOrdPointWithAngle.X;
                        ordArrowRot.Y2 = rotatedOrdPointWithAngle.Y;

                        ordArrowRot.StrokeDashArray = dashes;

                        ordArrowRot.Style = _arrowStyle;

                        canvas.Children.Add(ordArrowRot);

                        // The arc starts 15 above the centre and ends at that point turned by the
                        // angle; at 90 degrees it ends at (x + 15, y).
                        Point arcPoint = new Point(rotatedOrigin.X, rotatedOrigin.Y - 15);
                        RotateTransform trans2 = new RotateTransform(angle, rotatedOrigin.X, rotatedOrigin.Y);
                        Point rotArcPoint = trans2.Transform(arcPoint);

                        PathFigure myPathFigure = new PathFigure();
                        myPathFigure.StartPoint = arcPoint;
                        // Radius 15 matches the start point's distance, and the sweep follows the
                        // sign of the angle so the arc runs from the upright guide to the rotated
                        // one.
                        ArcSegment myArcSegment = new ArcSegment(rotArcPoint, new Size(15, 15), 0, false, angle > 0 ? SweepDirection.Clockwise : SweepDirection.Counterclockwise, true);

                        myPathFigure.Segments.Add(myArcSegment);

                        PathGeometry myPathGeometry = new PathGeometry();
                        myPathGeometry.Figures.Add(myPathFigure);

                        System.Windows.Shapes.Path myPath = new System.Windows.Shapes.Path();

                        myPath.Style = _pathStyle;

                        myPath.Data = myPathGeometry;

                        canvas.Children.Add(myPath);
                    }
                    #endregion
                }
            }

            #endregion

            #region draw contours

            // Contours are drawn only in debug view; otherwise the canvas holds just the match
            // results.
            bool debugView = ((ShapeMatchTool)this.model).DebugView;

            if (debugView)
            {

                contourPoints = ((ShapeMatchTool)this.model).CONTOUR_POINTS;

                if (contourPoints != null && contourPoints.Length > 0)
                {
                    // Splits the flat contour point array into connected pieces, with SUBSAMPLING
                    // passed as the joining parameter, one polyline per piece.
                    List<System.Windows.Media.PointCollection> pointCollections = ContoursUtil.PointArrayToConnectedComponentList(contourPoints, ((ShapeMatchTool)this.Model).SUBSAMPLING);

                    foreach (System.Windows.Media.PointCollection pc in pointCollections)
                    {
                        Polyline contour = new Polyline();
                        contour.Style = _contoursStyle;

                        contour.Points = pc;

                        contour.MouseEnter += SelectLine;
                        contour.MouseLeave += UnselectLine;
                        contour.MouseLeftButtonUp += DeleteLine;
                        contour.MouseRightButtonUp += SplitLine;

                        canvas.Children.Add(contour);
                    }
                }

                // Removed components are drawn and removedLines is rebuilt only in pre-run mode;
                // outside it the list from the last pre-run redraw is kept.
                if (model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN)
                {
                    removedLines = new List<Polyline>();

                    foreach (System.Windows.Media.PointCollection pc in ((ShapeMatchTool)this.model).REMOVED_COMPONENTS)
                    {
                        Polyline contour = new Polyline();
                        contour.Style = _contoursDeletedStyle;

                        contour.Points = pc;

                        contour.MouseEnter += SelectLine;
                        contour.MouseLeave += UnselectLine;
                        contour.MouseLeftButtonUp += DeleteLine;
                        contour.MouseRightButtonUp += SplitLine;

                        removedLines.Add(contour);
                        canvas.Children.Add(contour);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Centres a 10 x 10 marker on the point and shows its coordinates truncated to integers:
        /// (12.7, 40.2) shows "[12,40]".
        /// </summary>
        private void DrawGraspingPoint(Point rotatedOrigin)
        {
            this.graspingPointEllipse.Width = 10;
            this.graspingPointEllipse.Height = 10;

            Canvas.SetTop(this.graspingPointEllipse, rotatedOrigin.Y - 5);
            Canvas.SetLeft(this.graspingPointEllipse, rotatedOrigin.X - 5);

            this.graspingPointToolTip.Content = "[" + (int)rotatedOrigin.X + "," + (int)rotatedOrigin.Y + "]";
        }

        /// <summary>
        /// In pre-run mode starts a drag by capturing the mouse, so later moves and the release
        /// reach the marker even when the pointer leaves it.
        /// </summary>
        private void GraspingPoint_MouseDown(object sender, MouseEventArgs mea)
        {
            if (model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN)
            {
                graspingPointEllipse.CaptureMouse();

                graspingPointToolTip.IsOpen = true;
                graspingPointToolTip.Placement = System.Windows.Controls.Primitives.PlacementMode.RelativePoint;

                Console.WriteLine("ARROW: BUTTON DOWN");
            }
        }

        /// <summary>
        /// Ends the drag: restores the normal look, releases capture, clamps and scales the release
        /// point, stores it as the model's capture point and calls ActivateROIEvent.
        /// </summary>
        private void GraspingPoint_MouseUp(object sender, MouseEventArgs mea)
        {
            if (model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN)
            {
                graspingPointEllipse.Style = _graspingPointStyle;
                graspingPointEllipse.Cursor = Cursors.Arrow;
                graspingPointEllipse.ReleaseMouseCapture();
                graspingPointToolTip.IsOpen = false;

                // GetPosition(null) gives the position relative to the root element, not the
                // canvas.
                System.Windows.Point point = mea.GetPosition(null);

                this.ContainmentTest(ref point);
                
                ((ShapeMatchTool)this.model).CAPTURE_POINT = point;
                this.ActivateROIEvent();
            }
        }

        /// <summary>
        /// While captured, moves the marker preview with the pointer; nothing is written to the
        /// model until the release.
        /// </summary>
        private void GraspingPoint_MouseMove(object sender, MouseEventArgs mea)
        {
            if (model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN)
            {
                if (graspingPointEllipse.IsMouseCaptured)
                {
                    System.Windows.Point point = mea.GetPosition(null);

                    this.ContainmentTest(ref point);

                    // The preview is drawn at the clamped and scaled point, the same value
                    // GraspingPoint_MouseUp stores. With a scaled adorner type, the dot is therefore
                    // drawn at the divided position.
                    this.DrawGraspingPoint(point);
                }
            }
        }

        /// <summary>
        /// Clamps the point into 0..CanvasWidth and 0..CanvasHeight, then divides it by the adorner
        /// scale. A point (800, 600) inside the bounds becomes (400, 300) for Mid and (200, 150)
        /// for Small, and is left as it is for other types.
        /// </summary>
        private void ContainmentTest(ref System.Windows.Point newOrigin)
        {
            if (newOrigin.X < 0)
                newOrigin.X = 0;
            if (newOrigin.Y < 0)
                newOrigin.Y = 0;

            if (newOrigin.X > Constants.CanvasWidth)
                newOrigin.X = Constants.CanvasWidth;
            if (newOrigin.Y > Constants.CanvasHeight)
                newOrigin.Y = Constants.CanvasHeight;

            switch (this._adornerType)
            {
                case (int)VaoConfig.VaoRoiInnerAdorners.Mid:
                    newOrigin.X = newOrigin.X / 2;
                    newOrigin.Y = newOrigin.Y / 2;
                    break;
                case (int)VaoConfig.VaoRoiInnerAdorners.Small:
                    newOrigin.X = newOrigin.X / 4;
                    newOrigin.Y = newOrigin.Y / 4;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Hover feedback for the marker, active only in pre-run mode.
        /// </summary>
        private void HandCursor(object sender, MouseEventArgs mea)
        {
            if (model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN)
            {
                graspingPointEllipse.Style = this._graspingPointSelectionStyle;
                graspingPointEllipse.Cursor = Cursors.Hand;
            }
        }

        private void ArrowCursor(object sender, MouseEventArgs mea)
        {
            if (model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN)
            {
                graspingPointEllipse.Style = this._graspingPointStyle;
                graspingPointEllipse.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// On hover in pre-run mode, turns a kept contour into its focused style and a removed one
        /// into its focused-removed style; DeleteLine and SplitLine rely on these focused styles to
        /// tell which kind was clicked.
        /// </summary>
        private void SelectLine(object sender, MouseEventArgs mea)
        {
            if (model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN)
            {
                Polyline contourSelected = (Polyline)sender;

                Console.WriteLine("LINE SELECTED!!!");

                if (contourSelected.Style.Equals(this._contoursStyle))
                {
                    contourSelected.Style = this._contoursSelectionStyle;
                }
                else if (contourSelected.Style.Equals(_contoursDeletedStyle))
                {
                    contourSelected.Style = _contoursDeletedSelectionStyle;
                }

                ((Polyline)sender).Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Reverses SelectLine when the pointer leaves; contours in other styles keep their style
        /// and only get the arrow cursor back.
        /// </summary>
        private void UnselectLine(object sender, MouseEventArgs mea)
        {
            if (model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN)
            {
                Polyline contourSelected = (Polyline)sender;

                Console.WriteLine("LINE UNSELECTED!!!");

                if (contourSelected.Style.Equals(this._contoursSelectionStyle))
                {
                    contourSelected.Style = this._contoursStyle;
                }
                else if (contourSelected.Style.Equals(this._contoursDeletedSelectionStyle))
                {
                    contourSelected.Style = this._contoursDeletedStyle;
                }
                ((Polyline)sender).Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Toggles a hovered contour: a focused kept one has its points added to REMOVED_COMPONENTS
        /// and a focused removed one has them removed, then ActivateROIEvent is called. The
        /// contour's own style is not changed here.
        /// </summary>
        private void DeleteLine(object sender, MouseButtonEventArgs mea)
        {
            if (model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN)
            {
                Console.WriteLine("LINE DELETED!!!");

                Polyline contourSelected = (Polyline)sender;

                // A contour in an unfocused style matches neither branch, yet ActivateROIEvent is
                // still called.
                if (contourSelected.Style.Equals(this._contoursSelectionStyle))
                {
                    ((ShapeMatchTool)this.model).REMOVED_COMPONENTS.Add(contourSelected.Points);
                }
                else if (contourSelected.Style.Equals(_contoursDeletedSelectionStyle))
                {
                    ((ShapeMatchTool)this.model).REMOVED_COMPONENTS.Remove(contourSelected.Points);
                }

                this.ActivateROIEvent();

                contourSelected.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Splits a kept, hovered contour at the click. Points are taken in order, and while each
        /// is far from the click (beyond SUBSAMPLING) it goes to the first new polyline. From the
        /// first point that is near, every later point goes to the second one, even if it goes far
        /// again. If the first point is already near, the first polyline stays empty.
        /// </summary>
        private void SplitLine(object sender, MouseButtonEventArgs mea)
        {
            // The cast runs before the mode check, so the sender must be a Polyline in every mode.
            Polyline contour = (Polyline)sender;

            if (model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN)
            {
                // Only a hovered kept contour is split; removed contours and unfocused ones are
                // ignored.
                if (contour.Style.Equals(_contoursSelectionStyle))
                {
                    Console.WriteLine("LINE SPLITTED!!!");

                    #region evaluate original canvas elements

                    Canvas canvas = result.Template.FindName("canvas", result) as Canvas;

                    canvas.Children.Remove(contour);

                    #endregion

                    // Removed lines are lifted off here and added back after the two new pieces,
                    // so they stay above them in drawing and hit-test order.
                    foreach (Polyline line in this.removedLines)
                    {
                        canvas.Children.Remove(line);
                    }

                    // Unlike the grasp-point handlers, the click is taken in canvas coordinates so
                    // it can be compared with the contour points.
                    System.Windows.Point point = mea.GetPosition(canvas);

                    Polyline newselectedContour = new Polyline();

                    newselectedContour.Style = this._contoursStyle;

                    newselectedContour.MouseEnter += SelectLine;
                    newselectedContour.MouseLeave += UnselectLine;
                    newselectedContour.MouseLeftButtonUp += DeleteLine;
                    newselectedContour.MouseRightButtonUp += SplitLine;

                    Polyline newContour = new Polyline();

                    newContour.Style = this._contoursStyle;

                    newContour.MouseEnter += SelectLine;
                    newContour.MouseLeave += UnselectLine;
                    newContour.MouseLeftButtonUp += DeleteLine;
                    newContour.MouseRightButtonUp += SplitLine;

                    // Set to false at the first point near the click and not set back, which
                    // creates the one-way split described above.
                    bool pointToSelected = true;

                    foreach (System.Windows.Point p in contour.Points)
                    {
                        if (!ContoursUtil.IsFar(p, point, ((ShapeMatchTool)this.Model).SUBSAMPLING))
                        {
                            pointToSelected = false;
                        }

                        if (pointToSelected)
                        {
                            newselectedContour.Points.Add(p);
                        }
                        else
                        {
                            newContour.Points.Add(p);
                        }
                    }

                    // The pieces exist only on the canvas; the model's contour points are
                    // unchanged, so the next redraw shows the contour whole again.
                    canvas.Children.Add(newselectedContour);
                    canvas.Children.Add(newContour);

                    foreach (Polyline line in this.removedLines)
                    {
                        canvas.Children.Add(line);
                    }

                    canvas.Cursor = Cursors.Arrow;

                    // Marks the right-button release as handled so it does not bubble further.
                    mea.Handled = true;
                }
            }
        }
    }
}
