/*
 * Creates, opens and resets inspections in the main form, and starts connections to the sensor and
 * the simulator. Opening from a file or from the sensor, and connecting, are handed to background
 * workers, so those methods only start the work and report whether it began. ResetState tears down
 * tools, images, panels and models, then sets _curInspection to null; anything that reads the
 * inspection must run before it. The fields _savedOnPC, _savedOnSensor, _curSVSInspPath and
 * _curSVSInspId are shared by these methods and record where the current inspection is stored.
 * Output tools wired by PrepareLogicalToolContainer report back through paramOut_ToolEvent, which
 * drives the outputs pane.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using PelraLor;
using CustomSteps;
using WPFResourceLibrary.Shared;
using VisionToolLibrary5;
using VisionToolLibrary5.Utils;

using InspManagerDLL;

namespace BLayout
{
	public partial class Form1 : Form
	{	
		/// <summary>
		/// Builds a blank inspection for the current model type and resolution, then prepares
		/// either the image filmstrip or the live sensor view. All three switch cases construct the
		/// inspection the same way, from the bytestream version derived from _simVersion. Outputs
		/// and statistics start disabled; paramOut_ToolEvent turns them back on once an output tool
		/// raises an event outside the run step.
		/// </summary>
		private void NewInspection()
		{
		    LogUtilities.PrintLogMessage("NEW INSPECTION");
			_imagePanelEnabled = true;
			SetEnableOutputs(false);
			SetEnableStatistics(false);

			// Only when some panel is active does the view switch back to ipButton with
			// toolContainer1.
			if (_activePanel != ACTIVE_NONE)
				SetButtonSelected(ipButton, toolContainer1);

			switch (_state)
			{
				case CONVIS_STATE:
					_curInspection = new SVSInspection(Versions.GetBytestreamVersionFromFwVersion(_simVersion));
					break;
				case OFFLINE_STATE:
					_curInspection = new SVSInspection(Versions.GetBytestreamVersionFromFwVersion(_simVersion));
					break;
				default:
					_curInspection = new SVSInspection(Versions.GetBytestreamVersionFromFwVersion(_simVersion));
					break;
			}
			// Convert.ToByte throws OverflowException if _currentResolution is outside 0..255.
			_curInspection.ModelType = _currentModelType; 
			_curInspection.InspectionCmosParams.FrameResolution = Convert.ToByte(_currentResolution);
			toolStripNameTextBox.Enabled = true;
			_curInspection.InspectionName = _defaultInspName;
			// Runs after model type, resolution and name are set, so whatever the form reads from
			// the inspection already holds them.
			SynchronizeForm1WithInspection();

            splitter221.JobPanel = jobExplorer;

			helpToolStripButton.Enabled = true;

			if (_state == CONVIS_STATE)
			{
				// since we are speaking about new inspection there isn't any image in the filmstrip
				AdjustControlPanel(refImageSetupPanel);
				stepsPanel1.RefImageButtonEnabled = false;
				AdjustHelpFile();
				// When no images are loaded, the new inspection is dropped through ResetState.
				// ResetState does not touch the saved flags, so they stay true after the return.
				if (!LoadImagesIntoFilmStrip())
				{
					// since we are speaking about new inspection this should not happen
					// added to avoid default parameters error
					_savedOnPC = true;
					_savedOnSensor = true;
					// ResetState sets _curInspection to null, so the method must return here,
					// before the enabling and flag clearing further down.
					ResetState();
					return;
				}
			}
			else
			{
				// A new inspection has no reference image yet, so the run and diagnostic panels
				// drop any previous one.
				runPanel2.ReferenceImage = null;
                diagnosticPanel.ReferenceImage = null;

				// synchronize Sensor with Inspection
				if (!SynchronizeSensorWithInspection())
				{
					DisplayMessage((int)DisplayType.ERROR, workerWindow_message58); // Error while synchronizing sensor with inspection
					ResetState();
					// Set after ResetState, so the next NewInspection reads MODE_0 when it fills
					// FrameResolution.
					_currentResolution = (int)Inspection.Resolutions.MODE_0;
					return;
				}

				// if setup window is not in live, start live
				if (!_live)
					StartLive();

				// On this path the control panel shows the live view, while the ConVis path shows
				// the reference image setup panel.
				AdjustControlPanel(livePanel2);
				AdjustHelpFile();
			}

			if (_curInspection != null)
				FSLoadImage.Enabled = true;

			// A new inspection is stored nowhere: both saved flags are false, the path is empty
			// and the id is -1, the same markers ResetState writes.
			_savedOnPC = false;
			_savedOnSensor = false;
			_curSVSInspPath = "";
			_curSVSInspId = -1;
		}

		/// <summary>
		/// Empties logicalToolContainer and refills it with the inspection's output parameter
		/// tools. Each tool gets paramOut_ToolEvent attached and a list name built from its
		/// ToolType text plus a MAJOR suffix. InspectionOutputParams is indexed up to 3, so it
		/// needs at least four entries.
		/// </summary>
		private void PrepareLogicalToolContainer()
		{
			logicalToolContainer.Reset();
			if (_curInspection != null)
			{
				if (_curInspection.InspectionOutputParams != null)
				{
					// PRODUCTION and UNDEFINED models list entries 0, 1 and 3 only; entry 2
					// (MAJOR_3) appears just for other model types.
					if (_curInspection.ModelType == SVSInspection.PRODUCTION || _curInspection.ModelType == SVSInspection.UNDEFINED)
					{
						logicalToolContainer.AddTool(_curInspection.InspectionOutputParams[0]);
						_curInspection.InspectionOutputParams[0].ToolEvent += new LogicalTool.ToolEventHandler(paramOut_ToolEvent);
						// The handler matches a sender by comparing ToolName with strings of this
						// same form, so this naming must stay in step with paramOut_ToolEvent.
						_curInspection.InspectionOutputParams[0].ToolName = ToolName.GetToolName(_curInspection.InspectionOutputParams[0].ToolType.ToString() + RuleOutputs.MAJOR_1); // name for listview
						logicalToolContainer.AddTool(_curInspection.InspectionOutputParams[1]);
						_curInspection.InspectionOutputParams[1].ToolEvent += new LogicalTool.ToolEventHandler(paramOut_ToolEvent);
						_curInspection.InspectionOutputParams[1].ToolName = ToolName.GetToolName(_curInspection.InspectionOutputParams[1].ToolType.ToString() + RuleOutputs.MAJOR_2); // name for listview
						logicalToolContainer.AddTool(_curInspection.InspectionOutputParams[3]);
						_curInspection.InspectionOutputParams[3].ToolEvent += new LogicalTool.ToolEventHandler(paramOut_ToolEvent);
						_curInspection.InspectionOutputParams[3].ToolName = ToolName.GetToolName(_curInspection.InspectionOutputParams[3].ToolType.ToString() + RuleOutputs.MAJOR_4); // name for listview
					}
					else
					{
						logicalToolContainer.AddTool(_curInspection.InspectionOutputParams[0]);
						_curInspection.InspectionOutputParams[0].ToolEvent += new LogicalTool.ToolEventHandler(paramOut_ToolEvent);
						_curInspection.InspectionOutputParams[0].ToolName = ToolName.GetToolName(_curInspection.InspectionOutputParams[0].ToolType.ToString() + RuleOutputs.MAJOR_1); // name for listview
						logicalToolContainer.AddTool(_curInspection.InspectionOutputParams[1]);
						_curInspection.InspectionOutputParams[1].ToolEvent += new LogicalTool.ToolEventHandler(paramOut_ToolEvent);
						_curInspection.InspectionOutputParams[1].ToolName = ToolName.GetToolName(_curInspection.InspectionOutputParams[1].ToolType.ToString() + RuleOutputs.MAJOR_2); // name for listview
						logicalToolContainer.AddTool(_curInspection.InspectionOutputParams[2]);
						_curInspection.InspectionOutputParams[2].ToolEvent += new LogicalTool.ToolEventHandler(paramOut_ToolEvent);
						_curInspection.InspectionOutputParams[2].ToolName = ToolName.GetToolName(_curInspection.InspectionOutputParams[2].ToolType.ToString() + RuleOutputs.MAJOR_3); // name for listview
						logicalToolContainer.AddTool(_curInspection.InspectionOutputParams[3]);
						_curInspection.InspectionOutputParams[3].ToolEvent += new LogicalTool.ToolEventHandler(paramOut_ToolEvent);
                        _curInspection.InspectionOutputParams[3].ToolName = ToolName.GetToolName(_curInspection.InspectionOutputParams[3].ToolType.ToString() + RuleOutputs.MAJOR_4); // name for listview
					}
				}

				// CompareVersions >= 0 accepts version 4.0 itself and newer ones; older
				// inspections never show the image saving tool.
				if (_curInspection.ImageSavingMode != null && InspVersion.CompareVersions(_curInspection.InspectionVersion.ToString(), InspVersion.BYTESTREAM_VERSION_4_0) >= 0)
				{
					logicalToolContainer.AddTool(_curInspection.ImageSavingMode);
					_curInspection.ImageSavingMode.ToolEvent += new LogicalTool.ToolEventHandler(paramOut_ToolEvent);
					_curInspection.ImageSavingMode.ToolName = ToolName.GetToolName(ToolType.LT_IMAGESAVING); // name for listview
				}

				// The pane gets the model only after the tools are added, and only when an
				// inspection exists.
				outputsPane.Model = _curInspection;
			}
		}

		/// <summary>
		/// Adds every tool in OUTPUTMODES without calling Reset first and without attaching
		/// paramOut_ToolEvent. The null check is on InspectionOutputParams, not on OUTPUTMODES.
		/// </summary>
		private void UpdateLogicalToolContainer()
		{
			if (_curInspection != null && _curInspection.InspectionOutputParams != null)
			{
				foreach (LogicalTool lt in _curInspection.OUTPUTMODES)
					logicalToolContainer.AddTool(lt);
			}
		}

		/// <summary>
		/// Reacts to a change in an output or image saving tool. Outside the configure step it also
		/// selects the matching output in the outputs pane, shows that pane and re-enables outputs
		/// and statistics. Every step but run then refreshes the affected values.
		/// </summary>
		private void paramOut_ToolEvent(object sender, ToolEventArgs re)
		{
			if (_step == RUN_STEP) // the active step is RUN, do not enter ms1_3
				return;

			// While _convertingInspection is set, events are ignored completely, so conversion
			// does not open panels or refresh outputs.
			if (!_convertingInspection)
			{   
				if (_step != CONFIGURE_STEP)
				{
					if (sender is InspOutputParams)
					{
						// All four comparisons build their strings from entry 0's ToolType. A
						// sender matches only when its ToolType text equals entry 0's; otherwise
						// nothing is selected.
						if (((InspOutputParams)sender).ToolName.Equals(ToolName.GetToolName(_curInspection.InspectionOutputParams[0].ToolType.ToString() + RuleOutputs.MAJOR_1)))
							outputsPane.SelectOutput(outputsPane.INSP_OUT_1);
						else if (((InspOutputParams)sender).ToolName.Equals(ToolName.GetToolName(_curInspection.InspectionOutputParams[0].ToolType.ToString() + RuleOutputs.MAJOR_2)))
							outputsPane.SelectOutput(outputsPane.INSP_OUT_2);
						else if (((InspOutputParams)sender).ToolName.Equals(ToolName.GetToolName(_curInspection.InspectionOutputParams[0].ToolType.ToString() + RuleOutputs.MAJOR_3)))
							outputsPane.SelectOutput(outputsPane.INSP_OUT_3);
						else if (((InspOutputParams)sender).ToolName.Equals(ToolName.GetToolName(_curInspection.InspectionOutputParams[0].ToolType.ToString() + RuleOutputs.MAJOR_4)))
							outputsPane.SelectOutput(outputsPane.INSP_OUT_4);
					}
					else if (sender is InspImgSavingParams)
						outputsPane.SelectImgSaving();
					
					if (splitter221.ControlPanel != outputsPane)
						AdjustControlPanel(outputsPane);

					if (_curInspection != null)
						FSLoadImage.Enabled = true;

					// Unloading is offered only when the filmstrip holds at least one image.
					if (filmStripContainer1.FilmStrip.IsEmpty)
                        FSUnload.Enabled = false;
					else
						FSUnload.Enabled = true;

					AdjustHelpFile();
					
					if (!_outputsPanelEnabled)
						SetEnableOutputs(true);

					if (!_statisticsPanelEnabled)
						SetEnableStatistics(true);

					// GPIO models never get oButton selected here; other models switch to it
					// unless the outputs step is already active.
					if (_activePanel != OUTPUTS_STEP && _currentModelType != SVSInspection.GPIO && _step != CONFIGURE_STEP)
						SetButtonSelected(oButton, logicalToolContainer);
				}

				// required because addonata implementation get
				// the result without calling GetOutputStructure()
				if ((byte)re.valueType == VisionToolLibrary5.VTLTypedefLibrary.LogicalToolValue.LOGICALTOOLVALUE_IMAGESAVINGMODE)
					UpdateImgSaving();
				else
					if (re.valueType != ValueType.VALUE_TYPE_NULL)
						UpdateOutputs();
			}
		}

		/// <summary>
		/// Asks for a project file and hands its path to openFromPCWorker, which runs the load in
		/// the background. If the worker is still busy, cancellation is requested and the worker is
		/// replaced by a new one with the same three handlers. The method then returns without
		/// opening anything, so the user has to ask again.
		/// </summary>
		private void OpenFromPC()
		{
			if (openFromPCWorker.IsBusy)
			{
				// try to cancel the process in case ...
				openFromPCWorker.CancelAsync();
				// ... and create a new instance!
				openFromPCWorker.Dispose();
				openFromPCWorker = new BackgroundWorker();
				openFromPCWorker.WorkerReportsProgress = true;
				openFromPCWorker.WorkerSupportsCancellation = true;
				openFromPCWorker.DoWork += new DoWorkEventHandler(openFromPCWorker_DoWork);
				openFromPCWorker.ProgressChanged += new ProgressChangedEventHandler(openFromPCWorker_ProgressChanged);
				openFromPCWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(openFromPCWorker_RunWorkerCompleted);

				LogUtilities.PrintLogMessage("Open From PC: openFromPCWorker is Busy. "); 
				return;
			}

			// Created before the dialog opens; if the dialog is cancelled, ResetState discards it.
			_curInspection = new SVSInspection();
			toolStripNameTextBox.Enabled = true;

			string workerRequest = null; // filename of inspection to be opened
			// use the openFileDialog to browse PC files
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.InitialDirectory = _projectDir;
			// The .bvs5 filter comes first, so the dialog opens showing .bvs5 files by default.
			openFileDialog1.Filter = "BVS ConVis 1.5 Project Files (*.bvs5)|*.BVS5|BVS ConVis 1.3/1.4 Project Files (*.bvs3)|*.BVS3|BVS ConVis 1.2 Project Files (*.bvs2)|*.BVS2|BVS ConVis Project Files (*.bvs)|*.BVS";
			openFileDialog1.Multiselect = false;
			openFileDialog1.Title = "Load Inspection";
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				workerRequest = openFileDialog1.FileName;
				// The path is recorded on the UI thread right after the worker starts, while the
				// load is still running.
				openFromPCWorker.RunWorkerAsync(workerRequest);
				_curSVSInspPath = workerRequest;
				// _projectDir receives the chosen file's full path, and the next dialog uses it as
				// InitialDirectory.
				_projectDir = workerRequest;
			}
			else
			{
				// Cancel path: menus, toolbar and the configure step are re-enabled before
				// ResetState returns the form to its start state.
				menuStrip1.Enabled = true;
				toolStrip1.Enabled = true;
				stepsPanel1.SetStepEnabled(CONFIGURE_STEP, true);
                ResetState();
                return;
			}
            // A file opened from the PC counts as saved there but not on the sensor, so Save on PC
            // is enabled.
            _savedOnPC = true;
            _savedOnSensor = false;
            saveOnPCToolStripMenuItem.Enabled = true;
            saveOnPCToolStripMenuItem1.Enabled = true;
		}

		/// <summary>
		/// Starts settingsWorker with OPEN_INSPECTION so the inspection is read from the sensor in
		/// the background. If that worker is busy, it shows an error and logs the work still
		/// pending instead.
		/// </summary>
		private void OpenFromSVS()	
		{
            LogUtilities.PrintLogMessage("Open inspection from SVS");
            if (settingsWorker.IsBusy)
            {
				DisplayMessage((int)DisplayType.ERROR, workerWindow_message32); // SVS is busy
				LogUtilities.PrintLogMessage("SettingsWorker busy. \nWork request: OPEN INSPECTION \nPrevious work: "
					+ SensorSettingsWindow.GetWork(settingsWorkerWork));
				return;
            }
			_curInspection = new SVSInspection();
			toolStripNameTextBox.Enabled = true;

            // With no connection it returns silently, after the empty inspection is created and
            // the name box enabled.
            if (!svsConnManager.IsConnected)
                return;

            if (_live)
            	StopLive();
            stepsPanel1.TestButtonEnabled = true;
            stepsPanel1.SettingsButtonEnabled = true;
        	// The start button is only switched on here; when RunEnabled is false it keeps its
        	// current state.
        	if (RunEnabled()) // number of tasks < maximum tasks allowed?
                stepsPanel1.StartButtonEnabled = true;

            settingsWorker.RunWorkerAsync(PelraLor.WorkRequested.OPEN_INSPECTION);
            _savedOnPC = false;
            // An inspection read from the sensor is saved there but has no PC file, so the path is
            // cleared.
            _savedOnSensor = true;
            _curSVSInspPath = "";

            saveOnPCToolStripMenuItem.Enabled = true;
            saveOnPCToolStripMenuItem1.Enabled = true;
		}

		/// <summary>
		/// Returns the form to its start state: stops live, removes tool ROIs, disposes images,
		/// clears every panel model and the filmstrip, disables save commands and selects the
		/// configure step. Tools are removed while _curInspection still exists, because the tool
		/// pool is reached through it.
		/// </summary>
		private void ResetState()
		{
            LogUtilities.PrintLogMessage("Reset state");
            _newTaskPending = NEW_TASK_NONE;
            modelSelected = false;
			if (_live)
				StopLive();
            stepsPanel1.TestButtonEnabled = true;
            stepsPanel1.SettingsButtonEnabled = true;
            if (RunEnabled()) // current number of tasks < maximum tasks allowed
                stepsPanel1.StartButtonEnabled = true;
            else
                stepsPanel1.StartButtonEnabled = false;
            stepsPanel1.ResetTaskBox();

			while (svsConnManager.IsLiveEnabled) { }; // make sure live is over

			if (_curInspection != null)
			{
				foreach (LogicalTool lt in _curInspection.InspectionToolsPool)
				{
					// Only non-logical tools own ROIs; each is cast to Tool so its main ROI, menu
					// entry and any internal and external ROIs are removed.
					if (!SVSToolFactory.IsLogicalTool(lt.ToolType))
					{
						toolContainer1.RemoveTool(((Tool)lt).ToolRoi);
						toolContainer1.RemoveToolToMenu((Tool)lt);
						if (((Tool)lt).ToolRoi.InternalROI != null)
							toolContainer1.RemoveTool(((Tool)lt).ToolRoi.InternalROI);
						if (((Tool)lt).ToolRoi.ExternalROI != null)
							toolContainer1.RemoveTool(((Tool)lt).ToolRoi.ExternalROI);
					}							
				}
                toolContainer1.Invalidate();
			}
			stepsPanel1.ResetLocatorComboBox();
			stepsPanel1.ResetToolComboBox();
			if (logicalToolContainer != null)
			{
				logicalToolContainer.ResetLogicalToolComboBoxIndex();
				logicalToolContainer.Reset();
			}

			// when a new inspection starts we need to
			// reset zoom manager objects
			SetImage(null);
			zoomOutToolStripButton.Enabled = false;
			zoomInToolStripButton.Enabled = false;
			helpToolStripButton.Enabled = false;
			// Zoom returns to 1:1, and the frame size to 640 x 480 until the next image sets it.
			_zoomCounter = 0;
			_zoomValue = 1;
			_firstImg = true;
			_curHeight = 480;
			_curWidth = 640;
			_mouseCapture = false;
			_curToolType = ToolType.TOOL_NONE;
			_curToolName = "";
			_toolCounter = 0;
			_curToolFocused = null;
			_currentTask = (int)TASK.NONE;

			// The reference image is disposed, then detached from the run and diagnostic panels.
			if (_refImage != null)
			{
				_refImage.Dispose();
				runPanel2.ReferenceImage = null;
                diagnosticPanel.ReferenceImage = null;
			}
			_refImage = null;
			if (_curImage != null)
				_curImage.Dispose();
			_curImage = null;
			// Fresh empty frames replace the old ones, so no field keeps pointing at released
			// image data.
			_imageFrame = new BitmapUtilities.SVSFrame();
			_refImageFrame = new BitmapUtilities.SVSFrame();
			_curInspection = null;
			_nLocators = 0;
			toolStripNameTextBox.Text = "";
			toolStripNameTextBox.Enabled = false;
			errorLabel.Visible = false;
			jobExplorer.Model = null;
			outputsPane.Model = null;
			outputsPanelAdv.Model = null;
			runSettingsPanelAdv.Model = null;
			runPanel2.Model = null;
            diagnosticPanel.Model = null;
            if (diagnosticView != null)
            {
                diagnosticView.Dispose();
                diagnosticView = null;
            }
			_step = CONFIGURE_STEP;
			Teaching = false;
			livePanel2.Reset();

			filmStripContainer1.FilmStrip.LiveEnabled = false;
			filmStripContainer1.FilmStrip.Clear();
			filmStripContainer1.FilmStrip.Visible = true;
			filmStripContainer1.FilmStrip.Oscurated = false;
			FSLoadImage.Enabled = false;
			FSUnload.Enabled = false;
            FSUpToolStripButton.Enabled = false;
            FSDownToolStripButton.Enabled = false;

			// disable open-save commands
			saveOnSVSToolStripMenuItem.Enabled = false;
            saveOnSVSToolStripMenuItem1.Enabled = false;
			saveOnPCToolStripMenuItem.Enabled = false;
            saveOnPCToolStripMenuItem1.Enabled = false;
			FSUpToolStripButton.Enabled = false;
			FSDownToolStripButton.Enabled = false;
			// Id -1 and an empty path mark the form as having no stored inspection, the same
			// values NewInspection writes.
			_curSVSInspId = -1;
			_curSVSInspPath = "";

			// When gaddonataEnabled is set, the splitter and control panel are left as they are.
			// The flag is cleared right after, so it affects only one reset.
			if (!gaddonataEnabled)
			{
				splitter221.Reset();
				AdjustControlPanel(welcomePanel);
			}
			gaddonataEnabled = false;
			AdjustHelpFile();
			// Image, config and default project paths go back to their locations under
			// _initialDir.
			RestorePaths();
			stepsPanel1.TaskBoxEnabled = true;
			stepsPanel1.StepSelected = CONFIGURE_STEP;
			stepsPanel1.SetStepEnabled(STATISTICS_STEP, false);
			stepsPanel1.SetStepEnabled(RUN_STEP, false);
			stepsPanel1.OutputButtonEnabled = false;
			SetButtonSelected(ipButton, toolContainer1);
			SetEnableOutputs(false);
			SetEnableStatistics(false);
			// ChangeStep runs last, once the panels, buttons and step states have been reset.
			ChangeStep(CONFIGURE_STEP);
		}

		/// <summary>
		/// Does the same reset as ResetState() with these differences: the task box is cleared only
		/// when flag equals ALL_TASKS, and there is no wait for live to end. SetImage(null) runs
		/// only when gaddonataEnabled is false. Step panel properties are written only when they
		/// differ from the wanted value.
		/// </summary>
		private void ResetState(int flag)
		{
            LogUtilities.PrintLogMessage("Reset state");
            _newTaskPending = NEW_TASK_NONE;
            modelSelected = false;
			if (_live)
				StopLive();
            stepsPanel1.TestButtonEnabled = true;
            stepsPanel1.SettingsButtonEnabled = true;
            if (RunEnabled()) // current number of tasks < maximum tasks allowed
                stepsPanel1.StartButtonEnabled = true;
            else
                stepsPanel1.StartButtonEnabled = false;

			if (_curInspection != null)
			{
				foreach (LogicalTool lt in _curInspection.InspectionToolsPool)
				{
					if (!SVSToolFactory.IsLogicalTool(lt.ToolType))
					{
						toolContainer1.RemoveTool(((Tool)lt).ToolRoi);
						toolContainer1.RemoveToolToMenu((Tool)lt);
						if (((Tool)lt).ToolRoi.InternalROI != null)
							toolContainer1.RemoveTool(((Tool)lt).ToolRoi.InternalROI);
						if (((Tool)lt).ToolRoi.ExternalROI != null)
							toolContainer1.RemoveTool(((Tool)lt).ToolRoi.ExternalROI);
					}							
				}
                toolContainer1.Invalidate();
			}
			// Any other flag value keeps the task box entries.
			if (flag == ALL_TASKS)
            	stepsPanel1.ResetTaskBox();
			stepsPanel1.ResetLocatorComboBox();
			stepsPanel1.ResetToolComboBox();
			if (logicalToolContainer != null)
			{
				logicalToolContainer.ResetLogicalToolComboBoxIndex();
				logicalToolContainer.Reset();
			}

			// when a new inspection starts we need to
			// reset zoom manager objects
			zoomOutToolStripButton.Enabled = false;
			zoomInToolStripButton.Enabled = false;
			helpToolStripButton.Enabled = false;
			_zoomCounter = 0;
			_zoomValue = 1;
			_firstImg = true;
			_curHeight = 480;
			_curWidth = 640;
			_mouseCapture = false;
			_curToolType = ToolType.TOOL_NONE;
			_curToolName = "";
			_toolCounter = 0;
			_curToolFocused = null;
			_currentTask = (int)TASK.NONE;

			if (_refImage != null)
			{
				_refImage.Dispose();
				runPanel2.ReferenceImage = null;
                diagnosticPanel.ReferenceImage = null;
			}
			_refImage = null;
			if (_curImage != null)
				_curImage.Dispose();
			_curImage = null;
			_imageFrame = new BitmapUtilities.SVSFrame();
			_refImageFrame = new BitmapUtilities.SVSFrame();
			_curInspection = null;
			_nLocators = 0;
			toolStripNameTextBox.Text = "";
			toolStripNameTextBox.Enabled = false;
			errorLabel.Visible = false;
			jobExplorer.Model = null;
			outputsPane.Model = null;
			outputsPanelAdv.Model = null;
			runSettingsPanelAdv.Model = null;
			runPanel2.Model = null;
            diagnosticPanel.Model = null;
            if (diagnosticView != null)
            {
                diagnosticView.Dispose();
                diagnosticView = null;
            }
			_step = CONFIGURE_STEP;
			Teaching = false;
			livePanel2.Reset();

			filmStripContainer1.FilmStrip.LiveEnabled = false;
			filmStripContainer1.FilmStrip.Clear();
			filmStripContainer1.FilmStrip.Visible = true;
			filmStripContainer1.FilmStrip.Oscurated = false;
			FSLoadImage.Enabled = false;
			FSUnload.Enabled = false;
            FSUpToolStripButton.Enabled = false;
            FSDownToolStripButton.Enabled = false;

			// disable open-save commands
			saveOnPCToolStripMenuItem.Enabled = false;
            saveOnPCToolStripMenuItem1.Enabled = false;
			saveOnSVSToolStripMenuItem.Enabled = false;
            saveOnSVSToolStripMenuItem1.Enabled = false;
			FSUpToolStripButton.Enabled = false;
			FSDownToolStripButton.Enabled = false;
			_curSVSInspId = -1;
			_curSVSInspPath = "";

			if (!gaddonataEnabled)
			{
				// Inside this branch the displayed image stays in place when gaddonataEnabled is
				// set; the parameterless overload always clears it.
				SetImage(null);
				splitter221.Reset();
				AdjustControlPanel(welcomePanel);
			}
			gaddonataEnabled = false;
			AdjustHelpFile();
			RestorePaths();
			SetEnableOutputs(false);
			SetEnableStatistics(false);
			SetButtonSelected(ipButton, toolContainer1);
			stepsPanel1.TaskBoxEnabled = true;
			// Each property is written only when its value differs from the target.
			if (stepsPanel1.StepSelected != CONFIGURE_STEP)
				stepsPanel1.StepSelected = CONFIGURE_STEP;
			if (stepsPanel1.StepEnabled(STATISTICS_STEP))
				stepsPanel1.SetStepEnabled(STATISTICS_STEP, false);
			if (stepsPanel1.StepEnabled(RUN_STEP))
				stepsPanel1.SetStepEnabled(RUN_STEP, false);
			if (stepsPanel1.OutputButtonEnabled)
				stepsPanel1.OutputButtonEnabled = false;
			ChangeStep(CONFIGURE_STEP);
		}

		/// <summary>
		/// Rebuilds every working path from _initialDir with Path.Combine; if _initialDir is empty,
		/// each result is just the relative part. The rescue inspection and the OR test inspection
		/// point to the same Standard project file.
		/// </summary>
		private void RestorePaths()
		{
			// establish full path of images
			_curImageName = Path.Combine(_initialDir, "SYSTEM/CurImage.bmp");
			_curRefImageName = Path.Combine(_initialDir, "SYSTEM/RefImage.bmp");
			_setupImagesDir = Path.Combine(_initialDir, "Images");
			_downLoadImagesDir = Path.Combine(_initialDir, "DLoadImages");
			_diagnDir = Path.Combine(_initialDir, "Diagnosys");
			_configPath = Path.Combine(_initialDir, "SYSTEM/config.ini");
			_sensorConfigPath = Path.Combine(_initialDir, "SYSTEM/sensorconfig.ini");

			// default settings
			_rescueInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Standard.bvs5");
			_OR_collaudoInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Standard.bvs5");
			_AOR_collaudoInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Advanced.bvs5");
			_ID_collaudoInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Identification.bvs5");
			_PRO_collaudoInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Universal.bvs5");
		}

		/// <summary>
		/// Returns true once the connection attempt has started, not once it has succeeded; the
		/// outcome comes later from simConnectionWorker. Exceptions are logged and give false.
		/// </summary>
		private bool ConnectToSVSSimulator()
		{
			try
			{
				// The timer and progress message start before the busy check, so they are already
				// running when a busy worker makes the method return false.
				if (displaySimMessage)
				{
					simConnectionTimer.Start();
					workerWindowMessage = workerWindow_message11; // Connecting to Simulator...
					DisplayMessage((int)DisplayType.WORKER, workerWindowMessage);
				}

				// if the connectionWorker is busy a Cancelation is still pending
				// and we need to wait ... and retry
				if (simConnectionWorker.IsBusy)
				{
					DisplayMessage((int)DisplayType.ERROR, workerWindow_message32); // SVS is busy
					LogUtilities.PrintLogMessage("Connect To SVS Simulator: simConnectionWorker is Busy. ");
					return false;
				}

				// start connection attempt. System waits for connection succesful/aborted
				simConnectionWorker.RunWorkerAsync(SIM_CONNECT);

				return true;
			}
			catch (Exception e)
			{
				LogUtilities.PrintLogMessage(e);
				return false;
			}
		}

		/// <summary>
		/// When the simulator is not connected it does nothing and still returns true. Otherwise it
		/// returns false if the worker is busy, or starts the disconnect in the background and
		/// returns true.
		/// </summary>
		private bool DisconnectFromSVSSimulator()
		{
			try
			{
				if (simCommManager.IsConnected)
				{
					// if the connectionWorker is busy a Cancelation is still pending
					// and we need to wait ... and retry
					if (simConnectionWorker.IsBusy)
					{
						DisplayMessage((int)DisplayType.ERROR, workerWindow_message32); // SVS is busy
						LogUtilities.PrintLogMessage("Disconnect From SVS Simulator: simConnectionWorker is Busy. ");
						return false;
					}
					// start disconnection attempt. System waits for connection succesful/aborted
					simConnectionWorker.RunWorkerAsync(SIM_DISCONNECT);
				}
				return true;
			}
			catch (Exception e)
			{
				LogUtilities.PrintLogMessage(e);
				return false;
			}
		}

		/// <summary>
		/// Starts a background connection to the sensor at svsIP with CONNECT_LIVE and returns true
		/// once the attempt is under way. The IP and name are stored before the try, so they stay
		/// set even if starting the worker throws.
		/// </summary>
		private bool ConnectToSVS(string svsIP)
		{
			LogUtilities.PrintLogMessage("Connect to SVS: " + svsIP);

          _currentSVSIP = svsIP;
          _currentSVSName = discoveryPanel.currentName;

			try
			{
				// Offline and online modes are disabled while the attempt runs.
				stepsPanel1.OffLineEnabled = false;
				stepsPanel1.OnLineEnabled = false;

				// if the connectionWorker is busy a Cancelation is still pending
				if (connectionWorker.IsBusy)
				{
					LogUtilities.PrintLogMessage("Connect To SVS: connectionWorker is Busy. ");

                    // try to cancel the process in case ...
                    connectionWorker.CancelAsync();
                    // ... and create a new instance!
                    connectionWorker.Dispose();
                    connectionWorker = new BackgroundWorker();
                    connectionWorker.WorkerReportsProgress = true;
                    connectionWorker.WorkerSupportsCancellation = true;
                    connectionWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(connectionWorker_RunWorkerCompleted);
					connectionWorker.DoWork += new DoWorkEventHandler(connectionWorker_DoWork);
					connectionWorker.ProgressChanged += new ProgressChangedEventHandler(connectionWorker_ProgressChanged);

					// Both paths start the timer, show the IP and mask, and launch the worker with
					// the same steps; only the worker instance differs.
					connectionTimer.Start();
					Console.WriteLine("CONNECTION TIMER: start");
					// message to inform the user that we are trying a connection
					workerWindowMessage = workerWindow_message12 + "\n"
						+ workerWindow_message28 + " " + _currentSVSIP + "\n"
						+ workerWindow_message13 + " " + _currentSVSMask;
					DisplayMessage((int)DisplayType.WORKER, workerWindowMessage, false);

					// start connection attempt. System waits for connection succesful/aborted
					connectionWorker.RunWorkerAsync(CONNECT_LIVE);
					return true;
				}
				// The connection timer is started before the worker; the worker's result arrives
				// through connectionWorker_RunWorkerCompleted.
				connectionTimer.Start();
				Console.WriteLine("CONNECTION TIMER: start");
				// message to inform the user that we are trying a connection
				workerWindowMessage = workerWindow_message12 + "\n"
					+ workerWindow_message28 + " " + _currentSVSIP + "\n"
					+ workerWindow_message13 + " " + _currentSVSMask;
				DisplayMessage((int)DisplayType.WORKER, workerWindowMessage, false);

				// start connection attempt. System waits for connection succesful/aborted
				connectionWorker.RunWorkerAsync(CONNECT_LIVE);
				return true;
			}
			catch (Exception e)
			{
				LogUtilities.PrintLogMessage(e);
				return false;
			}			
		}

	}
}
