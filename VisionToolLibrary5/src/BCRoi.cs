/*
 * Draws barcode results onto a ROI's result template. Each time the tool results are refreshed,
 * the canvas is emptied and the result's visibility is set from the ROI's own visibility, the
 * model's focus and its debug view. Then, for every code the BarcodeTool reports, it draws a
 * polygon through that code's four corners with a numbered square at its centre. The model is cast
 * to BarcodeTool on every read, and the corner list is read in groups of four, one group per found
 * code.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace VisionToolLibrary5
{
    public class BCRoi : ROI
    {
        public BCRoi()
        {
        }

        public BCRoi(Boolean allowRotation)
        {
            _allowRotation = true;
            _drawBackground = false;
        }
        
        /// <summary>
        /// Names the resource template in which UpdateToolResults looks up a child called canvas.
        /// </summary>
        protected override String GetResultTemplateName()
        {
            return "DataMatrixResultTemplate";
        }

        protected override void UpdateToolResults()
        {
            Canvas canvas = result.Template.FindName("canvas", result) as Canvas;
            // Children are removed first so each refresh redraws all markers from scratch instead
            // of stacking them on top of the previous ones.
            canvas.Children.Clear();

            if (Visible)
            {
                // Outside debug view the result is shown only while the model has focus; in debug
                // view it is shown regardless of focus.
                if (!model.DebugView)
                {
                    if (model.HasFocus)
                    {
                        result.Visibility = Visibility.Visible;
                        canvas.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        result.Visibility = Visibility.Hidden;
                        canvas.Visibility = Visibility.Hidden;
                    }
                }
                else
                {
                    result.Visibility = Visibility.Visible;
                    canvas.Visibility = Visibility.Visible;
                }
            }
            else
            {
                result.Visibility = Visibility.Hidden;
            }
        
            if (((BarcodeTool)model).CORNERS != null)
            {
                // CORNERS holds four consecutive points per found code, so code i uses indexes 4i
                // to 4i+3. For i = 2 that is entries 8 through 11, labelled 3. The loop needs at
                // least 4 × BC_FOUND entries.
                for (int i = 0; i < ((BarcodeTool)model).BC_FOUND; i++)
                {
                    Polygon p = new Polygon();
                    PointCollection pc = new PointCollection();

                    pc.Add(new System.Windows.Point(((BarcodeTool)model).CORNERS[4 * i].X, ((BarcodeTool)model).CORNERS[4 * i].Y));
                    pc.Add(new System.Windows.Point(((BarcodeTool)model).CORNERS[4 * i + 1].X, ((BarcodeTool)model).CORNERS[4 * i + 1].Y));
                    pc.Add(new System.Windows.Point(((BarcodeTool)model).CORNERS[4 * i + 2].X, ((BarcodeTool)model).CORNERS[4 * i + 2].Y));
                    pc.Add(new System.Windows.Point(((BarcodeTool)model).CORNERS[4 * i + 3].X, ((BarcodeTool)model).CORNERS[4 * i + 3].Y));

                    p.Points = pc;
                    p.Style = Application.Current.Resources["DataMatrixResultPolygonStyleElnovex"] as Style;

                    {
                        canvas.Children.Add(p);

                        //Calcolo area per centraggio numero
                        double minX = Double.MaxValue;
                        double maxX = Double.MinValue;
                        double minY = Double.MaxValue;
                        double maxY = Double.MinValue;

                        foreach (System.Windows.Point point in pc)
                        {
                            if (point.X < minX)
                                minX = point.X;
                            if (point.X > maxX)
                                maxX = point.X;
                            if (point.Y < minY)
                                minY = point.Y;
                            if (point.Y > maxY)
                                maxY = point.Y;
                        }

                        // This is the centre of the bounding box minus half the 30-pixel square,
                        // so the label box sits centred on the code: with minX 100 and maxX 160
                        // the centre is 130 and the left edge is 115.
                        double xTbLeft = (minX + (maxX - minX) / 2) - 15;
                        double yTbTop = (minY + (maxY - minY) / 2) - 15;

                        // Disegno quadrato in cui viene messo il numero
                        Rectangle rPosition = new Rectangle();
                        rPosition.Width = 30;
                        rPosition.Height = 30;
                        Canvas.SetLeft(rPosition, xTbLeft);
                        Canvas.SetTop(rPosition, yTbTop);
                        rPosition.Style = Application.Current.Resources["DataMatrixResultRectStyleElnovex"] as Style;
                        canvas.Children.Add(rPosition);

                        TextBlock tb = new TextBlock();
                        tb.Width = 30;
                        tb.Height = 30;
                        // Labels are 1-based and follow the order of the corner groups.
                        tb.Text = "" + (i + 1);
                        Canvas.SetLeft(tb, xTbLeft);
                        Canvas.SetTop(tb, yTbTop);
                        tb.Style = Application.Current.Resources["DataMatrixResultValueStyleElnovex"] as Style;
                        canvas.Children.Add(tb);
                    }
                }
            }

        }
    }
}
