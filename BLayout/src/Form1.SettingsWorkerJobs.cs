/*
 * Runs the sensor-settings jobs on a BackgroundWorker, and also holds the form's zoom, film-strip
 * and backup-and-restore helpers. settingsWorker_DoWork reads a PelraLor.WorkRequested value from
 * the worker argument and records it in settingsWorkerWork. It then sends the matching commands
 * through svsConnManager and leaves a code in e.Result: for boolean jobs 1 means success, while
 * the firmware, serial and all-parameters jobs use 0 for success and other numbers for the failing
 * step. The firmware update path first calls BackupSensorMemory, which dumps used slots into a
 * timestamped folder and points _restoreDir at it for RestoreSensorMemory to read. The
 * two-argument RestoreInspection rebuilds _tempInspection through the UI-thread wrappers
 * LoadSVSInspectionFromXmlDocument and GetSVSInspectionAsStream.
 */
namespace BLayout
{
    using ICSharpCode.SharpZipLib.Zip;
    using InspManagerDLL;
    using VisionToolLibrary5;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using VisionToolLibrary5.Utils;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs one job per call on the worker thread. The flags cleared first describe only this
        /// run, so any value set below comes from this job. A WorkRequested value with no case does
        /// no sensor work and leaves e.Result null.
        /// </summary>
        private void settingsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            this._autoReboot = false;
            this.performedOperation = true;
            this.eraseInspectionPerformed = false;
            BackgroundWorker worker = sender as BackgroundWorker;
            // The cast unboxes e.Argument, so the caller must pass a WorkRequested value; anything
            // else throws here before any command is sent.
            PelraLor.WorkRequested argument = (PelraLor.WorkRequested)e.Argument;
            // Buttons are disabled before the first command; nothing in this method turns them
            // back on.
            this.sensorSettingsWindow.SetButtonsEnabled(false);
            switch (argument)
            {
                case PelraLor.WorkRequested.Running:
                    // Most jobs reset the window's progress to 0 with their own ProgressType;
                    // SerialParam and SaveStringsParam do not.
                    this.sensorSettingsWindow.UpdateProgress(0, PelraLor.SensorSettingsWindow.ProgressType.Settings);
                    this.settingsWorkerWork = PelraLor.WorkRequested.Running;
                    // A _dhcpStatus of 0 takes the static-address path: DHCP is switched off
                    // (skipped when FW_114 is set, which leaves dhcpOffOk true), then the new IP
                    // and mask are written.
                    if (this._dhcpStatus == 0)
                    {
                        bool dhcpOffOk = true;
                        if (!this.FW_114)
                        {
                            dhcpOffOk = this.svsConnManager.SetDHCPStatus("OFF", worker);
                        }
                        bool ipSetOk = this.svsConnManager.SetIPAddress(this.newIP, this.newMask, worker);
                        bool nameSetOk = true;
                        // The name command is sent only when the name differs from
                        // _currentSVSName, so an unchanged name counts as success.
                        if (!this.newName.Equals(this._currentSVSName))
                        {
                            nameSetOk = this.svsConnManager.SetSensorName(this.newName);
                        }
                        // Convert.ToInt32 of the combined flag gives 1 only when every step
                        // succeeded; a failed SetIPAddress, for example, yields 0 even if the DHCP
                        // and name commands worked.
                        e.Result = Convert.ToInt32(dhcpOffOk && ipSetOk && nameSetOk);
                    }
                    else
                    {
                        // Any non-zero _dhcpStatus turns DHCP on and sends no IP or mask, since
                        // DHCP then assigns the address.
                        bool dhcpOnOk = this.svsConnManager.SetDHCPStatus("ON", worker);
                        bool nameSetOk = true;
                        if (!this.newName.Equals(this._currentSVSName))
                        {
                            nameSetOk = this.svsConnManager.SetSensorName(this.newName);
                        }
                        e.Result = Convert.ToInt32(dhcpOnOk && nameSetOk);
                    }
                    // The reboot is attempted whatever e.Result holds, but only on FW_140 firmware
                    // that is not RESCUE_FW; short-circuiting means Reboot is not even called
                    // otherwise, and _autoReboot is set only when it returned true.
                    if ((this.FW_140 && !this.RESCUE_FW) && this.svsConnManager.Reboot())
                    {
                        this._autoReboot = true;
                    }
                    break;

                case PelraLor.WorkRequested.DownloadInspection:
                    this.sensorSettingsWindow.UpdateProgress(0, PelraLor.SensorSettingsWindow.ProgressType.Download);
                    this.settingsWorkerWork = PelraLor.WorkRequested.DownloadInspection;
                    // Makes _savingSlot the sensor's current script; the result is 1 on success.
                    e.Result = Convert.ToInt32(this.svsConnManager.SetCurrentScriptID(this._savingSlot, worker));
                    break;

                case PelraLor.WorkRequested.Delete1Slot:
                    this.sensorSettingsWindow.UpdateProgress(0, PelraLor.SensorSettingsWindow.ProgressType.Download);
                    this.settingsWorkerWork = PelraLor.WorkRequested.Delete1Slot;
                    // Passes 0 and _deletingSlot as DeleteSlot's first two arguments, whereas the
                    // erase job and the firmware routines pass 1 and 0.
                    e.Result = Convert.ToInt32(this.svsConnManager.DeleteSlot(0, this._deletingSlot, worker));
                    break;

                case PelraLor.WorkRequested.EraseInspectionMemory:
                    this.sensorSettingsWindow.UpdateProgress(0, PelraLor.SensorSettingsWindow.ProgressType.Download);
                    this.settingsWorkerWork = PelraLor.WorkRequested.EraseInspectionMemory;
                    e.Result = Convert.ToInt32(this.svsConnManager.DeleteSlot(1, 0, worker));
                    break;

                case PelraLor.WorkRequested.UploadInspection:
                    this.sensorSettingsWindow.UpdateProgress(0, PelraLor.SensorSettingsWindow.ProgressType.Download);
                    this.settingsWorkerWork = PelraLor.WorkRequested.UploadInspection;
                    // ManageSaveInspection runs before this.stream and _refImageFrame.FramePixel
                    // are sent, so the save uses whatever they hold once it returns.
                    this.ManageSaveInspection();
                    bool inspectionSaved = false;
                    bool madeCurrent = false;
                    inspectionSaved = this.svsConnManager.SaveInspection(this._savingSlot, this.stream, worker, this._refImageFrame.FramePixel);
                    // SetCurrentScriptID is called even if the save failed; _curSVSInspId follows
                    // the sensor only when the switch succeeded, and the result is 1 only when
                    // both steps did.
                    madeCurrent = this.svsConnManager.SetCurrentScriptID(this._savingSlot);
                    if (madeCurrent)
                    {
                        this._curSVSInspId = this._savingSlot;
                    }
                    e.Result = Convert.ToInt32(inspectionSaved && madeCurrent);
                    break;

                case PelraLor.WorkRequested.FirmwareUpdate:
                {
                    // _2reboot is set only when moving from old firmware to a new or special
                    // version, as Versions judges them; any other pair clears it.
                    if (Versions.IsOldFirmware(this._fwVersion) && (Versions.IsNewFirmware(this.sensorSettingsWindow.NEW_FW) || Versions.IsSpecialVersion(this.sensorSettingsWindow.NEW_FW)))
                    {
                        this._2reboot = true;
                    }
                    else
                    {
                        this._2reboot = false;
                    }
                    this.sensorSettingsWindow.UpdateProgress(0, PelraLor.SensorSettingsWindow.ProgressType.General);
                    this.settingsWorkerWork = PelraLor.WorkRequested.FirmwareUpdate;
                    // In this job 0 means success, and every later stage checks for 0 before it
                    // runs, so the first non-zero code skips all remaining steps.
                    int resultCode = 0;
                    this.workerWindowMessage = this.settingsLabel_message8;
                    this.sensorSettingsWindow.SetUpdateFWLabel(this.workerWindowMessage);
                    // updateRoutine selects the preparation and follow-up steps from the new and
                    // current versions: 0 and 4 need none, 1, 2, 3 and 5 erase inspection memory
                    // first, 2 and 3 also flash rescue firmware, and any other value fails with 2.
                    int updateRoutine = Versions.CalculateFirmwareUpdateRoutine(this.sensorSettingsWindow.NEW_FW, this._fwVersion);
                    try
                    {
                        // workerWindowMessage acts as a running log in the update window: each
                        // finished step appends "OK\n" and the next step's label, and the whole
                        // text is pushed again.
                        this.workerWindowMessage = "\n" + this.settingsLabel_message3;
                        this.sensorSettingsWindow.SetUpdateFWLabel(this.workerWindowMessage);
                        // The backup always runs first. Its codes (1 not connected, 2 unknown
                        // inspection version, 3 dump failure, 4 exception) pass straight into
                        // e.Result, so a 2 can come from the backup as well as from an unknown
                        // routine.
                        resultCode = this.BackupSensorMemory(worker);
                        if (resultCode == 0)
                        {
                            switch (updateRoutine)
                            {
                                case 0:
                                case 4:
                                    break;

                                // Routine 1 only erases inspection memory before flashing; after a
                                // successful flash it writes the rescue inspection back further
                                // down.
                                case 1:
                                    this.workerWindowMessage = this.workerWindowMessage + "OK\n" + this.settingsLabel_message8;
                                    this.sensorSettingsWindow.SetUpdateFWLabel(this.workerWindowMessage);
                                    if (this.svsConnManager.DeleteSlot(1, 0, worker))
                                    {
                                        resultCode = 0;
                                    }
                                    else
                                    {
                                        // 4 marks a failed delete or erase in every routine.
                                        resultCode = 4;
                                    }
                                    break;

                                // Routine 2 runs the full sequence: erase inspection memory, erase
                                // memory slots, then flash rescue firmware before the main image.
                                case 2:
                                    this.workerWindowMessage = this.workerWindowMessage + "OK\n" + this.settingsLabel_message8;
                                    this.sensorSettingsWindow.SetUpdateFWLabel(this.workerWindowMessage);
                                    if (this.svsConnManager.DeleteSlot(1, 0, worker))
                                    {
                                        resultCode = 0;
                                    }
                                    else
                                    {
                                        resultCode = 4;
                                    }
                                    if (resultCode == 0)
                                    {
                                        if (this.svsConnManager.EraseMemorySlots(worker))
                                        {
                                            resultCode = 0;
                                        }
                                        else
                                        {
                                            resultCode = 4;
                                        }
                                    }
                                    if (resultCode == 0)
                                    {
                                        this.workerWindowMessage = this.workerWindowMessage + "OK\n" + this.workerWindow_message21b;
                                        this.sensorSettingsWindow.SetUpdateFWLabel(this.workerWindowMessage);
                                        string rescueFirmwareFile = this.sensorSettingsWindow.RescueFirmwareFile;
                                        // An empty rescue file path gives -2 without contacting
                                        // the sensor, which also means the main firmware is never
                                        // flashed.
                                        if (rescueFirmwareFile.Equals(string.Empty))
                                        {
                                            resultCode = -2;
                                        }
                                        else
                                        {
                                            // UpdateRescueFirmware also receives e; its returned
                                            // code becomes resultCode, so any non-zero value stops
                                            // the main flash.
                                            resultCode = this.UpdateRescueFirmware(rescueFirmwareFile, worker, e);
                                        }
                                    }
                                    break;

                                // Routine 3 follows routine 2 but skips EraseMemorySlots, and it
                                // sets no erase flag afterwards.
                                case 3:
                                    this.workerWindowMessage = this.workerWindowMessage + "OK\n" + this.settingsLabel_message8;
                                    this.sensorSettingsWindow.SetUpdateFWLabel(this.workerWindowMessage);
                                    if (this.svsConnManager.DeleteSlot(1, 0, worker))
                                    {
                                        resultCode = 0;
                                    }
                                    else
                                    {
                                        resultCode = 4;
                                    }
                                    if (resultCode == 0)
                                    {
                                        this.workerWindowMessage = this.workerWindowMessage + "OK\n" + this.workerWindow_message21b;
                                        this.sensorSettingsWindow.SetUpdateFWLabel(this.workerWindowMessage);
                                        string rescueFile = this.sensorSettingsWindow.RescueFirmwareFile;
                                        if (rescueFile.Equals(string.Empty))
                                        {
                                            resultCode = -2;
                                        }
                                        else
                                        {
                                            resultCode = this.UpdateRescueFirmware(rescueFile, worker, e);
                                        }
                                    }
                                    break;

                                // Routine 5 erases inspection memory and memory slots but flashes
                                // no rescue firmware; EraseMemorySlots runs only after a
                                // successful delete.
                                case 5:
                                    this.workerWindowMessage = this.workerWindowMessage + "OK\n" + this.settingsLabel_message8;
                                    this.sensorSettingsWindow.SetUpdateFWLabel(this.workerWindowMessage);
                                    if (this.svsConnManager.DeleteSlot(1, 0, worker))
                                    {
                                        if (this.svsConnManager.EraseMemorySlots(worker))
                                        {
                                            resultCode = 0;
                                        }
                                        else
                                        {
                                            resultCode = 4;
                                        }
                                    }
                                    else
                                    {
                                        resultCode = 4;
                                    }
                                    break;

                                // An unknown routine number stops with 2 before anything on the
                                // sensor is erased.
                                default:
                                    resultCode = 2;
                                    break;
                            }
                        }
                        // Reached once backup and preparation have succeeded; routines 0 and 4
                        // come here straight from the backup.
                        if (resultCode == 0)
                        {
                            this.workerWindowMessage = this.workerWindowMessage + "OK\n" + this.workerWindow_message21;
                            this.sensorSettingsWindow.SetUpdateFWLabel(this.workerWindowMessage);
                            string firmwareFile = this.sensorSettingsWindow.FirmwareFile;
                            // The main image comes from sensorSettingsWindow.FirmwareFile; its
                            // code replaces resultCode, and the follow-up steps run only when it
                            // is 0.
                            resultCode = this.UpdateFirmware(firmwareFile, worker, e);
                            if (resultCode == 0)
                            {
                                switch (updateRoutine)
                                {
                                    case 1:
                                        this.workerWindowMessage = this.workerWindowMessage + "OK\n" + this.settingsLabel_message9;
                                        this.sensorSettingsWindow.SetUpdateFWLabel(this.workerWindowMessage);
                                        SVSInspection inspection = new SVSInspection();
                                        // Routine 1 restores _rescueInsp, passing the bytestream
                                        // version that matches NEW_FW; a return of 1 maps to 6, a
                                        // return of 2 maps to 7, and any other value keeps 0.
                                        switch (this.RestoreInspection(ref inspection, _rescueInsp, Versions.GetBytestreamVersionFromFwVersion(this.sensorSettingsWindow.NEW_FW), worker))
                                        {
                                            case 1:
                                                resultCode = 6;
                                                break;

                                            case 2:
                                                resultCode = 7;
                                                break;
                                        }
                                        // eraseInspectionPerformed is set for routines 1, 2 and 5
                                        // once the flash succeeds, even if the restore in routine
                                        // 1 failed; routines 0, 3 and 4 leave it false.
                                        this.eraseInspectionPerformed = true;
                                        break;

                                    case 2:
                                        this.eraseInspectionPerformed = true;
                                        break;

                                    case 5:
                                        this.eraseInspectionPerformed = true;
                                        break;
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        LogUtilities.PrintLogMessage(exception);
                        // Any exception during backup, preparation or flashing is logged and
                        // reported as 8, replacing whatever code had been reached.
                        resultCode = 8;
                    }
                    e.Result = resultCode;
                    break;
                }
                case PelraLor.WorkRequested.LoadInspection:
                {
                    this.sensorSettingsWindow.UpdateProgress(0, PelraLor.SensorSettingsWindow.ProgressType.Download);
                    this.settingsWorkerWork = PelraLor.WorkRequested.LoadInspection;
                    worker.ReportProgress(10);
                    int result = 1;
                    this._loadResult = null;
                    // On a failed load the job returns at once with 0, and the image phase does
                    // not run.
                    if (!this.svsConnManager.LoadInspection(out this._loadResult, this._savingSlot, worker))
                    {
                        result = 0;
                        e.Result = 0;
                        return;
                    }
                    worker.ReportProgress(100);
                    // Images are fetched only when _imagesToLoad is non-zero; progress drops back
                    // to 10 for this phase.
                    if (this._imagesToLoad != 0)
                    {
                        worker.ReportProgress(10);
                        int inspStrLen = 0;
                        int inspIdx = 8;
                        // The int stored at byte offset 8, plus 8, is taken as the size of the
                        // non-image part, and the rest of the buffer counts as image bytes. For
                        // example, a stored 1000 in a 77808-byte buffer gives inspStrLen 1008 and
                        // 76800 image bytes.
                        ByteStreamUtilities.ReadInt32LI(ref inspStrLen, ref this._loadResult, ref inspIdx);
                        inspStrLen += 8;
                        int imageByteCount = this._loadResult.Length - inspStrLen;
                        int index = 0;
                        // The image byte count picks the resolution: 76800 (320x240 at one byte
                        // per pixel, as RestoreInspection also assumes) is MED_RES, 19200
                        // (160x120) is LOW_RES, and any other size falls back to HIGH_RES.
                        switch (imageByteCount)
                        {
                            case 76800:
                                index = Constants.MED_RES;
                                break;

                            case 19200:
                                index = Constants.LOW_RES;
                                break;

                            default:
                                index = Constants.HIGH_RES;
                                break;
                        }
                        this.AdjustResolution(index);
                        // The frame buffer is sized to the measured image bytes, and LoadImages
                        // refills it for each image in turn.
                        this._imageFrame.FramePixel = new byte[imageByteCount];
                        this._loading = true;
                        // Each image is pulled from the sensor, written to image{i}.bmp under
                        // _downLoadImagesDir, read back as a Bitmap and added to the film strip; a
                        // failure at any of these steps ends the job with 0.
                        for (int i = 0; i < this._imagesToLoad; i++)
                        {
                            if (!this.svsConnManager.LoadImages(ref this._imageFrame, i, worker))
                            {
                                result = 0;
                                e.Result = 0;
                                return;
                            }
                            string bitmapFile = _downLoadImagesDir + @"/image" + i + ".bmp";
                            // FrameToBmpFile returning 1 counts as a failure.
                            if (BitmapUtilities.FrameToBmpFile(this._imageFrame, bitmapFile) == 1)
                            {
                                result = 0;
                                e.Result = 0;
                                return;
                            }
                            Bitmap tempBitmap = null;
                            this.LoadBitmap(out tempBitmap, bitmapFile);
                            this.filmStripContainer1.FilmStrip.LoadImage(tempBitmap);
                            // Progress rises by 10 per image starting at 10, so three images
                            // report 10, 20 and 30.
                            worker.ReportProgress(10 + (i * 10));
                        }
                        this._loading = false;
                        worker.ReportProgress(90);
                    }
                    // result is still 1 here, because every failure path returned early.
                    e.Result = result;
                    worker.ReportProgress(100);
                    break;
                }
                case PelraLor.WorkRequested.SaveParameters:
                {
                    this.sensorSettingsWindow.UpdateProgress(0, PelraLor.SensorSettingsWindow.ProgressType.ProcessSetup);
                    this.settingsWorkerWork = PelraLor.WorkRequested.SaveParameters;
                    // Both setters run even if the first one fails; the result is 1 only when both
                    // succeed.
                    bool pulsesSet = this.svsConnManager.SetDigitalIOPulses(this._digIODuration, worker);
                    bool selModeSet = this.svsConnManager.SetInspSelMode(this._inspSelProt, worker);
                    e.Result = Convert.ToInt32(pulsesSet && selModeSet);
                    break;
                }
                case PelraLor.WorkRequested.SavingDigitalIOAndClock:
                {
                    this.sensorSettingsWindow.UpdateProgress(0, PelraLor.SensorSettingsWindow.ProgressType.ProcessSetup);
                    this.settingsWorkerWork = PelraLor.WorkRequested.SavingDigitalIOAndClock;
                    worker.ReportProgress(10);
                    // This job writes only the clock mode; the result is 1 on success.
                    bool clockSet = this.svsConnManager.SetClockMode(this._clockMode);
                    worker.ReportProgress(70);
                    e.Result = Convert.ToInt32(clockSet);
                    // The 100 ms pause falls between the clock write and the reboot request, and
                    // on FW_140 the reboot is requested whatever the result.
                    Thread.Sleep(100);
                    if ((this.FW_140 && this.svsConnManager.Reboot()))
                    {
                        this._autoReboot = true;
                    }
                    worker.ReportProgress(80);
                    break;
                }
                case PelraLor.WorkRequested.SavingParametersAll:
                {
                    this.sensorSettingsWindow.UpdateProgress(0, PelraLor.SensorSettingsWindow.ProgressType.ProcessSetup);
                    this.settingsWorkerWork = PelraLor.WorkRequested.SavingParametersAll;
                    bool pulsesSet = this.svsConnManager.SetDigitalIOPulses(this._digIODuration, worker);
                    worker.ReportProgress(20);
                    bool selModeSet = this.svsConnManager.SetInspSelMode(this._inspSelProt, worker);
                    worker.ReportProgress(40);
                    bool clockSet = this.svsConnManager.SetClockMode(this._clockMode);
                    worker.ReportProgress(60);
                    // 0 means all three writes succeeded, 1 that the clock succeeded but pulses or
                    // selection mode failed, 2 that the clock failed while both others succeeded,
                    // and 3 that the clock and at least one other failed. For example, pulses
                    // true, selection false and clock false gives 3.
                    if (((pulsesSet && selModeSet) && clockSet))
                    {
                        e.Result = 0;
                    }
                    else if (clockSet)
                    {
                        e.Result = 1;
                    }
                    else if ((pulsesSet && selModeSet))
                    {
                        e.Result = 2;
                    }
                    else
                    {
                        e.Result = 3;
                    }
                    // Waits one second (1000 ms) after the writes before asking for a reboot.
                    Thread.Sleep(1000);
                    if ((this.FW_140 && this.svsConnManager.Reboot()))
                    {
                        this._autoReboot = true;
                    }
                    worker.ReportProgress(80);
                    break;
                }
                case PelraLor.WorkRequested.RescueFirmware:
                {
                    this.sensorSettingsWindow.UpdateProgress(0, PelraLor.SensorSettingsWindow.ProgressType.General);
                    this.settingsWorkerWork = PelraLor.WorkRequested.RescueFirmware;
                    // No backup or erase runs before this rescue flash; the label only records the
                    // two messages.
                    this.workerWindowMessage = this.settingsLabel_message3;
                    this.sensorSettingsWindow.SetUpdateFWLabel(this.workerWindowMessage);
                    this.workerWindowMessage = this.workerWindowMessage + "OK\n" + this.workerWindow_message21;
                    this.sensorSettingsWindow.SetUpdateFWLabel(this.workerWindowMessage);
                    string rescueFirmwareFile = this.sensorSettingsWindow.RescueFirmwareFile;
                    // e.Result is the code from UpdateRescueFirmware, and on FW_140 a reboot is
                    // still requested whatever that code is.
                    e.Result = this.UpdateRescueFirmware(rescueFirmwareFile, worker, e);
                    if ((this.FW_140 && this.svsConnManager.Reboot()))
                    {
                        this._autoReboot = true;
                    }
                    break;
                }
                case PelraLor.WorkRequested.BootFirmware:
                {
                    this.sensorSettingsWindow.UpdateProgress(0, PelraLor.SensorSettingsWindow.ProgressType.General);
                    this.settingsWorkerWork = PelraLor.WorkRequested.BootFirmware;
                    this.workerWindowMessage = this.settingsLabel_message3;
                    this.sensorSettingsWindow.SetUpdateFWLabel(this.workerWindowMessage);
                    this.workerWindowMessage = this.workerWindowMessage + "OK\n" + this.workerWindow_message21;
                    this.sensorSettingsWindow.SetUpdateFWLabel(this.workerWindowMessage);
                    string bootFirmwareFile = this.sensorSettingsWindow.BootFirmwareFile;
                    // Same pattern as the rescue job, using BootFirmwareFile and
                    // UpdateBootFirmware.
                    e.Result = this.UpdateBootFirmware(bootFirmwareFile, worker, e);
                    if ((this.FW_140 && this.svsConnManager.Reboot()))
                    {
                        this._autoReboot = true;
                    }
                    break;
                }
                case PelraLor.WorkRequested.SerialParam:
                {
                    this.settingsWorkerWork = PelraLor.WorkRequested.SerialParam;
                    // Every setter runs regardless, and errorCode keeps the code of the last one
                    // that failed; if baud rate and parity both fail, the result is 3.
                    int errorCode = 0;
                    worker.ReportProgress(10);
                    if (!this.svsConnManager.SetBaudRate(this._serialPar.BaudRate))
                    {
                        errorCode = 1;
                    }
                    worker.ReportProgress(20);
                    if (!this.svsConnManager.SetDataBits(this._serialPar.DataBits))
                    {
                        errorCode = 2;
                    }
                    worker.ReportProgress(30);
                    if (!this.svsConnManager.SetParity(ParamsTable.GetParityAsString(Convert.ToByte(this._serialPar.ParityType))))
                    {
                        errorCode = 3;
                    }
                    worker.ReportProgress(40);
                    if (!this.svsConnManager.SetStopBits(this._serialPar.StopBits))
                    {
                        errorCode = 4;
                    }
                    worker.ReportProgress(50);
                    // The communication setting is sent only on FW_140 firmware and only when
                    // Communication is not 2.
                    if ((this._serialPar.Communication != 2) && this.FW_140)
                    {
                        if (!this.svsConnManager.SetSerialCommunication(this._serialPar.Communication))
                        {
                            errorCode = 5;
                        }
                    }
                    worker.ReportProgress(60);
                    // Empty trigger and terminator strings are not sent, but the header string is
                    // sent even when it is empty.
                    if ((this._triggerString.Length > 0) && !this.svsConnManager.SetTriggerString(this._triggerString))
                    {
                        errorCode = 11;
                    }
                    worker.ReportProgress(70);
                    if (!this.svsConnManager.SetStartString(this._headerString))
                    {
                        errorCode = 12;
                    }
                    worker.ReportProgress(80);
                    if ((this._terminatorString.Length > 0) && !this.svsConnManager.SetStopString(this._terminatorString))
                    {
                        errorCode = 13;
                    }
                    worker.ReportProgress(90);
                    e.Result = errorCode;
                    worker.ReportProgress(100);
                    break;
                }
                case PelraLor.WorkRequested.SaveStringsParam:
                {
                    this.settingsWorkerWork = PelraLor.WorkRequested.SaveStringsParam;
                    int errorCode = 0;
                    worker.ReportProgress(5);
                    // Only the trigger string is saved; when it is empty nothing is sent and the
                    // result stays 0.
                    if ((this._triggerString.Length > 0) && !this.svsConnManager.SetTriggerString(this._triggerString))
                    {
                        errorCode = 1;
                    }
                    worker.ReportProgress(50);
                    e.Result = errorCode;
                    worker.ReportProgress(100);
                    break;
                }
            }
            // Cancellation is checked only after the job has finished; setting e.Cancel makes
            // RunWorkerCompleted report Cancelled, and reading its Result then throws.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Both save menu entries go through the same SaveInspectionOnline call.
        /// </summary>
        private void saveOnSVSSensorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SaveInspectionOnline();
        }

        private void saveOnSVSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SaveInspectionOnline();
        }

        private void zoomOutToolStripButton_Click(object sender, EventArgs e)
        {
            // Zooms out one step of 1.5 while _zoomCounter is above 0, so 2.25 becomes 1.5.
            // multiRes follows the current resolution: FULL 1, HALF 2, QUARTER 4, and any other
            // value keeps 1.
            if (this._zoomCounter > 0)
            {
                this._zoomValue /= 1.5f;
                float multiRes = 1f;
                switch (this._currentResolution)
                {
                    case (int)RESOLUTION.FULL:
                        multiRes = 1f;
                        break;

                    case (int)RESOLUTION.HALF:
                        multiRes = 2f;
                        break;

                    case (int)RESOLUTION.QUARTER:
                        multiRes = 4f;
                        break;
                }
                this.toolContainer1.zoomScaleWithDiffResolution(this._zoomValue, multiRes);
                this._zoomCounter--;
                this.zoomOutToolStripButton.Enabled = true;
                this.zoomInToolStripButton.Enabled = true;
            }
            // Disabling the button at 0 keeps the counter from going below the lower bound.
            if (this._zoomCounter == 0)
            {
                this.zoomOutToolStripButton.Enabled = false;
            }
        }

        private void zoomInToolStripButton_Click(object sender, EventArgs e)
        {
            // Zooming in is capped at five steps; five clicks from counter 0 multiply _zoomValue
            // by 1.5^5, about 7.59.
            if (this._zoomCounter < 5)
            {
                this._zoomValue *= 1.5f;
                float multiRes = 1f;
                switch (this._currentResolution)
                {
                    case (int)RESOLUTION.FULL:
                        multiRes = 1f;
                        break;

                    case (int)RESOLUTION.HALF:
                        multiRes = 2f;
                        break;

                    case (int)RESOLUTION.QUARTER:
                        multiRes = 4f;
                        break;
                }
                this.toolContainer1.zoomScaleWithDiffResolution(this._zoomValue, multiRes);
                this._zoomCounter++;
                this.zoomInToolStripButton.Enabled = true;
                this.zoomOutToolStripButton.Enabled = true;
            }
            // At the upper bound of 5 only zoom-in is disabled; zoom-out stays enabled.
            if (this._zoomCounter == 5)
            {
                this.zoomInToolStripButton.Enabled = false;
            }
        }

        private void FSUpToolStripButton_Click(object sender, EventArgs e)
        {
            this.filmStripContainer1.FilmStrip.ShiftBackward(1);
        }

        private void FSDownToolStripButton_Click(object sender, EventArgs e)
        {
            this.filmStripContainer1.FilmStrip.ShiftForeward(1);
        }

        /// <summary>
        /// Writes each file in _restoreDir back to the sensor through the two-argument
        /// RestoreInspection. Returns -2 when the folder is missing, -3 if any file failed (the
        /// others are still tried) and 0 otherwise; progress ends at 100 either way.
        /// </summary>
        private int RestoreSensorMemory(BackgroundWorker bw)
        {
            int result = -1;
            DirectoryInfo info = new DirectoryInfo(_restoreDir);
            if (info.Exists)
            {
                bw.ReportProgress(0);
                int slot = 0;
                bw.ReportProgress(20);
                int progress = 20;
                result = 0;
                foreach (FileInfo file in info.GetFiles())
                {
                    // A name such as SLOT_3.bvs3 splits on '_' and '.' into three parts, giving
                    // slot 3, which matches the names BackupSensorMemory writes. Any other name
                    // uses the previous slot plus one, counting from 0, so an unmatched first file
                    // goes to slot 1.
                    string[] nameParts = file.Name.Split(new char[] { '_', '.' });
                    if (nameParts.Length == 3)
                    {
                        slot = Convert.ToInt32(nameParts[1]);
                    }
                    else
                    {
                        slot++;
                    }
                    if (!this.RestoreInspection(slot, info.FullName + "\\" + file.Name))
                    {
                        result = -3;
                    }
                    progress += info.GetFiles().Length / 60;
                    bw.ReportProgress(progress);
                }
            }
            else
            {
                result = -2;
            }
            bw.ReportProgress(100);
            return result;
        }

        /// <summary>
        /// Reads the zip archive at inspectionPath, rebuilds a fresh _tempInspection from its XML
        /// entries and reference image, then saves the result into slot on the sensor. Returns
        /// false when the save fails or anything throws.
        /// </summary>
        private bool RestoreInspection(int slot, string inspectionPath)
        {
            bool saved = true;
            ZipInputStream zipStream = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities.
                doc.XmlResolver = null;
                BitmapUtilities.SVSFrame imageFrame = new BitmapUtilities.SVSFrame();
                this._tempInspection = new SVSInspection();
                zipStream = new ZipInputStream(File.OpenRead(inspectionPath));
                for (ZipEntry entry = zipStream.GetNextEntry(); entry != null; entry = zipStream.GetNextEntry())
                {
                    string[] nameParts = entry.Name.Split(new char[] { '.' });
                    string fileName = Path.GetFileName(entry.Name);
                    // The extension check uses the last dot-separated part; an entry whose
                    // file-name part is empty is skipped.
                    if (nameParts[nameParts.Length - 1].Equals("xml"))
                    {
                        if (fileName != string.Empty)
                        {
                            doc.Load(zipStream);
                            this.LoadSVSInspectionFromXmlDocument(ref doc);
                        }
                    }
                    else if (nameParts[0].Equals("RefImage"))
                    {
                        // An entry whose name starts with "RefImage" is decoded, saved to
                        // _tempImgPath and read back with FileBmpToFrame; the frame returned there
                        // is the one sent below.
                        Image image = Image.FromStream(zipStream);
                        GC.Collect();
                        Thread.Sleep(100);
                        image.Save(_tempImgPath);
                        int pixelCount = image.Width * image.Height;
                        switch (pixelCount)
                        {
                            case 76800:
                                imageFrame.FrameWidth = 320;
                                imageFrame.FrameHeight = 240;
                                break;

                            case 19200:
                                imageFrame.FrameWidth = 160;
                                imageFrame.FrameHeight = 120;
                                break;

                            default:
                                imageFrame.FrameWidth = 640;
                                imageFrame.FrameHeight = 480;
                                break;
                        }
                        imageFrame.SizeImg = pixelCount;
                        imageFrame.FrameBPP = 1;
                        imageFrame.FramePixel = new byte[pixelCount];
                        imageFrame = BitmapUtilities.FileBmpToFrame(_tempImgPath);
                    }
                }
                // The stream is produced only after every entry has been read, so it reflects all
                // the XML loaded above.
                if (!this.svsConnManager.SaveInspection(slot, this.GetSVSInspectionAsStream(), imageFrame.FramePixel))
                {
                    LogUtilities.PrintLogMessage("Fallito salvataggio ispezione: " + slot);
                    saved = false;
                }
            }
            catch (Exception exception)
            {
                LogUtilities.PrintLogMessage(exception);
                saved = false;
            }
            finally
            {
                // The archive is closed in the finally block on both the success and the error
                // path.
                if (zipStream != null)
                    zipStream.Close();
            }
            return saved;
        }

        /// <summary>
        /// Runs on the UI thread: when called from the worker, Invoke blocks until the UI thread
        /// has loaded the XML into _tempInspection.
        /// </summary>
        private void LoadSVSInspectionFromXmlDocument(ref XmlDocument doc)
        {
            if (this.InvokeRequired)
            {
                base.Invoke(new LoadSVSInspectionFromXmlDocumentCallBack(this.LoadSVSInspectionFromXmlDocument), new object[] { doc });
            }
            else
            {
                this._tempInspection.LoadSVSInspectionFromXmlDocument(doc);
            }
        }

        /// <summary>
        /// Uses the same marshalling pattern; ConvertVersion changes _tempInspection itself to the
        /// version for _fwVersion, and serialization then uses that version's string.
        /// </summary>
        private byte[] GetSVSInspectionAsStream()
        {
            if (this.InvokeRequired)
            {
                return (byte[])base.Invoke(new GetSVSInspectionAsStreamCallBack(this.GetSVSInspectionAsStream));
            }
            this._tempInspection.ConvertVersion(Versions.GetBytestreamVersionFromFwVersion(this._fwVersion));
            return this._tempInspection.GetSVSInspectionAsStream(this._tempInspection.InspectionVersion.ToString());
        }

        /// <summary>
        /// Dumps every used inspection slot into a new timestamped folder. Returns 1 when not
        /// connected, 2 for an unrecognized inspection version (no folder is created), 3 when a
        /// dump fails (stopping at that slot), 4 on an exception and 0 on success.
        /// </summary>
        private int BackupSensorMemory(BackgroundWorker bw)
        {
            int result = -1;
            try
            {
                if (!this.svsConnManager.IsConnected)
                {
                    return 1;
                }
                bw.ReportProgress(10);
                string searchPattern = "";
                string bytestreamVersionFromFwVersion = Versions.GetBytestreamVersionFromFwVersion(this._fwVersion);
                // The file extension follows the bytestream version of the current firmware: 1.1
                // and 1.2 give .bvs, 2.1 gives .bvs2, 3.0 and 4.0 give .bvs3, and 5.0 gives .bvs5.
                if (bytestreamVersionFromFwVersion.Equals("1.1") || bytestreamVersionFromFwVersion.Equals("1.2"))
                {
                    searchPattern = ".bvs";
                }
                else if (bytestreamVersionFromFwVersion.Equals("2.1"))
                {
                    searchPattern = ".bvs2";
                }
                else if (bytestreamVersionFromFwVersion.Equals("3.0") || bytestreamVersionFromFwVersion.Equals("4.0"))
                {
                    searchPattern = ".bvs3";
                }
                else if (bytestreamVersionFromFwVersion.Equals("5.0"))
                {
                    searchPattern = ".bvs5";
                }
                else
                {
                    LogUtilities.PrintLogMessage("BackupSensorMemory ABORTED: unrecognized Inspection version");
                    result = 2;
                }
                bw.ReportProgress(30);
                if (!searchPattern.Equals(string.Empty))
                {
                    // Folder names end in hour.minute.second without zero padding, so 14:05:09
                    // gives _14.5.9; if that folder already exists, the loop rereads the clock
                    // until the second changes.
                    string timeStamp = DateTime.Now.Hour + "." + DateTime.Now.Minute + "." + DateTime.Now.Second;
                    DirectoryInfo info = new DirectoryInfo(_backupDir + "_" + timeStamp);
                    while (info.Exists)
                    {
                        timeStamp = DateTime.Now.Hour + "." + DateTime.Now.Minute + "." + DateTime.Now.Second;
                        info = new DirectoryInfo(_backupDir + "_" + timeStamp);
                    }
                    info.Create();
                    // _restoreDir keeps the new folder's full path for RestoreSensorMemory, while
                    // _backupDir is reset below to Projects/Backup under _initialDir, so the next
                    // backup starts from the same base name.
                    _backupDir = info.FullName;
                    _restoreDir = _backupDir;
                    bw.ReportProgress(40);
                    int progress = 40;
                    object[] inspStatus = this.svsConnManager.GetInspStatus();
                    result = 0;
                    for (int i = 0; i < inspStatus.Length; i++)
                    {
                        // Only slots whose status converts to 1 or 49 are dumped, to
                        // SLOT_<index><extension>; progress still moves by 2 for every slot.
                        if ((Convert.ToInt32(inspStatus[i]) == 1) || (Convert.ToInt32(inspStatus[i]) == 49))
                        {
                            if (!this.DumpInspection(i, _backupDir + @"\SLOT_" + i + searchPattern))
                            {
                                result = 3;
                                break;
                            }
                        }
                        progress += 2;
                        bw.ReportProgress(progress);
                    }
                }
                // This reset also runs when the version was unrecognized, but not after the early
                // return for no connection or after an exception.
                _backupDir = Path.Combine(_initialDir, @"Projects/Backup");
            }
            catch (Exception exception)
            {
                LogUtilities.PrintLogMessage("BackupSensorMemory exception: " + exception.Message);
                result = 4;
            }
            return result;
        }
    }
}
