/*
 * Keeps track of the connection lines drawn between output-panel elements, filing each Connection
 * under its source element's Name in one dictionary and under its sink element's Name in the
 * other. AddConnection anchors the line from the middle of the source's right edge to the middle
 * of the sink's left edge, hooks the elements' move and focus events, and returns the line's
 * visuals for the caller to place on a canvas. The removal methods likewise return visuals for the
 * caller to take off the canvas. Move events re-anchor the matching line ends, and sink focus
 * changes switch Focus on every line ending at that sink.
 */
using System.Collections.Generic;
using System.Windows;
using VisionToolLibrary5.Adorners;

namespace VisionToolLibrary5.LogicalToolsPanel
{
    public class Connectors
    {
        /// <summary>
        /// Keys are element Names, so two elements that share a Name also share one list. The 255
        /// is only an initial capacity.
        /// </summary>
        private Dictionary<string, List<Connection>> sourceList = new Dictionary<string, List<Connection>>(255);
        private Dictionary<string, List<Connection>> sinkList = new Dictionary<string, List<Connection>>(255);

        public IList<System.Windows.UIElement> AddConnection(OutputPanelUIElementBase source, OutputPanelUIElementBase sink)
        {
            // Positions are read once, here; later moves reach the line through the GotMoved
            // handlers subscribed below.
            Point sourcePoint = GetPoint(source, ResizeIndeces.Right);
            Point sinkPoint = GetPoint(sink, ResizeIndeces.Left);

            source.GotMoved += new OutputPanelUIElementBase.GotMovedDelegate(source_GotMoved);
            sink.GotMoved += new OutputPanelUIElementBase.GotMovedDelegate(sink_GotMoved);
            // Focus is hooked only on the sink, so highlighting follows the element a line ends
            // at.
            sink.GotFocus += new RoutedEventHandler(sink_GotFocus);
            sink.LostFocus += new RoutedEventHandler(sink_LostFocus);

            Connection connection = AddConnection(sourcePoint.X, sourcePoint.Y, sinkPoint.X, sinkPoint.Y, source.Name, sink.Name);

            // The same Connection object sits in both dictionaries, which lets either end's list
            // hand back the same visuals.
            AddToConnectionList(source.Name, sourceList, connection);
            AddToConnectionList(sink.Name, sinkList, connection);

            return connection.GetVisuals();
        }

        private void sink_GotFocus(object sender, RoutedEventArgs args)
        {
            ChangeConnectionFocus(sender as OutputPanelUIElementBase, true);
        }

        private void ChangeConnectionFocus(OutputPanelUIElementBase uiElement, bool focused)
        {
            List<Connection> connections;
            // Only sinkList is consulted, so focusing an element that is only ever a source
            // highlights nothing.
            if (uiElement != null && sinkList.TryGetValue(uiElement.Name, out connections))
            {
                foreach (Connection connection in connections)
                {
                    connection.Focus = focused;
                }
            }
        }

        private void sink_LostFocus(object sender, RoutedEventArgs args)
        {
            ChangeConnectionFocus(sender as OutputPanelUIElementBase, false);
        }

        /// <summary>
        /// Collects the visuals of every line touching the element at either end. The lists are
        /// cleared in place, so their keys remain with empty lists that a later AddConnection under
        /// the same Name reuses.
        /// </summary>
        public IList<System.Windows.UIElement> RemoveConnection(OutputPanelUIElementBase element)
        {
            List<Connection> sourceConnections, sinkConnections;
            List<System.Windows.UIElement> visuals = new List<System.Windows.UIElement>();

            if (sourceList.TryGetValue(element.Name, out sourceConnections))
            {
                visuals.AddRange(GetVisuals(sourceConnections));
                sourceConnections.Clear();
            }
            
            if (sinkList.TryGetValue(element.Name, out sinkConnections))
            {
                visuals.AddRange(GetVisuals(sinkConnections));
                sinkConnections.Clear();
            }

            return visuals;
        }

        /// <summary>
        /// Flattens the visuals of several connections into one list in list order.
        /// </summary>
        private IList<System.Windows.UIElement> GetVisuals(IList<Connection> connectionList)
        {
            List<System.Windows.UIElement> ret = new List<System.Windows.UIElement>();
            foreach (Connection connection in connectionList)
            {
                ret.AddRange(connection.GetVisuals());
            }
            return ret;
        }

        /// <summary>
        /// Returns null when no line joins the two elements, so callers must check before
        /// iterating.
        /// </summary>
        public IList<System.Windows.UIElement> RemoveConnection(OutputPanelUIElementBase source, OutputPanelUIElementBase sink)
        {
            Connection connection = GetConnection(source.Name, sink.Name);
            if (connection != null)
            {
                RemoveConnection(source.Name, connection, sourceList);
                RemoveConnection(sink.Name, connection, sinkList);
                return connection.GetVisuals();
            }

            return null;
        }

        private void AddToConnectionList(string sourceName, Dictionary<string, List<Connection>> connDict, Connection connection)
        {
            List<Connection> connectionList;
            GetList(sourceName, connDict, out connectionList);
            connectionList.Add(connection);
        }

        /// <summary>
        /// After this call, list is always non-null and registered under sourceName.
        /// </summary>
        private void GetList(string sourceName, Dictionary<string, List<Connection>> connectDic, out List<Connection> list)
        {
            if (!connectDic.TryGetValue(sourceName, out list))
            {
                list = new List<Connection>();
                connectDic.Add(sourceName, list);
            }
        }

        /// <summary>
        /// A null sender, or a Name with no connections as a source, is ignored.
        /// </summary>
        private void source_GotMoved(OutputPanelUIElementBase sender)
        {
            if (sender != null && sourceList.ContainsKey(sender.Name))
            {
                UpdateSourcePoint(sender, sourceList[sender.Name]);
            }
        }

        private void UpdateSourcePoint(OutputPanelUIElementBase sender, IList<Connection> connectionList)
        {
            foreach (Connection connection in connectionList)
            {
                // GetPoint runs again for each connection, so each one forces a layout pass on the
                // moved element.
                connection.UpdateStartPoint(GetPoint(sender, ResizeIndeces.Right));
            }
        }

        private void UpdateSinkPoint(OutputPanelUIElementBase sender, IList<Connection> connectionList)
        {
            foreach (Connection connection in connectionList)
            {
                connection.UpdateEndPoint(GetPoint(sender, ResizeIndeces.Left));
            }
        }

        private void sink_GotMoved(OutputPanelUIElementBase sender)
        {
            if (sender != null && sinkList.ContainsKey(sender.Name))
            {
                UpdateSinkPoint(sender, sinkList[sender.Name]);
            }
        }

        private Connection AddConnection(double sourceX, double sourceY, double sinkX, double sinkY, string source, string sink)
        {
            return new Connection(sourceX, sourceY, sinkX, sinkY, source, sink);
        }

        /// <summary>
        /// Removes that single instance only; a missing key or a connection not in the list is a
        /// no-op.
        /// </summary>
        private void RemoveConnection(string key, Connection connection, Dictionary<string, List<Connection>> dict)
        {
            List<Connection> existingConnections;
            if (dict.TryGetValue(key, out existingConnections))
            {
                if (existingConnections != null)
                {
                    existingConnections.Remove(connection);
                }
            }
        }

        private Connection GetConnection(string sourceName, string sinkName)
        {
            List<Connection> connectionList;
            // The sink's list is searched only when the source Name has no entry at all. An
            // existing but empty source list stops the search.
            if (!sourceList.TryGetValue(sourceName, out connectionList))
            {
                sinkList.TryGetValue(sinkName, out connectionList);
            }

            if (connectionList != null)
            {
                foreach (Connection connection in connectionList)
                {
                    if (connection.Source == sourceName && connection.Sink == sinkName)
                    {
                        return connection;
                    }
                }
            }

            return null;
        }

        private Point GetPoint(OutputPanelUIElementBase element, ResizeIndeces index)
        {
            // UpdateLayout makes ActualWidth and ActualHeight current before they are read.
            // Canvas.GetLeft and Canvas.GetTop return NaN for an element whose position was never
            // set.
            element.UpdateLayout();
            Point point = new Point(System.Windows.Controls.Canvas.GetLeft(element), System.Windows.Controls.Canvas.GetTop(element));
            // Example: Left 10, Top 20, width 60, height 40 gives (70, 40) for Right and (10, 40)
            // for Left. Any other index returns the top-left corner unchanged.
            switch (index)
            {
                case ResizeIndeces.Left:
                    {
                        point.Y += element.ActualHeight / 2;
                        break;
                    }
                case ResizeIndeces.Right:
                    {
                        point.X += element.ActualWidth;
                        point.Y += element.ActualHeight / 2;
                        break;
                    }
            }
            return point;
        }
    }
}
