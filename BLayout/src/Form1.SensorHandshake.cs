/*
 * Connects to a sensor, identifies its firmware and hardware, and aligns the open inspection and
 * the form's panels with it. A background worker connects, reads the firmware version string,
 * hardware revision, model type and name, and stores them in form fields. The handshake then
 * derives firmware capability flags from that version, reads the result-string settings and pushes
 * the inspection's camera, illumination and trigger parameters to the sensor while mirroring them
 * in the live and reference-image panels. Shared fields such as _fwVersion, _fwVersionY,
 * _hwVersion, _modelType, VSM and the FW_* flags carry state between these steps, so
 * SynchronizeFwVersions runs before any flag it sets is read. A separate routine loads an
 * inspection into the panels, tool views and trigger controls without any sensor traffic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using CustomSteps;

using VisionToolLibrary5;
using VisionToolLibrary5.Utils;

using PelraLor;

using InspManagerDLL;


using WPFResourceLibrary;

using System.Timers;


namespace BLayout
{
    /// <summary>
    /// Main window of the SVS GUI. Through this form is possible to configure, monitor
    /// and run the inspection process and to command an SVS sensor.
    /// </summary>
    public partial class Form1 : Form
    {
        #region ''' Private Methods '''

        /// <summary>
        /// Handles the "connect to sensor" and "disconnect from sensor" commands.
        /// </summary>
        /// <param name="sender">Soruce of the event.</param>
        /// <param name="e">Event data.</param>
        private void connectionWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker is the event sender. It is used for progress reports and cancellation
            // checks, and it is passed into ConnectToSVS and DisconnectFromSVS.
            BackgroundWorker worker = sender as BackgroundWorker;
            // Result codes on the connect path: 0 for success; 3 when the connection fails, the
            // firmware string is empty or SetLiveStatus fails; 2 when an exception is thrown
            // during the queries. For any opCode matching neither case, e.Result is never
            // assigned.
            Int32 result = -1;
            // e.Argument must be a boxed Int32, otherwise this cast throws InvalidCastException
            // before any work starts.
            Int32 opCode = (Int32)e.Argument;

            // The window may be null. When it is present, its close button is disabled for the
            // duration of the operation; nothing in this method enables it again.
            if (workerWindow != null)
            {
                workerWindow.CloseButtonEnabled = false;
            }
            
            switch (opCode)
            {
                // All version-related fields are cleared before connecting, so a failed attempt
                // does not leave values from a previously connected sensor.
                case CONNECT_LIVE:
                    VSM = false;
                    _fwVersionCode = String.Empty;
                    _fwVersionY = String.Empty;
                    _fwVersionW = String.Empty;
                    _fwVersionR = String.Empty;
                    _fwVersionT = String.Empty;

                    _hwVersion = -1;
                    _modelType = -1;

                    // The connecting flag is raised before the attempt. In this method only the
                    // Disconnection case lowers it.
                    IsConnectingToSVS = true;
                    result = 0;
                    System.Console.WriteLine("CONNECTION WORKER: connetto");
                    // The && short-circuits, so cancellation is checked only after a successful
                    // connect. A cancel that arrives during a failed attempt still ends with
                    // result 3.
                    if (svsConnManager.ConnectToSVS(_currentSVSIP, _SVSPort, worker) && !worker.CancellationPending)
                    {
                        /// El framegrabber esta conectado? => Conectado al sensor
                        worker.ReportProgress(80);

                        try
                        {
                            // workerWindowMessage is cumulative: each step appends to it and
                            // redisplays the whole text.
                            workerWindowMessage += " " + workerWindow_message8 + "\n\n";
                            DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindowMessage, false);

                            // Progress values are reported in the order 80, 10, 20, 30 and so on,
                            // so the bar jumps back after the connect succeeds.
                            worker.ReportProgress(10);

                            workerWindowMessage +=
                            "\n" + workerWindow_message31;
                            DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindowMessage, false);

                            // Resetting Timer 
                            connectionTimer.Start();

                            /// ¿Cual es la version del sensor
                            _fwVersion = svsConnManager.GetFwVersion();

                            // A dotted version is split into code, Y, W, R and an optional T. For
                            // example, "X.3.0.7.1" gives code X, Y 3, W 0, R 7 and T 1, which sets
                            // FW_130 true and FW_140 false.
                            String[] fwStrParts = _fwVersion.Split('.');
                            // A version with fewer than four parts, such as "0.0.5B", leaves all
                            // component fields empty and leaves FW_130 and FW_140 at whatever they
                            // held before.
                            if (fwStrParts.Length > 3)
                            {
                                _fwVersionCode = fwStrParts[0];
                                _fwVersionY = fwStrParts[1];
                                _fwVersionW = fwStrParts[2];
                                _fwVersionR = fwStrParts[3];

                                if (fwStrParts.Length > 4)
                                {
                                    _fwVersionT = fwStrParts[4];
                                }

                                // Convert.ToUInt32 throws FormatException when Y is not numeric.
                                // The catch below turns that into result 2.
                                if (System.Convert.ToUInt32(_fwVersionY) >= 3)
                                {
                                    FW_130 = true;
                                }
                                else
                                {
                                    FW_130 = false;
                                }

                                // This uses the same Y component with threshold 4, so Y = 4 sets
                                // both FW_130 and FW_140, while Y = 3 sets only FW_130.
                                if (Convert.ToInt32(_fwVersionY) >= 4)
                                {
                                    FW_140 = true;
                                }
                                else
                                {
                                    FW_140 = false;
                                }
                            }
                            else
                            {
                                _fwVersionCode = String.Empty;
                                _fwVersionY = String.Empty;
                                _fwVersionW = String.Empty;
                                _fwVersionR = String.Empty;
                                _fwVersionT = String.Empty;
                            }

                            worker.ReportProgress(20);

                            // An empty version string is treated as no answer from the sensor. The
                            // fields are cleared, the result becomes 3, and the model queries are
                            // skipped.
                            if (_fwVersion.Equals(String.Empty))
                            {
                                _fwVersion = String.Empty;

                                _fwVersionCode = String.Empty;
                                _fwVersionY = String.Empty;
                                _fwVersionW = String.Empty;
                                _fwVersionR = String.Empty;
                                _fwVersionT = String.Empty;

                                result = 3;
                            }
                            else
                            {
                                /// El SVS responde
                                worker.ReportProgress(30);

                                // _fwVersionCode is non-empty only when the version had four or
                                // more dotted parts. Only such versions are asked for hardware
                                // revision, model type and name; shorter versions get fixed
                                // values.
                                if (!_fwVersionCode.Equals(String.Empty)) /// Version moderna?
                                {
                                    /// Hardware Revision de la BVS
                                    // Resetting Timer 
                                    connectionTimer.Start();
                                    // Each query below is preceded by connectionTimer.Start, so
                                    // every sensor round trip starts with a fresh timer interval.
                                    _hwVersion = svsConnManager.GetHardwareRevision();

                                    worker.ReportProgress(40);

                                    /// Tipo de BVS
                                    // Resetting Timer 
                                    connectionTimer.Start();
                                    _modelType = svsConnManager.GetModelType();

                                    worker.ReportProgress(50);

                                    // Resetting Timer 
                                    connectionTimer.Start();
                                    svsConnManager.GetSensorName(out svsName);

                                    worker.ReportProgress(60);

                                }
                                else /// Comunicamos con FW antiguo
                                {
                                    /// No existe ni la Hardware Revision ni el tipo en este FW
                                    _hwVersion = 0;
                                    // Model type 0 matters later: SynchronizeSensorWithInspection
                                    // locks the resolution to full for model types 0 and 2.
                                    _modelType = 0; // asumimos interactivo

                                    svsName = String.Empty;
                                }
                            }

                            // A sensor counts as VSM either by its version code or by its model
                            // type matching the byte ParamsTable maps to "VSM". VSM sensors skip
                            // both the pointer command and SetLiveStatus.
                            if (_fwVersionCode.Equals("VSM") ||
                                _modelType == ParamsTable.GetByte("VSM"))
                            {
                                VSM = true;
                            }
                            else
                            {
                                // Resetting Timer 
                                connectionTimer.Start();

                                // The pointer is switched off only on hardware revisions below 3.
                                // This includes the old-firmware path, which sets _hwVersion to 0.
                                if (_hwVersion < 3)
                                {
                                    svsConnManager.SetPointer("OFF");
                                }

                                // Resetting Timer 
                                connectionTimer.Start();

                                worker.ReportProgress(75);

                                // A failed SetLiveStatus gives result 3, but progress still goes
                                // on to 85 and 100.
                                if (!svsConnManager.SetLiveStatus())
                                {
                                    result = 3;
                                }

                                worker.ReportProgress(85);
                            }

                            worker.ReportProgress(100);
                        }
                        catch (Exception ex)
                        {
                            // Any exception in the query block, including a non-numeric Y
                            // component, ends with result 2. Fields assigned before the throw keep
                            // their new values.
                            LogUtilities.PrintLogMessage(ex);

                            worker.ReportProgress(100);

                            result = 2;
                        }
                    }
                    else
                    {
                        result = 3;
                    }
                    // e.Result is assigned only here and in the Disconnection case.
                    e.Result = result;
                    break;
                case (int)W_Connection.Disconnection:
                    IsConnectingToSVS = false;
                    // The boolean from DisconnectFromSVS becomes 1 for true and 0 for false. Here
                    // 1 means success, unlike the connect path where success is 0.
                    e.Result = Convert.ToInt32(svsConnManager.DisconnectFromSVS(worker));
                    break;
            }

            // Cancellation is flagged after the operation has finished, so e.Result is already
            // set. Once Cancel is true, reading Result in the RunWorkerCompleted handler throws
            // InvalidOperationException.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                System.Console.WriteLine("CONNECTION WORKER: muoio...");
            }
        }

        /// <summary>
        /// Handles a new SVS connection handshake.
        /// </summary>
        private bool ManageConnectionHandshake()
        {
            // The return value is true whenever no exception escapes. A false syncState or a
            // disconnect for unknown firmware still returns true.
            bool retFlag;

            try
            {
                System.Console.WriteLine("Manage connection Handshake");
                // IsHandshakingWithSensor is cleared only at the end of the try block; the catch
                // block leaves it true.
                IsHandshakingWithSensor = true;

                // This must run first: it sets RESCUE_FW, FwSynchronizable, FW_12, FW_113 and
                // FW_114, which every branch below reads.
                SynchronizeFwVersions();

                // FW_130 was set by the connection worker from the Y component being 3 or more.
                if (FW_130)
                {
                    svsConnManager.GetNETMASK(out _currentSVSMask);
                }

                // VSM sensors skip this whole block, including the version notice and the status
                // label update, and the method still returns true.
                if (!VSM)
                {
                    // We don't have to support this feature on old FW.
                    if (!FW_114 && !FW_113)
                    {
                        // Each getter's boolean result sets the matching Enabled flag, and the
                        // string arrives through the out parameter. GetStartStop's result is not
                        // checked.
                        if (svsConnManager.GetOkResString(out _okResString))
                        {
                            _okResStringEnabled = true;
                        }
                        else
                        {
                            _okResStringEnabled = false;
                        }

                        if (svsConnManager.GetLenghtResString(out _lenghtResString))
                        {
                            _lenghtResStringEnabled = true;
                        }
                        else
                        {
                            _lenghtResStringEnabled = false;
                        }

                        svsConnManager.GetStartStop(out _headerString, out _terminatorString);
                    }

                    // The full synchronization runs only for a recognised firmware version that is
                    // not in rescue mode.
                    if (FwSynchronizable && !RESCUE_FW)
                    {
                        livePanel2.Enabled = true;
                        
                        // syncState is false when the inspection's resolution, hardware revision
                        // or trigger mode cannot be applied to this sensor. It is also false when
                        // SynchronizeSensorWithInspection throws.
                        bool syncState = SynchronizeSensorWithInspection();

                        // Only the ReferenceImage step acts here; the other steps fall through
                        // with no change.
                        switch (_step)
                        {
                            case (int)ApplicationStep.ReferenceImage:
                                // There are three outcomes: a task and an inspection in sync show
                                // the live panel; a task and an inspection out of sync either ask
                                // about saving or reset; any other case, meaning no task or no
                                // inspection, prepares a fresh start.
                                if (_currentTask != (int)TASK.NONE && _curInspection != null && syncState != false)
                                {
                                    AdjustControlPanel(livePanel2);
                                    AdjustHelpFile();

                                    stepsPanel1.TaskBoxEnabled = true;
                                    // OUT 4 available

                                    if (_hwVersion < 2)
                                    {
                                        outputsPane.OUT4ENABLED = false;
                                    }
                                }
                                else if (_currentTask != (int)TASK.NONE && _curInspection != null && syncState == false)
                                {
                                    if (_refImage != null)
                                    {
                                        // The dialog is modal and ShowDialog blocks until it
                                        // closes. Follow-up work is left to
                                        // ManageRequestForSavingOnConnectionHandshake through the
                                        // UserEvent subscription.
                                        questionWindow = new QuestionWindowVariableDim(
                                            culture, this);
                                        questionWindow.Message = questionWindow_message7;
                                        questionWindow.UserEvent +=
                                            new QuestionWindowVariableDim.UserEventHandler(
                                            this.ManageRequestForSavingOnConnectionHandshake);
                                        questionWindow.ShowDialog();
                                        
                                    }
                                    else
                                    {
                                        // With no reference image to save, the resolution is
                                        // forced to full before every task is reset.
                                        _currentResolution = (int)RESOLUTION.FULL;
                                        ResetState(ALL_TASKS);
                                    }
                                }
                                else
                                {
                                    if (_hwVersion < 2)
                                    {
                                        outputsPane.OUT4ENABLED = false;
                                    }

                                    splitter221.ControlPanel = null;
                                    stepsPanel1.TaskBoxEnabled = true;
                                    SelectModelType(_modelType);
                                    
                                    // A new task starts automatically only when the sensor
                                    // firmware string equals _simVersion exactly and the model
                                    // type is neither 10 nor 11.
                                    if ((_fwVersion.Equals(_simVersion) &&
                                        _modelType != 10 && _modelType != 11))
                                    {
                                        stepsPanel1.TaskBoxIndex = TASK_NEW;
                                        StartNewTask(TASK_NEW);
                                    }
                                }
                            break;
                            case (int)ApplicationStep.ToolsSetting:
                            break;
                            case (int)ApplicationStep.InspectionSetting:
                            break;
                            default:
                            break;
                        }

                        //Manage the advanced controls

                        Int32 fwY = 0;

                        // TryParse fails on an empty Y, which is what short versions leave, so fwY
                        // stays 0 and the software trigger control is disabled.
                        if (Int32.TryParse(_fwVersionY, out fwY) && fwY >= 3)
                        {
                            livePanel2.SetTriggerSoftwareEnabled(true);
                        }
                        else
                        {
                            livePanel2.SetTriggerSoftwareEnabled(false);
                        }
                    }
                    else if (RESCUE_FW)
                    {
                        // In rescue mode the live panel is disabled. An existing inspection is
                        // only displayed, and no parameters are sent to the sensor.
                        livePanel2.Enabled = false;

                        if (_curInspection != null)
                        {
                            /// visualizamos los datos
                            AdjustControlPanel(livePanel2);
                        }
                    }
                    else
                    {
                        // An unrecognised firmware version re-enables the panel and then drops the
                        // connection.
                        livePanel2.Enabled = true;

                        DisconnectFromSVS();
                    }

                    Boolean fwNotification = false;

                    // The version notice compares the sensor version with _simVersion, component
                    // by component when both have at least four dotted parts.
                    String[] parts = _fwVersion.Split('.');
                    String[] simParts = _simVersion.Split('.');

                    // If either string is short, the notice appears whenever the two differ at
                    // all. For example, "0.0.5B" against any other string triggers it.
                    if (parts.Length < 4 || simParts.Length < 4)
                    {
                        fwNotification = !(_fwVersion.Equals(_simVersion));
                    }
                    else
                    {
                        // Parts 1, 2 and 3 are compared independently, and a smaller sensor value
                        // in any of them sets the flag; part 0 is never compared. Unparseable
                        // parts become 0. For example, sensor "X.4.0.1" against "X.3.2.1": part 1
                        // gives 4 < 3, false; part 2 gives 0 < 2, true, so the notice is shown.
                        Int32 fwPart, simPart;
                        Int32.TryParse(parts[1], out fwPart);
                        Int32.TryParse(simParts[1], out simPart);

                        if (fwPart < simPart)
                        {
                            fwNotification = true;
                        }

                        Int32.TryParse(parts[2], out fwPart);
                        Int32.TryParse(simParts[2], out simPart);

                        if (fwPart < simPart)
                        {
                            fwNotification = true;
                        }


                        Int32 fwPart3, simPart3;
                        // The last compared part is checked only when both sides parse, so a
                        // suffix such as "7B" on either side skips this comparison.
                        var fwPart3Parsed = Int32.TryParse(parts[3], out fwPart3);
                        var simPart3Parsed = Int32.TryParse(simParts[3], out simPart3);

                        if (fwPart3Parsed)
                        {
                            if (simPart3Parsed)
                            {

                                if (fwPart3 < simPart3)
                                {
                                    fwNotification = true;
                                }
                            }
                        }

                    }

                    if (fwNotification)
                    {
                        // The notice text builds on the worker window's current message and adds
                        // the model name, the sensor version, the expected version and a closing
                        // note.
                        String msg = workerWindow.Message + 
                            "\n\n" + workerWindow_message34 + " " +
                            ParamsTable.GetModelType(Convert.ToByte(_modelType), culture) +
                            "\n" + workerWindow_message35 + " " +
                            _fwVersion + "\n" +
                            workerWindow_message36 + _simVersion + "\n\n" +
                            workerWindow_message37; 
                        
                        DisplayMessage(MessageWindow.INFO_MESSAGE, msg, false);
                    }
                    else
                    {
                        String msg = workerWindow.Message +
                            "\n\n" + workerWindow_message34 + " " +
                            ParamsTable.GetModelType(Convert.ToByte(_modelType), culture) +
                            "\n" + workerWindow_message35 + " " +
                            _fwVersion;

                        DisplayMessage(MessageWindow.INFO_MESSAGE, msg, false);
                    }

                    // svsName comes from GetSensorName on dotted firmware and is empty on old
                    // firmware, giving a label such as " BVS [ - ip]".
                    status_sensor_message = " BVS [" + svsName + " - " + _currentSVSIP + "]";
                    
                    UpdateStatus(fwVersionLabel, status_sensor_connect + status_sensor_message);
                }

                IsHandshakingWithSensor = false;
                retFlag =  true; 
            }
            catch (Exception ex)
            {
                LogUtilities.PrintLogMessage(ex);
                retFlag = false;
            }

            return retFlag;
        }

        /// <summary>
        /// Handles a new model synchronization.
        /// </summary>
        private void SynchronizeModels()
        {
            try
            {
                // The sensor's model type becomes the current model type before any reset or
                // dialog.
                _currentModelType = _modelType;

                // Image available and not saved...
                if (_refImage != null && !_savedOnPC)
                {
                    // When the dialog is shown, ManageRequestForSavingOnSynchronizeModels takes
                    // over. Otherwise the state is reset and the handshake runs directly, and its
                    // return value is discarded.
                    questionWindow = new QuestionWindowVariableDim(culture, this);
                    questionWindow.Message = questionWindow_message3;
                    questionWindow.UserEvent +=
                        new QuestionWindowVariableDim.UserEventHandler(
                        this.ManageRequestForSavingOnSynchronizeModels);
                    questionWindow.ShowDialog();
                }
                else
                {
                    ResetState(STATE_INIT);
                    ManageConnectionHandshake();
                }
            }
            catch (Exception ex)
            {
                LogUtilities.PrintLogMessage(ex);
            }
        }

        /// <summary>
        /// Synchronize the communication FW with the current model.
        /// </summary>
        private void SynchronizeFwVersions()
        {
            try
            {
                System.Console.WriteLine("SynchronizeFwVersions");
                // RESCUE_FW is recomputed on every call, and a rescue version still passes through
                // the matching below.
                RESCUE_FW = false;
                if (Versions.IsRescueMode(_fwVersion))
                {
                    RESCUE_FW = true;
                }

                // FwSynchronizable starts true, and only the final unknown-version branch clears
                // it.
                FwSynchronizable = true;

                // Nine literal version strings are matched exactly first, then the Y component "2"
                // to "5". The literals set FW_12 in every case, with FW_114 and FW_113 varying per
                // string. Y "2" sets only FW_12, and Y "3", "4" or "5" clear all three flags. For
                // any other string the three flags keep their previous values.
                if (_fwVersion.Equals("0.0.4B"))
                {
                    FW_12 = true;
                    FW_114 = true;
                    FW_113 = true;
                }
                else
                {
                    if (_fwVersion.Equals("0.0.3B"))
                    {
                        FW_12 = true;
                        FW_114 = true;
                        FW_113 = true;
                    }
                    else
                    {
                        if (_fwVersion.Equals("0.0.4C"))
                        {
                            FW_12 = true;
                            FW_114 = true;
                            FW_113 = true;
                        }
                        else
                        {
                            if (_fwVersion.Equals("0.0.5"))
                            {
                                FW_12 = true;
                                FW_114 = true;
                                FW_113 = false;
                            }
                            else
                            {
                                if (_fwVersion.Equals("0.0.5B"))
                                {
                                    FW_12 = true;
                                    FW_114 = false;
                                    FW_113 = false;
                                }
                                else
                                {
                                    if (_fwVersion.Equals("0.0.6B"))
                                    {
                                        FW_12 = true;
                                        FW_114 = false;
                                        FW_113 = false;
                                    }
                                    else
                                    {
                                        if (_fwVersion.Equals("0.0.1A"))
                                        {
                                            FW_12 = true;
                                            FW_114 = true;
                                            FW_113 = true;
                                        }
                                        else
                                        {
                                            if (_fwVersion.Equals("0.0.1B"))
                                            {
                                                FW_12 = true;
                                                FW_114 = false;
                                                FW_113 = true;
                                            }
                                            else
                                            {
                                                if (_fwVersion.Equals("0.0.1C"))
                                                {
                                                    FW_12 = true;
                                                    FW_114 = false;
                                                    FW_113 = true;
                                                }
                                                else
                                                {
                                                    if (_fwVersionY.Equals("2"))
                                                    {
                                                        FW_12 = true;
                                                        FW_114 = false;
                                                        FW_113 = false;
                                                    }
                                                    else
                                                    {
                                                        if (_fwVersionY.Equals("3"))
                                                        {
                                                            FW_12 = false;
                                                            FW_114 = false;
                                                            FW_113 = false;
                                                        }
                                                        else
                                                        {
                                                            if (_fwVersionY.Equals("4"))
                                                            {
                                                                FW_12 = false;
                                                                FW_114 = false;
                                                                FW_113 = false;
                                                            }
                                                            else
                                                            {
                                                                if (_fwVersionY.Equals("5"))
                                                                {
                                                                    FW_12 = false;
                                                                    FW_114 = false;
                                                                    FW_113 = false;
                                                                }
                                                                else
                                                                {
                                                                    /// Unknown version
                                                                    FwSynchronizable = false;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtilities.PrintLogMessage(ex);
            }
        }

        /// <summary>
        /// Synchronizes the current inspection model with the SVS sensor.
        /// </summary>
        private bool SynchronizeSensorWithInspection()
        {
            // retFlag stays true unless an incompatibility or an exception is found. With no
            // inspection loaded, the result is true and nothing is sent.
            bool retFlag = true;

            try
            {
                System.Console.WriteLine("SynchronizeSensorWithInspection");
                if (_curInspection != null)
                {
                    /// Exposure time param
                    _currentExpTime = (int)_curInspection.InspectionCmosParams.ExposureTime;

                    // The panel is written only when its value differs, but the sensor is always
                    // sent the value. The same pattern is used for gain and resolution.
                    if (livePanel2.ExposureTime != _currentExpTime)
                    {
                        livePanel2.ExposureTime = _currentExpTime;
                    }

                    svsConnManager.SetExposureTime(_currentExpTime);

                    /// Gain param
                    _currentGain = (int)_curInspection.InspectionCmosParams.Gain;

                    if (livePanel2.Gain != _currentGain)
                    {
                        livePanel2.Gain = _currentGain;
                    }

                    svsConnManager.SetGain(_currentGain);

                    /// Resolution
                    _currentResolution = _curInspection.InspectionCmosParams.FrameResolution;

                    if (livePanel2.ResolutionIndex != _currentResolution)
                    {
                        livePanel2.ResolutionIndex = _currentResolution;
                    }

                    // Resolution is sent twice: once as the numeric frame index, and once as the
                    // string ParamsTable maps that index to.
                    svsConnManager.SetFrame(_currentResolution);
                    svsConnManager.SetResolution(ParamsTable.GetResolutionString(
                        Convert.ToByte(_currentResolution)));

                    /// Int illumination mode
                    _currentIntIllStatus = ParamsTable.GetIllModeAsString(
                        _curInspection.InspectionIlluminatorParams.IntIllMode);

                    livePanel2.IntIll = _currentIntIllStatus;

                    // The illumination mode "NORMAL" is sent to the sensor as "ON"; any other mode
                    // string is passed through unchanged.
                    if (_currentIntIllStatus.Equals("NORMAL"))
                    {
                        svsConnManager.SetIntIll("ON");
                    }
                    else
                    {
                        svsConnManager.SetIntIll(_currentIntIllStatus);
                    }

                    /// Ext illumination mode
                    _currentExtIllStatus = ParamsTable.GetIllModeAsString(
                        _curInspection.InspectionIlluminatorParams.ExtIllMode);

                    livePanel2.ExtIll = _currentExtIllStatus;

                    if (_currentExtIllStatus.Equals("NORMAL"))
                    {
                        svsConnManager.SetExtIll("ON");
                    }
                    else
                    {
                        svsConnManager.SetExtIll(_currentExtIllStatus);
                    }

                    // Hardware below revision 3 has no power illuminator. A "PWR" internal mode is
                    // downgraded to "NORMAL" on the sensor, in the panel and in the inspection,
                    // and the change is queued for notice.
                    if (_hwVersion < 3)
                    {
                        livePanel2.PowerIllEnabled = false;

                        if (_currentIntIllStatus.Equals("PWR"))
                        {
                            _currentIntIllStatus = "NORMAL";
                            livePanel2.IntIll = _currentIntIllStatus;
                            svsConnManager.SetIntIll("ON");

                            if (_curInspection != null)
                            {
                                // The illuminator parameters are read into a local, changed and
                                // assigned back, so the new mode is stored through the
                                // inspection's property setter.
                                InspIllParams inspIllP = _curInspection.InspectionIlluminatorParams;
                                inspIllP.IntIllMode = ParamsTable.GetByte("NORMAL");
                                _curInspection.InspectionIlluminatorParams = inspIllP;
                            }
                            _notifyChanges = true;
                        }
                    }
                    else
                    {
                        livePanel2.PowerIllEnabled = true;
                    }

                    // Maximum exposure in power mode depends on hardware and resolution: revision
                    // 4 gives 5000, 2000 or 1000; revision 3 gives 16000, 6000 or 3000 for full,
                    // half and quarter. Other revisions use NORMAL_MaximumExpTime, and an unknown
                    // resolution uses the full-resolution values.
                    switch (_currentResolution)
                    {
                        case (int)RESOLUTION.FULL: //Full Res
                            if (_hwVersion == 4)
                            {
                                PWR_MaximumExpTime = 5000;
                            }
                            else if (_hwVersion == 3)
                            {
                                PWR_MaximumExpTime = 16000;
                            }
                            else
                            {
                                PWR_MaximumExpTime = NORMAL_MaximumExpTime;
                            }
                            break;
                        case (int)RESOLUTION.HALF: //Half Res
                            if (_hwVersion == 4)
                            {
                                PWR_MaximumExpTime = 2000; //4.4.8
                            }
                            else if (_hwVersion == 3)
                            {
                                PWR_MaximumExpTime = 6000; //3.4.8
                            }
                            else
                            {
                                PWR_MaximumExpTime = NORMAL_MaximumExpTime;
                            }
                            break;
                        case (int)RESOLUTION.QUARTER: //Quar Res
                            if (_hwVersion == 4)
                            {
                                PWR_MaximumExpTime = 1000;//4.4.8
                            }
                            else if (_hwVersion == 3)
                            {
                                PWR_MaximumExpTime = 3000; //3.4.8
                            }
                            else
                            {
                                PWR_MaximumExpTime = NORMAL_MaximumExpTime;
                            }
                            break;
                        default:
                            if (_hwVersion == 4)
                            {
                                PWR_MaximumExpTime = 5000;
                            }
                            else if (_hwVersion == 3)
                            {
                                PWR_MaximumExpTime = 16000;
                            }
                            else
                            {
                                PWR_MaximumExpTime = NORMAL_MaximumExpTime;
                            }
                            break;
                    }

                    // TRATAMIENTO EXPECIAL CUANDO EL ILUMINADOR INT ES PWR
                    if (_currentIntIllStatus.Equals("PWR"))
                    {
                        // This runs only for "PWR", which survives the downgrade above only on
                        // hardware revision 3 or higher.
                        livePanel2.MaximumExpTime = PWR_MaximumExpTime;

                        // After the limit is set, the panel's exposure is compared with the
                        // inspection's. If they differ, the panel value becomes current, is sent
                        // to the sensor and is written back into the inspection. For example, with
                        // revision 4 at half resolution and an inspection value of 3000, a panel
                        // value of 2000 is what gets sent.
                        if (_currentExpTime != Convert.ToInt32(_curInspection.InspectionCmosParams.ExposureTime) ||
                            _currentExpTime != livePanel2.ExposureTime)
                        {
                            _currentExpTime = livePanel2.ExposureTime;
                            svsConnManager.SetExposureTime(_currentExpTime);

                            if (_curInspection != null)
                            {
                                InspCmosParams inspCmosP = _curInspection.InspectionCmosParams;
                                inspCmosP.ExposureTime = Convert.ToUInt32(_currentExpTime);
                                _curInspection.InspectionCmosParams = inspCmosP;
                            }
                            _notifyChanges = true;
                        }
                    }

                    // This condition is true exactly when FW_114 is false, whatever VSM holds.
                    // That branch sends trigger settings to the sensor; the else branch only
                    // updates the panels.
                    if ((!FW_114 && !VSM) || !FW_114)
                    {
                        /// Trigger mode
                        _currentTriggerMode = _curInspection.InspectionTriggerParams.TriggerMode;

                        // The stored mode becomes a panel index: mode 0 stays 0, mode 1 adds the
                        // polarity (polarity 1 gives 2), and mode 2 becomes 3.
                        if (_currentTriggerMode == 1)
                        {
                            _currentTriggerMode +=
                                _curInspection.InspectionTriggerParams.TriggerPolarity;
                        }
                        else if (_currentTriggerMode == 2)
                        {
                            _currentTriggerMode += 1;
                        }

                        /// Trigger delay
                        _currentTriggerDelay = (Int32)_curInspection.InspectionTriggerParams.TriggerDelay;

                        /// Trigger Duration
                        _currentTriggerDuration = (Int32)_curInspection.InspectionTriggerParams.TriggerDivide;

                        livePanel2.TriggerIndexEnabled = true;
                        refImageSetupPanel.TriggerIndexEnabled = true;

                        // The panels take the new trigger index only if the sensor accepts the
                        // mode. Delay and duration are likewise shown only when their own set
                        // calls succeed.
                        if (svsConnManager.SetTriggerMode(
                            ParamsTable.GetTriggerModeAsString(
                            _curInspection.InspectionTriggerParams.TriggerMode),
                            ParamsTable.GetTriggerPolarityAsString(
                            _curInspection.InspectionTriggerParams.TriggerPolarity)))
                        {
                            livePanel2.TriggerIndex = _currentTriggerMode;
                            refImageSetupPanel.TriggerIndex = _currentTriggerMode;

                            // Delay and duration are editable only for the edge-triggered indices,
                            // meaning neither INTERNAL nor any index above NEG_EDGE.
                            if (_currentTriggerMode == (int)TRIGGER_MODE.INTERNAL ||
                                _currentTriggerMode > (int)TRIGGER_MODE.NEG_EDGE)
                            {
                                livePanel2.TriggerDelayEnabled = false;
                                livePanel2.TriggerDurationEnabled = false;
                                refImageSetupPanel.TriggerDelayEnabled = false;
                                refImageSetupPanel.TriggerDurationEnabled = false;
                            }
                            else
                            {
                                livePanel2.TriggerDelayEnabled = true;
                                livePanel2.TriggerDurationEnabled = true;
                                refImageSetupPanel.TriggerDelayEnabled = true;
                                refImageSetupPanel.TriggerDurationEnabled = true;
                            }
                        }

                        if (svsConnManager.SetTriggerDelay(_currentTriggerDelay))
                        {
                            livePanel2.TriggerDelay = _currentTriggerDelay;
                            refImageSetupPanel.TriggerDelay = _currentTriggerDelay;
                        }

                        if (svsConnManager.SetTriggerDuration(_currentTriggerDuration))
                        {
                            livePanel2.TriggerDuration = _currentTriggerDuration;
                            refImageSetupPanel.TriggerDuration = _currentTriggerDuration;
                        }

                        livePanel2.AutoExposureEnabled = true;
                    }
                    else
                    {
                        /// Trigger mode
                        _currentTriggerMode = _curInspection.InspectionTriggerParams.TriggerMode;

                        if (_currentTriggerMode == 1)
                        {
                            _currentTriggerMode +=
                                _curInspection.InspectionTriggerParams.TriggerPolarity;
                        }
                        else if (_currentTriggerMode == 2)
                        {
                            _currentTriggerMode += 1;
                        }

                        /// Trigger delay
                        _currentTriggerDelay = (Int32)_curInspection.InspectionTriggerParams.TriggerDelay;

                        /// Trigger Duration
                        _currentTriggerDuration = (Int32)_curInspection.InspectionTriggerParams.TriggerDivide;

                        livePanel2.TriggerIndexEnabled = true;
                        refImageSetupPanel.TriggerIndexEnabled = true;

                        livePanel2.TriggerIndex = _currentTriggerMode;
                        refImageSetupPanel.TriggerIndex = _currentTriggerMode;

                        if (_currentTriggerMode == (int)TRIGGER_MODE.INTERNAL ||
                            _currentTriggerMode > (int)TRIGGER_MODE.NEG_EDGE)
                        {
                            livePanel2.TriggerDelayEnabled = false;
                            livePanel2.TriggerDurationEnabled = false;
                            refImageSetupPanel.TriggerDelayEnabled = false;
                            refImageSetupPanel.TriggerDurationEnabled = false;
                        }
                        else
                        {
                            livePanel2.TriggerDelayEnabled = true;
                            livePanel2.TriggerDurationEnabled = true;
                            refImageSetupPanel.TriggerDelayEnabled = true;
                            refImageSetupPanel.TriggerDurationEnabled = true;
                        }

                        livePanel2.TriggerDelay = _currentTriggerDelay;
                        refImageSetupPanel.TriggerDelay = _currentTriggerDelay;

                        livePanel2.TriggerDuration = _currentTriggerDuration;
                        refImageSetupPanel.TriggerDuration = _currentTriggerDuration;
                    }

                    // Resolution is selectable only when neither the sensor model nor the current
                    // model is 0 or 2.
                    if (_modelType != 0 && _currentModelType != 0 &&
                        _modelType != 2 && _currentModelType != 2)
                    {
                        livePanel2.ResolutionIndexEnabled = true;
                    }
                    else
                    {
                        // A sensor model of 0 or 2 with a non-full inspection resolution makes the
                        // inspection incompatible. In every other case the resolution is locked to
                        // full, including when only the current model is 0 or 2.
                        if ((_modelType == 0 || _modelType == 2) && _currentResolution != (int)RESOLUTION.FULL)
                        {
                            retFlag = false;
                        }
                        else
                        {
                            livePanel2.ResolutionIndex = (int)RESOLUTION.FULL;
                            livePanel2.ResolutionIndexEnabled = false;
                        }
                    }

                    // An inspection made for a higher hardware revision than the connected sensor
                    // is reported as out of sync.
                    if (_curInspection != null && _curInspection.HW_Revision > _hwVersion)
                    {
                        retFlag = false;
                    }

                    // Indices above NEG_EDGE cannot be used when any of FW_113, FW_114 or FW_12 is
                    // set.
                    if (_curInspection != null && _currentTriggerMode > (int)TRIGGER_MODE.NEG_EDGE)
                    {
                        if (FW_113 || FW_114 || FW_12)
                        {
                            retFlag = false;
                        }
                    }

                    // One notice covers every automatic adjustment made above. The message is
                    // chosen by hardware revision, and the flag is then cleared.
                    if (_notifyChanges)
                    {
                        if (_hwVersion < 3)
                        {
                            DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindow_message81, false);
                        }
                        else
                        {
                            DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindow_message80, false);
                        }
                        _notifyChanges = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtilities.PrintLogMessage(ex);
                retFlag = false;
            }

            return retFlag;
        }

        /// <summary>
        /// Synchronizes the form1 with the current inspection. Affects all the child tool forms
        /// that are currently opened.
        /// </summary>
        private void SynchronizeForm1WithInspection()
        {

            // _curInspection must be non-null here; it is dereferenced without a check.
            toolStripNameTextBox.Text = _curInspection.InspectionName;

            bool isNameChanged = false;

            String inspName = _curInspection.InspectionName;
            // Each character above 127 removes the first remaining occurrence of itself from the
            // copy, so a name containing two identical such characters loses both over two
            // iterations.
            foreach (Char c in _curInspection.InspectionName.ToCharArray())

                if (c > 127)
                {
                    isNameChanged = true;
                    inspName = inspName.Remove(inspName.IndexOf(c), 1);
                }

            // Only inspections of version 1.2 or older take the stripped name. Newer ones keep
            // their name even when it contains such characters.
            if (InspVersion.CompareVersions(_curInspection.InspectionVersion.ToString(), "1.2") <= 0)
            {
                if (isNameChanged)
                {
                    toolStripNameTextBox.Text = inspName;
                    _curInspection.InspectionName = toolStripNameTextBox.Text;
                    // A renamed inspection is marked unsaved both on the PC and on the sensor.
                    _savedOnPC = false;
                    _savedOnSensor = false;
                }

            }


            _currentModelType = _curInspection.ModelType;

            SelectModelType(_currentModelType);

            jobExplorer.Model = _curInspection;
            outputsPane.Model = _curInspection;
            outputsPanelAdv.Model = _curInspection;

            // Model type 0 gets no link between the standard and expert output panels; every other
            // type links them both ways.
            if (_currentModelType == 0)
            {
                outputsPane.ExpertView = null;
                outputsPanelAdv.StandardView = null;
            }
            else
            {
                outputsPane.ExpertView = outputsPanelAdv;
                outputsPanelAdv.StandardView = outputsPane;
            }

            runSettingsPanelAdv.Model = _curInspection;
            runPanel2.Model = _curInspection;
            diagnosticPanel.Model = _curInspection;

            splitter221.JobPanel = jobExplorer;

            Int32 curResolution = _curInspection.InspectionCmosParams.FrameResolution;

            /// ¿Imagen obsoleta?
            if (curResolution != _currentResolution && !_firstImg)
            {
                workerWindowMessage = workerWindow_message54;
                DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindowMessage, false);
            }

            /// Exposure time param
            _currentExpTime = (int)_curInspection.InspectionCmosParams.ExposureTime;

            /// Gain param
            _currentGain = (int)_curInspection.InspectionCmosParams.Gain;

            /// Int Illumination option
            _currentIntIllStatus = ParamsTable.GetIllModeAsString(
                _curInspection.InspectionIlluminatorParams.IntIllMode);

            /// Ext Illumination option
            _currentExtIllStatus = ParamsTable.GetIllModeAsString(
                _curInspection.InspectionIlluminatorParams.ExtIllMode);

            /// Trigger mode
            _currentTriggerMode = _curInspection.InspectionTriggerParams.TriggerMode;

            // This is the same index mapping as in SynchronizeSensorWithInspection: mode 1 adds
            // polarity, and mode 2 becomes 3.
            if (_currentTriggerMode == 1)
            {
                _currentTriggerMode += _curInspection.InspectionTriggerParams.TriggerPolarity;
            }
            else if (_currentTriggerMode == 2)
            {
                _currentTriggerMode += 1;
            }

            /// Trigger delay
            _currentTriggerDelay = (Int32)_curInspection.InspectionTriggerParams.TriggerDelay;

            /// Trigger Duration
            _currentTriggerDuration = (Int32)_curInspection.InspectionTriggerParams.TriggerDivide;

            livePanel2.TriggerIndexEnabled = true;
            refImageSetupPanel.TriggerIndexEnabled = true;

            livePanel2.TriggerIndex = _currentTriggerMode;
            refImageSetupPanel.TriggerIndex = _currentTriggerMode;

            if (_currentTriggerMode == (int)TRIGGER_MODE.INTERNAL ||
                _currentTriggerMode > (int)TRIGGER_MODE.NEG_EDGE)
            {
                livePanel2.TriggerDelayEnabled = false;
                livePanel2.TriggerDurationEnabled = false;
                refImageSetupPanel.TriggerDelayEnabled = false;
                refImageSetupPanel.TriggerDurationEnabled = false;
            }
            else
            {
                livePanel2.TriggerDelayEnabled = true;
                livePanel2.TriggerDurationEnabled = true;
                refImageSetupPanel.TriggerDelayEnabled = true;
                refImageSetupPanel.TriggerDurationEnabled = true;
            }

            // Indices above NEG_EDGE switch the run and diagnostic panels into software-trigger
            // mode.
            if (_currentTriggerMode > (int)TRIGGER_MODE.NEG_EDGE)
            {
                runPanel2.TriggerSoftware = true;
                diagnosticPanel.TriggerSoftware = true;
            }
            else
            {
                runPanel2.TriggerSoftware = false;
                diagnosticPanel.TriggerSoftware = false;
            }

            livePanel2.TriggerDelay = _currentTriggerDelay;
            refImageSetupPanel.TriggerDelay = _currentTriggerDelay;

            livePanel2.TriggerDuration = _currentTriggerDuration;
            refImageSetupPanel.TriggerDuration = _currentTriggerDuration;

            // The tool container is prepared before the pool is walked and updated after both
            // passes.
            PrepareLogicalToolContainer();

            // Both counters are recomputed from the pool, so earlier totals do not carry over.
            _toolCounter = 0;
            _nLocators = 0;

            foreach (LogicalTool logToolTemp in _curInspection.InspectionToolsPool)
            {
                _toolCounter++;
                logToolTemp.Culture = culture;
                // Every call adds another ToolEvent subscription, so loading the same tool objects
                // twice subscribes Form1_ToolEvent twice.
                logToolTemp.ToolEvent += new LogicalTool.ToolEventHandler(Form1_ToolEvent);

                if (SVSToolFactory.IsLocator(logToolTemp.ToolType))
                {
                    _nLocators++;
                }

                UpdateToolViews(logToolTemp);

            }

            // Inputs are updated in a second pass, after UpdateLists has run over the whole pool.
            UpdateLists();

            foreach (LogicalTool logToolTemp in _curInspection.InspectionToolsPool)
            {
                UpdateInputs(logToolTemp);
            }

            UpdateLogicalToolContainer();

            // OUT4 is enabled only for inspections of version 3.0 or newer whose external
            // illumination is "OFF", and only while offline or on hardware revision 2 or higher.
            if ((InspVersion.CompareVersions(_curInspection.InspectionVersion.ToString(), "3.0") >= 0
                && _curInspection.InspectionIlluminatorParams.ExtIllMode.Equals(
                ParamsTable.GetByte("OFF")))
                && (_state == (int)ApplicationMode.Offline || _hwVersion >= 2))
            {
                outputsPane.OUT4ENABLED = true;
            }
            else
            {
                outputsPane.OUT4ENABLED = false;
            }
        }

        #endregion
    }
}
