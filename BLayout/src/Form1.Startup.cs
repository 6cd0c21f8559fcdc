/*
 * Sets up the main window of a GUI that works with a vision sensor and a local simulator process,
 * and holds the English message texts it shows. The constructor first builds the designer controls
 * and paint styles. It then picks an install folder and a data folder, either from the ".bvs5"
 * file association or from the working directory, builds every data path from them and points the
 * logger at the log file. Next it reads the configuration, whose _debugMODE decides whether old
 * simulator processes are ended and the new one hidden, and starts the simulator. It then creates
 * the connection managers, panels and windows, and wires the worker and timer handlers. It ends by
 * showing the start window, writing the GUI version to the status bar and connecting to the
 * simulator if that link is not up.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Drawing.Imaging;
using CustomSteps;
using System.Windows.Forms;
using System.IO;
using System.Windows.Threading;
using WPFResourceLibrary;
using System.Globalization;
using PelraLor;
using VisionToolLibrary5.Utils;
using VisionToolLibrary5;
using ObbeVan;

namespace BLayout
{
    public partial class Form1 : Form
    {        
        /// <summary>
        /// Replaced with en-US in the constructor before any window is created.
        /// </summary>
        private CultureInfo culture = CultureInfo.CurrentCulture;

        private int MAXTOOLS = 255;
        
        /// <summary>
        /// add 1.3.X ST version
        /// </summary>
        private bool ACM_teach_ok = true; // variabile per verificare la possibilit  di fare teach sulle ACM

        /// <summary>
        /// current GUI version installed
        /// </summary>
        private string curGuiVersion = "ST.1.5.3 bv.2";
        /// <summary>
        /// gui version used by the messages
        /// </summary>
        private string _guiVersion = "ST.1.5.0";
        /// <summary>
        /// These are the parts of _guiVersion split at the dots; keep them in step with it.
        /// </summary>
        private string _guiVersionCODE = "ST";
        private string _guiVersionX = "1";
        private string _guiVersionY = "5";
        private string _guiVersionZ = "0";

        /// <summary>
        /// The firmware, hardware and simulator version fields keep these start values unless some
        /// call made by the constructor sets them; the constructor body itself never assigns them.
        /// </summary>
        private int _hwVersion = -1;
        private string _fwVersion = "";
        private string _fwVersionCode = "";
        private string _fwVersionY = "";
        private string _fwVersionW = "";
        private string _fwVersionR = "";
        private string _fwVersionT = "";
        private string _simVersion = "0.0.0";

        /// <summary>
        /// name of current svs
        /// </summary>
        private string svsName = "";
        /// <summary>
        /// _currentTask stores the TASK value as a plain int, so any code comparing against it must
        /// cast TASK members the same way, as done here with TASK.NONE.
        /// </summary>
        private int _menuMode = 1;
        private int _currentTask = (int)TASK.NONE;

        /// <summary>
        /// _state of Application
        /// </summary>
        private int _state = -1;
        private int _step = CONFIGURE_STEP;

        /// <summary>
        /// save all incoming images flag
        /// </summary>
        private bool _saveFilmStrip = true;
        private bool _debugView = true;
        
        /// <summary>
        /// filmStrip buffer size
        /// </summary>
        private int _bufferSize = 19;

        /// <summary>
        /// m_nRunImagesSaving variable: number of images to save to disk]
        /// </summary>
        private int _nRunImagesSaving = 30;

        /// <summary>
        /// string variable to show on status-bar: status of internal _illuminator
        /// </summary>
        private string _currentIntIllStatus = "";

        /// <summary>
        /// string variable to show on status-bar: status of external _illuminator
        /// </summary>
        private string _currentExtIllStatus = "";

        private float _zoomValue = 1.0f;
        private int _curWidth = 640;
        private int _curHeight = 480;
        private bool _firstImg = true;
        private string _curToolName = "";

        private int PWR_MaximumExpTime = 16000;
        
        private bool _imagePanelEnabled = true;

        private int _step3ButtonClicked = -1;
        private string status_message0 = "SVS2 GUI READY";
        private string status_message1 = "DISCONNECTED FROM ";
        private string status_message2 = "LIVE";
        private string status_message3 = "LIVE STOPPED";
        private string status_message4 = "REFERENCE IMAGE STORED";
        private string status_message5 = "RUN";
        private string status_message6 = "TEACHING";
        private string status_message7 = "TOOL MODIFIED";
        /// <summary>
        /// Ends with a space, so a frame number appended to it reads as a separate word, for
        /// example "FRAME N 12".
        /// </summary>
        private string status_message8 = "FRAME N ";
        /// <summary>
        /// Holds the same text as status_frameRate further down.
        /// </summary>
        private string status_message9 = "FRAME RATE: ";
        private string status_message10 = "frame/sec";
        private string status_message11 = "SELECTED ENGLISH LANGUAGE";
        private string status_message12 = "POINTER OFF";

        /// <summary>
        /// Start value for the sensor address text, before any sensor connection is made.
        /// </summary>
        private string status_svsip = "NOT CONNECTED";
        private string status_frameRate = "FRAME RATE: ";
        /// <summary>
        /// Joined with status_gui_message at the end of the constructor: "GUI: " plus "1.5.0" gives
        /// "GUI: 1.5.0".
        /// </summary>
        private string status_gui = "GUI: ";
        private string status_simulator = "SIMULATOR: ";
        private string status_sensor_connect = "CONNECTED TO: ";
        private string status_sensor_disconnect = "DISCONNECTED FROM SENSOR: ";

        /// <summary>
        /// All four start empty. Of these, the constructor fills only status_gui_message.
        /// </summary>
        private string status_frameRate_message = "";
        private string status_gui_message = "";
        private string status_simulator_message = "";
        private string status_sensor_message = "";

        private string workerWindow_message0 = "Done!!";
        private string workerWindow_message1 = "Sensor network settings changed successfully! You must restart your sensor befor using the new IP address.";
        private string workerWindow_message2 = "Error!!";
        private string workerWindow_message3 = "Failed!!";
        private string workerWindow_message4 = "Succeed!!";
        private string workerWindow_message5 = "Sensor Error: operation timed out!";
        private string workerWindow_message6 = "Sensor Error: host not found!";
        private string workerWindow_message7 = "Sensor Error: operation aborted!";
        private string workerWindow_message8 = "Connected!";
        private string workerWindow_message9 = "Disconnected!!";
        private string workerWindow_message10 = "Searching for sensors...";
        private string workerWindow_message11 = "A problem occurred in sensor simulator..\nPlease, wait while DataVS2GUI restore comunication with sensor simulator";
        /// <summary>
        /// Ends in a space, so an address or name appended to it reads as a separate word.
        /// </summary>
        private string workerWindow_message12 = "Connecting to sensor ";
        private string workerWindow_message13 = "Subnet Mask: ";
        private string workerWindow_message14 = "Disconnecting from sensor";
        private string workerWindow_message15 = "An error occurred during comunication with sensor.\n\nDisconnected from ";
        private string workerWindow_message16 = "A problem occurred during Inspection Saving: operation aborted!";
        private string workerWindow_message17 = "Operation aborted from the GUI";
        private string workerWindow_message18 = "Configuration successful!!";
        private string workerWindow_message18bis = "Configuration changed successfully!! Wait for auto rebooting";
        private string workerWindow_message60b = "Speed changed successfully!! Wait auto rebooting of sensor";
        private string workerWindow_message23ter = "Firmware updated successfully! Wait for auto rebooting";
        private string workerWindow_message19 = "Inspection changed successfully!!";
        private string workerWindow_message20 = "Operation aborted from sensor";
        private string workerWindow_message21 = "Updating sensor firmware, please wait...";
        private string workerWindow_message21b = "Updating sensor rescue firmware...";
        private string workerWindow_message22 = "\n\nFirmware update failure!";
        /// <summary>
        /// This text and the next both start with two line breaks, so each one begins a new
        /// paragraph below any text it is appended to.
        /// </summary>
        private string workerWindow_message23 = "\n\nFirmware updated successfully!\nYou must restart your sensor before running updates!";
        private string workerWindow_message23b = "\n\nFirmware updated successfully!\nYou must restart your sensor 2 times before running updates: at first the BoolLoader will be updated, then will be updated the firmware. ";
        private string workerWindow_message24 = "A problem occurred during sensor StartUp.\nOperation aborted!";
        private string workerWindow_message25 = "A problem occurred in DataVS2GUI. Live aborted!";
        private string workerWindow_message26 = "Please, select a REFERENCE IMAGE!";
        private string workerWindow_message27 = "Please, insert a TOOL!";
        private string workerWindow_message28 = "IP Number:";
        private string workerWindow_message29 = "A timeout operation occurred: please, try again!";
        private string workerWindow_message30 = "";
        private string workerWindow_message31 = "Verifying firmware version....";
        private string workerWindow_message32 = "AAA";
        private string workerWindow_message33 = "Bad network configuration! Please, insert a valid IP Address and a valid Subnet mask!";
        private string workerWindow_message34 = "Sensor Model type: ";
        private string workerWindow_message35 = "Current Firmware version: ";
        private string workerWindow_message36 = "A new Firmware version was detected: ";
        private string workerWindow_message37 = "I suggest you to update the sensor, otherwise the Inspection could now work well!";
        private string workerWindow_message38 = "Please, insert a valid BMP file!";
        private string workerWindow_message44 = "A problem occurred during project opening: UNKNOWN VERSION!";
        private string workerWindow_message45 = "A problem occurred during project opening: OPERATION ABORTED!";
        private string workerWindow_message47 = "Opening Inspection";
        private string workerWindow_message48 = "ERROR: The updating of the inspection on the sensor failed. Please, restart the sensor than connect again to the PC and try to update the sensor again!";
        private string workerWindow_message49 = "ERROR: firmware file corrupted! Please, try to upload a different firmware version!";
        /// <summary>
        /// Each of 49a, 49b and 49c starts with a line break, so when any of them is added after
        /// another message, the detail begins on a new line.
        /// </summary>
        private string workerWindow_message49a = "\nSize check failure";
        private string workerWindow_message49b = "\nbad response";
        private string workerWindow_message49c = "\ncrc check failure";
        private string workerWindow_message50 = "AMBIGUOUS MODEL!\nBe aware of ambiguous models: certain types of models provide a non unique or ambiguous results in terms of positions.";

        private string workerWindow_message501 = "GPM message";
        private string workerWindow_message502 = "SM message";

        private string workerWindow_message51 = "\n Please, change the current running Inspection. It must be a Slot less or equal to 8\n";
        private string workerWindow_message52 = "Deleting memory slots: this operation will require a few minutes..\n";
        private string workerWindow_message53 = "Saving inspection on PC: ";
        private string workerWindow_message54 = "Risoluzione dell'immagine diversa dalla risoluzione dell'ispezione!!!!";
        private string workerWindow_message55 = "Problem with teach button!";
        private string workerWindow_message56 = "Slot deleted successfully!";
        private string workerWindow_message57 = "All slot deleted";
        private string workerWindow_message58 = "ERROR WHILE TRYING TO SYNCHRONIZE WITH SENSOR";
        private string workerWindow_message59 = "";
        private string workerWindow_message60 = "Speed changed successfully!! You must restart your SVS before using the new speed!";
        private string workerWindow_message61 = "OPERAZIONE NON CONSENTITA!!";
        private string workerWindow_message62 = "WARNING: Images must be 8 bpp BMP!";
        private string workerWindow_message63 = "WARNING: Unknown resolution!";
        private string workerWindow_message64 = "WARNING: Cannot use image resolution different from VGA with BASIC model!";
        private string workerWindow_message65 = "WARNING: Image resolution must be the same for all the images!";

        private string workerWindow_message66 = "Teach Button disabled";
        private string workerWindow_message67 = "Teach Button enabled";
        /// <summary>
        /// 68a and 68b are two halves of one sentence, each with a space at the joined end, so a
        /// value placed between them reads "Cannot add more of N tools!".
        /// </summary>
        private string workerWindow_message68a = "Cannot add more of ";
        private string workerWindow_message68b = " tools!";
        private string workerWindow_message69 = ": IP not allowed!";
        private string workerWindow_message70 = "Inspection selection protocol changed successfully!!";
        private string workerWindow_message71 = "\nError loading Rescue Inspection!";
        private string workerWindow_message72 = "\nError saving Rescue Inspection!";
        private string workerWindow_message73 = "Cannot insert more of one locator!";
        private string workerWindow_message74 = "The name of the sensor must always be different than empty string!";
        private string workerWindow_message75 = "Operation competed successfully! Now restart your SVS. ";
        private string workerWindow_message75b = "Operation competed successfully! Wait auto rebooting of sensor. ";
        private string workerWindow_message76 = "Resetting sensor, please wait...";
        private string workerWindow_message77 = "Serial configuration completed successfully!";
        private string workerWindow_message78 = "An error occurred during serial configuration";
        private string workerWindow_message79 = "ATTENTION: Unauthorized File Access!";
        private string workerWindow_message80 = "ATTENTION: Inspection has been modified. Previous Exposure time value is not compatible with Power mode and Hardware Revision 3.";
        private string workerWindow_message81 = "ATTENTION: Inspection has been modified. PowerMode is not compatible with Hardware Revision 2. ";
        private string workerWindow_message82 = "Communication configuration completed successfully!";
        private string workerWindow_message83 = "An error occurred during communication configuration";
        /// <summary>
        /// add 1.3.X
        /// </summary>
        private string workerWindow_message250 = "ERROR: current Inspection has exceeded sensor's memory capacity. Please, remove some Tool from current Inspection!";
        private string workerWindow_message84 = "Result string parameters changed successfully";
        private string workerWindow_message85 = "Error in changing result string parameters";
        private string workerWindow_message86 = "Sensor Settings saved correctly!";
        private string workerWindow_message87 = "Updating general sensor settings, please wait...";
        private string workerWindow_message88 = "Sensor settings successfully uploaded. Please wait for automatic reboot.";
        private string workerWindow_message88b = "A problem occurred during uploading sensor settings: OPERATION ABORTED!";

        private string workerWindow_message89 = "Saving all inspections to selected folder, please wait...";
        private string workerWindow_message90 = "Inspections saved correctly!";
        private string workerWindow_message90b = "ERROR: some problem during the saving procedure!";

        private string questionWindow_message0 = "Save changes before restarting diagnostic?";
        private string questionWindow_message1 = "Save changes before starting diagnostic?";
        private string questionWindow_message2 = "Save current Inspection before changing task?";
        private string questionWindow_message3 = "The connected Sensor Model Type is different from the current Simulator Model Type. A new task will be created. Save current Inspection before changing task?";
        private string questionWindow_message4 = "Save current Inspection before exit?";
        /// <summary>
        /// 5a and 5b are shaped to go around a version text. 8a, 8b and 8c below do the same around
        /// two versions.
        /// </summary>
        private string questionWindow_message5a = "Current inspection version is ";
        private string questionWindow_message5b = ", do you want to convert inspection version to 2.1?";
        private string questionWindow_message6 = "Changing resolution, a new task will be created. Save current Inspection before changing task?";
        private string questionWindow_message7 = "THE CURRENT INSPECTION IS NOT COMPATIBLE WITH THE CURRENT MODEL TYPE. NEED TO BE CLOSED.\nDO YOU WANT TO SAVE IT?";
        private string questionWindow_message8a = "Current inspection version is ";
        private string questionWindow_message8b = ". If you save this inspection on you sensor, it will be converted to ";
        private string questionWindow_message8c = ". Do you want to convert the inspection?";
        private string questionWindow_message9 = "Do you really want to delete all the inspections?";
        private string questionWindow_message10 = "Do you really want to delete selected inspection?";
        private string questionWindow_message11 = "ATTENTION: by selecting external illuminator, output 4 will be disabled. Do you want to procede?";
        /// <summary>
        /// The factory address and mask listed in this text are the same texts as the defaults in
        /// _currentSVSIP and _currentSVSMask.
        /// </summary>
        private string questionWindow_message12 = "ATTENTION: factory reset will restore default parameters: \n- IP Address: 172.27.101.208 \n- Subnet Mask: 255.255.0.0 \n- Inspection Switching Protocol: STANDARD \n- Pulse duration: 10ms \n- Clock Mode: Normal for OR models, Turbo for other models \n- All inspections will be deleted and restored a default inspection. \nDo you want to proceed?";

        private string questionWindowUploadSettings_message1 = "ATTENTION: upload settings will set the following parameters. Do you want to proceed?";
        private string questionWindowUploadSettings_message2 = "It is not possible upload the sensor settings from this file, wrong model type!";
        private string questionWindowUploadSettings_message3 = "It is not possible upload the sensor settings from this file, wrong fw version!";

        private string settingsLabel_message0 = "Unknown version";
        private string settingsLabel_message1 = "The selected firmware is not compatible with ";
        private string settingsLabel_message2 = " model. ";
        private string settingsLabel_message3 = "Verifying Slot status..";
        private string settingsLabel_message4 = "ATTENTION: the firmware downgrade will delete all the inspections, and restore a default inspection!";
        /// <summary>
        /// 5a and 5b are shaped to go around a file name.
        /// </summary>
        private string settingsLabel_message5a = "ATTENTION: file ";
        private string settingsLabel_message5b = " not found!";
        private string settingsLabel_message5c = "WARNING:  RS 232 setting are set to SYNCHRONOUS MODE after firmware update. The reason is that the RS232 modes can only set once per sensor and not in every inspection.\n Please check you RS232 settings (Menu Sensor - Settings - RS232 Settings 2) before you run your application again!";
        private string settingsLabel_message6 = "The selected firmware is not compatible with current Hardware Revision";
        private string settingsLabel_message7 = "";
        private string settingsLabel_message8 = "";
        private string settingsLabel_message9 = "";
        private string settingsLabel_message10 = "";
        private string settingsLabel_message11 = "";
        private string settingsLabel_message12 = "";

        /// <summary>
        /// Menu texts for the two connection states, connected and disconnected.
        /// </summary>
        private string connectMenuItem_connect = "Connect to sensor";
        private string connectMenuItem_disconnect = "Disconnect from sensor";

        private string dataVSOPMText = "BVS Operation Manual";
        private string vsmOPMText = "VSM Operation Manual";
        private string licenseFileText = "Elnovex License File";
        private string _defaultInspName = "MyInspection";
        /// <summary>
        /// All these extension texts are stored without a leading dot. The association lookup in
        /// the constructor writes ".bvs5" with its dot.
        /// </summary>
        private string _inspSavingExtension = "bvs3";
        /// <summary>
        /// _inspSavingExtension holds the same text as _13Extension, not _15Extension.
        /// </summary>
        private string _114Extension = "bvs";
        private string _12Extension = "bvs2";

        /// <summary>
        /// add 1.3.X
        /// </summary>
        private string _13Extension = "bvs3";
        /// <summary>
        /// The file association checked in the constructor uses ".bvs5", the same text as this
        /// field.
        /// </summary>
        private string _15Extension = "bvs5";


        /// <summary>
        /// Resolved against the working directory at construction time, then overwritten in the
        /// constructor with a path under the install folder.
        /// </summary>
        private string _simulatorName = Path.GetFullPath("simulatorRelease/SVSSocketManager.exe");
        /// <summary>
        /// This default is also written into the start window's IP box near the end of the
        /// constructor.
        /// </summary>
        private string _currentSVSIP = "172.27.101.208";
        private string _currentSVSMask = "255.255.0.0";
        private string _currentSVSName = "";
        private int _SVSPort = 5423;
        private string _currentDiscoveryData = "";

        /// <summary>
        /// Only the value 0 changes what the constructor does. With 0 it ends leftover simulator
        /// processes and starts the new one hidden; any other value leaves both alone.
        /// </summary>
        private int _debugMODE = 1;
        private bool _chooseOnLineOption = true;
        private int _curSVSInspId = -1;
        private string _curSVSInspPath = "";
        /// <summary>
        /// Both flags start true, so a fresh session has nothing marked as unsaved.
        /// </summary>
        private bool _savedOnPC = true;
        private bool _savedOnSensor = true;
        private string _inspSelProt = "BASIC";
        /// <summary>
        /// Start-of-text control character, code 2.
        /// </summary>
        private string _headerString = ((char)(2)).ToString();
        /// <summary>
        /// Carriage return followed by line feed, codes 13 and 10.
        /// </summary>
        private string _terminatorString = ((char)(13)).ToString() + ((char)(10)).ToString();
        private bool _okResString = true;
        private bool _lenghtResString = true;
        /// <summary>
        /// Holds character code 38, which is '&amp;'.
        /// </summary>
        private char semicolon = (char)(38);       
        /// <summary>
        /// A private object, so no code outside this class can take a lock on it.
        /// </summary>
        private object monitor = new object();
        private int _frameCounter = -1;


        #region DataVSWorker variables
        private string workerWindowMessage = "";
        private int newResolution = -1;
        /// <summary>
        /// -1 means no task is waiting for the save question to be answered.
        /// </summary>
        private int _newTaskPending = NEW_TASK_NONE;
        /// <summary>
        /// Fixed at 8 rows by 4 columns. An index outside 0..7 or 0..3 throws
        /// IndexOutOfRangeException.
        /// </summary>
        private object[,] _svsInspStatus = new object[8, 4];
        private int commandWorkerWork = -1;
        private string newIP = "";
        private string newMask = "";
        private string newName = "";
        private int _deletingSlot = -1;
        private string _clockMode = "NORMAL";

        private bool knownVer = true;
        private WorkRequested settingsWorkerWork = WorkRequested.NONE;
        private string newFw = "";

        #endregion

        /// <summary>
        /// Order matters in this constructor. Controls from InitializeComponent must exist before
        /// they are styled or wired. Paths must be built before the logger and the simulator use
        /// them. ReadConfig must run before _debugMODE is read. The managers get their handlers
        /// before the closing simulator connection. Failures while ending old processes or starting
        /// the simulator are logged and start-up goes on. An exception from any other step is not
        /// caught here and leaves the constructor.
        /// </summary>
        public Form1()
        {
            // Creates the designer controls used later in this constructor, such as splitter221,
            // stepsPanel1 and toolContainer1. Those fields are null until this call runs.
            InitializeComponent();
            // Called after InitializeComponent, so the controls these two methods adjust already
            // exist.
            ApplySkinAndLayout();
            SetToolContainerProperties();
            // Together these styles make the form do all its painting in WM_PAINT through an
            // off-screen buffer, which avoids flicker when images are redrawn.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // The enum value is compared by its name text; only "Bit64" hides the minimize box.
            if (OSVersionInfo.ProcessorBits.ToString().Equals("Bit64"))
            {
                MinimizeBox = false;
            }
            // Keep this ahead of the panel and window construction below.
            ControlsBuilder.EnsureApplicationResources();

            // If the extension is registered, both folders come from its Open verb. Otherwise both
            // fall back to the working directory.
            FileAssociation association = FileAssociation.GetFileAssociation(".bvs5");
            if (association.Registered)
            {
                ShellVerb openVerb = association.GetShellVerb("Open");
                // The Open verb's application path is cut at the exact text "BLayout.exe", and the
                // part before it is taken as the install folder. For example, "C:\App\BLayout.exe"
                // splits into "C:\App\" and "". The match is case-sensitive, and if the name is
                // absent, Split returns the whole path as the only element.
                string[] appPathParts = openVerb.ApplicationPath.Split(new string[] { "BLayout.exe" }, StringSplitOptions.None);
                _systemsIntialDir = appPathParts[0];
                // Data files go under the common application data folder, in a subfolder named
                // after the registered application. This keeps them apart from the install folder,
                // which holds the simulator.
                _initialDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), openVerb.ApplicationName);
            }
            else
            {
                // Without a registration, the data folder and the install folder are the same. The
                // simulator is then looked up under simulatorRelease in the working directory.
                _initialDir = Environment.CurrentDirectory;
                _systemsIntialDir = Environment.CurrentDirectory;
            }

            // Declared once here and reused by the fallback block further down.
            DirectoryInfo tempDirInfo;
            // Every data path is built from _initialDir, so all of them move together when the
            // file association is registered.
            _logFileName = Path.Combine(_initialDir, "LogFile.txt");
            _curImageName = Path.Combine(_initialDir, "SYSTEM/CurImage.bmp");
            _curRefImageName = Path.Combine(_initialDir, "SYSTEM/RefImage.bmp");
            _setupImagesDir = Path.Combine(_initialDir, "Images");
            // Starts as the same path as _setupImagesDir. Reassigning either string later leaves
            // the other unchanged.
            _loadImagesDir = _setupImagesDir;
            _userImagesDir = Path.Combine(_initialDir, "MyImages");
            _downLoadImagesDir = Path.Combine(_initialDir, "DLoadImages");
            _diagnDir = Path.Combine(_initialDir, "Diagnosys");
            _configPath = Path.Combine(_initialDir, "SYSTEM/config.ini");
            _sensorConfigPath = Path.Combine(_initialDir, "SYSTEM/sensorconfig.ini");
            _projectDir = Path.Combine(_initialDir, "Projects");
            _settingsDir = Path.Combine(_initialDir, "Settings");
            // Built from _projectDir, so this line and the next must stay after it. With "C:\Data"
            // as _initialDir they give "C:\Data\Projects\Backup" and "C:\Data\Projects\TMP".
            _backupDir = Path.Combine(_projectDir, "Backup");
            _tempPath = Path.Combine(_projectDir, "TMP");
            _tempImgPath = Path.Combine(_tempPath, "tempImg.bmp");
            // CreateDirectory also creates the Projects parent if it is missing. The |= keeps the
            // folder's existing attributes and adds Hidden, even when the folder already existed.
            if (!Directory.Exists(_tempPath))
            {
                Directory.CreateDirectory(_tempPath);
            }
            tempDirInfo = new DirectoryInfo(_tempPath);
            tempDirInfo.Attributes |= FileAttributes.Hidden;
            // Unlike _tempPath, the TMP folder under Firmware is neither created nor hidden here.
            _firmwareDir = Path.Combine(_initialDir, "Firmware");
            _tempFWPath = Path.Combine(_firmwareDir, "TMP");
            helpPath = Path.Combine(_initialDir, "HelpBVSGUI");
            // Path.Combine keeps the forward slash as written. With "C:\Data" as _initialDir this
            // gives "C:\Data\HelpBVSGUI/BVS_OPM_EN.pdf", which Windows file APIs accept.
            manualPath = Path.Combine(_initialDir, "HelpBVSGUI/BVS_OPM_EN.pdf");
            vsm_manualPath = Path.Combine(_initialDir, "HelpBVSGUI/VSM_OPM_EN.pdf");
            licenseFilePath = Path.Combine(_initialDir, "HelpBVSGUI/OBRAVIK_EULA_E.pdf");
            // The simulator is resolved from the install folder, not the data folder. This
            // replaces the working-directory path set in the field initializer.
            _simulatorName = Path.Combine(_systemsIntialDir, "simulatorRelease/SVSSocketManager.exe");
            _disposedImageFile = Path.Combine(_initialDir, "SYSTEM/disposed.bmp");
            // The rescue inspection uses the bvs3 extension, while the four files below use bvs5.
            // All five sit in the Projects folder of the data path.
            _rescueInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Standard.bvs3");
            _OR_collaudoInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Standard.bvs5");
            _AOR_collaudoInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Advanced.bvs5");
            _ID_collaudoInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Identification.bvs5");
            _PRO_collaudoInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Universal.bvs5");
            // Images saved during a run go to MyImages by default.
            _savingRunImagesDir = _userImagesDir;
            // Set before the directory check, so anything logged from here on goes to this file.
            LogUtilities.LogFileName = _logFileName;

            // This block repeats every path assignment made above. Any change to the folder layout
            // must be made in both places, or the fallback paths will differ from the normal ones.
            if (!CheckSystemDirectories())
            {
                // Each path here is recomputed from whatever _initialDir holds after
                // CheckSystemDirectories returns.
                _logFileName = Path.Combine(_initialDir, "LogFile.txt");
                _curImageName = Path.Combine(_initialDir, "SYSTEM/CurImage.bmp");
                _curRefImageName = Path.Combine(_initialDir, "SYSTEM/RefImage.bmp");
                _setupImagesDir = Path.Combine(_initialDir, "Images");
                _loadImagesDir = _setupImagesDir;
                _userImagesDir = Path.Combine(_initialDir, "MyImages");
                _downLoadImagesDir = Path.Combine(_initialDir, "DLoadImages");
                _diagnDir = Path.Combine(_initialDir, "Diagnosys");
                _configPath = Path.Combine(_initialDir, "SYSTEM/config.ini");
                _sensorConfigPath = Path.Combine(_initialDir, "SYSTEM/sensorconfig.ini");
                _projectDir = Path.Combine(_initialDir, "Projects");
                _settingsDir = Path.Combine(_initialDir, "Settings");
                _backupDir = Path.Combine(_projectDir, "Backup");
                _tempPath = Path.Combine(_projectDir, "TMP");
                _tempImgPath = Path.Combine(_tempPath, "tempImg.bmp");
                if (!Directory.Exists(_tempPath))
                {
                    Directory.CreateDirectory(_tempPath);
                }
                tempDirInfo = new DirectoryInfo(_tempPath);
                tempDirInfo.Attributes |= FileAttributes.Hidden;
                _firmwareDir = Path.Combine(_initialDir, "Firmware");
                _tempFWPath = Path.Combine(_firmwareDir, "TMP");
                helpPath = Path.Combine(_initialDir, "HelpBVSGUI");
                manualPath = Path.Combine(_initialDir, "HelpBVSGUI/BVS_OPM_EN.pdf");
                vsm_manualPath = Path.Combine(_initialDir, "HelpBVSGUI/VSM_OPM_EN.pdf");
                licenseFilePath = Path.Combine(_initialDir, "HelpBVSGUI/OBRAVIK_EULA_E.pdf");
                _simulatorName = Path.Combine(_systemsIntialDir, "simulatorRelease/SVSSocketManager.exe");
                _disposedImageFile = Path.Combine(_initialDir, "SYSTEM/disposed.bmp");
                _rescueInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Standard.bvs3");
                _OR_collaudoInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Standard.bvs5");
                _AOR_collaudoInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Advanced.bvs5");
                _ID_collaudoInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Identification.bvs5");
                _PRO_collaudoInsp = Path.Combine(_initialDir, "Projects/BVS-E_RESCUE_Universal.bvs5");
                _savingRunImagesDir = _userImagesDir;
                LogUtilities.LogFileName = _logFileName;
                // Logged after LogFileName is set again, so this note lands in the log file just
                // assigned.
                LogUtilities.PrintLogMessage("Errore in verifica direttori");
            }

            // Replaces the current-culture initial value. Every window built below receives en-US
            // regardless of the Windows regional settings.
            culture = CultureInfo.CreateSpecificCulture("en-US");
            // _debugMODE keeps its default of 1 unless ReadConfig changes it. The logger, the
            // process clean-up and the simulator start options below all use the value left after
            // this call.
            ReadConfig();
            // The logger receives the configured mode only at this point. Messages logged earlier,
            // such as the directory-check note, ran under the logger's previous mode.
            LogUtilities.DebugMODE = _debugMODE;
            // With the field defaults, this logs "ST.1.5.3 bv.2" as the actual version and
            // "ST.1.5.0" as the current one.
            LogUtilities.PrintLogMessage("Actual GUI Version: " + curGuiVersion + " Current GUI Version: " + _guiVersion);
            LogUtilities.PrintLogMessage();
            LogUtilities.PrintLogMessage("**************** START SESSION ****************");

            // Leftover simulator processes are ended before a new one starts, but only in mode 0.
            // Process.Kill throws on a process that has already exited or cannot be accessed; the
            // catch logs it and start-up goes on.
            if (_debugMODE == 0)
            {
                try
                {
                    foreach (Process process in Process.GetProcesses())
                    {
                        // StartsWith matches any process whose name begins with this text,
                        // case-sensitively. The try surrounds the whole loop, so one failed Kill
                        // skips every process still left in the list.
                        if (process.ProcessName.StartsWith("SVSSocketManager"))
                        {
                            process.Kill();
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogUtilities.PrintLogMessage("ERRORE IN CHIUSURA EMULATORE: ");
                    LogUtilities.PrintLogMessage(ex);
                }
            }

            ProcessStartInfo simulatorStartInfo = new ProcessStartInfo();
            // Uses the path built from the install folder earlier in the constructor.
            simulatorStartInfo.FileName = _simulatorName;
            // Mode 0 starts the simulator with no visible window. CreateNoWindow only takes effect
            // when UseShellExecute is false; in other modes the default shell start shows the
            // simulator window.
            if (_debugMODE == 0)
            {
                simulatorStartInfo.CreateNoWindow = true;
                simulatorStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                simulatorStartInfo.UseShellExecute = false;
                simulatorStartInfo.ErrorDialog = true;
            }
            // A failed start, such as a missing executable, is only logged. The form still builds,
            // and the simulator connection attempt at the end of the constructor still runs.
            try
            {
                SVSsimulator = Process.Start(simulatorStartInfo);
                // The handler is attached before EnableRaisingEvents is set. No
                // SynchronizingObject is set, so Exited is raised on a thread-pool thread. If
                // Process.Start throws, these two lines are skipped.
                SVSsimulator.Exited += new EventHandler(SVSsimulator_Exited);
                SVSsimulator.EnableRaisingEvents = true;
            }
            catch (Exception ex)
            {
                LogUtilities.PrintLogMessage(ex);
            }

            // Each manager gets its event handler right after it is created. This happens before
            // the simulator connection attempt at the end, so status events from that first
            // connection reach the form.
            simCommManager = new SVSSimConnectionHandler2();
            simCommManager.SVSEvent += new SVSSimConnectionHandler2.SVSEventHandler(SVSSimStatusChanged);
            svsConnManager = new SVSConnectionHandler();
            svsConnManager.SVSEvent += new SVSConnectionHandler.SVSEventHandler(SVSStatusChanged);
            svsConnManager.SetFrame(_currentResolution);
            discoveryManager = new SVSDiscoveryManager();
            discoveryManager.SVSEvent += new SVSDiscoveryManager.SVSEventHandler(discoveryManager_SVSEvent);
            // Assigned after the path block, so the manager receives the final Images folder.
            svsConnManager.ImagesDir = _setupImagesDir;
            splitter221.UserEvent += new SplitterN2.UserEventHandler(splitter221_UserEvent);

            welcomePanel = new WelcomePanel();
            AdjustControlPanel(welcomePanel);
            AdjustHelpFile();

            refImageSetupPanel = new RefTrigSetup();
            refImageSetupPanel.UserEvent += new ControlPanel.UserEventHandler(refImageSetupPanel_UserEvent);

            // Given to runPanel2 below as its item list. Each option's index is its position here,
            // from 0 for "Disabled" to 6 for "Error".
            outputsConfiguration = new ArrayList();
            outputsConfiguration.Add("Disabled");
            outputsConfiguration.Add("Toggle");
            outputsConfiguration.Add("Part Detect");
            outputsConfiguration.Add("Part Pass");
            outputsConfiguration.Add("Part Fail");
            outputsConfiguration.Add("Busy-Ready");
            outputsConfiguration.Add("Error");

            discoveryPanel = new DiscoveryPane();
            discoveryPanel.UserEvent += new ControlPanel.UserEventHandler(discoveryPanel_UserEvent);
            livePanel2 = new LivePane();
            livePanel2.UserEvent += new ControlPanel.UserEventHandler(livePanel_UserEvent);
            // The resolution selector is turned off when either _modelType or _currentModelType is
            // 0 or 2.
            if (_modelType == 0 || _currentModelType == 0 || _modelType == 2 || _currentModelType == 2)
            {
                livePanel2.ResolutionIndexEnabled = false;
            }
            runPanel2 = new RunPanel2();
            runPanel2.UserEvent += new ControlPanel.UserEventHandler(runPanel2_UserEvent);
            runPanel2.ItemCollection = outputsConfiguration;
            diagnosticPanel = new DiagnosticPanel();
            diagnosticPanel.UserEvent += new ControlPanel.UserEventHandler(diagnosticPanel_UserEvent);
            outputsPane = new OutputsPane();
            outputsPane.UserEvent += new ControlPanel.UserEventHandler(outputPane_UserEvent);
            outputsPanelAdv = new OutputsPanelAdv();
            outputsPanelAdv.UserEvent += new ControlPanel.UserEventHandler(outputsAdvPanel_UserEvent);
            // The two output panes hold references to each other: the standard view points to the
            // expert view, and the expert view points back.
            outputsPane.ExpertView = outputsPanelAdv;
            outputsPanelAdv.StandardView = outputsPane;
            runSettingsPanelAdv = new RunSettingsPanelAdv2();
            runSettingsPanelAdv.UserEvent += new ControlPanel.UserEventHandler(runSettingsPanel_UserEvent);

            // Each of these windows gets the en-US culture chosen above and a reference to this
            // form.
            connectionWindow = new ConnectWindow(culture, this);
            connectionWindow.UserEvent += new ConnectWindow.UserEventHandler(connectionWindow_UserEvent);
            ipWorkerWindow = new IPWorkerWindow(culture, this);
            ipWorkerWindow.UserEvent += new IPWorkerWindow.UserEventHandler(ipWorkerWindow_UserEvent);
            noSensorFoundWindow = new NoSensorFoundWindow(culture, this);
            noSensorFoundWindow.UserEvent += new NoSensorFoundWindow.UserEventHandler(noSensorFoundWindow_UserEvent);

            // Created and handed to splitter221 here. Its UserEvent handler is attached a few
            // lines below.
            jobExplorer = new SVSJobExplorer();
            splitter221.SetJobExplorer(jobExplorer);
            stepsPanel1.UserEvent += new StepsPanel.UserEventHandler(stepsPanel1_UserEvent);
            filmStripContainer1.FilmStrip.UserEvent += new FilmStrip2.UserEventHandler(filmStrip1_UserEvent);
            // Takes _bufferSize, 19 by default, when the form is constructed.
            filmStripContainer1.FilmStrip.BufferSize = _bufferSize;
            // These are plain assignments, not +=, so each one sets a single listener and replaces
            // any earlier one.
            toolContainer1.MouseClickListener = new ToolContainer.ToolContainerMouseClickListener(toolContainer1_MouseClick);
            toolContainer1.MouseLeaveListener = new ToolContainer.ToolContainerMouseLeaveListener(toolContainer1_MouseLeave);
            logicalToolContainer.UserEvent += new LogicalToolContainer.UserEventHandler(toolContainer2_UserEvent);
            jobExplorer.UserEvent += new ControlPanel.UserEventHandler(jobExplorer_UserEvent);

            // No image is shown at start, so both zoom buttons begin disabled.
            SetImage(null);
            zoomOutToolStripButton.Enabled = false;
            zoomInToolStripButton.Enabled = false;

            // Each worker and timer handler is attached once here. Attaching one again elsewhere
            // would run it twice per event.
            connectionWorker.DoWork += new DoWorkEventHandler(connectionWorker_DoWork);
            connectionWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(connectionWorker_RunWorkerCompleted);
            connectionWorker.ProgressChanged += new ProgressChangedEventHandler(connectionWorker_ProgressChanged);
            connectionTimer.Tick += new EventHandler(connectionTimer_Tick);
            // simConnectionWorker gets no ProgressChanged handler, unlike the other workers wired
            // here.
            simConnectionWorker.DoWork += new DoWorkEventHandler(simConnectionWorker_DoWork);
            simConnectionWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(simConnectionWorker_RunWorkerCompleted);
            simConnectionTimer.Tick += new EventHandler(simConnectionTimer_Tick);
            liveTimer.Tick += new EventHandler(liveTimer_Tick);
            commandWorker.DoWork += new DoWorkEventHandler(commandWorker_DoWork);
            commandWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(commandWorker_RunWorkerCompleted);
            commandWorker.ProgressChanged += new ProgressChangedEventHandler(commandWorker_ProgressChanged);
            diagnosticWorker.DoWork += new DoWorkEventHandler(diagnosticWorker_DoWork);
            diagnosticWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(diagnosticWorker_RunWorkerCompleted);
            diagnosticWorker.ProgressChanged += new ProgressChangedEventHandler(diagnosticWorker_ProgressChanged);
            fastDiagnosticWorker.DoWork += new DoWorkEventHandler(fastDiagnosticWorker_DoWork);
            fastDiagnosticWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(fastDiagnosticWorker_RunWorkerCompleted);
            fastDiagnosticWorker.ProgressChanged += new ProgressChangedEventHandler(fastDiagnosticWorker_ProgressChanged);
            discoveryWorker.DoWork += new DoWorkEventHandler(discoveryWorker_DoWork);
            discoveryWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(discoveryWorker_RunWorkerCompleted);
            discoveryWorker.ProgressChanged += new ProgressChangedEventHandler(discoveryWorker_ProgressChanged);
            saveOnPcWorker.DoWork += new DoWorkEventHandler(saveOnPcWorker_DoWork);
            saveOnPcWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(saveOnPcWorker_RunWorkerCompleted);
            saveOnPcWorker.ProgressChanged += new ProgressChangedEventHandler(saveOnPcWorker_ProgressChanged);
            openFromPCWorker.DoWork += new DoWorkEventHandler(openFromPCWorker_DoWork);
            openFromPCWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(openFromPCWorker_RunWorkerCompleted);
            openFromPCWorker.ProgressChanged += new ProgressChangedEventHandler(openFromPCWorker_ProgressChanged);
            uploadOnSensorWorker.DoWork += new DoWorkEventHandler(uploadOnSensorWorker_DoWork);
            uploadOnSensorWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(uploadOnSensorWorker_RunWorkerCompleted);
            uploadOnSensorWorker.ProgressChanged += new ProgressChangedEventHandler(uploadOnSensorWorker_ProgressChanged);
            downloadAllInspectionsWorker.DoWork += new DoWorkEventHandler(downloadAllInspectionsWorker_DoWork);
            downloadAllInspectionsWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(downloadAllInspectionsWorker_RunWorkerCompleted);
            downloadAllInspectionsWorker.ProgressChanged += new ProgressChangedEventHandler(downloadAllInspectionsWorker_ProgressChanged);
            settingsWorker.DoWork += new DoWorkEventHandler(settingsWorker_DoWork);
            settingsWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(settingsWorker_RunWorkerCompleted);
            settingsWorker.ProgressChanged += new ProgressChangedEventHandler(settingsWorker_ProgressChanged);
            resetWorker.DoWork += new DoWorkEventHandler(resetWorker_DoWork);
            resetWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(resetWorker_RunWorkerCompleted);
            resetWorker.ProgressChanged += new ProgressChangedEventHandler(resetWorker_ProgressChanged);
            discoveryTimer.Tick += new EventHandler(discoveryTimer_Tick);

            workerWindow = new WorkerWindowVariableDim(culture, true, this);
            frameTimer.Tick += new EventHandler(frameTimer_Tick);
            // 60000 ms is one minute. System.Timers.Timer raises Elapsed on a thread-pool thread,
            // not the UI thread, so the handler cannot touch controls directly. The timer is
            // created stopped.
            simExecutionTimer = new System.Timers.Timer(60000d);
            // The handler is attached here, but the constructor never starts this timer.
            simExecutionTimer.Elapsed += new System.Timers.ElapsedEventHandler(simExecutionTimer_Tick);

            // Menus and culture texts are set up only after every panel and window exists.
            AdjustMenu();
            UpdateCulture();
            // These toolbar buttons, the online and offline steps and the whole toolStrip1 start
            // disabled. The constructor does not enable them again.
            FSUpToolStripButton.Enabled = false;
            FSDownToolStripButton.Enabled = false;
            stepsPanel1.OnLineEnabled = false;
            stepsPanel1.OffLineEnabled = false;
            toolStrip1.Enabled = false;

            // The start window is shown from the constructor, before the main form itself appears,
            // and is pre-filled with the default sensor IP.
            startup = new StartWindow(culture, this);
            startup.IPText = _currentSVSIP;
            startup.UserEvent += new StartWindow.UserEventHandler(startup_UserEvent);
            startup.Show();

            // Points the film strip at SYSTEM/disposed.bmp under the data folder.
            filmStripContainer1.FilmStrip.GarbagePath = _disposedImageFile;
            console.UserEvent += new ConsolePanel.UserEventHandler(console_UserEvent);

            buttonList = new ArrayList();
            // The list order is ipButton, oButton, cButton, sButton, so their indexes are 0 to 3.
            buttonList.AddRange(new Button[] { ipButton, oButton, cButton, sButton });

            // Drops the first three characters, so "ST.1.5.0" becomes "1.5.0". A version string
            // shorter than three characters throws ArgumentOutOfRangeException.
            status_gui_message = _guiVersion.Substring(3);
            // Shows the trimmed version text on guiVersionLabel.
            UpdateStatus(guiVersionLabel, status_gui + status_gui_message);
            // Connects only if the simulator link is not already up.
            if (!simCommManager.IsConnected)
            {
                // This call runs even when the simulator process failed to start, because that
                // failure was only logged.
                ConnectToSVSSimulator();
            }
            // The help button starts disabled.
            helpToolStripButton.Enabled = false;
        }
    }
}
