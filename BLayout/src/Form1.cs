/*
 * Holds the main window's state and gives it its look. The fields record firmware and mode flags,
 * cached camera settings, connection, discovery and loading status, the child panels and dialog
 * windows, and the designer's menus, tool strips, background workers and timers.
 * ApplySkinAndLayout reads bitmaps from the assembly's embedded image resources. It gives each
 * bottom bar control a bitmap and gives the control and its skin image a matching pack URI. It
 * then swaps the row and column styles of six table layouts for fixed ones and sets the shared
 * background colors. Last, it sets a static StepsPanel color. Dispose releases the designer's
 * component container first, then lets the base form release the rest.
 */
namespace BLayout
{
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Net.NetworkInformation;
    using System.Resources;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;
    using System.Xml;
    using PelraLor;
    using VisionToolLibrary5;
    using System.Windows.Forms.Integration;
    using InspManagerDLL;
    using DotNetSkin.SkinControls;
    using ObbeVan;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Being a const, 100000 is substituted into each use when this class compiles and cannot
        /// be changed at run time.
        /// </summary>
        private const int NORMAL_MaximumExpTime = 100000;
        #region Variables

        private bool FW_12; //firmware 1.2 authorizations
        /// <summary>
        /// Like FW_12, these firmware and mode flags have no initializer, so each starts false and
        /// stays false until something assigns it.
        /// </summary>
        private bool FW_114;
        private bool FW_113;
        private bool FW_130;
        private bool FW_140;
        private bool RESCUE_FW;
        private bool VSM;
        private bool SIM_140;
        /// <summary>
        /// Both model type fields start at 0, so a value of 0 read from them looks the same as a
        /// model type that was never assigned.
        /// </summary>
        private int _modelType;
        private int _currentModelType;
        private bool _notifyChanges;
        private bool Updating;
        private bool Teaching;
        private bool ToolModified;
        private bool _live;
        /// <summary>
        /// These counters are int; under C#'s default unchecked arithmetic, incrementing one past
        /// 2,147,483,647 wraps it to -2,147,483,648 rather than throwing.
        /// </summary>
        private int absoluteFrameCounter;
        private int frameRateCounter;
        private bool _disableWarnings;
        private int _nTimesLive;
        /// <summary>
        /// The cached camera values below all start at 0, so a read made before any assignment
        /// returns 0 rather than a real setting.
        /// </summary>
        private int _currentExpTime;
        private int _currentGain;
        private int _currentTriggerMode;
        private int _currentTriggerDelay;
        private int _currentTriggerDuration;
        private int _zoomCounter;
        private int _currentResolution;
        private bool _mouseCapture = false;
        /// <summary>
        /// An enum field starts at the underlying value 0. That is the member declared with 0 if
        /// the enum has one, and otherwise a value with no named member.
        /// </summary>
        private WPFResourceLibrary.Shared.ToolType _curToolType;
        private LogicalTool _curToolFocused;
        /// <summary>
        /// System.Drawing.Image wraps unmanaged GDI+ memory. When one of these fields is
        /// overwritten, the old image keeps that memory until it is disposed or finalized.
        /// </summary>
        private Image _curImage;
        private Image _refImage;
        private SVSInspection _curInspection;
        private int _toolCounter;
        /// <summary>
        /// ArrayList stores object, so each item read back needs a cast, which throws
        /// InvalidCastException at run time on the wrong type, and value types are boxed on the way
        /// in.
        /// </summary>
        private ArrayList outputsConfiguration;
        private SVSInspection _tempInspection;
        private bool _outputsPanelEnabled;
        private bool _statisticsPanelEnabled;
        private int _activePanel;
        private int _nLocators;
        private bool _consoleEnabled;
        /// <summary>
        /// These fields have no access modifier, so they are private. A Process object remains
        /// after the program it started has exited, so a non-null SVSsimulator does not by itself
        /// mean the simulator is still running; HasExited tells that.
        /// </summary>
        Process SVSsimulator;
        SVSSimConnectionHandler2 simCommManager;
        SVSConnectionHandler svsConnManager;
        SVSDiscoveryManager discoveryManager;
        /// <summary>
        /// Like _curToolType, this enum field starts at the underlying value 0 until it is
        /// assigned.
        /// </summary>
        private SVSDiscoveryManager.DISCOVERY_COMMANDS _discoveryCommand;
        private bool _updatingCulture;
        private bool IsConnectingToSimulator;
        private bool IsConnectingToSVS;
        private bool ClosingConnectionWithSimulator;
        private bool _discovery;
        private bool _loading;
        private int _imagesToLoad;
        private int _digIODuration;
        private SerialParam _serialPar;
        private string _triggerString;
        private bool _okResStringEnabled;
        private bool _lenghtResStringEnabled;
        private bool _invisibleROI;

        /// <summary>
        /// Static, so shared by every Form1 instance and kept after this form is disposed.
        /// </summary>
        private static string _restoreDir;
        /// <summary>
        /// Also static, so one XmlDocument is shared by every Form1. XmlDocument instance members
        /// are not thread safe, so a background worker must not use it while another thread does.
        /// </summary>
        private static XmlDocument _xmlDoc;

        //custom user-controls
        private RefTrigSetup refImageSetupPanel;
        private SVSJobExplorer jobExplorer;
        private DiscoveryPane discoveryPanel;
        private LivePane livePanel2;
        private RunPanel2 runPanel2;
        private DiagnosticPanel diagnosticPanel;
        private OutputsPane outputsPane;
        private OutputsPanelAdv outputsPanelAdv;
        private RunSettingsPanelAdv2 runSettingsPanelAdv;

        //external form references
        private ConnectWindow connectionWindow;
        private CustomSteps.WelcomePanel welcomePanel;
        private IPWorkerWindow ipWorkerWindow;
        private QuestionWindowVariableDim questionWindow;
        private QuestionWindowUploadSettings questionWindowUploadSettings;
        private NoSensorFoundWindow noSensorFoundWindow;
        private InfoWindow infoWindow;
        private ManualWindow manualWindow;
        private ManualWindow vsm_manualWindow;
        private ManualWindow licenseWindow;
        private StartWindow startup;
        /// <summary>
        /// The only public field in this class, so other classes holding a Form1 reference can read
        /// or replace this window directly.
        /// </summary>
        public WorkerWindowVariableDim workerWindow;
        private SensorSettingsWindow sensorSettingsWindow;
        private OptionsWindow optionsWindow;
        private CustomSteps.DiagnosticView diagnosticView;
        /// <summary>
        /// Typed as the base Form, so any form can be stored here, and members of its real type
        /// need a cast before use.
        /// </summary>
        private Form modelSelection;
        /// <summary>
        /// Unlike the Windows Forms timers below, a System.Timers.Timer raises Elapsed on a
        /// thread-pool thread unless SynchronizingObject is set, so its handler cannot touch
        /// controls directly.
        /// </summary>
        private System.Timers.Timer simExecutionTimer;

        private VSMSettingsWindow vsmSettingsWindow;

        //variables for context help
        private string _curHelpPage;

        /// <summary>
        /// Both help strings start null and stay null until assigned, so code that builds a page
        /// name or URI from them has to handle null.
        /// </summary>
        private string _curHelpUri;

        //local stuff
        private ArrayList buttonList;
        /// <summary>
        /// Index of the next saved run image; it wraps after _nRunImagesSaving.
        /// </summary>
        private int _imageSavingCounter;
        /// <summary>
        /// Array fields start null. _loadResult and stream hold nothing until assigned, and reading
        /// Length or an element before then throws NullReferenceException.
        /// </summary>
        private byte[] _loadResult;
        private bool displaySimMessage;
        private bool IsHandshakingWithSensor;
        private bool FwSynchronizable;
        private bool gaddonataEnabled;
        private bool debugUpdate;
        private bool _adornerChanged;
        private bool _updatingName;
        private bool oButtonPressed;
        private bool startingUp;
        private bool IsClosing;
        private int _savingSlot;

        private bool diagnosticPending;

        /// <summary>
        /// Despite its name, this is a byte array and not a System.IO.Stream, so it has no position
        /// and nothing to close.
        /// </summary>
        private byte[] stream;
        private int _dhcpStatus;

        /// <summary>
        /// These compatibility, rescue and boot flags all begin false until something assigns them.
        /// </summary>
        private bool compatible;
        private bool hwCompatible;
        private bool rescueEnabled;
        private bool bootEnabled;
        private bool fwCompatible;

        private bool performedOperation;
        private bool _2reboot;
        private bool _autoReboot;

        private bool eraseInspectionPerformed;
        private bool savingOnPCAborted;

        /// <summary>
        /// All fifteen _strip flags below start false until something assigns them.
        /// </summary>
        private bool _stripLabelEnabled;
        private bool _stripNameEnabled;
        private bool _stripNewEnabled;
        private bool _stripOpenEnabled;
        private bool _stripSaveEnabled;
        private bool _stripZoomInEnabled;
        private bool _stripZoomOutEnabled;
        private bool _stripFSLoadEnabled;
        private bool _stripFSUnloadEnabled;
        private bool _stripFSUpEnabled;
        private bool _stripFSDownEnabled;
        private bool _stripSensorEnabled;
        private bool _stripScrImgEnabled;
        private bool _stripSaveImgEnabled;
        private bool _stripModelEnabled;

        private bool modelSelected;
        private bool _convertingInspection;

        // The Windows Forms Designer requires the following variable.
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Control fields stay null until assigned, so ApplySkinAndLayout and any handler that uses
        /// them can only run once the controls exist; an earlier call throws
        /// NullReferenceException.
        /// </summary>
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem contentsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripContainer toolStripContainer2;
        private TableLayoutPanel tableLayoutPanel1;
        private ToolStrip toolStrip1;
        private ToolStripButton newToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton helpToolStripButton;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private SkinImage skinImage1;
        private TableLayoutPanel tableLayoutPanel4;
        /// <summary>
        /// Each BackgroundWorker runs DoWork on a thread-pool thread, so DoWork must not touch
        /// controls. ProgressChanged and RunWorkerCompleted are raised through the synchronization
        /// context captured by RunWorkerAsync. That is the UI thread when the worker is started
        /// from it.
        /// </summary>
        private BackgroundWorker connectionWorker;
        /// <summary>
        /// A Windows Forms timer ticks through the message loop on the UI thread, so its handler
        /// may use controls. Ticks wait while that thread is busy, and a slow handler stalls the
        /// window.
        /// </summary>
        private System.Windows.Forms.Timer connectionTimer;
        private BackgroundWorker simConnectionWorker;
        private System.Windows.Forms.Timer simConnectionTimer;
        private BackgroundWorker commandWorker;
        private System.Windows.Forms.Timer liveTimer;
        private System.Windows.Forms.Timer commandTimer;
        private BackgroundWorker diagnosticWorker;
        /// <summary>
        /// On a ToolStripSplitButton the main part raises ButtonClick, while the arrow opens
        /// DropDownItems, so a click on the button and a choice from its menu reach different
        /// handlers.
        /// </summary>
        private ToolStripSplitButton openToolStripButton;
        private ToolStripMenuItem openFromPCToolStripMenuItem;
        private ToolStripMenuItem openFromSVSToolStripMenuItem;
        private ToolStripSplitButton saveToolStripButton;
        private ToolStripMenuItem saveOnPCToolStripMenuItem;
        private ToolStripMenuItem saveOnSVSToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSplitButton sensorToolStripSplitButton;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem sensorToolStripMenuItem;
        private ToolStripMenuItem connectToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem findToolStripMenuItem1;
        private ToolStripMenuItem connectToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem findToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem saveOnPCToolStripMenuItem1;
        private ToolStripMenuItem saveOnSVSToolStripMenuItem1;
        private ToolStripMenuItem openFromPCToolStripMenuItem1;
        private ToolStripMenuItem openFromSVSToolStripMenuItem1;
        private CustomSteps.StepsPanel stepsPanel1;
        private CustomSteps.FilmStripContainer2 filmStripContainer1;
        private CustomSteps.SplitterN2 splitter221;
        private BackgroundWorker scs1ConnectionWorker;
        private BackgroundWorker fastDiagnosticWorker;
        private BackgroundWorker discoveryWorker;
        private System.Windows.Forms.Timer discoveryTimer;
        private System.Windows.Forms.Timer frameTimer;
        private ToolStripButton FSUpToolStripButton;
        private ToolStripButton FSDownToolStripButton;
        private ToolStripButton FSLoadImage;
        private ToolStripButton FSUnload;
        private ToolStripButton scrImageButton;
        private ToolStripButton saveImageButton;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private BackgroundWorker settingsWorker;
        private System.Windows.Forms.Timer settingsTimer;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton zoomInToolStripButton;
        private ToolStripButton zoomOutToolStripButton;
        private StatusStrip statusStrip1;
        private TableLayoutPanel tableLayoutPanel5;
        private VisionToolLibrary5.ToolContainer toolContainer1;
        private LogicalToolContainer logicalToolContainer;
        /// <summary>
        /// C# is case sensitive, so this field named console does not clash with System.Console;
        /// inside the class, the lowercase name means this panel.
        /// </summary>
        private ConsolePanel console;

        private TableLayoutPanel tableLayoutPanel7;
        private Button ipButton;
        private Button oButton;
        private Button sButton;
        private ToolStripStatusLabel fwVersionLabel;
        private ToolStripStatusLabel guiVersionLabel;
        private ToolStripStatusLabel frameRateLabel;
        private BackgroundWorker openFromPCWorker;
        private BackgroundWorker uploadOnSensorWorker;
        private BackgroundWorker downloadAllInspectionsWorker;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox toolStripNameTextBox;
        private ToolStripSeparator toolStripSeparator6;
        private BackgroundWorker saveOnPcWorker;
        private Panel panel1;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripStatusLabel frameNbrLabel;

        private ToolStripSplitButton modelToolStripSplit;
        private ToolStripMenuItem objBasicToolStripMenuItem;
        private ToolStripMenuItem objAdvancedToolStripMenuItem;
        private ToolStripMenuItem idToolStripMenuItem;
        private ToolStripMenuItem dmxToolStripMenuItem;
        private ToolStripMenuItem proToolStripMenuItem;
        private Button cButton;
        private ToolStripSplitButton consoleSplitButton;
        private ToolStripMenuItem clearConsoleToolStripMenuItem;
        private ToolStripMenuItem saveConsoleToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripLabel errorLabel;
        private ToolStripMenuItem factoryResetToolStripMenuItem;
        private BackgroundWorker resetWorker;
        private System.Windows.Forms.Timer resetTimer;
        private ToolStripMenuItem dataVS2OPMToolStripMenuItem;
        private ToolStripMenuItem vSMOPMToolStripMenuItem;
        private ToolStripMenuItem licenseAgreementToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem uploadToSensorToolStripMenuItem;
        private ToolStripMenuItem downloadFromSensorToolStripMenuItem;
        private ToolStripMenuItem downloadAllInspectionsToPCToolStripMenuItem;
        private ToolStripMenuItem downloadAllInspectionsToPCToolStripMenuItem1;
        /// <summary>
        /// Fully qualified with BLayout.Clone, a namespace the using directives above do not
        /// import.
        /// </summary>
        private BLayout.Clone.CloneCollection cloneCollection;
        /// <summary>
        /// Point is a struct, so this field is never null; before it is assigned it holds (0, 0),
        /// which looks the same as a real paste position at the origin.
        /// </summary>
        private Point locationWhereToolIsToBePasted;

        /// <summary>
        /// Skins the main window. It loads the bar images from the embedded resources, then
        /// replaces the designer's table layout styles and skin settings. The constructor calls it
        /// right after InitializeComponent, since it touches the controls.
        /// </summary>
        private void ApplySkinAndLayout()
        {
            // These bitmaps are locals, so once the method returns they stay reachable only
            // through the controls they were assigned to.
            Bitmap   _imageCircle;
            Bitmap _imagebarFormatTrigout;
            Bitmap _imagebarFormatTeachmode;
            Bitmap _imagebarFormatTeachmodeDevice;
            Bitmap _imagebarFormatOutputspanel;
            Bitmap _imagebarFormatLive;
            Bitmap _imagebarFormatRun;
            Bitmap _imagebarFormatRun2;
            Bitmap _imagebarFormatDiagnostic;
            Bitmap _imagebarFormatDiagnosticRescue;
            Bitmap _imagebarFormatDiagnosticPro;
            Bitmap _imagebarFormatDiagnosticProRescue;

            #region Load Resources

            // Looks up images embedded under the base name "BLayout.Resources.Images" in this
            // assembly. A wrong base name throws MissingManifestResourceException on the first
            // GetObject. A wrong key only returns null, and the cast passes that null on, so a
            // misspelled image name appears later as a control with no background rather than
            // failing here.
            ResourceManager Rm = new ResourceManager("BLayout.Resources.Images", System.Reflection.Assembly.GetExecutingAssembly());
            // Every key must name an image resource. A key that names a string or another
            // non-Bitmap object makes this cast throw InvalidCastException.
            _imageCircle = ((Bitmap)(Rm.GetObject("circle_16x16")));
            _imagebarFormatTrigout = ((Bitmap)(Rm.GetObject("barFormat_TrigOut")));
            _imagebarFormatTeachmode = ((Bitmap)(Rm.GetObject("barFormat_Teachmode")));
            _imagebarFormatTeachmodeDevice = ((Bitmap)(Rm.GetObject("barFormat_TeachmodeDevice")));
            _imagebarFormatOutputspanel = ((Bitmap)(Rm.GetObject("barFormat_Outputspanel")));
            _imagebarFormatLive = ((Bitmap)(Rm.GetObject("barFormat_Live")));
            _imagebarFormatRun = ((Bitmap)(Rm.GetObject("barFormat_Run")));
            _imagebarFormatRun2 = ((Bitmap)(Rm.GetObject("barFormat_Run2")));
            _imagebarFormatDiagnostic = ((Bitmap)(Rm.GetObject("barFormat_Diagnostic")));
            _imagebarFormatDiagnosticRescue = ((Bitmap)(Rm.GetObject("barFormat_RescueDiagnostic")));
            _imagebarFormatDiagnosticPro = ((Bitmap)(Rm.GetObject("barFormat_DiagnosticPro")));
            _imagebarFormatDiagnosticProRescue = ((Bitmap)(Rm.GetObject("barFormat_ProRescueDiagnostic")));
            #endregion
            // Both colors are fully opaque. _colorBgCtrl is the shared background for
            // tableLayoutPanel5, the steps panel and the film strip, so changing it here keeps the
            // three matching.
            Color _colorBgCtrl = Color.FromArgb(40, 50, 48);
            // It differs from _colorBgCtrl only in red, 30 against 40, and is used only for the
            // static StepsPanel color at the end of the method.
            Color _colorBgTitle2 = Color.FromArgb(30, 50, 48);

            #region TABLE LAYOUT PROPERTIES SETTINGS
            //---------------------------------------------//
            tableLayoutPanel1.BackgroundImage   = ((Bitmap)(Rm.GetObject("gradient_bkgnd_1024x85")));
            // The designer's styles are cleared before new ones are added. Without the Clear, the
            // added styles would follow the designer's, and the row and column indexes the child
            // controls sit in would no longer match these sizes. This block must stay after
            // InitializeComponent, which creates the panels.
            tableLayoutPanel1.RowStyles.Clear();
            // One 85 px row and one column at 100 percent, so the whole width goes to that single
            // cell.
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 85F));
            // Clearing the columns too leaves only the single 100 percent style below, at index 0.
            tableLayoutPanel1.ColumnStyles.Clear();
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));


            //---------------------------------------------//
            tableLayoutPanel2.BackgroundImage = ((Bitmap)(Rm.GetObject("gradient_bkgnd3_1024x100")));
            // A single Percent row always gets the panel's whole height, whatever its percentage.
            tableLayoutPanel2.RowStyles.Clear();
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Clear();
            // The first column stays 155 px and the second takes the rest; a 1024 px wide panel
            // leaves 869 px for it.
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 155F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));


            //---------------------------------------------//
            tableLayoutPanel3.BackgroundImage = ((Bitmap)(Rm.GetObject("gradient_bkgnd_1024x600")));
            tableLayoutPanel3.RowStyles.Clear();
            // A fixed 100 px top row sits over a row that fills the rest. The three columns share
            // the width 10/80/10, so 1000 px gives 100, 800 and 100 px.
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // Clearing the columns as well keeps the three styles added below at indexes 0, 1 and
            // 2.
            tableLayoutPanel3.ColumnStyles.Clear();
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 80F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            //---------------------------------------------//
            tableLayoutPanel6.RowStyles.Clear();
            // Only one row here is Percent, so it receives all the height left after the 40 px
            // row, whatever the 60 says. For example, a 300 px panel gives 260 px and 40 px. The
            // 60 only matters if another Percent row is added.
            tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanel6.ColumnStyles.Clear();
            tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

            //---------------------------------------------//
            gradientControl_bottomFormat_Trigger.BackgroundImage = _imagebarFormatTrigout;
            // Each bar control takes its picture twice: BackgroundImage as a GDI+ bitmap from the
            // resource file, and BackgroundImagePath as a WPF pack URI into the BLayout assembly.
            // The two are set independently, so renaming or replacing an image means changing the
            // resource key, this path and the SkinString below together.
            gradientControl_bottomFormat_Trigger.BackgroundImagePath = @"/BLayout;component/Resources/barFormat_TrigOut.png";
            skinImageFormatTrigger.SkinString = @"/BLayout;component/Resources/barFormat_TrigOut.png";
            // Every skin image uses the same 80 by 80 rectangle at the origin. Keep them equal so
            // the bar formats stay alike.
            skinImageFormatTrigger.SkinRect = new Rectangle(0, 0, 80, 80);

            //---------------------------------------------//
            gradientControl_bottomFormat_Live.BackgroundImage = _imagebarFormatLive;
            // The blocks from here to DiagnosticProRescue repeat the Trigger pattern with their
            // own resource key and file name, each using the common 80 by 80 rectangle.
            gradientControl_bottomFormat_Live.BackgroundImagePath = @"/BLayout;component/Resources/barFormat_Live.png";
            skinImageFormatLive.SkinString = @"/BLayout;component/Resources/barFormat_Live.png";
            skinImageFormatLive.SkinRect = new Rectangle(0, 0, 80, 80);

            //---------------------------------------------//
            gradientControl_bottomFormat_Teachmode.BackgroundImage = _imagebarFormatTeachmode;
            gradientControl_bottomFormat_Teachmode.BackgroundImagePath = @"/BLayout;component/Resources/barFormat_Teachmode.png";
            skinImageFormatTeachmode.SkinString = @"/BLayout;component/Resources/barFormat_Teachmode.png";
            skinImageFormatTeachmode.SkinRect = new Rectangle(0, 0, 80, 80);
            
            //---------------------------------------------//
            gradientControl_bottomFormat_TeachmodeDevice.BackgroundImage = _imagebarFormatTeachmodeDevice;
            gradientControl_bottomFormat_TeachmodeDevice.BackgroundImagePath = @"/BLayout;component/Resources/barFormat_TeachmodeDevice.png";
            skinImageFormatTeachmodeDevice.SkinString = @"/BLayout;component/Resources/barFormat_TeachmodeDevice.png";
            skinImageFormatTeachmodeDevice.SkinRect = new Rectangle(0, 0, 80, 80);
            
            //---------------------------------------------//
            gradientControl_bottomFormat_OutputsPanel.BackgroundImage = _imagebarFormatOutputspanel;
            gradientControl_bottomFormat_OutputsPanel.BackgroundImagePath = @"/BLayout;component/Resources/barFormat_Outputspanel.png";
            skinImageFormatOutputsPanel.SkinString = @"/BLayout;component/Resources/barFormat_Outputspanel.png";
            skinImageFormatOutputsPanel.SkinRect = new Rectangle(0, 0, 80, 80);
            
            //---------------------------------------------//
            gradientControl_bottomFormat_Run.BackgroundImage = _imagebarFormatRun;
            gradientControl_bottomFormat_Run.BackgroundImagePath = @"/BLayout;component/Resources/barFormat_Run.png";
            skinImageFormatRun.SkinString = @"/BLayout;component/Resources/barFormat_Run.png";
            skinImageFormatRun.SkinRect = new Rectangle(0, 0, 80, 80);

            //---------------------------------------------//
            gradientControl_bottomFormat_Run2.BackgroundImage = _imagebarFormatRun2;
            gradientControl_bottomFormat_Run2.BackgroundImagePath = @"/BLayout;component/Resources/barFormat_Run2.png";
            skinImageFormatRun2.SkinString = @"/BLayout;component/Resources/barFormat_Run2.png";
            skinImageFormatRun2.SkinRect = new Rectangle(0, 0, 80, 80);
            
            //---------------------------------------------//
            gradientControl_bottomFormat_Diagnostic.BackgroundImage = _imagebarFormatDiagnostic;
            gradientControl_bottomFormat_Diagnostic.BackgroundImagePath = @"/BLayout;component/Resources/barFormat_Diagnostic.png";
            skinImageFormatDiagnostic.SkinString = @"/BLayout;component/Resources/barFormat_Diagnostic.png";
            skinImageFormatDiagnostic.SkinRect = new Rectangle(0, 0, 80, 80);

            //---------------------------------------------//
            gradientControl_bottomFormat_DiagnosticRescue.BackgroundImage = _imagebarFormatDiagnosticRescue;
            // The control is named DiagnosticRescue, but the resource key and file are named
            // RescueDiagnostic, and ProRescue below follows the same order. A rename must follow
            // the key and file names, not the control name.
            gradientControl_bottomFormat_DiagnosticRescue.BackgroundImagePath = @"/BLayout;component/Resources/barFormat_RescueDiagnostic.png";
            skinImageFormatDiagnosticRescue.SkinString = @"/BLayout;component/Resources/barFormat_RescueDiagnostic.png";
            skinImageFormatDiagnosticRescue.SkinRect = new Rectangle(0, 0, 80, 80);

            //---------------------------------------------//
            gradientControl_bottomFormat_DiagnosticPro.BackgroundImage = _imagebarFormatDiagnosticPro;
            gradientControl_bottomFormat_DiagnosticPro.BackgroundImagePath = @"/BLayout;component/Resources/barFormat_DiagnosticPro.png";
            skinImageFormatDiagnosticPro.SkinString = @"/BLayout;component/Resources/barFormat_DiagnosticPro.png";
            skinImageFormatDiagnosticPro.SkinRect = new Rectangle(0, 0, 80, 80);

            //---------------------------------------------//
            gradientControl_bottomFormat_DiagnosticProRescue.BackgroundImage = _imagebarFormatDiagnosticProRescue;
            gradientControl_bottomFormat_DiagnosticProRescue.BackgroundImagePath = @"/BLayout;component/Resources/barFormat_ProRescueDiagnostic.png";
            skinImageFormatDiagnosticProRescue.SkinString = @"/BLayout;component/Resources/barFormat_ProRescueDiagnostic.png";
            skinImageFormatDiagnosticProRescue.SkinRect = new Rectangle(0, 0, 80, 80);
            //---------------------------------------------//

            gradientControl_bottomFormat_Type0.BackgroundImage = _imagebarFormatDiagnosticProRescue;
            gradientControl_bottomFormat_Type0.BackgroundImagePath = @"/BLayout;component/Resources/barFormat_blank.png";
            skinImageFormatType0.SkinString = @"/BLayout;component/Resources/barFormat_blank.png";
            skinImageFormatType0.SkinRect = new Rectangle(0, 0, 80, 80);

            gradientControl_bottomFormat_Type3.BackgroundImage = _imagebarFormatDiagnosticProRescue;
            gradientControl_bottomFormat_Type3.BackgroundImagePath = @"/BLayout;component/Resources/barFormat_blank.png";
            skinImageFormatType3.SkinString = @"/BLayout;component/Resources/barFormat_blank.png";
            skinImageFormatType3.SkinRect = new Rectangle(0, 0, 80, 80);
            //---------------------------------------------//
            #endregion

            #region CREATING THE TABLE LAYOUT PANELS PROPERTIES
            tableLayoutPanel5.BackColor = _colorBgCtrl;

            splitter221.SplitterPosition = 180;
            splitter221.SplitterWidth = 1;
            // The colors go on the inner Panel and TableLayoutPanel these controls expose, not on
            // the outer controls themselves.
            stepsPanel1.Panel.BackColor = _colorBgCtrl;
            filmStripContainer1.TableLayoutPanel.BackColor = _colorBgCtrl;
            // The film strip gets both a BackColor and a background image. The color shows
            // wherever the image does not cover.
            filmStripContainer1.TableLayoutPanel.BackgroundImage = ((Bitmap)(Rm.GetObject("bkgnd_1024x128")));


            tableLayoutPanel5.RowStyles.Clear();
            // The 144 px top row and the 245 px left column are fixed; the other row and column
            // take whatever remains.
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 144F));
            // For a 768 px tall panel, this row gets 768 - 144 = 624 px.
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel5.ColumnStyles.Clear();
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 245F));
            // For a 1024 px wide panel, this column gets 1024 - 245 = 779 px.
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

            tableLayoutPanel4.RowStyles.Clear();
            // Every row and column here is Absolute, totalling 120 px high (70 + 50) and 255 px
            // wide (65 + 90 + 90 + 10).
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 70F));
            // With these sizes, the rows start at 0 and 70 px. The columns start at 0, 65, 155 and
            // 245 px and end at 255 px.
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tableLayoutPanel4.ColumnStyles.Clear();
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            #endregion

            // CloudBoxGradColor2 is static, so this color applies to every StepsPanel in the
            // process, not just stepsPanel1. Each new Form1 sets it again.
            CustomSteps.StepsPanel.CloudBoxGradColor2 = _colorBgTitle2;
        }

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing">true to release managed resources as well.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer added no component that needs it. base.Dispose
            // runs whether or not disposing is true, so the form's own cleanup is never skipped.
            if (disposing && (components != null))
            {
                // Disposing the container releases each component registered in it; a component
                // never added to components is not released by this call.
                components.Dispose();
            }
            // The base Form's Dispose also disposes the controls in its Controls collection, so
            // child panels placed on the form are released with it.
            base.Dispose(disposing);
        }

        #endregion


    }

}
