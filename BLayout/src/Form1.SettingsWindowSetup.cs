/*
 * Applies a new IP address, mask and sensor name through a BackgroundWorker, reports the outcome
 * on the form, and fills the sensor settings dialog with values read from the connected sensor.
 * commandWorkerWork holds the command in progress: DoWork sets it and RunWorkerCompleted resets it
 * to -1 after acting on it. DoWork reads newIP, newMask and newName, so these must be assigned
 * before the worker starts. DoWork compares newName with _currentSVSName, which initSettingsWindow
 * reads, to decide whether a rename is sent. ShowVSMWindow opens a separate modal window and
 * disconnects from the sensor once it closes.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using Microsoft.Win32;
using PelraLor;
using VisionToolLibrary5.Utils;

namespace BLayout
{
    public partial class Form1 : Form
    {
        #region commandWorker methods
        private void commandWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            switch (commandWorkerWork)
            {
                case (int)W_Commands.CHANGEIP:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Checks Cancelled first, then Error, then the result. BackgroundWorker throws when Result
        /// is read after a cancellation or an error, so reading Result only in the final branch
        /// keeps that from happening.
        /// </summary>
        private void commandWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                switch (commandWorkerWork)
                {
                    //caso settaggio IP
                    case (int)W_Commands.CHANGEIP:

                        // Once the change is abandoned, the pending address, mask and name are
                        // replaced with empty strings.
                        newIP = newMask = newName = "";
                        break;
                    default:
                        break;
                }
            }
            else if (e.Error != null)
            {
                switch (commandWorkerWork)
                {
                    //caso settaggio IP
                    case (int)W_Commands.CHANGEIP:
                        newIP = newMask = newName = "";
                        break;
                    case 1:
                        DisplayMessage((int)DisplayType.ERROR, workerWindow_message20);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (commandWorkerWork)
                {
                    //caso settaggio IP
                    case (int)W_Commands.CHANGEIP:
                        // A Result of 1 means both the IP change and any rename succeeded. Any
                        // other value shows the failure message.
                        if (((int)(e.Result)) == 1)
                            DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindow_message18);
                        else
                        {
                            DisplayMessage((int)DisplayType.ERROR, workerWindow_message17);
                        }
                        break;
                    default:
                        break;
                }
            }
            // -1 means no command is running. It is reset on every outcome: cancelled, failed or
            // completed.
            commandWorkerWork = -1;
        }
        private void commandWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker is passed to SetIPAddress so that call can work with this worker.
            BackgroundWorker worker = sender as BackgroundWorker;
            switch ((int)e.Argument)
            {
                //caso settaggio IP
                case (int)W_Commands.CHANGEIP:
                    // Set on the worker thread before the sensor calls, so the completion handler
                    // knows which command finished.
                    commandWorkerWork = (int)W_Commands.CHANGEIP;
                    bool ipSet = false;
                    Console.WriteLine("CommandWorker SETIPADDRESS: " + newIP);
                    ipSet = svsConnManager.SetIPAddress(newIP, newMask, worker);
                    bool nameSet = true;
                    // The name is sent only when it differs from the one read by
                    // initSettingsWindow. nameSet stays true when it is unchanged, so an unchanged
                    // name never counts as a failure.
                    if (!newName.Equals(_currentSVSName))
                        nameSet = svsConnManager.SetSensorName(newName);
                    // Convert.ToInt32 turns the bool into 1 or 0. For example, IP set true and
                    // name set false gives false, so Result is 0 and the completion handler shows
                    // the failure message.
                    e.Result = Convert.ToInt32(ipSet && nameSet);
                    break;
                default:
                    break;
            }

            // Cancellation is checked only after the switch, so the sensor calls have already been
            // made before Cancel is set. RunWorkerCompleted then takes its cancelled branch.
            if (worker.CancellationPending)
                e.Cancel = true;
        }
        #endregion

        /// <summary>
        /// Disposes and replaces any earlier instance, so each opening builds the window from the
        /// current culture, connection and version fields. ShowDialog blocks until the window
        /// closes, and only then does DisconnectFromSVS run.
        /// </summary>
        private void ShowVSMWindow()
        {
            if (vsmSettingsWindow != null)
            {
                vsmSettingsWindow.Dispose();
                vsmSettingsWindow = null;
            }
            vsmSettingsWindow = new VSMSettingsWindow(culture, this, svsConnManager, _initialDir, _modelType, _hwVersion, _fwVersion, _debugMODE);
            vsmSettingsWindow.ShowDialog();
            DisconnectFromSVS();
        }

        /// <summary>
        /// Fills the settings dialog from form fields and, where connected, from queries to the
        /// sensor. Returns true when every step completes and false only when a
        /// NullReferenceException is caught. Other exception types are not caught here. Version
        /// flags (FW_113, FW_114, FW_130, FW_140, RESCUE_FW), the model type and the debug mode
        /// decide which controls are enabled and which values are queried.
        /// </summary>
        private bool initSettingsWindow()
        {
            try
            {
                this.SetConsoleEnabled(false);
                // The window is reused until it is disposed. The UserEvent handler is attached
                // only when a new instance is created, so it is never subscribed twice to the same
                // window.
                if ((sensorSettingsWindow == null) || (sensorSettingsWindow.IsDisposed))
                {
                    sensorSettingsWindow = new SensorSettingsWindow(culture, FW_114, this);
                    sensorSettingsWindow.UserEvent += new SensorSettingsWindow.UserEventHandler(sensorSettingsWindow_UserEvent);
                }
                sensorSettingsWindow.SAVE_ONLY_ENABLED = false;
                sensorSettingsWindow.OPEN_ONLY_ENABLED = false;
                // Without FW_130 the whole communication section is disabled. With it, serial and
                // start/stop settings are read only for Inspector or Unknown models. Other models
                // get empty header and terminator strings.
                if (FW_130)
                {
                    if (svsConnManager.GetTriggerString(out _triggerString))
                        sensorSettingsWindow.TriggerString = _triggerString;
                    if (_modelType == (int)VisionSensorModelType.Inspector || _modelType == (int)VisionSensorModelType.Unknown)
                    {
                        sensorSettingsWindow.SerialConfigurationEnabled = true;
                        svsConnManager.GetSerialConfiguration(out _serialPar);
                        sensorSettingsWindow.SERIAL_PARAM = _serialPar;
                        if (svsConnManager.GetStartStop(out _headerString, out _terminatorString))
                        {
                            sensorSettingsWindow.HeaderString = _headerString;
                            sensorSettingsWindow.TerminatorString = _terminatorString;
                        }
                    }
                    else
                    {
                        sensorSettingsWindow.HeaderString = "";
                        sensorSettingsWindow.TerminatorString = "";
                        sensorSettingsWindow.SerialConfigurationEnabled = false;
                    }
                }
                else
                    sensorSettingsWindow.CommunicationConfigurationEnabled = false;
                
                // The wait cursor stays on while the sensor is queried. It is restored on the
                // success path and in the NullReferenceException handler.
                Cursor = Cursors.WaitCursor;
                sensorSettingsWindow.IP = _currentSVSIP;
                sensorSettingsWindow.Mask = _currentSVSMask;
                // Cleared before the read, so it stays empty when there is no connection. An empty
                // value makes DoWork send any non-empty name.
                _currentSVSName = "";
                sensorSettingsWindow.SetLongName(!FW_114);
                if (svsConnManager.IsConnected)
                {
                    if (svsConnManager.GetSensorName(out _currentSVSName))
                        sensorSettingsWindow.SVSName = _currentSVSName;
                    // The MAC field is filled only when a non-empty address comes back.
                    String tempMacAdd = svsConnManager.GetMacAddress();
                    if (!tempMacAdd.Equals(String.Empty))
                        sensorSettingsWindow.MAC = tempMacAdd;
                }
                // Defaults to the connection IP. It is replaced by the sensor's static IP only
                // when connected and FW_114 is false.
                String tempIPAdd = _currentSVSIP;
                sensorSettingsWindow.S_MASK = _currentSVSMask;
                if ((!FW_114) && (svsConnManager.IsConnected))
                {
                    String dhcpText = "";
                    svsConnManager.GetDHCPStatus(out dhcpText);
                    // ToUpper makes the match case-insensitive. ON maps to 1, OFF to 0, ERROR to
                    // 2, and any other text to 3.
                    if (dhcpText.ToUpper().Equals("ON"))
                        _dhcpStatus = 1;
                    else if (dhcpText.ToUpper().Equals("OFF"))
                        _dhcpStatus = 0;
                    else if (dhcpText.ToUpper().Equals("ERROR"))
                        _dhcpStatus = 2;
                    else
                        _dhcpStatus = 3;
                    tempIPAdd = svsConnManager.GetStaticIP();
                    // When DHCP is off, a static IP that differs from the connection IP is
                    // reported. This happens only in debug mode 1 on non-rescue firmware.
                    if ((_dhcpStatus == 0) && (!tempIPAdd.Equals(_currentSVSIP)))
                        if ((_debugMODE == 1) && (!RESCUE_FW))
                            DisplayMessage(MessageWindow.INFO_MESSAGE, "ERRORE: gli IP non coincidono!");
                    sensorSettingsWindow.DELETE_ENABLED = true;
                    // Inspector and Unknown models get no digital protocol options. Other models
                    // map the sensor's selection-mode text to a Protocol value. An unrecognised
                    // text leaves the window's previous selection unchanged.
                    if (_modelType == (int)VisionSensorModelType.Inspector || _modelType == (int)VisionSensorModelType.Unknown)
                    {
                        sensorSettingsWindow.DIG_PROTOCOL_ENABLED = false;
                    }
                    else
                    {
                        sensorSettingsWindow.DIG_PROTOCOL_ENABLED = true;
                        sensorSettingsWindow.INSP_SEL_PROT_ENABLED = true;
                        String inspStatus = svsConnManager.GetInspSelMode();
                        if (inspStatus.Equals("BASIC"))
                            sensorSettingsWindow.INSPECTION_SELECTION_PROTOCOL = PelraLor.Protocol.Basic;
                        else if (inspStatus.Equals("ADVANCED"))
                            sensorSettingsWindow.INSPECTION_SELECTION_PROTOCOL = PelraLor.Protocol.Advanced;
                        else if (inspStatus.Equals("ADVANCEDTEACH"))
                            sensorSettingsWindow.INSPECTION_SELECTION_PROTOCOL = PelraLor.Protocol.AdvancedWithTeach;
                        else if (inspStatus.Equals("TEACH"))
                            sensorSettingsWindow.INSPECTION_SELECTION_PROTOCOL = PelraLor.Protocol.Teach;
                    }

                    // Turbo controls appear only for the Neiry bootloader. NORMAL gives status 0
                    // and TURBO gives 1. Any other text gives status 2, while _clockMode falls
                    // back to NORMAL.
                    switch (svsConnManager.GetBootLoaderType())
                    {
                        case (int)PelraLor.BootLoaderType.Neiry:

                            sensorSettingsWindow.TURBO_ENABLED = true;
                            String tempClockMode = "";
                            svsConnManager.GetClockMode(out tempClockMode);
                            if (tempClockMode.ToUpper().Equals("NORMAL"))
                            {
                                _clockMode = "NORMAL";
                                sensorSettingsWindow.TURBO_STATUS = 0;
                            }
                            else if (tempClockMode.ToUpper().Equals("TURBO"))
                            {
                                _clockMode = "TURBO";
                                sensorSettingsWindow.TURBO_STATUS = 1;
                            }
                            else
                            {
                                _clockMode = "NORMAL";
                                sensorSettingsWindow.TURBO_STATUS = 2;
                            }
                            break;
                        default:
                            sensorSettingsWindow.TURBO_ENABLED = false;
                            break;
                    }

                }
                else
                {
                    // Taken when FW_114 is set or when there is no connection. DHCP is treated as
                    // off, the clock as NORMAL, and the sensor-dependent controls are disabled.
                    _dhcpStatus = 0;
                    _clockMode = "NORMAL";
                    sensorSettingsWindow.DHCP_ENABLED = false;
                    sensorSettingsWindow.DELETE_ENABLED = false;
                    sensorSettingsWindow.INSP_SEL_PROT_ENABLED = false;
                    sensorSettingsWindow.TURBO_ENABLED = false;
                }
                sensorSettingsWindow.S_IP = tempIPAdd;
                sensorSettingsWindow.DHCP_STATUS = _dhcpStatus;
                _imagesToLoad = 0;
                if (svsConnManager.IsConnected)
                {
                    svsConnManager.GetimagesNum(out _imagesToLoad);
                    sensorSettingsWindow.ImagesToLoad = _imagesToLoad;
                    object[] slotStatus = svsConnManager.GetInspStatus();
                    // One row per slot, four columns wide. Only slots whose status converts to 1
                    // or 49 get a name. All other slots keep an empty name but still show their ID
                    // and status.
                    _svsInspStatus = new object[slotStatus.Length, 4];
                    for (int i = 0; i < slotStatus.Length; i++)
                    {
                        object[] row = new object[] { i.ToString(), "", slotStatus[i] };
                        if ((Convert.ToInt32(slotStatus[i])) == 1 || (Convert.ToInt32(slotStatus[i])) == 49)
                        {
                            // Firmware 0.0.3B gets generated names instead of a query. For
                            // example, slot 0 becomes "Inspection_1".
                            if (_fwVersion.Equals("0.0.3B"))
                                row[(int)ColIdxInspStatus.NAME] = "Inspection_" + (i + 1);
                            else
                                row[(int)ColIdxInspStatus.NAME] = svsConnManager.GetInspName(i);
                        }
                        _svsInspStatus[i, (int)ColIdxInspStatus.ID] = (row[(int)ColIdxInspStatus.ID]);
                        _svsInspStatus[i, (int)ColIdxInspStatus.NAME] = (row[(int)ColIdxInspStatus.NAME]);
                        _svsInspStatus[i, (int)ColIdxInspStatus.STATUS] = (row[(int)ColIdxInspStatus.STATUS]);
                        // Every row starts unselected, and then only the current job is marked.
                        _svsInspStatus[i, (int)ColIdxInspStatus.SELECTED] = false;
                    }
                    // IDs of 48 or more are reduced by 48. For example, 50 selects row 2. An ID of
                    // -1 leaves every row unselected.
                    int currentJob = svsConnManager.GetCurrentScriptID();
                    if (currentJob >= 48)
                        currentJob -= 48;
                    if (currentJob != -1)
                        _svsInspStatus[currentJob, (int)ColIdxInspStatus.SELECTED] = true;
                    if (slotStatus != null)
                        sensorSettingsWindow.SetRows(_svsInspStatus, slotStatus.Length);
                }
                sensorSettingsWindow.CURRENT_FW = svsConnManager.GetFwVersion();
                sensorSettingsWindow.FW_DIR = _firmwareDir;
                sensorSettingsWindow.SetUpdateFWLabel("");
                sensorSettingsWindow.NEW_FW = "";
                // The rescue and bootloader update controls are visible only when _debugMODE is 1.
                if (_debugMODE == 1)
                {
                    sensorSettingsWindow.UpdateRescueVisible = true;
                    sensorSettingsWindow.BootloaderUpdateVisible = true;
                }
                else
                {
                    sensorSettingsWindow.UpdateRescueVisible = false;
                    sensorSettingsWindow.BootloaderUpdateVisible = false;
                }
                // Rescue firmware disables the whole general tab. Otherwise digital I/O pulses are
                // read, unless FW_113 is set, in which case that control is disabled.
                if (!RESCUE_FW)
                {
                    if (!FW_113)
                        sensorSettingsWindow.DigitalIOPulse = svsConnManager.GetDigitalIOPulses();
                    else
                        sensorSettingsWindow.DIGITAL_IO_PULSE_ENABLED = false;
                }
                else
                    sensorSettingsWindow.GENERAL_TAB_ENABLED = false;
                // With FW_140, a successful read of -1 disables the teach button, and any other
                // value sets its status. A failed read leaves the button enabled with its earlier
                // status.
                if (FW_140)
                {
                    sensorSettingsWindow.TEACH_BTN_ENABLED = true;
                    int teachButton = -1;
                    if (svsConnManager.GetTeachButton(out teachButton))
                        if (teachButton != -1)
                            sensorSettingsWindow.TEACH_BTN_STATUS = teachButton;
                        else
                            sensorSettingsWindow.TEACH_BTN_ENABLED = false;
                }
                else
                    sensorSettingsWindow.TEACH_BTN_ENABLED = false;
                // The result strings come from form fields, not from the sensor. A disabled flag
                // calls the window's disable method instead of setting the string.
                if (_okResStringEnabled)
                    sensorSettingsWindow.OK_RES_STRING = _okResString;
                else
                    sensorSettingsWindow.OkResStringDisabled();
                if (_lenghtResStringEnabled)
                    sensorSettingsWindow.LENGHT_RES_STRING = _lenghtResString;
                else
                    sensorSettingsWindow.LenghtResStringDisabled();
                // All three job progress bars start at zero on each opening.
                sensorSettingsWindow.UpdateProgress(0, PelraLor.SensorSettingsWindow.ProgressType.currentJob);
                sensorSettingsWindow.UpdateProgress(0, PelraLor.SensorSettingsWindow.ProgressType.loadJob);
                sensorSettingsWindow.UpdateProgress(0, PelraLor.SensorSettingsWindow.ProgressType.saveJob);
                Cursor = Cursors.Default;
                // Cleared on every successful initialisation, so it starts false each time the
                // window is prepared.
                performedOperation = false;
                return true;
            }
            catch (NullReferenceException nref)
            {
                LogUtilities.PrintLogMessage("Eccezione durante init settings window: ");
                LogUtilities.PrintLogMessage(nref);
                Cursor = Cursors.Default;
                return false;
            }
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
    }
}
