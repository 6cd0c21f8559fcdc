using System;
using System.Drawing;
using System.Windows.Forms;
using InspManagerDLL;
using PelraLor;
using VisionToolLibrary5;
using VisionToolLibrary5.Utils;

namespace BLayout
{
    public partial class Form1 : Form
    {
        #region Tool placement and tool events

        /// <summary>
        /// A click on the image places the tool armed by TOOL_SELECTED (or a locator armed by
        /// LOGICAL_TOOL_SELECTED) with its top-left corner at the click, as a paste does. A tool
        /// that cannot be created or added is dropped as when the mouse leaves the image.
        /// </summary>
        private void toolContainer1_MouseClick(object sender, MouseEventArgs e)
        {
            if (!_mouseCapture)
                return;

            SVSInspectionElement newTool = CreateTool(_curToolType, _curToolName, culture);
            if (newTool == null || !AddTool(newTool))
            {
                toolContainer1_MouseLeave();
                return;
            }

            Tool visionTool = newTool as Tool;
            if (visionTool != null)
            {
                Point where = GetToolPosition(e.Location, visionTool.ToolRoi.CurrentSize.Height, visionTool.ToolRoi.CurrentSize.Width);
                visionTool.ToolRoi.UpdateRoiPosition(new System.Windows.Point(where.X, where.Y));
            }

            // The tool box is emptied so that the same tool type can be picked again; the locator
            // box keeps showing the inspection's locator.
            if (!SVSToolFactory.IsLocator(_curToolType))
                stepsPanel1.ResetToolComboBox();
        }

        /// <summary>
        /// Events of the inspection's tools. Code 0 with value 1 (or 3 for the outer ROI) asks for
        /// the tool's control panel: its ROI or its block was clicked. 3 is a rename, 10 a delete,
        /// 50 and 51 an input added or removed. Every code but the focus request changes the
        /// inspection: it is marked modified and unsaved and run again on the simulator. Events
        /// raised while AddTool wires a new tool in or while the inspection is converted are left
        /// to those, which run it after.
        /// </summary>
        private void Form1_ToolEvent(object sender, ToolEventArgs re)
        {
            LogicalTool tool = sender as LogicalTool;
            if (tool == null || debugUpdate || _convertingInspection)
                return;

            if (re.valueType == 0 && re.value is int && ((int)re.value == 1 || (int)re.value == 3))
            {
                if (_curToolFocused is Tool && _curToolFocused != tool)
                    ((Tool)_curToolFocused).HasFocus = false;
                _curToolFocused = tool;
                if (tool is Tool)
                    ((Tool)tool).HasFocus = true;
                AdjustControlPanel(tool.GetView((int)CtrlViewType.GUI));
                AdjustHelpFile();
                return;
            }

            switch (re.valueType)
            {
                case (int)eventType.TOOL_NAME_CHANGED:
                    // The image menu entry and the job tree show the name.
                    if (tool is Tool)
                    {
                        toolContainer1.RemoveToolToMenu((Tool)tool);
                        toolContainer1.AddToolToMenu((Tool)tool);
                    }
                    jobExplorer.UpdateView();
                    break;

                case (int)eventType.DELETE_TOOL_CALLED:
                    RemoveToolFromInspection(tool);
                    break;

                case 50:
                case 51:
                    // The tool's level follows its inputs, and its column in the logical panel
                    // follows its level.
                    logicalToolContainer.SetXPos(tool);
                    break;
            }

            ToolModified = true;
            _savedOnPC = false;
            _savedOnSensor = false;
            UpdateInspectionResults();
        }

        /// <summary>
        /// Takes the tool out of the inspection, of the inputs of the tools, outputs and image
        /// saving that used it, and of both panels (the image panel also removes its ROI block from
        /// the logical panel). Focus moves to the last tool in the pool, as when a placement is
        /// dropped.
        /// </summary>
        private void RemoveToolFromInspection(LogicalTool tool)
        {
            // After a version conversion each tool holds this handler twice; the second call finds
            // the tool gone.
            if (!_curInspection.InspectionToolsPool.Contains(tool))
                return;
            tool.ToolEvent -= new LogicalTool.ToolEventHandler(Form1_ToolEvent);
            _curInspection.InspectionToolsPool.Remove(tool);
            foreach (LogicalTool other in _curInspection.InspectionToolsPool)
                other.RemoveInput(tool);
            foreach (LogicalOutput output in _curInspection.InspectionOutputParams)
                output.RemoveInput(tool);
            _curInspection.ImageSavingMode.RemoveInput(tool);

            if (tool is Tool)
            {
                Tool visionTool = (Tool)tool;
                toolContainer1.RemoveTool(visionTool.ToolRoi);
                toolContainer1.RemoveToolToMenu(visionTool);
                if (visionTool.ToolRoi.InternalROI != null)
                    toolContainer1.RemoveTool(visionTool.ToolRoi.InternalROI);
                if (visionTool.ToolRoi.ExternalROI != null)
                    toolContainer1.RemoveTool(visionTool.ToolRoi.ExternalROI);
                toolContainer1.Invalidate();
            }
            else
            {
                logicalToolContainer.RemoveTool(tool);
            }
            UpdateLists();

            // AddTool turned the locator box off when the locator came in.
            if (SVSToolFactory.IsLocator(tool.ToolType))
            {
                _nLocators--;
                stepsPanel1.LocatorBoxEnabled = true;
            }

            if (_curToolFocused == tool)
            {
                _curToolFocused = null;
                if (_curInspection.InspectionToolsPool.Count > 0)
                    _curToolFocused = (LogicalTool)_curInspection.GetToolAt(_curInspection.InspectionToolsPool.Count - 1);
                if (_curToolFocused is Tool)
                    ((Tool)_curToolFocused).HasFocus = true;
                if (_curToolFocused != null)
                    AdjustControlPanel(_curToolFocused.GetView((int)CtrlViewType.GUI));
                else
                    splitter221.ControlPanel = null;
            }
            jobExplorer.UpdateView();
        }

        #endregion

        #region Sensor settings window

        /// <summary>
        /// The sensor settings window asks for a job: _action is its WorkRequested and _value what
        /// the user entered (SensorSettingsWindow.Handlers.cs). The values go to the fields the settings
        /// worker reads, then the worker runs the job and its completion handler re-enables the
        /// menus. Opening a slot starts the open-from-sensor task; the teach button is set at once;
        /// NONE (the window closed before its job) takes back what opening it did.
        /// </summary>
        private void sensorSettingsWindow_UserEvent(object sender, VisionToolLibrary5.UserEventArgs se)
        {
            WorkRequested job = (WorkRequested)se._action;
            object[] values = se._value as object[];

            switch (job)
            {
                case WorkRequested.NONE:
                    if (diagnosticPending)
                    {
                        diagnosticPending = false;
                        diagnosticPanel.RunButtonEnabled = true;
                    }
                    _newTaskPending = NEW_TASK_NONE;
                    stepsPanel1.TaskBoxIndex = _currentTask;
                    menuStrip1.Enabled = true;
                    toolStrip1.Enabled = true;
                    stepsPanel1.SetStepEnabled(CONFIGURE_STEP, true);
                    return;

                case WorkRequested.TEACHBTN:
                    int teach = (int)se._value;
                    if (svsConnManager.SetTeachButton(teach))
                        DisplayMessage((int)DisplayType.WORKER, teach == (int)TeachBtnCodes.ENABLE ? workerWindow_message67 : workerWindow_message66);
                    else
                        DisplayMessage((int)DisplayType.ERROR, workerWindow_message55);
                    return;

                case WorkRequested.OPEN_INSPECTION:
                    _savingSlot = (int)values[0];
                    _imagesToLoad = (int)values[1];
                    StartNewTask(TASK_SVS);
                    return;

                case WorkRequested.CHANGE_IP:
                    newIP = (string)values[0];
                    newMask = (string)values[1];
                    newName = (string)values[2];
                    _dhcpStatus = (int)values[3];
                    break;

                case WorkRequested.CHANGE_INSPECTION:
                    _savingSlot = (int)se._value;
                    break;

                case WorkRequested.DELETE_SELECTED_SLOT:
                case WorkRequested.DELETE_ALL_SLOT:
                    if (!AskBeforeDelete(job == WorkRequested.DELETE_ALL_SLOT))
                        return;
                    if (se._value != null)
                        _deletingSlot = (int)se._value;
                    break;

                case WorkRequested.SAVE_INSPECTION:
                    _savingSlot = (int)values[0];
                    _curInspection.InspectionName = (string)values[1];
                    toolStripNameTextBox.Text = _curInspection.InspectionName;
                    break;

                case WorkRequested.SELECTION_PROTOCOL:
                case WorkRequested.SPEED:
                case WorkRequested.SPEED_AND_PROTOCOL:
                    // The sensor's names of the four protocols, in Protocol's order.
                    _inspSelProt = new string[] { "BASIC", "ADVANCED", "ADVANCEDTEACH", "TEACH" }[(int)(Protocol)values[0]];
                    _digIODuration = (int)values[1];
                    _clockMode = (int)values[2] == 1 ? "TURBO" : "NORMAL";
                    break;

                case WorkRequested.SERIAL_CONFIGURATION:
                case WorkRequested.COMMUNICATION_CONFIGURATION:
                    _serialPar = (SerialParam)values[0];
                    _triggerString = (string)values[1];
                    _headerString = (string)values[2];
                    _terminatorString = (string)values[3];
                    break;

                // The firmware jobs read their file from the window.
            }

            if (settingsWorker.IsBusy)
            {
                DisplayMessage((int)DisplayType.ERROR, workerWindow_message32);
                LogUtilities.PrintLogMessage("SettingsWorker busy. \nWork request: " + SensorSettingsWindow.GetWork(job)
                    + " \nPrevious work: " + SensorSettingsWindow.GetWork(settingsWorkerWork));
                return;
            }
            menuStrip1.Enabled = false;
            toolStrip1.Enabled = false;
            stepsPanel1.SetStepEnabled(CONFIGURE_STEP, false);
            settingsWorker.RunWorkerAsync(job);
        }

        #endregion
    }
}
