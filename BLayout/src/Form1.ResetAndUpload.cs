/*
 * Runs several Form1 actions against the connected sensor: ROI visibility, delete and reset
 * confirmations, clearing diagnostic statistics, help and control-panel views, and enable checks
 * for run and save. Its larger part runs two BackgroundWorker jobs: a factory reset that writes
 * fixed defaults and restores a built-in inspection, and an upload that copies settings from a
 * chosen XML file to the sensor. Each job follows the same path: a confirmation dialog's UserEvent
 * starts the worker and resetTimer, DoWork sends one svsConnManager command after another and
 * returns an integer code, and RunWorkerCompleted turns that code into a message, a reboot or a
 * disconnect. resetTimer is shared by both jobs, and its tick cancels resetWorker and shows the
 * failure message.
 */
namespace BLayout
{
    using System;
    using System.ComponentModel;
    using System.IO.Ports;
    using System.Media;
    using System.Windows.Forms;
    using System.Resources;
    using System.Xml;
    using System.Net;
    using System.Net.Sockets;

    using InspManagerDLL;

	using VisionToolLibrary5;
    using VisionToolLibrary5.Utils;
    using PelraLor;


    public partial class Form1 : Form {       

        /// <summary>
        /// Sets ROIVisibleEnabled on the non-logical tools of the current inspection. When showing,
        /// a tool with inputs takes the Result of its first input, so its ROI appears only if that
        /// input's result is true. When hiding, every such tool is turned off.
        /// </summary>
        private void SetROIVisible(bool visible)
        {
            foreach (LogicalTool lt in _curInspection.InspectionToolsPool)
            {
                if (!SVSToolFactory.IsLogicalTool(lt.ToolType))
                {
                    if (visible)
                    {
                        if (lt.Inputs.Count > 0)
                        {
                            // Inputs[0] is cast to LogicalTool, so the first input of any tool
                            // reaching here must be a LogicalTool or the cast throws.
                            lt.ROIVisibleEnabled = ((LogicalTool)lt.Inputs[0]).Result;
                        }
                        else
                        {
                            lt.ROIVisibleEnabled = visible;
                        }
                    }
                    else
                    {
                        lt.ROIVisibleEnabled = visible;
                    }
                }
            }

            // Records the requested state for the rest of the form, even for tools whose
            // visibility came from an input's Result instead.
            _invisibleROI = !visible;
        }


        /// <summary>
        /// Shows a modal yes/no dialog built fresh on each call, with one of two messages chosen by
        /// all, and returns true only when ShowDialog ends with DialogResult.OK.
        /// </summary>
        private bool AskBeforeDelete(bool all)
        {
            questionWindow = new QuestionWindowVariableDim(culture, this);
            questionWindow.NO_VISIBLE = false;
            if (all)
                questionWindow.Message = questionWindow_message9;
            else
                questionWindow.Message = questionWindow_message10;
            // The handler closes the dialog on any user event; the answer is then read from
            // ShowDialog's result, not from the event.
            questionWindow.UserEvent += new QuestionWindowVariableDim.UserEventHandler(this.ManageRequestForDelete);
            if (questionWindow.ShowDialog() == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Closes the delete dialog whatever the action; each case is empty, so the choice reaches
        /// AskBeforeDelete only through the dialog's DialogResult.
        /// </summary>
        private void ManageRequestForDelete(object sender, UserEventArgs se){
            
            questionWindow.Close();
            switch (se._action)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
            }
        }


		/// <summary>
		/// Action 0 clears every statistic kept on the PC for the inspection and for each tool in
		/// its pool. Other actions are ignored.
		/// </summary>
		private void diagnosticView_UserEvent(object sender, UserEventArgs se){
			switch(se._action){
				case 0:
					_curInspection.CurPartCounter = 0;
                    _curInspection.CurPartFailCounter = 0;
                    _curInspection.CurPartPassCounter = 0;
					_curInspection.CurWorstExecutionTime = 0;
					_curInspection.CurGrabTime = 0;
					_curInspection.CurExecutionTime = 0;
					_curInspection.CurOutputTime = 0;
					foreach(LogicalTool lt in _curInspection.InspectionToolsPool){
						lt.ExecutionTime = 0;
						lt.CurPartCounter = 0;
                        lt.CurPartFailCounter = 0;
                        lt.CurPartPassCounter = 0;
					}
                    // On FW_113, FW_114 or FW_12 only the graph is cleared and the sensor is not
                    // asked to reset its own statistics.
                    if (FW_113 || FW_114 || FW_12)
                    {
                        diagnosticView.ResetGraphPoints();
                        break;
                    }


					// On other firmware the graph is cleared only when the sensor accepts
					// ResetStats(0), so a failed request leaves the old points on screen.
					if(svsConnManager.ResetStats(0))
                        diagnosticView.ResetGraphPoints();
                    
					break;
			}
		}

        /// <summary>
        /// Points the help browser at the page named by the active control panel. The is check is
        /// also false for a null panel, and an empty name leaves the current page in place.
        /// </summary>
        private void AdjustHelpFile(){
            if (splitter221.ControlPanel is ControlPanel)
            {
                string helpFile = splitter221.ControlPanel.GetHelpFile();
                if (!helpFile.Equals(""))
                {
                    _curHelpUri = "file://" + helpPath + "/" + helpFile + ".html";
                    _curHelpPage = helpFile;
                    splitter221.WebBrowserURI = _curHelpUri;
                }
            }
        }


        /// <summary>
        /// Chooses which view of panel the splitter shows; a null panel leaves everything
        /// unchanged.
        /// </summary>
        private void AdjustControlPanel(ControlPanel panel){
		    if(panel != null){
			    // The view buttons appear only for panels with more than one view and only in the
			    // advanced menu mode.
			    if (panel.HasMultipleView() && _menuMode == (int)MENU.ADVANCED){
				    splitter221.ButtonsVisible = true;
			    }else{
				    splitter221.ButtonsVisible = false;
			    }

			    ControlPanel newView = null;
			    // With the buttons hidden, or with button 0 selected, the standard view is used;
			    // any other selected button gives the expert view.
			    if(!splitter221.ButtonsVisible || (splitter221.ButtonsVisible && splitter221.ButtonSelected == 0)){
				    newView = panel.GetStandardView();
			    }else{
				    newView = panel.GetExpertView();
			    }
			    // Assigns only when the view changes, so the same view is not set again.
			    if (splitter221.ControlPanel != newView)
				    splitter221.ControlPanel = newView;
		    }
	    }

        /// <summary>
        /// Asks for confirmation of a factory reset; the reset itself starts from
        /// ManageRequestForReset when the dialog raises its user event.
        /// </summary>
        private void factoryResetToolStripMenuItem_Click(object sender, EventArgs e){
            questionWindow = new QuestionWindowVariableDim(culture, this);
            questionWindow.NO_VISIBLE = false;
            questionWindow.Message = questionWindow_message12;
            questionWindow.UserEvent += new QuestionWindowVariableDim.UserEventHandler(this.ManageRequestForReset);
            questionWindow.ShowDialog();
        }


        /// <summary>
        /// On the YES option, starts resetWorker under a timeout. Any other action only closes the
        /// dialog.
        /// </summary>
        private void ManageRequestForReset(object sender, UserEventArgs se){
            questionWindow.Close();
            switch(se._action){
			    case (int)UserAction.YESOPTION:
                // A reset already in progress is reported and the new request is dropped, because
                // RunWorkerAsync throws on a busy worker.
                if(resetWorker.IsBusy){
                    DisplayMessage((int)DisplayType.ERROR, workerWindow_message32);
                    LogUtilities.PrintLogMessage("ResetWorker busy.");
                    return;
                }

                workerWindowMessage = workerWindow_message76;
                DisplayMessage((int)DisplayType.WORKER, workerWindowMessage, false);

                // 200000 ms is 200 seconds; if resetWorker has not finished by then,
                // resetTimer_Tick cancels it.
                resetTimer.Interval = 200000;
                resetTimer.Start();
                resetWorker.RunWorkerAsync();
                break;
            }
        }

        /// <summary>
        /// Shows the worker window the first time progress arrives, starting its bar at 0, then
        /// sets the bar to the reported percentage.
        /// </summary>
        private void resetWorker_ProgressChanged(object sender, ProgressChangedEventArgs e){
            if(!workerWindow.Visible){
                workerWindow.Message = workerWindowMessage;
                workerWindow.ProgressValue = 0;
		        workerWindow.BringToFront();
                workerWindow.Show();
            }
            workerWindow.ProgressValue = e.ProgressPercentage;

        }

        /// <summary>
        /// Maps the reset code from resetWorker_DoWork to a message. The timer is stopped first so
        /// a late tick cannot cancel a finished job.
        /// </summary>
        private void resetWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e){
            resetTimer.Stop();
            if(workerWindow != null)
                workerWindow.CloseButtonEnabled = true;
            // A cancel, such as the one requested by the timeout tick, or an exception thrown in
            // DoWork ends here with the failure message, before e.Result is read.
            if (e.Cancelled || e.Error != null)
            {
                DisplayMessage((int)DisplayType.ERROR, workerWindow_message20, false);
                return;
            }            
            // Codes with no case below, such as 1000 to 1005 or 7 plus a RestoreInspection result
            // above 2, end the switch with no message.
            int result = (int)e.Result;
            string modelName = "";
            // Repeats the model-type-to-inspection-name choice made in resetWorker_DoWork, so the
            // name in the messages for codes 8 and 9 matches the inspection that was restored.
            switch (_modelType)
            {
                case 0:
                    modelName = _OR_collaudoInsp;
                    break;
                case 1:
                    modelName = _AOR_collaudoInsp;
                    break;
                case 2:
                    modelName = _ID_collaudoInsp;
                    break;
                case 255:
                    modelName = _PRO_collaudoInsp;
                    break;
                default:
                    modelName = _OR_collaudoInsp;
                    break;
            }

            switch (result)
            {
                case 0:
                    // _autoReboot was set at the start of resetWorker_DoWork: true only on FW_140
                    // outside rescue firmware.
                    if (_autoReboot)
                    {
                        DisplayMessage((int)DisplayType.WORKER, workerWindow_message75b, false);
                        svsConnManager.Reboot();                    
                    }
                    else
                    {
                        DisplayMessage((int)DisplayType.WORKER, workerWindow_message75, false);
                    }
                    
                    System.Threading.Thread.Sleep(100);
                    // Either way the connection is dropped after a 100 ms pause, so the form must
                    // reconnect to the reset sensor.
                    DisconnectFromSVS(true);
                    
                    break;
                // Codes 1 to 7 each mark the step that failed, from the DHCP change through slot
                // deletion, and all show the same failure text.
                case 1:
                    DisplayMessage((int)DisplayType.ERROR, workerWindow_message20, false);
                    break;
                case 2:
                    DisplayMessage((int)DisplayType.ERROR, workerWindow_message20, false);
                    break;
                case 3:
                    DisplayMessage((int)DisplayType.ERROR, workerWindow_message20, false);
                    break;
                case 4:
                    DisplayMessage((int)DisplayType.ERROR, workerWindow_message20, false);
                    break;
                case 5:
                    DisplayMessage((int)DisplayType.ERROR, workerWindow_message20, false);
                    break;
                case 6:
                    DisplayMessage((int)DisplayType.ERROR, workerWindow_message20, false);
                    break;
                case 7:
                    DisplayMessage((int)DisplayType.ERROR, workerWindow_message20, false);
                    break;
                // Codes 8 and 9 are 7 plus a RestoreInspection result of 1 or 2; the built-in
                // inspection name is added to the message.
                case 8:
                    workerWindowMessage = workerWindow.Message + workerWindow_message71 + modelName;
                    DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                    break;
                case 9:
                    workerWindowMessage = workerWindow.Message + workerWindow_message72 + modelName;
                    DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                    break;
            }
        }  
          
        /// <summary>
        /// Factory reset run on the worker thread. Each command must succeed before the next runs;
        /// the first failure stores its step code in e.Result and returns. Progress goes 10, 20 ...
        /// 100, and 0 means every step succeeded.
        /// </summary>
        private void resetWorker_DoWork(object sender, DoWorkEventArgs e){
            // Decided here from the firmware flags and read later by
            // resetWorker_RunWorkerCompleted to choose between rebooting and only disconnecting.
            _autoReboot = false;
            if (FW_140 && !RESCUE_FW)
                _autoReboot = true;

            BackgroundWorker worker = sender as BackgroundWorker;
            // The close button stays off while the reset runs and is turned back on in the
            // completion handler.
            if (workerWindow != null)
                workerWindow.CloseButtonEnabled = false;

            int commandResult = 0;

            // On FW_114 the DHCP step is skipped; otherwise a failure gives code 1.
            if(!FW_114 && !svsConnManager.SetDHCPStatus("OFF", null)){
                commandResult = 1;
                e.Result = commandResult;
                return;
            }
            worker.ReportProgress(10);

            // The address and mask are fixed values, not taken from the form's settings; failure
            // gives code 2.
            if (!svsConnManager.SetIPAddress("172.27.101.208", "255.255.0.0", null)){
                commandResult = 2;
                e.Result = commandResult;
                return;
            }
            worker.ReportProgress(20);

            if (!svsConnManager.SetSensorName("BVS-E")){
                commandResult = 3;
                e.Result = commandResult;
                return;
            }
            worker.ReportProgress(30);

            // Pulse length 10 is written as the default; failure gives code 4.
            int pulse = 10; //default
            if (!svsConnManager.SetDigitalIOPulses(pulse, null)){
                commandResult = 4;
                e.Result = commandResult;
                return;
            }
            worker.ReportProgress(40);

            if (!FW_114 && !svsConnManager.SetInspSelMode("BASIC", null)){
                commandResult = 5;
                e.Result = commandResult;
                return;
            }
            worker.ReportProgress(50);

            // Clock mode is NORMAL for model type 0 and TURBO for every other type, and is not
            // sent on FW_114.
            if (!FW_114){
                string speed = "";
                if (_modelType == 0)
                    speed = "NORMAL";
                else
                    speed = "TURBO";
                if (!svsConnManager.SetClockMode(speed)){
                    commandResult = 6;
                    e.Result = commandResult;
                    return;
                }
            }
            worker.ReportProgress(60);

            // Serial communication is set to 0 only on FW_140 and only when the stored
            // communication setting is not 2.
            if (_serialPar.Communication != 2 && FW_140){
                if (!svsConnManager.SetSerialCommunication(0)){
                    commandResult = 1000;
                    e.Result = commandResult;
                    return;
                }
            }
            worker.ReportProgress(65);


            if (FW_140){
                if (!svsConnManager.SetTeachButton((int)TeachBtnCodes.DISABLE)){
                    commandResult = 1000;
                    e.Result = commandResult;
                    return;
                }
            }
            worker.ReportProgress(70);

            // set string for retro-campatibility with all inspections in OK/LENGHT mode
            if (_okResStringEnabled && !svsConnManager.SetOkResString(1))
            {
                commandResult = 1001;
                e.Result = commandResult;
                return;
            }
            if (_lenghtResStringEnabled && !svsConnManager.SetLenghtResString(1))
            {
                commandResult = 1002;
                e.Result = commandResult;
                return;
            }
            worker.ReportProgress(75);

            // Codes 1000 to 1005 mark the later, firmware-dependent steps; the completion handler
            // has no case for them.
            if (FW_130 && !svsConnManager.SetTriggerString("TRIGGER"))
            {
                commandResult = 1003;
                e.Result = commandResult;
                return;
            }

            // Model types 2 and 255 also get serial framing: the start string is the single
            // control character U+0002 and the stop string is carriage return plus line feed.
            if (_modelType == 2 || _modelType == 255)
            {
                string startString = '\u0002'.ToString();
                string stopString = "\r\n";

                if (!svsConnManager.SetStartString(startString))
                { 
                    commandResult = 1004;
                    e.Result = commandResult;
                    return;
                }
                if (!svsConnManager.SetStopString(stopString))
                {
                    commandResult = 1005;
                    e.Result = commandResult;
                    return;
                }
            }

            worker.ReportProgress(80);


            // delete all slots: delete slot 1,0 - means all - 
            if(!FW_114 && !svsConnManager.DeleteSlot(1, 0, null)){
                // DeleteSlot(1, 0) clears every slot, as the comment above says; skipped on
                // FW_114.
                commandResult = 7;
                e.Result = commandResult;
                return;
            }            
            worker.ReportProgress(90); 

            // OPEN FILE
            SVSInspection inspection = new SVSInspection();
            // Same mapping as the completion handler: 0, 1, 2 and 255 pick their own built-in
            // inspection, and any other type falls back to the one for 0.
            string modelName = "";
            switch (_modelType)
            {
                case 0:
                    modelName = _OR_collaudoInsp;
                    break;
                case 1:
                    modelName = _AOR_collaudoInsp;
                    break;
                case 2:
                    modelName = _ID_collaudoInsp;
                    break;
                case 255:
                    modelName = _PRO_collaudoInsp;
                    break;
                default:
                    modelName = _OR_collaudoInsp;
                    break;
            }
            // Restores the chosen inspection in the bytestream format matching the sensor's
            // firmware version.
            int res = RestoreInspection(ref inspection, modelName, Versions.GetBytestreamVersionFromFwVersion(_fwVersion), null);
            if(res != 0){
                // A nonzero result is shifted past the fixed step codes, so res 1 gives 8 and res
                // 2 gives 9.
                commandResult = 7 + res;
                e.Result = commandResult;
                return;
            }
            worker.ReportProgress(100);

            e.Result = commandResult;
            // Cancellation is only checked here, after all steps; a timeout tick during the steps
            // does not stop them early, it only marks the finished job as cancelled.
            if(worker.CancellationPending){
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Timeout for both workers: it always cancels resetWorker and shows the failure message,
        /// whichever job started the timer.
        /// </summary>
        private void resetTimer_Tick(object sender, EventArgs e){
            resetWorker.CancelAsync();
            DisplayMessage((int)DisplayType.ERROR, workerWindow_message20);
        }

        /// <summary>
        /// True only when online, the sensor's model type matches the expected one, the firmware is
        /// not in rescue mode, fewer than two locators are used, ACM_teach_ok is set, and either
        /// the trigger mode is at most NEG_EDGE or the firmware is none of FW_113, FW_114 and
        /// FW_12.
        /// </summary>
        private bool RunEnabled()
        {
            return (_state != OFFLINE_STATE
                && _currentModelType == _modelType
                && !Versions.IsRescueMode(_fwVersion)
                && _nLocators < 2
                && (_currentTriggerMode <= (int)TRIGGER_MODE.NEG_EDGE || (!FW_113 && !FW_114 && !FW_12))
                && ACM_teach_ok
                );
        }

        /// <summary>
        /// Same checks as RunEnabled without the rescue-mode test, plus a reference image and a
        /// current inspection must both exist.
        /// </summary>
        private bool SaveOnSVSEnabled()
        {
            return (_state != OFFLINE_STATE
                && _currentModelType == _modelType
                && _nLocators < 2
                && _refImage != null
                && _curInspection != null
                && (_currentTriggerMode <= (int)TRIGGER_MODE.NEG_EDGE || (!FW_113 && !FW_114 && !FW_12))
                && ACM_teach_ok
                );
        }


        /// <summary>
        /// open and modify the settings window
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The settings window is shown only if initSettingsWindow reports success.
            if (initSettingsWindow())
                sensorSettingsWindow.Show();
        }


        /// <summary>
        /// Lets the user pick a .dno settings file, checks it against the connected sensor, and
        /// opens the upload confirmation dialog with the loaded document.
        /// </summary>
        private void uploadOnSensorToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

		    openFileDialog1.InitialDirectory = _settingsDir;
		    openFileDialog1.Filter = "BVS Settings Files (*.dno)|*.dno";
		    openFileDialog1.Multiselect = false;
            openFileDialog1.Title = "Upload BVS Settings";
		    if (openFileDialog1.ShowDialog() == DialogResult.OK){
			    string settingsFilePath = openFileDialog1.FileName;
                // _projectDir is set to the chosen path before the file is validated, so it
                // changes even when the upload is then refused.
                _projectDir = settingsFilePath;
                _xmlDoc = new System.Xml.XmlDocument();
                // A null XmlResolver stops Load from fetching external resources referenced by the
                // file.
                _xmlDoc.XmlResolver = null;
                try
                {
                    _xmlDoc.Load(settingsFilePath);

                    // A file without a ModelType or FwVersion element makes Item(0) return null, and
                    // reading InnerText then throws into the catch below.
                    XmlElement type = (XmlElement)_xmlDoc.GetElementsByTagName("ModelType").Item(0);
                    string currentBytestreamVersion = Versions.GetBytestreamVersionFromFwVersion(_fwVersion);
                    string fileBytestreamVersion = Versions.GetBytestreamVersionFromFwVersion(((XmlElement)_xmlDoc.GetElementsByTagName("FwVersion").Item(0)).InnerText);

                    // A file written for another model type is refused.
                    if (Convert.ToInt32(type.InnerText) != _modelType)
                    {
					    // Error message for a model type mismatch; the method returns before the
					    // upload dialog is built.
					    DisplayMessage((int)DisplayType.ERROR, questionWindowUploadSettings_message2, true);
					    return;
				    }
                    else if (InspVersion.CompareVersions(currentBytestreamVersion, VersionStrings.VSTR_4_0) < 0
                        || InspVersion.CompareVersions(fileBytestreamVersion, VersionStrings.VSTR_4_0) < 0)
                    {
					    DisplayMessage((int)DisplayType.ERROR, questionWindowUploadSettings_message3, true);
					    return;
                    }
                }
                catch (Exception ex)
                {
                    // A malformed file, or one without a ModelType or FwVersion element, ends here
                    // with an error message instead of an unhandled exception.
                    LogUtilities.PrintLogMessage(ex);
                    DisplayMessage((int)DisplayType.ERROR, ex.Message, true);
                    return;
                }

                // The same _xmlDoc is handed to the dialog here and later to the upload worker.
                questionWindowUploadSettings = new QuestionWindowUploadSettings(culture, this, _xmlDoc);
                questionWindowUploadSettings.NO_VISIBLE = false;
                questionWindowUploadSettings.Message = questionWindowUploadSettings_message1;
                questionWindowUploadSettings.UserEvent += new QuestionWindowUploadSettings.UserEventHandler(this.ManageRequestForUploadSettings);
                questionWindowUploadSettings.ShowDialog();                    
		    }
        }        

        /// <summary>
        /// Action 0 starts the upload worker under a 30 second timeout; other actions only close
        /// the dialog.
        /// </summary>
        private void ManageRequestForUploadSettings(object sender, UserEventArgs se){
            questionWindowUploadSettings.Close();
            switch (se._action)
            {
                case 0:
                    if (resetWorker.IsBusy)
                    {
                        DisplayMessage((int)DisplayType.ERROR, workerWindow_message32);
                        LogUtilities.PrintLogMessage("ResetWorker busy.");
                        return;
                    }

                    workerWindowMessage = workerWindow_message87;
                    DisplayMessage((int)DisplayType.WORKER, workerWindowMessage, false);

                    resetTimer.Interval = 30000;
                    resetTimer.Start();

                    // The document becomes e.Argument in uploadOnSensorWorker_DoWork.
                    uploadOnSensorWorker.RunWorkerAsync(_xmlDoc);
                    break;
            }
        }

        /// <summary>
        /// Unlike the reset job, this handler does not show the worker window; it only moves the
        /// bar.
        /// </summary>
        private void uploadOnSensorWorker_ProgressChanged(object sender, ProgressChangedEventArgs e){
            workerWindow.ProgressValue = e.ProgressPercentage;

        }

        private void uploadOnSensorWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e){
            resetTimer.Stop();
            // Menus and step 1 are enabled again before the error and cancel checks, so they come
            // back on every outcome. An error shows the failure message; a cancellation returns
            // without one.
            menuStrip1.Enabled = true;
            toolStrip1.Enabled = true;
            stepsPanel1.SetStepEnabled(CONFIGURE_STEP, true);

	        if (e.Error != null)
	        {
		        LogUtilities.PrintLogMessage(e.Error.Message);
		        DisplayMessage((int)DisplayType.ERROR, workerWindow.Message + "\n" + workerWindow_message88b, true);
		        return;
	        }
	        // A cancel reaches here only after DoWork returns; resetTimer_Tick calls CancelAsync
	        // on resetWorker, not on this worker.
	        if (e.Cancelled){
                return;
	        }
		    // Only 0 counts as success; codes 1 to 10 from UploadOnSensor all show the same
		    // failure text.
		    int result = (int)e.Result;
		    string msg;
		    switch (result){
			    // On success the sensor is told to reboot, and after a 100 ms wait the form
			    // disconnects.
			    case 0:
				    msg = workerWindow.Message + "\n" + workerWindow_message0 + "\n\n";
				    msg += workerWindow_message88;
				    DisplayMessage((int)DisplayType.WORKER, msg, true);
				    svsConnManager.Reboot();
				    System.Threading.Thread.Sleep(100);
				    DisconnectFromSVS(true);
			    break;
			    default:
				    DisplayMessage((int)DisplayType.ERROR, workerWindow.Message + "\n" + workerWindow_message88b, true);
			    break;
		    }
	    }

        /// <summary>
        /// The value returned by UploadOnSensor becomes e.Result, which the completion handler
        /// casts to int.
        /// </summary>
        private void uploadOnSensorWorker_DoWork(object sender, DoWorkEventArgs e){
	        BackgroundWorker worker = sender as BackgroundWorker;
		    XmlDocument xmlDoc = (XmlDocument)e.Argument;
		    e.Result = UploadOnSensor(xmlDoc, worker);
	    }

        /// <summary>
        /// Sends the file's settings to the sensor in a fixed order, returning the first failing
        /// step's code (1 to 10) or 0. Values come from _xmlDoc, the document loaded by the upload
        /// menu handler. A missing element or a non-numeric number throws, and BackgroundWorker
        /// hands that exception to the completion handler as e.Error. Most steps are separated by
        /// 100 ms pauses.
        /// </summary>
        private object UploadOnSensor(XmlDocument xmlDoc, BackgroundWorker bw){
            System.Console.WriteLine("Inside UploadOnSensor");
            int returnVal = 0;
            // DHCP
            string dhcpMode = ((XmlElement)_xmlDoc.GetElementsByTagName("DHCP").Item(0)).InnerText;
            // The DHCP text is passed through as written in the file.
            if (!svsConnManager.SetDHCPStatus(dhcpMode, null))
            {
                returnVal = 1;
                return returnVal;
            }
            // Each successful step reports progress in steps of 10 up to 80; the serial section
            // reports nothing until the final 100.
            bw.ReportProgress(10);
            // IP ADDRESS
            System.Threading.Thread.Sleep(100);
            string ip = ((XmlElement)_xmlDoc.GetElementsByTagName("IPAddress").Item(0)).InnerText;
            string mask = ((XmlElement)_xmlDoc.GetElementsByTagName("SubnetMask").Item(0)).InnerText;
            if (!svsConnManager.SetIPAddress(ip, mask, null))
            {
                returnVal = 2;
                return returnVal;
            }
            bw.ReportProgress(20);
            

            //SENSOR NAME
            System.Threading.Thread.Sleep(100);
            string sensorName = ((XmlElement)_xmlDoc.GetElementsByTagName("Name").Item(0)).InnerText;
            if (!svsConnManager.SetSensorName(sensorName))
            {
                returnVal = 3;
                return returnVal;
            }
            bw.ReportProgress(30);

            
            // modelType is read from the file, which the menu handler already checked against the
            // sensor's model type.
            int pulse, modelType = Convert.ToInt32(((XmlElement)_xmlDoc.GetElementsByTagName("ModelType").Item(0)).InnerText);
            // PULSE
            System.Threading.Thread.Sleep(100);
            // Pulse duration and inspection switching are sent only for model types 0 and 1; other
            // types go straight to the clock step.
            if (modelType == 0 || modelType == 1)
            {
                pulse = Convert.ToInt32(((XmlElement)_xmlDoc.GetElementsByTagName("PulseDuration").Item(0)).InnerText);
                if (!svsConnManager.SetDigitalIOPulses(pulse, null))
                {
                    returnVal = 4;
                    return returnVal;
                }
                bw.ReportProgress(40);
                // INSP SEL MODE
                System.Threading.Thread.Sleep(100);
                string inspMode = ((XmlElement)_xmlDoc.GetElementsByTagName("InspSwitching").Item(0)).InnerText;
                if (!svsConnManager.SetInspSelMode(inspMode, null))
                {
                    returnVal = 5;
                    return returnVal;
                }
                bw.ReportProgress(50);
                // CLOCK
                System.Threading.Thread.Sleep(100);
            }
         
            string clock = ((XmlElement)_xmlDoc.GetElementsByTagName("ClockMode").Item(0)).InnerText;
            if (!svsConnManager.SetClockMode(clock))
            {
                returnVal = 6;
                return returnVal;
            }
            bw.ReportProgress(60);
            System.Threading.Thread.Sleep(100);

            // The teach button setting is sent for every model type here, with no firmware check.
            int teachButton = Convert.ToInt32(((XmlElement)_xmlDoc.GetElementsByTagName("TeachButton").Item(0)).InnerText);
            if (!svsConnManager.SetTeachButton(teachButton))
            {
                returnVal = 7;
                return returnVal;
            }
            bw.ReportProgress(70);

            System.Threading.Thread.Sleep(100);
            // Both the Ok and Length elements are read even when their flags are off; the flags
            // only decide whether the value is sent. Either failure gives code 8.
            int settingValue = Convert.ToInt32(((XmlElement)_xmlDoc.GetElementsByTagName("Ok").Item(0)).InnerText);
            if (_okResStringEnabled && !svsConnManager.SetOkResString(settingValue))
            {
                returnVal = 8;
                return returnVal;
            }
            // set string for retro-campatibility with OK/LENGHT mode
            settingValue = Convert.ToInt32(((XmlElement)_xmlDoc.GetElementsByTagName("Length").Item(0)).InnerText);
            if (_lenghtResStringEnabled && !svsConnManager.SetLenghtResString(settingValue))
            {
                returnVal = 8;
                return returnVal;
            }
            bw.ReportProgress(80);

            // TRIGGER STRING
            string triggerString = ((XmlElement)_xmlDoc.GetElementsByTagName("TriggerString").Item(0)).InnerText;
            // Rebuilds the trigger string, turning tokens that start with '<', '*' and then 'H',
            // 'L' or 'C' into tab, line feed or carriage return. Any other character, including
            // '<' not followed by a known token, is copied as it is.
            char[] encoded = triggerString.ToCharArray();
            bool tokenFound = false;
            triggerString = "";
            for (int i = 0; i < encoded.Length; i++)
            {
                tokenFound = false;
                if (encoded[i] == '<')
                    if (i + 1 < encoded.Length)
                        if (encoded[i + 1] == '*')
                            if (i + 2 < encoded.Length)
                                if (encoded[i + 2] == 'H')
                                {
                                    triggerString += '\t';
                                    tokenFound = true;
                                    // i += 4 plus the loop's i++ moves past a five-character
                                    // token. Example: 'A', a token starting "<*L", then 'Z'
                                    // becomes 'A', line feed, 'Z'. A token cut short at the end
                                    // just ends the loop.
                                    i += 4;
                                }
                                else if (encoded[i + 2] == 'L')
                                {
                                    triggerString += '\n';
                                    tokenFound = true;
                                    i += 4;
                                }
                                else if (encoded[i + 2] == 'C')
                                {
                                    triggerString += '\r';
                                    tokenFound = true;
                                    i += 4;
                                }
                // Reached after a token too, with i already moved past it; tokenFound keeps the
                // token's last character from being copied.
                if (!tokenFound)
                    triggerString += encoded[i];
            }

            // The trigger string is sent for every model type; failure gives code 9.
            if (!svsConnManager.SetTriggerString(triggerString))
            {
                returnVal = 9;
                return returnVal;
            }

            // START AND STOP STRINGS + COMM TYPE + BAUD RATE
            if (modelType == 2 || modelType == 255)
            {
                // From here on, GetElementsByTagName on settingsElem searches only inside
                // SerialParams, while the earlier calls searched the whole document.
                XmlElement settingsElem = (XmlElement)_xmlDoc.GetElementsByTagName("SerialParams").Item(0);

                // START STRING
                triggerString = ((XmlElement)settingsElem.GetElementsByTagName("Header").Item(0)).InnerText;
                // The header goes through the same token decoding as the trigger string before it
                // is sent as the start string.
                encoded = triggerString.ToCharArray();
                triggerString = "";
                tokenFound = false;
                for (int i = 0; i < encoded.Length; i++)
                {
                    tokenFound = false;
                    if (encoded[i] == '<')
                        if (i + 1 < encoded.Length)
                            if (encoded[i + 1] == '*')
                                if (i + 2 < encoded.Length)
                                    if (encoded[i + 2] == 'H')
                                    {
                                        triggerString += '\t';
                                        tokenFound = true;
                                        i += 4;
                                    }
                                    else if (encoded[i + 2] == 'L')
                                    {
                                        triggerString += '\n';
                                        tokenFound = true;
                                        i += 4;
                                    }
                                    else if (encoded[i + 2] == 'C')
                                    {
                                        triggerString += '\r';
                                        tokenFound = true;
                                        i += 4;
                                    }
                    if (!tokenFound)
                        triggerString += encoded[i];
                }
                if (!svsConnManager.SetStartString(triggerString))
                {
                    returnVal = 10;
                    return returnVal;
                }
                // END STRING
                triggerString = ((XmlElement)settingsElem.GetElementsByTagName("Terminator").Item(0)).InnerText;
                encoded = triggerString.ToCharArray();
                triggerString = "";
                // The terminator is decoded the same way and sent as the stop string.
                for (int i = 0; i < encoded.Length; i++)
                {
                    tokenFound = false;
                    if (encoded[i] == '<')
                        if (i + 1 < encoded.Length)
                            if (encoded[i + 1] == '*')
                                if (i + 2 < encoded.Length)
                                    if (encoded[i + 2] == 'H')
                                    {
                                        triggerString += '\t';
                                        tokenFound = true;
                                        i += 4;
                                    }
                                    else if (encoded[i + 2] == 'L')
                                    {
                                        triggerString += '\n';
                                        tokenFound = true;
                                        i += 4;
                                    }
                                    else if (encoded[i + 2] == 'C')
                                    {
                                        triggerString += '\r';
                                        tokenFound = true;
                                        i += 4;
                                    }
                    if (!tokenFound)
                        triggerString += encoded[i];
                }
                if (!svsConnManager.SetStopString(triggerString))
                {
                    returnVal = 10;
                    return returnVal;
                }
                // COMM TYPE
                settingValue = Convert.ToInt32(((XmlElement)settingsElem.GetElementsByTagName("Communication").Item(0)).InnerText);
                if (!svsConnManager.SetSerialCommunication(settingValue))
                {
                    returnVal = 10;
                    return returnVal;
                }
                // BAUD RATE
                settingValue = Convert.ToInt32(((XmlElement)settingsElem.GetElementsByTagName("BaudRate").Item(0)).InnerText);
                // The baud rate is passed as the integer read from the file.
                if (!svsConnManager.SetBaudRate(settingValue))
                {
                    returnVal = 10;
                    return returnVal;
                }
                // DATA BITS
                settingValue = Convert.ToInt32(((XmlElement)settingsElem.GetElementsByTagName("DataBits").Item(0)).InnerText);
                if (!svsConnManager.SetDataBits(settingValue))
                {
                    returnVal = 10;
                    return returnVal;
                }
                // PARITY
                triggerString = ((XmlElement)settingsElem.GetElementsByTagName("ParityType").Item(0)).InnerText;
                if (!svsConnManager.SetParity(triggerString))
                {
                    returnVal = 10;
                    return returnVal;
                }
                // STOP BITS
                settingValue = Convert.ToInt32(((XmlElement)settingsElem.GetElementsByTagName("StopBits").Item(0)).InnerText);
                if (!svsConnManager.SetStopBits(settingValue))
                {
                    returnVal = 10;
                    return returnVal;
                }
            }
            // Reached only when every step applied to this model type has succeeded; returnVal is
            // still 0.
            bw.ReportProgress(100);
            return returnVal;
        }        
    }
}
