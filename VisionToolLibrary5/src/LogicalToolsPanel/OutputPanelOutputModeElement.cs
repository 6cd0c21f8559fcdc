/*
 * Shows a logical output-mode tool on the output panel as a button labelled with the tool's name.
 * The button style is looked up once for all instances from the application resources and is
 * assigned again each time the tool's result changes. Positioning, focus, keyboard nudging and
 * adorners come from the base element, whose constructor runs before this class builds the button.
 */
namespace VisionToolLibrary5.LogicalToolsPanel
{
    using System.Windows;
    using System.Windows.Controls;
    using Utils;
    public class OutputPanelOutputModeElement : OutputPanelUIElementBase
    {
        private Button visualElement;

        static OutputPanelOutputModeElement()
        {
            InitializeStyles();
        }

        private static void InitializeStyles()
        {
            // If the key is missing or the resource is not a Style, the field stays null and the
            // buttons keep the default button look.
            style = System.Windows.Application.Current.Resources["LogicalOutputModeStyle"] as Style;
        }

        /// <summary>
        /// Static field initializers run before the static constructor body, so this null does not
        /// overwrite the style loaded above.
        /// </summary>
        private static Style style = null;

        public OutputPanelOutputModeElement(LogicalTool tool)
            : base(tool, true)
        {
            if (tool != null)
            {
                // The button becomes the whole content, and its text and tooltip both use the name
                // derived from the tool's own name.
                Content = GetElement(Utils.ToolName.GetToolName(Tool.ToolName));

                visualElement.GotFocus += new RoutedEventHandler(visualElement_GotFocus);
                visualElement.LostFocus += new RoutedEventHandler(visualElement_LostFocus);

                SetStyle();
            }
            else
            {
                throw new System.Exception("Null output tool passed");
            }
        }

        private void visualElement_GotFocus(object sender, RoutedEventArgs e)
        {
            visualElement.Focus();
        }

        private void visualElement_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void SetStyle()
        {
            visualElement.Style = style;
        }

        private UIElement GetElement(string text)
        {
            visualElement = new Button()
            {
                Content = text,
                ToolTip = text
            };

            return visualElement;
        }

        /// <summary>
        /// The shared style is assigned again before the base hook runs.
        /// </summary>
        protected override void _tool_ResultChanged()
        {
            SetStyle();
            base._tool_ResultChanged();
        }
    }
}
