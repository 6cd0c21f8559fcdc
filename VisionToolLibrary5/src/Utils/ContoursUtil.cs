/*
 * Breaks ordered contour points into WPF PointCollection runs, with one overload taking
 * System.Drawing points and one taking WPF points; both use the same loop. Each walks the array
 * once, compares every point with the last point kept, and uses IsFar to decide where a run ends.
 * A run left with a single point is padded so that every run has at least two points.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace VisionToolLibrary5.Utils
{
    public class ContoursUtil
    {
        private const int sampling = 1;

        /// <summary>
        /// Splits an ordered contour point list into runs, starting a new run wherever consecutive
        /// points are far apart by IsFar. Null or empty input yields an empty list.
        /// </summary>
        public static List<PointCollection> PointArrayToConnectedComponentList(System.Drawing.Point[] pointArray,
                                                                               int subsampling)
        {
            List<PointCollection> componentList = new List<PointCollection>();
            int index = 0;
            if (pointArray != null && pointArray.Length > 0)
            {
                do
                {
                    PointCollection component = new PointCollection();
                    Point point = new Point(pointArray[index].X, pointArray[index].Y);
                    component.Add(point);
                    index++;
                    // The inner loop stops at the first far point without consuming it, so that
                    // point starts the next run. Example with subsampling 1: (0,0), (2,0), (10,0)
                    // give the runs [(0,0),(2,0)] and [(10,0),(10,1)].
                    for (; index <= pointArray.Length - 1; index++)
                    {
                        Point point2 = new Point(pointArray[index].X, pointArray[index].Y);
                        if (IsFar(point, point2, subsampling))
                            break;
                        component.Add(point2);
                        point = point2;
                    }
                    // A one-point run gets a second point one unit below it, at Y+1, so that no
                    // collection holds fewer than two points.
                    if (component.Count == 1)
                    {
                        component.Add(new Point(point.X, point.Y + 1));
                    }
                    componentList.Add(component);
                } while (index <= pointArray.Length - 1);
            }
            return componentList;
        }

        public static List<PointCollection> PointArrayToConnectedComponentList(Point[] pointArray, int subsampling)
        {
            List<PointCollection> componentList = new List<PointCollection>();
            int index = 0;
            if (pointArray != null && pointArray.Length > 0)
            {
                do
                {
                    PointCollection component = new PointCollection();
                    Point point = pointArray[index];
                    component.Add(point);
                    index++;
                    // Same loop as the overload above, but WPF points are used directly with no
                    // integer-to-double conversion.
                    for (; index <= pointArray.Length - 1; index++)
                    {
                        Point point2 = pointArray[index];
                        if (IsFar(point, point2, subsampling))
                            break;
                        component.Add(point2);
                        point = point2;
                    }
                    if (component.Count == 1)
                    {
                        component.Add(new Point(point.X, point.Y + 1));
                    }
                    componentList.Add(component);
                } while (index <= pointArray.Length - 1);
            }
            return componentList;
        }

        /// <summary>
        /// Returns true when the points are far apart. Example: subsampling 1
        /// gives a threshold of 3, so points 4 apart count as a break.
        /// </summary>
        public static bool IsFar(Point p1, Point p2, int subsampling)
        {
            // Uses the Euclidean distance with a strict greater-than, so points exactly at the
            // threshold stay in the same run. Subsampling 0 gives a threshold of 1.5.
            return (Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y)) >
                    (1 + subsampling) * 1.5);
        }
    }
}
