/*
 * Shows an output tool as a Button whose style switches between a pass resource and a fail
 * resource according to the tool's Result. The static constructor reads both styles once, and
 * every instance shares them. Each result change reapplies the style and refreshes the displayed
 * name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VisionToolLibrary5;
using WPFResourceLibrary.LogicalVisuals;

namespace VisionToolLibrary5.LogicalToolsPanel
{
    public class OutputPanelOutputElement : OutputPanelUIElementBase
    {
        private Button visualElement;
        private static Style failStyle;
        private static Style passStyle;

        #region Constructor

        /// <summary>
        /// Runs before the first instance is built, so Application.Current must already exist at
        /// that point. Because of the as casts, a missing or non-Style resource leaves that style
        /// null.
        /// </summary>
        static OutputPanelOutputElement()
        {
            InitializeStyles();
        }

        public OutputPanelOutputElement(LogicalTool tool)
            : base(tool, true)
        {
            // A null tool throws at once, before any visual is built.
            if (tool != null)
            {
                // GetElement assigns visualElement, so this call must come before the focus
                // handlers are attached and before SetStyle.
                Content = GetElement(tool.ToolName);
                visualElement.GotFocus += new RoutedEventHandler(visualElement_GotFocus);
                visualElement.LostFocus += new RoutedEventHandler(visualElement_LostFocus);
                SetStyle();
            }
            else
            {
                throw new Exception("Null output tool passed");
            }
        }

        private void visualElement_GotFocus(object sender, RoutedEventArgs e)
        {
            visualElement.Focus();
        }

        private void visualElement_LostFocus(object sender, RoutedEventArgs e)
        {
            
        }

        #endregion

        #region Public/protected methods

        private static void InitializeStyles()
        {
            failStyle = Application.Current.Resources["LogicalOutputFailStyle"] as Style;
            passStyle = Application.Current.Resources["LogicalOutputPassStyle"] as Style;           
        }

        #endregion 

        #region Private methods

        private void SetStyle()
        {
            // A true Result picks passStyle and a false one picks failStyle. Content and tooltip
            // are reset to the current name so that a rename shows up on the next result change.
            visualElement.Style = Tool.Result ? passStyle : failStyle;
            visualElement.Content = Tool.ToolName;
            visualElement.ToolTip = Tool.ToolName;
        }

        private UIElement GetElement(string text)
        {
            visualElement = new Button() { ToolTip = text, Content = text };
            return visualElement;
        }        

        protected override void _tool_ResultChanged()
        {
            SetStyle();
            base._tool_ResultChanged();
        }
        #endregion
    }
}
