/*
 * Wraps a logical tool in a LogicalElement visual for the output panel, showing the tool's type,
 * its name and a state of inactive, true or false. The visual is filled before it becomes the
 * Content, and it is refreshed each time the tool's result changes. Focus events on the visual
 * toggle its Focused flag.
 */
using VisionToolLibrary5;
using WPFResourceLibrary.LogicalVisuals;

namespace VisionToolLibrary5.LogicalToolsPanel
{
    public class OutputPanelLogicalElement : OutputPanelUIElementBase
    {
        private LogicalElement visualElement;

        #region Constructor

        public OutputPanelLogicalElement(LogicalTool tool)
            : base(tool, true)
        {
            visualElement = new LogicalElement();
            UpdateResults();
            Content = visualElement;
            visualElement.GotFocus += new System.Windows.RoutedEventHandler(visualElement_GotFocus);
            visualElement.LostFocus += new System.Windows.RoutedEventHandler(visualElement_LostFocus);
        }

        private void visualElement_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            visualElement.Focused = false;
        }

        private void visualElement_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            visualElement.Focused = true;
        }

        #endregion

        #region Public/protected methods

        /// <summary>
        /// Refreshes the visual before the base handler runs.
        /// </summary>
        protected override void _tool_ResultChanged()
        {
            UpdateResults();
            base._tool_ResultChanged();
        }

        #endregion

        #region Private methods

        private void UpdateResults()
        {
            visualElement.Type = Tool.ToolType;
            // An unconnected tool shows Inactive whatever its Result is. Only a connected tool
            // shows TrueResult or FalseResult.
            if (!Tool.Connected)
            {
                visualElement.State = LogicState.Inactive;
            }
            else
            {
                visualElement.State = Tool.Result ? LogicState.TrueResult : LogicState.FalseResult;
            }

            visualElement.Text = Tool.ToolName;
        }

        #endregion
    }
}
