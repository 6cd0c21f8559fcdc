/*
 * Loads a saved inspection from a zip archive on the PC and also hosts the menu, toolbar and panel
 * handlers around it: new inspection, open from PC or sensor, film-strip image loading, manuals,
 * screenshots, panel switching and the about box. openFromPCWorker_DoWork receives the archive
 * path as its argument and calls LoadInspectionFromPC on the worker thread. That method reads the
 * zip entries in order, hands each XML entry to _curInspection on the UI thread through Invoke,
 * rewrites the reference and current image files and fills the film strip.
 * openFromPCWorker_RunWorkerCompleted then maps the 0/1/2 result code to a message and, on
 * success, synchronizes form and sensor and re-enables controls. RestoreInspection uses the same
 * archive reading to build an inspection stream and write it to sensor slot 0. The open actions
 * disable the menu, toolbar and configure step when they start, and the worker completion handlers
 * enable them again.
 */
using System;
using System.IO;
using System.Xml;
using System.Threading;
using System.Drawing;
using System.Resources;
using System.Collections;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;

using PelraLor;
using CustomSteps;
using DotNetSkin;
using DotNetSkin.SkinControls;

using InspManagerDLL;
using InspManagerDLL.TCPSupport;

using WPFResourceLibrary;
using WPFResourceLibrary.Shared;

using VisionToolLibrary5;
using VisionToolLibrary5.Utils;

using ICSharpCode.SharpZipLib.Zip;

namespace BLayout
{
    public partial class Form1 : Form
    {
        #region LOAD FROM PC/SENSOR

        #region openFromPCWorker_ProgressChanged

        /// <summary>
        /// Shows each percentage that LoadInspectionFromPC sends through bw.ReportProgress;
        /// BackgroundWorker raises this event on the thread that started the worker, so the
        /// progress window can be updated directly.
        /// </summary>
        private void openFromPCWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            workerWindow.ProgressValue = e.ProgressPercentage;
        }

        #endregion

        #region openFromPCWorker_RunWorkerCompleted

        /// <summary>
        /// Runs after openFromPCWorker finishes and turns the code from LoadInspectionFromPC into
        /// UI state; menus, toolbar and configure step are re-enabled before any outcome is
        /// examined.
        /// </summary>
        private void openFromPCWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // In any case, enable the right buttons
            menuStrip1.Enabled = true;
            toolStrip1.Enabled = true;

            stepsPanel1.SetStepEnabled(CONFIGURE_STEP, true);

            // If an error occurs
            if (e.Error != null)
            {
                // Reached only when DoWork itself threw, for example on the e.Argument cast;
                // LoadInspectionFromPC catches its own exceptions and turns them into codes 1 or
                // 2, so archive failures arrive through e.Result instead of here.
                return;
            }

            // If operation is canceled
            if (e.Cancelled)
            {
                // Cancelled is true only when DoWork sets e.Cancel, which openFromPCWorker_DoWork
                // does not do; like the error branch, this returns without showing a message or
                // resetting state.
                return;
            }

            // the operation is completed otherwise
            int result = (int)e.Result;
            // Code 0 shows the completion text in worker style; 1 (an SVSException during the
            // load) shows message44, and 2 or any other value shows message45. Each one is
            // appended to the text already in the progress window.
            switch (result)
            {
                case 0:
                    DisplayMessage((int)DisplayType.WORKER, workerWindow.Message + "\n" + workerWindow_message0, true);
                    break;

                case 1:
                    DisplayMessage((int)DisplayType.ERROR, workerWindow.Message + "\n" + workerWindow_message44, true);
                    break;

                case 2:
                    DisplayMessage((int)DisplayType.ERROR, workerWindow.Message + "\n" + workerWindow_message45, true);
                    break;

                default:
                    DisplayMessage((int)DisplayType.ERROR, workerWindow.Message + "\n" + workerWindow_message45, true);
                    break;
            }

            // if load inspection completed with no errors:
            if (result == 0)
            {
                // Only code 0 pushes the loaded inspection into the form; any other code falls
                // through to the else branch, which resets the application to STATE_INIT.
                SynchronizeForm1WithInspection();

                // Each logical output is limited to the OUTPUTMODES of the loaded inspection, so
                // output settings offered to the user match the archive.
                foreach (LogicalOutput output in this._curInspection.InspectionOutputParams)
                {
                    output.AllowedModes = this._curInspection.OUTPUTMODES;
                }

                // With a sensor attached (any state but OFFLINE_STATE) the sensor must accept the
                // loaded inspection. On refusal the error is shown, the state goes back to
                // STATE_INIT, the resolution falls back to MODE_0 and every enabling step below is
                // skipped.
                if (_state != OFFLINE_STATE)
                {
                    if (!SynchronizeSensorWithInspection())
                    {
                        DisplayMessage((int)DisplayType.ERROR, workerWindow_message58);

                        ResetState(STATE_INIT);
                        _currentResolution = (int)Inspection.Resolutions.MODE_0;
                        return;
                    }
                }

                // If the switch to the tools-setting step is refused, the method returns before
                // the task, run and output controls are enabled.
                if (!ChangeStep((int)ApplicationStep.ToolsSetting))
                {
                    return;
                }

                // When the inspection already has a locator the locator box is locked;
                // AdjustSteps2Controls repeats this and also selects the locator type.
                if (_curInspection.HasLocator)
                    stepsPanel1.LocatorBoxEnabled = false;

                // With RESCUE_FW set, creating a new inspection, changing model, choosing a task
                // and entering the run step all stay disabled; otherwise they are enabled, the
                // start button follows RunEnabled and statistics are switched on only if they were
                // off.
                if (RESCUE_FW)
                {
                    stepsPanel1.TaskBoxEnabled = false;
                    stepsPanel1.SetStepEnabled(RUN_STEP, false);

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
                    stepsPanel1.SetStepEnabled(RUN_STEP, true);
                    
                    if (RunEnabled())
                        stepsPanel1.StartButtonEnabled = true;

                    if (!_statisticsPanelEnabled)
                        SetEnableStatistics(true);
                }

                if (!stepsPanel1.OutputButtonEnabled)
                    stepsPanel1.OutputButtonEnabled = true;
                
                // Runs last, after SynchronizeForm1WithInspection, so the combo boxes reflect the
                // tool types of the inspection just loaded.
                AdjustSteps2Controls();
            }
            else
            {
                ResetState(STATE_INIT);
            }
        }

        #endregion

        #region openFromPCWorker_DoWork

        /// <summary>
        /// Runs on the worker thread; e.Argument must be the zip path string, or the cast throws
        /// and RunWorkerCompleted sees e.Error.
        /// </summary>
        private void openFromPCWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            String filePath = (String)e.Argument;

            workerWindowMessage = workerWindow_message47 + " " + filePath + " ..";
            DisplayMessage((int)DisplayType.WORKER, workerWindowMessage, false);

            // The 0/1/2 code is boxed into e.Result, which RunWorkerCompleted casts back with
            // (int).
            e.Result = LoadInspectionFromPC(filePath, worker);       
        }

        #endregion

        #region LoadInspectionFromPC

        /// <returns>
        /// 0 : if no errors
        /// 1 : if error occurred while loading tools (or script)
        /// 2 : in other error cases
        /// </returns>
        private int LoadInspectionFromPC(string zipPath, BackgroundWorker bw)
        {
            // Reads the archive one entry at a time in stream order; each entry's bytes are read
            // from zipStream while it is the current entry, so each XML load or image decode must
            // finish before GetNextEntry is called again.
            LogUtilities.PrintLogMessage("Load inspection from PC: " + zipPath);
            ZipInputStream zipStream = null;
            try
            {
                // ReportProgress throws InvalidOperationException unless the worker has
                // WorkerReportsProgress set; such an exception lands in the general catch below
                // and gives code 2.
                bw.ReportProgress(1);

                XmlDocument workingDoc = new XmlDocument();

                zipStream = new ZipInputStream(File.OpenRead(zipPath));
                ZipEntry entry;

                // images collects every entry that is neither XML nor the reference image, in
                // archive order; they later become the film-strip contents and the current image.
                ArrayList images = new ArrayList();
                Image refImage = null;

                int progress = 0;

                // Progress rises by 8 per entry whatever its kind; an archive holding one XML,
                // RefImage and two images reports 8, 16, 24 and 32, then 100 at the end.
                while ((entry = zipStream.GetNextEntry()) != null)
                {
                    // Classification by dot-separated parts: "insp.xml" has last part "xml"
                    // (compared case-sensitively, so "insp.XML" counts as an image);
                    // "RefImage.bmp" has first part "RefImage"; "imgs/RefImage.bmp" has first part
                    // "imgs/RefImage" and is therefore treated as an ordinary image.
                    String[] entryName = entry.Name.Split('.');

                    String fileName = Path.GetFileName(entry.Name);

                    if (entryName[entryName.Length - 1].Equals("xml"))
                    {
                        // An entry whose name ends in a path separator has an empty file name and
                        // is skipped rather than parsed as XML.
                        if (fileName != String.Empty)
                        {
                            // Each XML entry replaces workingDoc and is loaded into _curInspection
                            // straight away, so when an archive holds several XML entries the last
                            // one decides the inspection.
                            workingDoc.Load(zipStream);
                            ManageLoadFromPC(workingDoc);
                        }
                    }
                    else if (entryName[0].Equals("RefImage"))
                    {
                        // The new reference is decoded before the old one is released, so a
                        // decoding failure leaves the previous _refImage and panel references
                        // untouched.
                        Image tempRefImage = Image.FromStream(zipStream);
                        if (this._refImage != null)
                        {
                            // The old reference bitmap is disposed and detached from the run and
                            // diagnostic panels before the file at _curRefImageName is overwritten
                            // below.
                            this._refImage.Dispose();
                            this.runPanel2.ReferenceImage = null;
                            this.diagnosticPanel.ReferenceImage = null;
                        }
                        // Release the GPU machine so that the image
                        // can be overwritten
                        GC.Collect();
                        Thread.Sleep(100);

                        // The reference is written to _curRefImageName and read back twice, once
                        // as a frame for the sensor and once as the bitmap kept in _refImage, so
                        // both come from the same file.
                        tempRefImage.Save(_curRefImageName);

                        _refImageFrame = BitmapUtilities.FileBmpToFrame(_curRefImageName);

                        Bitmap retBmp = null;
                        LoadBitmap(out retBmp, _curRefImageName);
                        this._refImage = retBmp;

                        // Keeping the decoded image here is what lets the load succeed; without a
                        // RefImage entry refImage stays null and the method returns 2.
                        refImage = tempRefImage;
                    }
                    else
                    {
                        images.Add(Image.FromStream(zipStream));
                    }

                    progress += 8;
                    bw.ReportProgress(progress);
                }

                // The film-strip buffer only grows: with _bufferSize 10 and 12 archive images it
                // becomes 12, and the options window, connection handler and film strip are
                // updated to match and the image counter restarts at 0; an archive with fewer
                // images leaves everything as it was.
                if (images.Count > _bufferSize)
                {
                    _bufferSize = images.Count;

                    if (optionsWindow != null)
                        optionsWindow.FilmStripBuffer = _bufferSize;

                    SVSConnectionHandler.Buffer = _bufferSize;
                    svsConnManager.ImageCounter = 0;
                    filmStripContainer1.FilmStrip.BufferSize = SVSConnectionHandler.Buffer;
                }

                // The reference goes into the film strip first and is stored as its reference;
                // each other image is then written to _curImageName, turned into a frame and a
                // bitmap, and appended, so the last image in archive order is what remains in
                // _curImage and _imageFrame.
                if (refImage != null)
                {
                    filmStripContainer1.FilmStrip.LoadImage(refImage);

                    filmStripContainer1.FilmStrip.StoreReferenceImage();

                    // Alla fine c'è la curImage
                    foreach (Image img in images)
                    {
                        img.Save(_curImageName);

                        _imageFrame = BitmapUtilities.FileBmpToFrame(_curImageName);

                        Bitmap retBmp = null;
                        LoadBitmap(out retBmp, _curImageName);
                        this._curImage = retBmp;

                        filmStripContainer1.FilmStrip.LoadImage(img);
                    }
                }
                else
                {
                    // An archive without a RefImage entry gives code 2 even though its XML has
                    // already been loaded into _curInspection, and none of its other images reach
                    // the film strip.
                    return 2;
                }

                bw.ReportProgress(100);

                return 0;
            }
            catch (SVSException ex)
            {
                // SVSException maps to code 1; any other exception below maps to code 2.
                LogUtilities.PrintLogMessage(ex);
                return 1;
            }
            catch (Exception ex)
            {
                LogUtilities.PrintLogMessage(ex);
                return 2;
            }
            finally
            {
                // Closing the zip stream also closes the archive file.
                if (zipStream != null)
                    zipStream.Close();
            }
        }

        #endregion

        #region CheckSystemDirectories

        /// <summary>
        /// Initializes all the required directories,
        /// (internal images directory and temporary projects directory)
        /// checking whether they already exist before.
        /// </summary>
        private bool CheckSystemDirectories()
        {
            // Returns false only when the configuration file at _configPath is missing; each
            // directory is created if absent in any case, and a failure to create one or to set
            // its attributes throws instead of returning false.
            bool ret = true;

            System.IO.DirectoryInfo setupImagesDirInfo = new System.IO.DirectoryInfo(_setupImagesDir);
            if (!setupImagesDirInfo.Exists)
            {
                setupImagesDirInfo.Create();
            }
            // Attributes are reset even on directories that already existed.
            setupImagesDirInfo.Attributes = System.IO.FileAttributes.Normal;

            DirectoryInfo userImagesDirInfo = new DirectoryInfo(_userImagesDir);
            if (!userImagesDirInfo.Exists)
            {
                userImagesDirInfo.Create();
            }
            userImagesDirInfo.Attributes = System.IO.FileAttributes.Normal;

            DirectoryInfo downLoadImagesDirInfo = new DirectoryInfo(_downLoadImagesDir);
            if (!downLoadImagesDirInfo.Exists)
            {
                downLoadImagesDirInfo.Create();
            }
            downLoadImagesDirInfo.Attributes = System.IO.FileAttributes.Normal;

            DirectoryInfo diagnDirInfo = new DirectoryInfo(_diagnDir);
            if (!diagnDirInfo.Exists)
            {
                diagnDirInfo.Create();
            }
            // The diagnostics directory is the only one marked Hidden.
            diagnDirInfo.Attributes = System.IO.FileAttributes.Hidden;

            DirectoryInfo projectDirInfo = new DirectoryInfo(_projectDir);
            if (!projectDirInfo.Exists)
            {
                projectDirInfo.Create();
            }
            projectDirInfo.Attributes = System.IO.FileAttributes.Normal;

            DirectoryInfo firmwareDirInfo = new DirectoryInfo(_firmwareDir);
            if (!firmwareDirInfo.Exists)
            {
                firmwareDirInfo.Create();
            }
            firmwareDirInfo.Attributes = System.IO.FileAttributes.Normal;

            // The configuration file is only checked, never created here; when present its
            // attributes are reset to Normal.
            FileInfo configFileInfo = new FileInfo(_configPath);
            if (!configFileInfo.Exists)
            {
                ret = false;
            }
            else
                configFileInfo.Attributes = FileAttributes.Normal;

            return ret;
        }

        #endregion

        #region ManageLoadFromPCCallBack ManageLoadFromPC

        /// <summary>
        /// Matches ManageLoadFromPC's signature so the call can be re-issued through
        /// Control.Invoke.
        /// </summary>
        delegate void ManageLoadFromPCCallBack(XmlDocument inspectionDocument);

        /// <summary>
        /// Called from the worker thread; Invoke repeats the call on the UI thread and blocks until
        /// _curInspection has loaded the document, so the worker does not move to the next zip
        /// entry before the load ends.
        /// </summary>
        private void ManageLoadFromPC(XmlDocument inspectionDocument)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ManageLoadFromPCCallBack(ManageLoadFromPC), new Object[] { inspectionDocument });
            }
            else
            {
                _curInspection.LoadSVSInspectionFromXmlDocument(inspectionDocument);
            }
        }

        #endregion

        #region ManageLoadRescueInspectionCallBack ManageLoadRescueInspection

        /// <summary>
        /// Signature of ManageLoadRescueInspection for re-invoking it on the UI thread; Invoke
        /// returns object, hence the byte[] cast on the result.
        /// </summary>
        delegate byte[] ManageLoadRescueInspectionCallBack(XmlDocument inspectionDocument, String bsVersion, ref SVSInspection tempInspection);

        /// <summary>
        /// Loads the XML into tempInspection on the UI thread and serializes it in the byte-stream
        /// format named by bsVersion; tempInspection is filled in place, not replaced.
        /// </summary>
        private byte[] ManageLoadRescueInspection(XmlDocument inspectionDocument, String bsVersion, ref SVSInspection tempInspection)
        {
            byte[] ret = null;

            if (this.InvokeRequired)
            {
                ret = (byte[])this.Invoke(new ManageLoadRescueInspectionCallBack(ManageLoadRescueInspection), new Object[] { inspectionDocument, bsVersion, tempInspection });
            }
            else
            {
                tempInspection.LoadSVSInspectionFromXmlDocument(inspectionDocument);

                // In loading a rescue inspection from file, set the editing inspection as PREVIEW
                tempInspection.PreRunMode = InspManagerDLL.DefaultSettings.PRE_RUN;
                // The stream is built after PreRunMode is set, so the serialized inspection
                // carries that mode.
                ret = tempInspection.GetSVSInspectionAsStream(bsVersion);
            }

            return ret;
        }

        #endregion

        #region ManageLoadCollaudoInspectionCallBack ManageLoadCollaudoInspection

        delegate byte[] ManageLoadCollaudoInspectionCallBack(XmlDocument inspectionDocument, ref SVSInspection tempInspection);

        /// <summary>
        /// Same as ManageLoadRescueInspection except that the byte-stream version comes from the
        /// connected firmware version _fwVersion instead of a caller argument.
        /// </summary>
        private byte[] ManageLoadCollaudoInspection(XmlDocument inspectionDocument, ref SVSInspection tempInspection)
        {
            byte[] ret = null;

            if (this.InvokeRequired)
            {
                ret = (byte[])this.Invoke(new ManageLoadCollaudoInspectionCallBack(ManageLoadCollaudoInspection), new Object[] { inspectionDocument, tempInspection });
            }
            else
            {
                tempInspection.LoadSVSInspectionFromXmlDocument(inspectionDocument);

                // In loading a rescue inspection from file, set the editing inspection as PREVIEW
                tempInspection.PreRunMode = InspManagerDLL.DefaultSettings.PRE_RUN;
                ret = tempInspection.GetSVSInspectionAsStream(Versions.GetBytestreamVersionFromFwVersion(this._fwVersion));
            }

            return ret;
        }

        #endregion

        #region ManageLoadToolsCallBack ManageLoadTools

        delegate void ManageLoadToolsCallBack();

        /// <summary>
        /// Attaches every tool in _curInspection's pool to the form on the UI thread: focus passes
        /// from tool to tool so the last one ends focused, _toolCounter grows by one per tool, and
        /// each tool gets the current culture, the Form1_ToolEvent handler and its parameter views.
        /// Calling it again on the same pool adds a further ToolEvent subscription per tool.
        /// </summary>
        private void ManageLoadTools()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ManageLoadToolsCallBack(ManageLoadTools));
            }
            else
            {
                ParamView[] pv;

                // Lista dei Tool nell'ispezione creata
                foreach (LogicalTool tempTool in this._curInspection.InspectionToolsPool)
                {
                    // Only Tool instances carry HasFocus; any other LogicalTool just becomes
                    // _curToolFocused without a focus flag.
                    if (this._curToolFocused is Tool)
                        (this._curToolFocused as Tool).HasFocus = false;

                    this._curToolFocused = tempTool;

                    if (this._curToolFocused is Tool)
                        (this._curToolFocused as Tool).HasFocus = true;

                    this._toolCounter++;

                    tempTool.Culture = culture;
                    tempTool.ToolEvent += new LogicalTool.ToolEventHandler(Form1_ToolEvent);

                    // The factory result is indexed by view slot and must hold at least three
                    // entries for the loop below.
                    pv = ParamViewFactory.CreateParamView(tempTool.ToolType);
                    // The views at indices 0 to 2 are bound; a null entry means that slot has no
                    // view, as in AddTool.
                    for (int i = 0; i < 3; i++)
                    {
                        if (pv[i] != null)
                            tempTool.SetView(pv[i], i);
                    }
                }
            }
        }

        #endregion

        #region RestoreInspection

        /// <returns>
        /// 0 : if no errors
        /// 1 : if error occurred while loading tools (or script)
        /// 2 : in other error cases
        /// </returns>
        private int RestoreInspection(ref SVSInspection tempInspection, string zipPath, String bsVersion, BackgroundWorker bw)
        {
            // Writes a rescue or other archived inspection to the sensor without touching
            // _curInspection, the film strip or _refImage; only XML and RefImage entries are used
            // and other entries are skipped. bw may be null when no progress is wanted.
            LogUtilities.PrintLogMessage("Restore rescue inspection. ");

            int ret = 0;
            // If the archive has no RefImage entry, this default-constructed frame is what gets
            // saved with the inspection.
            BitmapUtilities.SVSFrame refFrame = new BitmapUtilities.SVSFrame();

            ZipInputStream zipStream = null;
            try
            {
                if (bw != null)
                    bw.ReportProgress(1);

                XmlDocument workingDoc = new XmlDocument();

                zipStream = new ZipInputStream(File.OpenRead(zipPath));
                ZipEntry entry;

                int progress = 0;

                while ((entry = zipStream.GetNextEntry()) != null)
                {
                    String[] entryName = entry.Name.Split('.');

                    String fileName = Path.GetFileName(entry.Name);

                    // Same entry classification as LoadInspectionFromPC; with several XML entries
                    // the last one wins, since Load replaces the document.
                    if (entryName[entryName.Length - 1].Equals("xml"))
                    {
                        if (fileName != String.Empty)
                            workingDoc.Load(zipStream);
                    }
                    else if (entryName[0].Equals("RefImage"))
                    {
                        Image tempRefImage = Image.FromStream(zipStream);

                        // Release the GPU machine so that the image
                        // can be overwritten
                        GC.Collect();
                        Thread.Sleep(100);

                        // Shares _curRefImageName with LoadInspectionFromPC, so a restore
                        // overwrites the reference image file on disk.
                        tempRefImage.Save(_curRefImageName);

                        refFrame = BitmapUtilities.FileBmpToFrame(_curRefImageName);
                    }

                    progress += 8;
                    if (bw != null)
                        bw.ReportProgress(progress);
                }

                byte[] tempInspStream;

                // An exact, case-sensitive match with _rescueInsp selects the rescue path with the
                // caller's bsVersion; any other path is serialized with the version derived from
                // the firmware.
                if (zipPath.Equals(_rescueInsp))
                    tempInspStream = ManageLoadRescueInspection(workingDoc, bsVersion, ref tempInspection);
                else
                    tempInspStream = ManageLoadCollaudoInspection(workingDoc, ref tempInspection);

                // Save the inspection in sensor
                if (!svsConnManager.SaveInspection(0, tempInspStream, refFrame.FramePixel))
                {
                    // Slot 0 receives the stream with the reference frame's pixels; a failed save
                    // sets code 2 but does not stop the SetCurrentScriptID call that follows.
                    LogUtilities.PrintLogMessage("Restore default inspection: error saving inspection");
                    ret = 2;
                }

                // Set current inspection
                if (!svsConnManager.SetCurrentScriptID(0))
                {
                    // Either failure gives 2 and each is logged separately; 0 is returned only
                    // when both sensor calls succeed.
                    LogUtilities.PrintLogMessage("Restore default inspection: error changing current inspection, after saving rescue inspection");
                    ret = 2;
                }

                if (bw != null)
                    bw.ReportProgress(100);

                return ret;
            }
            catch (SVSException ex)
            {
                // In this method every exception, SVSException or not, gives code 1; the value is
                // returned after finally has closed the archive.
                LogUtilities.PrintLogMessage(ex);
                ret = 1;
            }
            catch (Exception ex)
            {
                LogUtilities.PrintLogMessage(ex);
                ret = 1;
            }
            finally
            {
                if (zipStream != null)
                    zipStream.Close();
            }

            return ret;
        }

        #endregion

        #region AdjustSteps2Controls

        /// <summary>
        /// Mirrors the tool types of _curInspection into the locator, tool and logical-tool combo
        /// boxes; when HasLocator is true the tool at index 0 is taken as the locator. An empty
        /// pool resets all three boxes.
        /// </summary>
        private void AdjustSteps2Controls()
        {
            if (_curInspection.InspectionToolsPool.Count > 0)
            {
                if (_curInspection.HasLocator)
                {
                    stepsPanel1.SetLocatorComboBoxIndex((_curInspection.GetToolAt(0) as LogicalTool).ToolType);
                    stepsPanel1.LocatorBoxEnabled = false;
                }
                else
                {
                    // Without a locator the locator combo is set to ToolType.Budda.
                    stepsPanel1.SetLocatorComboBoxIndex(ToolType.Budda);
                }

                if (_curInspection.Control != null)
                {
                    // A control tool whose type is a locator resets the tool combo instead of
                    // selecting it there.
                    ToolType ctrlTool = _curInspection.Control.ToolType;
                    if (!SVSToolFactory.IsLocator(ctrlTool))
                        stepsPanel1.SetToolComboBoxIndex(ctrlTool);
                    else
                        stepsPanel1.ResetToolComboBox();
                }
                                
                if (_curInspection.LogicalTool != null)
                {
                    // Reset the combobox item for geometric tools
                    logicalToolContainer.SetLogicalToolComboBoxIndex(_curInspection.LogicalTool.ToolType);
                }
                else
                {
                    // Reset the combobox item for geometric tools
                    logicalToolContainer.ResetLogicalToolComboBoxIndex();
                }
            }
            else
            {
                stepsPanel1.ResetToolComboBox();
                stepsPanel1.ResetLocatorComboBox();
                logicalToolContainer.ResetLogicalToolComboBoxIndex();
            }
        }

        #endregion

        #endregion

        #region NEW INSPECTION

        #region NewInspectionSelected

        /// <summary>
        /// Asks about unsaved work only when there is an inspection, a reference image and
        /// _savedOnPC is false; the answer continues in ManageRequestForSavingOnNewInspection.
        /// Otherwise the task box switches to TASK_NEW and the model window opens modally, with its
        /// outcome handled in modelSelection_UserEvent; exceptions are only logged.
        /// </summary>
        private void NewInspectionSelected()
        {
            try
            {
                if (this._curInspection != null && this._refImage != null && !this._savedOnPC)
                {
                    this.questionWindow = new QuestionWindowVariableDim(culture, this);
                    this.questionWindow.Message = this.questionWindow_message2;
                    this.questionWindow.UserEvent += new QuestionWindowVariableDim.UserEventHandler(ManageRequestForSavingOnNewInspection);
                    this.questionWindow.ShowDialog();
                }
                else
                {
                    stepsPanel1.TaskBoxIndex = TASK_NEW;

                    this.modelSelection = new ModelWindowPRO(_currentModelType, culture, this);
                    ((ModelWindowPRO)modelSelection).UserEvent += new ModelWindowPRO.UserEventHandler(modelSelection_UserEvent);
                    this.modelSelection.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                LogUtilities.PrintLogMessage(ex);
            }
        }

        #endregion

        #region modelSelection_UserEvent

        /// <summary>
        /// The toolbar button and the menu item both route to NewInspectionSelected.
        /// </summary>
        private void newToolStripButton_Click(object sender, EventArgs e)
        {
            this.NewInspectionSelected();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.NewInspectionSelected();
        }

        #endregion

        #endregion

        #region SAVE ON PC

        #region saveOnPcWorker_RunWorkerCompleted

        /// <summary>
        /// A _newTaskPending value of 0 or more marks a task that waited for this save. It starts
        /// once the save ends, except TASK_NEW without a selected model, which first opens the
        /// model window; while the form is closing no task starts and only a log line is written.
        /// </summary>
        private void saveOnPcWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this._newTaskPending >= 0)
            {
                if (!IsClosing)
                {
                    if (this._newTaskPending == TASK_NEW && !this.modelSelected)
                    {
                        this.modelSelection = new ModelWindowPRO(_currentModelType, culture, this);
                        ((ModelWindowPRO)modelSelection).UserEvent += new ModelWindowPRO.UserEventHandler(modelSelection_UserEvent);
                        // ShowDialog blocks, so the menus and toolbar below are re-enabled only
                        // after the model window closes.
                        this.modelSelection.ShowDialog();
                    }
                    else
                    {
                        StartNewTask(this._newTaskPending);
                    }
                }
                else
                {
                    LogUtilities.PrintLogMessage("Errore: chiamata a StartNewTask in chiusura");
                }
            }

            // Enable the right buttons
            menuStrip1.Enabled = true;
            toolStrip1.Enabled = true;

            stepsPanel1.SetStepEnabled(CONFIGURE_STEP, true);

            // The completion text is appended to whatever the progress window already shows.
            workerWindowMessage = workerWindow.Message + "\n  " + workerWindow_message0;
            DisplayMessage((int)DisplayType.WORKER, workerWindowMessage, true);

            // Closing is deferred to here so the save finishes and the UI is restored before the
            // form closes.
            if (IsClosing)
                this.Close();
        }

        #endregion

        #region saveOnPcWorker_DoWork

        /// <summary>
        /// Runs on the worker thread; e.Argument must be the target path, and _saveFilmStrip
        /// becomes saveOnPC's second argument.
        /// </summary>
        private void saveOnPcWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            String filePath = (String)e.Argument;

            // message53 is joined to the path with no space, unlike message47 in the open worker.
            workerWindowMessage = workerWindow_message53 + filePath + " ..";
            DisplayMessage((int)DisplayType.WORKER, workerWindowMessage, false);

            if (_saveFilmStrip)
                saveOnPC(filePath, true, worker);
            else
                saveOnPC(filePath, false, worker);
        }           

        #endregion

        #endregion

        #region IMAGES LOAD

        #region FSLoadImage_Click

        private void FSLoadImage_Click(object sender, EventArgs e)
        {
            FSLoad();
        }

        #endregion

        #region FSLoad

        /// <summary>
        /// Lets the user pick one or more BMP files and passes them to LoadImages; a cancelled
        /// dialog changes nothing. Unlike LoadImagesIntoFilmStrip, file names are not checked here.
        /// </summary>
        private void FSLoad()
        {
            OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.InitialDirectory = _loadImagesDir;
            openFileDialog.Filter = "Image Files(*.BMP)|*.BMP";
            openFileDialog.FilterIndex = 1;
            openFileDialog.Multiselect = true;
            openFileDialog.Title = "Load Images";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string[] fileNames = openFileDialog.FileNames;

                LoadImages(fileNames);

                // The first selected file's full path becomes the InitialDirectory of the next
                // dialog.
                _loadImagesDir = fileNames[0];
                // Unload becomes available once at least one file has been loaded.
                FSUnload.Enabled = true;
            }
        }

        #endregion

        #region FSUnload_Click

        private void FSUnload_Click(object sender, EventArgs e)
        {
            // Each click removes one image; once the film strip is empty the ROI is hidden.
            filmStripContainer1.FilmStrip.UnloadImage();

            if (filmStripContainer1.FilmStrip.IsEmpty)
            {
                SetROIVisible(false);
            }
        }

        #endregion

        #region LoadImagesIntoFilmStrip

        /// <summary>
        /// Returns true only when the user confirms and no selected file is named CURIMAGE.BMP or
        /// REFIMAGE.BMP in any case; the configure step is disabled while the dialog is open and
        /// enabled again after a cancel or a successful load.
        /// </summary>
        private bool LoadImagesIntoFilmStrip()
        {
            stepsPanel1.SetStepEnabled(CONFIGURE_STEP, false);

            OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.InitialDirectory = _loadImagesDir;
            openFileDialog.Filter = "Image Files(*.BMP)|*.BMP";
            openFileDialog.FilterIndex = 1;
            openFileDialog.Multiselect = true;
            openFileDialog.Title = "Load Images";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string[] fileNames = openFileDialog.FileNames;

                foreach (String nome in fileNames)
                {
                    // The last part after splitting on the separators is the bare file name;
                    // "C:\img\refimage.bmp" gives "refimage.bmp", which upper-cased matches and
                    // rejects the whole selection before any file is loaded.
                    String[] pathParts = nome.Split(new String[] { "/", "//", @"\", "'" }, StringSplitOptions.None);
                    if (pathParts[pathParts.Length - 1].ToUpper().Equals("CURIMAGE.BMP") || pathParts[pathParts.Length - 1].ToUpper().Equals("REFIMAGE.BMP"))
                    {
                        DisplayMessage((int)DisplayType.ERROR, workerWindow_message38);

                        return false;
                    }
                }

                LoadImages(fileNames);

                _loadImagesDir = fileNames[0];
                stepsPanel1.SetStepEnabled(CONFIGURE_STEP, true);

                return true;
            }

            stepsPanel1.SetStepEnabled(CONFIGURE_STEP, true);
            return false;
        }

        #endregion

        #endregion

        #region OPEN FROM PC

        #region OpenFromPCSelected

        /// <summary>
        /// Disables the menu, toolbar and configure step before anything else;
        /// openFromPCWorker_RunWorkerCompleted enables them again. Unsaved work is checked as in
        /// NewInspectionSelected, continuing in ManageRequestForSavingOnOpenFromPC; otherwise
        /// TASK_PC starts directly.
        /// </summary>
        private void OpenFromPCSelected()
        {
            menuStrip1.Enabled = false;
            toolStrip1.Enabled = false;

            stepsPanel1.SetStepEnabled(CONFIGURE_STEP, false);

            if (this._curInspection != null && this._refImage != null && !this._savedOnPC)
            {
                this.questionWindow = new QuestionWindowVariableDim(culture, this);
                this.questionWindow.Message = this.questionWindow_message2;
                this.questionWindow.UserEvent += new QuestionWindowVariableDim.UserEventHandler(ManageRequestForSavingOnOpenFromPC);
                this.questionWindow.ShowDialog();
            }
            else
            {
                stepsPanel1.TaskBoxIndex = TASK_PC;

                StartNewTask(TASK_PC);
            }
        }

        #endregion

        #region openFromPCToolStripMenuItem_Click

        /// <summary>
        /// Both menu entries for opening from the PC lead to OpenFromPCSelected.
        /// </summary>
        private void openInspectionFromPCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFromPCSelected();
        }

        private void openFromPCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFromPCSelected();
        }

        #endregion    

        #endregion

        #region OPEN FROM SVS

        #region OpenFromSVSSelected

        /// <summary>
        /// Opening from the sensor goes through the sensor settings window, shown non-modally in
        /// open-only mode with OpenFromSensor as the requested work. If initSettingsWindow fails,
        /// the pending task is cleared, the task box returns to _currentTask and the controls
        /// disabled above are enabled again.
        /// </summary>
        private void OpenFromSVSSelected()
        {
            menuStrip1.Enabled = false;
            toolStrip1.Enabled = false;

            stepsPanel1.SetStepEnabled(CONFIGURE_STEP, false);

            try
            {
                if (this._curInspection != null && this._refImage != null && !this._savedOnPC)
                {
                    this.questionWindow = new QuestionWindowVariableDim(culture, this);
                    this.questionWindow.Message = this.questionWindow_message2;
                    this.questionWindow.UserEvent += new QuestionWindowVariableDim.UserEventHandler(ManageRequestForSavingOnOpenFromSVS);
                    this.questionWindow.ShowDialog();
                }
                else
                {
                    this.stepsPanel1.TaskBoxIndex = TASK_SVS;

                    if (initSettingsWindow())
                    {
                        this.sensorSettingsWindow.OPEN_ONLY_ENABLED = true;
                        this.sensorSettingsWindow.WORK = PelraLor.WorkRequested.OpenFromSensor;
                        this.sensorSettingsWindow.Show();
                    }
                    else
                    {
                        // Go back to Previous Task
                        this._newTaskPending = NEW_TASK_NONE;
                        this.stepsPanel1.TaskBoxIndex = this._currentTask;

                        // In any case, enable the right buttons
                        menuStrip1.Enabled = true;
                        toolStrip1.Enabled = true;

                        stepsPanel1.SetStepEnabled(CONFIGURE_STEP, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtilities.PrintLogMessage(ex);
            }
        }

        #endregion

        #region openFromSVSToolStripMenuItem_Click

        /// <summary>
        /// Both menu entries for opening from the sensor lead to OpenFromSVSSelected.
        /// </summary>
        private void openInspectionFromSVSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFromSVSSelected();
        }

        private void openFromSVSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFromSVSSelected();
        }

        #endregion

        #endregion

        #region OPEN MANUAL

        #region toolStripButton2_Click

        /// <summary>
        /// Tries the built-in ManualWindow first; if that throws, the exception is logged and the
        /// shell opens manualPath with its associated program, and ErrorDialog lets Windows show
        /// its own dialog when it cannot. message30 appears only when both attempts fail.
        /// </summary>
        private void dataVS2OPMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Boolean success = false;

            try
            {
                this.manualWindow = new ManualWindow();
                this.manualWindow.PDFFile = manualPath;
                this.manualWindow.WindowTitle = dataVSOPMText;
                this.manualWindow.Show();

                success = true;
            }
            catch (Exception ex)
            {
                LogUtilities.PrintLogMessage(ex);

                try
                {
                    // Tento di aprire con windows
                    ProcessStartInfo psi = new ProcessStartInfo(manualPath);
                    psi.ErrorDialog = true;
                    Process.Start(psi);

                    success = true;
                }
                catch (Exception)
                {
                }
            }

            if (!success)
                this.DisplayMessage((int)DisplayType.ERROR, this.workerWindow_message30);
        }

        /// <summary>
        /// Same two-step opening as the data manual; SetNumPage receives 1 when the culture's
        /// three-letter ISO language name is "deu" and 5 for every other language.
        /// </summary>
        private void vSMOPMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Boolean success = false;

            try
            {
                this.vsm_manualWindow = new ManualWindow();
                this.vsm_manualWindow.PDFFile = vsm_manualPath;
                this.vsm_manualWindow.WindowTitle = vsmOPMText;

                if (culture.ThreeLetterISOLanguageName != "deu")
                    this.vsm_manualWindow.SetNumPage(5);
                else
                    this.vsm_manualWindow.SetNumPage(1);

                this.vsm_manualWindow.Show();

                success = true;
            }
            catch (Exception ex)
            {
                LogUtilities.PrintLogMessage(ex);

                try
                {
                    // Tento di aprire con windows
                    ProcessStartInfo psi = new ProcessStartInfo(vsm_manualPath);
                    psi.ErrorDialog = true;
                    Process.Start(psi);

                    success = true;
                }
                catch (Exception)
                {
                }
            }

            if (!success)
                this.DisplayMessage((int)DisplayType.ERROR, this.workerWindow_message30);
        }

        /// <summary>
        /// Contratto di licenza
        /// </summary>
        private void licenseAgreementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same two-step opening, for the file at licenseFilePath.
            bool success = false;

            try
            {
                this.licenseWindow = new ManualWindow();
                this.licenseWindow.PDFFile = licenseFilePath;
                this.licenseWindow.WindowTitle = licenseFileText;
                this.licenseWindow.Show();

                success = true;
            }
            catch (Exception ex)
            {
                LogUtilities.PrintLogMessage(ex);

                try
                {
                    // Tento di aprire con windows
                    ProcessStartInfo psi = new ProcessStartInfo(licenseFilePath);
                    psi.ErrorDialog = true;
                    Process.Start(psi);

                    success = true;
                }
                catch (Exception)
                {
                }
            }

            if (!success)
                this.DisplayMessage((int)DisplayType.ERROR, this.workerWindow_message30);
        }

        /// <summary>
        /// Help
        /// </summary>
        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            // Unlike the other manual handlers there is no shell fallback; manualPath is assigned
            // only when an inspection exists, and the window is shown only if PDFFile is non-null
            // afterwards, otherwise message30 is displayed.
            Boolean success = false;
            try
            {
                manualWindow = new ManualWindow();

                if (_curInspection != null)
                    manualWindow.PDFFile = manualPath;

                if (manualWindow.PDFFile != null)
                {
                    this.manualWindow.Show();

                    success = true;
                }
            }
            catch (Exception ex)
            {
                LogUtilities.PrintLogMessage(ex);
            }

            if (!success)
                this.DisplayMessage((int)DisplayType.ERROR, this.workerWindow_message30);
        }

        #endregion

        #endregion

        #region SCREENSHOT

        #region saveImageButton_Click

        /// <summary>
        /// Save current image to given filename
        /// </summary>
        private void saveImageButton_Click(object sender, EventArgs e)
        {
            // Saves the image currently behind toolContainer1; a null background saves nothing,
            // and after a save _userImagesDir holds the saved file's path.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = _userImagesDir;
            dialog.Filter = "Image Files(*.BMP)|*.BMP";
            dialog.Title = "Save Image";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string path = dialog.FileName;
                Image img = toolContainer1.BackgroundImage;

                if (img != null)
                {
                    img.Save(path);
                    _userImagesDir = path;
                }
            }
        }

        #endregion

        #region scrImageButton_Click

        /// <summary>
        /// Save a screenshot of the form to given filename
        /// </summary>
        private void scrImageButton_Click(object sender, EventArgs e)
        {
            // The screen is captured before the save dialog opens, so the dialog is not in the
            // picture; the region is the form's bounds from Location and Size, and CopyFromScreen
            // copies whatever screen pixels lie there, including windows covering the form.
            Bitmap printscreen = new Bitmap(Size.Width, Size.Height);
            Graphics graphics = Graphics.FromImage(printscreen);
            graphics.CopyFromScreen(Location, new Point(0, 0), Size);
            graphics.Dispose();

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = _userImagesDir;
            dialog.Filter = "Image Files(*.BMP)|*.BMP";
            dialog.Title = "Save Screen Shot";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string path = dialog.FileName;
                printscreen.Save(path);
                _userImagesDir = path;
            }
        }

        #endregion

        #endregion

        #region BUTTONS MANAGEMENT

        /// <summary>
        /// Does nothing while the image panel is disabled; the panel is switched only if it is not
        /// already active, and output and statistics enablement are applied again either way.
        /// </summary>
        private void ipButton_Click(object sender, EventArgs e)
        {
            if (this._imagePanelEnabled)
            {
                LogUtilities.PrintLogMessage("Switch to image panel");

                if (this._activePanel != (int)PanelIndexes.IMG)
                    SetButtonSelected(ipButton, toolContainer1);

                SetEnableOutputs(this._outputsPanelEnabled);
                SetEnableStatistics(this._statisticsPanelEnabled);
            }
        }

        private void oButton_Click(object sender, EventArgs e)
        {
            if (this._outputsPanelEnabled)
            {
                LogUtilities.PrintLogMessage("Switch to outputs setup panel");

                // From the configure step the application first moves to tools setting; if that is
                // refused the outputs panel is not shown.
                if (this._step == CONFIGURE_STEP)
                {
                    if (!ChangeStep((int)ApplicationStep.ToolsSetting))
                    {
                        return;
                    }
                }

                SetButtonSelected(oButton, logicalToolContainer);
                SetEnableStatistics(this._statisticsPanelEnabled);
            }
        }

        #endregion

        #region INFO

        #region aboutToolStripMenuItem_Click

        /// <summary>
        /// Opens a new non-modal InfoWindow on each click. When connected, the sensor name, MAC
        /// address and image-processing version are queried from the sensor; the other values come
        /// from fields. A failed GetSensorName leaves SensorName unset, and without a connection
        /// every field but the name stays empty.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.infoWindow = new InfoWindow(culture, this);

            this.infoWindow.SwVersion = this._guiVersion;
            this.infoWindow.SimImageProcVersion = this._simVersion;

            if (svsConnManager.IsConnected)
            {
                if (svsConnManager.GetSensorName(out _currentSVSName))
                {
                    this.infoWindow.SensorName = this._currentSVSName;
                }

                this.infoWindow.FwVersion = this._fwVersion;
                // Convert.ToByte throws OverflowException when _modelType lies outside 0 to 255.
                this.infoWindow.ModelType = ParamsTable.GetModelType(Convert.ToByte(_modelType), culture);
                this.infoWindow.IPAddress = this._currentSVSIP;
                this.infoWindow.MaskAddress = this._currentSVSMask;
                this.infoWindow.MacAddress = svsConnManager.GetMacAddress();
                this.infoWindow.ImageProcVersion = svsConnManager.GetImgProcVersion();
                this.infoWindow.HW_REVISION = Convert.ToString(this._hwVersion);

                // 1.14 Protocol doesn't provide this informations
                if (!FW_114)
                {
                    this.infoWindow.SiliconRevision = svsConnManager.GetSiliconRevision();
                    this.infoWindow.ImagerVersion = svsConnManager.GetImagerVersion();
                }
                else
                {
                    this.infoWindow.ImagerVersion = "NODATA";
                    this.infoWindow.SiliconRevision = "NODATA";
                }
            }
            else
            {
                this.infoWindow.SensorName = "No Sensor Connected";
                this.infoWindow.FwVersion = "";
                this.infoWindow.ModelType = "";
                this.infoWindow.IPAddress = "";
                this.infoWindow.MaskAddress = "";
                this.infoWindow.MacAddress = "";
                this.infoWindow.ImageProcVersion = "";
                this.infoWindow.ImagerVersion = "";
                this.infoWindow.SiliconRevision = "";
            }

            this.infoWindow.Show();
        }

        #endregion

        #endregion
    }
}
