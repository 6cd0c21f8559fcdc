/*
 * Switches the form's lower area among four panels (image tools, logical outputs, statistics,
 * sensor console), all placed in the same cell of tableLayoutPanel5, and turns the tab buttons on
 * or off from the state of the current inspection. Options-window settings, language changes,
 * edits to the inspection name and model-type selection all feed back into shared form fields such
 * as _activePanel, _step, _curInspection and _currentModelType. A panel switch first tears down
 * the panel recorded in _activePanel, then builds the new one. Toolbar states saved by
 * disableToolStrip are brought back only by enableToolStrip, so entering and leaving the console
 * must come in pairs. Inspections are converted to the firmware's bytestream version before saving
 * to the sensor, and a simulator timeout ends the process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using DotNetSkin.SkinControls;
using PelraLor;
using InspManagerDLL;
using VisionToolLibrary5;
using CustomSteps;
using ObbeVan;
using VisionToolLibrary5.Utils;
using ICSharpCode.SharpZipLib.Zip;
using System.Diagnostics;
using System.Net.Sockets;
using ColorProgressBar;
using System.Globalization;
using System.Resources;
using ImageComboBox;
using System.Media;
using System.Threading;
using System.Windows.Interop;
using System.Windows.Media;
using WPFResourceLibrary;

namespace BLayout
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Acts only while the statistics tab is enabled, and only once ChangeStep accepts the run
        /// step; if ChangeStep returns false, nothing on the form changes. On success the
        /// diagnostic graphics are turned off, film-strip load and unload are blocked, the
        /// diagnostic panel goes into the control area, and the outputs are refreshed.
        /// </summary>
        private void sButton_Click(object sender, EventArgs e)
        {
            if (_statisticsPanelEnabled)
            {
                LogUtilities.PrintLogMessage("Switch to statistics panel");
                if (ChangeStep(RUN_STEP))
                {
                    diagnosticPanel.SetGraphicEnabled(false);
                    InitDiagnosticView();

                    FSLoadImage.Enabled = false;
                    FSUnload.Enabled = false;

                    AdjustControlPanel(diagnosticPanel);
                    AdjustHelpFile();
                    UpdateOutputs();

                    // Passing the current flag back in keeps the outputs tab as it was, unless the
                    // inspection or its Control has become null since the flag was set, in which
                    // case the tab is disabled.
                    SetEnableOutputs(_outputsPanelEnabled);
                }
            }
        }

        private void cButton_Click(object sender, EventArgs e)
        {
            LogUtilities.PrintLogMessage("Switch to console panel");
            // The guard stops a second click from querying the sensor name again and rebuilding
            // the console panel that is already shown.
            if (_activePanel != (int)PanelIndexes.CONSOLE)
                SetButtonSelected(cButton, console);

            // Both tabs are checked again after the switch, because they depend on inspection and
            // machine state that may have changed meanwhile.
            SetEnableOutputs(_outputsPanelEnabled);
            SetEnableStatistics(_statisticsPanelEnabled);
        }

        /// <summary>
        /// Sends each command typed in the console to the sensor and appends the reply to the
        /// console right away. Only REQUEST_EXECUTING is handled; every other console action is
        /// ignored.
        /// </summary>
        void console_UserEvent(object sender, UserEventArgs se)
        {
            switch (se._action)
            {
                case (int)ConsolePanel.Actions.REQUEST_EXECUTING:
                    console.AddAnswer(svsConnManager.SendMessage((string)se._value));
                    break;
            }
        }
        
        /// <summary>
        /// Maps _activePanel back to the Name of its tab button. If _activePanel matches none of
        /// the four panel indexes, it returns an empty string.
        /// </summary>
        private string GetButtonSelected()
        {
            switch (_activePanel)
            {
                case (int)PanelIndexes.IMG:
                    return ipButton.Name;
                case (int)PanelIndexes.OUTPUTS:
                    return oButton.Name;
                case (int)PanelIndexes.STATISTICS:
                    return sButton.Name;
                case (int)PanelIndexes.CONSOLE:
                    return cButton.Name;
            }
            return "";
        }

        private void tableLayoutPanel5_ControlAdded(object sender, ControlEventArgs e)
        {
        }

        /// <summary>
        /// Core tab switch. It removes the control of the panel in _activePanel from
        /// tableLayoutPanel5 and undoes that panel's side effects, then inserts container and runs
        /// the setup for the clicked button. _activePanel is updated inside the setup branch, so
        /// the teardown always sees the old panel.
        /// </summary>
        private void SetButtonSelected(Button tabButton, UserControl container)
        {

            string sensorName = null;
            if (tabButton.Name.Equals(cButton.Name))
            {
                // The sensor name is fetched before any teardown. A null reply returns early,
                // leaving the current panel, its colours and _activePanel as they were.
                sensorName = svsConnManager.SendMessage("GETSVSNAME");

                if (sensorName == null)
                    return;
            }

            switch (_activePanel)
            {
                case (int)PanelIndexes.IMG:
                    tableLayoutPanel5.Controls.Remove(toolContainer1);
                    // The background is reset only when the tab is enabled, so a disabled tab
                    // keeps the InactiveBorder colour set by SetEnable*.
                    if (_imagePanelEnabled)
                        ipButton.BackColor = SystemColors.Window;
                    break;
                case (int)PanelIndexes.OUTPUTS:
                    tableLayoutPanel5.Controls.Remove(logicalToolContainer);
                    if (_outputsPanelEnabled)
                        oButton.BackColor = SystemColors.Window;
                    break;
                case (int)PanelIndexes.STATISTICS:
                    tableLayoutPanel5.Controls.Remove(diagnosticView);
                    if (_statisticsPanelEnabled)
                        sButton.BackColor = SystemColors.Window;
                    break;
                case (int)PanelIndexes.CONSOLE:
                    tableLayoutPanel5.Controls.Remove(console);
                    // The console button has no enabled flag; only its visibility is switched, in
                    // SetConsoleEnabled, so its colour is always reset here.
                    cButton.BackColor = SystemColors.Window;
                    stepsPanel1.SetEnabled(true);

                    if (splitter221.ControlPanel != null)
                        splitter221.ControlPanel.Enabled = true;

                    // Puts back the toolbar Enabled values that disableToolStrip saved when the
                    // console was entered, then hides the console-only toolbar items.
                    enableToolStrip();

                    consoleSplitButton.Visible = false;
                    toolStripSeparator14.Visible = false;
                    break;
            }

            // The chosen panel always goes to column 0, row 1; the removal above keeps that cell
            // to a single panel.
            tableLayoutPanel5.Controls.Add(container, 0, 1);

            // Buttons are matched by Name, and the branches below compare against literal names,
            // so renaming a tab button control means changing these strings as well.
            foreach (Button tempButton in buttonList)
            {
                if (tempButton.Name.Equals(tabButton.Name))
                {
                    tempButton.BackColor = System.Drawing.Color.LightCoral;

                    if (tempButton.Name.Equals("cButton"))
                    {
                        console.SetSensorName(sensorName);
                        _activePanel = (int)PanelIndexes.CONSOLE;

                        // While the console is active, the steps panel and the control panel are
                        // disabled and the film strip is obscured, so the inspection cannot change
                        // under the console.
                        stepsPanel1.SetEnabled(false);
                        if (splitter221.ControlPanel != null)
                            splitter221.ControlPanel.Enabled = false;
                        filmStripContainer1.FilmStrip.Oscurated = true;

                        // Saves the current toolbar Enabled states before blanking them; the
                        // CONSOLE teardown above brings them back through enableToolStrip.
                        disableToolStrip();

                        consoleSplitButton.Visible = true;
                        toolStripSeparator14.Visible = true;

                        consoleSplitButton.Enabled = true;

                        // Focus moves to the console's text box so the user can type a command at
                        // once.
                        console.textBoxFocused();
                    }
                    else if (tempButton.Name.Equals("ipButton"))
                    {
                        _activePanel = (int)PanelIndexes.IMG;
                        diagnosticPanel.SetGraphicEnabled(true);

                        //Enable/disable zoom buttons
                        if (filmStripContainer1.FilmStrip != null && !filmStripContainer1.FilmStrip.IsEmpty)
                        {
                            // Zoom buttons follow _zoomCounter, which is meant to stay within 0 to
                            // 5: at 0 only zoom-in is enabled, at 3 both are, and at 5 only
                            // zoom-out is. An empty or null film strip disables both.
                            if (_zoomCounter > 0 && _zoomCounter < 5)
                            {
                                zoomOutToolStripButton.Enabled = true;
                                zoomInToolStripButton.Enabled = true;
                            }
                            else if (_zoomCounter <= 0)
                            {
                                zoomInToolStripButton.Enabled = true;
                                zoomOutToolStripButton.Enabled = false;
                            }
                            else if (_zoomCounter >= 5)
                            {
                                zoomInToolStripButton.Enabled = false;
                                zoomOutToolStripButton.Enabled = true;
                            }
                        }
                        else
                        {
                            zoomInToolStripButton.Enabled = false;
                            zoomOutToolStripButton.Enabled = false;
                        }

                        // Outside the inspection step, the film strip becomes usable and its
                        // up/down buttons follow the strip's own shift flags. In the inspection
                        // step, the focused tool's GUI is shown instead.
                        if (_step != (int)VisionProStatus.STEP_INSPECTION)
                        {
                            filmStripContainer1.FilmStrip.Oscurated = false;
                            FSUpToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftBEnabled;
                            FSDownToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftFEnabled;
                        }
                        else
                        {
                            // Anything focused that is not a Tool is replaced by the inspection's
                            // Control. HasFocus is set only when the focused object is an actual
                            // Tool.
                            if (!(_curToolFocused is Tool))
                                _curToolFocused = _curInspection.Control;

                            if (_curToolFocused != null)
                            {
                                if (_curToolFocused is Tool)
                                    ((Tool)_curToolFocused).HasFocus = true;

                                AdjustControlPanel(_curToolFocused.GetView((int)CtrlViewType.GUI));
                            }
                        }
                    }
                    else if (tempButton.Name.Equals("oButton"))
                    {
                        _activePanel = (int)PanelIndexes.OUTPUTS;
                        diagnosticPanel.SetGraphicEnabled(true);

                        zoomInToolStripButton.Enabled = false;
                        zoomOutToolStripButton.Enabled = false;

                        // Non-logical tools are cast to Tool so their ROI handles can be hidden
                        // while the outputs view is shown.
                        if (_curToolFocused != null && !SVSToolFactory.IsLogicalTool(_curToolFocused.ToolType))
                            ((Tool)_curToolFocused).ToolRoi.HideAdorners();


                        logicalToolContainer.Activated();

                        // The logical tool blocks can be moved only during the inspection step; in
                        // any other step the film-strip navigation is enabled instead.
                        if (_step != (int)VisionProStatus.STEP_INSPECTION)
                        {
                            logicalToolContainer.MoveEnabled = false;
                            filmStripContainer1.FilmStrip.Oscurated = false;
                            FSUpToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftBEnabled;
                            FSDownToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftFEnabled;

                            FSUpToolStripButton.Enabled = true;
                            FSDownToolStripButton.Enabled = true;
                            filmStripContainer1.ButtonBackEnabled = true;
                            filmStripContainer1.ButtonFwEnabled = true;
                        }
                        else
                            logicalToolContainer.MoveEnabled = true;

                        AdjustControlPanel(outputsPane);
                        AdjustHelpFile();
                    }
                    else if (tempButton.Name.Equals("sButton"))
                    {
                        // The statistics view turns off zoom and film-strip navigation and
                        // obscures the strip. Unlike the other branches, it does not change the
                        // control panel here.
                        _activePanel = (int)PanelIndexes.STATISTICS;

                        zoomInToolStripButton.Enabled = false;
                        zoomOutToolStripButton.Enabled = false;

                        FSUpToolStripButton.Enabled = false;
                        FSDownToolStripButton.Enabled = false;

                        filmStripContainer1.FilmStrip.Oscurated = true;
                    }

                }
            }
        }


        /// <summary>
        /// The outputs tab can be enabled only when asked to and when an inspection with a non-null
        /// Control exists. _outputsPanelEnabled always mirrors the button, and SetButtonSelected
        /// reads it when recolouring.
        /// </summary>
        private void SetEnableOutputs(bool enabled)
        {
            if (enabled && _curInspection != null && _curInspection.Control != null)
            {
                _outputsPanelEnabled = true;
                oButton.Enabled = true;
                oButton.BackColor = SystemColors.Window;
            }
            else
            {
                _outputsPanelEnabled = false;
                oButton.Enabled = false;
                oButton.BackColor = SystemColors.InactiveBorder;
            }
        }


        /// <summary>
        /// Every condition must hold: an inspection with a Control, a machine that is not off line,
        /// the loaded model type matching _modelType, firmware not in rescue mode, and fewer than
        /// two locators. For example, an on-line inspection with two locators still gets a disabled
        /// statistics tab.
        /// </summary>
        private void SetEnableStatistics(bool enabled)
        {
            if (enabled && _curInspection != null && _curInspection.Control != null &&
                _state != (int)MachineStates.OFF_LINE && _currentModelType == _modelType &&
                !Versions.IsRescueMode(_fwVersion) && _nLocators < 2)
            {
                _statisticsPanelEnabled = true;
                sButton.Enabled = true;
                sButton.BackColor = SystemColors.Window;
            }
            else
            {
                _statisticsPanelEnabled = false;
                sButton.Enabled = false;
                sButton.BackColor = SystemColors.InactiveBorder;
            }
        }


        /// <summary>
        /// Sets the image tab's flag, its Enabled state and its colour together, so all three
        /// always agree.
        /// </summary>
        private void SetEnableImagePanel(bool enabled)
        {
            if (enabled)
            {
                _imagePanelEnabled = true;
                ipButton.Enabled = true;
                ipButton.BackColor = SystemColors.Window;
            }
            else
            {
                _imagePanelEnabled = false;
                ipButton.Enabled = false;
                ipButton.BackColor = SystemColors.InactiveBorder;
            }
        }

        /// <summary>
        /// The console tab is hidden rather than greyed out, so SetButtonSelected never needs an
        /// enabled check for it.
        /// </summary>
        private void SetConsoleEnabled(bool enabled)
        {
            cButton.Visible = enabled;
        }


        private void tableLayoutPanel5_ControlRemoved(object sender, ControlEventArgs e)
        {
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // One options window is reused until it is disposed, which happens when a window
            // opened with Show is closed; after that a new one is created and its event is
            // subscribed again.
            if (optionsWindow == null || optionsWindow.IsDisposed)
            {
                optionsWindow = new OptionsWindow(culture, this);
                optionsWindow.UserEvent += new OptionsWindow.UserEventHandler(optionWindow_UserEvent);
            }

            // The form's current values are pushed into the window on every opening, so settings
            // cancelled last time are not shown again.
            optionsWindow.SaveFilmStripImages = _saveFilmStrip;
            optionsWindow.DisableWarnings = _disableWarnings;
            optionsWindow.DebugView = _debugView;
            optionsWindow.FilmStripBuffer = _bufferSize;
            optionsWindow.Folder = _savingRunImagesDir;
            optionsWindow.NumberOfImages = _nRunImagesSaving;


            //Language selection

            if (culture.ToString().Equals("en-US"))
                optionsWindow.LANGUAGE = OptionsWindow.Language.EN;
            else if (culture.ToString().Equals("it-IT"))
                optionsWindow.LANGUAGE = OptionsWindow.Language.IT;
            else if (culture.ToString().Equals("de-DE"))
                optionsWindow.LANGUAGE = OptionsWindow.Language.DE;
            else if (culture.ToString().Equals("fr-FR"))
                optionsWindow.LANGUAGE = OptionsWindow.Language.FR;
            else if (culture.ToString().Equals("pl-PL"))
                optionsWindow.LANGUAGE = OptionsWindow.Language.PL;
            else if (culture.ToString().Equals("cs-CZ"))
                optionsWindow.LANGUAGE = OptionsWindow.Language.CZ;
            else if (culture.ToString().Equals("zh-CN"))
                optionsWindow.LANGUAGE = OptionsWindow.Language.ZH;
            else if (culture.ToString().Equals("ja-JP"))
                optionsWindow.LANGUAGE = OptionsWindow.Language.JA;

            // The window is modeless; the user's choice returns through optionWindow_UserEvent.
            optionsWindow.Show();
        }

        void optionWindow_UserEvent(object sender, UserEventArgs se)
        {
            // Action 0 applies the settings; action 1 and any other value close the window without
            // applying anything.
            switch (se._action)
            {
                case 0:

                    // Each setting is read from the window before it is closed below.
                    _savingRunImagesDir = optionsWindow.Folder;
                    _nRunImagesSaving = optionsWindow.NumberOfImages;
                    _saveFilmStrip = optionsWindow.SaveFilmStripImages;
                    _disableWarnings = optionsWindow.DisableWarnings;
                    _debugView = optionsWindow.DebugView;

                    //Onboard Buffer Size changed
                    if (optionsWindow.FilmStripBuffer != _bufferSize)
                    {
                        // A new buffer size resets the image counter and is passed to both the
                        // connection handler and the film strip. If a reference image is loaded,
                        // it is reloaded and the form moves to the inspection step, or, if already
                        // there, the film strip is obscured.
                        _bufferSize = optionsWindow.FilmStripBuffer;

                        SVSConnectionHandler.Buffer = _bufferSize;
                        svsConnManager.ImageCounter = 0;

                        filmStripContainer1.FilmStrip.BufferSize = SVSConnectionHandler.Buffer;

                        if (_refImage != null)
                        {
                            LoadImages(new[] { _curRefImageName });

                            if (_step != (int)VisionProStatus.STEP_INSPECTION)
                                ChangeStep((int)VisionProStatus.STEP_INSPECTION);
                            else
                            {
                                filmStripContainer1.FilmStrip.Oscurated = true;
                            }
                        }
                    }

                    //Language
                    int option = (int)optionsWindow.LANGUAGE;
                    // The language was captured just above, before this close. The switch rebuilds
                    // the UI only when the chosen language differs from the current culture; for
                    // example, going from it-IT to EN creates the specific culture for "en"
                    // (en-US) and calls UpdateCulture.
                    optionsWindow.Close();
                    switch (option)
                    {
                        case (int)OptionsWindow.Language.EN:
                            if (!culture.ToString().Equals("en-US"))
                            {
                                culture = CultureInfo.CreateSpecificCulture("en");
                                UpdateCulture();
                            }
                            break;

                        case (int)OptionsWindow.Language.IT:
                            if (!culture.ToString().Equals("it-IT"))
                            {
                                culture = CultureInfo.CreateSpecificCulture("it");
                                UpdateCulture();
                            }
                            break;

                        case (int)OptionsWindow.Language.DE:
                            if (!culture.ToString().Equals("de-DE"))
                            {
                                culture = CultureInfo.CreateSpecificCulture("de");
                                UpdateCulture();
                            }
                            break;

                        case (int)OptionsWindow.Language.FR:
                            if (!culture.ToString().Equals("fr-FR"))
                            {
                                culture = CultureInfo.CreateSpecificCulture("fr");
                                UpdateCulture();
                            }
                            break;

                        case (int)OptionsWindow.Language.JA:
                            if (!culture.ToString().Equals("ja-JP"))
                            {
                                culture = CultureInfo.CreateSpecificCulture("ja");
                                UpdateCulture();
                            }
                            break;

                        case (int)OptionsWindow.Language.PL:
                            if (!culture.ToString().Equals("pl-PL"))
                            {
                                culture = CultureInfo.CreateSpecificCulture("pl");
                                UpdateCulture();
                            }
                            break;

                        case (int)OptionsWindow.Language.CZ:
                            if (!culture.ToString().Equals("cs-CZ"))
                            {
                                culture = CultureInfo.CreateSpecificCulture("cs");
                                UpdateCulture();
                            }
                            break;
                        case (int)OptionsWindow.Language.ZH:
                            if (!culture.ToString().Equals("zh-CN"))
                            {
                                culture = CultureInfo.CreateSpecificCulture("zh-CN");
                                UpdateCulture();
                            }
                            break;
                    }

                    // The menu is adjusted after any culture change, so localized menu state is
                    // rebuilt either way.
                    AdjustMenu();

                    // The debug-view setting is copied to every non-logical tool in the pool;
                    // logical tools are skipped because they are not Tool instances.
                    if (_curInspection != null && _curInspection.InspectionToolsPool != null)
                    {
                        foreach (LogicalTool l in _curInspection.InspectionToolsPool)
                        {
                            if (!SVSToolFactory.IsLogicalTool(l.ToolType))
                                ((Tool)l).DebugView = _debugView;
                        }
                    }

                    // In the ROI step the ROIs are hidden again after the options have been
                    // applied.
                    if (_step == (int)VisionProStatus.STEP_ROI && _curInspection != null)
                        SetROIVisible(false);
                    break;

                case 1:
                    optionsWindow.Close();
                    break;

                default: optionsWindow.Close(); break;
            }
        }


        /// <summary>
        /// Stores each toolbar item's Enabled state in a _strip* field, then disables them all. It
        /// must be followed by enableToolStrip before being called again; otherwise the saved
        /// values would be the already-disabled ones.
        /// </summary>
        private void disableToolStrip()
        {

            //Save values
            _stripLabelEnabled = toolStripLabel1.Enabled;
            _stripNameEnabled = toolStripNameTextBox.Enabled;
            _stripNewEnabled = newToolStripButton.Enabled;
            _stripOpenEnabled = openToolStripButton.Enabled;
            _stripSaveEnabled = saveToolStripButton.Enabled;
            _stripZoomInEnabled = zoomInToolStripButton.Enabled;
            _stripZoomOutEnabled = zoomOutToolStripButton.Enabled;

            _stripFSLoadEnabled = FSLoadImage.Enabled;
            _stripFSUnloadEnabled = FSUnload.Enabled;

            _stripFSUpEnabled = FSUpToolStripButton.Enabled;
            _stripFSDownEnabled = FSDownToolStripButton.Enabled;

            _stripSensorEnabled = sensorToolStripSplitButton.Enabled;
            _stripScrImgEnabled = scrImageButton.Enabled;
            _stripSaveImgEnabled = saveImageButton.Enabled;

            _stripModelEnabled = modelToolStripSplit.Enabled;

            //Disabling
            toolStripLabel1.Enabled = false;
            toolStripNameTextBox.Enabled = false;
            newToolStripButton.Enabled = false;
            openToolStripButton.Enabled = false;
            saveToolStripButton.Enabled = false;
            zoomInToolStripButton.Enabled = false;
            zoomOutToolStripButton.Enabled = false;

            FSLoadImage.Enabled = false;
            FSUnload.Enabled = false;

            FSUpToolStripButton.Enabled = false;
            FSDownToolStripButton.Enabled = false;

            sensorToolStripSplitButton.Enabled = false;
            scrImageButton.Enabled = false;
            saveImageButton.Enabled = false;

            modelToolStripSplit.Enabled = false;
        }

        /// <summary>
        /// Copies the _strip* values saved by disableToolStrip back to the same items, so items
        /// that were disabled before the console was opened stay disabled.
        /// </summary>
        private void enableToolStrip()
        {

            toolStripLabel1.Enabled = _stripLabelEnabled;
            toolStripNameTextBox.Enabled = _stripNameEnabled;
            newToolStripButton.Enabled = _stripNewEnabled;
            openToolStripButton.Enabled = _stripOpenEnabled;
            saveToolStripButton.Enabled = _stripSaveEnabled;
            zoomInToolStripButton.Enabled = _stripZoomInEnabled;
            zoomOutToolStripButton.Enabled = _stripZoomOutEnabled;

            FSLoadImage.Enabled = _stripFSLoadEnabled;
            FSUnload.Enabled = _stripFSUnloadEnabled;

            FSUpToolStripButton.Enabled = _stripFSUpEnabled;
            FSDownToolStripButton.Enabled = _stripFSDownEnabled;

            sensorToolStripSplitButton.Enabled = _stripSensorEnabled;
            scrImageButton.Enabled = _stripScrImgEnabled;
            saveImageButton.Enabled = _stripSaveImgEnabled;

            modelToolStripSplit.Enabled = _stripModelEnabled;
        }

        /// <summary>
        /// Leaving the box commits the text as the inspection name and marks the inspection as
        /// unsaved on both the PC and the sensor.
        /// </summary>
        private void toolStripNameTextBox_Leave(object sender, EventArgs e)
        {
            errorLabel.Visible = false;

            _curInspection.InspectionName = toolStripNameTextBox.Text;
            _savedOnPC = false;
            _savedOnSensor = false;
        }

        private void toolStripNameTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Inspections at version 1.2 or lower accept only 7-bit ASCII, so any character code
            // above 127 is swallowed. The same rule sets ASCII_Only in DoSaveOnSvS.
            if (InspVersion.CompareVersions(_curInspection.InspectionVersion.ToString(), "1.2") <= 0 && e.KeyChar > 127)
            {
                e.Handled = true;
                return;
            }

            // These ASCII codes are \ / | < > " : ? and *, which Windows does not allow in file
            // names; marking the key as handled keeps them out of the text box.
            if (e.KeyChar == 92 || e.KeyChar == 47 || e.KeyChar == 124 || e.KeyChar == 60 ||
                e.KeyChar == 62 || e.KeyChar == 34 || e.KeyChar == 58 || e.KeyChar == 63
                || e.KeyChar == 42)
            {
                e.Handled = true;
            }

            // Enter (code 13) commits the name just as leaving the box does.
            if (e.KeyChar == 13)
            {
                _curInspection.InspectionName = toolStripNameTextBox.Text;
                _savedOnPC = false;
                _savedOnSensor = false;
            }

            errorLabel.Visible = false;
        }

        private int getResolutionFromImage(Image img)
        {
            // Only the three exact sensor sizes are recognised; any other size, for example
            // 1280x960, returns -1.
            if (img.Width == 640 && img.Height == 480)
                return (int)SVSTypes.SVSCAM_640x480;
            else if (img.Width == 320 && img.Height == 240)
                return (int)SVSTypes.SVSCAM_320x240;
            else if (img.Width == 160 && img.Height == 120)
                return (int)SVSTypes.SVSCAM_160x120;
            return -1;
        }

        /// <summary>
        /// Same mapping for Bitmap arguments; because Bitmap derives from Image, a Bitmap argument
        /// binds to this overload.
        /// </summary>
        private int getResolutionFromImage(Bitmap img)
        {
            if (img.Width == 640 && img.Height == 480)
                return (int)SVSTypes.SVSCAM_640x480;
            else if (img.Width == 320 && img.Height == 240)
                return (int)SVSTypes.SVSCAM_320x240;
            else if (img.Width == 160 && img.Height == 120)
                return (int)SVSTypes.SVSCAM_160x120;
            return -1;
        }

        private void SelectModelButton(int model, bool userSelection)
        {
            // The previous model is kept so the switch can be undone if the user cancels the
            // dialog.
            int previousModel = _currentModelType;

            // The model is applied to the menus at once. Without a current inspection, or when
            // userSelection is false, this is the only effect.
            SelectModelType(model);
            if (_curInspection != null)
            {
                if (userSelection)
                {
                    // With a reference image loaded, the switch must be confirmed through a save
                    // question; without one, a new setup task starts directly.
                    if (_refImage != null) 
                    {
                        questionWindow = new QuestionWindowVariableDim(culture, this);
                        questionWindow.Message = questionWindow_message3;
                        questionWindow.UserEvent += new QuestionWindowVariableDim.UserEventHandler(ManageRequestForSaving);

                        // The pending task and modelSelected are set before the modal dialog
                        // opens, while its UserEvent handler can run.
                        _newTaskPending = (int)NewTaskOption.SETUP;
                        modelSelected = true;

                        // Only OK, with the PC save not aborted, keeps the new model. Every other
                        // result restores the previous model, the pending task and the task box,
                        // and clears the abort flag for the next attempt.
                        if (questionWindow.ShowDialog() == DialogResult.OK && !savingOnPCAborted)
                        {
                            if (_curInspection != null)
                            {
                                stepsPanel1.TaskBoxIndex = (int)ProductTask.SETUP;
                            }
                        }
                        else
                        {
                            SelectModelType(previousModel);
                            modelSelected = false;
                            _newTaskPending = (int)NewTaskOption.NONE;
                            stepsPanel1.TaskBoxIndex = _currentTask;
                            savingOnPCAborted = false;
                        }
                    }
                    else
                    {
                        StartNewTask((int)ProductTask.SETUP);
                        stepsPanel1.TaskBoxIndex = (int)ProductTask.SETUP;
                    }
                }
            }

        }

        private void SelectModelType(int model)
        {
            // Exactly one model menu item ends up checked, and its image is copied to the split
            // button. Only LOCALIZE and unknown values reset _currentResolution to 640x480; the
            // other models keep the previous resolution.
            switch (model)
            {
                case (int)ModelType.LOCALIZE:
                    objBasicToolStripMenuItem.Checked = true;
                    objAdvancedToolStripMenuItem.Checked = false;
                    idToolStripMenuItem.Checked = false;
                    dmxToolStripMenuItem.Checked = false;
                    proToolStripMenuItem.Checked = false;
                    modelToolStripSplit.Image = objBasicToolStripMenuItem.Image;
                    _currentResolution = (int)SVSTypes.SVSCAM_640x480;
                    break;
                case (int)ModelType.LOCALIZE_NO_ROTATION:
                    objBasicToolStripMenuItem.Checked = false;
                    objAdvancedToolStripMenuItem.Checked = true;
                    idToolStripMenuItem.Checked = false;
                    dmxToolStripMenuItem.Checked = false;
                    proToolStripMenuItem.Checked = false;
                    modelToolStripSplit.Image = objAdvancedToolStripMenuItem.Image;
                    break;
                case (int)ModelType.CENTERING:
                    objBasicToolStripMenuItem.Checked = false;
                    objAdvancedToolStripMenuItem.Checked = false;
                    idToolStripMenuItem.Checked = true;
                    dmxToolStripMenuItem.Checked = false;
                    proToolStripMenuItem.Checked = false;
                    modelToolStripSplit.Image = idToolStripMenuItem.Image;
                    break;
                case (int)ModelType.DMX:
                    objBasicToolStripMenuItem.Checked = false;
                    objAdvancedToolStripMenuItem.Checked = false;
                    idToolStripMenuItem.Checked = false;
                    dmxToolStripMenuItem.Checked = true;
                    proToolStripMenuItem.Checked = false;
                    modelToolStripSplit.Image = dmxToolStripMenuItem.Image;
                    break;
                case (int)ModelType.PRO:
                    objBasicToolStripMenuItem.Checked = false;
                    objAdvancedToolStripMenuItem.Checked = false;
                    idToolStripMenuItem.Checked = false;
                    dmxToolStripMenuItem.Checked = false;
                    proToolStripMenuItem.Checked = true;
                    modelToolStripSplit.Image = proToolStripMenuItem.Image;
                    break;
                default:
                    objBasicToolStripMenuItem.Checked = true;
                    objAdvancedToolStripMenuItem.Checked = false;
                    idToolStripMenuItem.Checked = false;
                    dmxToolStripMenuItem.Checked = false;
                    proToolStripMenuItem.Checked = false;
                    modelToolStripSplit.Image = objBasicToolStripMenuItem.Image;
                    _currentResolution = (int)SVSTypes.SVSCAM_640x480;
                    break;
            }

            // The raw value is stored even when the default branch handled an unknown model.
            _currentModelType = model;
            // The steps layout depends on the inspection's bytestream version: exactly VSTR_4_0
            // uses PROS, VSTR_5_0 or higher uses PROS_V502, and anything else, including having no
            // inspection, uses SMVS.
            if (_curInspection != null && InspManagerDLL.InspVersion.CompareVersions(_curInspection.InspectionVersion.ToString(), VersionStrings.VSTR_4_0) == 0)
            {
                stepsPanel1.SetModelType(_currentModelType, StepsPanel.FWSteps.PROS);
            }
            else if (_curInspection != null && InspManagerDLL.InspVersion.CompareVersions(_curInspection.InspectionVersion.ToString(), VersionStrings.VSTR_5_0) >= 0)
            {
                stepsPanel1.SetModelType(_currentModelType, StepsPanel.FWSteps.PROS_V502);
            }
            else
            {
                stepsPanel1.SetModelType(_currentModelType, StepsPanel.FWSteps.SMVS);
            }

            // Saving to the sensor and the start button depend on the new model, so both are
            // re-evaluated after every switch.
            if (SaveOnSVSEnabled())
            {
                saveOnSVSToolStripMenuItem1.Enabled = true;
                saveOnSVSToolStripMenuItem.Enabled = true;
            }
            else
            {
                saveOnSVSToolStripMenuItem1.Enabled = false;
                saveOnSVSToolStripMenuItem.Enabled = false;
            }
            if (RunEnabled())
            {
                stepsPanel1.StartButtonEnabled = true;
            }
            else
            {
                stepsPanel1.StartButtonEnabled = false;
            }

            // LOCALIZE has no outputs tab; its column is collapsed to width 0, while every other
            // model gets 150.
            if (_currentModelType == (int)ModelType.LOCALIZE)
            {
                oButton.Visible = false;
                tableLayoutPanel7.ColumnStyles[(int)Panels.OUTPUT].Width = 0;
            }
            else
            {
                oButton.Visible = true;
                tableLayoutPanel7.ColumnStyles[(int)Panels.OUTPUT].Width = 150;
            }
        }

        /// <summary>
        /// Each model menu handler ignores a click on the model already loaded and treats any other
        /// click as a user selection that needs confirmation.
        /// </summary>
        private void objBasicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_currentModelType != (int)ModelType.LOCALIZE)
                SelectModelButton((int)ModelType.LOCALIZE, true);
        }

        private void objAdvancedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_currentModelType != (int)ModelType.LOCALIZE_NO_ROTATION)
                SelectModelButton((int)ModelType.LOCALIZE_NO_ROTATION, true);
        }

        private void idToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_currentModelType != (int)ModelType.CENTERING)
                SelectModelButton((int)ModelType.CENTERING, true);
        }

        private void dmxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_currentModelType != (int)ModelType.DMX)
                SelectModelButton((int)ModelType.DMX, true);
        }

        private void proToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_currentModelType != (int)ModelType.PRO)
                SelectModelButton((int)ModelType.PRO, true);
        }

        void modelSelection_UserEvent(object sender, UserEventArgs se)
        {
            // For anything other than ABORT, the action value itself is the chosen model type.
            int action = se._action;


            // The selection window closes before either path runs.
            modelSelection.Close();

            if (se._action == (int)ModelSelection.ModelAction.ABORT)
            {
                _newTaskPending = (int)NewTaskOption.NONE;
                stepsPanel1.TaskBoxIndex = _currentTask;
            }
            else
            {
                // The model is applied with userSelection false, so no save question appears, and
                // the new setup task is started explicitly afterwards.
                stepsPanel1.TaskBoxIndex = (int)ProductTask.SETUP;
                SelectModelButton(action, false);
                StartNewTask((int)ProductTask.SETUP);
            }
        }

        private void clearConsoleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clear and Save are ignored while the console is disabled.
            if (_consoleEnabled)
                console.Clear();
        }

        private void saveConsoleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_consoleEnabled)
                console.Save();
        }

        private void ConvertInspectionAndRefreshView(string newVersion)
        {
            // _convertingInspection stays true for the whole rebuild; it is reset below, after the
            // outputs have been re-bound.
            _convertingInspection = true;

            //We have to work on a copy in the PreRunMode, so the true _pre_run_mode_array
            //is not modified
            int previousPreRunMode = _curInspection.PreRunMode;
            // The inspection's PreRunMode is forced to the default for the conversion and restored
            // at the end of the method. There is no try/finally, so an exception in between leaves
            // the default value and the converting flag in place.
            _curInspection.PreRunMode = InspManagerDLL.DefaultSettings.PRE_RUN;

            // Every image tool's ROI, its menu entry and any internal or external ROI are removed
            // from the tool container before conversion, so the synchronisation afterwards can add
            // them again.
            foreach (LogicalTool t in _curInspection.InspectionToolsPool)
            {
                if (!SVSToolFactory.IsLogicalTool(t.ToolType))
                {

                    toolContainer1.RemoveTool(((Tool)t).ToolRoi);
                    toolContainer1.RemoveToolToMenu(((Tool)t));

                    if (((Tool)t).ToolRoi.InternalROI != null)
                        toolContainer1.RemoveTool(((Tool)t).ToolRoi.InternalROI);

                    if (((Tool)t).ToolRoi.ExternalROI != null)
                        toolContainer1.RemoveTool(((Tool)t).ToolRoi.ExternalROI);
                }
            }

            this.toolContainer1.Invalidate();

            // For any target other than VSTR_5_0, a single-line locator in the pool turns on the
            // locator box in the steps panel.
            if (newVersion != VersionStrings.VSTR_5_0)
            {
                foreach (LogicalTool l in _curInspection.InspectionToolsPool)
                {
                    if (l.ToolType == SVSToolFactory.GetToolTypeFromUserFriendlyString(SVSToolFactory._sLocator_SingleLine))
                        stepsPanel1.LocatorBoxEnabled = true;
                }
            }

            // Conversion runs before synchronisation, so the form reads the converted tools and
            // outputs.
            _curInspection.ConvertVersion(newVersion);
            SynchronizeForm1WithInspection_AfterConvert();

            // Each output takes the output modes allowed by the converted inspection.
            foreach (LogicalOutput o in _curInspection.InspectionOutputParams)
            {
                o.AllowedModes = _curInspection.OUTPUTMODES;
            }

            _convertingInspection = false;

            if (_activePanel == (int)PanelIndexes.OUTPUTS)
                logicalToolContainer.Activated();

            AdjustControlPanel(diagnosticPanel);
            // Results are recomputed with Teaching set to true, and the flag is cleared right
            // after.
            Teaching = true;
            UpdateInspectionResults();
            Teaching = false;

            if (_step == (int)VisionProStatus.STEP_ROI)
                SetROIVisible(false);

            _curInspection.PreRunMode = previousPreRunMode;
        }

        private bool CheckInspectionVersion()
        {
            // This is an exact string comparison, not CompareVersions, so the inspection must
            // carry the very text that the firmware mapping returns.
            String actualVersion = _curInspection.InspectionVersion.ToString();
            String desiredVersion = Versions.GetBytestreamVersionFromFwVersion(_fwVersion);

            return actualVersion.Equals(desiredVersion);
        }

        private void AskForConversionBeforeSave(String actualVersion, String desiredVersion)
        {
            // A fresh modal question is built each time; its message is three localized parts
            // around the current and the required version.
            questionWindow = new QuestionWindowVariableDim(culture, this);

            questionWindow.NO_VISIBLE = false;
            questionWindow.Message = questionWindow_message8a+
                              actualVersion+
                              questionWindow_message8b+
                              desiredVersion+
                              questionWindow_message8c;
            questionWindow.UserEvent += new QuestionWindowVariableDim.UserEventHandler(ManageRequestForConversion);
            // The answer is handled by ManageRequestForConversion, which closes the window.
            questionWindow.ShowDialog();
        }

        private void DoSaveOnSvS()
        {
            // The menu, toolbar and configure step stay disabled while the sensor settings window
            // is open.
            menuStrip1.Enabled = false;
            toolStrip1.Enabled = false;
            stepsPanel1.SetStepEnabled(CONFIGURE_STEP, false);

            // If the settings window cannot be set up, everything is enabled again at once.
            if (initSettingsWindow())
            {
                // The ASCII-only rule for versions 1.2 and lower matches the one in
                // toolStripNameTextBox_KeyPress.
                if (InspManagerDLL.InspVersion.CompareVersions(_curInspection.InspectionVersion.ToString(), "1.2") <= 0)
                {
                    sensorSettingsWindow.ASCII_Only = true;
                }
                else
                {
                    sensorSettingsWindow.ASCII_Only = false;
                }

                sensorSettingsWindow.InspectionName = _curInspection.InspectionName;

                sensorSettingsWindow.SAVE_ONLY_ENABLED = true;
                sensorSettingsWindow.WORK = PelraLor.WorkRequested.SAVE;

                // The window opens in save-only mode and is modeless, so this method returns while
                // the controls are still disabled.
                sensorSettingsWindow.Show();
            }
            else
            {
                menuStrip1.Enabled = true;
                toolStrip1.Enabled = true;
                stepsPanel1.SetStepEnabled(CONFIGURE_STEP, true);
            }
        }

        private void ManageRequestForConversion(object sender, UserEventArgs se)
        {
            // The question window is closed before the answer is acted on.
            questionWindow.Close();

            switch (se._action)
            {
                // Yes converts to the firmware's bytestream version and then saves, in that order,
                // so the sensor receives the converted inspection.
                case (int)UserAction.YESOPTION:   // YES SAVE

                    ConvertInspectionAndRefreshView(InspManagerDLL.Versions.GetBytestreamVersionFromFwVersion(_fwVersion));

                    DoSaveOnSvS();


                    break;

                case (int)UserAction.NOOPTION:   // NO SAVE

                    // No, and action value 2, abandon the pending diagnostic run and enable its
                    // Run button again.
                    diagnosticPending = false;
                    diagnosticPanel.RunButtonEnabled = true;

                    break;

                case 2:
                    diagnosticPending = false;
                    diagnosticPanel.RunButtonEnabled = true;

                    break;
            }

        }


        private void simExecutionTimer_Tick(object sender, EventArgs e)
        {
            Console.WriteLine("SIMULATOR TIMEOUT");

            // The timer is stopped first, so the abort sequence runs only once.
            simExecutionTimer.Stop();
            ClosingConnectionWithSimulator = true; //Serve per non bloccare l'applicazione su MessageBox.Show

            //Dal momento che è arrivato un messaggio di errore chiudiamo il programma
            try
            {
                // Each process whose name starts with SVSSocketManager is killed. A failure is
                // logged, and the shutdown goes on.
                foreach (Process p in Process.GetProcesses())
                {
                    if (p.ProcessName.StartsWith("SVSSocketManager"))
                        p.Kill();
                }
            }
            catch (Exception ex)
            {
                LogUtilities.PrintLogMessage("ERRORE IN CHIUSURA EMULATORE: ");
                LogUtilities.PrintLogMessage(ex);
            }


            // The log text records the state, the step, the inspection name, the tool count and
            // one line per tool type, for example "Step: 2" followed by "TOOLS: 3" and three "- "
            // lines.
            string instanceDesc =
            "SIMULATOR TIMEOUT: APPLICATION ABORTED!\r\nState: ";

            if (_state == (int)MachineStates.OFF_LINE)
                instanceDesc += "Off Line\r\n";
            else
                instanceDesc += "On Line\r\n";

            instanceDesc += "Step: " + _step + "\r\nCURRENT INSPECTION INFO:\r\nInspection name: " + _curInspection.InspectionName + "\r\nTOOLS: " + _curInspection.InspectionToolsPool.Count + "\r\n";

            foreach (LogicalTool t in _curInspection.InspectionToolsPool)
                instanceDesc += "- " + ParamsTable.GetToolTypeAsString(t.ToolType) + "\r\n";

            LogUtilities.PrintLogMessage(instanceDesc);

            // The sensor link is closed only if it is still connected.
            if (svsConnManager.IsConnected)
                svsConnManager.DisconnectFromSVS();

            DisplayMessage((int)MsgType.FATAL, "WARNING: Unhandled Exception occurred in SVS2 GUI!! PROGRAM ABORTED.");

            // The UI thread sleeps for three seconds after the fatal message and then exits the
            // application.
            Thread.Sleep(3000);

            Application.Exit();
        }


    }
}
