using System;
using System.Globalization;
using System.Windows.Forms;
using WPFResourceLibrary.Shared;
using VisionToolLibrary5.LogicalToolsPanel;

namespace VisionToolLibrary5
{
    /// <summary>
    /// The logical tools panel: the output panel canvas, under a box that picks a logical tool.
    /// Once one is picked, a click on an empty place of the canvas asks the host to add that
    /// tool there (UserEvent, the tool's name as value and the click as mouse arguments).
    /// </summary>
    public class LogicalToolContainer : OutputPanelContainer
    {
        public delegate void UserEventHandler(object sender, UserEventArgs se, MouseEventArgs mouseArgs);

        public event UserEventHandler UserEvent;

        /// <summary>
        /// The tools' names, as the host and ToolName take them.
        /// </summary>
        private static readonly string[] logicalTools = { "AND", "OR", "NOT", "NAND", "NOR", "XOR", "XNOR", "MAJORITY" };

        private readonly ComboBox logicalToolComboBox = new ComboBox();
        private bool settingIndex;

        public LogicalToolContainer()
        {
            logicalToolComboBox.Dock = DockStyle.Top;
            logicalToolComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            FillComboBox();
            logicalToolComboBox.SelectedIndexChanged += new EventHandler(logicalToolComboBox_SelectedIndexChanged);
            canvas.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(canvas_MouseLeftButtonDown);

            Controls.Add(CanvasHost);
            Controls.Add(logicalToolComboBox);
        }

        public CultureInfo Culture
        {
            set
            {
                Utils.Culture.SetCulture(value);
                int index = logicalToolComboBox.SelectedIndex;
                settingIndex = true;
                FillComboBox();
                logicalToolComboBox.SelectedIndex = index;
                settingIndex = false;
            }
        }

        public bool LogicalToolSelectionEnabled
        {
            set { logicalToolComboBox.Enabled = value; }
        }

        /// <summary>
        /// Shows the tool type in the box without asking for a new tool.
        /// </summary>
        public void SetLogicalToolComboBoxIndex(ToolType toolType)
        {
            settingIndex = true;
            logicalToolComboBox.SelectedIndex = Array.FindIndex(logicalTools, name => ParamsTable.GetToolTypeFromString(name) == toolType) + 1;
            settingIndex = false;
        }

        public void ResetLogicalToolComboBoxIndex()
        {
            SetLogicalToolComboBoxIndex(ToolType.UNDEFINED);
            SetCursorTypeOnCanvas(null);
        }

        private string SelectedToolName
        {
            get { return logicalToolComboBox.SelectedIndex > 0 ? logicalTools[logicalToolComboBox.SelectedIndex - 1] : null; }
        }

        private void FillComboBox()
        {
            logicalToolComboBox.Items.Clear();
            logicalToolComboBox.Items.Add("");
            foreach (string name in logicalTools)
                logicalToolComboBox.Items.Add(Utils.ToolName.GetToolName(name) ?? name);
        }

        private void logicalToolComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!settingIndex)
                SetCursorTypeOnCanvas(SelectedToolName == null ? (ToolType?)null : ParamsTable.GetToolTypeFromString(SelectedToolName));
        }

        private void canvas_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Only a click on the canvas itself, not on a tool's block, places the picked tool.
            string toolName = SelectedToolName;
            if (toolName == null || e.OriginalSource != canvas)
                return;
            System.Windows.Point point = e.GetPosition(canvas);
            ResetLogicalToolComboBoxIndex();
            if (UserEvent != null)
                UserEvent(this, new UserEventArgs(0, 0, toolName), new MouseEventArgs(MouseButtons.Left, 1, (int)point.X, (int)point.Y, 0));
        }
    }
}
