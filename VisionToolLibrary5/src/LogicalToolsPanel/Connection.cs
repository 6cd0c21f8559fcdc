/*
 * Represents one link between two named panel items, drawn as a WPF Line from a source point to a
 * sink point. Callers take the line from GetVisuals to place it on a surface, move its ends with
 * UpdateStartPoint and UpdateEndPoint, and recolor it through Focus. Source and Sink are stored
 * names only and are not kept in step with the line's coordinates.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using WPFResourceLibrary.Shared;


namespace VisionToolLibrary5.LogicalToolsPanel
{
    public class Connection
    {
        private Line path;
        private string source;
        private string sink;
        private bool focused = false;

        public string Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
            }
        }

        public string Sink
        {
            get
            {
                return sink;
            }
            set
            {
                sink = value;
            }
        }

        /// <summary>
        /// Setting true paints the line dark blue. Setting false returns it to the light steel blue
        /// that GetLine applies.
        /// </summary>
        public bool Focus
        {
            get
            {
                return focused;
            }
            set
            {
                focused = value;
                if (focused)
                {
                    path.Stroke = Brushes.DarkBlue;
                }
                else
                {
                    path.Stroke = Brushes.LightSteelBlue;
                }
            }
        }


        public Connection(double sourceX, double sourceY, double sinkX, double sinkY, string source, string sink)
        {
            path = GetLine();
            path.X1 = sourceX;
            path.Y1 = sourceY;
            path.Name = source;
            path.X2 = sinkX;
            path.Y2 = sinkY;
            Source = source;
            Sink = sink;
        }

        public void UpdateStartPoint(Point point)
        {
            path.X1 = point.X;
            path.Y1 = point.Y;
        }

        public void UpdateEndPoint(Point point)
        {
            path.X2 = point.X;
            path.Y2 = point.Y;
        }
        
        /// <summary>
        /// Returns a new one-element list on each call, but the Line inside is always the same
        /// instance. Later moves and focus changes therefore show on whatever surface the line was
        /// added to.
        /// </summary>
        public IList<UIElement> GetVisuals()
        {
            List<UIElement> list = new List<UIElement>(1);
            list.Add(path);
            return list;
        }

        #region Helper Methods

        /// <summary>
        /// Creates the line with a 2-unit light steel blue stroke. Its end coordinates are filled
        /// in by the constructor.
        /// </summary>
        private Line GetLine()
        {
            Line l = new Line();
            l.Stroke = Brushes.LightSteelBlue;
            l.HorizontalAlignment = HorizontalAlignment.Left;
            l.VerticalAlignment = VerticalAlignment.Center;
            l.StrokeThickness = 2;

            return l;
        }              
        #endregion
    }
}
