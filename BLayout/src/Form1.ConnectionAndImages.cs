/*
 * Manages the main window's link to a sensor and to its simulator, and the path images take from
 * files or connection events into the film strip and the tool view. Disconnecting cancels busy
 * background workers, stops live and hands the actual disconnection to connectionWorker, while
 * UpdateAfterCrash resets every control to the offline layout after an error event. Image events
 * update the frame-rate status and pass a file path to LoadImages, which accepts only 8-bit
 * indexed images whose resolution matches the one taken from the first image through
 * AdjustResolution. SetImage shows a frame, saves it as the current image (and, while teaching, as
 * the reference image) and refreshes results, and closing shuts down live, both connections, the
 * simulator process and the temp folders. Methods that touch controls re-invoke themselves on the
 * UI thread through the delegates declared at the end.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Diagnostics;
using System.Timers;
using System.Threading;
using System.Resources;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using Microsoft.Win32;
using InspManagerDLL;
using VisionToolLibrary5.Utils;
using BLayout.Properties;
using AxAcroPDFLib;
using BLayout;
using WPFResourceLibrary.Shared;
using VisionToolLibrary5;
using PelraLor;

namespace BLayout
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Starts an asynchronous disconnection and returns true, including when no sensor is
        /// connected, in which case nothing is done. It returns false only when something inside
        /// the try block throws; that exception is logged. The result says only that the request
        /// was issued, because connectionWorker performs the disconnection later.
        /// </summary>
        private bool DisconnectFromSVS()
        {
            LogUtilities.PrintLogMessage("Disconnect from SVS");
            try
            {
                if (this.svsConnManager.IsConnected)
                {

                    // Puts the header and terminator strings back to fixed values and sets both
                    // result flags to true before disconnecting. The overload taking
                    // showPreviousmessages skips this step.
                    this._headerString = Convert.ToString('\x02');
                    this._terminatorString = Convert.ToString('\r') + Convert.ToString('\n');

                    _okResString = true;
                    _lenghtResString = true;

                    // The diagnostic worker is cancelled either when the form is in the diagnostic
                    // state or when the worker is running for any other reason.
                    if (this._state == STATE_DIAGNOSTIC || this.diagnosticWorker.IsBusy)
                    {
                        LogUtilities.PrintLogMessage("Disconnect From SVS: diagnosticWorker is Busy. ");
                        // CancelAsync only requests cancellation. The worker has to notice the
                        // request itself, so it may still be running when this method returns.
                        this.diagnosticWorker.CancelAsync();
                    }

                    if (this.settingsWorker.IsBusy)
                    {
                        LogUtilities.PrintLogMessage("Disconnect From SVS: SettingsWorker busy. \nPrevious work: " + SensorSettingsWindow.GetWork(this.settingsWorkerWork));
                        this.settingsWorker.CancelAsync();
                    }

                    if (this.connectionWorker.IsBusy)
                    {
                        LogUtilities.PrintLogMessage("Disconnect From SVS: connectionWorker is Busy. ");
                        this.connectionWorker.CancelAsync();
                    }

                    if (this._live)
                    {
                        this.StopLive();
                    }

                    // The timer starts before the disconnection work is queued, so it is already
                    // running while connectionWorker handles the Disconnection job.
                    this.connectionTimer.Start();
                    this.workerWindowMessage = this.workerWindow_message14;
                    this.DisplayMessage((int)Msg.LONG_MESSAGE, this.workerWindowMessage);
                    // The job code tells connectionWorker which work to do. Its handlers are
                    // expected to finish the disconnection and update the UI.
                    this.connectionWorker.RunWorkerAsync((int)W_Connection.Disconnection);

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
        /// Same sequence as the parameterless overload, except that it leaves the header,
        /// terminator and result flags unchanged and can keep the text already shown in the worker
        /// window.
        /// </summary>
        private bool DisconnectFromSVS(bool showPreviousmessages )
        {
            Console.WriteLine("DISCONNECT");
            LogUtilities.PrintLogMessage("Disconnect from SVS");

            try
            {
                if (this.svsConnManager.IsConnected)
                {
                    if (this._state == STATE_DIAGNOSTIC || this.diagnosticWorker.IsBusy)
                    {
                        LogUtilities.PrintLogMessage("Disconnect From SVS: diagnosticWorker is Busy. ");
                        this.diagnosticWorker.CancelAsync();
                    }

                    if (this.settingsWorker.IsBusy)
                    {
                        LogUtilities.PrintLogMessage("Disconnect From SVS: SettingsWorker busy. \nPrevious work: " + SensorSettingsWindow.GetWork(this.settingsWorkerWork));
                        this.settingsWorker.CancelAsync();
                    }

                    if (this.connectionWorker.IsBusy)
                    {
                        LogUtilities.PrintLogMessage("DisconnectFromSVS: connectionWorker is Busy. ");
                        this.connectionWorker.CancelAsync();
                    }

                    if (this._live)
                    {
                        this.StopLive();
                    }

                    this.connectionTimer.Start();
                    // When true, the disconnect message is appended below the worker window's
                    // current text after a blank line, so earlier messages stay visible. When
                    // false, only the disconnect message is shown.
                    if (showPreviousmessages == true)
                    {
                        this.workerWindowMessage = this.workerWindow.Message + "\n\n" + this.workerWindow_message14;
                    }
                    else
                    {
                        this.workerWindowMessage = this.workerWindow_message14;
                    }

                    this.DisplayMessage((int)Msg.LONG_MESSAGE, this.workerWindowMessage);
                    this.connectionWorker.RunWorkerAsync((int)W_Connection.Disconnection);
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
        /// Called after an error event. It stops live activity and cancels pending work, then sets
        /// every control to the offline layout. It marshals itself onto the UI thread first,
        /// because the error can be raised from a non-UI thread.
        /// </summary>
        private void UpdateAfterCrash()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateAfterCrashCallBack(UpdateAfterCrash));
                return;
            }

            LogUtilities.PrintLogMessage("Update after crash");

            // Stops the live polling timer and resets the live counter, so a later live session
            // starts counting from zero.
            if (liveTimer.Enabled)
            {
                liveTimer.Stop();
                Console.WriteLine("UPDATE AFTER CRASH: LIVETIMER STOP " + _nTimesLive);
            }
            _nTimesLive = 0;

            // A diagnostic that was queued but not started is dropped, and its run button is
            // enabled again.
            if (diagnosticPending)
            {
                diagnosticPending = false;
                diagnosticPanel.RunButtonEnabled = true;
            }

            if (_state == STATE_DIAGNOSTIC)
            {
                // The run button is disabled while a cancel is pending so the worker cannot be
                // restarted before it finishes.
                if (diagnosticWorker.IsBusy)
                {
                    diagnosticPanel.RunButtonEnabled = false;
                    diagnosticWorker.CancelAsync();
                }

                if (fastDiagnosticWorker.IsBusy)
                {
                    diagnosticPanel.RunButtonEnabled = false;
                    fastDiagnosticWorker.CancelAsync();
                }

                stepsPanel1.SetStepEnabled((int)STEP.PARAM_SETUP, true);
                stepsPanel1.TestButtonEnabled = true;
                stepsPanel1.SettingsButtonEnabled = true;
                stepsPanel1.TaskBoxEnabled = true;
                this.newToolStripButton.Enabled = true;
                this.newToolStripMenuItem.Enabled = true;
                this.openToolStripButton.Enabled = true;
                this.openToolStripMenuItem.Enabled = true;
                // The film strip navigation buttons follow the strip's own shift-back and
                // shift-forward availability, so they are enabled only where there is somewhere to
                // move.
                this.FSUpToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftBEnabled;
                this.FSDownToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftFEnabled;
                filmStripContainer1.ButtonBackEnabled = filmStripContainer1.FilmStrip.ShiftBEnabled;
                filmStripContainer1.ButtonFwEnabled = filmStripContainer1.FilmStrip.ShiftFEnabled;



                if (!stepsPanel1.StepEnabled((int)STEP.PARAM_SETUP))
                {
                    stepsPanel1.SetStepEnabled((int)STEP.PARAM_SETUP, true);
                }
                if (!stepsPanel1.StepEnabled((int)STEP.DIAGNOSTIC))
                {
                    stepsPanel1.SetStepEnabled((int)STEP.DIAGNOSTIC, true);
                }
                // Selects the IP tool button only when another panel is active, to avoid selecting
                // it again.
                if (_activePanel != (int)BUTTON.IP)
                {
                    this.SetButtonSelected(this.ipButton, this.toolContainer1);
                }
            }

            if (this._live)
            {
                this.StopLive();
            }

            // From here on the form counts as offline. Code that checks _state, including
            // runPanel2 further down, sees the new state.
            this._state = OFFLINE_STATE;

            // The sensor name and IP are kept in status_sensor_message and combined with the
            // disconnect prefix to produce a status text such as " BVS [name - ip]".
            this.status_sensor_message = " BVS [" + this.svsName + " - " + this._currentSVSIP + "]";
            this.UpdateStatus(this.fwVersionLabel, this.status_sensor_disconnect + this.status_sensor_message);

            // An open sensor-settings window is disposed, not hidden. Any pending new-task request
            // is cleared, and the menu and toolbar that were disabled while the window was open
            // are enabled again.
            if (this.sensorSettingsWindow != null && this.sensorSettingsWindow.Visible)
            {
                this.sensorSettingsWindow.Dispose();
                this._newTaskPending = NEW_TASK_NONE;
                this.menuStrip1.Enabled = true;
                this.toolStrip1.Enabled = true;
                this.stepsPanel1.SetStepEnabled((int)STEP.PARAM_SETUP, true);
            }

            if (this.settingsWorker.IsBusy)
            {
                LogUtilities.PrintLogMessage("Update After Crash: SettingsWorker busy. \nPrevious work: " + SensorSettingsWindow.GetWork(this.settingsWorkerWork));
                this.settingsWorker.CancelAsync();
            }

            if (this.vsmSettingsWindow != null && this.vsmSettingsWindow.Visible)
            {
                this.vsmSettingsWindow.Dispose();
                this._newTaskPending = NEW_TASK_NONE;
                this.menuStrip1.Enabled = true;
                this.toolStrip1.Enabled = true;
                this.stepsPanel1.SetStepEnabled((int)STEP.PARAM_SETUP, true);
            }

            // The RUN step is available offline only when an inspection is loaded. Without one it
            // is disabled.
            if (this._curInspection != null)
            {
                stepsPanel1.TestButtonEnabled = true;
                stepsPanel1.SettingsButtonEnabled = true;
                stepsPanel1.SetStepEnabled((int)STEP.RUN, true);
                if (!stepsPanel1.StepEnabled((int)STEP.DIAGNOSTIC))
                {
                    stepsPanel1.SetStepEnabled((int)STEP.DIAGNOSTIC, true);
                }
            }
            else
            { 
                stepsPanel1.SetStepEnabled((int)STEP.RUN, false); 
            }

            this.newToolStripButton.Enabled = true;
            this.newToolStripMenuItem.Enabled = true;
            this.modelToolStripSplit.Enabled = true;

            stepsPanel1.SetStepEnabled((int)STEP.PARAM_SETUP, true);

            stepsPanel1.StartButtonEnabled = false;

            this.SetEnableStatistics(false);

            stepsPanel1.TaskBoxEnabled = true;
            stepsPanel1.OffLineChecked = true;
            stepsPanel1.OnLineChecked = false;
            // Sets the menu text back to the connect label. connectToolStripMenuItem_Click
            // compares against this text to choose between connecting and disconnecting.
            this.connectToolStripMenuItem.Text = this.connectMenuItem_connect;
            this.connectToolStripMenuItem1.Text = this.connectMenuItem_connect;
            this.connectToolStripMenuItem.Enabled = true;
            this.connectToolStripMenuItem1.Enabled = true;
            this.findToolStripMenuItem1.Enabled = true;
            this.findToolStripMenuItem.Enabled = true;
            this.settingsToolStripMenuItem.Enabled = false;
            this.factoryResetToolStripMenuItem.Enabled = false;
            this.FSUpToolStripButton.Enabled = this.filmStripContainer1.FilmStrip.ShiftBEnabled;
            this.FSDownToolStripButton.Enabled = this.filmStripContainer1.FilmStrip.ShiftFEnabled;
            // Commands that need a connected sensor (download, open from or save to the sensor,
            // settings, factory reset) are disabled.
            this.downloadAllInspectionsToPCToolStripMenuItem.Enabled = false;
            this.downloadAllInspectionsToPCToolStripMenuItem1.Enabled = false;
            this.openFromSVSToolStripMenuItem.Enabled = false;
            this.openFromSVSToolStripMenuItem1.Enabled = false;
            this.saveOnSVSToolStripMenuItem.Enabled = false;
            this.saveOnSVSToolStripMenuItem1.Enabled = false;
            this.factoryResetToolStripMenuItem.Enabled = false;


            this.livePanel2.Enabled = true;

            // Offline, the live panel keeps only the software trigger. Its trigger index,
            // duration, delay and resolution controls are locked.
            livePanel2.TriggerIndexEnabled = false;
            livePanel2.TriggerDurationEnabled = false;
            livePanel2.TriggerDelayEnabled = false;
            livePanel2.ResolutionIndexEnabled = false;

            this.livePanel2.SetTriggerSoftwareEnabled(true);

            refImageSetupPanel.TriggerIndexEnabled = true;
            // Delay and duration are enabled only when the trigger mode is not INTERNAL and is not
            // numerically above NEG_EDGE. Any other mode value turns both off.
            if ((this._currentTriggerMode == (int)TRIGGER_MODE.INTERNAL) || (this._currentTriggerMode > (int)TRIGGER_MODE.NEG_EDGE))
            {
                refImageSetupPanel.TriggerDelayEnabled = false;
                refImageSetupPanel.TriggerDurationEnabled = false;

            }
            else
            {
                refImageSetupPanel.TriggerDelayEnabled = true;
                refImageSetupPanel.TriggerDurationEnabled = true;
            }


            runPanel2.State = this._state;

            this._imagePanelEnabled = true;

            this.SetEnableStatistics(false);
            this.SetConsoleEnabled(false);

            if (_activePanel != (int)BUTTON.IP)
            {
                this.SetButtonSelected(this.ipButton, this.toolContainer1);
            }

            // Only the PARAM_SETUP step with a task selected needs its control panel and help file
            // refreshed. The DIAGNOSTIC and RUN cases do nothing.
            switch (this._step)
            {
                case (int)STEP.PARAM_SETUP:
                    {
                        if (_currentTask != (int)TASK.NONE)
                        {
                            this.AdjustControlPanel(refImageSetupPanel);
                            this.AdjustHelpFile();
                        }
                        break;
                    }
                case (int)STEP.DIAGNOSTIC:
                    {

                        break;
                    }
                case (int)STEP.RUN:
                    {

                        break;
                    }
            }

            this.RESCUE_FW = false;
        }



        /// <summary>
        /// Sets a status bar label's text from any thread. statusMessage must not be null, because
        /// its Length is read.
        /// </summary>
        private void UpdateStatus(ToolStripStatusLabel label, string statusMessage)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateStatuscallBack(UpdateStatus), new object[2] { label, statusMessage });
                return;
            }

            // A left border is drawn only when there is text, so an empty label leaves no stray
            // separator in the status bar.
            if (statusMessage.Length > 0)
            {
                label.BorderSides = ToolStripStatusLabelBorderSides.Left;
            }
            else
            { label.BorderSides = ToolStripStatusLabelBorderSides.None; }
            label.Text = statusMessage;
        }

        /// <summary>
        /// Handles events from the sensor connection manager: image arrival, acquisition timeout,
        /// connection error, and live start and stop. Live start and stop need no action here.
        /// </summary>
        private void SVSStatusChanged(object sender, SVSEventArgs evt)
        {
            switch (evt.type)
            {
                case (int)SVSEvents.IMAGE:
                    {
                        try
                        {
                            // _frameCounter mirrors the manager's counter. absoluteFrameCounter is
                            // kept locally and increases on every image event, including events
                            // whose image is not loaded.
                            this._frameCounter = svsConnManager.ImageCounter;

                            this.absoluteFrameCounter++;

                            // In the RUN step, images are skipped while Updating is true. In every
                            // other step they are always loaded.
                            if ((this._step != (int)STEP.RUN) || (!this.Updating))
                            {
                                string[] value = { Convert.ToString(evt.value) };

                                // The frame rate is absoluteFrameCounter divided by
                                // frameRateCounter, truncated to four characters. For example, 100
                                // frames over 3 gives 33.33333, which is shown as "33.3". When
                                // frameRateCounter is zero, the status labels are left unchanged
                                // but the image is still loaded.
                                if (frameRateCounter != 0)
                                {
                                    string frameRateString = Convert.ToString((float)absoluteFrameCounter / frameRateCounter);
                                    if (frameRateString.Length > 4)
                                    {
                                        frameRateString = frameRateString.Substring(0, 4);
                                    }

                                    status_frameRate_message = " " + frameRateString + " fps";
                                    this.UpdateStatus(frameRateLabel, status_frameRate + status_frameRate_message);
                                    this.UpdateStatus(frameNbrLabel, "FRAME N: " + absoluteFrameCounter);
                                }

                                // The event value is converted to a string and passed as a
                                // one-element list. LoadImages reads it as a file path.
                                this.LoadImages(value);
                            }
                        }
                        catch (Exception e)
                        {
                            // If loading fails, live is stopped and the test, settings and, when
                            // allowed, start buttons are enabled again, so the user is not left
                            // with a locked panel.
                            if (_live)
                            {
                                this.StopLive();
                            }
                            stepsPanel1.TestButtonEnabled = true;
                            stepsPanel1.SettingsButtonEnabled = true;

                            if (this.RunEnabled())
                            {
                                stepsPanel1.StartButtonEnabled = true;
                            }

                            
                            LogUtilities.PrintLogMessage("Eccezione durante caricamento immagine: ");
                            LogUtilities.PrintLogMessage(e);
                        }
                        break;
                    }
                case (int)SVSEvents.TIMEOUT:
                    {

                        // The half-second pause after handling the timeout comes before the
                        // connection check. The timeout message is shown only if the sensor is
                        // still connected after that pause.
                        ManageLiveTimeout();
                        Thread.Sleep(500);
                        if (this.svsConnManager.IsConnected)
                        {
                            this.DisplayMessage((int)Msg.SHORT_MESSAGE, this.workerWindow_message25);
                            LogUtilities.PrintLogMessage("Scattato timer di acquisizione immagini: fermato live");

                        }
                        break;
                    }
                // A connection error shows the long error message with the sensor IP and then
                // resets the whole UI to offline through UpdateAfterCrash.
                case (int)SVSEvents.ERROR:
                    {
                        this.workerWindowMessage = this.workerWindow_message15 + " " + this._currentSVSIP;
                        this.DisplayMessage((int)Msg.LONG_MESSAGE, this.workerWindowMessage);
                        this.UpdateAfterCrash();
                        break;
                    }
                case (int)SVSEvents.STARTLIVE:
                    {
                        break;
                    }
                case (int)SVSEvents.STOPLIVE:
                    {

                        break;
                    }
            }
        }



        /// <summary>
        /// Handles simulator events. On a simulator error it relaunches the simulator process and
        /// reconnects. It does this only when the form is not deliberately closing that connection,
        /// a flag set in closeForm1 before the simulator is disconnected.
        /// </summary>
        private void SVSSimStatusChanged(object sender, SVSEventArgs evt)
        {
            switch (evt.type)
            {
                case (int)SVSSimEvents.SIMERROR:
                    {
                        if (!this.ClosingConnectionWithSimulator)
                        {
                            this.displaySimMessage = true;

                            ProcessStartInfo startInfo = new ProcessStartInfo();
                            startInfo.FileName = this._simulatorName;

                            // With _debugMODE at zero, the simulator runs without a visible
                            // window. With any other value, the default start settings are used
                            // and its window can appear.
                            if (this._debugMODE == 0)
                            {
                                startInfo.CreateNoWindow = true;
                                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                startInfo.UseShellExecute = false;
                                startInfo.ErrorDialog = true;
                            }

                            try
                            {
                                SVSsimulator = Process.Start(startInfo);
                                // The Exited handler is attached and event raising enabled on the
                                // started process, so SVSsimulator_Exited runs when the simulator
                                // ends.
                                SVSsimulator.Exited += new EventHandler(SVSsimulator_Exited);
                                SVSsimulator.EnableRaisingEvents = true;
                            }
                            catch (Exception error)
                            {
                                LogUtilities.PrintLogMessage(error);
                            }

                            // A reconnect is attempted even if starting the process failed and was
                            // only logged. The following one-second sleep blocks the calling
                            // thread.
                            this.ConnectToSVSSimulator();
                            Thread.Sleep(1000);

                            // Outside parameter setup, the form moves to the DIAGNOSTIC step after
                            // the reconnect.
                            if (this._step != (int)STEP.PARAM_SETUP)
                            {
                                this.ChangeStep((int)STEP.DIAGNOSTIC);
                            }
                        }

                        break;
                    }
                case (int)SVSSimEvents.SIMITMEOUT:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets the form cursor, marshalling the call onto the UI thread when needed.
        /// </summary>
        private void SetCursor(Cursor cursor)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetCursorCallBack(SetCursor), new object[] { cursor });
                return;
            }

            this.Cursor = cursor;
        }

        /// <summary>
        /// Accepts only 8-bit indexed pixel data. Every other pixel format returns false and leads
        /// to the format warning in LoadImages.
        /// </summary>
        private bool CheckImageFormat(Image img)
        {
            if (img.PixelFormat.Equals(System.Drawing.Imaging.PixelFormat.Format8bppIndexed))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns 0 when the image can be used. It returns 1 if its resolution cannot be
        /// determined, 2 if it is below full resolution while a color model is active, and 3 if it
        /// differs from the resolution already in use. LoadImages maps these codes to warning
        /// messages.
        /// </summary>
        private int CheckImageResolution(Image img)
        {
            int imgResolution;

           imgResolution = getResolutionFromImage(img);
            if (imgResolution == -1)
            {
                return 1;
            }
            
            if (imgResolution != (int)RESOLUTION.FULL)
            {
                // The color-model check runs before the first-image step, so a reduced-resolution
                // image never sets the resolution of a color model.
                if (this._currentModelType == (int)Inspection.MODEL_TYPE.COLOR)
                {
                    return 2;
                }
            }

            // The first accepted image fixes the resolution: AdjustResolution stores it and clears
            // _firstImg. Every later image must match it exactly.
            if (this._firstImg)
            {
                this.AdjustResolution(imgResolution);
            }
            else
            {
                if (imgResolution != this._currentResolution)
                {
                    return 3;
                }
            }
            
            return 0;
        }

        /// <summary>
        /// Loads image files into the film strip. A file is added only if it is 8-bit indexed and
        /// its resolution code is 0. Rejected files are skipped, and one summary message is shown
        /// afterwards.
        /// </summary>
        private void LoadImages(string[] images)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new LoadImagesCallBack(LoadImages), new object[] { images });
                return;
            }

            // _loading is true for every image of a batch except the last. For three paths it is
            // cleared at index 1, so the third image loads with _loading false and SetImage may
            // refresh results. A single path never sets it here.
            if (images.Length > 1)
            {
                this._loading = true;

            }

            bool format = true;
            int resolution = (int)RESOLUTION.FULL;

            for (int i = 0; i < images.Length; i++)
            {
                // Reading all bytes into memory releases the file immediately, so the Image does
                // not keep the file open.
                Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(images[i])));

                resolution = CheckImageResolution(img);
                
                bool frmt = CheckImageFormat(img);

                if ((frmt) && (resolution == 0))
                {
                    this.filmStripContainer1.FilmStrip.LoadImage(img);
                }
                else if (!frmt)
                {
                    // Any file in the wrong format sets the flag, so one format warning covers the
                    // whole batch.
                    format = false;
                }

                if (i == (images.Length - 2))
                {
                    this._loading = false;
                }
            }


            if (!format)
            {
                this.DisplayMessage((int)Msg.SHORT_MESSAGE, this.workerWindow_message62);
            }


            // resolution is overwritten on each pass, so only the last file's resolution code
            // decides which warning is shown.
            switch (resolution)
            {
                case 0:
                    break;

                case 1:
                    this.DisplayMessage((int)Msg.SHORT_MESSAGE, this.workerWindow_message63);
                    break;
                case 2:
                    this.DisplayMessage((int)Msg.SHORT_MESSAGE, this.workerWindow_message64);
                    break;
                case 3:
                    this.DisplayMessage((int)Msg.SHORT_MESSAGE, this.workerWindow_message65);
                    break;
            }
        }

        /// <summary>
        /// Loads a bitmap from a file into an independent copy and returns false when an
        /// IOException occurs. Other exceptions are not caught here. On the first image, the loaded
        /// bitmap also sets the working resolution.
        /// </summary>
        private bool LoadBitmap(out Bitmap bmp, string fileName)
        {
            bmp = null;

            Bitmap fileBitmap = null;
            System.IO.Stream bmp_stream = null;

            try
            {
                // FileShare.ReadWrite lets the file be opened even while another writer has it
                // open. A 256-byte buffer and synchronous access are used.
                bmp_stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 256, false);

                fileBitmap = new Bitmap(bmp_stream);

                // The copy is taken before the source bitmap and its stream are released, so bmp
                // stays valid after both are closed.
                this.CopyBitmap(out bmp, fileBitmap);

               

                fileBitmap.Dispose();
                bmp_stream.Close();

                if (_firstImg)
                {
                    this.ManageResolution(bmp);
                }
            }
            catch (IOException e)
            {
                LogUtilities.PrintLogMessage(e);
                if (bmp_stream != null)
                {
                    bmp_stream.Close();
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies a bitmap's resolution on the UI thread. Bitmaps whose resolution cannot be
        /// determined leave the current settings unchanged.
        /// </summary>
        private void ManageResolution(Bitmap img)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ManageResolutionCallBack(ManageResolution), new object[] { img });
                return;
            }

            int imgResolution;

            imgResolution = getResolutionFromImage(img);
            if (imgResolution == -1)
            {
                return;
            }
            
            this.AdjustResolution(imgResolution);
        }

        //----------------------------------------------------------------------------
        private void AdjustResolution(int resolution)
        {
            // Sets the working frame size from a resolution code: FULL 640x480, HALF 320x240,
            // QUARTER 160x120. Any other code falls back to 640x480 but still stores the original
            // code in _currentResolution.
            this._currentResolution = resolution;

            switch (resolution)
            {
                case (int)RESOLUTION.FULL:
                    {
                        this._curWidth = 640;
                        this._curHeight = 480;

                        break;
                    }
                case (int)RESOLUTION.HALF:
                    {
                        this._curWidth = 320;
                        this._curHeight = 240;

                        break;
                    }
                case (int)RESOLUTION.QUARTER:
                    {
                        this._curWidth = 160;
                        this._curHeight = 120;

                        break;
                    }
                default:
                    {
                        this._curWidth = 640;
                        this._curHeight = 480;

                        break;
                    }
            }

            // Clearing _firstImg makes CheckImageResolution compare later images against this
            // resolution instead of adopting them.
            this._firstImg = false;

            this._imageFrame.FrameWidth = (uint)this._curWidth;
            this._imageFrame.FrameHeight = (uint)this._curHeight;
            // Frames use 1 byte per pixel, so the size is width times height. For HALF, 320 x 240
            // gives 76800.
            this._imageFrame.SizeImg = this._curWidth * this._curHeight;
            this._imageFrame.FrameBPP = 1;

            this._refImageFrame.FrameWidth = (uint)this._curWidth;
            this._refImageFrame.FrameHeight = (uint)this._curHeight;
            this._refImageFrame.SizeImg = this._imageFrame.SizeImg;
            this._refImageFrame.FrameBPP = 1;

            if (this._curInspection != null)
            {
                // The cmos parameters are read, changed and written back through the property, so
                // the loaded inspection records the new resolution. Convert.ToByte throws for
                // codes outside 0 to 255.
                InspCmosParams cmosParams = this._curInspection.InspectionCmosParams;

                cmosParams.FrameResolution = Convert.ToByte(this._currentResolution);

                this._curInspection.InspectionCmosParams = cmosParams;
            }

            this.AdjustZoomResolution();
        }

        /// <summary>
        /// The zoom factor is 640 divided by the current width: 1 for FULL, 2 for HALF, 4 for
        /// QUARTER, and 1 for unknown codes. It is passed with the current zoom value to the tool
        /// view.
        /// </summary>
        private void AdjustZoomResolution()
        {
            float imgScale;

            switch (this._currentResolution)
            {
                case (int)RESOLUTION.FULL:
                    {
                        imgScale = 1f;

                        break;
                    }
                case (int)RESOLUTION.HALF:
                    {
                        imgScale = 2f;

                        break;
                    }
                case (int)RESOLUTION.QUARTER:
                    {
                        imgScale = 4f;

                        break;
                    }
                default:
                    {
                        imgScale = 1f;

                        break;
                    }
            }

            this.toolContainer1.SetMaxDim(this._curWidth, this._curHeight);

            this.toolContainer1.zoomScaleWithDiffResolution(this._zoomValue, imgScale);
        }

        /// <summary>
        /// Creates a copy of a bitmap by encoding it as BMP into memory and decoding it again, so
        /// the copy does not depend on the source bitmap or its file. A null input gives a null
        /// output.
        /// </summary>
        private void CopyBitmap(out Bitmap bmpOut, Bitmap bmpIn)
        {

            if (bmpIn == null)
            {

                bmpOut = null;

                return;
            }

            System.IO.Stream stream = new System.IO.MemoryStream();

            if (stream != null)
            {

                bmpIn.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                // The stream is rewound because the Bitmap constructor reads from the current
                // position, which is at the end after Save.
                stream.Position = 0;

                // The memory stream is not closed here. A Bitmap built from a stream needs that
                // stream for its whole lifetime.
                bmpOut = new Bitmap(stream);

                return;
            }

            bmpOut = null;


        }

        /// <summary>
        /// Shows an image in the tool view and, outside live, saves it as the current image file
        /// and frame. While teaching it also makes the image the reference. A null image restores
        /// the start screen at 640x480.
        /// </summary>
        private void SetImage(Image image)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetImageCallBack(SetImage), new object[] { image });
                return;
            }

            this._curImage = image;

            if (image != null)
            {
                if (this.toolContainer1.BackgroundimageLayout != VisionToolLibrary5.VisualTool.VT.ImageLayout.None)
                {
                    this.toolContainer1.BackgroundimageLayout = VisionToolLibrary5.VisualTool.VT.ImageLayout.None;
                }

                // Images are normalised to 96 DPI. The cast means an image with any other DPI must
                // be a Bitmap.
                if ((image.HorizontalResolution != 96f) || (image.VerticalResolution != 96f))
                {
                    ((Bitmap)image).SetResolution(96f, 96f);
                }

                // The view gets its own clone, so later disposal or reuse of image does not affect
                // what is displayed.
                this.toolContainer1.BackgroundImage = (Image)image.Clone();

                this.AdjustZoomResolution();

                if (this._invisibleROI && (this._step != (int)STEP.PARAM_SETUP)) { this.SetROIVisible(true); }

                // During live, images are only displayed. Files and frames are written only in
                // other states.
                if (this._state != (int)STATE.LIVE)
                {
                    image.Save(_curImageName);
                    this._imageFrame = BitmapUtilities.FileBmpToFrame(_curImageName);
                    if (this.Teaching)
                    {
                        this.runPanel2.ReferenceImage = null;
                        this.diagnosticPanel.ReferenceImage = null;
                        // The previous reference bitmap is disposed before being replaced, and the
                        // panels drop their reference image first so they do not keep using the
                        // disposed one.
                        if (this._refImage != null) _refImage.Dispose();
                        image.Save(_curRefImageName);
                        // The reference frame's pixels are cloned from the current frame, so later
                        // changes to _imageFrame do not change the reference.
                        this._refImageFrame.FramePixel = (byte[])this._imageFrame.FramePixel.Clone();
                        Bitmap newRef = null;
                        LoadBitmap(out newRef, _curRefImageName);
                        _refImage = newRef;
                    }
                    // Results are refreshed only for a loaded inspection that has tools, outside
                    // parameter setup, when the image is not part of a batch, and while the
                    // simulator is connected.
                    if ((this._curInspection != null) && (this._step != (int)STEP.PARAM_SETUP) && (!this._loading) && (this._curInspection.InspectionToolsPool.Count != 0))
                    {
                        if (simCommManager.IsConnected)
                            UpdateInspectionResults();

                    }
                }
            }
            else
            {
                this.toolContainer1.BackgroundImage = (Image)BLayout.Properties.Resources.OBRAVIK_IMG_Startcreen_EVRAFEN_E_Universal.Clone();
                this.toolContainer1.BackgroundimageLayout = VisionToolLibrary5.VisualTool.VT.ImageLayout.None;
                this.toolContainer1.SetMaxDim(640, 480);
                this.toolContainer1.zoomScaleWithDiffResolution(this._zoomValue, 1f);

            }
        }



        //---------------------------------------------------------------------------------

        protected override void OnClosing(CancelEventArgs e)
        {
            // IsClosing is set first and cleared only if the user cancels. Closing asks for
            // confirmation only when an inspection with a reference image has not been saved to
            // the PC.
            IsClosing = true;
            if ((this._curInspection != null) && (this._refImage != null) && !this._savedOnPC)
            {

                this.questionWindow = new QuestionWindowVariableDim(this.culture, this);
                this.questionWindow.Message = this.questionWindow_message4;
                this.questionWindow.UserEvent += new QuestionWindowVariableDim.UserEventHandler(ManageRequestForSavingOnClosing);

                DialogResult dr = this.questionWindow.ShowDialog();

                if (dr == DialogResult.OK)
                {
                    this.closeForm1();
                    base.OnClosing(e);
                }
                else
                {
                    this.IsClosing = false;
                    // Setting Cancel keeps the form open. base.OnClosing is not called on this
                    // path.
                    e.Cancel = true;
                }

            }
            else
            {
                this.closeForm1();
                base.OnClosing(e);
            }




        }



        /// <summary>
        /// Shuts down in a fixed order: cancel diagnostics if live, stop live, mark the simulator
        /// connection as closing, disconnect sensor and simulator, save the configuration, kill the
        /// simulator, then delete the temp folders.
        /// </summary>
        private void closeForm1()
        {
            LogUtilities.PrintLogMessage("Start ON_CLOSING");
            if (this._state == (int)STATE.LIVE)
            {
                if (this.diagnosticWorker.IsBusy)
                {
                    LogUtilities.PrintLogMessage("Close Form1: diagnosticWorker is Busy. ");
                    this.diagnosticWorker.CancelAsync();
                }
                if (this.fastDiagnosticWorker.IsBusy)
                {
                    LogUtilities.PrintLogMessage("Close Form1: fastDiagnosticWorker is Busy. ");
                    this.fastDiagnosticWorker.CancelAsync();
                }            

                // When closing during live, both saved flags are set true.
                this._savedOnPC = true;
                this._savedOnSensor = true;


            }

            if (this.svsConnManager.IsConnected)
            {
                this.svsConnManager.StopAndKillLive();
            }


            // This flag must be set before the simulator connection is closed. Otherwise the
            // resulting simulator error would make SVSSimStatusChanged start the simulator again.
            this.ClosingConnectionWithSimulator = true;

            if (this.svsConnManager.IsConnected)
            {
                this.svsConnManager.DisconnectFromSVS();
            }


            if (this.simCommManager.IsConnected)
            {
                this.simCommManager.Disconnect();
            }


            this.WriteConfig();


            try
            {
                // Kill fails if the simulator was never started or has already exited. That
                // exception is caught and only logged, so closing continues.
                SVSsimulator.Kill();
            }
            catch (Exception error)
            {
                LogUtilities.PrintLogMessage("ERRORE IN CHIUSURA EMULATORE: ");
                LogUtilities.PrintLogMessage(error);
            }

            try
            {
                // Both temp folders are deleted recursively if they exist. Any failure is logged
                // and does not stop the close.
                if (System.IO.Directory.Exists(_tempFWPath))
                {
                    System.IO.Directory.Delete(_tempFWPath, true);
                }

                if (System.IO.Directory.Exists(_tempPath))
                {
                    System.IO.Directory.Delete(_tempPath, true);
                }


            }
            catch (Exception error)
            {
                LogUtilities.PrintLogMessage(error);
            }

            LogUtilities.PrintLogMessage("End ON_CLOSING");
            LogUtilities.PrintLogMessage("************* END SESSION ***********************");
            LogUtilities.PrintLogMessage();
        }

        /// <summary>
        /// Switches the steps panel between main and advanced mode, refreshing the active control
        /// panel, then sets the tool combo boxes from the loaded inspection.
        /// </summary>
        private void AdjustMenu()
        {
            switch (this._menuMode)
            {
                case (int)MENU.MAIN:
                    {
                        stepsPanel1.AdvancedMode = false;
                        if (this.splitter221.ControlPanel is ControlPanel)
                        {
                            this.AdjustControlPanel(this.splitter221.ControlPanel);
                        }
                        break;
                    }
                case (int)MENU.ADVANCED:
                    {
                        stepsPanel1.AdvancedMode = true;

                        if (this.splitter221.ControlPanel is ControlPanel)
                        {
                            this.AdjustControlPanel(this.splitter221.ControlPanel);
                        }

                        break;
                    }
            }


            if (this._curInspection != null)
            {
                // When the inspection has a locator, tool 0 supplies its type, and the locator box
                // is locked so that choice cannot be changed.
                if (this._curInspection.HasLocator)
                {
                    stepsPanel1.SetLocatorComboBoxIndex(((LogicalTool)this._curInspection.GetToolAt(0)).ToolType);
                    stepsPanel1.LocatorBoxEnabled = false;
                }


                // SetToolComboBoxIndex is called once per tool in pool order, index 0 included.
                for (int i = 0; i < (this._curInspection.InspectionToolsPool.Count); i++)
                {
                    stepsPanel1.SetToolComboBoxIndex(((LogicalTool)this._curInspection.GetToolAt(i)).ToolType);
                }

            }

        }


        /// <summary>
        /// Connects or disconnects depending on the menu text, compared without regard to case.
        /// When the discovery panel is shown, a connection window prefilled with the current IP is
        /// opened. Otherwise the online option is checked and its own handling takes over.
        /// </summary>
        private void connectToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (this.connectToolStripMenuItem.Text.ToUpper().Equals(this.connectMenuItem_connect.ToUpper()))
            {
                if ((this.splitter221.ControlPanel != null) && (this.splitter221.ControlPanel.Equals(this.discoveryPanel)))
                {
                    // An existing connection window is reused unless it has been disposed. The
                    // user event handler is attached only when a new window is created.
                    if ((connectionWindow == null) || (connectionWindow.IsDisposed))
                    {
                        this.connectionWindow = new ConnectWindow(this.culture, this);
                        this.connectionWindow.UserEvent += new ConnectWindow.UserEventHandler(connectionWindow_UserEvent);
                    }

                    this.connectionWindow.IPText = this._currentSVSIP;
                    this.connectionWindow.Visible = true;
                    // The toolbar stays disabled while the connection window is open. Re-enabling
                    // it is left to the window's event handling.
                    this.toolStrip1.Enabled = false;
                    this.connectionWindow.Show();

                }
                else 
                {
                    this.stepsPanel1.OnLineChecked = true;
                }
            }
            else
            {
                // Any text other than the connect label means a sensor is connected, so the click
                // disconnects.
                this.DisconnectFromSVS();
            }
        }

        private void findSVSToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this._chooseOnLineOption = false;
            this.stepsPanel1.OnLineChecked = true;
        }

        /// <summary>
        /// Returns true when a sensor is connected and an inspection is loaded. It returns true
        /// even when saving waits on the user's answer to a conversion prompt, and false in every
        /// other case.
        /// </summary>
        private bool SaveInspectionOnline()
        {
            if (this.svsConnManager.IsConnected)
            {
                if (this._live)
                {
                    this.StopLive();
                }

                stepsPanel1.TestButtonEnabled = true;
                stepsPanel1.SettingsButtonEnabled = true;

                if (this.RunEnabled())
                {
                    stepsPanel1.StartButtonEnabled = true;
                }

                if (this._curInspection != null)
                {
                    // If the inspection's version matches the sensor firmware, it is saved
                    // directly. Otherwise the user is asked to convert from the inspection's
                    // version to the bytestream version that matches the firmware.
                    if (this.CheckInspectionVersion())
                    {
                        this.DoSaveOnSvS();
                    }
                    else
                    {
                        string svsVersion = this._curInspection.InspectionVersion.ToString();
                        string newVersion = Versions.GetBytestreamVersionFromFwVersion(this._fwVersion);
                        this.AskForConversionBeforeSave(svsVersion, newVersion);

                    }

                    return true;

                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Serialises the current inspection for the sensor in the bytestream version that matches
        /// the firmware, and stores the result in stream.
        /// </summary>
        private void ManageSaveInspection()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ManageSaveInspectionCallBack(ManageSaveInspection));
                return;
            }


            int savedPreRunMode = this._curInspection.PreRunMode;
            // Prerun is turned off only while the stream is built, then the saved mode is
            // restored, so the stored stream has no prerun while the in-memory inspection keeps
            // its setting.
            this._curInspection.PreRunMode = (int)Inspection.PRERUN_MODE.NOPRERUN;

            stream = this._curInspection.GetSVSInspectionAsStream(Versions.GetBytestreamVersion(this._fwVersion));

            this._curInspection.PreRunMode = savedPreRunMode;


            this.UpdateInspectionResults();

            // In parameter setup the ROI is hidden again after results are refreshed.
            if (this._step == (int)STEP.PARAM_SETUP) { this.SetROIVisible(false); }
        }


        /// <summary>
        /// Handles the IP settings window. OK applies the new IP, mask and name either through
        /// commandWorker or, in discovery mode, through discoveryWorker. CLOSE cancels the command
        /// worker, and ROTATE shows a long message.
        /// </summary>
        private void ipWorkerWindow_UserEvent(object sender, UserEventArgs se)
        {
            switch (se._action)
            {
                case (int)UserEvents.OK:
                    {
                        newIP = this.ipWorkerWindow.IP;
                        newMask = this.ipWorkerWindow.Mask;
                        newName = this.ipWorkerWindow.SensorName;

                        if (!this._discovery)
                        {
                            // If commandWorker is already busy, the change is not queued. The user
                            // only gets a short message.
                            if (this.commandWorker.IsBusy)
                            {

                                this.DisplayMessage((int)Msg.SHORT_MESSAGE, this.workerWindow_message32);
                                LogUtilities.PrintLogMessage("Ip Worker Window User Event: commandWorker is Busy. ");
                            }
                            else
                            {
                                this.commandWorker.RunWorkerAsync((int)W_Commands.CHANGEIP);
                            }
                        }
                        else
                        {
                            if (!this.discoveryWorker.IsBusy)
                            {
                                // Only the first '&' field of the discovery data is kept and the
                                // rest is rebuilt. For "X&a&b" the new data is "X&" + IP + "&" +
                                // mask + "&SENSORNAME&" + name.
                                string[] values = this._currentDiscoveryData.Split('&');

                                this._currentDiscoveryData = values[0] + "&" + newIP + "&" + newMask + "&SENSORNAME&" + newName;

                                this._discoveryCommand = SVSDiscoveryManager.DISCOVERY_COMMANDS.CHANGEIPCONFIG;

                                // The discovery timer is set to 10000 ms and started before the
                                // worker runs, so it covers the whole change-IP request.
                                this.discoveryTimer.Interval = 10000;
                                this.discoveryTimer.Start();


                                this.discoveryWorker.RunWorkerAsync(this._currentDiscoveryData);
                            }
                            else
                            {
                                LogUtilities.PrintLogMessage("");
                            }
                        }

                        break;
                    }
                case (int)UserEvents.CLOSE:
                    {
                        this.commandWorker.CancelAsync();

                        break;
                    }
                case (int)UserEvents.ROTATE:
                    {
                        this.DisplayMessage((int)Msg.LONG_MESSAGE, ((string)se._value) + this.workerWindow_message69, false);

                        break;
                    }
            }

        }


        /// <summary>
        /// Handles the no-sensor-found window. RETRY hides it and tries to connect again with the
        /// IP and mask entered there. CLOSE enables both mode options and selects offline.
        /// </summary>
        private void noSensorFoundWindow_UserEvent(object sender, UserEventArgs se)
        {
            switch (se._action)
            {
                case (int)UserEvents.RETRY:
                    {
                        this.noSensorFoundWindow.Visible = false;
                        this._currentSVSMask = this.noSensorFoundWindow.Mask;

                        this.ConnectToSVS(this.noSensorFoundWindow.IP);
                        break;
                    }
                case (int)UserEvents.CLOSE:
                    {
                        stepsPanel1.OffLineEnabled = true;
                        stepsPanel1.OnLineEnabled = true;
                        stepsPanel1.OffLineChecked = true;
                        stepsPanel1.OnLineChecked = false;
                        break;
                    }

            }
        }

        /// <summary>
        /// These delegates match the methods above that call Invoke, so each can re-run itself on
        /// the UI thread when called from a worker or event thread.
        /// </summary>
        public delegate void UpdateAfterCrashCallBack();

        public delegate void UpdateStatuscallBack(ToolStripStatusLabel label, string statusMessage);

        public delegate void SetCursorCallBack(Cursor cursor);

        public delegate void LoadImagesCallBack(string[] images);

        public delegate void ManageResolutionCallBack(Bitmap img);

        public delegate void SetImageCallBack(Image image);

        public delegate void ManageSaveInspectionCallBack();
    }
}
