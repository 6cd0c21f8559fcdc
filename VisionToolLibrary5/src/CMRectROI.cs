/*
 * Shows a contour-match result on a ROI. The stored contour points (PerMem) and the found ones
 * (PerTrov) are read from the ContourMatchTool on every refresh and drawn as two closed paths in
 * the result template. Visibility follows the ROI and the model's focus and debug view, and a path
 * stays hidden while its point array is null. The stored contour is filled in translucent cyan,
 * and the found one is outlined green when the model's result is true and red otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Drawing;
using Point = System.Drawing.Point;

namespace VisionToolLibrary5
{
    public class CMRectROI : ROI
    {
        Point[] PuntiMem;
        Point[] PuntiTrov;
        public CMRectROI()
        {
            // The shape is fixed and no background is drawn; only the second constructor lets the
            // caller choose rotation.
            _allowShapeChange = false;
            _drawBackground = false;
        }

        public CMRectROI(Boolean allowRotation)
        {
            _allowShapeChange = false;
            _drawBackground = false;
            _allowRotation = allowRotation;
        }

        protected override string GetResultTemplateName()
        {
            return "ContourMatchResultTemplateElnovex";
        }

        protected override void UpdateToolResults()
        {
            // Both arrays are reread on each call, so the drawing follows the model's latest
            // match.
            PuntiMem = ((ContourMatchTool)model).PerMem;
            PuntiTrov = ((ContourMatchTool)model).PerTrov;

            ControlTemplate ct = result.Template;

            Path path = ct.FindName("pathMem", result) as Path;
            Path pathTrov = ct.FindName("pathTrov", result) as Path;

            if (Visible)
            {
                if (!model.DebugView)
                {
                    if (model.HasFocus)
                    {
                        result.Visibility = Visibility.Visible;
                        path.Visibility = PuntiMem == null ? Visibility.Hidden : Visibility.Visible;
                        pathTrov.Visibility = PuntiTrov == null ? Visibility.Hidden : Visibility.Visible;
                    }
                    else
                    {
                        result.Visibility = Visibility.Hidden;
                        path.Visibility = Visibility.Hidden;
                        pathTrov.Visibility = Visibility.Hidden;
                    }
                }
                else
                {
                    result.Visibility = Visibility.Visible;
                    path.Visibility = PuntiMem == null ? Visibility.Hidden : Visibility.Visible;
                    pathTrov.Visibility = PuntiTrov == null ? Visibility.Hidden : Visibility.Visible;
                }

            }
            else
            {
                result.Visibility = Visibility.Hidden;
                path.Visibility = Visibility.Hidden;
                pathTrov.Visibility = Visibility.Hidden;
            }


            // The length check matters because GetPathGeometry reads points[0], which would throw
            // on an empty array.
            if ((PuntiMem != null) && (PuntiMem.Length > 0))
            {
                path.Data = GetPathGeometry(PuntiMem);
                path.Fill = System.Windows.Media.Brushes.Cyan;
                path.Opacity = 0.4;
            }

            if ((PuntiTrov != null) && (PuntiTrov.Length > 0))
            {
                pathTrov.Data = GetPathGeometry(PuntiTrov);
                pathTrov.Stroke = model.Result ? System.Windows.Media.Brushes.Green : System.Windows.Media.Brushes.Red;

            }
        }


        private PathGeometry GetPathGeometry(Point[] points)
        {
            // The first point opens the figure, the rest form one polyline, and the final true
            // closes it: points A, B, C, D draw A-B-C-D and back to A.
            return new PathGeometry(new PathFigure[] {
                    new PathFigure(WPFResourceLibrary.Shared.GDI2WPFLib.ConvertPointToWPFPoint(points[0]), 
                        new PolyLineSegment[] { ConvertPointsToPolyLineSegment(points,true) },
                        true)
                });
        }

        private PolyLineSegment ConvertPointsToPolyLineSegment(Point[] points, bool skipFirstPoint)
        {
            List<System.Windows.Point> convertedPoints = new List<System.Windows.Point>();
            foreach (Point point in points)
            {
                // The flag is cleared after the first pass, so exactly one leading point is
                // dropped; the segment is built with isStroked set to true.
                if (skipFirstPoint)
                {
                    skipFirstPoint = false;
                    continue;
                }

                convertedPoints.Add(WPFResourceLibrary.Shared.GDI2WPFLib.ConvertPointToWPFPoint(point));
            }

            return new PolyLineSegment(convertedPoints, true);

        }

        protected override Boolean IsValidModel(Tool model)
        {
            return model is ContourMatchTool;
        }
    }
}
