/*
 * Drives the main form's three-step workflow of reference image, tools setting and inspection
 * setting, and the switch between offline setup and online work with a sensor. The steps panel's
 * user-event handler dispatches on an action code: it opens new/open dialogs, starts sensor
 * discovery, selects tools, stores the reference image, and enters the run, diagnostic, outputs or
 * settings views. Most of those paths go through ChangeStep, which first asks
 * VerifyStepPreconditions whether the move from the current step is allowed, then updates _step
 * and enables or disables controls to match. Handlers for the question, connection and startup
 * windows either start background workers or connect to a sensor by IP. The pieces share form
 * state such as _step, _state, _curInspection, _refImage, _step3ButtonClicked and the
 * _savedOnPC/_savedOnSensor flags. ChangeStep and UpdateOutputPanelAdv re-run themselves on the UI
 * thread when called from another thread.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using VisionToolLibrary5;
using CustomSteps;
using WPFResourceLibrary.Shared;
using VisionToolLibrary5.Utils;
using InspManagerDLL;
using PelraLor;

namespace BLayout
{   
    /// <summary>
    /// Represents the main form of the application.
    /// </summary>
    public partial class Form1 : Form
    {
        //Event handler for the StepsPanel component that allows the user to move
        //from a step to another and managing the basic behavior of the steps in 
        //terms of which tools are available and if the reference is enabled.
        private void stepsPanel1_UserEvent(object sender, UserEventArgs evt)
        {
            // The action code is compared against UserAction values cast to int; _value carries
            // the action's payload, whose type differs by action (a step number, a task kind, a
            // tool name string or an IP).
            int userAction = evt._action;

            // While _updatingCulture is set, every action is ignored outright. Because this
            // returns, the final reset of _step3ButtonClicked to -1 is skipped as well.
            if (_updatingCulture)
            {
                return;
            }

            switch (userAction)
            {
                case (int)UserAction.FORWARD:
                
                    // For FORWARD the payload is the number of the step to move to.
                    int newStepForw = Convert.ToInt32(evt._value);
                    // Marking NS before calling ChangeStep makes its InspectionSetting branch show
                    // the focused tool's GUI view, rather than the run or diagnostic panel.
                    if (newStepForw == (int)ApplicationStep.InspectionSetting)
                    {
                        _step3ButtonClicked = (int)StepsPanel.Step3ButtonClicked.NS;
                    }
                    // ChangeStep is only called when the target differs from _step. If it refuses,
                    // the early return also skips the final reset, so an NS mark set just above
                    // stays in _step3ButtonClicked.
                    if ((newStepForw != _step) && (!ChangeStep(newStepForw)))
                    {
                        return;
                    }
                    break;
                
                case (int)UserAction.NEW_TASK:
                    // A positive task kind locks the menu, the toolbar and the ReferenceImage step
                    // while the request is handled. The sensor-settings failure path below undoes
                    // exactly these three changes.
                    if ((int)evt._value > 0)
                    {
                        menuStrip1.Enabled = false;
                        toolStrip1.Enabled = false;
                        stepsPanel1.SetStepEnabled((int)ApplicationStep.ReferenceImage, false);
                    }
                    // The user is asked about saving only when an inspection and a reference image
                    // both exist and _savedOnPC is false; _savedOnSensor is not consulted here.
                    // Tool selection and SETROI clear _savedOnPC, which re-arms this question.
                    if ((_curInspection != null) && (_refImage != null) && (!_savedOnPC))
                    {
                        // A fresh question window is built every time, and the handler that
                        // matches the task kind is subscribed before the modal ShowDialog call. If
                        // the value is none of TASK_NEW, TASK_PC or TASK_SVS, no handler is
                        // attached, and the answer starts nothing from here.
                        questionWindow = new QuestionWindowVariableDim(culture, this);
                        questionWindow.Message = questionWindow_message2;
                        switch ((int)evt._value)
                        {
                            case TASK_NEW: //new
                                questionWindow.UserEvent += new QuestionWindowVariableDim.UserEventHandler(ManageRequestForSavingOnNewInspection);
                                break;

                            case TASK_PC: //openpc
                                questionWindow.UserEvent += new QuestionWindowVariableDim.UserEventHandler(ManageRequestForSavingOnOpenFromPC);
                                break;

                            case TASK_SVS: //opensensor
                                questionWindow.UserEvent += new QuestionWindowVariableDim.UserEventHandler(ManageRequestForSavingOnOpenFromSVS);
                                break;
                        }
                        questionWindow.ShowDialog();
                        
                    }
                    else
                    {
                        if ((int)evt._value == (int)StepsPanel.OpenType.Sensor)
                        {
                            // When initSettingsWindow succeeds, the sensor settings window is
                            // shown modeless, limited to opening and tagged with OpenFromSensor.
                            // On failure, the pending task is cleared, the task box returns to
                            // _currentTask, and the controls locked above are re-enabled.
                            if (initSettingsWindow())
                            {
                                sensorSettingsWindow.OPEN_ONLY_ENABLED = true;
                                sensorSettingsWindow.WORK = WorkRequested.OpenFromSensor;
                                sensorSettingsWindow.Show();
                            }
                            else
                            {
                                _newTaskPending = NEW_TASK_NONE;
                                stepsPanel1.TaskBoxIndex = _currentTask;
                                menuStrip1.Enabled = true;
                                toolStrip1.Enabled = true;
                                stepsPanel1.SetStepEnabled((int)ApplicationStep.ReferenceImage, true);
                            }
                        }
                        else
                        {
                            if ((int)evt._value == (int)StepsPanel.OpenType.NewTask)
                            {
                                // A NewTask request opens the model selection dialog modally,
                                // seeded with _currentModelType. Its choice comes back through
                                // modelSelection_UserEvent, not through this method.
                                modelSelection = new ModelWindowPRO(_currentModelType, culture, this);
                                ((ModelWindowPRO)modelSelection).UserEvent += new ModelWindowPRO.UserEventHandler(modelSelection_UserEvent);
                                modelSelection.ShowDialog();
                            }
                            else
                            {
                                // Any other task kind is passed straight to StartNewTask, with no
                                // dialog.
                                StartNewTask(((int)evt._value));
                            }
                        }
                    }
                    break;


                case (int)UserAction.SETUPMODE:
                    
                    // _state is set to offline before ChangeStep. As a result, ChangeStep's
                    // ReferenceImage branch, which picks its panel from _state, chooses
                    // refImageSetupPanel instead of livePanel2.
                    _state = OFFLINE_STATE;
                    if (!simCommManager.IsConnected)
                    {
                        ConnectToSVSSimulator();
                    }
                    // Moving to ReferenceImage is accepted from every known step, so this call
                    // succeeds whenever the step actually changes. VerifyStepPreconditions returns
                    // 0 both from ToolsSetting back to ReferenceImage and from InspectionSetting.
                    ChangeStep((int)ApplicationStep.ReferenceImage);
                    
                    // The sensor link is dropped only when no connection attempt is still running,
                    // as reported by IsConnectingToSVS.
                    if (svsConnManager.IsConnected && !IsConnectingToSVS)
                    {
                        DisconnectFromSVS();
                    }
                    // Offline mode re-enables the task box and the new/open commands that the
                    // ONLINE branch disables.
                    stepsPanel1.TaskBoxEnabled = true;
                    newToolStripButton.Enabled = true;
                    newToolStripMenuItem.Enabled = true;
                    openToolStripButton.Enabled = true;
                    openToolStripMenuItem.Enabled = true;

                    // With no inspection loaded, the welcome panel replaces whatever ChangeStep
                    // chose; otherwise the reference image setup panel is shown.
                    if (_curInspection == null)
                    {
                        AdjustControlPanel(welcomePanel);
                    }
                    else
                    {
                        AdjustControlPanel(refImageSetupPanel);
                    }
                    this.openToolStripButton.Enabled = true;
                    this.newToolStripButton.Enabled = true;
                    // A connection window left open by the ONLINE branch is closed here, and the
                    // toolbar that branch disabled is re-enabled.
                    if ((connectionWindow != null) && (connectionWindow.Visible))
                    {
                        toolStrip1.Enabled = true;
                        connectionWindow.Close();
                    }
                    break;

                case (int)UserAction.ONLINE:

                    // Here ChangeStep runs before _state becomes CONVIS_STATE. Its ReferenceImage
                    // branch therefore picks a panel based on the state being left.
                    ChangeStep((int)ApplicationStep.ReferenceImage);
                    _state = CONVIS_STATE;
                    if (!simCommManager.IsConnected)
                    {
                        ConnectToSVSSimulator();
                    }
                    
                    // startup_UserEvent sets startingUp to true. While it is set, this branch only
                    // clears it, so the first ONLINE action after the startup window neither opens
                    // the connection window nor starts another discovery.
                    if (!startingUp)
                    {
                        // Once _chooseOnLineOption is true, ONLINE shows the connection window,
                        // unless the discovery pane is already the control panel. While it is
                        // false, ONLINE runs discovery directly and then sets the flag, so the
                        // next ONLINE action shows the window.
                        if (_chooseOnLineOption)
                        {
                            if (!(splitter221.ControlPanel is DiscoveryPane))
                            {
                                // The connection window is reused until it is null or disposed.
                                // The handler is subscribed only when a window is created, so each
                                // instance has exactly one subscription from here.
                                if ((connectionWindow == null) || (connectionWindow.IsDisposed))
                                {
                                    connectionWindow = new ConnectWindow(culture, this);
                                    connectionWindow.UserEvent += new ConnectWindow.UserEventHandler(connectionWindow_UserEvent);
                                }
                                // The IP box is prefilled with _currentSVSIP. The toolbar stays
                                // disabled until connectionWindow_UserEvent hides the window, or
                                // SETUPMODE closes it.
                                connectionWindow.IPText = _currentSVSIP;
                                connectionWindow.Visible = true;
                                toolStrip1.Enabled = false;
                                connectionWindow.Show();
                            }
                            Console.WriteLine("VISUALIZZAZIONE FINESTRA IN CORSO");
                            
                        }
                        else
                        {
                            // Discovery is refused while the worker is still busy. The early
                            // return shows an error and also skips the final reset of
                            // _step3ButtonClicked.
                            if (discoveryWorker.IsBusy)
                            {
                                DisplayMessage((int)DisplayType.ERROR, workerWindow_message32);
                                LogUtilities.PrintLogMessage("Steps Panel - on line selection: discoveryWorker is Busy. ");
                                
                                return;
                            }

                            // The discovery sequence shows the worker message, disables both mode
                            // toggles, sets the FINDSVS command, and arms discoveryTimer at 10000
                            // ms (10 s) before starting the worker. The UI thread then sleeps 100
                            // ms before clearing and showing the discovery panel. The same
                            // sequence appears in the connection and startup handlers.
                            _chooseOnLineOption = true;
                            workerWindowMessage = workerWindow_message10;
                            DisplayMessage((int)DisplayType.WORKER, workerWindowMessage, false);
                            stepsPanel1.OffLineEnabled = false;
                            stepsPanel1.OnLineEnabled = false;
                            _discoveryCommand = SVSDiscoveryManager.DISCOVERY_COMMANDS.FINDSVS;
                            discoveryTimer.Interval = 10000;
                            discoveryTimer.Start();
                            discoveryWorker.RunWorkerAsync();
                            Thread.Sleep(100);
                            discoveryPanel.ClearView();
                            AdjustControlPanel(discoveryPanel);
                        }
                    }
                    else
                    {
                        startingUp = false;
                    }

                    // Online mode locks task selection and the new/open commands; the SETUPMODE
                    // branch unlocks them.
                    stepsPanel1.TaskBoxEnabled = false;
                    newToolStripButton.Enabled = false;
                    newToolStripMenuItem.Enabled = false;
                    openToolStripButton.Enabled = false;
                    openToolStripMenuItem.Enabled = false;

                    break;

                case (int)UserAction.TOOL_SELECTED:
                    ///Here is the management for the tool type selection.
                    /// It verifies if the current view is the inspection tools view 
                    /// and otherwise changes the layout. 
                    /// Also checks if the current step is not the step 2 and in 
                    /// this case changes the current step.
                    if (_activePanel != (int)FormView.INSPECTIONTOOLS)
                    {
                        SetButtonSelected(ipButton, toolContainer1);
                    }
                    if (_step != (int)ApplicationStep.ToolsSetting)
                    {
                        if (!ChangeStep((int)ApplicationStep.ToolsSetting))
                        {
                            return;
                        }
                    }

                    // The payload is a tool name string. An unrecognised name maps to
                    // ToolType.NONE, which skips tool placement but still clears the saved flags
                    // below.
                    ToolType newToolType = ParamsTable.GetToolTypeFromString(evt._value.ToString());

                    if (newToolType != ToolType.NONE)
                    {
                        // The upper-cased tool name is passed by ref, so
                        // PerformPreToolAdditionSteps may change it. The cursor is then built from
                        // _curToolType as it stands after that call, not from newToolType.
                        string tName = ToolName.GetToolName(((string)evt._value).ToUpper());
                        this.PerformPreToolAdditionSteps(ref tName, newToolType);
                        SetCursor(CursorsFactory.CreateToolCursor(this._curToolType));
                        this.toolContainer1.SetCursorTypeOnCanvas(this._curToolType);
                        // _mouseCapture stays true until ChangeStep's ReferenceImage or
                        // InspectionSetting branch clears it. Those branches also restore the
                        // default cursor and reset both combo boxes.
                        this._mouseCapture = true;
                        
                    }
                    // Both flags are cleared even when no tool type was recognised, so a later
                    // new/open task asks about saving again.
                    _savedOnSensor = false;
                    _savedOnPC = false;

                    break;

                case (int)UserAction.LOGICAL_TOOL_SELECTED:
                    // If the form is already in ToolsSetting with another view active, only the
                    // view is switched. Otherwise ChangeStep is called; when _step is already
                    // ToolsSetting it returns true at once, so only a refused move from another
                    // step ends the handler.
                    if ((_step == (int)ApplicationStep.ToolsSetting) && (_activePanel != (int)FormView.INSPECTIONTOOLS))
                        {
                            SetButtonSelected(ipButton, toolContainer1);
                        }
                    else
                    {
                        if (!ChangeStep((int)ApplicationStep.ToolsSetting))
                        {
                            return;
                        }
                    }

                    // The payload "NONE", in any letter case, means no tool was picked; only the
                    // saved flags are cleared.
                    if (!((evt._value).ToString()).ToUpper().Equals("NONE"))
                    {
                        // newToolType is the variable declared in the TOOL_SELECTED case, since
                        // every case of a switch shares one scope.
                        newToolType = ParamsTable.GetToolTypeFromString(evt._value.ToString());
                        if (newToolType != ToolType.NONE)
                        {
                            _curToolType = newToolType;
                            // Each logical tool gets the next counter value as a name suffix. For
                            // example, with _toolCounter at 3, the counter becomes 4 and the name
                            // is the tool's name followed by 4.
                            _toolCounter += 1;

                            _curToolName = ToolName.GetToolName(((string)evt._value).ToUpper()) + _toolCounter;
                            SetCursor(CursorsFactory.CreateToolCursor(this._curToolType));
                            this.toolContainer1.SetCursorTypeOnCanvas(this._curToolType);
                            this._mouseCapture = true;
                        }

                    }
                    _savedOnPC = false;
                    _savedOnSensor = false;
                   

                    break;

                case (int)UserAction.RUN_MODE:
                    // RUN is marked so that ChangeStep's InspectionSetting branch shows runPanel2.
                    // The result of ChangeStep is ignored here.
                    _step3ButtonClicked = (int)StepsPanel.Step3ButtonClicked.RUN;
                    ChangeStep((int)ApplicationStep.InspectionSetting);
                    Teaching = false;
                    // If ChangeStep refused or skipped the move, the panel selection and _step are
                    // set to InspectionSetting directly. This bypasses the rest of ChangeStep's
                    // setup for that step.
                    if (_step != (int)ApplicationStep.InspectionSetting)
                    {
                        stepsPanel1.StepSelected = (int)ApplicationStep.InspectionSetting;
                        _step = (int)ApplicationStep.InspectionSetting;
                    }

                    // Film-strip loading needs an inspection. Unloading is enabled exactly when
                    // the film strip holds images.
                    if ((_curInspection != null))
                    {
                        FSLoadImage.Enabled = true;
                    }
                    if (filmStripContainer1.FilmStrip.IsEmpty)
                    {
                        FSUnload.Enabled = false;
                    }
                    else
                    {
                        FSUnload.Enabled = true;
                    }

                    AdjustControlPanel(runPanel2);
                    AdjustHelpFile();
                    UpdateOutputs();
                    // Leaving the image-processing view puts the inspection tools view back in
                    // front.
                    if (_activePanel == (int)FormView.IMAGEPROCESSING)
                    {
                        SetButtonSelected(ipButton, toolContainer1);
                    }
                    break;


                case (int)UserAction.DIAGNOSTIC:
                    _step3ButtonClicked = (int)StepsPanel.Step3ButtonClicked.DIG;
                    // Unlike RUN_MODE, a refused move to InspectionSetting ends the DIAGNOSTIC
                    // action before any panel change.
                    if (!ChangeStep((int)ApplicationStep.InspectionSetting))
                    {
                        return;
                    }

                    // If graphic diagnostics are already enabled, only the view is adjusted.
                    // Otherwise InitDiagnosticView sets the diagnostic view up first.
                    if (diagnosticPanel.IsGraphicEnabled())
                    {
                        if (_activePanel == (int)FormView.IMAGEPROCESSING)
                        {
                            SetButtonSelected(ipButton, toolContainer1);
                        }
                    }
                    else
                    {
                        InitDiagnosticView();
                    }

                    // Both film-strip load and unload are disabled while diagnostics are shown.
                    FSLoadImage.Enabled = false;
                    FSUnload.Enabled = false;
                    AdjustControlPanel(diagnosticPanel);
                    AdjustHelpFile();
                    UpdateOutputs();
                    break;


                case (int)UserAction.OUTPUTS:
                    // oButtonPressed is true only for the duration of this ChangeStep call. It
                    // stops the ToolsSetting branch from replacing the control panel with the
                    // focused tool's view, so outputsPane stays shown.
                    oButtonPressed = true;
                    ChangeStep((int)ApplicationStep.ToolsSetting);
                    AdjustControlPanel(outputsPane);
                    AdjustHelpFile();

                    if (!_outputsPanelEnabled)
                    {
                        SetEnableOutputs(true);
                    }

                    if (!_statisticsPanelEnabled)
                    {
                        SetEnableStatistics(true);
                    }

                    // The logical tools view is selected only for a nonzero _currentModelType.
                    if ((_activePanel != (int)FormView.LOGICALTOOLS) && (_currentModelType != 0))
                    {
                        SetButtonSelected(oButton, logicalToolContainer);

                    }

                    oButtonPressed = false;

                    break;

                case (int)UserAction.SETROI:
                  
                    LogUtilities.PrintLogMessage("Premuto Set Reference Image");
                    // Live acquisition is stopped before the current image is captured as the
                    // reference.
                    if (_live)
                    {
                        StopLive();
                    }
                    LogUtilities.PrintLogMessage("Live Stopped");
                    stepsPanel1.TestButtonEnabled = true;
                    stepsPanel1.SettingsButtonEnabled = true;
                    // StartButtonEnabled mirrors RunEnabled here in both directions, unlike
                    // ChangeStep, which only ever turns it on.
                    if (RunEnabled())
                    {
                        stepsPanel1.StartButtonEnabled = true;
                    }
                    else
                    {
                        stepsPanel1.StartButtonEnabled = false;
                    }

                    // The old reference bitmap is disposed, and both panels drop their references
                    // to reference images before a new file is written.
                    if (_refImage != null)
                    {
                        _refImage.Dispose();
                        runPanel2.ReferenceImage = null;
                        diagnosticPanel.ReferenceImage = null;
                    }
                    // The image at _curImageName is loaded and saved over _curRefImageName. The
                    // frame is built from that file, and _refImage is loaded again from the same
                    // file instead of reusing cur, which is disposed afterwards.
                    Bitmap cur = null;
                    LoadBitmap(out cur, _curImageName);
                    cur.Save(_curRefImageName);

                    this._refImageFrame = BitmapUtilities.FileBmpToFrame(_curRefImageName);
                    Bitmap refImage = null;
                    LoadBitmap(out refImage, _curRefImageName);
                    cur.Dispose();
                    _refImage = refImage;
                    // Each non-logical tool in the pool has its ROI reset against the new
                    // reference. Logical tools are skipped, since only Tool instances are cast and
                    // reset.
                    if (_curInspection != null)
                    {
                        foreach (LogicalTool t in _curInspection.InspectionToolsPool)
                        {
                            if (!InspManagerDLL.SVSToolFactory.IsLogicalTool(t.ToolType))
                            {
                                ((Tool)t).resetRoi();
                            }
                        }
                    }
                    if (SaveOnSVSEnabled())
                    {
                        saveOnSVSToolStripMenuItem1.Enabled = true;
                        saveOnSVSToolStripMenuItem.Enabled = true;
                    }

                    // The ToolsSetting step is enabled and selected in the panel before ChangeStep
                    // runs. The film strip then stores the new reference.
                    if (!stepsPanel1.StepEnabled((int)ApplicationStep.ToolsSetting))
                    {
                        stepsPanel1.SetStepEnabled((int)ApplicationStep.ToolsSetting, true);
                    }

                    if (stepsPanel1.StepSelected != (int)ApplicationStep.ToolsSetting)
                    {
                        stepsPanel1.StepSelected = (int)ApplicationStep.ToolsSetting;
                    }

                    filmStripContainer1.FilmStrip.StoreReferenceImage();
                   
                    // From ReferenceImage, VerifyStepPreconditions requires both an inspection and
                    // a reference image. _refImage was just set, so the outcome here depends on
                    // _curInspection; a refusal returns before the saved flags are cleared.
                    if (!ChangeStep((int)ApplicationStep.ToolsSetting))
                    {
                        return;
                    }

                    
                    this._savedOnSensor = false;
                    this._savedOnPC = false;
                    break;

                case (int)UserAction.LOAD_SETTINGS:
                    // The settings panel is shown before ChangeStep. _step3ButtonClicked is -1 at
                    // this point, which matches no case in ChangeStep's panel switch, so the
                    // InspectionSetting branch leaves this panel in place.
                    AdjustControlPanel(runSettingsPanelAdv);
                    ChangeStep((int)ApplicationStep.InspectionSetting);
                    if ((_curInspection != null))
                    {
                        FSLoadImage.Enabled = true;
                    }
                    if (filmStripContainer1.FilmStrip.IsEmpty)
                    {
                        FSUnload.Enabled = false;
                    }
                    else
                    {
                        FSUnload.Enabled = true;
                    }
                    AdjustHelpFile();
                    if (!_outputsPanelEnabled)
                    {
                        SetEnableOutputs(true);
                    }

                    if (!_statisticsPanelEnabled)
                    {
                        SetEnableStatistics(true);
                    }
                    break;
            }

            // Every completed action resets the step-3 marker, so only the action that set it
            // influences the next InspectionSetting entry. The early returns above skip this
            // reset.
            _step3ButtonClicked = -1;
        }

       

        private void questionWindow_UserEvent(object sender, UserEventArgs se)
        {
            // Handles the answer from the question window. The window is closed first whatever the
            // answer, and the handler acts only in STATE_DIAGNOSTIC.
            int act = se._action;

            questionWindow.Close();

            switch (act)
            {
                case (int)UserAction.YESOPTION:
                    if (_state == STATE_DIAGNOSTIC) //Save Online
                    {
                        // On YES, diagnosticPending is set before SaveInspectionOnline, so the
                        // online save runs with the pending diagnostic flagged.
                        diagnosticPending = true;
                        SaveInspectionOnline();
                    }
                    break;


                case (int)UserAction.NOOPTION:

                    if (_state == STATE_DIAGNOSTIC) //Save Online
                    {
                        // On NO, no save is made and diagnostics start directly: the full
                        // diagnostic worker if graphics are enabled, the fast worker otherwise.
                        // Either one is refused with an error while it is still busy.
                        if (diagnosticPanel.IsGraphicEnabled())
                        {
                            if (diagnosticWorker.IsBusy)
                            {
                                DisplayMessage((int)DisplayType.ERROR, workerWindow_message32);
                                LogUtilities.PrintLogMessage("Question Window - save on SVS: diagnosticWorker is Busy. ");
                                return;
                            }
                            Console.WriteLine("diagnosticWorker.RunWorkerAsync");
                            diagnosticWorker.RunWorkerAsync();
                        }
                        else
                        {
                            if (fastDiagnosticWorker.IsBusy)
                            {
                                DisplayMessage((int)DisplayType.ERROR, workerWindow_message32);
                                LogUtilities.PrintLogMessage("Question Window - save on SVS: fastDiagnosticWorker is Busy. ");
                                return;
                            }
                            fastDiagnosticWorker.RunWorkerAsync();
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Here are managed the messages from the connection window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="se"></param>
        private void connectionWindow_UserEvent(object sender, UserEventArgs se)
        {
            switch (se._action)
            {
                // Runs the same discovery sequence as the ONLINE branch. After it starts, the
                // toolbar is re-enabled and the window is hidden rather than closed, so the ONLINE
                // branch can show it again.
                case (int)UserAction.ACTIVATE_DISCOVERY:
                    if (discoveryWorker.IsBusy)
                    {
                        DisplayMessage((int)DisplayType.ERROR, workerWindow_message32);
                        LogUtilities.PrintLogMessage("Connection Window - activate discovery: discoveryWorker is Busy. ");

                        // When the worker is busy, the window stays visible and the toolbar stays
                        // disabled.
                        return;
                    }

                    workerWindowMessage = workerWindow_message10;
                    DisplayMessage((int)DisplayType.WORKER, workerWindowMessage, false);
                    stepsPanel1.OffLineEnabled = false;
                    stepsPanel1.OnLineEnabled = false;
                    _discoveryCommand = SVSDiscoveryManager.DISCOVERY_COMMANDS.FINDSVS;
                    discoveryTimer.Interval = 10000;
                    discoveryTimer.Start();
                    discoveryWorker.RunWorkerAsync();
                    Thread.Sleep(100);
                    discoveryPanel.ClearView();
                    AdjustControlPanel(discoveryPanel);

                    toolStrip1.Enabled = true;
                    connectionWindow.Visible = false;
                    break;
                case (int)UserAction.OK:
                    // The payload is the IP typed by the user. The window is hidden before
                    // ConnectToSVS is called.
                    toolStrip1.Enabled = true;
                    connectionWindow.Visible = false;
                    String IPString = Convert.ToString(se._value);
                    Console.WriteLine("Valore IP: " + IPString);
                    ConnectToSVS(IPString); 

                    break;
                case (int)UserAction.SETUP_ON_FILE:
                    toolStrip1.Enabled = true;
                    connectionWindow.Visible = false;
                    // Choosing setup on file only checks the offline toggle and hides the window.
                    stepsPanel1.OffLineChecked = true;
                    break;
                default:
                    break;
            }
        }

        private void startup_UserEvent(object sender, UserEventArgs se)
        {
            // Closing the startup window re-enables both mode toggles and the toolbar. startingUp
            // is set before any toggle changes, so the next ONLINE action in stepsPanel1_UserEvent
            // only clears the flag.
            int action = se._action;

            stepsPanel1.OnLineEnabled = true;
            stepsPanel1.OffLineEnabled = true;
            toolStrip1.Enabled = true;
            startup.Close();
            startingUp = true;

            switch (action)
            {
                case (int)UserAction.ACTIVATE_DISCOVERY:
                    if (discoveryWorker.IsBusy)
                    {
                        // A busy discovery worker returns here with startingUp still true and
                        // neither toggle checked.
                        DisplayMessage((int)DisplayType.ERROR, workerWindow_message59);

                        LogUtilities.PrintLogMessage("StartUp Window - activate discovery: discoveryWorker is Busy. ");

                        return;
                    }

                    stepsPanel1.OnLineChecked = true;
                    workerWindowMessage = workerWindow_message10;
                    DisplayMessage((int)DisplayType.WORKER, workerWindowMessage, false);
                    stepsPanel1.OffLineEnabled = false;
                    stepsPanel1.OnLineEnabled = false;
                    _discoveryCommand = SVSDiscoveryManager.DISCOVERY_COMMANDS.FINDSVS;
                    discoveryTimer.Interval = 10000;
                    discoveryTimer.Start();
                    discoveryWorker.RunWorkerAsync();
                    Thread.Sleep(100);
                    discoveryPanel.ClearView();
                    AdjustControlPanel(discoveryPanel);
                    break;
                case (int)UserAction.OK:
                    // The online toggle is checked, then the sensor at the IP in the payload is
                    // connected.
                    stepsPanel1.OnLineChecked = true;
                    ConnectToSVS(Convert.ToString(se._value));
                    break;
                case (int)UserAction.SETUP_ON_FILE:
                    stepsPanel1.OffLineChecked = true;
                    // The offline path clears startingUp itself. On the other paths, only the
                    // ONLINE branch of stepsPanel1_UserEvent clears it.
                    startingUp = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This method verifies if the step change is applicable. The step 1 is only accessible if
        /// a task is present or if the reference image is available. The step 2 is accessible only if
        /// the  reference image is set. It's always available in the other cases. The Step 3 is always
        /// accessible
        /// </summary>
        /// <param name="curStep">Curent step</param>
        /// <param name="newStep">Step to be entered</param>
        /// <returns>An integer that identifies which error has been happened if the method is not successful.
        /// 0: no error
        /// 1: step 1 can not be applied due to a lack of the reference image
        /// 2: step 2 can not be applied due to a lack of the inspection tool
        /// </returns>
        private int VerifyStepPreconditions(int curStep, int newStep)
        {
            // Result table by current step. From ReferenceImage, moving to ToolsSetting needs an
            // inspection and a reference image (else 1), and moving to any other step needs an
            // inspection with at least one tool (else 2). From ToolsSetting, moving back to
            // ReferenceImage is always 0, and anything else needs a tool (else 2). From
            // InspectionSetting every move is 0. An unknown current step leaves -1. Example: in
            // ReferenceImage with a reference image and an empty inspection, ToolsSetting gives 0
            // and InspectionSetting gives 2.
            int res = -1;
            switch (curStep)
            {
                case (int)ApplicationStep.ReferenceImage:

                    if (newStep == (int)ApplicationStep.ToolsSetting)
                    {
                        if ((_curInspection != null) && (_refImage != null))
                        {
                            res = 0;
                        }
                        else
                        {
                            res = 1;
                        }
                    }
                    else
                    {
                        if ((_curInspection != null) && (_curInspection.InspectionToolsPool.Count > 0))
                        {
                            res = 0;
                        }
                        else
                        {
                            res = 2;
                        }
                    }
                    break;
                case (int)ApplicationStep.ToolsSetting:
                    if (newStep == (int)ApplicationStep.ReferenceImage)
                    {
                        res = 0;
                    }
                    else
                    {
                        if ((_curInspection != null) && (_curInspection.InspectionToolsPool.Count > 0))
                        {
                            res = 0;
                        }
                        else
                        {
                            res = 2;
                        }
                    }
                    break;
                case (int)ApplicationStep.InspectionSetting:
                    res = 0;
                    break;
                default:
                    break;
            }

            return res;
        }

        #region Step Management

        /// <summary>
        /// This method manages the step change. It takes into consideration if the step change is possible or not.
        /// It checks also if the step is managing some resources or if it's necessary to activate them. For example
        /// about the step 1, if it's entered during the Live Mode, this last is disabled.
        /// </summary>
        /// <param name="step">The step that must be entered</param>
        /// <returns>A boolean value to know if the operation is successful</returns>
        private delegate bool ManageChangeStepCallBack(int step);
        private bool ChangeStep(int step)
        {
            #region variable declaration
            // When called from a worker thread, the call is marshalled to the UI thread with
            // Invoke. Invoke blocks until that call finishes and its bool result is returned
            // unchanged.
            if (this.InvokeRequired)
            {
                return (bool)this.Invoke(new ManageChangeStepCallBack(ChangeStep), new object[] { step });
            }

            Bitmap refImage;
            #endregion
            // Asking for the current step is a no-op that still returns true. Callers rely on this
            // to make unconditional calls.
            if (_step != step)
            {
                int res = VerifyStepPreconditions(_step, step); //verify if the task has been set and reference image
                // Codes 1 and 2 show their error messages. Any other nonzero code, such as -1 from
                // an unknown current step, fails silently; in every failing case _step stays
                // unchanged.
                if (res != 0)
                {
                    switch (res)
                    {
                        case 1:
                            DisplayMessage((int)DisplayType.ERROR, workerWindow_message26);
                            break;
                        case 2:
                            DisplayMessage((int)DisplayType.ERROR, workerWindow_message27);
                            break;
                        default:
                            break;
                    }
                    return false;
                }
                switch (step)
                {   //each branch is composed by two parts:
                    //in the first part (which is mandatory!) the current step is updated and the GUI component
                    //are adjusted in order to reflect the step's functionalities;
                    //in the second part operations according to the new state are issued: it should be checked
                    //if it's necessary to change the index of the current item in a given container, or if some
                    //functionalities need to be enabled/disabled with respect to the adopted step

                    case (int)ApplicationStep.ReferenceImage:

                        LogUtilities.PrintLogMessage("CHANGE STEP: 1");

                        // Steps 1 and 3 turn Teaching off and step 2 turns it on. Live acquisition
                        // is stopped here when it is running.
                        _step = (int)ApplicationStep.ReferenceImage;
                        Teaching = false;
                        if (_live)
                        {
                            StopLive();
                        }

                        stepsPanel1.TestButtonEnabled = true;
                        stepsPanel1.SettingsButtonEnabled = true;

                        // The Start button is only ever turned on by ChangeStep, never off.
                        if (RunEnabled())
                        {
                            stepsPanel1.StartButtonEnabled = true;
                        }

                        stepsPanel1.StepSelected = (int)ApplicationStep.ReferenceImage;

                        splitter221.ButtonsVisible = false;

                        if (_curInspection != null)
                        {
                            // Steps 1 and 2 set PreRunMode to PRERUN, while step 3 sets NOPRERUN.
                            // ROIs are hidden, the focused tool loses its focus and adorners, and
                            // the canvas is invalidated to repaint.
                            _curInspection.PreRunMode = (int)Inspection.PRERUN_MODE.PRERUN;
                            SetROIVisible(false);
                            if ((_curToolFocused != null) && (_curToolFocused is Tool))
                            {
                                ((Tool)_curToolFocused).HasFocus = false;
                                ((Tool)_curToolFocused).ToolRoi.HideAdorners();
                            }
                            toolContainer1.Invalidate();

                            // The resolution parameter is not present for External symbologies because it is not considered
                            // during the image pre-processing, speeding up inspection
                            if ((_modelType == 0) || (_currentModelType == 0) || (_modelType == 2) || (_currentModelType == 2))
                            {
                                livePanel2.ResolutionIndex = (int)RESOLUTION.FULL;
                                livePanel2.ResolutionIndexEnabled = false;
                            }
                            else
                            {
                                livePanel2.ResolutionIndexEnabled = true;
                            }
                        }

                        // An empty film strip is seeded with the current image. Its navigation
                        // buttons then follow the strip's shift-back and shift-forward
                        // availability.
                        if ((filmStripContainer1.FilmStrip.IsEmpty) && (_curImage != null))
                        {
                            filmStripContainer1.FilmStrip.LoadImage(_curImage);
                        }
                        filmStripContainer1.FilmStrip.Oscurated = false;
                        FSUpToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftBEnabled;
                        FSDownToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftFEnabled;

                        filmStripContainer1.ButtonBackEnabled = filmStripContainer1.FilmStrip.ShiftBEnabled;
                        filmStripContainer1.ButtonFwEnabled = filmStripContainer1.FilmStrip.ShiftFEnabled;

                        if (_curInspection != null)
                        {
                            FSLoadImage.Enabled = true;
                        }

                        if (filmStripContainer1.FilmStrip.IsEmpty)
                        {
                            FSUnload.Enabled = false;
                        }
                        else
                        {
                            FSUnload.Enabled = true;
                        }

                        // A tool placement still pending from a tool selection is cancelled:
                        // default cursor, both combo boxes reset, capture flag cleared.
                        if (_mouseCapture)
                        {
                            SetCursor(Cursors.Default);
                            stepsPanel1.ResetToolComboBox();
                            stepsPanel1.ResetLocatorComboBox();
                            _mouseCapture = false;
                        }

                        saveImageButton.Enabled = true;
                        scrImageButton.Enabled = true;

                        // Any state other than OFFLINE_STATE counts as online here and gets the
                        // live panel.
                        if (_state != OFFLINE_STATE) //Online
                        {
                            AdjustControlPanel(livePanel2);
                        }
                        else //Offline
                        {
                            AdjustControlPanel(refImageSetupPanel);
                        }

                        AdjustHelpFile();
                        filmStripContainer1.FilmStrip.Oscurated = false;

                        SetEnableOutputs(true);
                        SetEnableStatistics(true);

                        if (_activePanel != (int)FormView.INSPECTIONTOOLS)
                        {
                            SetButtonSelected(ipButton, toolContainer1);
                        }

                        stepsPanel1.OutputButtonEnabled = _outputsPanelEnabled;

                        break;

                    case (int)ApplicationStep.ToolsSetting:

                        LogUtilities.PrintLogMessage("CHANGE STEP: 2");

                        _step = (int)ApplicationStep.ToolsSetting;
                        // Without a sensor connection, step 2 forces the offline state and updates
                        // both toggles to match.
                        if (!svsConnManager.IsConnected)
                        {
                            stepsPanel1.OffLineChecked = true;
                            stepsPanel1.OnLineChecked = false;
                            _state = OFFLINE_STATE;
                        }
                        if (_live)
                        {
                            StopLive();
                        }

                        stepsPanel1.TestButtonEnabled = true;
                        stepsPanel1.SettingsButtonEnabled = true;

                        if (RunEnabled())
                        {
                            stepsPanel1.StartButtonEnabled = true;
                        }

                        // The step is enabled and selected in the panel only when needed, so the
                        // panel is not set again when it already shows the step.
                        if (!stepsPanel1.StepEnabled((int)ApplicationStep.ToolsSetting))
                        {
                            stepsPanel1.SetStepEnabled((int)ApplicationStep.ToolsSetting, true);
                        }

                        if (stepsPanel1.StepSelected != (int)ApplicationStep.ToolsSetting)
                        {
                            stepsPanel1.StepSelected = (int)ApplicationStep.ToolsSetting;
                        }

                        Teaching = true;

                        if (_curInspection != null)
                        {
                            _curInspection.PreRunMode = (int)Inspection.PRERUN_MODE.PRERUN;
                        }

                        filmStripContainer1.FilmStrip.Oscurated = true;

                        // Set the reference as displayed image and restore the default zoom level
                        if (_refImage != null)
                        {
                            if (_curInspection != null)
                            {
                                if (toolContainer1.BackgroundimageLayout != VisualTool.VT.ImageLayout.None)
                                {
                                    toolContainer1.BackgroundimageLayout = VisualTool.VT.ImageLayout.None;
                                }

                                toolContainer1.BackgroundImage = (System.Drawing.Image)_refImage.Clone();
                                _curImage = (System.Drawing.Image)_refImage.Clone();
                                AdjustZoomResolution();
                                // With tools present, the ROIs are shown. If the focused item is
                                // not a Tool, focus falls back to the inspection's Control. When
                                // the focused item is a non-logical tool, it gets focus and
                                // adorners.
                                if (_curInspection.InspectionToolsPool.Count > 0)
                                {
                                    SetROIVisible(true);
                                    if (!(_curToolFocused is Tool))
                                    {
                                        _curToolFocused = _curInspection.Control;
                                    }

                                    if ((_curToolFocused != null) && (!SVSToolFactory.IsLogicalTool(_curToolFocused.ToolType)))
                                    {

                                        ((Tool)_curToolFocused).HasFocus = true;
                                        ((Tool)_curToolFocused).ToolRoi.ShowAdorners();
                                    }

                                    // The OUTPUTS action sets oButtonPressed, which keeps its
                                    // outputsPane shown here. With no tools at all, the control
                                    // panel is cleared instead.
                                    if (!oButtonPressed)
                                    {
                                        AdjustControlPanel(_curToolFocused.GetView((int)CtrlViewType.GUI));
                                    }
                                }
                                else
                                {
                                    splitter221.ControlPanel = null;
                                }

                                UpdateInspectionResults();
                            }
                        }
                        // Logical tools can be moved only in step 2; step 3 turns this off again.
                        logicalToolContainer.MoveEnabled = true;

                        if (_curInspection != null)
                        {
                            // Once an inspection exists, the reference image button is disabled on
                            // entering steps 2 and 3.
                            stepsPanel1.RefImageButtonEnabled = false;
                        }


                        saveOnPCToolStripMenuItem.Enabled = true;
                        saveOnPCToolStripMenuItem1.Enabled = true;

                        // In step 2 the film strip is darkened, and its navigation, load and
                        // unload controls are all disabled.
                        FSUpToolStripButton.Enabled = false;
                        FSDownToolStripButton.Enabled = false;

                        filmStripContainer1.ButtonFwEnabled = false;
                        filmStripContainer1.ButtonBackEnabled = false;

                        FSLoadImage.Enabled = false;
                        FSUnload.Enabled = false;

                        scrImageButton.Enabled = true;
                        saveImageButton.Enabled = true;

                        if (SaveOnSVSEnabled())
                        {
                            saveOnSVSToolStripMenuItem.Enabled = true;
                            saveOnSVSToolStripMenuItem1.Enabled = true;
                        }

                        logicalToolContainer.LogicalToolSelectionEnabled = true;

                        // The help page is step2Std in MAIN menu mode and step2Exp in any other
                        // mode.
                        if (_menuMode == (int)MENU.MAIN)
                        {
                            _curHelpUri = "file://" + helpPath + "/step2Std.html";
                            _curHelpPage = "step2Std";
                        }
                        else
                        {
                            _curHelpUri = "file://" + helpPath + "/step2Exp.html";
                            _curHelpPage = "step2Exp";
                        }
                        splitter221.WebBrowserURI = _curHelpUri;

                        // Outputs are enabled only when the logical tools view is not active,
                        // while statistics are always enabled.
                        if (_activePanel != (int)FormView.LOGICALTOOLS)
                        {
                            SetEnableOutputs(true);
                        }

                        SetEnableStatistics(true);

                        if (_activePanel == (int)FormView.IMAGEPROCESSING)
                        {
                            SetButtonSelected(ipButton, toolContainer1);
                        }

                        stepsPanel1.OutputButtonEnabled = _outputsPanelEnabled;
                        break;


                    case (int)ApplicationStep.InspectionSetting:

                        LogUtilities.PrintLogMessage("CHANGE STEP: 3");

                        // As in step 2, a missing sensor connection forces the offline state.
                        if (!svsConnManager.IsConnected)
                        {
                            stepsPanel1.OffLineChecked = true;
                            stepsPanel1.OnLineChecked = false;
                            _state = OFFLINE_STATE;
                        }
                        if (_live)
                        {
                            StopLive();

                        }
                        stepsPanel1.TestButtonEnabled = true;
                        stepsPanel1.SettingsButtonEnabled = true;

                        if (RunEnabled())
                        {
                            stepsPanel1.StartButtonEnabled = true;
                        }

                        if (stepsPanel1.StepSelected != (int)ApplicationStep.InspectionSetting)
                        {
                            stepsPanel1.StepSelected = (int)ApplicationStep.InspectionSetting;
                        }
                        // Step 3 runs without the pre-run that steps 1 and 2 set.
                        _curInspection.PreRunMode = (int)Inspection.PRERUN_MODE.NOPRERUN;
                        if (_curInspection != null)
                        {
                            SetROIVisible(true);
                            // ROIs are shown, but each non-logical tool's adorners are hidden, and
                            // logical tool selection is turned off.
                            foreach (LogicalTool tt in _curInspection.InspectionToolsPool)
                            {
                                if (!SVSToolFactory.IsLogicalTool(tt.ToolType))
                                {
                                    ((Tool)tt).ToolRoi.HideAdorners();
                                }
                            }

                            logicalToolContainer.LogicalToolSelectionEnabled = false;

                            //here is adjusted the panel view in according to which logical tool
                            //has been selected.  
                            if ((_step == (int)ApplicationStep.ReferenceImage) && (_curInspection.InspectionToolsPool.Count != 0) && simCommManager.IsConnected) // needed to see the results in step 3 after the modification in step 1
                            {
                                UpdateInspectionResults();
                            }
                            // The marker picks the panel: NS shows the focused tool's GUI view,
                            // RUN shows runPanel2 and DIG shows diagnosticPanel. Any other value,
                            // such as the -1 reset, leaves the current panel as it is.
                            switch (_step3ButtonClicked)
                            {
                                case (int)StepsPanel.Step3ButtonClicked.NS:
                                    AdjustControlPanel(_curToolFocused.GetView((int)CtrlViewType.GUI));
                                    break;

                                case (int)StepsPanel.Step3ButtonClicked.RUN:
                                    AdjustControlPanel(runPanel2);
                                    break;

                                case (int)StepsPanel.Step3ButtonClicked.DIG:
                                    AdjustControlPanel(diagnosticPanel);
                                    break;

                                default:
                                    break;
                            }
                        }

                        _step = (int)ApplicationStep.InspectionSetting;
                        Teaching = false;

                        filmStripContainer1.FilmStrip.Oscurated = false;
                        if (_curInspection != null)
                        {
                            stepsPanel1.RefImageButtonEnabled = false;
                        }

                        FSUpToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftBEnabled;
                        FSDownToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftFEnabled;

                        filmStripContainer1.ButtonBackEnabled = filmStripContainer1.FilmStrip.ShiftBEnabled;
                        filmStripContainer1.ButtonFwEnabled = filmStripContainer1.FilmStrip.ShiftFEnabled;

                        if (_curInspection != null)
                        {
                            FSLoadImage.Enabled = true;
                        }

                        // With an empty film strip, the canvas and _curImage fall back to fresh
                        // clones of the reference image.
                        if (!filmStripContainer1.FilmStrip.IsEmpty)
                        {
                            FSUnload.Enabled = true;
                        }
                        else
                        {
                            FSUnload.Enabled = false;
                            if (toolContainer1.BackgroundimageLayout != VisualTool.VT.ImageLayout.None)
                            {
                                toolContainer1.BackgroundimageLayout = VisualTool.VT.ImageLayout.None;
                            }
                            toolContainer1.BackgroundImage = (System.Drawing.Image)_refImage.Clone();
                            _curImage = (System.Drawing.Image)_refImage.Clone();
                        }
                        logicalToolContainer.MoveEnabled = false;

                        if (_mouseCapture)
                        {
                            SetCursor(Cursors.Default);
                            stepsPanel1.ResetToolComboBox();
                            stepsPanel1.ResetLocatorComboBox();
                            _mouseCapture = false;
                        }

                        scrImageButton.Enabled = true;

                        // The save-image button is enabled unless the form is in STATE_DIAGNOSTIC;
                        // it is not disabled here.
                        if (_state != STATE_DIAGNOSTIC)
                        {
                            saveImageButton.Enabled = true;
                        }

                        // The reference file is loaded into one Bitmap, which both the run and
                        // diagnostic panels share. SETROI clears both references before that file
                        // is overwritten.
                        refImage = null; LoadBitmap(out refImage, _curRefImageName);
                        runPanel2.ReferenceImage = refImage;
                        diagnosticPanel.ReferenceImage = refImage;

                        _curHelpUri = "file://" + helpPath + "/Step3.html";
                        _curHelpPage = "Step3";
                        splitter221.WebBrowserURI = _curHelpUri;

                        SetEnableStatistics(true);

                        stepsPanel1.OutputButtonEnabled = _outputsPanelEnabled;

                        break;

                    default: break;
                }
            }

            return true;
        }

        /// <summary>
        /// Method that manages the change of the current state
        /// </summary>
        /// <param name="state"></param>
        private void SetState(int state)
        {
            // Requesting the current state does nothing, and values other than OFFLINE_STATE and
            // CONVIS_STATE are ignored without changing _state.
            if (_state != state)
            {
                switch (state)
                {
                    case OFFLINE_STATE: //offline
                        // Offline keeps the simulator connected and drops any sensor link. Unlike
                        // the SETUPMODE action, it does not check IsConnectingToSVS first.
                        _state = OFFLINE_STATE;
                        if (!simCommManager.IsConnected)
                        {
                            ConnectToSVSSimulator();
                        }
                        if (svsConnManager.IsConnected)
                        {
                            DisconnectFromSVS();
                        }
                        break;
                    case CONVIS_STATE: //simulator
                        _state = CONVIS_STATE;
                        if (!simCommManager.IsConnected)
                        {
                            ConnectToSVSSimulator();
                        }

                        if (!svsConnManager.IsConnected)
                        {
                            // When there is no stored sensor IP, the discovery panel is shown
                            // instead of connecting. Otherwise the stored IP is connected.
                            if (_currentSVSIP.Equals(""))
                            {
                                AdjustControlPanel(discoveryPanel);
                                return;
                            }
                            else
                            {
                                ConnectToSVS(_currentSVSIP);
                            }
                        }
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// The closing event is managed by this method.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            // Only forwards to the base implementation, which raises the Closed event for
            // subscribers.
            base.OnClosed(e);
        }
        /// <summary>
        /// Update the outputpanel with the current inspection results and symbologies
        /// </summary>
        private delegate void UpdateOutputPanelAdvCallBack(string ethernetStringResult, string serialStringResult);

        /// <summary>
        /// Update the control panel layout according to the ethernet and serial inspection results
        /// </summary>
        /// <param name="ethernetStringResult">Ethernet inspection result</param>
        /// <param name="serialStringResult">Serial inspection results</param>
        private void UpdateOutputPanelAdv(string ethernetStringResult, string serialStringResult)
        {
            // When called from another thread, the call is re-run on the UI thread through Invoke,
            // and this call then returns. The text box is therefore updated only once, and only on
            // the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateOutputPanelAdvCallBack(UpdateOutputPanelAdv), new object[] { ethernetStringResult, serialStringResult });
                return;
            }


            outputsPanelAdv.UpdateRichTextBox(ethernetStringResult, serialStringResult);
        }




    }
}
