/*
 * Builds and wires inspection tools on the main form and drives the image film strip and the
 * reference-image and trigger setup panel. AddTool is the main path for a new tool: CreateTool
 * makes it, then AddTool registers it, UpdateToolViews puts it in the graphic or logical
 * container, UpdateLists and UpdateInputs share the tool pool and connect the locator, and the
 * inspection is recomputed before the control panel is shown. The form-level flags
 * _adornerChanged, _curToolFocused and debugUpdate are set and cleared in a fixed order during
 * that sequence. ManageFSUpdates keeps the film strip, zoom and save buttons consistent with the
 * image events. refImageSetupPanel_UserEvent stores trigger settings in the inspection and, unless
 * FW_114 is set, also sends them to the sensor.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using AxAcroPDFLib;
using ICSharpCode.SharpZipLib.Zip;
using InspManagerDLL;
using PelraLor;
using CustomSteps;
using WPFResourceLibrary.Shared;
using VisionToolLibrary5;
using WPFResourceLibrary;
using VisionToolLibrary5.Utils;

namespace BLayout
{
    public partial class Form1 : Form
    {
        #region private void functions

        /// <summary>
        /// Puts a tool into the right container and gives it its parameter views. A Tool, which has
        /// ROIs, goes to toolContainer1 and its menu. Any other LogicalTool goes only to
        /// logicalToolContainer. The views are attached in both cases.
        /// </summary>
        private void UpdateToolViews(LogicalTool currentTool)
        {
            if (currentTool is Tool)
            {
                // AddTool sets _adornerChanged after its own ChangeAdorner call, so this skips a
                // second call for a newly added tool. Other callers that leave the flag false
                // still get the adorner updated here.
                if (!_adornerChanged)
                {
                    ChangeAdorner(currentTool as Tool);
                }
                toolContainer1.AddTool((currentTool as Tool).ToolRoi);
                // A tool can have a second ROI. It is added and shown or hidden by the same
                // ROIVisibleEnabled flag as the main ROI, so the two stay in step.
                if ((currentTool as Tool).ExternalToolRoi != null)
                {
                    toolContainer1.AddTool((currentTool as Tool).ExternalToolRoi);
                    toolContainer1.Invalidate();
                    (currentTool as Tool).ExternalToolRoi.Visible = (currentTool as Tool).ROIVisibleEnabled;
                }
                toolContainer1.AddToolToMenu(currentTool as Tool);
                (currentTool as Tool).ToolRoi.Visible = (currentTool as Tool).ROIVisibleEnabled;
                (currentTool as Tool).DebugView = _debugView;
            }
            else
            {
                logicalToolContainer.AddTool(currentTool);
            }


            // The factory returns views per tool type. The loop reads slots 0 to 2, so the array
            // must have at least three entries. A null slot means that tool type has no view of
            // that kind and is skipped.
            ParamView[] paramView = ParamViewFactory.CreateParamView(currentTool.ToolType);
            for (int i = 0; i < 3; ++i)
            {
                if (paramView[i] != null)
                {
                    //find layout
                    paramView[i].Layout = Versions.GetLayoutTypeFromFwVersion(_curInspection.InspectionVersion.ToString());
                    // Index i is kept as the view slot. UpdateSplitterViews later reads slot
                    // (int)CtrlViewType.GUI back with GetView.
                    currentTool.SetView(paramView[i], i);
                }
            }
        }

        /// <summary>
        /// Does the same container and ROI registration as UpdateToolViews but attaches no
        /// parameter views and sets no layout.
        /// </summary>
        private void UpdateToolViews_Convert(LogicalTool currentTool)
        {
            if (currentTool is Tool)
            {
                if (!_adornerChanged)
                {
                    ChangeAdorner(currentTool as Tool);
                }
                toolContainer1.AddTool((currentTool as Tool).ToolRoi);
                if ((currentTool as Tool).ExternalToolRoi != null)
                {
                    toolContainer1.AddTool((currentTool as Tool).ExternalToolRoi);
                    toolContainer1.Invalidate();
                    (currentTool as Tool).ExternalToolRoi.Visible = (currentTool as Tool).ROIVisibleEnabled;
                }
                toolContainer1.AddToolToMenu(currentTool as Tool);
                (currentTool as Tool).ToolRoi.Visible = (currentTool as Tool).ROIVisibleEnabled;
                (currentTool as Tool).DebugView = _debugView;
            }
            else
            {
                logicalToolContainer.AddTool(currentTool);
            }
        }

        /// <summary>
        /// Gives every tool, every output and the image-saving mode the same pool collection as
        /// their list of possible inputs. After a tool is added, all of them see it. Tools are not
        /// filtered here, so each tool's list also contains itself.
        /// </summary>
        private void UpdateLists()
        {
            //update the iputs prossibilities for all tools
            foreach (LogicalTool tool in _curInspection.InspectionToolsPool)
            {
                tool.AllowedInputs = _curInspection.InspectionToolsPool;
            }

            //update the inputs for the outputs
            foreach (LogicalOutput output in _curInspection.InspectionOutputParams)
            {
                output.AllowedInputs = _curInspection.InspectionToolsPool;
            }
            _curInspection.ImageSavingMode.AllowedInputs = _curInspection.InspectionToolsPool;

        }

        /// <summary>
        /// Connects tools to the inspection's locator. Adding the locator feeds it into every
        /// existing tool that still has no input. Adding any other non-logical tool feeds the
        /// locator into that tool. Logical tools are never connected automatically.
        /// </summary>
        private void UpdateInputs(LogicalTool currentTool)
        {
            if (_curInspection.Locator != null && _curInspection.Locator.Equals(currentTool))
            {
                foreach (LogicalTool LT in _curInspection.InspectionToolsPool)
                {
                    // Skips logical tools, the locator itself, tools that already have an input,
                    // and STATISTIC and RESULT tools. The existing inputs of a tool are never
                    // replaced.
                    if (!SVSToolFactory.IsLogicalTool(LT.ToolType) && !LT.Equals(currentTool) &&
                        LT.Inputs.Count == 0 && LT.ToolType != ToolType.STATISTIC &&
                        LT.ToolType != ToolType.RESULT)
                    {
                        LT.AddInput(currentTool);
                        // Moves the tool in the logical view after its input changes.
                        logicalToolContainer.SetXPos(LT);
                    }
                }
            }
            else
            {
                // Does nothing when there is no locator yet or when the tool is the locator. A
                // tool added before any locator stays unconnected until a locator is added, and
                // then the branch above connects it.
                if (!SVSToolFactory.IsLogicalTool(currentTool.ToolType) && _curInspection.Locator != null && !_curInspection.Locator.Equals(currentTool))
                {
                    currentTool.AddInput(_curInspection.Locator);
                    logicalToolContainer.SetXPos(currentTool);
                }
            }
        }

        /// <summary>
        /// Selects the first splitter button and shows the GUI view of the tool in the control
        /// panel, with its help. A null tool leaves the panel as it is.
        /// </summary>
        private void UpdateSplitterViews(LogicalTool currentTool)
        {
            if (currentTool != null)
            {
                splitter221.ButtonSelected = 0;
                AdjustControlPanel(currentTool.GetView((int)CtrlViewType.GUI));
                AdjustHelpFile();  
            }
        }

        /// <summary>
        /// Adds a created tool to the current inspection and updates all UI that depends on it. It
        /// returns false only when the tool limit is reached. In that case nothing has been
        /// subscribed or added yet. In every other case it returns true, even when the inspection
        /// recomputation fails.
        /// </summary>
        private bool AddTool(SVSInspectionElement currentTool)
        {
            LogUtilities.PrintLogMessage("ADD TOOL: " + ToolName.GetToolName(((LogicalTool)currentTool).ToolType));

            // The count is checked before adding, so the pool can hold at most MAXTOOLS tools. For
            // example, with a limit of 3 and 3 tools already present, the fourth is refused with
            // an error message.
            if (_curInspection.InspectionToolsPool.Count >= MAXTOOLS)
            {
                DisplayMessage(DialogType.ERROR_LOG, this.workerWindow_message68a + MAXTOOLS + workerWindow_message68b, true);
                return false;
            }

            ((LogicalTool)currentTool).ToolEvent += new LogicalTool.ToolEventHandler(Form1_ToolEvent);
            // The tool must be in InspectionToolsPool before UpdateLists and UpdateInputs run.
            // Both of them iterate that pool.
            _curInspection.AddTool(currentTool);

            // debugUpdate stays true from here until the focus and step updates below are done.
            debugUpdate = true;
            //adorner management for new tool
            if (currentTool is Tool)
            {
                // The adorner is changed here, and the flag makes UpdateToolViews skip its own
                // call. The flag is reset to false after the recomputation.
                ChangeAdorner(currentTool as Tool);
                _adornerChanged = true;
            }

            if (SVSToolFactory.IsLocator(((LogicalTool)currentTool).ToolType))
            {
                // Counts every locator added through this method.
                _nLocators++;
            }

            UpdateToolViews((LogicalTool)currentTool);                   //create tool view and add view to container
            UpdateLists();                                               //update all lists 

            UpdateInputs((LogicalTool)currentTool);                      //update all inputs and outputs

            // The control panel switches to the new tool only if the recomputation succeeds. If it
            // fails, the message is only written to the console and the rest of the method still
            // runs.
            if (UpdateInspectionResults()) //recompute inspection
            {
                UpdateSplitterViews((LogicalTool)currentTool);
            }
            else
            {
                Console.WriteLine("Errore..");
            }
            _adornerChanged = false;
            _mouseCapture = false;
            // Moves the focus to the new tool. HasFocus is cleared on the old tool and set on the
            // new one only when each is a Tool with an ROI. A logical tool becomes _curToolFocused
            // without a focus flag.
            if (_curToolFocused is Tool)
            {
                (_curToolFocused as Tool).HasFocus = false;
            }
            _curToolFocused = (LogicalTool)currentTool;
            if ( _curToolFocused is Tool)
            {
                (_curToolFocused as Tool).HasFocus = true;
            }

            // Once the inspection has a locator, the locator box in the steps panel is disabled,
            // so no further locator can be picked there.
            if (_curInspection.HasLocator)
            {
                stepsPanel1.LocatorBoxEnabled = false;
            }
            debugUpdate = false;

            SetCursor(Cursors.Default);
            
            // With at least one tool present, the inspection-setting step, the output button and
            // the outputs and statistics panels are enabled. Each is changed only if it is still
            // disabled.
            if (!stepsPanel1.StepEnabled((int)ApplicationStep.InspectionSetting))
            {
                stepsPanel1.SetStepEnabled((int)ApplicationStep.InspectionSetting, true);
            }

            if (!stepsPanel1.OutputButtonEnabled)
            {
                stepsPanel1.OutputButtonEnabled = true;
            }

            if (!_outputsPanelEnabled)
            {
                SetEnableOutputs(true);
            }

            if (!_statisticsPanelEnabled)
            {
                SetEnableStatistics(true);
            }

            return true;
        }

        /// <summary>
        /// Returns null when the factory does not know the type. The tool's name comes from the
        /// _curToolName field, and the toolName parameter is not read.
        /// </summary>
        private SVSInspectionElement CreateTool(ToolType toolType, string toolName, CultureInfo culture)
        {
            SVSInspectionElement newTool = SVSToolFactory.CreateSVSTool(toolType);
            if (newTool != null)
            {
                ((LogicalTool)newTool).ToolName = this._curToolName;
                ((LogicalTool)newTool).Culture = culture;
                // A version comparison with "1.2" that returns zero or less sets ASCIIOnly. For
                // example, an inspection at version "1.2" compares equal and gets an ASCII-only
                // tool. Any other result clears the flag.
                if (InspVersion.CompareVersions(_curInspection.InspectionVersion.ToString(), "1.2") <= 0)
                {
                    ((LogicalTool)newTool).ASCIIOnly = true;
                }
                else
                {
                    ((LogicalTool)newTool).ASCIIOnly = false;
                }
            }

            return newTool;
        }

        /// <summary>
        /// Handles a tool dropped on the tool palette. It changes to the tool-setting step first,
        /// and if that change is refused, no tool is created.
        /// </summary>
        private void toolContainer2_UserEvent(object sender, VisionToolLibrary5.UserEventArgs se, MouseEventArgs mouseArgs)
        {
            if (!ChangeStep((int)ApplicationStep.ToolsSetting))
                return;

            // The event value is the tool's type string. An unknown string gives UNDEFINED and the
            // drop is ignored.
            ToolType curTool = ParamsTable.GetToolTypeFromString(se._value.ToString());

            if (curTool != ToolType.UNDEFINED)
            {
                string currToolName = ToolName.GetToolName(((string)se._value).ToUpper());
                //perform preliminary checks and actions for the tool to be inserted.

                PerformPreToolAdditionSteps(ref currToolName, curTool);

                // The tool is created from _curToolType and _curToolName, which are read after
                // PerformPreToolAdditionSteps runs, not from curTool.
                SVSInspectionElement newTool = CreateTool(_curToolType, this._curToolName, this.culture);
                
                LogicalTool newLogicalTool = newTool as LogicalTool;
                if (newLogicalTool != null)
                {
                    // The mouse coordinates become the tool's top-left position before AddTool
                    // adds its views.
                    newLogicalTool.TopLeftX = mouseArgs.X;
                    newLogicalTool.TopLeftY = mouseArgs.Y;
                    AddTool(newTool);
                }
                else
                {
                    Console.WriteLine("Error. tool type is not as expected. expected logical tool but did not find it");
                }
            } //end if
        }

        /// <summary>
        /// Moves a tool's top-left point so the tool stays inside toolContainer1 at the current
        /// resolution. Each axis is checked on its own.
        /// </summary>
        private Point GetToolPosition(Point desiredToolPosition, int toolHeight, int toolWidth)
        {
            Point toolPosition = new Point(desiredToolPosition.X, desiredToolPosition.Y);
            Console.WriteLine("VOLUTO POSIZIONE: " + toolPosition.X + " " + (toolPosition.X + toolWidth) + ", " + toolPosition.Y + " " + (toolPosition.Y + toolHeight));

            int scale = 1;
            // The container size is divided by the resolution factor. Full uses 1, half uses 2 and
            // quarter uses 4, and any other value is treated as full.
            switch (_currentResolution)
            {
                case (int)RESOLUTION.FULL:
                    scale = 1;
                    break;
                case (int)RESOLUTION.HALF:
                    scale = 2;
                    break;
                case (int)RESOLUTION.QUARTER:
                    scale = 4;
                    break;
                default:
                    scale = 1;
                    break;
            }

            // Integer division with a 5-pixel margin. For example, at half resolution with a
            // container width of 800, the limit is 400. A tool at X=380 with width 50 ends at 430,
            // so X becomes 400-50-5=345. A point that is already inside is not changed, and
            // negative values are never clamped.
            if (desiredToolPosition.X + toolWidth > toolContainer1.Width / scale)
            {
                toolPosition.X = toolContainer1.Width / scale - toolWidth - 5;
            }
            if (desiredToolPosition.Y + toolHeight > toolContainer1.Height / scale)
            {
                toolPosition.Y = toolContainer1.Height / scale - toolHeight - 5;
            }

            Console.WriteLine("REALE POSIZIONE: " + toolPosition.X + " " + (toolPosition.X + toolWidth) + ", " + toolPosition.Y + " " + (toolPosition.Y + toolHeight));
            return toolPosition;
        }

        /// <summary>
        /// Handles film-strip events. When it is called from another thread, it calls itself again
        /// through Invoke on the UI thread, because it changes controls.
        /// </summary>
        private void ManageFSUpdates(VisionToolLibrary5.UserEventArgs evt)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ManageFSUpdatesCallBack(ManageFSUpdates), new object[] { evt });
            }
            else
            {
                switch (evt._action)
                {
                    case (int)VisionToolLibrary5.UserEventArgs.Events.BUFFER_CHANGED://scroll requested
                        // The scroll buttons follow the film strip's shift flags only outside
                        // diagnostic state and when live mode is off.
                        if(_state != STATE_DIAGNOSTIC)
                        {
                            if (!svsConnManager.IsLiveEnabled)
                            {
                                FSUpToolStripButton.Enabled = this.filmStripContainer1.FilmStrip.ShiftBEnabled;
                                FSDownToolStripButton.Enabled = this.filmStripContainer1.FilmStrip.ShiftFEnabled;
                                this.filmStripContainer1.ButtonBackEnabled = this.filmStripContainer1.FilmStrip.ShiftBEnabled;
                                this.filmStripContainer1.ButtonFwEnabled = this.filmStripContainer1.FilmStrip.ShiftFEnabled;
                                if (_step == (int)ApplicationStep.ReferenceImage)
                                {
                                    // In the reference-image step, Unload is enabled only when the
                                    // strip has images, and Load is enabled once an inspection
                                    // exists.
                                    if (this.filmStripContainer1.FilmStrip.IsEmpty)
                                    {
                                        FSUnload.Enabled = false;
                                    }
                                    else
                                    {
                                        FSUnload.Enabled = true;
                                    }
                                    if (_curInspection != null)
                                    {
                                        FSLoadImage.Enabled = true;
                                    }
                                }
                            }
                        }
                        
                        
                        break;

                    case (int)VisionToolLibrary5.UserEventArgs.Events.SELECT://change image
                        // Shows the selected image and lets the user take it as the reference when
                        // an inspection exists.
                        Image img = (Image)evt._value;
                        this.SetImage(img);
                        if (_step == (int)ApplicationStep.ReferenceImage)
                        {
                            if (_curInspection != null)
                            {
                                stepsPanel1.RefImageButtonEnabled = true;
                            }
                        }
                        if (!this.saveImageButton.Enabled)
                            this.saveImageButton.Enabled = true;

                        // The zoom buttons follow _zoomCounter. From 1 to 4 both are enabled. At 0
                        // or below only zoom in is enabled, and at 5 or above only zoom out is
                        // enabled. For example, a counter of 5 disables zoom in.
                        if (_zoomCounter > 0 && _zoomCounter < 5)
                        {
                            this.zoomOutToolStripButton.Enabled = true;
                            this.zoomInToolStripButton.Enabled = true;
                        }
                        else if (_zoomCounter <= 0)
                        {
                            this.zoomInToolStripButton.Enabled = true;
                            this.zoomOutToolStripButton.Enabled = false;
                        }
                        else if (_zoomCounter >= 5)
                        {
                            this.zoomInToolStripButton.Enabled = false;
                            this.zoomOutToolStripButton.Enabled = true;                          
                        }
                        break;
                    // Added images update the form the same way as selection: the image is shown,
                    // the reference and save buttons are enabled, and the zoom buttons are set by
                    // the same counter rule.
                    case (int)VisionToolLibrary5.UserEventArgs.Events.USER_SELECT://add image
                        img = (Image)evt._value;
                        this.SetImage(img);
                        if (_step == (int)ApplicationStep.ReferenceImage)
                        {
                            if (_curInspection != null)
                            {
                                stepsPanel1.RefImageButtonEnabled = true;
                            }
                        }
                        if (!this.saveImageButton.Enabled)
                            this.saveImageButton.Enabled = true;

                        if (_zoomCounter > 0 && _zoomCounter < 5)
                        {
                            this.zoomOutToolStripButton.Enabled = true;
                            this.zoomInToolStripButton.Enabled = true;
                        }
                        else if (_zoomCounter <= 0)
                        {
                            this.zoomInToolStripButton.Enabled = true;
                            this.zoomOutToolStripButton.Enabled = false;
                        }
                        else if (_zoomCounter >= 5)
                        {
                            this.zoomInToolStripButton.Enabled = false;
                            this.zoomOutToolStripButton.Enabled = true;
                        }
                        break;

                    // Actions 3 and 4 are received and ignored.
                    case 3:
                        break;

                    case 4:
                        break;

                    // An emptied strip clears the image, disables the image buttons and resets the
                    // zoom to counter 0 and factor 1.0.
                    case (int)VisionToolLibrary5.UserEventArgs.Events.EMPTY://clear all
                        SetImage(null);
                        this.toolContainer1.Invalidate();
                        this.FSUnload.Enabled = false;
                        this.saveImageButton.Enabled = false;
                        this.zoomOutToolStripButton.Enabled = false;
                        this.zoomInToolStripButton.Enabled = false;
                        this._zoomCounter = 0;
                        this._zoomValue = 1.0f;

                        // In the reference-image step with no reference image yet, the next image
                        // is marked as the first one again.
                        if (_step == (int)ApplicationStep.ReferenceImage && _refImage == null)
                        {
                            _firstImg = true;
                        }
                        break;

                        

                    // Does the same reset as EMPTY, except in the tool-setting step. There the
                    // image and zoom are kept when the buffer size changes.
                    case (int)VisionToolLibrary5.UserEventArgs.Events.BUFFER_SIZE_CHANGED://clear all from app and reset img
                        if (_step != (int)ApplicationStep.ToolsSetting)
                        {
                            SetImage(null);
                            this.toolContainer1.Invalidate();
                            this.FSUnload.Enabled = false;
                            this.saveImageButton.Enabled = false;
                            this.zoomOutToolStripButton.Enabled = false;
                            this.zoomInToolStripButton.Enabled = false;
                            this._zoomCounter = 0;
                            this._zoomValue = 1.0f;
                            if (_step == (int)ApplicationStep.ReferenceImage && _refImage == null)
                            {
                                _firstImg = true;
                            }
                        }
                        break;

                    default: break;
                }
            }
        }

        /// <summary>
        /// Passes film-strip events to ManageFSUpdates, which handles the thread switch.
        /// </summary>
        private void filmStrip1_UserEvent(object sender, VisionToolLibrary5.UserEventArgs se)
        {
            ManageFSUpdates(se);
        }

        /// <summary>
        /// Handles the reference-image setup panel. 1 loads images into the film strip, 2 makes the
        /// current image the reference, 3, 4 and 5 set trigger mode, delay and duration. Other
        /// actions do nothing.
        /// </summary>
        private void refImageSetupPanel_UserEvent(object sender, VisionToolLibrary5.UserEventArgs se)
        {
            switch (se._action)
            {
                case 1:
                    LoadImagesIntoFilmStrip();
                    break;
                case 2: //create reference image
                    // The old reference bitmap is disposed before it is replaced.
                    if (_refImage != null)
                    {
                        _refImage.Dispose();
                    }
                    Bitmap bm = null;
                    // The current image is loaded and saved to the reference file name. The
                    // reference bitmap is then loaded from that file, so _refImage is a separate
                    // object from bm, which is disposed right after.
                    this.LoadBitmap(out bm, _curImageName);
                    bm.Save(_curRefImageName);
                                        
                    _refImageFrame = BitmapUtilities.FileBmpToFrame(_curRefImageName);
                    Bitmap img = null;
                    this.LoadBitmap(out img, _curRefImageName);
                    _refImage = img;
                    bm.Dispose();
                    // _refImageFrame ends up with the current frame, which replaces the frame read
                    // from the file just above.
                    _refImageFrame = _imageFrame;

                    // Making a reference image opens the tool-setting step and selects it. If
                    // ChangeStep refuses, the method returns.
                    if (!stepsPanel1.StepEnabled((int)ApplicationStep.ToolsSetting))
                    {
                        stepsPanel1.SetStepEnabled((int)ApplicationStep.ToolsSetting, true);
                    }
                    
                    if (stepsPanel1.StepSelected != (int)ApplicationStep.ToolsSetting)
                    {
                        stepsPanel1.StepSelected = (int)ApplicationStep.ToolsSetting;
                    }
                    if(!ChangeStep((int)ApplicationStep.ToolsSetting)) 
                        return;
                    break;

                case 3: //trigger mode
                    // The index selects the trigger mode: 0 continuous, 1 hardware rising, 2
                    // hardware falling, 3 software, 4 software auto. The index is stored and shown
                    // on the live panel even when no inspection is loaded.
                    int triggerIndex = Convert.ToInt32(se._value);
                    _currentTriggerMode = triggerIndex;
                    livePanel2.TriggerIndex = _currentTriggerMode;

                    if (_curInspection != null)
                    {
                    // The parameters are read, changed and written back through the property at
                    // the end of this branch, so the inspection holds the new mode.
                    InspTriggerParams triggerParams = _curInspection.InspectionTriggerParams;
                    switch (triggerIndex)
                    {
                        case 0: //continuous
                            triggerParams.TriggerMode = ParamsTable.GetByte("CONTINUOUS");
                            livePanel2.TriggerDurationEnabled = false;
                            livePanel2.TriggerDelayEnabled = false;
                            refImageSetupPanel.TriggerDurationEnabled = false;
                            refImageSetupPanel.TriggerDelayEnabled = false;
                            livePanel2.SetLiveButtonText("START LIVE");
                            runPanel2.RunButtonText = "START";
                            diagnosticPanel.TriggerSoftware = false;
                            runPanel2.TriggerSoftware = false;
                            break;
                        case 1: //hardware-rising
                            triggerParams.TriggerMode = ParamsTable.GetByte("HARDWARE");
                            triggerParams.TriggerPolarity = ParamsTable.GetByte("RISING");
                            // Delay and duration are enabled only for the two hardware modes. All
                            // modes reset the live and run button texts.
                            livePanel2.TriggerDurationEnabled = true;
                            livePanel2.TriggerDelayEnabled = true;
                            refImageSetupPanel.TriggerDurationEnabled = true;
                            refImageSetupPanel.TriggerDelayEnabled = true;
                            livePanel2.SetLiveButtonText("START LIVE");
                            runPanel2.RunButtonText = "START";
                            diagnosticPanel.TriggerSoftware = false;
                            runPanel2.TriggerSoftware = false;
                            break;
                        case 2: //hardware-falling
                            triggerParams.TriggerMode = ParamsTable.GetByte("HARDWARE");
                            triggerParams.TriggerPolarity = ParamsTable.GetByte("FALLING");
                            livePanel2.TriggerDurationEnabled = true;
                            livePanel2.TriggerDelayEnabled = true;
                            refImageSetupPanel.TriggerDurationEnabled = true;
                            refImageSetupPanel.TriggerDelayEnabled = true;
                            livePanel2.SetLiveButtonText("START LIVE");
                            runPanel2.RunButtonText = "START";
                            diagnosticPanel.TriggerSoftware = false;
                            runPanel2.TriggerSoftware = false;
                            break;
                        case 3://software
                            triggerParams.TriggerMode = ParamsTable.GetByte("SOFTWARE");
                            livePanel2.TriggerDurationEnabled = false;
                            livePanel2.TriggerDelayEnabled = false;
                            refImageSetupPanel.TriggerDurationEnabled = false;
                            refImageSetupPanel.TriggerDelayEnabled = false;
                            livePanel2.SetLiveButtonText("START LIVE");
                            runPanel2.RunButtonText = "START";
                            // Both software modes enable the software trigger on the diagnostic
                            // and run panels. Mode 4 is written the same way as mode 3, with the
                            // same byte and the same panel settings.
                            diagnosticPanel.TriggerSoftware = true;
                            runPanel2.TriggerSoftware = true;
                            break;

                        case 4://software-auto
                            triggerParams.TriggerMode = ParamsTable.GetByte("SOFTWARE");
                            livePanel2.TriggerDurationEnabled = false;
                            livePanel2.TriggerDelayEnabled = false;
                            refImageSetupPanel.TriggerDurationEnabled = false;
                            refImageSetupPanel.TriggerDelayEnabled = false;
                            livePanel2.SetLiveButtonText("START LIVE");
                            runPanel2.RunButtonText = "START";
                            diagnosticPanel.TriggerSoftware = true;
                            runPanel2.TriggerSoftware = true;
                            break;
                        }

                        // After the mode change, the save-on-sensor menu items and the start
                        // button are enabled according to SaveOnSVSEnabled and RunEnabled.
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
                        stepsPanel1.StartButtonEnabled = RunEnabled();
                        _curInspection.InspectionTriggerParams = triggerParams;
                    }
                    // The sensor is updated only when FW_114 is false and an inspection is loaded. Mode
                    // and polarity are sent as strings converted from the stored byte values.
                    if (!FW_114 && _curInspection != null)
                    {
                        string mode, polarity;

                        mode = ParamsTable.GetTriggerModeAsString(_curInspection.InspectionTriggerParams.TriggerMode);
                        polarity = ParamsTable.GetTriggerPolarityAsString(_curInspection.InspectionTriggerParams.TriggerPolarity);

                        svsConnManager.SetTriggerMode(mode, polarity);
                    }

                    // Any trigger change marks the setup as not saved on the PC or the sensor.
                    _savedOnPC = false;
                    _savedOnSensor = false;
                    break;

                case 4: //trigger delay
                    // The delay is stored as an unsigned value in the inspection. A negative value
                    // from the panel would make Convert.ToUInt32 throw.
                    int triggerDelay = Convert.ToInt32(se._value);
                    _currentTriggerDelay = triggerDelay;
                    livePanel2.TriggerDelay = _currentTriggerDelay;
                    if (_curInspection != null)
                    {
                    InspTriggerParams triggerParams = _curInspection.InspectionTriggerParams;
                    triggerParams.TriggerDelay = Convert.ToUInt32(_currentTriggerDelay);
                    _curInspection.InspectionTriggerParams = triggerParams;
                    }

                    // The sensor gets the new delay unless FW_114 is set. Unlike the mode change,
                    // it is sent even when no inspection is loaded.
                    if (!FW_114)
                    {
                        svsConnManager.SetTriggerDelay(triggerDelay);
                    }

                    _savedOnPC = false;
                    _savedOnSensor = false;
                    break;

                case 5: //trigger duration
                    // The duration is stored in the TriggerDivide field of the trigger parameters
                    // and sent to the sensor under the same FW_114 rule as the delay.
                    int triggerDuration = Convert.ToInt32(se._value);
                    _currentTriggerDuration = triggerDuration;
                    livePanel2.TriggerDuration = _currentTriggerDuration;
                    if (_curInspection != null)
                    {
                    InspTriggerParams triggerParams = _curInspection.InspectionTriggerParams;
                    triggerParams.TriggerDivide = Convert.ToUInt32(_currentTriggerDuration);
                    _curInspection.InspectionTriggerParams = triggerParams;
                    }

                    if (!FW_114)
                    {
                        svsConnManager.SetTriggerDuration(triggerDuration);
                    }

                    _savedOnPC = false;
                    _savedOnSensor = false;
                    break;

            }
        }

        #endregion
    }
}
