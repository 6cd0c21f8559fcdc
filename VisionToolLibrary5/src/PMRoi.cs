/*
 * Draws the outcome of a pattern-match run onto a canvas inside this ROI's result template and
 * lets the user edit the found contours with the mouse. UpdateToolResults copies results, features
 * and contour points from the PatternMatch model, clears the canvas and rebuilds it: one box per
 * match, an axis cross at the first match, contour polylines in debug view and small feature
 * markers. The contour polylines carry hover and click handlers that act only in pre-run mode.
 * Each handler reads a line's state from which of the styles loaded in the constructor it
 * currently has. Left-click edits the model's removed-components list; right-click splits a line.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using WPFResourceLibrary;
using System.Windows.Media;
using System.Windows.Input;
using WPFResourceLibrary.Shared;
using VisionToolLibrary5.Utils;

namespace VisionToolLibrary5
{
    /// <summary>
    /// Definition of the ROI component of the tool.
    /// </summary>
    public class PMRoi : ROI
    {
        /// <summary>
        /// Copies of the model's arrays, refreshed at the start of every UpdateToolResults; a null
        /// array leaves that part out of the drawing.
        /// </summary>
        private PatternMatch.MatchResult[] matchResults;
        private PatternMatch.Feature[] features;
        private System.Drawing.Point[] contourPoints;
        private System.Drawing.Point[] templateContourPoints;
        private List<Polyline> removedLines = new List<Polyline>();
        private Style _arrowStyle;
        private Style _pathStyle;
        /// <summary>
        /// The four contour styles encode a polyline's state: found, deleted, and each of those
        /// while under the mouse. The handlers move a line between them by comparing its Style with
        /// these exact fields, so they ignore a line styled any other way.
        /// </summary>
        private Style _contoursStyle;
        private Style _contoursSelectionStyle;
        private Style _contoursDeletedStyle;
        private Style _contoursDeletedSelectionStyle;

        public PMRoi ()
            : base()
        {
            _allowRotation = false;
            // The result overlay spans the whole tool canvas, so match and feature coordinates,
            // applied directly as Canvas.Left and Canvas.Top, land inside it.
            result.Height = ToolContainer.CANVAS_HEIGHT;
            result.Width = ToolContainer.CANVAS_WIDTH;

            // Styles are read once here; because of the as cast, a key missing from the
            // application resources leaves the field null.
            _arrowStyle = Application.Current.Resources["PatternMatchArrowStyle"] as System.Windows.Style;
            _pathStyle =  Application.Current.Resources["PatternMatchArcStyle"] as System.Windows.Style;
            _contoursStyle =  Application.Current.Resources["PatternMatchContoursFoundStyle"] as System.Windows.Style;
            _contoursDeletedStyle = Application.Current.Resources["PatternMatchContoursDeletedStyle"] as System.Windows.Style;
            _contoursSelectionStyle =  Application.Current.Resources["PatternMatchFocusedContoursFoundStyle"] as System.Windows.Style;
            _contoursDeletedSelectionStyle = Application.Current.Resources["PatternMatchFocusedContoursDeletedStyle"] as System.Windows.Style;
        }

        /// <summary>
        /// Return the tool result template name.
        /// Define what is showed when the tool has ended its execution.
        /// </summary>
        /// <returns>Resource name for the result template of the tool.</returns>
        protected override string GetResultTemplateName()
        {
            return "PatternMatchResultTemplate";
        }

        /// <summary>
        /// This method is invoked when the tool status is updated.
        /// </summary>
        protected override void UpdateToolResults()
        {
            // The editable inner ROI shows only when this ROI is visible and the model is in
            // pre-run mode; in run mode only the drawn results appear.
            InternalROI.Visible = this.Visible && model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN;

            matchResults = ((PatternMatch)model).Results;
            contourPoints = ((PatternMatch)model).CONTOUR_POINTS;
            templateContourPoints = ((PatternMatch)model).TEMPLATE_CONTOUR_POINTS;
            features = ((PatternMatch)model).Features;
            Canvas canvas = result.Template.FindName("canvas", result) as Canvas;
            // The canvas is rebuilt from nothing on each call. Shapes and handlers attached by the
            // previous call, including split pieces made by SplitLine, are dropped here.
            canvas.Children.Clear();

            //update result visibility
            if (this.Visible == true)
            {
                // With debug view off, results appear only while the model has focus; debug view
                // forces them visible.
                if (this.model.DebugView == false)
                {
                    if (model.HasFocus)
                    {
                        canvas.Visibility = System.Windows.Visibility.Visible;
                        result.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        canvas.Visibility = System.Windows.Visibility.Hidden;
                        result.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
                else
                {
                    //Debug view is on
                    canvas.Visibility = System.Windows.Visibility.Visible;
                    result.Visibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                // Only result is hidden here; canvas keeps its earlier visibility, which has no
                // visible effect because canvas lies inside result's template.
                result.Visibility = System.Windows.Visibility.Hidden;
            }

            if (matchResults != null)
            {
                foreach (PatternMatch.MatchResult match in matchResults)
                {
                    // Each match box has the ROI's current size, with its top-left corner at the
                    // match position.
                    Rectangle rectangle_output = new Rectangle();
                    rectangle_output.Width = this.InternalROI.CurrentSize.Width;
                    rectangle_output.Height = this.InternalROI.CurrentSize.Height;

                    Canvas.SetLeft(rectangle_output, match.x);
                    Canvas.SetTop(rectangle_output, match.y);

                    // The box rotates by alpha degrees about its own top-left corner, which is the
                    // RenderTransform default and the same pivot the axis drawing below uses; a
                    // zero angle needs no transform.
                    if (match.alpha != 0)
                    {
                        rectangle_output.RenderTransform = new RotateTransform(match.alpha);
                    }
                    // The model's integer result picks one style for every box: 0 draws them all
                    // with the normal style, any other value with the bad-result style.
                    if (this.model.IntResult == 0)
                    {
                        rectangle_output.Style = Application.Current.Resources["SVEPatternMatchResultStyle"] as System.Windows.Style;
                    }
                    else
                    {
                        rectangle_output.Style = Application.Current.Resources["SVEPatternMatchBadResultStyle"] as System.Windows.Style;
                    }

                    canvas.Children.Add(rectangle_output);

                }

                if (matchResults.Length > 0)
                {
                    // The centre of the first match box is rotated about the box's top-left corner
                    // to find where the rotated box's centre lies. Example: a match at (100,50)
                    // with a 40x20 ROI and alpha 90 gives rotationStart (120,60). Turning the
                    // offset (20,10) by 90 degrees clockwise on screen gives (-10,20), so
                    // rotationEnd is (90,70).
                    double rotation = matchResults[0].alpha;
                    RotateTransform rt = new RotateTransform(rotation, matchResults[0].x, matchResults[0].y);
                    Point rotationStart = new Point(matchResults[0].x + this.InternalROI.CurrentSize.Width / 2, matchResults[0].y + this.InternalROI.CurrentSize.Height / 2);
                    Point rotationEnd = rt.Transform(rotationStart);

                    Arrow arrow = new Arrow();
                    // A fixed 100-pixel cross, one horizontal and one vertical arrow, is centred
                    // on the rotated centre whatever the angle.
                    arrow.X1 = rotationEnd.X - 50;
                    arrow.Y1 = rotationEnd.Y;
                    arrow.X2 = rotationEnd.X + 50;
                    arrow.Y2 = rotationEnd.Y;
                    arrow.Style = _arrowStyle;
                    canvas.Children.Add(arrow);

                    Arrow arrow2 = new Arrow();
                    arrow2.X1 = rotationEnd.X;
                    arrow2.Y1 = rotationEnd.Y + 50;
                    arrow2.X2 = rotationEnd.X;
                    arrow2.Y2 = rotationEnd.Y - 50;
                    arrow2.Style = _arrowStyle;
                    canvas.Children.Add(arrow2);

                    // Only in run mode and with a nonzero angle, two dashed 50-pixel arrows and an
                    // arc show the rotated axes. Each end point is an offset from the unrotated
                    // centre, turned with the same transform as rotationStart, so each arrow runs
                    // from the rotated centre along a rotated axis. In the example above, horizEnd
                    // (170,60) becomes (90,120), 50 pixels straight down from (90,70).
                    if (rotation != 0 && model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_RUN)
                    {
                        // One dash pattern, 5 on and 3 off in units of stroke thickness, is shared
                        // by both dashed arrows.
                        DoubleCollection dashed = new DoubleCollection(2);
                        dashed.Add(5);
                        dashed.Add(3);

                        Arrow arrow3 = new Arrow();
                        arrow3.X1 = rotationEnd.X;
                        arrow3.Y1 = rotationEnd.Y;

                        Point horizEnd = new Point(rotationStart.X + 50, rotationStart.Y);
                        Point horizEndRot = rt.Transform(horizEnd);

                        arrow3.X2 = horizEndRot.X;
                        arrow3.Y2 = horizEndRot.Y;
                        arrow3.StrokeDashArray = dashed;
                        arrow3.Style = _arrowStyle;
                        canvas.Children.Add(arrow3);

                        Arrow arrow4 = new Arrow();
                        arrow4.X1 = rotationEnd.X;
                        arrow4.Y1 = rotationEnd.Y;

                        Point vertEnd = new Point(rotationStart.X, rotationStart.Y - 50);
                        Point vertEndRot = rt.Transform(vertEnd);

                        arrow4.X2 = vertEndRot.X;
                        arrow4.Y2 = vertEndRot.Y;
                        arrow4.StrokeDashArray = dashed;
                        arrow4.Style = _arrowStyle;
                        canvas.Children.Add(arrow4);

                        //Semicircle
                        Point arcStart = new Point(rotationEnd.X, rotationEnd.Y - 25);
                        // The arc starts 25 pixels above the rotated centre and ends at that point
                        // turned by the angle about the centre, so both ends lie on a circle of
                        // radius 25. For alpha 30 the end is about (X+12.5, Y-21.7).
                        RotateTransform rotationTransform = new RotateTransform(rotation, rotationEnd.X, rotationEnd.Y);
                        Point arcEnd = rotationTransform.Transform(arcStart);

                        PathFigure pathFigure = new PathFigure();
                        pathFigure.StartPoint = arcStart;
                        // Positive angles turn clockwise on screen, so the sweep follows the sign
                        // of the angle; with the large-arc flag false the arc spans at most half a
                        // circle.
                        SweepDirection sw = (rotation > 0) ? SweepDirection.Clockwise : SweepDirection.Counterclockwise;
                        ArcSegment arc = new ArcSegment(arcEnd, new Size(25, 25), 0, false, sw, true);
                        pathFigure.Segments.Add(arc);
                        PathGeometry pathGeometry = new PathGeometry();
                        pathGeometry.Figures.Add(pathFigure);
                        Path path = new Path();
                        path.Style = _pathStyle;
                        path.Data = pathGeometry;
                        
                        canvas.Children.Add(path);
                    }
                }
            }

            // Both timers count milliseconds within the current minute, and their differences are
            // only printed to the console.
            var startMs = DateTime.Now.Millisecond + (DateTime.Now.Second * 1000);

            // Contours are drawn only in debug view and only when the model has points.
            // ContoursUtil groups the points into one PointCollection per polyline, using the
            // model's SUBSAMPLING.
            if (((PatternMatch)this.Model).DebugView && contourPoints != null && contourPoints.Length > 0)
            {
                var contoursStart = DateTime.Now.Second * 1000 + DateTime.Now.Millisecond;

                foreach (PointCollection pc in ContoursUtil.PointArrayToConnectedComponentList(contourPoints, ((PatternMatch)this.Model).SUBSAMPLING))
                {
                    // Each polyline gets the same handlers as the pieces of a split line, so it
                    // can be selected, deleted and split in pre-run mode.
                    Polyline polyline = new Polyline();
                    polyline.Style = _contoursStyle;
                    polyline.Points = pc;
                    polyline.MouseEnter += new MouseEventHandler(SelectLine);
                    polyline.MouseLeave += new MouseEventHandler(UnselectLine);
                    polyline.MouseLeftButtonUp += new MouseButtonEventHandler(this.DeleteLine);
                    polyline.MouseRightButtonUp += new MouseButtonEventHandler(this.SplitLine);
                    canvas.Children.Add(polyline);
                }

                var contoursEnd = DateTime.Now.Second * 1000 + DateTime.Now.Millisecond;
                System.Console.WriteLine("tempo" + (contoursEnd - contoursStart));
            }

            var endMs = DateTime.Now.Millisecond + (DateTime.Now.Second * 1000);
            System.Console.WriteLine("elapsed time " + (endMs - startMs));

            if (features != null)
            {
                int i = 0;
                foreach (PatternMatch.Feature feature in features)
                {
                    Rectangle rectangle_output = new Rectangle();

                    // Each feature gets a 3x3 marker centred on its point: a feature at (40,40)
                    // gets its top-left corner at (38.5,38.5).
                    rectangle_output.Width = 3;
                    rectangle_output.Height = 3;

                    Canvas.SetLeft(rectangle_output, feature.x - rectangle_output.Width / 2);
                    Canvas.SetTop(rectangle_output, feature.y - rectangle_output.Height / 2);

                    rectangle_output.Style = Application.Current.Resources["PatternMatchFirstTenCornerResultStyleElnovex"] as System.Windows.Style;
                    canvas.Children.Add(rectangle_output);
                    i += 1;
                }
            }
        }
       
        /// <summary>
        /// On mouse enter, and only in pre-run mode, a found line takes the focused-found style and
        /// a deleted line takes the focused-deleted style, and the cursor becomes a hand.
        /// DeleteLine and SplitLine check for these focused styles, so a click acts only on the
        /// line under the mouse.
        /// </summary>
        private void SelectLine(object sender, MouseEventArgs mea)
        {
            if(model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN){
                Polyline poly = (Polyline)sender;
                Console.WriteLine("LINE SELECTED!!!");
                if (poly.Style.Equals(_contoursStyle))
                {
                    poly.Style = _contoursSelectionStyle;
                }
                else if (poly.Style.Equals(_contoursDeletedStyle))
                {
                    poly.Style = _contoursDeletedSelectionStyle;
                }
                ((Polyline)sender).Cursor = System.Windows.Input.Cursors.Hand;
            }
        }

        /// <summary>
        /// On mouse leave, in pre-run mode, this reverses SelectLine: each focused style goes back
        /// to its plain one and the cursor returns to the arrow.
        /// </summary>
        private void UnselectLine(object sender, MouseEventArgs mea)
        {
            if (model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN)
            {
                Polyline poly = (Polyline)sender;
                Console.WriteLine("LINE UNSELECTED!!!");
                if (poly.Style.Equals(_contoursSelectionStyle))
                {
                    poly.Style = _contoursStyle;
                }
                else if (poly.Style.Equals(_contoursDeletedSelectionStyle))
                {
                    poly.Style = _contoursDeletedStyle;
                }
                ((Polyline)sender).Cursor = System.Windows.Input.Cursors.Arrow;
            }
        }

        /// <summary>
        /// Handles a left click in pre-run mode. A hovered found line has its PointCollection added
        /// to the model's REMOVED_COMPONENTS, and a hovered deleted line has it taken out again,
        /// matched by List.Remove's default equality. The list is shared by reference with the
        /// model, so PatternMatch sees the change at once. The line's own style is not changed
        /// here.
        /// </summary>
        private void DeleteLine(object sender, MouseButtonEventArgs mea)
        {
            if (model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN)
            {
                Console.WriteLine("LINE DELETED!!!");
                Polyline poly = (Polyline)sender;
                if (poly.Style.Equals(_contoursSelectionStyle))
                {
                    ((PatternMatch)Model).REMOVED_COMPONENTS.Add(poly.Points);
                }
                else if (poly.Style.Equals(_contoursDeletedSelectionStyle))
                {
                    ((PatternMatch)Model).REMOVED_COMPONENTS.Remove(poly.Points);
                }
                // The ROI event is raised after every pre-run click, whether or not the list
                // changed.
                ActivateROIEvent();
                ((Polyline)sender).Cursor = System.Windows.Input.Cursors.Arrow;
            }
        }

        /// <summary>
        /// A right click in pre-run mode on a hovered found line replaces it with two new polylines
        /// cut at the click. Deleted lines cannot be split.
        /// </summary>
        private void SplitLine(object sender, MouseButtonEventArgs mea)
        {
            Polyline poly = (Polyline)sender;
            if (model.PreRunMode == (int)ROI.ROI_PRERUN_MODE.ROI_MODE_PRERUN && poly.Style.Equals(_contoursSelectionStyle))
            {
                Console.WriteLine("LINE SPLITTED!!!");

                Canvas canvas = result.Template.FindName("canvas", result) as Canvas;
                // Once off the canvas, the clicked line no longer receives mouse events.
                canvas.Children.Remove(((Polyline)sender));
                // Lines in removedLines are taken off now and added back after the two pieces,
                // which keeps them above the pieces in drawing order.
                foreach (Polyline line in removedLines)
                {
                    canvas.Children.Remove(line);
                }
                // The click is measured in canvas coordinates, the same space the polyline points
                // use.
                Point clickPoint = mea.GetPosition(canvas);

                Polyline poly1 = new Polyline();
                poly1.Style = _contoursStyle;
                poly1.MouseEnter += new MouseEventHandler(SelectLine);
                poly1.MouseLeave += new MouseEventHandler(UnselectLine);
                poly1.MouseLeftButtonUp += new MouseButtonEventHandler(this.DeleteLine);
                poly1.MouseRightButtonUp += new MouseButtonEventHandler(this.SplitLine);
                Polyline poly2 = new Polyline();
                poly2.Style = _contoursStyle;
                poly2.MouseEnter += new MouseEventHandler(SelectLine);
                poly2.MouseLeave += new MouseEventHandler(UnselectLine);
                poly2.MouseLeftButtonUp += new MouseButtonEventHandler(this.DeleteLine);
                poly2.MouseRightButtonUp += new MouseButtonEventHandler(this.SplitLine);
                bool firstTime = true;
               
                // The first piece collects points only while each point is still far from the click.
                // From the first point that is near, every later point goes to the second piece.
                foreach (Point p in poly.Points)
                {
                    // Example: for points p0 to p5, where p3 is the first point near the click,
                    // the pieces are p0 to p2 and p3 to p5. If no point is near, the second piece
                    // stays empty; if p0 is near, the first piece does.
                    if (!ContoursUtil.IsFar(p, clickPoint, ((PatternMatch)this.Model).SUBSAMPLING))
                        firstTime = false;

                    if (firstTime)
                    {
                        poly1.Points.Add(p);
                    }
                    else
                    {
                        poly2.Points.Add(p);
                    }
                }

                // Both pieces start in the plain found style and carry the same four handlers as
                // the original, so each can be hovered, deleted or split again.
                canvas.Children.Add(poly1);
                canvas.Children.Add(poly2);
             
                foreach (Polyline line in removedLines)
                {
                    canvas.Children.Add(line);
                }
                canvas.Cursor = System.Windows.Input.Cursors.Arrow;
                // Marking the event handled stops the right-button-up event from bubbling on to
                // parent elements.
                mea.Handled = true;
            }
        }
    }
}
