/*
 * Runs the graphic diagnostic loop against the connected sensor and keeps the form's panels and
 * cached acquisition settings in step with the current inspection. A press on the diagnostic panel
 * starts or stops one of two BackgroundWorkers. The graphic worker switches the sensor to run
 * status and then pulls frames and results in a loop. Each frame is written into a rotating set of
 * bitmap files, shown in the film strip and parsed into the inspection. The loop stops on
 * cancellation or failure, and the sensor is then put back to live status. ManageDiagnosticStatus
 * locks the UI when a run starts and the RunWorkerCompleted handler unlocks it, while helpers
 * called from the worker thread re-enter themselves on the UI thread through Invoke.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using System.Diagnostics;


using BLayout.Properties;
using CustomSteps;
using InspManagerDLL;
using PelraLor;
using VisionToolLibrary5;
using VisionToolLibrary5.Utils;


namespace BLayout
{
  public partial class Form1 : System.Windows.Forms.Form
  {
    /// <summary>
    /// Copies the current inspection into the form after conversion: name, model type, panel
    /// models, acquisition and trigger settings, and the tool list. The tool container is prepared
    /// before the tool loop and updated after it, and inputs are set in a second pass so every tool
    /// has first gone through UpdateToolViews_Convert and UpdateLists.
    /// </summary>
    private void SynchronizeForm1WithInspection_AfterConvert()
    {
      // File -> nome progetto, tipo di modello, hw requirements
      toolStripNameTextBox.Text = _curInspection.InspectionName;
      // aggiornamento nome job
      bool nameCharWithAccent = false;
      // Works on a copy of the name and drops every character whose code is above 127.
      // Remove(IndexOf(c), 1) takes out the first remaining occurrence of c, and each occurrence
      // in the original triggers one removal, so repeated characters all go, e.g. "Caffè" becomes
      // "Caff".
      string nameProVisionWithoutAccents = _curInspection.InspectionName;
      foreach (char c in _curInspection.InspectionName.ToCharArray())
      {
        if (c > 127)//is a char containing accents?
        {
          nameCharWithAccent = true;
          nameProVisionWithoutAccents = nameProVisionWithoutAccents.Remove(nameProVisionWithoutAccents.IndexOf(c), 1);
        }
      }

      // The stripped name is applied only when CompareVersions against "1.2" returns zero or less.
      // The inspection then counts as unsaved on both PC and sensor, so the new name has to be
      // saved again.
      if (InspVersion.CompareVersions(_curInspection.InspectionVersion.ToString(), "1.2") <= 0)
      {
        if (nameCharWithAccent)
        {
          toolStripNameTextBox.Text = nameProVisionWithoutAccents;
          _curInspection.InspectionName = toolStripNameTextBox.Text;
          _savedOnPC            = false;
          _savedOnSensor        = false;
        }
      }

      _currentModelType = _curInspection.ModelType;
      SelectModelType(_currentModelType);

      jobExplorer.Model = _curInspection;
      outputsPane.Model = _curInspection;
      outputsPanelAdv.Model = _curInspection;

      // With model type 0 the two outputs panels are unlinked; with any other type each one is
      // given the other as its expert or standard view.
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

      // Acquisizione
      int curResolution = _curInspection.InspectionCmosParams.FrameResolution;
      // The resolution notice is skipped while _firstImg is set, so the first image does not raise
      // it.
      if ((curResolution != _currentResolution) && (!_firstImg))
      {
        workerWindowMessage = workerWindow_message54;
        DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindowMessage, false);
      }

      // Exposure time, gain, delay and divide are cast to int here, which truncates any fractional
      // part.
      _currentExpTime = (int)_curInspection.InspectionCmosParams.ExposureTime;
      _currentGain = (int)_curInspection.InspectionCmosParams.Gain;
      _currentIntIllStatus = ParamsTable.GetIllModeAsString(_curInspection.InspectionIlluminatorParams.IntIllMode);
      _currentExtIllStatus = ParamsTable.GetIllModeAsString(_curInspection.InspectionIlluminatorParams.ExtIllMode);
      _currentTriggerMode = _curInspection.InspectionTriggerParams.TriggerMode;
      // Builds the trigger index shown in the panels: mode 1 is shifted by the polarity and mode 2
      // moves up by one, e.g. mode 1 with polarity 1 gives 2 and mode 2 gives 3, while other modes
      // are used unchanged.
      if (_currentTriggerMode == 1)
      {
        _currentTriggerMode +=  _curInspection.InspectionTriggerParams.TriggerPolarity;
      }
      else if (_currentTriggerMode == 2)
      {
        _currentTriggerMode++;
      }
      _currentTriggerDelay = (int) _curInspection.InspectionTriggerParams.TriggerDelay;
      _currentTriggerDuration = (int) _curInspection.InspectionTriggerParams.TriggerDivide;

      livePanel2.TriggerIndexEnabled = true;
      refImageSetupPanel.TriggerIndexEnabled = true;
      livePanel2.TriggerIndex = _currentTriggerMode;
      refImageSetupPanel.TriggerIndex = _currentTriggerMode;
      // Delay and duration can be edited only for indexes above INTERNAL and up to NEG_EDGE;
      // indexes above NEG_EDGE also turn on the software trigger button in the run and diagnostic
      // panels.
      if ( (_currentTriggerMode == (int)TRIGGER_MODE.INTERNAL) || (_currentTriggerMode > (int)TRIGGER_MODE.NEG_EDGE) )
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

      PrepareLogicalToolContainer();

      // Lista delle viste
      _toolCounter = 0;
      _nLocators   = 0;
      foreach (LogicalTool lt in _curInspection.InspectionToolsPool)
      {
        _toolCounter++;
        lt.Culture    = culture;
        lt.ToolEvent += new LogicalTool.ToolEventHandler(Form1_ToolEvent);

        if (InspManagerDLL.SVSToolFactory.IsLocator(lt.ToolType)) _nLocators++;

        UpdateToolViews_Convert(lt);
      }

      UpdateLists();

      foreach (LogicalTool lt in _curInspection.InspectionToolsPool)
      {
        UpdateInputs(lt);
      }

      UpdateLogicalToolContainer();

      // OUT4 is disabled if any of three conditions holds: the inspection version is below 3.0,
      // the external illuminator is not OFF, or a connected sensor reports hardware version below
      // 2.
      if ((InspVersion.CompareVersions(_curInspection.InspectionVersion.ToString(), "3.0") < 0)
        || (!_curInspection.InspectionIlluminatorParams.ExtIllMode.Equals(ParamsTable.GetByte("OFF")))
        || ((_state != State.DISCONNECTED) && (_hwVersion < 2))
         )
      {
        outputsPane.OUT4ENABLED = false;
      }
      else
      {
        outputsPane.OUT4ENABLED = true;
      }

    }/* SynchronizeForm1WithInspection_AfterConvert() */

    private void AdjustLayout()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new AdjustLayoutCallBack(AdjustLayout));
      }

    }/* AdjustLayout() */

    private void diagnosticWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
    }
    
    /// <summary>
    /// Undoes the lock-down applied by ManageDiagnosticStatus once the graphic worker ends. _state
    /// goes back to CONNECTED only if it is still RUNNING, so a state set elsewhere during the run
    /// is kept.
    /// </summary>
    private void diagnosticWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      Console.WriteLine("diagnosticWorker_RunWorkerCompleted");
      if (_state == State.RUNNING)
      {
        _state = State.CONNECTED;
      }
      
      saveImageButton.Enabled = true;
      frameTimer.Stop();
      filmStripContainer1.FilmStrip.LiveEnabled = false;
      SetConsoleEnabled(_consoleEnabled);
      SetEnableStatistics(true);
      diagnosticPanel.RunButtonText = "Start";

      stepsPanel1.TestButtonEnabled = true;
      stepsPanel1.SettingsButtonEnabled = true;
      stepsPanel1.OutputButtonEnabled = true;
      stepsPanel1.TaskBoxEnabled = true;
      // The film strip navigation buttons are re-enabled only as far as the strip reports it can
      // shift backward or forward.
      FSUpToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftBEnabled;
      FSDownToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftFEnabled;
      filmStripContainer1.ButtonBackEnabled = filmStripContainer1.FilmStrip.ShiftBEnabled;
      filmStripContainer1.ButtonFwEnabled = filmStripContainer1.FilmStrip.ShiftFEnabled;
      toolStrip1.Enabled = true;
      menuStrip1.Enabled = true;
      filmStripContainer1.FilmStrip.RUNNING = false;
      if (!stepsPanel1.StepEnabled((int)ApplicationStep.ReferenceImage)) stepsPanel1.SetStepEnabled((int)ApplicationStep.ReferenceImage, true);
      if (!stepsPanel1.StepEnabled((int)ApplicationStep.ToolsSetting)) stepsPanel1.SetStepEnabled((int)ApplicationStep.ToolsSetting, true);
      // The locator box stays disabled whenever the inspection already has a locator.
      if (_curInspection != null && _curInspection.HasLocator) stepsPanel1.LocatorBoxEnabled = false;
      diagnosticPanel.RunButtonEnabled = true;

      // The order of the tests matters: Result is read only when the run was neither cancelled nor
      // failed, because RunWorkerCompletedEventArgs.Result throws in those two cases. On failure
      // an error message is shown and the image panel is selected again.
      if (e.Cancelled || e.Error != null || (int)e.Result == 0)
      {
        if (e.Error != null)
        {
          workerWindowMessage = e.Error.Message;
          DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindowMessage);
        }
        SetEnableStatistics(true);
        if (_activePanel != (int)PanelIndexes.IMG) SetButtonSelected(ipButton, toolContainer1);
      }

      sensorToolStripMenuItem.Enabled = true;
      sensorToolStripSplitButton.Enabled = true;
    
    }/* diagnosticWorker_RunWorkerCompleted() */

    /// <summary>
    /// Runs on the worker thread, and e.Result reports the outcome: 1 means success, 0 means
    /// failure. The preconditions are a live connection and a loaded inspection. The script in
    /// _savingSlot is then selected and run status is set, and each early return leaves _state at
    /// RUNNING for the completion handler to reset. Exceptions are logged and rethrown, so they
    /// reach the completion handler as e.Error.
    /// </summary>
    private void diagnosticWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      LogUtilities.PrintLogMessage("Start RUN - grafica. ");
      try
      {
        Console.WriteLine("diagnosticWorker_DoWork");
        _state = State.RUNNING;
        ManageDiagnosticStatus();

        BackgroundWorker worker = sender as BackgroundWorker;
        if (!svsConnManager.IsConnected || _curInspection == null)
        {
          e.Result = 0;
          LogUtilities.PrintLogMessage("ERRORE BW DIAGNOSTICA (grafica): sensore non connesso. ");
          return;
        }
        if (!svsConnManager.SetCurrentScriptID(_savingSlot))
        {
          e.Result = 0;
          LogUtilities.PrintLogMessage("BW DIAGNOSTICA (grafica): ERRORE in SetCurrentScriptID. ");
          return;
        }
        LogUtilities.PrintLogMessage("BW DIAGNOSTICA (grafica) - SetCurrentScriptID: correct! ");
        if (!svsConnManager.SetRunStatus())
        {
          e.Result = 0;
          LogUtilities.PrintLogMessage("BW DIAGNOSTICA (grafica): ERRORE in SetRunStatus. ");
          return;
        }
        LogUtilities.PrintLogMessage("BW DIAGNOSTICA (grafica) - SetRunStatus: correct! ");

        // counter indexes the rotating bitmap files in _diagnDir; absoluteFrameCounter counts
        // every frame received since the run started.
        int counter = 0;
        byte[] results;
        bool acquire = true;

        int concStatus = -1;
        string concString = "";

        e.Result = 1;//default
        int nAttemptsAcq = 0;

        while (acquire)
        {
          // GetGraphicResult status: 0 delivers a frame and results; 1 delivers nothing and the
          // loop keeps polling; 2 is an error tolerated once; any other value ends the run. Any 0
          // or 1 resets the retry count, so the sequence 2,0,2 keeps running while 2,2 stops with
          // Result 0.
          concStatus = svsConnManager.GetGraphicResult(ref _imageFrame, out results, out concString);

          switch (concStatus)
          {
            case 2:
              nAttemptsAcq++;
              if (nAttemptsAcq >= 2)
              {
                e.Result = 0;
                acquire = false;
                LogUtilities.PrintLogMessage("BW DIAGNOSTICA (grafica) - ERRORE in GetGraphicResult dopo " + absoluteFrameCounter + " frame: " + concString);
              }
              break;
            case 0:
              {
              nAttemptsAcq = 0;
              // counter runs from 0 to _bufferSize inclusive before wrapping, so _bufferSize + 1
              // files are reused in turn, e.g. with _bufferSize 3 the names are image0 to image3
              // and then image0 again.
              string filename = _diagnDir + "/image" + counter + ".bmp";
              // A return code of 1 from FrameToBmpFile ends the run with failure. The counters
              // below still advance for that frame.
              int retCode = BitmapUtilities.FrameToBmpFile(_imageFrame, filename);
              if (retCode == 1)
              {
                e.Result = 0;
                acquire = false;
              }
              else
              {
                toolContainer1.Invalidate();

                Bitmap img = null;
                // The frame is read back from the file just written. A null bitmap is only logged
                // to the console and is still handed to the film strip.
                LoadBitmap(out img, filename);
                if (img == null)
                    Console.WriteLine("Bitmap null");
                filmStripContainer1.FilmStrip.LoadImage(img);

                // ResultString is cleared before the new results are parsed. The parse runs on the
                // UI thread and the worker waits for it to finish.
                _curInspection.ResultString = "";

                LoadInspectionResultFromStream(results, _curInspection);

                // Result text is drawn on the tool container only when _modelType is 0.
                if (_modelType == 0)
                {
                  toolContainer1.DrawResultsText(_curInspection.CurExecutionResult);
                }

                UpdateImgSaving();

                // Copies of the displayed image are saved only with NOPRERUN mode and an image
                // saving mode of 1. _imageSavingCounter wraps to 0 after reaching
                // _nRunImagesSaving, so indexes 0 to _nRunImagesSaving are reused. A failed save
                // is logged and does not stop the loop.
                if ((_curInspection.PreRunMode == (int)Inspection.PRERUN_MODE.NOPRERUN) && (_curInspection.ImageSavingMode.IntResult == 1))
                {
                  try
                  {
                    using (Image img2 = (Image)toolContainer1.BackgroundImage.Clone())
                    {
                      img2.Save(_savingRunImagesDir + "/image" + _imageSavingCounter + ".bmp");
                      
                      if (_imageSavingCounter == _nRunImagesSaving) _imageSavingCounter = 0;
                      else _imageSavingCounter++;
                    }
                  }
                  catch (Exception exc)
                  {
                    LogUtilities.PrintLogMessage(exc);
                    Console.WriteLine("ECCEZIONE IN SALVATAGGIO IMMAGINI: " + exc.Message + " " + exc.StackTrace);
                  }
                }
              }

              if (counter == _bufferSize)
              {
                counter = 0;
              }
              else
              {
                counter++;
              }

              absoluteFrameCounter++;
              // The rate is frames received divided by frameRateCounter, and it is skipped while
              // that counter is still 0. The text is cut to four characters, e.g. 37 frames over 3
              // gives "12.333333", shown as "12.3".
              if (frameRateCounter != 0)
              {
                string frameRateStr = "" + (((float)absoluteFrameCounter / frameRateCounter));
                if (frameRateStr.Length > 4) frameRateStr = frameRateStr.Substring(0, 4);
                status_frameRate_message = " " + frameRateStr + " fps";
                UpdateStatus(frameRateLabel, status_frameRate + status_frameRate_message);
                UpdateStatus(frameNbrLabel, "FRAME N: " + absoluteFrameCounter);
              }

              concString = "";

              break;
              }
            case 1:
              nAttemptsAcq = 0;
              break;
            default:
              e.Result = 0;
              acquire = false;
              break;
          }

  
          // Cancellation is checked once per pass, so a stop request takes effect only after the
          // current GetGraphicResult call returns.
          if (worker.CancellationPending) acquire = false;
        }

        // Once the loop ends, the sensor is put back to live status if it is still connected; a
        // failure there also sets Result to 0.
        if (svsConnManager.IsConnected)
        {
          if (!svsConnManager.SetLiveStatus())
          {
            e.Result = 0;
            LogUtilities.PrintLogMessage("BW DIAGNOSTICA (grafica): ERRORE in SetLiveStatus. ");
            return;
          }
          LogUtilities.PrintLogMessage("BW DIAGNOSTICA (grafica) - SetLiveStatus: correct! ");
        }
        else
        {
          LogUtilities.PrintLogMessage("BW DIAGNOSTICA (grafica) - SetLiveStatus: sensor not connected. ");
        }
      }/* try */
      catch (Exception exc)
      {
        LogUtilities.PrintLogMessage("ECCEZIONE BW DIAGNOSTICA (grafica)");
        LogUtilities.PrintLogMessage(exc);
        throw;
      }
    }/* diagnosticWorker_DoWork() */

    /// <summary>
    /// Replaces every character with a code below 32 by its code in angle brackets and keeps all
    /// other characters, e.g. "A\r\n" becomes "A&lt;13&gt;&lt;10&gt;".
    /// </summary>
    private string ConvertString(string text)
    {
      char[] chars = text.ToCharArray();
      string newStr = "";
      for (int j = 0; j < chars.Length; j++)
      {
        if (chars[j] < 32)
          newStr += "<" + (int)chars[j] + ">";
        else
          newStr += chars[j];
      }
      return newStr;
    }

    /// <summary>
    /// When called off the UI thread it re-enters itself through Invoke, which blocks until the
    /// inspection has parsed the result bytes.
    /// </summary>
    private void LoadInspectionResultFromStream(byte[] results, SVSInspection inspection)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new LoadInspectionResultFromStreamCallback(LoadInspectionResultFromStream), new object[] { results, inspection });
      }
      else
      {
        inspection.LoadInspectionResultFromStream(results);
      }
    }/* LoadInspectionResultFromStream() */

    /// <summary>
    /// Locks the form for a graphic run: the run button reads Stop, navigation, steps, menus and
    /// image saving are disabled, the film strip is cleared and put in live mode, and the frame
    /// counters are reset before frameTimer starts. DoWork calls it through a blocking Invoke, so
    /// the counters are reset before the first frame is handled.
    /// </summary>
    private void ManageDiagnosticStatus()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new ManageDiagnosticStatusCallBack(ManageDiagnosticStatus));
      }
      else
      {
        diagnosticPanel.RunButtonEnabled = true;
        diagnosticPanel.RunButtonText = "Stop";
        
        stepsPanel1.TestButtonEnabled = false;
        stepsPanel1.SettingsButtonEnabled = false;
        stepsPanel1.OutputButtonEnabled = false;
        splitter221.ButtonsVisible = false;
        stepsPanel1.TaskBoxEnabled = false;
        FSUpToolStripButton.Enabled = false;
        FSDownToolStripButton.Enabled = false;
        filmStripContainer1.ButtonBackEnabled = false;
        filmStripContainer1.ButtonFwEnabled = false;
        filmStripContainer1.FilmStrip.Clear();
        filmStripContainer1.FilmStrip.RUNNING = true;
        if (stepsPanel1.StepEnabled((int)ApplicationStep.ReferenceImage)) stepsPanel1.SetStepEnabled((int)ApplicationStep.ReferenceImage, false);
        if (stepsPanel1.StepEnabled((int)ApplicationStep.ToolsSetting)) stepsPanel1.SetStepEnabled((int)ApplicationStep.ToolsSetting, false);
        saveImageButton.Enabled = false;
        filmStripContainer1.FilmStrip.LiveEnabled = true;
        sensorToolStripMenuItem.Enabled   = false;
        sensorToolStripSplitButton.Enabled = false;
        toolStrip1.Enabled = false;
        menuStrip1.Enabled = false;

        absoluteFrameCounter = 0;
        frameRateCounter = 0;
        frameTimer.Start();
      }
    }/* ManageDiagnosticStatus() */

    /// <summary>
    /// Creates the diagnostic view once and reuses it on later calls, then selects it on the
    /// statistics panel unless that panel is already active.
    /// </summary>
    private void InitDiagnosticView()
    {
      if (diagnosticView == null)
      {
        diagnosticView = new DiagnosticView(culture);
        diagnosticView.BackColor = System.Drawing.Color.WhiteSmoke;
        diagnosticView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        diagnosticView.Dock = System.Windows.Forms.DockStyle.Fill;
        diagnosticView.Location = new System.Drawing.Point(61, 1);
        diagnosticView.Margin = new System.Windows.Forms.Padding(1);
        diagnosticView.Name = "diagnosticView";
        diagnosticView.Size = new System.Drawing.Size(642, 465);
        diagnosticView.TabIndex = 1;
        diagnosticView.Model = _curInspection;
        diagnosticView.UserEvent += new DiagnosticView.UserEventHandler(diagnosticView_UserEvent);
      }
      if (_activePanel != (int)PanelIndexes.STATISTICS) SetButtonSelected(sButton, diagnosticView);
    }/* InitDiagnosticView() */

    /// <summary>
    /// Lock-down for the run without graphics. It shows the diagnostic view, turns off input
    /// selection and clears its graph points, and it leaves the film strip, frame counters and
    /// frameTimer untouched.
    /// </summary>
    private void ManageFastDiagnosticStatus()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new ManageFastDiagnosticStatusCallBack(ManageFastDiagnosticStatus));
      }
      else
      {
        diagnosticPanel.RunButtonEnabled = true;
        diagnosticPanel.RunButtonText = "Stop";
        InitDiagnosticView();
        stepsPanel1.TestButtonEnabled = false;
        stepsPanel1.SettingsButtonEnabled = false;
        stepsPanel1.OutputButtonEnabled = false;
        splitter221.ButtonsVisible = false;
        stepsPanel1.TaskBoxEnabled = false;
        diagnosticView.EnableInputSelection  = false;
        diagnosticView.ResetGraphPoints();
        FSUpToolStripButton.Enabled = false;
        FSDownToolStripButton.Enabled = false;
        filmStripContainer1.ButtonBackEnabled = false;
        filmStripContainer1.ButtonFwEnabled = false;
        if (stepsPanel1.StepEnabled((int)ApplicationStep.ReferenceImage)) stepsPanel1.SetStepEnabled((int)ApplicationStep.ReferenceImage, false);
        if (stepsPanel1.StepEnabled((int)ApplicationStep.ToolsSetting)) stepsPanel1.SetStepEnabled((int)ApplicationStep.ToolsSetting, false);
        saveImageButton.Enabled  = false;
        sensorToolStripMenuItem.Enabled = false;
        sensorToolStripSplitButton.Enabled  = false;
        toolStrip1.Enabled = false;
        menuStrip1.Enabled = false;
      }
    }/* ManageFastDiagnosticStatus() */

    /// <summary>
    /// Same as the three-argument overload with autoHide fixed to true. Invoke passes three
    /// arguments, so the call is re-entered through that overload on the UI thread.
    /// </summary>
    private void DisplayMessage(int type, string message)
    {
      bool autoHide = true;
      if (workerWindow.InvokeRequired || this.InvokeRequired)
      {
        this.Invoke(new DisplayMessageCallBack(DisplayMessage), new object[] { type, message, autoHide });
      }
      else
      {
        // A new worker window is created only when the current one is hidden, so a visible window
        // is reused and its content is replaced.
        if (!workerWindow.Visible)
        {
          workerWindow = new WorkerWindowVariableDim(culture, autoHide, this);
        }
        workerWindow.AutoHide = autoHide;

        // Type 0 and type 1 show modal message boxes, the second titled ERROR. Type 2 puts an
        // error and type 3 an info message in the worker window. Type 4 shows a warning with a
        // do-not-show-again box, and it is skipped entirely once _disableWarnings is set.
        switch (type)
        {
          case 0:
            MessageBox.Show(this, message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            break;
          case 1:
            MessageBox.Show(this, message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            break;
          case 2:
            workerWindow.DoNotShowAgainVisible = false;
            workerWindow.ErrorMessage = message;            
            workerWindow.WindowImage = Resources.errorIcon;
            workerWindow.ButtonVisible = true;
            workerWindow.Show();
            break;
          case 3:
            workerWindow.DoNotShowAgainVisible = false;
            workerWindow.Message = message;
            workerWindow.WindowImage = Resources.infoIcon;
            workerWindow.ButtonVisible = true;
            workerWindow.Show();
            break;
          case 4:
            if (!_disableWarnings)
            {
              workerWindow.DoNotShowAgainVisible = true;
              workerWindow.Message = message;
              workerWindow.WindowImage = Resources.infoIcon;
              workerWindow.ButtonVisible = true;
              // NotShowAgain removes this subscription when it runs, which keeps it from piling up
              // across warnings.
              workerWindow.UserEvent += new WorkerWindowVariableDim.UserEventHandler(NotShowAgain);
              workerWindow.Show();
            }
            break;
        }
        // Runs for every type, including after a modal message box has closed.
        workerWindow.BringToFront();        
      }

    }/* DisplayMessage() */

    /// <summary>
    /// Shows a message of the given type; autoHide is applied to the worker window, and to any
    /// window newly created for this call.
    /// </summary>
    private void DisplayMessage(int type, string message, bool autoHide)
    {
      if (workerWindow.InvokeRequired || this.InvokeRequired)
      {
        this.Invoke(new DisplayMessageCallBack(DisplayMessage), new object[] { type, message, autoHide });
      }
      else
      {
        if (!workerWindow.Visible)
        {
          workerWindow = new WorkerWindowVariableDim(culture, autoHide, this);
        }
        workerWindow.AutoHide = autoHide;

        switch (type)
        {
          case 0:
            MessageBox.Show(this, message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            break;
          case 1:
            MessageBox.Show(this, message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            break;
          case 2:
            workerWindow.DoNotShowAgainVisible = false;
            workerWindow.ErrorMessage = message;
            workerWindow.WindowImage = Resources.errorIcon;
            workerWindow.ButtonVisible = true;
            workerWindow.Show();
            break;
          case 3:
            workerWindow.DoNotShowAgainVisible = false;
            workerWindow.Message = message;
            workerWindow.WindowImage = Resources.infoIcon;
            workerWindow.ButtonVisible = true;
            workerWindow.Show();
            break;
          case 4:
            if (!_disableWarnings)
            {
              workerWindow.DoNotShowAgainVisible = true;
              workerWindow.Message = message;
              workerWindow.WindowImage = Resources.infoIcon;
              workerWindow.ButtonVisible = true;
              workerWindow.UserEvent += new WorkerWindowVariableDim.UserEventHandler(NotShowAgain);
              workerWindow.Show();
            }
            break;
        }
        workerWindow.BringToFront();        
      }

    }/* DisplayMessage() */

    /// <summary>
    /// Stores the state of the do-not-show-again box in _disableWarnings and closes the window.
    /// Removing the handler with a new delegate instance works because delegates compare equal when
    /// they share target and method.
    /// </summary>
    private void NotShowAgain(object sender, System.EventArgs se)
    {
      workerWindow.DoNotShowAgainVisible = false;
      workerWindow.UserEvent -= new WorkerWindowVariableDim.UserEventHandler(NotShowAgain);
      if (workerWindow.DoNotShowAgainChecked)
      {
        _disableWarnings = true;
      }
      else
      {
        _disableWarnings = false;
      }
      workerWindow.Close();
    }/* NotShowAgain() */

    /// <summary>
    /// Actions: 0 and 1 start and stop the worker without graphics, 2 and 3 do the same for the
    /// graphic worker, 4 shows the statistics view, 5 returns to the image panel, and 6 sends a
    /// software trigger. Checking the button text keeps a start from running twice while a run is
    /// active, and a stop from running while nothing is running.
    /// </summary>
    private void diagnosticPanel_UserEvent(object sender, UserEventArgs se)
    {
      switch (se._action)
      {
        case 0:
          VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage("Start run.");
          if (diagnosticPanel.RunButtonText.ToUpper().Equals("STOP")) return;
          // A busy BackgroundWorker rejects RunWorkerAsync, so the busy one is cancelled and
          // replaced by a new worker wired to the same three handlers.
          if (fastDiagnosticWorker.IsBusy)
          {
            VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage("Start run (graphic disabled): fastDiagnosticWorker is Busy. ");
            fastDiagnosticWorker.CancelAsync();
            fastDiagnosticWorker.Dispose();
            fastDiagnosticWorker = new BackgroundWorker();
            fastDiagnosticWorker.WorkerReportsProgress = true;
            fastDiagnosticWorker.WorkerSupportsCancellation = true;
            fastDiagnosticWorker.DoWork += new DoWorkEventHandler(fastDiagnosticWorker_DoWork);
            fastDiagnosticWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(fastDiagnosticWorker_RunWorkerCompleted);
            fastDiagnosticWorker.ProgressChanged += new ProgressChangedEventHandler(fastDiagnosticWorker_ProgressChanged);
          }
            diagnosticPanel.RunButtonEnabled = false;
            // If the inspection is not saved on the sensor, it is saved and diagnosticPending
            // records the request; no worker is started on this path.
            if (!_savedOnSensor)
            {
              diagnosticPending = true;
              SaveInspectionOnline();
            }
            else
            {
              SetConsoleEnabled(false);
              SetEnableImagePanel(false);
              SetEnableOutputs(false);
              fastDiagnosticWorker.RunWorkerAsync();
            }
          break;
        case 1:
          VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage("Stop run.");
          if (diagnosticPanel.RunButtonText.ToUpper().Equals("START")) return;
          diagnosticPanel.RunButtonEnabled = false;
          fastDiagnosticWorker.CancelAsync();
          break;
        case 2:
          VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage("Start run.");
          if (diagnosticPanel.RunButtonText.ToUpper().Equals("STOP")) return;
          if (diagnosticWorker.IsBusy)
          {
            string outStr_start_run = "Start run (graphic enabled): diagnosticWorker is Busy. ";
            Console.WriteLine(outStr_start_run);
            VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(outStr_start_run);
            diagnosticWorker.CancelAsync();
            diagnosticWorker.Dispose();
            diagnosticWorker = new BackgroundWorker();
            diagnosticWorker.WorkerReportsProgress = true;
            diagnosticWorker.WorkerSupportsCancellation = true;
            diagnosticWorker.DoWork += new DoWorkEventHandler(diagnosticWorker_DoWork);
            diagnosticWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(diagnosticWorker_RunWorkerCompleted);
            diagnosticWorker.ProgressChanged += new ProgressChangedEventHandler(diagnosticWorker_ProgressChanged);
          }
          // The button stays disabled until ManageDiagnosticStatus re-enables it with the Stop
          // text.
          diagnosticPanel.RunButtonEnabled = false;
          if (!_savedOnSensor)
          {
            diagnosticPending = true;
            SaveInspectionOnline();
          }
          else
          {
            SetConsoleEnabled(false);
            SetEnableStatistics(false);
            Console.WriteLine("diagnosticWorker.RunWorkerAsync");
            diagnosticWorker.RunWorkerAsync();
          }
          break;
        case 3:
          VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage("Stop run.");
          if (diagnosticPanel.RunButtonText.ToUpper().Equals("START")) return;
          // The run ends at the worker's next cancellation check, and the completion handler
          // restores the Start text and re-enables the button.
          diagnosticPanel.RunButtonEnabled = false;  
          diagnosticWorker.CancelAsync();
          break;
        case 4:
          InitDiagnosticView();
          break;
        case 5:
          if (_activePanel == (int)PanelIndexes.STATISTICS) SetButtonSelected(ipButton, toolContainer1);
          break;
        case 6:
          svsConnManager.SendTrigger();
          break;
      }
    }/* diagnosticPanel_UserEvent() */

    /// <summary>
    /// Actions: 0 starts a live test and 1 stops it, 2 sends a software trigger, 3 to 5 refresh the
    /// outputs but only while in RUN_STEP, and 6 calls FSLoad.
    /// </summary>
    private void runPanel2_UserEvent(object sender, UserEventArgs se)
    {
      switch (se._action)
      {
        case 0:
          VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage("Start test.");
          stepsPanel1.StartButtonEnabled = false;
          stepsPanel1.OutputButtonEnabled = false;
          SetEnableStatistics(false);
          if (!_live) StartLive();
          break;
        case 1:
          VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage("Stop test.");
          if (_live) StopLive();
          SetEnableStatistics(true);
          // After a test stops, the start button comes back only when RunEnabled allows it, while
          // the output button is always re-enabled.
          if (RunEnabled()) stepsPanel1.StartButtonEnabled = true;
          stepsPanel1.OutputButtonEnabled = true;
          break;
        case 2:
          svsConnManager.SendTrigger();
          break;
        case 3:
          if (_step == RUN_STEP) UpdateOutputs();
          break;
        case 4:
          if (_step == RUN_STEP) UpdateOutputs();
          break;
        case 5:
          if (_step == RUN_STEP) UpdateOutputs();
          break;
        case 6:
          FSLoad();
          break;
      }
    }/* runPanel2_UserEvent() */
  }
}
