/*
 * Lets a non-locator tool be copied and pasted as a renamed duplicate during the add-tool step. It
 * also declares the form's static file and directory paths and its callback delegate types. Copy
 * stores the tool in the clone store, tagged with the inspection version, and records its ROI
 * location. Copying a locator instead empties the store and shows a worker message. Paste
 * retrieves the element, sets ASCII-only mode from the version, gives the tool a unique name and
 * an offset position, adds it and moves its ROI. The shared locationWhereToolIsToBePasted field
 * carries the offset from copy into each later paste.
 */
#region usings
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using BLayout.Clone;
using CustomSteps;
using InspManagerDLL;
using ICSharpCode.SharpZipLib.Zip;
using VisionToolLibrary5;
using VisionToolLibrary5.Utils;
using WPFResourceLibrary.Shared;
#endregion


namespace BLayout
{
	/// <summary>
	/// Summary description for Form1
	///	</summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region private Methods
		
		/// <summary>
		/// Only sets up copy and paste; it must run before the container raises copy or paste
		/// events, because that is where the handlers get subscribed.
		/// </summary>
		private void SetToolContainerProperties()
		{
			SetCopyPasteProperties();
		}
     #region Handling Events - copy and paste provided for solving a bug
       private void SetCopyPasteProperties()
        {
          cloneCollection = new CloneCollection();
          toolContainer1.ToolCopyFired += toolContainer1_ToolCopy;
          toolContainer1.ToolPasteFired += toolContainer1_ToolPaste;
        }
        private void toolContainer1_ToolCopy(Tool tool)
        {
            // Recreates the store lazily, so a copy still has somewhere to go if the store was
            // never created.
            if (cloneCollection == null)
            {
                cloneCollection = new CloneCollection();
	          } 
            if (tool != null )
            {

             if(!SVSToolFactory.IsLocator(tool.ToolType))
              {
                // The source ROI's reference location becomes the base for the next paste offset.
                cloneCollection.Store(new ToolCloneElement(tool, _curInspection.InspectionVersion.ToString()));
                locationWhereToolIsToBePasted = new Point(tool.ToolRoi.RifLocation.X, tool.ToolRoi.RifLocation.Y);              
              }
              else
              { 
                if (SVSToolFactory.IsLocator(tool.ToolType))
                {
                    // Emptying the store means a following paste finds nothing to add.
                    cloneCollection.Reset();
                    DisplayMessage((int)DisplayType.WORKER, workerWindow_message73);
                }
              }
            }                      

        }
        private void toolContainer1_ToolPaste()
        {
            Tool toolToAdd = null;
            // Nothing happens when the store is null or empty, the current step is not ADD_TOOL,
            // or the retrieved element is not a Tool.
            if (cloneCollection != null)
            {
                SVSInspectionElement el = cloneCollection.Retrieve();
                if (el != null)
                {
                    if (_step == (int)StepTab.ADD_TOOL)
                    {
                        toolToAdd = el as Tool;
                        if (toolToAdd != null)
                        {
                            // This is an exact string match on ToString, so only "1.2" and "1.0"
                            // force ASCII-only; "1.20" or any other version clears the flag.
                            if (_curInspection.InspectionVersion.ToString().Equals("1.2") ||
                            _curInspection.InspectionVersion.ToString().Equals("1.0"))
                            {
                                toolToAdd.ASCIIOnly = true;
                            }
                            else
                            {
                                toolToAdd.ASCIIOnly = false;
                            }
                            // Renaming and offsetting happen before AddTool, so the tool enters
                            // the pool already under a unique name; the paste offset advances even
                            // if AddTool then returns false.
                            ResetToolState(toolToAdd);





                            if (AddTool(el))
                            {
                                // Runs only after a successful add: it raises a TOOLNAME event
                                // with the new name, then places the ROI at a point derived from
                                // the paste offset and the tool's current size.
                                toolToAdd.ActivateToolEvent(new ToolEventArgs(ToolEvents.TOOLNAME, ((LogicalTool)el).ToolName));
                                Point where = GetToolPosition(locationWhereToolIsToBePasted, toolToAdd.ToolRoi.CurrentSize.Height, toolToAdd.ToolRoi.CurrentSize.Width);
                                toolToAdd.ToolRoi.UpdateRoiPosition(new System.Windows.Point(where.X, where.Y));
                            }
                        }
                    }
                }
            }
        }
        #region Setting the cloned tools
        /// <summary>
        /// PerformPreToolAdditionSteps leaves the unique name in _curToolName, which is then
        /// assigned; the ref result in toolName is not read here.
        /// </summary>
        private void ResetToolState(Tool clonedTool)
        {
            string toolName = GetToolName(clonedTool);
            PerformPreToolAdditionSteps(ref toolName, clonedTool.ToolType);
            clonedTool.ToolName = _curToolName;
            IncrementLastPastedToolPosition(clonedTool);
            ResetCorrespondingLogicalToolPosition(clonedTool);
        }
        private void ResetCorrespondingLogicalToolPosition(LogicalTool clonedTool)
        {
            // Sets the logical top-left to (-10, -10) before adding; the visible ROI is positioned
            // separately after AddTool succeeds.
            clonedTool.TopLeftX = -10.0;
            clonedTool.TopLeftY = -10.0;
        }
        private void IncrementLastPastedToolPosition(Tool clonedTool)
        {
            // Example: copying at (100, 50) makes the first paste use (110, 60) and the second
            // (120, 70). The offset wraps back to (10, 10) once X reaches container width minus
            // ROI width minus twice CANVAS_MINIMUM_MARGIN (width 640, ROI 100, margin 5 gives
            // 530), or Y reaches the matching height limit.
            locationWhereToolIsToBePasted.X += 10;
            locationWhereToolIsToBePasted.Y += 10;
            if ((locationWhereToolIsToBePasted.X >= (toolContainer1.Width - clonedTool.ToolRoi.RifSize.Width - ToolContainer.CANVAS_MINIMUM_MARGIN * 2)) ||
                (locationWhereToolIsToBePasted.Y >= (toolContainer1.Height - clonedTool.ToolRoi.RifSize.Height - ToolContainer.CANVAS_MINIMUM_MARGIN * 2)))
            {
                locationWhereToolIsToBePasted.X = 10;
                locationWhereToolIsToBePasted.Y = 10;
            }
        }
        private string GetToolName(Tool tool)
        {
            // Prefers the base name for the tool type and falls back to the tool's own name when
            // the lookup returns null.
            string toolName = ToolName.GetToolName(tool.ToolType);
            if (toolName != null)
            {
                return toolName;
            }
            return tool.ToolName;
        }
        private void PerformPreToolAdditionSteps(ref string toolName, ToolType toolType)
        {
            _curToolType = toolType;
            // The counter is shared by all additions and only grows. It is bumped before the first
            // try, so base "Blob" with a counter of 2 first tries "Blob3".
            _toolCounter++;
            _curToolName = toolName + _toolCounter;
            bool nameInUse = true;
            // Rescans the whole pool after each bump until no tool has the candidate name, using
            // case-sensitive Equals. Example: if Blob3 and Blob4 exist, the loop ends at Blob5
            // with the counter at 5.
            while (nameInUse)
            {
                nameInUse = false;
                foreach (LogicalTool existingTool in _curInspection.InspectionToolsPool)
                {
                    if (existingTool.ToolName.Equals(_curToolName))
                    {
                        _toolCounter++;
                        _curToolName = toolName + _toolCounter;
                        nameInUse = true;
                        break;
                    }
                }
            }
            toolName = _curToolName;
            // Any addition marks the inspection as unsaved on both the PC and the sensor.
            _savedOnPC = false;
            _savedOnSensor = false;
        }
        #endregion
        #endregion
        #endregion
        #region Members

        /// <summary>
        /// Both roots capture the working directory once, at type initialization. Every path below
        /// is built from them, so a later change of the current directory does not move these
        /// paths.
        /// </summary>
        static string _initialDir = Environment.CurrentDirectory;
        static string _systemsIntialDir = Environment.CurrentDirectory;

		static string _logFileName		= Path.Combine(_initialDir,"LogFile.txt");		
		// images path and name
		static string  _curImageName	= Path.Combine(_initialDir,"SYSTEM/CurImage.bmp");
		static string  _curRefImageName = Path.Combine(_initialDir, "SYSTEM/RefImage.bmp");

		static string  _setupImagesDir	= Path.Combine(_initialDir,"Images");
		
        /// <summary>
        /// Starts as the same path as _setupImagesDir but is a separate field.
        /// </summary>
        static string _loadImagesDir	= _setupImagesDir;

        static string _userImagesDir = Path.Combine(_initialDir, "MyImages");
        static string _downLoadImagesDir = Path.Combine(_initialDir, "DLoadImages");
	
		static string _diagnDir			= Path.Combine(_initialDir,"Diagnosys");


		static string _configPath		= Path.Combine(_initialDir,"SYSTEM/config.ini");
        static string _sensorConfigPath = Path.Combine(_initialDir, "SYSTEM/sensorconfig.ini");

		// Project directory
        static string _projectDir = Path.Combine(_initialDir, "Projects");
	
    // Settings directory
    static string _settingsDir = Path.Combine(_initialDir, "Settings");

		// backup directory
        static string _backupDir = Path.Combine(_initialDir, "Projects/Backup");
		/// <summary>
		/// The temporary folder and temporary image sit under the Projects folder, not the root.
		/// </summary>
		static string _tempPath			= Path.Combine(_projectDir, "TMP");
		static string _tempImgPath		= Path.Combine(_tempPath,"tempImg.bmp");

        static string _firmwareDir      = Path.Combine(_initialDir, "Firmware");
        static string _tempFWPath = Path.Combine(_firmwareDir, "TMP");

		static string helpPath = Path.Combine(_initialDir,"HelpBVSGUI");
	
		static string manualPath		= Path.Combine(_initialDir,"HelpBVSGUI/BVS_OPM_EN.pdf");
        static string vsm_manualPath    = Path.Combine(_initialDir, "HelpBVSGUI/VSM_OPM_EN.pdf");
        static string _disposedImageFile = Path.Combine(_initialDir, "SYSTEM/disposed.bmp");
        static string licenseFilePath = Path.Combine(_initialDir, "HelpBVSGUI/OBRAVIK_EULA_E.pdf");
    
        #region for saving images in run
    
        /// <summary>
        /// Saving images during a run defaults to the user images folder.
        /// </summary>
        static string _savingRunImagesDir = _userImagesDir;
        #endregion for saving images in run

        #region rescure inspections
        static string _rescueInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Standard.bvs5");
        /// <summary>
        /// This holds the same path as _rescueInsp.
        /// </summary>
        static string _OR_collaudoInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Standard.bvs5");
        static string _AOR_collaudoInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Advanced.bvs5");
        static string _ID_collaudoInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Identification.bvs5");
        static string _PRO_collaudoInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Universal.bvs5");
        #endregion


        #region enum

        /// <summary>
        /// BMP is 0 and SVS is 1 by implicit increment.
        /// </summary>
        private enum FILE_EXTENSIONS
        {
            BMP = 0,
            SVS

        }
        #endregion


        #region callback methods
        private delegate void AdjustLayoutCallBack();
        private delegate void DisplayMessageCallBack(int messageType, string message, bool autoHide);
        private delegate byte[] GetSVSInspectionAsStreamCallBack();
        private delegate XmlDocument GetSVSInspectionAsXmlDocumentCallBack();
        private delegate void LoadInspectionResultFromStreamCallback(byte[] results, SVSInspection inspection);
        /// <summary>
        /// Takes the inspection stream by ref and returns a byte array, unlike the other loaders,
        /// which return void.
        /// </summary>
        private delegate byte[] LoadSVSInspectionFromStreamCallBack(ref byte[] inspectionStream);
        private delegate void LoadSVSInspectionFromXmlDocumentCallBack(ref XmlDocument doc);
        private delegate void ManageDiagnosticStatusCallBack();
        private delegate void ManageFSUpdatesCallBack(VisionToolLibrary5.UserEventArgs evt);
        private delegate void ManageFastDiagnosticStatusCallBack();
        private delegate XmlDocument ManageSaveOnPCCallBack();
        private delegate void UpdateCultureCallBack();
        private delegate void UpdateImgSavingCallBack();
        #endregion
        #endregion
	}
}
