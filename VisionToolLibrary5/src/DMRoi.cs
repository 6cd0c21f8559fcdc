/*
 * Draws the Data Matrix tool's results on the canvas inside the result template. Each call clears
 * that canvas and sets the visibility of result and canvas from three things: the ROI's own
 * visibility, the model's debug view and the model's focus. It then draws, for every found code,
 * the outline through its four corners and a small square holding the code's one-based number at
 * the outline's bounding-box centre. The ROI is built without rotation and without background
 * drawing. Its model must be a DataMatrixTool, because corners and counts are read from it through
 * a cast.
 */
using System;
using System.Windows.Controls;
using WPFResourceLibrary.Shared;
using System.Windows;

using System.Windows.Media;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Shapes;

namespace VisionToolLibrary5
{
    public class DMRoi : ROI
    {
        public DMRoi() 
        {
          
            _allowRotation = false;
            _drawBackground = false;
        }
        public DMRoi(bool allowRotation):this() { _allowRotation = false; }

        protected override String GetResultTemplateName()
        {
            // This name selects the result template, and UpdateToolResults expects that template
            // to contain a Canvas named canvas.
            return "DataMatrixResultTemplate";
        }

        protected override void UpdateToolResults()
        {
            // FindName searches the applied template of result. If no element of that name exists,
            // or it is not a Canvas, cnv is null and the next line throws.
            Canvas cnv = result.Template.FindName("canvas", result) as Canvas;
            // Shapes from the previous call are removed first, so every call redraws the whole set
            // and no stale outline stays when fewer codes are found.
            cnv.Children.Clear();

            if (this.Visible == true)
            {
                // Outside debug view the results show only while the tool has focus. In debug view
                // they are always shown, together with the canvas.
                if (this.model.DebugView == false)
                {
                    if (this.model.HasFocus)
                    {
                        result.Visibility = System.Windows.Visibility.Visible;
                        cnv.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        result.Visibility = System.Windows.Visibility.Hidden;
                        cnv.Visibility = System.Windows.Visibility.Hidden;
                    }
                }
                else
                {
                    cnv.Visibility = System.Windows.Visibility.Visible;
                    result.Visibility = System.Windows.Visibility.Visible;                   
                }
            }
            else
            {
                // When the ROI is hidden, only result is hidden; the canvas keeps its last
                // visibility, and the shapes below are still rebuilt.
                result.Visibility = System.Windows.Visibility.Hidden;
            }
            // CORNERS is a flat array with four points per code, code i at indices 4i to 4i+3, so
            // it must hold at least 4 × DM_FOUND points; a DM_FOUND of zero draws nothing.
            if (((DataMatrixTool)this.model).CORNERS != null)
            {
                for (int i = 0; i < ((DataMatrixTool)this.model).DM_FOUND; i ++)
                {
                    Polygon p = new Polygon();
                    PointCollection pc = new PointCollection();
                    pc.Add(new System.Windows.Point(((DataMatrixTool)this.model).CORNERS[4 * i].X, ((DataMatrixTool)this.model).CORNERS[4 * i].Y));
                    pc.Add(new System.Windows.Point(((DataMatrixTool)this.model).CORNERS[4 * i + 1].X, ((DataMatrixTool)this.model).CORNERS[4 * i + 1].Y));
                    pc.Add(new System.Windows.Point(((DataMatrixTool)this.model).CORNERS[4 * i + 2].X, ((DataMatrixTool)this.model).CORNERS[4 * i + 2].Y));
                    pc.Add(new System.Windows.Point(((DataMatrixTool)this.model).CORNERS[4 * i + 3].X, ((DataMatrixTool)this.model).CORNERS[4 * i + 3].Y));
                    p.Points = pc;

                    p.Style = Application.Current.Resources["DataMatrixResultPolygonStyleElnovex"] as Style;
                    cnv.Children.Add(p);

                    // The label is placed from the bounding box of the four corners, which also
                    // works when the outline is rotated.
                    double minX = double.MaxValue;
                    double maxX = double.MinValue;
                    double minY = double.MaxValue;
                    double maxY = double.MinValue;

                    foreach (System.Windows.Point point in pc)
                    {
                        if (point.X < minX)
                        {
                            minX = point.X;
                        }
                        if (point.X > maxX)
                        {
                            maxX = point.X;
                        }
                        if (point.Y < minY)
                        {
                            minY = point.Y;
                        }
                        if (point.Y > maxY)
                        {
                            maxY = point.Y;
                        }
                    }
                    // Subtracting 15, half the 30-pixel label size, centres the square on the box:
                    // corners (10,20), (50,20), (50,60), (10,60) give centre (30,40) and top-left
                    // (15,25).
                    double xPos = (minX + (maxX - minX) / 2) - 15;
                    double yPos = (minY + (maxY - minY) / 2) - 15;
                    System.Windows.Shapes.Rectangle r = new System.Windows.Shapes.Rectangle();
                    r.Width = 30;
                    r.Height = 30;
                    Canvas.SetLeft(r, xPos);
                    Canvas.SetTop(r, yPos);
                    r.Style = Application.Current.Resources["DataMatrixResultRectStyleElnovex"] as Style;
                    cnv.Children.Add(r);
                    TextBlock t = new TextBlock();
                    t.Width = 30;
                    t.Height = 30;
                    // Labels are one-based, so the first code in CORNERS shows 1.
                    t.Text = (i + 1)+"";
                    Canvas.SetLeft(t, xPos);
                    Canvas.SetTop(t, yPos);
                    t.Style = Application.Current.Resources["DataMatrixResultValueStyleElnovex"] as Style;
                    cnv.Children.Add(t);
                }                
            }
        }
    }
}
