/*
 * Two handlers for the settingsWorker background worker, which runs sensor tasks for the settings
 * window. The kind of task comes from settingsWorkerWork, which must still hold the running task's
 * value when these handlers fire. The progress handler uses it to pick which of the window's
 * progress bars to move. The completion handler restores the menus and toolbar and then reads
 * e.Result for that task. Depending on the task, it shows a message, rebuilds the sensor's
 * inspection table, loads an inspection and its image, starts a diagnostic worker, or disconnects
 * from the sensor. At the end it clears settingsWorkerWork to NONE.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Windows.Forms;


using VisionToolLibrary5;
using VisionToolLibrary5.Utils;
using InspManagerDLL;
using CustomSteps;
using ImageComboBox;
using PelraLor;

using ICSharpCode.SharpZipLib.Zip;

namespace BLayout
{
   public partial class Form1 : Form
   {
      #region Nuove FUNZIONI.
      /// <summary>
      /// Routes a progress report to one bar of sensorSettingsWindow: network save uses NET, the
      /// two firmware updates use FW, erase-inspection and the switch tasks use DIAG, specific
      /// erase uses ERASE, and the inspection tasks use INSP. UPDATEFW_BOOT, ERASE_ALL_INSPECTIONS
      /// and NONE match no case, so their progress is dropped.
      /// </summary>
      void settingsWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
      {
         // The unqualified labels and the PelraLor-qualified labels belong to the same enum, since
         // a single switch expression takes both.
         switch (settingsWorkerWork)
         {
            case WorkRequested.SAVE_NETWORK_SETTINGS:
               sensorSettingsWindow.UpdateProgress(e.ProgressPercentage, SensorSettingsWindow.ProgressType.NET);
               break;
            case WorkRequested.REQSTATUS:
               sensorSettingsWindow.UpdateProgress(e.ProgressPercentage, SensorSettingsWindow.ProgressType.INSP);
               break;
            case WorkRequested.REQUESTLOAD:
               sensorSettingsWindow.UpdateProgress(e.ProgressPercentage, SensorSettingsWindow.ProgressType.INSP);
               break;
            case WorkRequested.REQUESTSAVE:
               sensorSettingsWindow.UpdateProgress(e.ProgressPercentage, SensorSettingsWindow.ProgressType.INSP);
               break;
            case WorkRequested.SAVEINSPECTIONONSVS:
               sensorSettingsWindow.UpdateProgress(e.ProgressPercentage, SensorSettingsWindow.ProgressType.INSP);
               break;
            case PelraLor.WorkRequested.REQUESTLOADINSPECTION:
               sensorSettingsWindow.UpdateProgress(e.ProgressPercentage, SensorSettingsWindow.ProgressType.INSP);
               break;
            case PelraLor.WorkRequested.UPDATEFW:
               sensorSettingsWindow.UpdateProgress(e.ProgressPercentage, SensorSettingsWindow.ProgressType.FW);
               break;
            case PelraLor.WorkRequested.UPDATEFW_RESCUE:
               sensorSettingsWindow.UpdateProgress(e.ProgressPercentage, SensorSettingsWindow.ProgressType.FW);
               break;
            case PelraLor.WorkRequested.ERASE_INSPECTION:
               sensorSettingsWindow.UpdateProgress(e.ProgressPercentage, SensorSettingsWindow.ProgressType.DIAG);
               break;
            case PelraLor.WorkRequested.SWITCHONLOW:
               sensorSettingsWindow.UpdateProgress(e.ProgressPercentage, SensorSettingsWindow.ProgressType.DIAG);
               break;
             case PelraLor.WorkRequested.SWITCHONHIGH:
               sensorSettingsWindow.UpdateProgress(e.ProgressPercentage, SensorSettingsWindow.ProgressType.DIAG);
               break;
            case PelraLor.WorkRequested.ERASE_SPECIFIC_INSPECTION:
               sensorSettingsWindow.UpdateProgress(e.ProgressPercentage, SensorSettingsWindow.ProgressType.ERASE);
               break;
         }
      }

      /// <summary>
      /// Runs when settingsWorker finishes, whether it succeeded, failed or was cancelled. It first
      /// undoes the lockout that was applied while the worker ran. It then takes one of three
      /// paths: cancelled, error, or a result to interpret according to settingsWorkerWork.
      /// </summary>
      void settingsWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         // The timer and the re-enabled controls are restored before any branch runs, so every
         // outcome leaves the menu, toolbar, reference-image step and window buttons usable.
         settingsTimer.Stop();
         menuStrip1.Enabled = true;
         toolStrip1.Enabled = true;
         stepsPanel1.SetStepEnabled((int)ApplicationStep.ReferenceImage, true);
         sensorSettingsWindow.SetButtonsEnabled(true);


         // On cancel, the settings window stays open. Only a network save clears the pending
         // newIP, newMask and newName values.
         if (e.Cancelled)
         {
            if (settingsWorkerWork == WorkRequested.SAVE_NETWORK_SETTINGS)
               newIP = newMask = newName = "";
         }
         else if (e.Error != null)
         {
            // An exception thrown in the worker closes the window and shows message20. The pending
            // network values are cleared whatever the task was.
            sensorSettingsWindow.Close();
            DisplayMessage((int)DisplayType.ERROR, workerWindow_message20);
            newIP = newName = newMask = "";
         }
         else
         {
            // Starts at -1 so that a branch which never reads e.Result does not see a success
            // value of 1.
            int res = -1;

            switch (settingsWorkerWork)
            {
               case WorkRequested.SAVE_NETWORK_SETTINGS:
                  // Unboxing e.Result as int throws if the worker stored anything other than an
                  // int. A value of 1 means the network settings were applied.
                  if ((int)e.Result == 1)
                  {
                     // _autoReboot chooses between the two wording variants of the same success
                     // notice.
                     if (!_autoReboot)
                         DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindow_message18);
                     else
                         DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindow_message18bis);
                                     
                     Thread.Sleep(100);

                     // Once the new network settings are applied, the connection to the sensor is
                     // dropped.
                     DisconnectFromSVS(true);
                  }
                  else
                  {
                     // On any result other than 1, the connection is kept and message17 is shown.
                     DisplayMessage((int)DisplayType.ERROR, workerWindow_message17);

                  }

                  // The window closes on both success and failure.
                  sensorSettingsWindow.Close();
                  break;

               // On success, rebuilds _svsInspStatus with one row per inspection slot reported by
               // the sensor. The columns are indexed by ColIdxInspStatus.
               case WorkRequested.REQSTATUS:
                  res = (int)e.Result;

                  if (res == 1)
                  {
                     // Aggiorno il pannello per la Gestione MultiInspection.
                     Object[] svsInsp = svsConnManager.GetInspStatus();

                     // Presento l'informazione dello status in bytes.
                     _svsInspStatus = new Object[svsInsp.Length, 4];

                     // Example: if the statuses are {1, 0, 49}, the rows become ("0", name0, 1,
                     // false), ("1", "", 0, false) and ("2", name2, 49, false). The name is looked
                     // up only for status 1 or 49.
                     for (int i = 0; i < svsInsp.Length; i++)
                     {
                        // arr is read through the same ColIdxInspStatus values, so ID, NAME and
                        // STATUS must map to 0, 1 and 2 in the order of arr's items.
                        Object[] arr = { i.ToString(), "", svsInsp[i] };

                        // 1: OK, 49: OK + Fault (riconosciuta come ok).
                        if (Convert.ToInt32(svsInsp[i]) == 1 || Convert.ToInt32(svsInsp[i]) == 49)
                           arr[1] = svsConnManager.GetInspName(i);

                        _svsInspStatus[i, (int)ColIdxInspStatus.ID] = arr[(int)ColIdxInspStatus.ID];
                        _svsInspStatus[i, (int)ColIdxInspStatus.NAME] = arr[(int)ColIdxInspStatus.NAME];
                        _svsInspStatus[i, (int)ColIdxInspStatus.STATUS] = arr[(int)ColIdxInspStatus.STATUS];
                        _svsInspStatus[i, (int)ColIdxInspStatus.SELECTED] = false;
                     }

                     // Values of 48 and above are shifted down by 48, so 50 becomes row 2. A value
                     // of -1 marks no row. Any other id must be below svsInsp.Length, or the
                     // indexing throws.
                     int id = svsConnManager.GetCurrentScriptID();

                     if (id >= 48)
                        id -= 48;
                     if (id != -1)
                        _svsInspStatus[id, (int)ColIdxInspStatus.SELECTED] = true;

                     // Stores the normalized id. _savedOnSensor is set to false because the table
                     // now describes the sensor's stored inspections.
                     _curSVSInspId = id;
                     _savedOnSensor = false;

                     if(svsInsp != null)
                        sensorSettingsWindow.SetRows(_svsInspStatus, svsInsp.Length);

                     // Shows a full bar for one second and then resets it. Because this handler
                     // runs on the UI thread, the Sleep freezes the form for that second.
                     sensorSettingsWindow.UpdateProgress(100, SensorSettingsWindow.ProgressType.INSP);
                     Thread.Sleep(1000);
                     sensorSettingsWindow.UpdateProgress(0, SensorSettingsWindow.ProgressType.INSP);

                     DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindow_message19);
                     

                  }
                  else
                     DisplayMessage((int)DisplayType.ERROR, workerWindow_message20);

                  break;

               // On success, shows a full bar, pauses, closes the window and shows message56. On
               // failure, the window stays open.
               case WorkRequested.REQUESTSAVE:
                  res = (int)e.Result;

                  if (res == 1)
                  {
                     sensorSettingsWindow.UpdateProgress(100, SensorSettingsWindow.ProgressType.INSP);
                     Thread.Sleep(1000);
                     sensorSettingsWindow.Close();
                     DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindow_message56);
                  }
                  else
                     DisplayMessage((int)DisplayType.ERROR, workerWindow_message20);

                  break;

               // Follows the same pattern as REQUESTSAVE, with message57 on success.
               case WorkRequested.REQUESTLOADINSPECTION:
                  res = (int)e.Result;

                  if (res == 1)
                  {
                     sensorSettingsWindow.UpdateProgress(100, SensorSettingsWindow.ProgressType.INSP);
                     Thread.Sleep(1000);
                     sensorSettingsWindow.Close();
                     DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindow_message57);
                  }
                  else
                     DisplayMessage((int)DisplayType.ERROR, workerWindow_message20);

                  break;

               // On success, re-reads the sensor's current script id, marks it in _svsInspStatus
               // and flags the inspection as saved on the sensor. It then starts a diagnostic run
               // if one was waiting for this save.
               case WorkRequested.SAVEINSPECTIONONSVS:
                  LogUtilities.PrintLogMessage("Save inspection on SVS");

                  res = (int)e.Result;
              
                  if (res == 1)
                  {
                     // Normalized in the same way as in REQSTATUS. Marking the row assumes
                     // _svsInspStatus was already filled by a REQSTATUS result with more than id
                     // rows.
                     int id = svsConnManager.GetCurrentScriptID();

                     if (id >= 48)
                        id -= 48;
                     if (id != -1)
                        _svsInspStatus[id, (int)ColIdxInspStatus.SELECTED] = true;

                     _curSVSInspId = id;

                     // Together with the next Sleep, this blocks the UI thread for about 1.1
                     // seconds before any diagnostic starts.
                     System.Threading.Thread.Sleep(100);
                     _savedOnSensor = true;

                     System.Threading.Thread.Sleep(1000);

                     // The flag is cleared and the run button re-enabled before the busy checks,
                     // so a refused start leaves no diagnostic pending.
                     if (diagnosticPending)
                     {
                        diagnosticPending = false;
                        diagnosticPanel.RunButtonEnabled = true;

                        // Chooses the full graphical diagnostic worker or the fast one, based on
                        // the diagnostic panel's setting. Each path disables a different set of
                        // controls before starting.
                        if (diagnosticPanel.IsGraphicEnabled())
                        {
                            // If the worker is still busy, an error is shown and the handler
                            // returns. The settings window stays open and settingsWorkerWork is
                            // not reset.
                            if (diagnosticWorker.IsBusy)
                            {
                                DisplayMessage((int)DisplayType.ERROR, workerWindow_message32);
                                LogUtilities.PrintLogMessage("Save inspection on SVS: diagnosticWorker is Busy. ");
                                return;
                            }

                            Console.WriteLine("diagnosticWorker.RunWorkerAsync");

                            SetConsoleEnabled(false);
                            SetEnableStatistics(false);

                            // _state is set before RunWorkerAsync, so the diagnostic worker's
                            // handlers see STATE_DIAGNOSTIC from their first event.
                            _state = STATE_DIAGNOSTIC;
                            diagnosticWorker.RunWorkerAsync();
                        }
                        else
                        {
                            if (fastDiagnosticWorker.IsBusy)
                            {
                                DisplayMessage((int)DisplayType.ERROR, workerWindow_message32);
                                LogUtilities.PrintLogMessage("Save inspection on SVS: fastDiagnosticWorker is Busy. ");
                                return;
                            }

                            SetConsoleEnabled(false);
                            SetEnableImagePanel(false);
                            SetEnableOutputs(false);

                            _state = STATE_DIAGNOSTIC;
                            fastDiagnosticWorker.RunWorkerAsync();
                        }
                     }

                     // Reached whether or not a diagnostic was started, unless a busy worker
                     // caused the early return above.
                     sensorSettingsWindow.Close();
                  }
                  else
                     DisplayMessage((int)DisplayType.ERROR, workerWindow_message20);

                  break;

	           // Closes the window and builds workerWindowMessage from workerWindow.Message plus
	           // the text for result codes 0 to 7 or -2. Any other code shows nothing. The sensor
	           // is disconnected after every result.
	           case WorkRequested.UPDATEFW:{
                     LogUtilities.PrintLogMessage("Firmware Updated");
                     sensorSettingsWindow.Close();

                     switch ((int)e.Result)
                     {
                         case 0://CommandConstants.OK:
                             Console.WriteLine("UPDATE OK");
                             // Only when an erase was performed does workerWindowMessage start
                             // from workerWindow.Message and settingsLabel_message11. Without an
                             // erase it keeps whatever value the field already held.
                             if (eraseInspectionPerformed)
                             {
                                 workerWindowMessage = workerWindow.Message + "\n\n" + settingsLabel_message11;
                             }
                             // _2reboot takes priority. Otherwise, FW_140 false picks message23
                             // and FW_140 true picks message23ter. Each choice appends
                             // workerWindow.Message and the text to workerWindowMessage as it
                             // stands.
                             if (_2reboot)
                             {

                                 workerWindowMessage = workerWindowMessage + workerWindow.Message + "\n\n" + workerWindow_message23b;
                                    

                             }
                             else if (!FW_140)
                             {

                                workerWindowMessage =  workerWindowMessage + workerWindow.Message + "\n\n" + workerWindow_message23;
                  
             
                             }
                             else
                             {
                                workerWindowMessage =  workerWindowMessage + workerWindow.Message + "\n\n" + workerWindow_message23ter;
           
                             }

                             DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindowMessage, false);
                             break;

                        // Codes 1, 2 and 3 share the message49 prefix and differ only in the a, b
                        // or c suffix.
                        case 1://CommandConstants.ERROR1:
                             workerWindowMessage = workerWindow.Message + "\n\n" + workerWindow_message49 + workerWindow_message49a;
           
                             DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                             break;

                        case 2://CommandConstants.ERROR2:
                             workerWindowMessage = workerWindow.Message + "\n\n" + workerWindow_message49 + workerWindow_message49b;
           
                             DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                             break;

                        case 3://COMMUNICATION_ERROR:
                             workerWindowMessage = workerWindow.Message + "\n\n" + workerWindow_message49 + workerWindow_message49c;
           
                             DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                             break;
  
                        // Code 4 uses message48 followed by a newline. Codes 5, 6 and 7 join their
                        // text to workerWindow.Message without a blank line.
                        case 4://CommandConstants.ERROR4:
                             workerWindowMessage = workerWindow.Message + "\n\n" + workerWindow_message48 + "\n";
           
                          
                             DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                             break;

                        case 5://CommandConstants.ERROR5:
                             workerWindowMessage = workerWindow.Message + workerWindow_message51;
           
                         
                             DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                             break;
                        case 6://ERROR6
                             // Codes 6 and 7 append the value of _rescueInsp after their message.
                             workerWindowMessage = workerWindow.Message + workerWindow_message71 + _rescueInsp;
                         

                             DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                             break;
                         case 7://ERROR7
                             workerWindowMessage = workerWindow.Message + workerWindow_message72 + _rescueInsp;

                             DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                             break;
         
                          // Code -2 shows message75.
                          case -2:
                              workerWindowMessage = workerWindow.Message + workerWindow_message75;
                            
                             DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                             break;
                     }

                     Console.WriteLine("Chiamo la DisconnectFromSVS");
                     // Runs after every result code, including codes that show no message.
                     DisconnectFromSVS(true);
                  } break;

               // On success, _loadResult holds inspection parameters followed by raw image pixels.
               // The image size sets the resolution, the frame becomes both the current and the
               // reference image, and the parameters become _curInspection. The UI is then
               // switched to tool setup.
               case WorkRequested.REQUESTLOAD:
                  res = (int)e.Result;

                  if (res == 1)
                  {
                     try
                     {
                        // ReadInt32LI reads a 32-bit value into k starting at byte 8. Adding 8
                        // gives k as the length of everything before the pixels.
                        int k = 0, offset = 8;

                        ByteStreamUtilities.ReadInt32LI(ref k, ref _loadResult, ref offset);
                        k += 8;

                        // Example: if k becomes 1008 and the buffer holds 1008 + 76800 bytes, then
                        // tot is 76800 = 640*120, which gives MED_RES. A tot of 19200 gives
                        // LOW_RES. Any other tot, including 307200, gives HIGH_RES.
                        int tot = _loadResult.Length - k;
                        int resCode = 0;

                        switch (tot)
                        {
                           case 640 * 120:
                              resCode = Constants.MED_RES;
                              break;
                           case 320 * 60:
                              resCode = Constants.LOW_RES;
                              break;
                           case 640 * 480:
                           default:
                              resCode = Constants.HIGH_RES;
                              break;
                        }

                        // The resolution is adjusted before the frame buffer is sized to tot.
                        AdjustResolution(resCode);
            
                        _imageFrame.FramePixel = new byte[tot];

                        // The first k bytes, including the leading 8 bytes and the length field,
                        // are passed together to LoadSVSInspectionFromStream.
                        byte[] svsSpecParams = new byte[k];

                        for (int i = 0; i < k; i++)
                           svsSpecParams[i] = _loadResult[i];

                        int idx = k;
                        int jdx = 0;

                        // Copies every byte after the header into the frame, so the frame holds
                        // exactly tot pixels.
                        while (idx < _loadResult.Length)
                        {
                           _imageFrame.FramePixel[jdx] = _loadResult[idx];

                          idx++;
                          jdx++;
                        }

                        // The frame is written to _curImageName and read back, so the Bitmap comes
                        // from that file and not straight from the bytes.
                        BitmapUtilities.FrameToBmpFile(_imageFrame, _curImageName);

                        Bitmap newImage = null;

                        LoadBitmap(out newImage, _curImageName);

                        _curImage = newImage;

                        // The loaded image is also stored as the film strip's reference.
                        filmStripContainer1.FilmStrip.LoadImage(_curImage);
                        filmStripContainer1.FilmStrip.StoreReferenceImage();

                        _curInspection.LoadSVSInspectionFromStream(svsSpecParams);

                        // The old reference bitmap is disposed and the panels' references are
                        // cleared before the replacement is assigned.
                        if (_refImage != null)
                        {
                           _refImage.Dispose();

                           runPanel2.ReferenceImage = null;
                           diagnosticPanel.ReferenceImage = null;
                        }

                        // Clones the pixels so that the reference frame does not share its array
                        // with _imageFrame.
                        _refImageFrame.FramePixel = (byte[])_imageFrame.FramePixel.Clone();
                        BitmapUtilities.FrameToBmpFile(_refImageFrame, _curRefImageName);

                        Bitmap newRef = null;

                        LoadBitmap(out newRef, _curRefImageName);
                        _refImage = newRef;
                        _firstImg = true;

                        SynchronizeForm1WithInspection();

                        // Each logical output is limited to the modes that the loaded inspection
                        // allows.
                        foreach (LogicalOutput lo in _curInspection.InspectionOutputParams)
                        {
                           lo.AllowedModes = _curInspection.OUTPUTMODES;
                        }

                        // If pushing the inspection to the sensor fails, the state resets to INIT
                        // with HIGH_RES and the handler returns. The window is not closed and
                        // settingsWorkerWork is not reset.
                        if (!SynchronizeSensorWithInspection())
                        {
                           DisplayMessage((int)DisplayType.ERROR, workerWindow_message58);
                           ResetState(STATE_INIT);
                           _currentResolution = Constants.HIGH_RES;
                           return;
                        }

                        // A failed step change returns without a message, leaving the window open.
                        if (!ChangeStep((int)ApplicationStep.ToolsSetting))
                        {
                           return;
                        }

                        if (_curInspection.HasLocator)
                        {
                           stepsPanel1.LocatorBoxEnabled = false;
                        }

                        // RESCUE_FW keeps new, model and action controls disabled. Otherwise they
                        // are enabled, and the start button is enabled only if RunEnabled allows
                        // it.
                        if (RESCUE_FW)
                        {
                            stepsPanel1.TaskBoxEnabled = false;
                            stepsPanel1.SetStepEnabled(STEP_NAME_ACTIONS, false);
                            newToolStripButton.Enabled = false;
                            newToolStripMenuItem.Enabled = false;

                            modelToolStripSplit.Enabled = false;

                        }
                        else
                        {
                            newToolStripButton.Enabled = true;
                            newToolStripMenuItem.Enabled = true;
                            modelToolStripSplit.Enabled = true;
                            stepsPanel1.TestButtonEnabled = true;
                            stepsPanel1.SettingsButtonEnabled = true;

                            stepsPanel1.SetStepEnabled(STEP_NAME_ACTIONS, true);

                            if (RunEnabled())
                                stepsPanel1.StartButtonEnabled = true;

                            if (!_statisticsPanelEnabled)
                                SetEnableStatistics(true);

                        }

                        if (!stepsPanel1.OutputButtonEnabled)
                            stepsPanel1.OutputButtonEnabled = true;                 


                        // _savedOnSensor is set to true because the loaded inspection is the one
                        // stored on the sensor.
                        AdjustSteps2Controls();
                        _savedOnSensor = true;

                     }
                     catch (Exception ex)
                     {
                        // Any exception in the load is logged, the state is reset and message45 is
                        // shown. Execution then continues to the pause and the window closing
                        // below.
                        LogUtilities.PrintLogMessage(ex);

                        Console.WriteLine("ERRORE IN CARICAMENTO ISPE: " + ex.Message);
                        ResetState();
                        DisplayMessage((int)DisplayType.ERROR, workerWindow_message45);
                     }

                     // Reached after a successful load or a caught exception, but not after either
                     // early return.
                     System.Threading.Thread.Sleep(1000);
                     sensorSettingsWindow.Close();
                  }
                  else
                  {
                     DisplayMessage((int)DisplayType.ERROR, workerWindow_message20);
                  }
                  break;

               // On success, shows message70 first and then runs the DIAG bar to 100 and back to
               // 0. The window stays open in both outcomes.
               case WorkRequested.ERASE_INSPECTION:
                  res = (int)e.Result;

                  if (res == 1)
                  {
                      DisplayMessage(MessageWindow.INFO_MESSAGE,workerWindow_message70);
                      sensorSettingsWindow.UpdateProgress(100, SensorSettingsWindow.ProgressType.DIAG);
                      Thread.Sleep(1000);
                      sensorSettingsWindow.UpdateProgress(0, SensorSettingsWindow.ProgressType.DIAG);
                  }
                  else
                     DisplayMessage((int)DisplayType.ERROR, workerWindow_message20);
				     
				     break;

               case WorkRequested.SWITCHONLOW:
                     // The bar is filled before e.Result is read, so it shows 100 even when the
                     // switch fails.
                     sensorSettingsWindow.UpdateProgress(100, SensorSettingsWindow.ProgressType.DIAG);

                     res = (int)e.Result;

                     // A result of 1 shows message60 or message60b according to _autoReboot and
                     // then disconnects. Any other result shows message17. The window closes
                     // either way.
                     if (res == 1)
                     {
                        if (!_autoReboot)
                           DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindow_message60);
                        else
                           DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindow_message60b);

                        Thread.Sleep(100);
                        DisconnectFromSVS(true);
                     }
                     else
                     {
                        DisplayMessage((int)DisplayType.ERROR, workerWindow_message17);
                     }

                     sensorSettingsWindow.Close();
                     break;

              // Codes 0 and 2 start their message with message70, and codes 1 and 3 start with
              // message20. Only codes 0 and 1 disconnect and close the window. Codes 2 and 3 keep
              // the connection and the window, and any other code does nothing.
              case WorkRequested.SWITCHONHIGH:
                     sensorSettingsWindow.UpdateProgress(100, SensorSettingsWindow.ProgressType.DIAG);
                        
                     switch ((int)e.Result)
                     {
                        case 0:
                        {
                           if (!_autoReboot)
                                DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindow_message70 + "\n\n" + workerWindow_message60);
                           else
                                DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindow_message70 + "\n\n" + workerWindow_message60b);

                           // A one-second pause comes before the disconnect.
                           Thread.Sleep(1000);
                           DisconnectFromSVS(true);
                           sensorSettingsWindow.Close();
                           break;
                        }

                        case 1:
                        {
                           if (!_autoReboot)
                              DisplayMessage((int)DisplayType.ERROR, workerWindow_message20 + "\n\n" + workerWindow_message60);
                           else
                              DisplayMessage((int)DisplayType.ERROR, workerWindow_message20 + "\n\n" + workerWindow_message60b);

                           Thread.Sleep(1000);
                           DisconnectFromSVS(true);
                           sensorSettingsWindow.Close();
                           break;
                        }

                        case 2:
                        {
                           DisplayMessage((int)DisplayType.ERROR, workerWindow_message70 + "\n\n" + workerWindow_message17);
                           Thread.Sleep(100);
                           break;
                        }

                        case 3:
                        {
                           DisplayMessage((int)DisplayType.ERROR, workerWindow_message20 + "\n\n" + workerWindow_message17);
                           Thread.Sleep(100);
                           break;
                        }

                        default:
                           break;
                     }
                    break;

                  // Closes the window, shows a message by result code and then disconnects for
                  // every result.
                  case PelraLor.WorkRequested.UPDATEFW_RESCUE:

                     {
                        LogUtilities.PrintLogMessage("Rescue Firmware Updated");
                        sensorSettingsWindow.Close();

                        // Only codes 0, 1, 2 and -2 produce a message. As in the UPDATEFW
                        // branch, FW_140 (the sensor reboots itself) picks message23ter.
                        switch ((int)e.Result)
                        {
                            case 0://CommandConstants.OK:
                                Console.WriteLine("UPDATE OK");
           
                                if (FW_140)
                                {

                                    // Appends to workerWindowMessage's existing value, whereas the
                                    // else branch replaces it with a new string.
                                    workerWindowMessage = workerWindowMessage + workerWindow.Message + "\n\n" + workerWindow_message23ter;


                                }
                                else
                                {
                                    workerWindowMessage = workerWindow.Message + "\n\n" + workerWindow_message23;

                                }

                                DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindowMessage, false);
                                break;

                            case 1://CommandConstants.ERROR1:
                                workerWindowMessage = workerWindow.Message + "\n\n" + workerWindow_message49 + workerWindow_message49a;

                                DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                                break;

                            case 2://CommandConstants.ERROR2:
                                workerWindowMessage = workerWindow.Message + "\n\n" + workerWindow_message49 + workerWindow_message49b;

                                DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                                break;


                            case -2:
                                workerWindowMessage = workerWindow.Message + workerWindow_message75;

                                DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                                break;
                        }
                        Console.WriteLine("Chiamo la DisconnectFromSVS");
                        DisconnectFromSVS(true);
                     } break;
                  // Uses the same codes and message choice as the rescue branch, including the
                  // append when FW_140 is true. No progress case exists for it in the progress
                  // handler.
                  case PelraLor.WorkRequested.UPDATEFW_BOOT:
                     LogUtilities.PrintLogMessage("Boot Firmware Updated");
                     sensorSettingsWindow.Close();
                     switch ((int)e.Result)
                     {
                         case 0://CommandConstants.OK:
                             Console.WriteLine("UPDATE OK");

                             if (FW_140)
                             {

                                 workerWindowMessage = workerWindowMessage + workerWindow.Message + "\n\n" + workerWindow_message23ter;


                             }
                             else
                             {
                                 workerWindowMessage = workerWindow.Message + "\n\n" + workerWindow_message23;

                             }

                             DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindowMessage, false);
                             break;



                         case 1://CommandConstants.ERROR1:
                             workerWindowMessage = workerWindow.Message + "\n\n" + workerWindow_message49 + workerWindow_message49a;

                             DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                             break;

                         case 2://CommandConstants.ERROR2:
                             workerWindowMessage = workerWindow.Message + "\n\n" + workerWindow_message49 + workerWindow_message49b;

                             DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                             break;


                         case -2:
                             workerWindowMessage = workerWindow.Message + workerWindow_message75;

                             DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                             break;
                     }
                     Console.WriteLine("Chiamo la DisconnectFromSVS");
                     // Disconnects after every result code.
                     DisconnectFromSVS(true);
                     break;
                  // Both erase variants share this handling. The window is closed before the
                  // result is read.
                  case PelraLor.WorkRequested.ERASE_SPECIFIC_INSPECTION:
                  case PelraLor.WorkRequested.ERASE_ALL_INSPECTIONS:
                     sensorSettingsWindow.Close();

                     // A result of 0 picks message82 and any other value picks message83, shown as
                     // an error.
                     if ((int)e.Result == 0)
                     {
                         workerWindowMessage = workerWindow.Message + "\n\n" + workerWindow_message82;
                         DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindowMessage, false);
                     }
                     else
                     {
                         workerWindowMessage = workerWindow.Message + "\n\n" + workerWindow_message83;
                         DisplayMessage((int)DisplayType.ERROR, workerWindowMessage, false);
                     }
                     break;
                 
               }
            }

            // Clears the task kind so that a later event cannot be read as belonging to this task.
            // The returns in the SAVEINSPECTIONONSVS and REQUESTLOAD branches leave before this
            // line.
            settingsWorkerWork = PelraLor.WorkRequested.NONE;
      }
      #endregion
    }
}
