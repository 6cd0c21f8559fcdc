/*
 * Runs the loaded inspection on the sensor through simCommManager, and answers the
 * save-before-continuing prompts. UpdateInspectionResults picks one of two paths. It either
 * teaches on the reference frame or executes on the current frame, resending the serialized
 * inspection when needed. It then reads the raw result bytes and, on SIM_140, builds the display
 * strings for the Ethernet and serial channels. After loading the results it calls UpdateOutputs
 * and UpdateImgSaving, which fill IntResult in the four output parameter entries and in the
 * image-saving parameters from tool results. A non-teach run that asks for saving then writes a
 * screenshot into a rotating set of files. The ManageRequestForSaving* handlers react to a Yes, No
 * or code-2 answer: they call PreSavingOnPC, start or restore the pending task through
 * _newTaskPending, StartNewTask and the step panel, or disconnect.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Linq;
using System.Windows.Forms;
using InspManagerDLL;
using VisionToolLibrary5;
using VisionToolLibrary5.Utils;
using PelraLor;
using CustomSteps;
using System.Threading;

using System.Timers;

namespace BLayout
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Frame whose FramePixel buffer is sent to the sensor by Execute on every non-teach run.
        /// </summary>
        private BitmapUtilities.SVSFrame _imageFrame;
        /// <summary>
        /// Reference frame whose FramePixel buffer is sent by Teach when Teaching is true.
        /// </summary>
        private BitmapUtilities.SVSFrame _refImageFrame;

        #region CONSTRUCTORS

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Sets ImageSavingMode.IntResult to 1 when the current run's image is to be saved and to 0
        /// otherwise. UpdateInspectionResults reads that value right after this returns, to decide
        /// whether to write the screenshot.
        /// </summary>
        private void UpdateImgSaving()
        {
            // Invoke runs the same method on the UI thread and blocks until it finishes, so
            // IntResult is already set when the caller continues.
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateImgSavingCallBack(UpdateImgSaving));
            }
            else
            {
                if(_curInspection != null)
                {
                    //bool check all result
                    bool result = true;
                    // AND of every tool's Result; an empty pool leaves it true. Only the
                    // ALL_TOOL_OK and ANY_TOOL_KO cases use it.
                    foreach (LogicalTool tool in _curInspection.InspectionToolsPool)
                    {
                        result = result && tool.Result;
                    }

                    InspImgSavingParams imgSavingParams = _curInspection.ImageSavingMode;
                    // The two fixed modes ignore tool results. The other modes set 1 on a passing
                    // condition, except ANY_TOOL_KO, which inverts it so that images of failed
                    // runs are saved.
                    switch (imgSavingParams.Mode)
                    {
                        case IMG_SAVING_MODES.NO_SAVING:
                            imgSavingParams.IntResult = 0;
                            break;
                        case IMG_SAVING_MODES.SAVING_ALWAYS_ON:
                            imgSavingParams.IntResult = 1;
                            break;
                        // Only the first tool in the pool whose type is a locator is checked; the
                        // break stops the search there. If the pool has no locator, IntResult
                        // keeps the value from the previous run.
                        case IMG_SAVING_MODES.SAVING_LOC_OK:
                            //trova un locator
                            foreach (LogicalTool tool in _curInspection.InspectionToolsPool)
                            {
                                if (SVSToolFactory.IsLocator(tool.ToolType))
                                {
                                    if (tool.Result && tool.Connected)
                                    {
                                        imgSavingParams.IntResult = 1;
                                    }
                                    else
                                    {
                                        imgSavingParams.IntResult = 0;
                                    }

                                    break;
                                }
                            }
                            break;
                        case IMG_SAVING_MODES.SAVING_ALL_TOOL_OK:
                            //controlla tutti i tool
                            if (result)
                            {
                                imgSavingParams.IntResult = 1;
                            }
                            else
                            {
                                imgSavingParams.IntResult = 0;
                            }

                            break;
                        // Opposite of the case above: result true (all tools passed) gives 0 and
                        // any failing tool gives 1.
                        case IMG_SAVING_MODES.SAVING_ANY_TOOL_KO:
                            //controlla tutti i tool
                            if (result)
                            {
                                imgSavingParams.IntResult = 0;
                            }
                            else
                            {
                                imgSavingParams.IntResult = 1;
                            }
                            break;
                        // Uses the tool at InputPosition; the image is saved only if that tool
                        // both passed and is Connected.
                        case IMG_SAVING_MODES.SAVING_TOOL_POSITION:
                            //DIPENDE DALLA POSIZIONE
                            int toolPos = imgSavingParams.InputPosition;
                            //trovo il tool
                            LogicalTool inputTool = (LogicalTool)_curInspection.GetToolAt(toolPos);
                            if (inputTool.Result && inputTool.Connected)
                            {
                                imgSavingParams.IntResult = 1;
                            }
                            else
                            {
                                imgSavingParams.IntResult = 0;
                            }
                            break;
                    }
                }

            }
        }

        /// <summary>
        /// Computes IntResult for each of the inspection's four output parameter entries from its
        /// Mode, its ActivationLogic and the latest tool results. ActivationLogic 0 means active
        /// gives 1, and any other value inverts the level. For example, in SIGNAL_ALL_TOOLS_OK with
        /// every tool passing, logic 0 gives 1 and logic 1 gives 0.
        /// </summary>
        private void UpdateOutputs()
        {

            // Outputs are left untouched while the form is in the diagnostic state.
            if (_state == STATE_DIAGNOSTIC)
            {
                return;
            }

            if (_curInspection == null)
            {
                return;
            }
            
            //bool check all result
            bool result = true;
            // AND of all tool results, true for an empty pool; used by the ALL_TOOLS_OK and
            // ALL_TOOLS_KO modes.
            foreach (LogicalTool tool in _curInspection.InspectionToolsPool)
            {
                result = result && tool.Result;
            }
            InspOutputParams[] localInspectionOutputParams = _curInspection.InspectionOutputParams;

            // k runs 1 to 4 and index k - 1 addresses entries 0 to 3, so InspectionOutputParams
            // must hold at least four entries.
            for (int k = 1; k <= 4; k++)
            {
                switch (localInspectionOutputParams[k - 1].Mode)
                {
                    // These signal modes do not depend on the inspection, so the level is fixed: 0
                    // with ActivationLogic 0, 1 otherwise.
                    case OUTPUT_MODES.SIGNAL_ALWAYS_ON:
                    case OUTPUT_MODES.SIGNAL_READY:
                    case OUTPUT_MODES.SIGNAL_BUSY:
                    case OUTPUT_MODES.SIGNAL_ERROR:
                    case OUTPUT_MODES.SIGNAL_STROBE:
                        if (localInspectionOutputParams[k - 1].ActivationLogic == 0)
                        {
                            localInspectionOutputParams[k - 1].IntResult = 0;
                        }
                        else
                        {
                            localInspectionOutputParams[k - 1].IntResult = 1;
                        }
                        break;
                    // With ActivationLogic 0 the level toggles on every call (0 becomes 1,
                    // anything else becomes 0). With any other logic a 0 stays 0 and any non-zero
                    // value becomes 1.
                    case OUTPUT_MODES.SIGNAL_CHANGE_WITH_INSPECTION:
                        if (localInspectionOutputParams[k - 1].IntResult == 0)
                        {
                            if (localInspectionOutputParams[k - 1].ActivationLogic == 0)
                            {
                                localInspectionOutputParams[k - 1].IntResult = 1;
                            }
                            else
                            {
                                localInspectionOutputParams[k - 1].IntResult = 0;
                            }
                        }
                        else
                        {
                            if (localInspectionOutputParams[k - 1].ActivationLogic == 0)
                            {
                                localInspectionOutputParams[k - 1].IntResult = 0;
                            }
                            else
                            {
                                localInspectionOutputParams[k - 1].IntResult = 1;
                            }
                        }
                        break;
                    // As in UpdateImgSaving, only the first locator in the pool decides. Without a
                    // locator this output keeps its previous IntResult.
                    case OUTPUT_MODES.SIGNAL_LOC_OK:
                        //trova un locator
                        foreach (LogicalTool tool in _curInspection.InspectionToolsPool)
                        {
                            if (SVSToolFactory.IsLocator(tool.ToolType))
                            {
                                if (tool.Result && tool.Connected)
                                {
                                    if (localInspectionOutputParams[k - 1].ActivationLogic == 0)
                                    {
                                        localInspectionOutputParams[k - 1].IntResult = 1;
                                    }
                                    else
                                    {
                                        localInspectionOutputParams[k - 1].IntResult = 0;
                                    }
                                }
                                else
                                {
                                    if (localInspectionOutputParams[k - 1].ActivationLogic == 0)
                                    {
                                        localInspectionOutputParams[k - 1].IntResult = 0;
                                    }
                                    else
                                    {
                                        localInspectionOutputParams[k - 1].IntResult = 1;
                                    }
                                }

                                break;
                            }
                        }
                        break;
                    // Active when every tool passed.
                    case OUTPUT_MODES.SIGNAL_ALL_TOOLS_OK:
                        //controlla tutti i tool
                        if (result)
                        {
                            if (localInspectionOutputParams[k - 1].ActivationLogic == 0)
                            {
                                localInspectionOutputParams[k - 1].IntResult = 1;
                            }
                            else
                            {
                                localInspectionOutputParams[k - 1].IntResult = 0;
                            }
                        }
                        else
                        {
                            if (localInspectionOutputParams[k - 1].ActivationLogic == 0)
                            {
                                localInspectionOutputParams[k - 1].IntResult = 0;
                            }
                            else
                            {
                                localInspectionOutputParams[k - 1].IntResult = 1;
                            }
                        }

                        break;

                    // Levels are the mirror of SIGNAL_ALL_TOOLS_OK: with logic 0, all tools
                    // passing gives 0 and any failing tool gives 1.
                    case OUTPUT_MODES.SIGNAL_ALL_TOOLS_KO:
                        //controlla tutti i tool
                        if (result)
                        {
                            if (localInspectionOutputParams[k - 1].ActivationLogic == 0)
                            {
                                localInspectionOutputParams[k - 1].IntResult = 0;
                            }
                            else
                            {
                                localInspectionOutputParams[k - 1].IntResult = 1;
                            }
                        }
                        else
                        {
                            if (localInspectionOutputParams[k - 1].ActivationLogic == 0)
                            {
                                localInspectionOutputParams[k - 1].IntResult = 1;
                            }
                            else
                            {
                                localInspectionOutputParams[k - 1].IntResult = 0;
                            }

                        }
                        break;
                    // Any mode not listed above is handled like SIGNAL_TOOL_POSITION: the tool at
                    // InputPosition must have passed and be Connected.
                    case OUTPUT_MODES.SIGNAL_TOOL_POSITION:
                    default:
                        //DIPENDE DALLA POSIZIONE
                        int toolPos = localInspectionOutputParams[k - 1].InputPosition;
                        //trovo il tool
                        LogicalTool inputTool = (LogicalTool)_curInspection.GetToolAt(toolPos);
                        if (inputTool.Result && inputTool.Connected)
                        {
                            if (localInspectionOutputParams[k - 1].ActivationLogic == 0)
                            {
                                localInspectionOutputParams[k - 1].IntResult = 1;
                            }
                            else
                            {
                                localInspectionOutputParams[k - 1].IntResult = 0;
                            }
                        }
                        else
                        {
                            if (localInspectionOutputParams[k - 1].ActivationLogic == 0)
                            {
                                localInspectionOutputParams[k - 1].IntResult = 0;
                            }
                            else
                            {
                                localInspectionOutputParams[k - 1].IntResult = 1;
                            }

                        }

                        break;
                }
            }

            // The updated array is handed back through the property once all four entries are set.
            _curInspection.InspectionOutputParams = localInspectionOutputParams;
        }

        /// <summary>
        /// Runs the inspection once on the frames already loaded in the form; the success flag is
        /// discarded.
        /// </summary>
        private void TestOffline()
        {
            UpdateInspectionResults();
        }

        /// <summary>
        /// Runs the current inspection once on the sensor and refreshes everything that depends on
        /// the result. It returns false without running when there is no inspection or no tool. It
        /// also returns false when any sensor call (SetInspection, Teach, Execute, GetResult)
        /// fails; in that case _mouseCapture is cleared and the timer is stopped. Returns true
        /// after results, outputs, menus and the optional image save are all updated.
        /// </summary>
        private bool UpdateInspectionResults()
        {
            if (_curInspection == null)
            {
                return false;
            }

            // With no tools there is nothing to run, and Updating and the timer are not touched.
            if (_curInspection.InspectionToolsPool.Count == 0)
            {
                return false;
            }

            // Separator taken from the inspection; it is inserted between the length, OK and body
            // fields of the result string built below.
            semicolon = _curInspection.Semicolon;

            // Updating is reset only at the end of a successful run; a failed step stops the timer.
            simExecutionTimer.Start();
            Updating = true;
            // Each tool is flagged while its result is pending; the flags are cleared only in the
            // loop after the result stream is loaded, so an early return leaves them set.
            foreach (LogicalTool tool in _curInspection.InspectionToolsPool)
            {
                tool._updatingResult = true;
            }

            // Teach path: the inspection is always resent with PRERUN mode and then taught on the
            // reference frame, not on the current image.
            if (Teaching == true)
            {
                _curInspection.PreRunMode = (int)Inspection.PRERUN_MODE.PRERUN;

                // PreRunMode is set before serializing so that the sent byte stream carries it;
                // the stream layout follows the version derived from _simVersion.
                byte[] inspBS = _curInspection.GetSVSInspectionAsStream(Versions.GetBytestreamVersion(_simVersion));

                if (simCommManager.SetInspection(inspBS) == false)
                {
                    LogUtilities.PrintLogMessage("Errore SETINSP");
                    _mouseCapture = false;
                    simExecutionTimer.Stop();
                    return false;
                }

                if (simCommManager.Teach(_refImageFrame.FramePixel) == false)
                {
                    LogUtilities.PrintLogMessage("Errore TEACH");
                    _mouseCapture = false;
                    simExecutionTimer.Stop();
                    return false;
                }
                
                Console.WriteLine("-------------RETEACH--------------");
                // The sensor now holds the current inspection, so the next execute run does not
                // need to resend it.
                ToolModified = false;
            }
            else
            {
                // Execute path: the inspection is resent only when ToolModified says the local
                // copy changed since the last send.
                if (ToolModified)
                {
                    _curInspection.PreRunMode = (int)Inspection.PRERUN_MODE.PRERUN;

                    byte[] inspBS = _curInspection.GetSVSInspectionAsStream(Versions.GetBytestreamVersion(_simVersion));

                    if (simCommManager.SetInspection(inspBS) == false)
                    {
                        LogUtilities.PrintLogMessage("Errore SETINSP");
                        _mouseCapture = false;
                        simExecutionTimer.Stop();
                        return false;
                    }
                    ToolModified = false;
                }
                // Switching to NOPRERUN after any send marks this run as an execute run. Later
                // checks on NOPRERUN let only such runs draw result text and save images; teach
                // runs keep PRERUN and skip both.
                _curInspection.PreRunMode = (int)Inspection.PRERUN_MODE.NOPRERUN;

                if (simCommManager.Execute(_imageFrame.FramePixel) == false)
                {
                    LogUtilities.PrintLogMessage("Errore EXECUTE");
                    _mouseCapture = false;
                    simExecutionTimer.Stop();
                    return false;
                }
            }

            byte[] resultBytes = null;
            // The raw result bytes are read on both paths and loaded into the inspection further
            // down.
            if (simCommManager.GetResult(out resultBytes) == false)
            {
                LogUtilities.PrintLogMessage("Errore GETRESULT");
                _mouseCapture = false;
                simExecutionTimer.Stop();
                return false;
            }
            // On SIM_140 the sensor also returns a text result, which is reshaped here into an
            // Ethernet string and a serial string for UpdateOutputPanelAdv. Otherwise ResultString
            // is just emptied.
            if (SIM_140)
            {
                string resString = "";
                string serialResult = "";
                string ethernetResult = "";

                if (simCommManager.GetResultString(out resString))
                {
                    // Only the text before the first NUL character is used.
                    string[] res = resString.Split(new char[] { '\0' });
                    if (res[0].Length > 0)
                    {
                        string resultBody = "";
                        // Characters 128 and above become '?', so the body is plain 7-bit text;
                        // for example "5µm" becomes "5?m".
                        for (int i = 0; i < res[0].Length; i++)
                        {
                            char c = res[0][i];
                            if (c < 128)
                            {
                                resultBody += c;
                            }
                            else
                            {
                                resultBody += '?';
                            }
                        }
                        // The length is taken from the filtered body before any prefix is added.
                        // For example, body "ABC" with the length option on becomes "00003", the
                        // separator, then "ABC". PadLeft only pads, so a body longer than 99999
                        // characters gives a longer prefix.
                        string lenghtString = resultBody.Length.ToString();
                        if (_lenghtResString == true)
                        {
                            resultBody = lenghtString.PadLeft(5, '0') + semicolon + resultBody;
                        }
                        // The OK prefix goes in front of the length prefix: with both options on,
                        // the order is "OK", separator, "00003", separator, body.
                        if (_okResString == true)
                        {
                            resultBody = "OK" + semicolon + resultBody;
                        }
                        // The Ethernet version is the body plus a fixed trailing marker, without
                        // header or terminator.
                        ethernetResult = resultBody + "<0>";
                        // Control characters below 32 in the header are written as their decimal
                        // code in angle brackets so they are visible; a carriage return shows as
                        // "<13>". Other characters are copied as they are.
                        if (_headerString != null)
                        {
                            char[] headerCharArray = _headerString.ToCharArray();
                            for (int i = 0; i < headerCharArray.Length; i++)
                            {
                                if (headerCharArray[i] < 32)
                                {
                                    serialResult += "<" + (int)headerCharArray[i] + ">";
                                }
                                else
                                {
                                    serialResult += headerCharArray[i];
                                }
                            }
                        }
                        // The serial version is the escaped header, the body, and then the escaped
                        // terminator.
                        serialResult += resultBody;
                        // Same escaping as the header: characters below 32 become "<code>".
                        if (_terminatorString != null)
                        {
                            char[] terminatorCharArray = _terminatorString.ToCharArray();
                            for (int i = 0; i < terminatorCharArray.Length; i++)
                            {
                                if (terminatorCharArray[i] < 32)
                                {
                                    serialResult += "<" + (int)terminatorCharArray[i] + ">";
                                }
                                else
                                {
                                    serialResult += terminatorCharArray[i];
                                }
                            }
                        }
                        // ResultString keeps the body with its optional prefixes, but without
                        // header, terminator or the Ethernet marker.
                        _curInspection.ResultString = resultBody;
                        UpdateOutputPanelAdv(ethernetResult, serialResult);
                    }
                    else
                    {
                        // An empty text result is shown as NODATA& on both channels. The serial
                        // copy still gets the header and terminator, and ResultString is not
                        // changed on this path.
                        if (_headerString != null)
                        {
                            char[] headerCharArray = _headerString.ToCharArray();
                            for (int i = 0; i < headerCharArray.Length; i++)
                            {
                                if (headerCharArray[i] < 32)
                                {
                                    serialResult += "<" + (int)headerCharArray[i] + ">";
                                }
                                else
                                {
                                    serialResult += headerCharArray[i];
                                }
                            }
                        }
                        serialResult += "NODATA&";
                        if (_terminatorString != null)
                        {
                            char[] terminatorCharArray = _terminatorString.ToCharArray();
                            for (int i = 0; i < terminatorCharArray.Length; i++)
                            {
                                if (terminatorCharArray[i] < 32)
                                {
                                    serialResult += "<" + (int)terminatorCharArray[i] + ">";
                                }
                                else
                                {
                                    serialResult += terminatorCharArray[i];
                                }
                            }
                        }
                        UpdateOutputPanelAdv("NODATA&<0>", serialResult);
                    }
                }
            }
            else
            {
                _curInspection.ResultString = "";
            }

            // The UpdateOutputs flag on the inspection is cleared before the new result stream is
            // loaded into it.
            _curInspection.UpdateOutputs = false;
            _curInspection.LoadInspectionResultFromStream(resultBytes, Versions.GetBytestreamVersion(_simVersion));
            // ACM_teach_ok stays true unless some ShapeMatchTool reports TEMPLATE_QUALITY 0 after
            // loading; a pool with no ShapeMatchTool leaves it true.
            ACM_teach_ok = true;
            foreach (LogicalTool tool in _curInspection.InspectionToolsPool)
            {
                tool._updatingResult = false;
                if (tool is ShapeMatchTool)
                {
                    ShapeMatchTool t = (ShapeMatchTool)tool;
                    if (t.TEMPLATE_QUALITY == 0)
                    {
                        ACM_teach_ok = false;
                    }
                }
            }

            // The start button and both save-on-sensor menu items are re-evaluated after every
            // successful run, because their conditions can depend on the new results.
            stepsPanel1.StartButtonEnabled = RunEnabled();
            if (this.SaveOnSVSEnabled())
            {
                this.saveOnSVSToolStripMenuItem1.Enabled = true;
                this.saveOnSVSToolStripMenuItem.Enabled = true;
            }
            else
            {
                this.saveOnSVSToolStripMenuItem1.Enabled = false;
                this.saveOnSVSToolStripMenuItem.Enabled = false;
            }
            // Output levels must be computed after the results are loaded, since several modes
            // read tool Result and Connected.
            UpdateOutputs();
            // Result text is drawn only on execute runs with ModelType 0.
            if (_curInspection.PreRunMode == (int)Inspection.PRERUN_MODE.NOPRERUN && _curInspection.ModelType == 0)
            {
                //PRO
                this.toolContainer1.DrawResultsText(_curInspection.CurExecutionResult);
            }
            // Must run before the check below, which reads the ImageSavingMode.IntResult set here.
            UpdateImgSaving();
            //PRO
            if (_curInspection.PreRunMode == (int)Inspection.PRERUN_MODE.NOPRERUN && _curInspection.ImageSavingMode.IntResult == 1)
            {
                // Saves a clone of the tool container's background image; the using block disposes
                // the clone after saving.
                try
                {

                    using (System.Drawing.Image screenShotTemp = (System.Drawing.Image)this.toolContainer1.BackgroundImage.Clone())
                    {
                        // Files are named by counter, for example image0.bmp, image1.bmp, inside
                        // _savingRunImagesDir.
                        screenShotTemp.Save(_savingRunImagesDir + "/image" + _imageSavingCounter + ".bmp");
                        // The counter wraps after reaching _nRunImagesSaving, so _nRunImagesSaving
                        // + 1 files are reused in turn. With 3: image0, image1, image2, image3,
                        // then image0 is overwritten.
                        if (_imageSavingCounter == _nRunImagesSaving)
                        {
                            _imageSavingCounter = 0;
                        }
                        else
                        {
                            _imageSavingCounter++;
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // Any exception from cloning or saving is logged and swallowed, so the run
                    // still counts as successful. The counter advances only after a successful
                    // Save.
                    LogUtilities.PrintLogMessage(e);
                    Console.WriteLine("ECCEZIONE IN SALVATAGGIO IMMAGINI: " + e.Message + " " + e.StackTrace);
                }
            }

            // Reached only on success; this is where Updating is cleared and the timer stopped for
            // a completed run.
            Updating = false;
            simExecutionTimer.Stop();
            // The inspection's IntResult value 250 triggers a message box with
            // workerWindow_message250.
            if (_curInspection.IntResult == 250)
            {
                DisplayMessage(4, workerWindow_message250);
            }

            return true;
        }

        /// <summary>
        /// Returns true if at least one file name in the array has the accepted extension; an empty
        /// array gives false. For example, "a.bmp" and "b.txt" with BMP gives true. The flag is
        /// never cleared once set, because extensionAccepted does not change inside the loop.
        /// </summary>
        private bool CheckFileNamesExtensions(string[] fileNames, FILE_EXTENSIONS extensionAccepted)
        {
            bool filesOK = false;

            foreach (string fileName in fileNames)
            {
                // The extension is the text after the last dot; a name with no dot yields the
                // whole name and so does not match.
                string[] fileNameParts = fileName.Split(new char[] { '.' });
                string fileExtension = fileNameParts[fileNameParts.Length - 1];

                switch (extensionAccepted)
                {
                    case FILE_EXTENSIONS.BMP:
                        // The comparison ignores case, since the extension is upper-cased before
                        // comparing with the enum name "BMP".
                        if (fileExtension.ToUpper().Equals(FILE_EXTENSIONS.BMP.ToString()))
                        {
                            filesOK = true;
                        }
                        break;
                    case FILE_EXTENSIONS.SVS:
                        // The SVS choice accepts only the "SVS2" extension.
                        if (fileExtension.ToUpper().Equals("SVS2"))
                        {
                            filesOK = true;
                        }
                        break;
                    default:
                        filesOK = false;
                        break;
                }
            }

            return filesOK;
        }

        /// <summary>
        /// Clears all task state, records the new task as current, selects its box in the steps
        /// panel and then launches it. An unknown task value only resets the state and records the
        /// value.
        /// </summary>
        private void StartNewTask(int newTask)
        {
            // The reset comes first, so the launched task always starts from a cleared state.
            ResetState(ALL_TASKS);
            _currentTask = newTask;
            switch (newTask)
            {
                case TASK_NEW: //New inspection
                    stepsPanel1.TaskBoxIndex = TASK_NEW;
                    NewInspection();
                    break;
                case TASK_PC: //Open from PC
                    stepsPanel1.TaskBoxIndex = TASK_PC;
                    OpenFromPC();
                    break;
                case TASK_SVS://OpenFormSVS
                    stepsPanel1.TaskBoxIndex = TASK_SVS;
                    OpenFromSVS();
                    break;
            }
        }

        /// <summary>
        /// Handles the answer to the generic save prompt. Yes saves to the PC and ignores the
        /// result; No starts the task waiting in _newTaskPending, if any.
        /// </summary>
        private void ManageRequestForSaving(object sender, UserEventArgs se)
        {
           
            switch (se._action)
            {
                case (int)UserAction.YESOPTION:
                    // While closing or during the sensor handshake, Yes saves no matter which task
                    // is current.
                    if(IsClosing || IsHandshakingWithSensor)
                    {
                        PreSavingOnPC();
                        break;
                    }

                    // Each of the three known tasks saves the same way; any other _currentTask
                    // value makes Yes do nothing.
                    switch (_currentTask)
                    {
                        case TASK_NEW:
                            PreSavingOnPC();
                            break;

                        case TASK_PC:
                            PreSavingOnPC();
                            break;

                        case TASK_SVS:
                            PreSavingOnPC();
                            break;
                    }
                    break;
                case (int)UserAction.NOOPTION:

                    // A negative _newTaskPending means no task is waiting, so No then does
                    // nothing.
                    if (_newTaskPending >= 0)
                    {
                        if (IsClosing == false)
                        {
                            // A new inspection needs a model first, so the model window is shown
                            // modally. Its UserEvent goes to modelSelection_UserEvent, and the
                            // task is started from there instead of here.
                            if (_newTaskPending == TASK_NEW && modelSelected == false)
                            {
                                modelSelection = new ModelWindowPRO(_currentModelType, culture, this);
                                ((ModelWindowPRO)modelSelection).UserEvent += new ModelWindowPRO.UserEventHandler(modelSelection_UserEvent);
                                modelSelection.ShowDialog();
                            }
                            else
                            {
                                StartNewTask(_newTaskPending);
                            }
                        }
                        else
                        {
                            LogUtilities.PrintLogMessage("Errore: chiamata a StartNewTask in chiusura");
                        }
                    }
                    break;
            }
           
        }

        /// <summary>
        /// When closing, only Yes does something here: it saves to the PC. No and Cancel leave the
        /// decision to the caller.
        /// </summary>
        private void ManageRequestForSavingOnClosing(object sender, UserEventArgs se)
        {
            switch (se._action)
            {
                case (int)UserAction.YESOPTION:
                    //Yes
                    PreSavingOnPC();
                    break;
                case (int)UserAction.NOOPTION:
                    //No
                    break;
                case 2:
                    //Cancel
                    break;
            }

        }

        /// <summary>
        /// Answer to the save prompt shown before a resolution change; every answer starts by
        /// closing the question window.
        /// </summary>
        private void ManageRequestForSavingOnChangeResolution(object sender, UserEventArgs se)
        {
            questionWindow.Close();
            int oldResolution;
            bool oldFirstImg;
            switch (se._action)
            {
                case (int)UserAction.YESOPTION:
                    //Yes
                    _newTaskPending = TASK_NEW;
                    // The old resolution and first-image flag are kept so a failed or refused save
                    // can put them back.
                    oldResolution = _currentResolution;
                    oldFirstImg = _firstImg;
                    _currentResolution = newResolution;
                    _firstImg = true;
                    // On a failed save the resolution, the live panel selector, the first-image
                    // flag, the pending task and the task box are all restored. After a successful
                    // save, the work pending in _newTaskPending (TASK_NEW) is left for whatever
                    // runs after PreSavingOnPC.
                    if (PreSavingOnPC() == false)
                    {
                        _currentResolution = oldResolution;
                        livePanel2.ResolutionIndex = _currentResolution;
                        _firstImg = oldFirstImg;
                        _newTaskPending = NEW_TASK_NONE;
                        stepsPanel1.TaskBoxIndex = _currentTask;
                    }
                    break;
                // Without saving, the new resolution is applied and a new inspection is started at
                // once, unless the form is closing.
                case (int)UserAction.NOOPTION:
                    //No
                    _currentResolution = newResolution;
                    _firstImg = true;
                    if (IsClosing == false)
                    {
                        StartNewTask(TASK_NEW);
                    }
                    else
                    {
                        LogUtilities.PrintLogMessage("Errore: chiamata a StartNewTask in chiusura");
                    }
                    
                    break;
                // Cancel leaves _currentResolution unchanged and moves the live panel selector and
                // the task box back to the current values.
                case 2:
                    //Cancel
                    _newTaskPending = NEW_TASK_NONE;
                    stepsPanel1.TaskBoxIndex = _currentTask;
                    livePanel2.ResolutionIndex = _currentResolution;
                    break;
            }
        }

        /// <summary>
        /// Answer to the save prompt raised during the connection handshake with the sensor.
        /// </summary>
        private void ManageRequestForSavingOnConnectionHandshake(object sender, UserEventArgs se)
        {
            questionWindow.Close();
            switch (se._action)
            {
                case (int)UserAction.YESOPTION:
                    //Yes
                    _newTaskPending = 3;
                    // If the save fails, the handshake is abandoned and the sensor is
                    // disconnected.
                    if (PreSavingOnPC() == false)
                    {
                        _newTaskPending = NEW_TASK_NONE;
                        stepsPanel1.TaskBoxIndex = _currentTask;
                        this.DisconnectFromSVS();
                    }
                    else
                    {
                        // After a save or a No, the resolution is forced to FULL, and OUT4 is
                        // disabled in the outputs pane when _hwVersion is below 2.
                        _currentResolution = (int)RESOLUTION.FULL;
                        if (_hwVersion < 2)
                        {
                            outputsPane.OUT4ENABLED = false;
                        }
                    }
                    break;
                // No discards the current work by resetting every task's state, then applies the
                // same resolution and OUT4 settings as a successful save.
                case (int)UserAction.NOOPTION:
                    //No
                    ResetState(ALL_TASKS);
                    _currentResolution = (int)RESOLUTION.FULL;
                    if (_hwVersion < 2)
                    {
                        outputsPane.OUT4ENABLED = false;
                    }
                    break;
                // Cancel drops the pending task and disconnects.
                case 2:
                    //Cancel
                    _newTaskPending = NEW_TASK_NONE;
                    stepsPanel1.TaskBoxIndex = _currentTask;
                    this.DisconnectFromSVS();
                    break;
            }
        }


        /// <summary>
        /// Answer to the save prompt before model synchronization. Yes and No both continue with
        /// ManageConnectionHandshake, Yes only after a successful save. A failed save or Cancel
        /// disconnects instead.
        /// </summary>
        private void ManageRequestForSavingOnSynchronizeModels(object sender, UserEventArgs se)
        {
            questionWindow.Close();
            switch (se._action)
            {
                case (int)UserAction.YESOPTION:
                    //Yes
                    if (PreSavingOnPC() == false)
                    {
                        this.DisconnectFromSVS();
                    }
                    else
                    {
                        ManageConnectionHandshake();
                    }
                    break;
                case (int)UserAction.NOOPTION:
                    //No
                    ManageConnectionHandshake();
                    break;
                case 2:
                    //Cancel
                    this.DisconnectFromSVS();
                    break;
            }
        }

        /// <summary>
        /// Answer to the save prompt before a new inspection. Yes leaves TASK_NEW pending for the
        /// work after a successful save, and clears it on failure.
        /// </summary>
        private void ManageRequestForSavingOnNewInspection(object sender, UserEventArgs se)
        {
            questionWindow.Close();
            switch (se._action)
            {
                case (int)UserAction.YESOPTION:
                    //Yes
                    _newTaskPending = TASK_NEW;
                    if (PreSavingOnPC() == false)
                    {
                        _newTaskPending = NEW_TASK_NONE;
                        stepsPanel1.TaskBoxIndex = _currentTask;
                    }
                    break;
                // Without saving, the model window is shown first if no model is selected yet.
                // Otherwise the new inspection starts directly, unless the form is closing.
                case (int)UserAction.NOOPTION:
                    //No
                    if (IsClosing == false)
                    {
                        if (modelSelected == false)
                        {
                            modelSelection = new ModelWindowPRO(_currentModelType, culture, this);
                            ((ModelWindowPRO)modelSelection).UserEvent += new ModelWindowPRO.UserEventHandler(modelSelection_UserEvent);
                            modelSelection.ShowDialog();
                        }
                        else
                        {
                            StartNewTask(TASK_NEW);
                        }
                        
                    }
                    else
                    {
                        LogUtilities.PrintLogMessage("Errore: chiamata a StartNewTask in chiusura");
                    }
                    
                    break;
                case 2:
                    //Cancel
                    _newTaskPending = NEW_TASK_NONE;
                    stepsPanel1.TaskBoxIndex = _currentTask;
                    break;
            }
        }

        /// <summary>
        /// Answer to the save prompt before opening an inspection from the PC. A failed save and
        /// Cancel restore the same UI: task box, menu strip, tool strip and the reference image
        /// step are enabled again.
        /// </summary>
        private void ManageRequestForSavingOnOpenFromPC(object sender, UserEventArgs se)
        {
            questionWindow.Close();
            switch (se._action)
            {
                case (int)UserAction.YESOPTION:
                    //Yes
                    _newTaskPending = TASK_PC;
                    // After a successful save, TASK_PC stays in _newTaskPending for the code that
                    // follows PreSavingOnPC.
                    if (PreSavingOnPC() == false)
                    {
                        _newTaskPending = NEW_TASK_NONE;
                        // Ripristina stato solo in caso di task_changed = false
                        stepsPanel1.TaskBoxIndex = _currentTask;
                        menuStrip1.Enabled = true;
                        toolStrip1.Enabled = true;
                        stepsPanel1.SetStepEnabled((int)ApplicationStep.ReferenceImage, true);
                    }
                    break;
                case (int)UserAction.NOOPTION:
                    //No
                    if (IsClosing == false)
                    {
                        StartNewTask(TASK_PC);
                    }    
                    else
                    {
                        LogUtilities.PrintLogMessage("Errore: chiamata a StartNewTask in chiusura");
                    } 
                    break;
                // Cancel drops the pending task and restores the UI exactly as the failed-save
                // branch does.
                case 2:
                    //Cancel
                    _newTaskPending = NEW_TASK_NONE;
                    // Ripristina stato solo in caso di task_changed = false
                    stepsPanel1.TaskBoxIndex = _currentTask;
                    menuStrip1.Enabled = true;
                    toolStrip1.Enabled = true;
                    stepsPanel1.SetStepEnabled((int)ApplicationStep.ReferenceImage, true);

                    break;
            }
        }

        /// <summary>
        /// Answer to the save prompt before opening an inspection from the sensor. Unlike the other
        /// handlers, Yes does not leave the opening to later code. After a successful save it opens
        /// the sensor settings window directly, just as No does.
        /// </summary>
        private void ManageRequestForSavingOnOpenFromSVS(object sender, UserEventArgs se)
        {
            questionWindow.Close();
            switch (se._action)
            {
                case (int)UserAction.YESOPTION:
                    //Yes
                    _newTaskPending = TASK_SVS;
                    // A failed save clears the pending task and restores the task box, both strips
                    // and the reference image step.
                    if (PreSavingOnPC() == false)
                    {
                        _newTaskPending = NEW_TASK_NONE;
                        // Ripristina stato solo in caso di task_changed = false
                        stepsPanel1.TaskBoxIndex = _currentTask;
                        menuStrip1.Enabled = true;
                        toolStrip1.Enabled = true;
                        stepsPanel1.SetStepEnabled((int)ApplicationStep.ReferenceImage, true);
                    }
                    else
                    {
                        //PRO
                        stepsPanel1.TaskBoxIndex = TASK_SVS;
                        // The settings window is shown non-modally in open-only mode with the
                        // OPEN_FROM_SVS work. If initSettingsWindow returns false, the UI is
                        // restored as on a failed save.
                        if (initSettingsWindow())
                        {
                            sensorSettingsWindow.OPEN_ONLY_ENABLED = true;
                            sensorSettingsWindow.WORK = PelraLor.WorkRequested.OPEN_FROM_SVS;
                            sensorSettingsWindow.Show();
                        }
                        else
                        {
                            _newTaskPending = NEW_TASK_NONE;
                            stepsPanel1.TaskBoxIndex = _currentTask;
                            menuStrip1.Enabled = true;
                            toolStrip1.Enabled = true;
                            stepsPanel1.SetStepEnabled((int)ApplicationStep.ReferenceImage, true);
                        }
                    }
                    break;
                // Without saving, the same settings window path is taken, unless the form is
                // closing.
                case (int)UserAction.NOOPTION:
                    //No
                    if (IsClosing == false)
                    {
                        //PRO
                        stepsPanel1.TaskBoxIndex = TASK_SVS;
                        if (initSettingsWindow())
                        {
                            sensorSettingsWindow.OPEN_ONLY_ENABLED = true;
                            sensorSettingsWindow.WORK = PelraLor.WorkRequested.OPEN_FROM_SVS;
                            sensorSettingsWindow.Show();
                        }
                        else
                        {
                            _newTaskPending = NEW_TASK_NONE;
                            stepsPanel1.TaskBoxIndex = _currentTask;
                            menuStrip1.Enabled = true;
                            toolStrip1.Enabled = true;
                            stepsPanel1.SetStepEnabled((int)ApplicationStep.ReferenceImage, true);
                        }
                    }
                    else
                    {
                        LogUtilities.PrintLogMessage("Errore: chiamata a StartNewTask in chiusura");
                    }
                    break;
                // Cancel clears the pending task and restores the same UI elements as the failure
                // branches.
                case 2:
                    //Cancel
                    _newTaskPending = NEW_TASK_NONE;
                    // Ripristina stato solo in caso di task_changed = false
                    stepsPanel1.TaskBoxIndex = _currentTask;
                    menuStrip1.Enabled = true;
                    toolStrip1.Enabled = true;
                    stepsPanel1.SetStepEnabled((int)ApplicationStep.ReferenceImage, true);

                    break;
            }
        }
        
        #endregion

        #region DELEGATES

        #endregion

        #region EVENTS

        #endregion

        #region PROPERTIES

        #endregion
    }
}
