/*
 * Handles the live-image side of the main form: starting and stopping the sensor's live stream,
 * recovering from a live timeout, and reacting to user events from the live, discovery, outputs
 * and run-settings panels. StartLive locks most of the UI and starts liveTimer and frameTimer.
 * StopLive and ManageLiveTimeout stop both timers and re-enable controls according to trigger
 * mode, model type, current step and film-strip state. livePanel_UserEvent sends each camera,
 * illumination and trigger change to svsConnManager, copies it into _curInspection when one is
 * loaded, and then clears _savedOnPC and _savedOnSensor. The fields _live, _currentResolution,
 * _currentTriggerMode and the other _current* sensor values are shared by these handlers and
 * decide which controls are enabled.
 */
using System;
using System.Data;
using System.Threading;
using System.Drawing;
using System.Drawing.Printing;
using System.Net.NetworkInformation;
using System.Windows.Forms;


using ICSharpCode.SharpZipLib.Zip;

using PelraLor;
using VisionToolLibrary5;
using InspManagerDLL;
using VisionToolLibrary5.Utils;
using System.Security.Cryptography;

namespace BLayout {
    public partial class Form1 : System.Windows.Forms.Form {
        /// <summary>
        /// Locks the UI for live viewing, resets the frame counters and starts the live stream and
        /// both timers. The returned value only reflects svsConnManager.IsConnected at the time of
        /// the call; the UI changes and the start command run whether or not it is true.
        /// </summary>
        private bool StartLive() {
            SetConsoleEnabled(false);
            bool res = true;

            _live = true;
            // Any images in the film strip are discarded when live starts. StopLive later
            // recomputes the navigation buttons from the strip's ShiftB/ShiftF state.
            filmStripContainer1.FilmStrip.Clear();
            filmStripContainer1.FilmStrip.LiveEnabled = true;

            // Film-strip navigation, image load/unload, scrImageButton and the save button stay
            // off for the whole live session; StopLive and ManageLiveTimeout turn them back on.
            FSUpToolStripButton.Enabled = false;
            FSDownToolStripButton.Enabled = false;
            filmStripContainer1.ButtonFwEnabled = false;
            filmStripContainer1.ButtonBackEnabled = false;
            FSLoadImage.Enabled = false;
            FSUnload.Enabled = false;

            scrImageButton.Enabled = false;
            saveImageButton.Enabled = false;

            aboutToolStripMenuItem.Enabled = false;

            outputsPane.ControlsEnabled = false;
            runPanel2.OutputsEnabled = false;

            toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;

            stepsPanel1.TaskBoxEnabled = false;
            stepsPanel1.SettingsButtonEnabled = false;

            // The live and run buttons switch to stop labels for the session; StopLive and
            // ManageLiveTimeout set them back to start labels.
            livePanel2.SetLiveButtonText("Stop Live");
            livePanel2.SetLedColor(4);
            runPanel2.RunButtonText = "Stop";

            // Trigger and resolution settings cannot be edited while live runs, on both livePanel2
            // and refImageSetupPanel.
            livePanel2.TriggerIndexEnabled = false;
            livePanel2.TriggerDurationEnabled = false;
            livePanel2.TriggerDelayEnabled = false;
            refImageSetupPanel.TriggerIndexEnabled = false;
            refImageSetupPanel.TriggerDurationEnabled = false;
            refImageSetupPanel.TriggerDelayEnabled = false;
            livePanel2.ResolutionIndexEnabled = false;

            if (!svsConnManager.IsConnected) {
                res = false;
            }

            // Both frame counters restart at zero before frameTimer starts, so counting begins
            // fresh for this session.
            absoluteFrameCounter = 0;
            frameRateCounter = 0;
            frameTimer.Start();

            // FW_114 selects the older live start command; otherwise StartLive is sent.
            if (FW_114) {
                svsConnManager.StartOldLive();
            } else {
                svsConnManager.StartLive();
            }
            // _frameCounter -1 and _nTimesLive 0 are the same reset values that StopLive and
            // ManageLiveTimeout write when live ends.
            _frameCounter = -1;
            liveTimer.Start();
            _nTimesLive = 0;
            Console.WriteLine("LIVE TIMER START");
            return res;
        }

        /// <summary>
        /// Ends a user-requested live session and restores the controls that StartLive disabled.
        /// Returns false when the sensor is not connected or live is not enabled on it. In that
        /// case no stop command is sent, but the UI is still reset and _live is cleared.
        /// </summary>
        private bool StopLive() {
            bool res = true;

            if ((svsConnManager.IsConnected) && (svsConnManager.IsLiveEnabled)) {
                svsConnManager.StopLive();
            } else {
                res = false;
            }

            LogUtilities.PrintLogMessage("SVS Live Stopped");

            livePanel2.SetLiveButtonText("Start Live");
            livePanel2.SetLedColor(5);

            livePanel2.TriggerIndexEnabled = true;
            livePanel2.TriggerDurationEnabled = true;
            livePanel2.TriggerDelayEnabled = true;
            refImageSetupPanel.TriggerIndexEnabled = true;
            // Trigger duration and delay apply only to the edge-triggered modes. Internal
            // triggering, or any mode numbered above NEG_EDGE, keeps them disabled on both panels.
            // For example, with _currentTriggerMode equal to INTERNAL, both fields end up off even
            // though they were just enabled above.
            if ((_currentTriggerMode == (int)TRIGGER_MODE.INTERNAL) || (_currentTriggerMode > (int)TRIGGER_MODE.NEG_EDGE)) {
                livePanel2.TriggerDurationEnabled = false;
                livePanel2.TriggerDelayEnabled = false;
                refImageSetupPanel.TriggerDelayEnabled = false;
                refImageSetupPanel.TriggerDurationEnabled = false;
            } else {
                livePanel2.TriggerDurationEnabled = true;
                livePanel2.TriggerDelayEnabled = true;
                refImageSetupPanel.TriggerDelayEnabled = true;
                refImageSetupPanel.TriggerDurationEnabled = true;
            }

            // Model types 0 and 2, checked against both _modelType and _currentModelType, force
            // FULL resolution and lock the selector; any other pair of values leaves resolution
            // selectable.
            if ((_modelType == 0) || (_currentModelType == 0) || (_modelType == 2) || (_currentModelType == 2)) {
                livePanel2.ResolutionIndex = (int)RESOLUTION.FULL;
                livePanel2.ResolutionIndexEnabled = false;
            } else {
                livePanel2.ResolutionIndexEnabled = true;
            }

            stepsPanel1.SettingsButtonEnabled = true;
            runPanel2.RunButtonText = "Start";
            filmStripContainer1.FilmStrip.LiveEnabled = false;
            // Counters and timers are reset the same way as in ManageLiveTimeout, so a later
            // StartLive begins from the same state.
            _frameCounter = -1;
            liveTimer.Stop();
            _nTimesLive = 0;
            Console.WriteLine("StopLive(): _nTimesLive = " + _nTimesLive);
            frameTimer.Stop();
            Console.WriteLine("STOP LIVE: LIVETIMER STOP");
            // The console is re-enabled only in online mode, and it is set back to the stored
            // _consoleEnabled value rather than forced on.
            _live = false;
            if (_state == (int)ApplicationMode.Online && !_live) {
                SetConsoleEnabled(_consoleEnabled);
            }

            // Navigation buttons follow the film strip's own ShiftB/ShiftF flags, so they are
            // enabled only when the strip reports that a shift in that direction is possible.
            FSUpToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftBEnabled;
            FSDownToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftFEnabled;
            filmStripContainer1.ButtonBackEnabled = filmStripContainer1.FilmStrip.ShiftBEnabled;
            filmStripContainer1.ButtonFwEnabled = filmStripContainer1.FilmStrip.ShiftFEnabled;

            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;

            stepsPanel1.TaskBoxEnabled = true;

            // In the diagnostic step the load and unload buttons stay disabled. Otherwise loading
            // needs a current inspection and unloading needs a non-empty film strip.
            if (_step != (int)STEPS.STEP_DIAGNOSTIC) {

                if (_curInspection != null) {
                    FSLoadImage.Enabled = true;
                }

                if (filmStripContainer1.FilmStrip.IsEmpty) {
                    FSUnload.Enabled = false;
                } else {
                    FSUnload.Enabled = true;
                }
            }

            outputsPane.ControlsEnabled = true;
            runPanel2.OutputsEnabled = true;

            aboutToolStripMenuItem.Enabled = true;

            scrImageButton.Enabled = true;
            saveImageButton.Enabled = true;
            // The frame-rate status text is cleared so no rate from the ended session stays on
            // screen.
            status_frameRate_message = "";
            UpdateStatus(frameRateLabel, "");
            return res;
        }

        /// <summary>
        /// Ends live after a timeout with StopAndKillLive, which here needs only a connection, not
        /// live being enabled, and then restores the UI as StopLive does. Unlike StopLive, it
        /// leaves the console state unchanged. It also re-enables the save menus, the test and
        /// settings buttons and, when RunEnabled allows, the start button. Returns false only when
        /// the sensor is not connected.
        /// </summary>
        private bool ManageLiveTimeout() {

            bool res = true;

            if ((svsConnManager.IsConnected)) {
                svsConnManager.StopAndKillLive();
            } else {
                res = false;
            }

            LogUtilities.PrintLogMessage("Timeout: SVS Live Stopped");

            livePanel2.SetLiveButtonText("Start Live");
            livePanel2.SetLedColor(5);

            livePanel2.TriggerIndexEnabled = true;
            refImageSetupPanel.TriggerIndexEnabled = true;
            // Same trigger-mode rule as in StopLive: internal mode or modes above NEG_EDGE keep
            // duration and delay disabled.
            if ((_currentTriggerMode == (int)TRIGGER_MODE.INTERNAL) || (_currentTriggerMode > (int)TRIGGER_MODE.NEG_EDGE)) {
                livePanel2.TriggerDurationEnabled = false;
                livePanel2.TriggerDelayEnabled = false;
                refImageSetupPanel.TriggerDelayEnabled = false;
                refImageSetupPanel.TriggerDurationEnabled = false;
            } else {
                livePanel2.TriggerDurationEnabled = true;
                livePanel2.TriggerDelayEnabled = true;
                refImageSetupPanel.TriggerDelayEnabled = true;
                refImageSetupPanel.TriggerDurationEnabled = true;
            }

            if ((_modelType == 0) || (_currentModelType == 0) || (_modelType == 2) || (_currentModelType == 2)) {
                livePanel2.ResolutionIndex = (int)RESOLUTION.FULL;
                livePanel2.ResolutionIndexEnabled = false;
            } else {
                livePanel2.ResolutionIndexEnabled = true;
            }

            runPanel2.RunButtonText = "Start";
            filmStripContainer1.FilmStrip.LiveEnabled = false;
            _frameCounter = -1;
            liveTimer.Stop();
            _nTimesLive = 0;
            Console.WriteLine("ManageLiveTimeout(): _nTimesLive = " + _nTimesLive);
            frameTimer.Stop();
            Console.WriteLine("MANAGE LIVE TIMEOUTLIVETIMER STOP");
            _live = false;

            FSUpToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftBEnabled;
            FSDownToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftFEnabled;
            filmStripContainer1.ButtonBackEnabled = filmStripContainer1.FilmStrip.ShiftBEnabled;
            filmStripContainer1.ButtonFwEnabled = filmStripContainer1.FilmStrip.ShiftFEnabled;

            toolStrip1.Enabled = true;
            menuStrip1.Enabled = true;

            stepsPanel1.TaskBoxEnabled = true;

            if (_step != (int)STEPS.STEP_DIAGNOSTIC) {

                if (_curInspection != null) {
                    FSLoadImage.Enabled = true;
                }

                if (filmStripContainer1.FilmStrip.IsEmpty) {
                    FSUnload.Enabled = false;
                } else {
                    FSUnload.Enabled = true;
                }
            }

            outputsPane.ControlsEnabled = true;
            runPanel2.OutputsEnabled = true;

            aboutToolStripMenuItem.Enabled = true;

            scrImageButton.Enabled = true;
            saveImageButton.Enabled = true;

            // Save menus are re-enabled outside the setup step, or in setup only when
            // SaveOnSVSEnabled allows it; otherwise they keep whatever state they had.
            if ((_step != (int)STEPS.STEP_SETUP) || (SaveOnSVSEnabled())) {
                saveOnPCToolStripMenuItem.Enabled = true;
                saveOnPCToolStripMenuItem1.Enabled = true;
                saveOnSVSToolStripMenuItem.Enabled = true;
                saveOnSVSToolStripMenuItem1.Enabled = true;
            }

            stepsPanel1.TestButtonEnabled = true;
            stepsPanel1.SettingsButtonEnabled = true;
            // The start button is only turned on here, never off; if RunEnabled is false it keeps
            // its previous state.
            if (RunEnabled()) {
                stepsPanel1.StartButtonEnabled = true;
            }

            return res;
        }

        /// <summary>
        /// Central handler for live-panel actions. Every action is dropped, with a log entry naming
        /// the worker's previous job, while settingsWorker is busy, so no command from this panel
        /// is sent while the worker runs. Most cases update the sensor through svsConnManager, copy
        /// the value into _curInspection when one is loaded, and clear _savedOnPC and
        /// _savedOnSensor to mark the settings unsaved.
        /// </summary>
        private void livePanel_UserEvent(object sender, UserEventArgs se) {

            if (settingsWorker.IsBusy) {
                LogUtilities.PrintLogMessage("Live Panel User Event: SettingsWorker busy. \nPrevious work: "
                    + PelraLor.SensorSettingsWindow.GetWork(this.settingsWorkerWork));
                return;
            }

            switch (se._action) {
                case (int)LIVE_USER_EVENT.RUN:

                    // Reference images on the run and diagnostic panels are cleared before live
                    // starts. StartLive is skipped when live is already running.
                    runPanel2.ReferenceImage = null;
                    diagnosticPanel.ReferenceImage = null;
                    if (!_live) {
                        StartLive();
                    }
                    break;
                case (int)LIVE_USER_EVENT.STOP:

                    if (_live) {
                        StopLive();
                    }

                    // The test, settings and start buttons are handled here even when live was not
                    // running. This case only ever enables the start button, never disables it.
                    stepsPanel1.TestButtonEnabled = true;
                    stepsPanel1.SettingsButtonEnabled = true;
                    if (RunEnabled()) {
                        stepsPanel1.StartButtonEnabled = true;
                    }
                    break;
                case (int)LIVE_USER_EVENT.EXPTIM:
                    // se._value goes through Convert.ToInt32, so a value that cannot be converted
                    // throws here. The exposure is sent to the sensor before the inspection is
                    // updated, so a negative value would make Convert.ToUInt32 throw
                    // OverflowException after the sensor was already set.
                    int expTime = Convert.ToInt32(se._value);
                    _currentExpTime = expTime;
                    svsConnManager.SetExposureTime(expTime);
                    if (_curInspection != null) {
                        // The parameter group is read into a local, changed and assigned back
                        // through the property setter. Every parameter group in this handler is
                        // updated with this same read-modify-write.
                        InspCmosParams tmpCmos = _curInspection.InspectionCmosParams;
                        tmpCmos.ExposureTime = Convert.ToUInt32(expTime);
                        _curInspection.InspectionCmosParams = tmpCmos;
                    }
                    // Any change to sensor settings marks them as unsaved both on the PC and on
                    // the sensor.
                    this._savedOnSensor = false;
                    this._savedOnPC = false;
                    break;
                case (int)LIVE_USER_EVENT.GAIN:
                    // Gain follows the same path as exposure: sensor first, then the inspection,
                    // then the saved flags.
                    int gain = Convert.ToInt32(se._value);
                    _currentGain = gain;
                    svsConnManager.SetGain(gain);
                    if (_curInspection != null) {
                        InspCmosParams tmpCmos = _curInspection.InspectionCmosParams;
                        tmpCmos.Gain = Convert.ToUInt32(gain);
                        _curInspection.InspectionCmosParams = tmpCmos;
                    }
                    this._savedOnPC = false;
                    this._savedOnSensor = false;
                    break;
                case (int)LIVE_USER_EVENT.APPLY:

                    // Apply reads both values from the panel and sends only those that differ from
                    // the cached _currentExpTime and _currentGain. For example, with a cached
                    // exposure of 500 and the panel at 500, no exposure command is sent. The saved
                    // flags are cleared even when nothing changed.
                    expTime = this.livePanel2.ExposureTime;
                    if (expTime != _currentExpTime) {
                        _currentExpTime = expTime;
                        svsConnManager.SetExposureTime(expTime);
                        if (_curInspection != null) {
                            InspCmosParams tmpCmos = _curInspection.InspectionCmosParams;
                            tmpCmos.ExposureTime = Convert.ToUInt32(expTime);
                            _curInspection.InspectionCmosParams = tmpCmos;
                        }
                    }

                    gain = this.livePanel2.Gain;
                    if (gain != _currentGain) {
                        _currentGain = gain;
                        svsConnManager.SetGain(gain);
                        if (_curInspection != null) {
                            InspCmosParams tmpCmos = _curInspection.InspectionCmosParams;
                            tmpCmos.Gain = Convert.ToUInt32(gain);
                            _curInspection.InspectionCmosParams = tmpCmos;
                        }
                    }

                    this._savedOnSensor = false;
                    this._savedOnPC = false;
                    break;
                case (int)LIVE_USER_EVENT.SET_REFERENCE:
                    // The previous reference bitmap is disposed before it is replaced.
                    if (_refImage != null) {
                        _refImage.Dispose();
                    }
                    // The current image is loaded from _curImageName, written to _curRefImageName
                    // and disposed. The reference is then loaded again from the saved file, so
                    // _refImage is read from the reference file itself.
                    Bitmap newRefImageTop = null;
                    LoadBitmap(out newRefImageTop, _curImageName);
                    newRefImageTop.Save(_curRefImageName);
                    newRefImageTop.Dispose();
                    _refImageFrame = BitmapUtilities.FileBmpToFrame(_curRefImageName);

                    Bitmap newRefImage = null;
                    LoadBitmap(out newRefImage, _curRefImageName);
                    _refImage = newRefImage;
                    _refImageFrame = _imageFrame;
                    // Setting a reference enables and selects the ToolsSetting step. If ChangeStep
                    // refuses, the handler returns before the saved flags are cleared.
                    if (!stepsPanel1.StepEnabled((int)ApplicationStep.ToolsSetting)) {
                        stepsPanel1.SetStepEnabled((int)ApplicationStep.ToolsSetting, true);
                    }
                    if (stepsPanel1.StepSelected != (int)ApplicationStep.ToolsSetting) {
                        stepsPanel1.StepSelected = (int)ApplicationStep.ToolsSetting;
                    }
                    if (!ChangeStep((int)ApplicationStep.ToolsSetting)) {
                        // error -> do not proceed
                        return;
                    }
                    this._savedOnPC = false;
                    this._savedOnSensor = false;
                    break;
                case (int)LIVE_USER_EVENT.CONNECT:
                    // Connects to the address held in _currentSVSIP.
                    ConnectToSVS(_currentSVSIP);
                    break;
                case (int)LIVE_USER_EVENT.CONNECT_TO_DHCP_BY_IP:
                    // This event only disconnects from the sensor; no new connection is started
                    // here.
                    DisconnectFromSVS();
                    break;
                case (int)LIVE_USER_EVENT.SET_INT_DARK_ILLUMINATION:
                    // Each illumination case first asks the sensor to change mode, and only on
                    // success updates the inspection and the cached status. On failure the panel
                    // control is set back, here to OFF.
                    if (svsConnManager.SetIntIll("ON")) {
                        if (_curInspection != null) {
                            InspIllParams tmpIll = _curInspection.InspectionIlluminatorParams;
                            tmpIll.IntIllMode = ParamsTable.GetByte(
                                ParamsTable.MODE_PARAMS.NORMAL.ToString()
                            );
                            _curInspection.InspectionIlluminatorParams = tmpIll;
                        }
                        _currentIntIllStatus = ParamsTable.MODE_PARAMS.NORMAL.ToString();
                    } else {
                        livePanel2.IntIll = ParamsTable.MODE_PARAMS.OFF.ToString();
                    }
                    // The exposure ceiling is set to NORMAL_MaximumExpTime whether or not the
                    // sensor accepted the mode. If the panel's exposure then differs from the
                    // cached value, it is sent again to the sensor and stored in the inspection.
                    livePanel2.MaximumExpTime = NORMAL_MaximumExpTime;
                    if (_currentExpTime != livePanel2.ExposureTime) {
                        _currentExpTime = livePanel2.ExposureTime;
                        svsConnManager.SetExposureTime(_currentExpTime);
                        if (_curInspection != null) {
                            InspCmosParams tmpCmos = _curInspection.InspectionCmosParams;
                            tmpCmos.ExposureTime = Convert.ToUInt32(_currentExpTime);
                            _curInspection.InspectionCmosParams = tmpCmos;
                        }
                    }
                    this._savedOnSensor = false;
                    this._savedOnPC = false;
                    break;
                case (int)LIVE_USER_EVENT.RESET_INT_DARK_ILLUMINATION:
                    // Switching internal illumination off mirrors the case above; a failed switch
                    // puts the panel back to NORMAL.
                    if (svsConnManager.SetIntIll("OFF")) {
                        if (_curInspection != null) {
                            InspIllParams tmpIll = _curInspection.InspectionIlluminatorParams;
                            tmpIll.IntIllMode = ParamsTable.GetByte(
                                ParamsTable.MODE_PARAMS.OFF.ToString()
                            );
                            _curInspection.InspectionIlluminatorParams = tmpIll;
                        }
                        _currentIntIllStatus = ParamsTable.MODE_PARAMS.OFF.ToString();
                    } else {
                        livePanel2.IntIll = ParamsTable.MODE_PARAMS.NORMAL.ToString();
                    }
                    livePanel2.MaximumExpTime = NORMAL_MaximumExpTime;
                    if (_currentExpTime != livePanel2.ExposureTime) {
                        _currentExpTime = livePanel2.ExposureTime;
                        svsConnManager.SetExposureTime(_currentExpTime);
                        if (_curInspection != null) {
                            InspCmosParams tmpCmos = _curInspection.InspectionCmosParams;
                            tmpCmos.ExposureTime = Convert.ToUInt32(_currentExpTime);
                            _curInspection.InspectionCmosParams = tmpCmos;
                        }
                    }
                    this._savedOnPC = false;
                    this._savedOnSensor = false;
                    break;

                case (int)LIVE_USER_EVENT.SET_INT_PWR_ILLUMINATION:
                    // Power mode uses the literal "PWR" both for the command and for the stored
                    // mode byte. It raises the exposure ceiling to PWR_MaximumExpTime, which the
                    // RESOLUTION_INDEX case sets from hardware version and resolution.
                    if (svsConnManager.SetIntIll("PWR")) {
                        if (_curInspection != null) {
                            InspIllParams tmpIll = _curInspection.InspectionIlluminatorParams;
                            tmpIll.IntIllMode = ParamsTable.GetByte(
                                "PWR"
                            );
                            _curInspection.InspectionIlluminatorParams = tmpIll;
                        }
                        _currentIntIllStatus = "PWR";
                    } else {
                        // A failed switch to PWR puts the panel back to NORMAL.
                        livePanel2.IntIll = ParamsTable.MODE_PARAMS.NORMAL.ToString();
                    }
                    livePanel2.MaximumExpTime = PWR_MaximumExpTime;
                    if (_currentExpTime != livePanel2.ExposureTime) {
                        _currentExpTime = livePanel2.ExposureTime;
                        svsConnManager.SetExposureTime(_currentExpTime);
                        if (_curInspection != null) {
                            InspCmosParams tmpCmos = _curInspection.InspectionCmosParams;
                            tmpCmos.ExposureTime = Convert.ToUInt32(_currentExpTime);
                            _curInspection.InspectionCmosParams = tmpCmos;
                        }
                    }
                    this._savedOnPC = false;
                    this._savedOnSensor = false;
                    break;

                case (int)LIVE_USER_EVENT.RESET_EXT_ILLUMINATION:
                    // A failed switch-off puts the panel back to ON; the stored mode and cached
                    // status change only on success.
                    if (svsConnManager.SetExtIll(ParamsTable.MODE_PARAMS.OFF.ToString())) {
                        if (_curInspection != null) {
                            InspIllParams tmpIll = _curInspection.InspectionIlluminatorParams;
                            tmpIll.ExtIllMode = ParamsTable.GetByte(
                                ParamsTable.MODE_PARAMS.OFF.ToString()
                            );
                            _curInspection.InspectionIlluminatorParams = tmpIll;
                        }
                        _currentExtIllStatus = ParamsTable.MODE_PARAMS.OFF.ToString();
                    } else {
                        livePanel2.ExtIll = ParamsTable.MODE_PARAMS.ON.ToString();
                    }
                    this._savedOnPC = false;
                    this._savedOnSensor = false;
                    // With external illumination off, OUT4 is offered only for a loaded inspection of
                    // version 3.0 or later on hardware version 2 or higher. Turning external
                    // illumination on successfully always disables it again.
                    if (_curInspection != null && InspVersion.CompareVersions(_curInspection.InspectionVersion.ToString(), "3.0") >= 0 && _hwVersion >= 2) {
                        this.outputsPane.OUT4ENABLED = true;
                    }else {
                        this.outputsPane.OUT4ENABLED = false;
                    }
                    break;
                case (int)LIVE_USER_EVENT.SET_EXT_ILLUMINATION:
                    // A loaded inspection at hardware revision 2 or higher needs the user to confirm
                    // before external illumination is switched on. Cancelling puts the panel back to OFF.
                    if (_curInspection != null && _curInspection.HW_Revision >= 2) {
                        // NO_VISIBLE is set to false before the dialog is shown, and only an OK
                        // result goes on to send the command. No null check is needed inside,
                        // because this branch already requires a loaded inspection.
                        questionWindow = new QuestionWindowVariableDim(this.culture, this);
                        questionWindow.NO_VISIBLE = false;
                        questionWindow.Message = questionWindow_message11;
                        if (questionWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                            // On success the command sent is ON but the mode byte stored in the
                            // inspection is NORMAL. OUT4 is disabled while external illumination
                            // is on.
                            if (svsConnManager.SetExtIll(ParamsTable.MODE_PARAMS.ON.ToString())) {
                                InspIllParams tmpIll = _curInspection.InspectionIlluminatorParams;
                                tmpIll.ExtIllMode = ParamsTable.GetByte(
                                    ParamsTable.MODE_PARAMS.NORMAL.ToString()
                                );
                                _curInspection.InspectionIlluminatorParams = tmpIll;
                                _currentExtIllStatus = ParamsTable.MODE_PARAMS.NORMAL.ToString();
                                this.outputsPane.OUT4ENABLED = false;
                            } else {
                                livePanel2.ExtIll = ParamsTable.MODE_PARAMS.OFF.ToString();
                            }
                        } else {
                            livePanel2.ExtIll = ParamsTable.MODE_PARAMS.OFF.ToString();
                        }
                    } else {
                        // Without a loaded inspection, or at a hardware revision below 2, the
                        // command is sent without asking, and the inspection update is skipped
                        // when none is loaded.
                        if (svsConnManager.SetExtIll(ParamsTable.MODE_PARAMS.ON.ToString())) {
                            if (_curInspection != null) {
                                InspIllParams tmpIll = _curInspection.InspectionIlluminatorParams;
                                tmpIll.ExtIllMode = ParamsTable.GetByte(
                                    ParamsTable.MODE_PARAMS.NORMAL.ToString()
                                );
                                _curInspection.InspectionIlluminatorParams = tmpIll;
                            }
                            _currentExtIllStatus = ParamsTable.MODE_PARAMS.NORMAL.ToString();
                            this.outputsPane.OUT4ENABLED = false;
                        } else {
                            livePanel2.ExtIll = ParamsTable.MODE_PARAMS.OFF.ToString();
                        }
                    }
                    this._savedOnPC = false;
                    this._savedOnSensor = false;
                    break;
                case (int)LIVE_USER_EVENT.TRIGGER_INDEX:
                    // The index is cached and copied to refImageSetupPanel first. Both panels
                    // therefore show it even when no inspection is loaded and nothing is sent to
                    // the sensor.
                    int idx = Convert.ToInt32(se._value);
                    _currentTriggerMode = idx;
                    refImageSetupPanel.TriggerIndex = _currentTriggerMode;
                    if (_curInspection != null) {
                        InspTriggerParams tmpTriggerParams = _curInspection.InspectionTriggerParams;
                        // Index mapping: 0 is continuous, 1 is hardware on the rising edge, 2 is
                        // hardware on the falling edge, and 3 and 4 are software. Only the
                        // hardware modes enable duration and delay, and only the software modes
                        // turn on TriggerSoftware for the diagnostic and run panels. Any other
                        // index leaves the trigger parameters as they were.
                        switch (idx) {
                            case 0:
                                tmpTriggerParams.TriggerMode = ParamsTable.GetByte(
                                    ParamsTable.TRIGGER_MODE.CONTINUOUS.ToString()
                                );
                                livePanel2.TriggerDurationEnabled = false;
                                livePanel2.TriggerDelayEnabled = false;
                                refImageSetupPanel.TriggerDurationEnabled = false;
                                refImageSetupPanel.TriggerDelayEnabled = false;
                                // Every mapped index also resets the live and run button labels to
                                // their start text.
                                livePanel2.SetLiveButtonText("START LIVE");
                                runPanel2.RunButtonText = "START";
                                diagnosticPanel.TriggerSoftware = false;
                                runPanel2.TriggerSoftware = false;
                                break;
                            case 1:
                                tmpTriggerParams.TriggerMode = ParamsTable.GetByte(
                                    ParamsTable.TRIGGER_MODE.HARDWARE.ToString()
                                );
                                // Polarity is only written for the hardware modes; the continuous
                                // and software cases keep the previous polarity byte.
                                tmpTriggerParams.TriggerPolarity =
                                    ParamsTable.GetByte(
                                        ParamsTable.TRIGGER_POLARITY.RISING.ToString()
                                    );
                                livePanel2.TriggerDurationEnabled = true;
                                livePanel2.TriggerDelayEnabled = true;
                                refImageSetupPanel.TriggerDurationEnabled = true;
                                refImageSetupPanel.TriggerDelayEnabled = true;
                                livePanel2.SetLiveButtonText("START LIVE");
                                runPanel2.RunButtonText = "START";
                                diagnosticPanel.TriggerSoftware = false;
                                runPanel2.TriggerSoftware = false;
                                break;
                            case 2:
                                tmpTriggerParams.TriggerMode = ParamsTable.GetByte(
                                    ParamsTable.TRIGGER_MODE.HARDWARE.ToString()
                                );
                                tmpTriggerParams.TriggerPolarity =
                                    ParamsTable.GetByte(
                                        ParamsTable.TRIGGER_POLARITY.FALLING.ToString()
                                    );
                                livePanel2.TriggerDurationEnabled = true;
                                livePanel2.TriggerDelayEnabled = true;
                                refImageSetupPanel.TriggerDurationEnabled = true;
                                refImageSetupPanel.TriggerDelayEnabled = true;
                                livePanel2.SetLiveButtonText("START LIVE");
                                runPanel2.RunButtonText = "START";
                                diagnosticPanel.TriggerSoftware = false;
                                runPanel2.TriggerSoftware = false;
                                break;
                            case 3:
                                tmpTriggerParams.TriggerMode = ParamsTable.GetByte(
                                    ParamsTable.TRIGGER_MODE.SOFTWARE.ToString()
                                );
                                livePanel2.TriggerDurationEnabled = false;
                                livePanel2.TriggerDelayEnabled = false;
                                refImageSetupPanel.TriggerDurationEnabled = false;
                                refImageSetupPanel.TriggerDelayEnabled = false;
                                livePanel2.SetLiveButtonText("START LIVE");
                                runPanel2.RunButtonText = "START";
                                diagnosticPanel.TriggerSoftware = true;
                                runPanel2.TriggerSoftware = true;
                                break;
                            case 4:
                                tmpTriggerParams.TriggerMode = ParamsTable.GetByte(
                                    ParamsTable.TRIGGER_MODE.SOFTWARE.ToString()
                                );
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
                        // Save-on-sensor and start availability are re-evaluated after each
                        // trigger change. The start button is assigned the result of RunEnabled,
                        // so it can be disabled here as well as enabled.
                        if (SaveOnSVSEnabled()) {
                            saveOnSVSToolStripMenuItem1.Enabled = true;
                            saveOnSVSToolStripMenuItem.Enabled = true;
                        } else {
                            saveOnSVSToolStripMenuItem1.Enabled = false;
                            saveOnSVSToolStripMenuItem.Enabled = false;
                        }

                        stepsPanel1.StartButtonEnabled = RunEnabled();

                        _curInspection.InspectionTriggerParams = tmpTriggerParams;
                    }
                    // The sensor receives mode and polarity as strings read back from the
                    // inspection just updated. On FW_114, or with no inspection loaded, the sensor
                    // is not told.
                    if (!FW_114 && _curInspection != null) {
                        string triggerMode = ParamsTable.GetTriggerModeAsString(_curInspection.InspectionTriggerParams.TriggerMode);
                        string triggerPolarity = ParamsTable.GetTriggerPolarityAsString(_curInspection.InspectionTriggerParams.TriggerPolarity);
                        svsConnManager.SetTriggerMode(triggerMode, triggerPolarity);
                    }
                    this._savedOnPC = false;
                    this._savedOnSensor = false;
                    break;
                case (int)LIVE_USER_EVENT.TRIGGER_DELAY_VALUE:
                    // The delay is cached, mirrored to refImageSetupPanel and stored in the
                    // inspection; it is sent to the sensor only when FW_114 is false.
                    int triggerDelayValue = Convert.ToInt32(se._value);
                    _currentTriggerDelay = triggerDelayValue;
                    refImageSetupPanel.TriggerDelay = _currentTriggerDelay;
                    if (_curInspection != null) {
                        InspTriggerParams tmpTriggerParams = _curInspection.InspectionTriggerParams;
                        tmpTriggerParams.TriggerDelay = Convert.ToUInt32(_currentTriggerDelay);
                        _curInspection.InspectionTriggerParams = tmpTriggerParams;
                    }
                    if (!FW_114) {
                        svsConnManager.SetTriggerDelay(triggerDelayValue);
                    }
                    this._savedOnPC = false;
                    this._savedOnSensor = false;
                    break;
                case (int)LIVE_USER_EVENT.TRIGGER_DURATION_VALUE:
                    int triggerDurationValue = Convert.ToInt32(se._value);
                    _currentTriggerDuration = triggerDurationValue;
                    refImageSetupPanel.TriggerDuration = _currentTriggerDuration;
                    if (_curInspection != null) {
                        InspTriggerParams tmpTriggerParams = _curInspection.InspectionTriggerParams;
                        // The duration value is stored in the inspection's TriggerDivide field
                        // and, outside FW_114, sent to the sensor.
                        tmpTriggerParams.TriggerDivide = Convert.ToUInt32(_currentTriggerDuration);
                        _curInspection.InspectionTriggerParams = tmpTriggerParams;
                    }
                    if (!FW_114) {
                        svsConnManager.SetTriggerDuration(triggerDurationValue);
                    }
                    this._savedOnPC = false;
                    this._savedOnSensor = false;
                    break;
                case (int)LIVE_USER_EVENT.RESOLUTION_INDEX:

                    gaddonataEnabled = true;

                    // newResolution is a field, so the requested value stays available after this
                    // handler returns. _currentResolution keeps the old value until it is
                    // committed below.
                    newResolution = Convert.ToInt32(se._value);

                    // The PWR exposure ceiling depends on _currentResolution, which still holds
                    // the resolution in effect before this request, and on _hwVersion. For
                    // hardware 4, FULL gives 5000, HALF 2000 and QUARTER 1000; for hardware 3 the
                    // values are 16000, 6000 and 3000. Any other hardware uses
                    // NORMAL_MaximumExpTime, and an unknown resolution is treated like FULL. For
                    // example, _hwVersion 3 at HALF gives a ceiling of 6000.
                    switch (_currentResolution) {
                        case (int)RESOLUTION.FULL:
                            if (_hwVersion == 4) //LEZM01
                            {
                                PWR_MaximumExpTime = 5000;
                            } else if (_hwVersion == 3) //LEZYK02
                            {
                                PWR_MaximumExpTime = 16000;
                            } else //old sensor
                            {
                                PWR_MaximumExpTime = NORMAL_MaximumExpTime;
                            }
                            break;
                        case (int)RESOLUTION.HALF:
                            if (_hwVersion == 4) //LEZM01
                            {
                                PWR_MaximumExpTime = 2000;
                            } else if (_hwVersion == 3) //LEZYK02
                            {
                                PWR_MaximumExpTime = 6000;
                            } else //old sensor
                            {
                                PWR_MaximumExpTime = NORMAL_MaximumExpTime;
                            }
                            break;
                        case (int)RESOLUTION.QUARTER:
                            if (_hwVersion == 4) //LEZM01
                            {
                                PWR_MaximumExpTime = 1000;
                            } else if (_hwVersion == 3) //LEZYK02
                            {
                                PWR_MaximumExpTime = 3000;
                            } else //old sensor
                            {
                                PWR_MaximumExpTime = NORMAL_MaximumExpTime;
                            }
                            break;
                        default:
                            if (_hwVersion == 4) //LEZM01
                            {
                                PWR_MaximumExpTime = 5000;
                            } else if (_hwVersion == 3) //LEZYK02
                            {
                                PWR_MaximumExpTime = 16000;
                            } else //old sensor
                            {
                                PWR_MaximumExpTime = NORMAL_MaximumExpTime;
                            }
                            break;
                    }
                    // The panel ceiling becomes PWR_MaximumExpTime regardless of the current
                    // illumination mode. If the panel's exposure then differs from the cache, it
                    // is sent again.
                    livePanel2.MaximumExpTime = PWR_MaximumExpTime;
                    if (_currentExpTime != livePanel2.ExposureTime) {
                        _currentExpTime = livePanel2.ExposureTime;
                        svsConnManager.SetExposureTime(_currentExpTime);
                        if (_curInspection != null) {
                            InspCmosParams tmpCmos = _curInspection.InspectionCmosParams;
                            tmpCmos.ExposureTime = Convert.ToUInt32(_currentExpTime);
                            _curInspection.InspectionCmosParams = tmpCmos;
                        }
                    }

                    // Choosing the resolution already in use stops here, after the exposure
                    // ceiling has been updated. This case does not clear the saved flags on any
                    // path.
                    if (newResolution == _currentResolution) {
                        return;
                    }

                    // With a reference image set, the change is handed to the question dialog and
                    // its ManageRequestForSavingOnChangeResolution handler; _currentResolution is
                    // not changed here on that path.
                    if (_refImage != null) {
                        questionWindow = new QuestionWindowVariableDim(this.culture, this);
                        questionWindow.Message = this.questionWindow_message6;

                        questionWindow.UserEvent += new QuestionWindowVariableDim.UserEventHandler(
                            ManageRequestForSavingOnChangeResolution
                        );
                        questionWindow.ShowDialog();

                    } else {
                        // Without a reference image, the new resolution is committed at once, the
                        // next image is flagged as the first, and a new task is started through
                        // the task box.
                        _currentResolution = newResolution;
                        _firstImg = true;
                        stepsPanel1.TaskBoxIndex = TASK_NEW;
                        StartNewTask(TASK_NEW);
                    }

                    break;

                case (int)LIVE_USER_EVENT.AUTOEXPOSURE:
                    // On FW_114 the handler returns before anything is sent and without clearing
                    // the saved flags.
                    if (FW_114) {
                        return;
                    }
                    int res = svsConnManager.AutoExposure();
                    // The exposure is read back only when AutoExposure returns 0, and a read-back
                    // of 0 or less is ignored. On every path past the FW_114 check, the saved
                    // flags are cleared.
                    if (res == 0) {
                        int newExpTime = svsConnManager.GetExposureTime();
                        if (newExpTime > 0) {
                            _currentExpTime = newExpTime;
                            if (_curInspection != null) {
                                InspCmosParams tmpCmos = _curInspection.InspectionCmosParams;
                                tmpCmos.ExposureTime = Convert.ToUInt32(_currentExpTime);
                                _curInspection.InspectionCmosParams = tmpCmos;
                            }
                            livePanel2.ExposureTime = _currentExpTime;
                        }
                    }
                    this._savedOnPC = false;
                    this._savedOnSensor = false;
                    break;
                case (int)LIVE_USER_EVENT.SEND_TRIGGER:
                    // Sends a trigger without touching any cached value or saved flag.
                    svsConnManager.SendTrigger();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles discovery-panel actions: connecting to a chosen address, starting a background
        /// sensor search, or opening the IP window for a found sensor.
        /// </summary>
        private void discoveryPanel_UserEvent(object sender, UserEventArgs se) {
            switch (se._action) {
                case (int)DISCOVERY_EVENTS.CONNECT:
                    string ip = discoveryPanel.currentIp;
                    // The mask is cached in _currentSVSMask before connecting, while the IP is
                    // passed straight to ConnectToSVS.
                    _currentSVSMask = discoveryPanel.currentMask;
                    Console.WriteLine("Valore IP: " + ip);
                    ConnectToSVS(ip);
                    break;
                case (int)DISCOVERY_EVENTS.FINDSVS:
                    // Only one search runs at a time; a busy discoveryWorker gets a warning and a
                    // log entry instead. While searching, the offline and online steps are
                    // disabled and discoveryTimer runs with a 10000 ms interval alongside the
                    // worker.
                    if (!discoveryWorker.IsBusy) {
                        workerWindowMessage = this.workerWindow_message10;
                        this.DisplayMessage(
                            (int)MESSAGE_CODE.INFO,
                            workerWindowMessage,
                            false
                        );
                        this.stepsPanel1.OffLineEnabled = false;
                        this.stepsPanel1.OnLineEnabled = false;
                        _discoveryCommand = SVSDiscoveryManager.DISCOVERY_COMMANDS.FINDSVS;
                        discoveryTimer.Interval = 10000;
                        discoveryTimer.Start();
                        discoveryWorker.RunWorkerAsync();
                        // The UI thread blocks for 100 ms after the worker is started.
                        Thread.Sleep(100);
                    } else {
                        this.DisplayMessage(
                            (int)MESSAGE_CODE.WARNING,
                            this.workerWindow_message32,
                            false
                        );
                        LogUtilities.PrintLogMessage("Discovery Panel User Event: discoveryWorker is Busy. ");
                    }
                    break;
                case (int)DISCOVERY_EVENTS.FINDSVSIP:
                    _discovery = true;
                    // se._value is an '&'-separated string that needs at least four fields,
                    // because the fourth is used as the sensor name; fewer fields throw
                    // IndexOutOfRangeException.
                    String data = (String)se._value;
                    string[] splittedData = data.Split(new char[] { '&' });

                    this.ipWorkerWindow = new IPWorkerWindow(this.culture,
                                                    this
                                                    );
                    this.ipWorkerWindow.UserEvent += new IPWorkerWindow.UserEventHandler(this.ipWorkerWindow_UserEvent);
                    this.ipWorkerWindow.SensorName = splittedData[3];
                    // GetMyAddresses is split the same way and needs at least three fields: the
                    // second is this PC's IP and the third its mask. The suggested IP is derived
                    // from that IP, and the suggested values prefill the window's IP and mask.
                    splittedData = LogUtilities.GetMyAddresses().Split(new char[] { '&' });
                    this.ipWorkerWindow.CURRENT_IP = splittedData[1];
                    this.ipWorkerWindow.CURRENT_MASK = splittedData[2];
                    this.ipWorkerWindow.SUGGESTED_IP = LogUtilities.CalculateSuggestedIP(splittedData[1]);
                    this.ipWorkerWindow.SUGGESTED_MASK = splittedData[2];

                    this.ipWorkerWindow.IP = this.ipWorkerWindow.SUGGESTED_IP;
                    this.ipWorkerWindow.Mask = this.ipWorkerWindow.SUGGESTED_MASK;

                    this.ipWorkerWindow.UpdateProgress(0);
                    ipWorkerWindow.Visible = true;
                    ipWorkerWindow.Show();
                    // The raw discovery string is kept in _currentDiscoveryData. Show opens the
                    // window without blocking, so this handler returns while it stays open.
                    _currentDiscoveryData = data;
                    break;

                default:
                    break;
            }

        }

        /// <summary>
        /// For MODE_CHANGED, the output at the index equal to MODE_CHANGED's numeric value decides
        /// HW_Revision: any mode other than DISABLE_MODE sets 2, and DISABLE_MODE sets 0.
        /// _curInspection is used without a null check, so this event needs an inspection to be
        /// loaded.
        /// </summary>
        private void outputPane_UserEvent(object sender, UserEventArgs se) {
            switch (se._action) {
                case (int)OUTPUTS_EVENTS.MODE_CHANGED:
                    if (_curInspection.InspectionOutputParams[(int)OUTPUTS_EVENTS.MODE_CHANGED].Mode != OUTPUT_MODES.DISABLE_MODE) {
                        _curInspection.HW_Revision = 2;
                    } else {
                        _curInspection.HW_Revision = 0;
                    }
                    UpdateOutputs();
                    break;
                default:
                    break;
            }
            // Every outputs event, including unhandled actions, marks the settings as unsaved.
            this._savedOnPC = false;
            this._savedOnSensor = false;

        }

        /// <summary>
        /// Changes from the advanced outputs panel recompute the inspection results before marking
        /// the settings unsaved.
        /// </summary>
        private void outputsAdvPanel_UserEvent(object sender, UserEventArgs se) {
            UpdateInspectionResults();
            this._savedOnPC = false;
            this._savedOnSensor = false;
        }

        /// <summary>
        /// Run-settings changes only mark the settings unsaved; the values themselves are not read
        /// here.
        /// </summary>
        private void runSettingsPanel_UserEvent(object sender, UserEventArgs se) {
            this._savedOnPC = false;
            this._savedOnSensor = false;
        }

        /// <summary>
        /// Maps _currentResolution to the flag passed to changeAdorner: FULL gives 0, HALF 1 and
        /// QUARTER 2, and any other value keeps 0. When the external ROI is present it gets the
        /// same flag, so both adorners match.
        /// </summary>
        private void ChangeAdorner(Tool currentTool) {
            int flagAttachedToImage = 0;
            switch (_currentResolution) {
                case (int)RESOLUTION.FULL:
                    flagAttachedToImage = 0;
                    break;
                case (int)RESOLUTION.HALF:
                    flagAttachedToImage = 1;
                    break;
                case (int)RESOLUTION.QUARTER:
                    flagAttachedToImage = 2;
                    break;
            }
            currentTool.ToolRoi.changeAdorner(flagAttachedToImage);
            if (currentTool.ExternalToolRoi != null) {
                currentTool.ExternalToolRoi.changeAdorner(flagAttachedToImage);
            }
        }
    }
}
