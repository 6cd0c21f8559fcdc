namespace BLayout
{
    partial class Form1
    {
        // The 27 controls that only ApplySkinAndLayout touches: the bottom format bars with their
        // skin images, which wait hidden in panel1, and the table that lays out the bars.
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private BLayout.GradientControl gradientControl_bottomFormat_Trigger;
        private BLayout.GradientControl gradientControl_bottomFormat_Live;
        private BLayout.GradientControl gradientControl_bottomFormat_Teachmode;
        private BLayout.GradientControl gradientControl_bottomFormat_TeachmodeDevice;
        private BLayout.GradientControl gradientControl_bottomFormat_OutputsPanel;
        private BLayout.GradientControl gradientControl_bottomFormat_Run;
        private BLayout.GradientControl gradientControl_bottomFormat_Run2;
        private BLayout.GradientControl gradientControl_bottomFormat_Diagnostic;
        private BLayout.GradientControl gradientControl_bottomFormat_DiagnosticRescue;
        private BLayout.GradientControl gradientControl_bottomFormat_DiagnosticPro;
        private BLayout.GradientControl gradientControl_bottomFormat_DiagnosticProRescue;
        private BLayout.GradientControl gradientControl_bottomFormat_Type0;
        private BLayout.GradientControl gradientControl_bottomFormat_Type3;
        private DotNetSkin.SkinControls.SkinImage skinImageFormatTrigger;
        private DotNetSkin.SkinControls.SkinImage skinImageFormatLive;
        private DotNetSkin.SkinControls.SkinImage skinImageFormatTeachmode;
        private DotNetSkin.SkinControls.SkinImage skinImageFormatTeachmodeDevice;
        private DotNetSkin.SkinControls.SkinImage skinImageFormatOutputsPanel;
        private DotNetSkin.SkinControls.SkinImage skinImageFormatRun;
        private DotNetSkin.SkinControls.SkinImage skinImageFormatRun2;
        private DotNetSkin.SkinControls.SkinImage skinImageFormatDiagnostic;
        private DotNetSkin.SkinControls.SkinImage skinImageFormatDiagnosticRescue;
        private DotNetSkin.SkinControls.SkinImage skinImageFormatDiagnosticPro;
        private DotNetSkin.SkinControls.SkinImage skinImageFormatDiagnosticProRescue;
        private DotNetSkin.SkinControls.SkinImage skinImageFormatType0;
        private DotNetSkin.SkinControls.SkinImage skinImageFormatType3;
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFromPCToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openFromSVSToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveOnPCToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveOnSVSToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadAllInspectionsToPCToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sensorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadToSensorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFromSensorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factoryResetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataVS2OPMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vSMOPMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenseAgreementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer2 = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openToolStripButton = new System.Windows.Forms.ToolStripSplitButton();
            this.openFromPCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFromSVSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripSplitButton();
            this.saveOnPCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveOnSVSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.downloadAllInspectionsToPCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.sensorToolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.connectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.findToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.modelToolStripSplit = new System.Windows.Forms.ToolStripSplitButton();
            this.objBasicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.objAdvancedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.idToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dmxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.proToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.FSUpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.FSDownToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.FSLoadImage = new System.Windows.Forms.ToolStripButton();
            this.FSUnload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomInToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.zoomOutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveImageButton = new System.Windows.Forms.ToolStripButton();
            this.scrImageButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripNameTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.consoleSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.clearConsoleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveConsoleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.errorLabel = new System.Windows.Forms.ToolStripLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.fwVersionLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.guiVersionLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.frameRateLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.frameNbrLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.skinImage1 = new DotNetSkin.SkinControls.SkinImage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.splitter221 = new CustomSteps.SplitterN2();
            this.stepsPanel1 = new CustomSteps.StepsPanel();
            this.toolContainer1 = new VisionToolLibrary5.ToolContainer();
            this.logicalToolContainer = new VisionToolLibrary5.LogicalToolContainer();
            this.console = new ObbeVan.ConsolePanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.ipButton = new System.Windows.Forms.Button();
            this.oButton = new System.Windows.Forms.Button();
            this.sButton = new System.Windows.Forms.Button();
            this.cButton = new System.Windows.Forms.Button();
            this.filmStripContainer1 = new CustomSteps.FilmStripContainer2();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gradientControl_bottomFormat_Trigger = new BLayout.GradientControl();
            this.gradientControl_bottomFormat_Live = new BLayout.GradientControl();
            this.gradientControl_bottomFormat_Teachmode = new BLayout.GradientControl();
            this.gradientControl_bottomFormat_TeachmodeDevice = new BLayout.GradientControl();
            this.gradientControl_bottomFormat_OutputsPanel = new BLayout.GradientControl();
            this.gradientControl_bottomFormat_Run = new BLayout.GradientControl();
            this.gradientControl_bottomFormat_Run2 = new BLayout.GradientControl();
            this.gradientControl_bottomFormat_Diagnostic = new BLayout.GradientControl();
            this.gradientControl_bottomFormat_DiagnosticRescue = new BLayout.GradientControl();
            this.gradientControl_bottomFormat_DiagnosticPro = new BLayout.GradientControl();
            this.gradientControl_bottomFormat_DiagnosticProRescue = new BLayout.GradientControl();
            this.gradientControl_bottomFormat_Type0 = new BLayout.GradientControl();
            this.gradientControl_bottomFormat_Type3 = new BLayout.GradientControl();
            this.skinImageFormatTrigger = new DotNetSkin.SkinControls.SkinImage();
            this.skinImageFormatLive = new DotNetSkin.SkinControls.SkinImage();
            this.skinImageFormatTeachmode = new DotNetSkin.SkinControls.SkinImage();
            this.skinImageFormatTeachmodeDevice = new DotNetSkin.SkinControls.SkinImage();
            this.skinImageFormatOutputsPanel = new DotNetSkin.SkinControls.SkinImage();
            this.skinImageFormatRun = new DotNetSkin.SkinControls.SkinImage();
            this.skinImageFormatRun2 = new DotNetSkin.SkinControls.SkinImage();
            this.skinImageFormatDiagnostic = new DotNetSkin.SkinControls.SkinImage();
            this.skinImageFormatDiagnosticRescue = new DotNetSkin.SkinControls.SkinImage();
            this.skinImageFormatDiagnosticPro = new DotNetSkin.SkinControls.SkinImage();
            this.skinImageFormatDiagnosticProRescue = new DotNetSkin.SkinControls.SkinImage();
            this.skinImageFormatType0 = new DotNetSkin.SkinControls.SkinImage();
            this.skinImageFormatType3 = new DotNetSkin.SkinControls.SkinImage();
            this.connectionWorker = new System.ComponentModel.BackgroundWorker();
            this.simConnectionWorker = new System.ComponentModel.BackgroundWorker();
            this.commandWorker = new System.ComponentModel.BackgroundWorker();
            this.diagnosticWorker = new System.ComponentModel.BackgroundWorker();
            this.scs1ConnectionWorker = new System.ComponentModel.BackgroundWorker();
            this.fastDiagnosticWorker = new System.ComponentModel.BackgroundWorker();
            this.discoveryWorker = new System.ComponentModel.BackgroundWorker();
            this.settingsWorker = new System.ComponentModel.BackgroundWorker();
            this.openFromPCWorker = new System.ComponentModel.BackgroundWorker();
            this.uploadOnSensorWorker = new System.ComponentModel.BackgroundWorker();
            this.downloadAllInspectionsWorker = new System.ComponentModel.BackgroundWorker();
            this.saveOnPcWorker = new System.ComponentModel.BackgroundWorker();
            this.resetWorker = new System.ComponentModel.BackgroundWorker();
            this.connectionTimer = new System.Windows.Forms.Timer(this.components);
            this.simConnectionTimer = new System.Windows.Forms.Timer(this.components);
            this.liveTimer = new System.Windows.Forms.Timer(this.components);
            this.commandTimer = new System.Windows.Forms.Timer(this.components);
            this.discoveryTimer = new System.Windows.Forms.Timer(this.components);
            this.frameTimer = new System.Windows.Forms.Timer(this.components);
            this.settingsTimer = new System.Windows.Forms.Timer(this.components);
            this.resetTimer = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.toolStripContainer2.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer2.ContentPanel.SuspendLayout();
            this.toolStripContainer2.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Verdana", 7.25F);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.sensorToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1024, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.toolStripSeparator2,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Text = "&New inspection";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFromPCToolStripMenuItem1,
            this.openFromSVSToolStripMenuItem1});
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "&Open";
            // 
            // openFromPCToolStripMenuItem1
            // 
            this.openFromPCToolStripMenuItem1.Name = "openFromPCToolStripMenuItem1";
            this.openFromPCToolStripMenuItem1.Text = "From PC";
            this.openFromPCToolStripMenuItem1.Click += new System.EventHandler(this.openInspectionFromPCToolStripMenuItem_Click);
            // 
            // openFromSVSToolStripMenuItem1
            // 
            this.openFromSVSToolStripMenuItem1.Name = "openFromSVSToolStripMenuItem1";
            this.openFromSVSToolStripMenuItem1.Text = "From sensor";
            this.openFromSVSToolStripMenuItem1.Click += new System.EventHandler(this.openInspectionFromSVSToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveOnPCToolStripMenuItem1,
            this.saveOnSVSToolStripMenuItem1,
            this.downloadAllInspectionsToPCToolStripMenuItem1});
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "&Save";
            // 
            // saveOnPCToolStripMenuItem1
            // 
            this.saveOnPCToolStripMenuItem1.Name = "saveOnPCToolStripMenuItem1";
            this.saveOnPCToolStripMenuItem1.Text = "On PC";
            this.saveOnPCToolStripMenuItem1.Click += new System.EventHandler(this.saveOnPCToolStripMenuItem1_Click);
            // 
            // saveOnSVSToolStripMenuItem1
            // 
            this.saveOnSVSToolStripMenuItem1.Name = "saveOnSVSToolStripMenuItem1";
            this.saveOnSVSToolStripMenuItem1.Text = "On sensor";
            this.saveOnSVSToolStripMenuItem1.Click += new System.EventHandler(this.saveOnSVSSensorToolStripMenuItem_Click);
            // 
            // downloadAllInspectionsToPCToolStripMenuItem1
            // 
            this.downloadAllInspectionsToPCToolStripMenuItem1.Name = "downloadAllInspectionsToPCToolStripMenuItem1";
            this.downloadAllInspectionsToPCToolStripMenuItem1.Text = "All sensor inspections to PC";
            this.downloadAllInspectionsToPCToolStripMenuItem1.Click += new System.EventHandler(this.downloadAllInspectionsToPCToolStripMenuItem1_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // sensorToolStripMenuItem
            // 
            this.sensorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.toolStripSeparator10,
            this.findToolStripMenuItem,
            this.toolStripSeparator11,
            this.settingsToolStripMenuItem});
            this.sensorToolStripMenuItem.Name = "sensorToolStripMenuItem";
            this.sensorToolStripMenuItem.Text = "S&ensor";
            // 
            // connectToolStripMenuItem
            // 
            // UpdateCulture compares this text with the "connect" string to tell connect from
            // disconnect, so it starts with the code's default.
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Text = "Connect to sensor";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.Text = "Find sensors";
            this.findToolStripMenuItem.Click += new System.EventHandler(this.findSVSToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.uploadToSensorToolStripMenuItem,
            this.downloadFromSensorToolStripMenuItem,
            this.factoryResetToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // uploadToSensorToolStripMenuItem
            // 
            this.uploadToSensorToolStripMenuItem.Name = "uploadToSensorToolStripMenuItem";
            this.uploadToSensorToolStripMenuItem.Text = "Upload to sensor";
            this.uploadToSensorToolStripMenuItem.Click += new System.EventHandler(this.uploadOnSensorToolStripMenuItem_Click);
            // 
            // downloadFromSensorToolStripMenuItem
            // 
            this.downloadFromSensorToolStripMenuItem.Name = "downloadFromSensorToolStripMenuItem";
            this.downloadFromSensorToolStripMenuItem.Text = "Download from sensor";
            this.downloadFromSensorToolStripMenuItem.Click += new System.EventHandler(this.downloadFromSensorToolStripMenuItem_Click);
            // 
            // factoryResetToolStripMenuItem
            // 
            this.factoryResetToolStripMenuItem.Name = "factoryResetToolStripMenuItem";
            this.factoryResetToolStripMenuItem.Text = "Factory reset";
            this.factoryResetToolStripMenuItem.Click += new System.EventHandler(this.factoryResetToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "&Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.licenseAgreementToolStripMenuItem,
            this.toolStripSeparator7,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataVS2OPMToolStripMenuItem,
            this.vSMOPMToolStripMenuItem});
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Text = "&Manuals";
            // 
            // dataVS2OPMToolStripMenuItem
            // 
            this.dataVS2OPMToolStripMenuItem.Name = "dataVS2OPMToolStripMenuItem";
            this.dataVS2OPMToolStripMenuItem.Text = "Sensor manual";
            this.dataVS2OPMToolStripMenuItem.Click += new System.EventHandler(this.dataVS2OPMToolStripMenuItem_Click);
            // 
            // vSMOPMToolStripMenuItem
            // 
            this.vSMOPMToolStripMenuItem.Name = "vSMOPMToolStripMenuItem";
            this.vSMOPMToolStripMenuItem.Text = "VSM manual";
            this.vSMOPMToolStripMenuItem.Click += new System.EventHandler(this.vSMOPMToolStripMenuItem_Click);
            // 
            // licenseAgreementToolStripMenuItem
            // 
            this.licenseAgreementToolStripMenuItem.Name = "licenseAgreementToolStripMenuItem";
            this.licenseAgreementToolStripMenuItem.Text = "License agreement";
            this.licenseAgreementToolStripMenuItem.Click += new System.EventHandler(this.licenseAgreementToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripContainer2
            // 
            // 
            // toolStripContainer2.BottomToolStripPanel
            // 
            this.toolStripContainer2.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            // 
            // toolStripContainer2.ContentPanel
            // 
            this.toolStripContainer2.ContentPanel.Controls.Add(this.tableLayoutPanel3);
            this.toolStripContainer2.ContentPanel.Size = new System.Drawing.Size(1024, 671);
            this.toolStripContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer2.Location = new System.Drawing.Point(0, 24);
            this.toolStripContainer2.Name = "toolStripContainer2";
            this.toolStripContainer2.Size = new System.Drawing.Size(1024, 718);
            this.toolStripContainer2.TabIndex = 1;
            // 
            // toolStripContainer2.TopToolStripPanel
            // 
            this.toolStripContainer2.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator1,
            this.sensorToolStripSplitButton,
            this.toolStripSeparator8,
            this.modelToolStripSplit,
            this.toolStripSeparator4,
            this.FSUpToolStripButton,
            this.FSDownToolStripButton,
            this.FSLoadImage,
            this.FSUnload,
            this.toolStripSeparator5,
            this.zoomInToolStripButton,
            this.zoomOutToolStripButton,
            this.saveImageButton,
            this.scrImageButton,
            this.toolStripSeparator6,
            this.toolStripLabel1,
            this.toolStripNameTextBox,
            this.toolStripSeparator12,
            this.helpToolStripButton,
            this.toolStripSeparator14,
            this.consoleSplitButton,
            this.errorLabel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1024, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 0;
            // 
            // newToolStripButton
            // 
            this.newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.newToolStripButton.Name = "newToolStripButton";
            this.newToolStripButton.Text = "New";
            this.newToolStripButton.Click += new System.EventHandler(this.newToolStripButton_Click);
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.openToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFromPCToolStripMenuItem,
            this.openFromSVSToolStripMenuItem});
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Text = "Open";
            // 
            // openFromPCToolStripMenuItem
            // 
            this.openFromPCToolStripMenuItem.Name = "openFromPCToolStripMenuItem";
            this.openFromPCToolStripMenuItem.Text = "Open from PC";
            this.openFromPCToolStripMenuItem.Click += new System.EventHandler(this.openFromPCToolStripMenuItem_Click);
            // 
            // openFromSVSToolStripMenuItem
            // 
            this.openFromSVSToolStripMenuItem.Name = "openFromSVSToolStripMenuItem";
            this.openFromSVSToolStripMenuItem.Text = "Open from sensor";
            this.openFromSVSToolStripMenuItem.Click += new System.EventHandler(this.openFromSVSToolStripMenuItem_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.saveToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveOnPCToolStripMenuItem,
            this.saveOnSVSToolStripMenuItem,
            this.toolStripSeparator13,
            this.downloadAllInspectionsToPCToolStripMenuItem});
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Text = "Save";
            // 
            // saveOnPCToolStripMenuItem
            // 
            this.saveOnPCToolStripMenuItem.Name = "saveOnPCToolStripMenuItem";
            this.saveOnPCToolStripMenuItem.Text = "Save on PC";
            this.saveOnPCToolStripMenuItem.Click += new System.EventHandler(this.saveOnPCToolStripMenuItem_Click);
            // 
            // saveOnSVSToolStripMenuItem
            // 
            this.saveOnSVSToolStripMenuItem.Name = "saveOnSVSToolStripMenuItem";
            this.saveOnSVSToolStripMenuItem.Text = "Save on sensor";
            this.saveOnSVSToolStripMenuItem.Click += new System.EventHandler(this.saveOnSVSToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // downloadAllInspectionsToPCToolStripMenuItem
            // 
            this.downloadAllInspectionsToPCToolStripMenuItem.Name = "downloadAllInspectionsToPCToolStripMenuItem";
            this.downloadAllInspectionsToPCToolStripMenuItem.Text = "All sensor inspections to PC";
            this.downloadAllInspectionsToPCToolStripMenuItem.Click += new System.EventHandler(this.downloadAllInspectionsToPCToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // sensorToolStripSplitButton
            // 
            this.sensorToolStripSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sensorToolStripSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem1,
            this.toolStripSeparator9,
            this.findToolStripMenuItem1});
            this.sensorToolStripSplitButton.Name = "sensorToolStripSplitButton";
            this.sensorToolStripSplitButton.Text = "Sensor";
            // 
            // connectToolStripMenuItem1
            // 
            this.connectToolStripMenuItem1.Name = "connectToolStripMenuItem1";
            this.connectToolStripMenuItem1.Text = "Connect to sensor";
            this.connectToolStripMenuItem1.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // findToolStripMenuItem1
            // 
            this.findToolStripMenuItem1.Name = "findToolStripMenuItem1";
            this.findToolStripMenuItem1.Text = "Find sensors";
            this.findToolStripMenuItem1.Click += new System.EventHandler(this.findSVSToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // modelToolStripSplit
            // 
            this.modelToolStripSplit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.modelToolStripSplit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.objBasicToolStripMenuItem,
            this.objAdvancedToolStripMenuItem,
            this.idToolStripMenuItem,
            this.dmxToolStripMenuItem,
            this.proToolStripMenuItem});
            this.modelToolStripSplit.Name = "modelToolStripSplit";
            this.modelToolStripSplit.Text = "Model";
            // 
            // objBasicToolStripMenuItem
            // 
            this.objBasicToolStripMenuItem.Name = "objBasicToolStripMenuItem";
            this.objBasicToolStripMenuItem.Text = "Standard";
            this.objBasicToolStripMenuItem.Click += new System.EventHandler(this.objBasicToolStripMenuItem_Click);
            // 
            // objAdvancedToolStripMenuItem
            // 
            this.objAdvancedToolStripMenuItem.Name = "objAdvancedToolStripMenuItem";
            this.objAdvancedToolStripMenuItem.Text = "Advanced";
            this.objAdvancedToolStripMenuItem.Click += new System.EventHandler(this.objAdvancedToolStripMenuItem_Click);
            // 
            // idToolStripMenuItem
            // 
            this.idToolStripMenuItem.Name = "idToolStripMenuItem";
            this.idToolStripMenuItem.Text = "Identification";
            this.idToolStripMenuItem.Click += new System.EventHandler(this.idToolStripMenuItem_Click);
            // 
            // dmxToolStripMenuItem
            // 
            this.dmxToolStripMenuItem.Name = "dmxToolStripMenuItem";
            this.dmxToolStripMenuItem.Text = "Data Matrix";
            this.dmxToolStripMenuItem.Click += new System.EventHandler(this.dmxToolStripMenuItem_Click);
            // 
            // proToolStripMenuItem
            // 
            this.proToolStripMenuItem.Name = "proToolStripMenuItem";
            this.proToolStripMenuItem.Text = "Universal";
            this.proToolStripMenuItem.Click += new System.EventHandler(this.proToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // FSUpToolStripButton
            // 
            this.FSUpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FSUpToolStripButton.Name = "FSUpToolStripButton";
            this.FSUpToolStripButton.Text = "\u25B2";
            this.FSUpToolStripButton.Click += new System.EventHandler(this.FSUpToolStripButton_Click);
            // 
            // FSDownToolStripButton
            // 
            this.FSDownToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FSDownToolStripButton.Name = "FSDownToolStripButton";
            this.FSDownToolStripButton.Text = "\u25BC";
            this.FSDownToolStripButton.Click += new System.EventHandler(this.FSDownToolStripButton_Click);
            // 
            // FSLoadImage
            // 
            this.FSLoadImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FSLoadImage.Name = "FSLoadImage";
            this.FSLoadImage.Text = "Load images";
            this.FSLoadImage.Click += new System.EventHandler(this.FSLoadImage_Click);
            // 
            // FSUnload
            // 
            this.FSUnload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FSUnload.Name = "FSUnload";
            this.FSUnload.Text = "Unload images";
            this.FSUnload.Click += new System.EventHandler(this.FSUnload_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // zoomInToolStripButton
            // 
            this.zoomInToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.zoomInToolStripButton.Name = "zoomInToolStripButton";
            this.zoomInToolStripButton.Text = "Zoom +";
            this.zoomInToolStripButton.Click += new System.EventHandler(this.zoomInToolStripButton_Click);
            // 
            // zoomOutToolStripButton
            // 
            this.zoomOutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.zoomOutToolStripButton.Name = "zoomOutToolStripButton";
            this.zoomOutToolStripButton.Text = "Zoom -";
            this.zoomOutToolStripButton.Click += new System.EventHandler(this.zoomOutToolStripButton_Click);
            // 
            // saveImageButton
            // 
            this.saveImageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.saveImageButton.Name = "saveImageButton";
            this.saveImageButton.Text = "Save image";
            this.saveImageButton.Click += new System.EventHandler(this.saveImageButton_Click);
            // 
            // scrImageButton
            // 
            this.scrImageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.scrImageButton.Name = "scrImageButton";
            this.scrImageButton.Text = "Screenshot";
            this.scrImageButton.Click += new System.EventHandler(this.scrImageButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = "Inspection name:";
            // 
            // toolStripNameTextBox
            // 
            this.toolStripNameTextBox.Name = "toolStripNameTextBox";
            this.toolStripNameTextBox.Size = new System.Drawing.Size(150, 25);
            this.toolStripNameTextBox.Leave += new System.EventHandler(this.toolStripNameTextBox_Leave);
            this.toolStripNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripNameTextBox_KeyPress);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Text = "?";
            this.helpToolStripButton.Click += new System.EventHandler(this.helpToolStripButton_Click);
            // 
            // toolStripSeparator14
            // 
            // Shown with consoleSplitButton only while the console panel is active.
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Visible = false;
            // 
            // consoleSplitButton
            // 
            this.consoleSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.consoleSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearConsoleToolStripMenuItem,
            this.saveConsoleToolStripMenuItem});
            this.consoleSplitButton.Name = "consoleSplitButton";
            this.consoleSplitButton.Text = "Console";
            this.consoleSplitButton.Visible = false;
            // 
            // clearConsoleToolStripMenuItem
            // 
            this.clearConsoleToolStripMenuItem.Name = "clearConsoleToolStripMenuItem";
            this.clearConsoleToolStripMenuItem.Text = "Clear";
            this.clearConsoleToolStripMenuItem.Click += new System.EventHandler(this.clearConsoleToolStripMenuItem_Click);
            // 
            // saveConsoleToolStripMenuItem
            // 
            this.saveConsoleToolStripMenuItem.Name = "saveConsoleToolStripMenuItem";
            this.saveConsoleToolStripMenuItem.Text = "Save...";
            this.saveConsoleToolStripMenuItem.Click += new System.EventHandler(this.saveConsoleToolStripMenuItem_Click);
            // 
            // errorLabel
            // 
            this.errorLabel.ForeColor = System.Drawing.Color.Red;
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fwVersionLabel,
            this.guiVersionLabel,
            this.frameRateLabel,
            this.frameNbrLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1024, 22);
            this.statusStrip1.TabIndex = 0;
            // 
            // fwVersionLabel
            // 
            this.fwVersionLabel.Name = "fwVersionLabel";
            this.fwVersionLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // guiVersionLabel
            // 
            this.guiVersionLabel.Name = "guiVersionLabel";
            this.guiVersionLabel.Size = new System.Drawing.Size(200, 17);
            // 
            // frameRateLabel
            // 
            this.frameRateLabel.Name = "frameRateLabel";
            this.frameRateLabel.Size = new System.Drawing.Size(120, 17);
            // 
            // frameNbrLabel
            // 
            this.frameNbrLabel.Name = "frameNbrLabel";
            this.frameNbrLabel.Size = new System.Drawing.Size(120, 17);
            // 
            // tableLayoutPanel3
            // 
            // The whole client area: the title band on top, below it the work area and, on the
            // right, the film strip.
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel6, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.filmStripContainer1, 2, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.SetColumnSpan(this.tableLayoutPanel1, 3);
            this.tableLayoutPanel3.SetColumnSpan(this.tableLayoutPanel6, 2);
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1024, 671);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1024, 100);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 155F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.skinImage1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1024, 85);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // skinImage1
            // 
            this.skinImage1.BackColor = System.Drawing.Color.Transparent;
            this.skinImage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinImage1.Name = "skinImage1";
            this.skinImage1.TabIndex = 0;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.ColumnCount = 4;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(255, 79);
            this.tableLayoutPanel4.TabIndex = 1;
            // 
            // tableLayoutPanel6
            // 
            // The work area over the row of panel buttons.
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel5, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 0, 1);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(921, 571);
            this.tableLayoutPanel6.TabIndex = 1;
            // 
            // tableLayoutPanel5
            // 
            // The splitter (explorer and control panel) spans both rows of the 245 px column, the
            // steps panel fills the 144 px row beside it, and the active panel (image, outputs,
            // statistics or console) the cell under the steps panel. SetButtonSelected adds each
            // panel at column 0, row 1; the splitter's row span holds that cell, so the table
            // places the panel in the next free cell, column 1, row 1.
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 245F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.splitter221, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.stepsPanel1, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.toolContainer1, 1, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 144F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.SetRowSpan(this.splitter221, 2);
            this.tableLayoutPanel5.Size = new System.Drawing.Size(921, 531);
            this.tableLayoutPanel5.TabIndex = 0;
            this.tableLayoutPanel5.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tableLayoutPanel5_ControlAdded);
            this.tableLayoutPanel5.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.tableLayoutPanel5_ControlRemoved);
            // 
            // splitter221
            // 
            this.splitter221.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitter221.Name = "splitter221";
            this.splitter221.TabIndex = 0;
            // 
            // stepsPanel1
            // 
            this.stepsPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stepsPanel1.Name = "stepsPanel1";
            this.stepsPanel1.TabIndex = 1;
            // 
            // toolContainer1
            // 
            this.toolContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolContainer1.Name = "toolContainer1";
            this.toolContainer1.TabIndex = 2;
            // 
            // logicalToolContainer
            // 
            this.logicalToolContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logicalToolContainer.Name = "logicalToolContainer";
            this.logicalToolContainer.TabIndex = 2;
            // 
            // console
            // 
            this.console.Dock = System.Windows.Forms.DockStyle.Fill;
            this.console.Name = "console";
            this.console.TabIndex = 2;
            // 
            // tableLayoutPanel7
            // 
            // One 150 px column per panel button, in the order of the Panels enum, and a last
            // column that takes the rest.
            this.tableLayoutPanel7.ColumnCount = 5;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.ipButton, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.oButton, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.sButton, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.cButton, 3, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(921, 40);
            this.tableLayoutPanel7.TabIndex = 1;
            // 
            // ipButton
            // 
            // The four buttons are told apart by Name, so each Name equals its field name.
            this.ipButton.BackColor = System.Drawing.Color.LightCoral;
            this.ipButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ipButton.Font = new System.Drawing.Font("Verdana", 6.85F, System.Drawing.FontStyle.Bold);
            this.ipButton.Name = "ipButton";
            this.ipButton.TabIndex = 0;
            this.ipButton.Text = "Image";
            this.ipButton.UseVisualStyleBackColor = false;
            this.ipButton.Click += new System.EventHandler(this.ipButton_Click);
            // 
            // oButton
            // 
            this.oButton.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.oButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oButton.Enabled = false;
            this.oButton.Font = new System.Drawing.Font("Verdana", 6.85F, System.Drawing.FontStyle.Bold);
            this.oButton.Name = "oButton";
            this.oButton.TabIndex = 1;
            this.oButton.Text = "Outputs";
            this.oButton.UseVisualStyleBackColor = false;
            this.oButton.Click += new System.EventHandler(this.oButton_Click);
            // 
            // sButton
            // 
            this.sButton.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.sButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sButton.Enabled = false;
            this.sButton.Font = new System.Drawing.Font("Verdana", 6.85F, System.Drawing.FontStyle.Bold);
            this.sButton.Name = "sButton";
            this.sButton.TabIndex = 2;
            this.sButton.Text = "Statistics";
            this.sButton.UseVisualStyleBackColor = false;
            this.sButton.Click += new System.EventHandler(this.sButton_Click);
            // 
            // cButton
            // 
            this.cButton.BackColor = System.Drawing.SystemColors.Window;
            this.cButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cButton.Font = new System.Drawing.Font("Verdana", 6.85F, System.Drawing.FontStyle.Bold);
            this.cButton.Name = "cButton";
            this.cButton.TabIndex = 3;
            this.cButton.Text = "Console";
            this.cButton.UseVisualStyleBackColor = false;
            this.cButton.Visible = false;
            this.cButton.Click += new System.EventHandler(this.cButton_Click);
            // 
            // filmStripContainer1
            // 
            this.filmStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filmStripContainer1.Name = "filmStripContainer1";
            this.filmStripContainer1.TabIndex = 2;
            // 
            // panel1
            // 
            // Holds the bottom format bars and their skin images, which nothing shows.
            this.panel1.Controls.Add(this.gradientControl_bottomFormat_Trigger);
            this.panel1.Controls.Add(this.skinImageFormatTrigger);
            this.panel1.Controls.Add(this.gradientControl_bottomFormat_Live);
            this.panel1.Controls.Add(this.skinImageFormatLive);
            this.panel1.Controls.Add(this.gradientControl_bottomFormat_Teachmode);
            this.panel1.Controls.Add(this.skinImageFormatTeachmode);
            this.panel1.Controls.Add(this.gradientControl_bottomFormat_TeachmodeDevice);
            this.panel1.Controls.Add(this.skinImageFormatTeachmodeDevice);
            this.panel1.Controls.Add(this.gradientControl_bottomFormat_OutputsPanel);
            this.panel1.Controls.Add(this.skinImageFormatOutputsPanel);
            this.panel1.Controls.Add(this.gradientControl_bottomFormat_Run);
            this.panel1.Controls.Add(this.skinImageFormatRun);
            this.panel1.Controls.Add(this.gradientControl_bottomFormat_Run2);
            this.panel1.Controls.Add(this.skinImageFormatRun2);
            this.panel1.Controls.Add(this.gradientControl_bottomFormat_Diagnostic);
            this.panel1.Controls.Add(this.skinImageFormatDiagnostic);
            this.panel1.Controls.Add(this.gradientControl_bottomFormat_DiagnosticRescue);
            this.panel1.Controls.Add(this.skinImageFormatDiagnosticRescue);
            this.panel1.Controls.Add(this.gradientControl_bottomFormat_DiagnosticPro);
            this.panel1.Controls.Add(this.skinImageFormatDiagnosticPro);
            this.panel1.Controls.Add(this.gradientControl_bottomFormat_DiagnosticProRescue);
            this.panel1.Controls.Add(this.skinImageFormatDiagnosticProRescue);
            this.panel1.Controls.Add(this.gradientControl_bottomFormat_Type0);
            this.panel1.Controls.Add(this.skinImageFormatType0);
            this.panel1.Controls.Add(this.gradientControl_bottomFormat_Type3);
            this.panel1.Controls.Add(this.skinImageFormatType3);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(320, 1040);
            this.panel1.TabIndex = 2;
            this.panel1.Visible = false;
            // 
            // gradientControl_bottomFormat_Trigger
            // 
            this.gradientControl_bottomFormat_Trigger.Location = new System.Drawing.Point(0, 0);
            this.gradientControl_bottomFormat_Trigger.Name = "gradientControl_bottomFormat_Trigger";
            this.gradientControl_bottomFormat_Trigger.Size = new System.Drawing.Size(240, 80);
            this.gradientControl_bottomFormat_Trigger.TabIndex = 0;
            // 
            // skinImageFormatTrigger
            // 
            this.skinImageFormatTrigger.Location = new System.Drawing.Point(240, 0);
            this.skinImageFormatTrigger.Name = "skinImageFormatTrigger";
            this.skinImageFormatTrigger.Size = new System.Drawing.Size(80, 80);
            this.skinImageFormatTrigger.TabIndex = 1;
            // 
            // gradientControl_bottomFormat_Live
            // 
            this.gradientControl_bottomFormat_Live.Location = new System.Drawing.Point(0, 80);
            this.gradientControl_bottomFormat_Live.Name = "gradientControl_bottomFormat_Live";
            this.gradientControl_bottomFormat_Live.Size = new System.Drawing.Size(240, 80);
            this.gradientControl_bottomFormat_Live.TabIndex = 2;
            // 
            // skinImageFormatLive
            // 
            this.skinImageFormatLive.Location = new System.Drawing.Point(240, 80);
            this.skinImageFormatLive.Name = "skinImageFormatLive";
            this.skinImageFormatLive.Size = new System.Drawing.Size(80, 80);
            this.skinImageFormatLive.TabIndex = 3;
            // 
            // gradientControl_bottomFormat_Teachmode
            // 
            this.gradientControl_bottomFormat_Teachmode.Location = new System.Drawing.Point(0, 160);
            this.gradientControl_bottomFormat_Teachmode.Name = "gradientControl_bottomFormat_Teachmode";
            this.gradientControl_bottomFormat_Teachmode.Size = new System.Drawing.Size(240, 80);
            this.gradientControl_bottomFormat_Teachmode.TabIndex = 4;
            // 
            // skinImageFormatTeachmode
            // 
            this.skinImageFormatTeachmode.Location = new System.Drawing.Point(240, 160);
            this.skinImageFormatTeachmode.Name = "skinImageFormatTeachmode";
            this.skinImageFormatTeachmode.Size = new System.Drawing.Size(80, 80);
            this.skinImageFormatTeachmode.TabIndex = 5;
            // 
            // gradientControl_bottomFormat_TeachmodeDevice
            // 
            this.gradientControl_bottomFormat_TeachmodeDevice.Location = new System.Drawing.Point(0, 240);
            this.gradientControl_bottomFormat_TeachmodeDevice.Name = "gradientControl_bottomFormat_TeachmodeDevice";
            this.gradientControl_bottomFormat_TeachmodeDevice.Size = new System.Drawing.Size(240, 80);
            this.gradientControl_bottomFormat_TeachmodeDevice.TabIndex = 6;
            // 
            // skinImageFormatTeachmodeDevice
            // 
            this.skinImageFormatTeachmodeDevice.Location = new System.Drawing.Point(240, 240);
            this.skinImageFormatTeachmodeDevice.Name = "skinImageFormatTeachmodeDevice";
            this.skinImageFormatTeachmodeDevice.Size = new System.Drawing.Size(80, 80);
            this.skinImageFormatTeachmodeDevice.TabIndex = 7;
            // 
            // gradientControl_bottomFormat_OutputsPanel
            // 
            this.gradientControl_bottomFormat_OutputsPanel.Location = new System.Drawing.Point(0, 320);
            this.gradientControl_bottomFormat_OutputsPanel.Name = "gradientControl_bottomFormat_OutputsPanel";
            this.gradientControl_bottomFormat_OutputsPanel.Size = new System.Drawing.Size(240, 80);
            this.gradientControl_bottomFormat_OutputsPanel.TabIndex = 8;
            // 
            // skinImageFormatOutputsPanel
            // 
            this.skinImageFormatOutputsPanel.Location = new System.Drawing.Point(240, 320);
            this.skinImageFormatOutputsPanel.Name = "skinImageFormatOutputsPanel";
            this.skinImageFormatOutputsPanel.Size = new System.Drawing.Size(80, 80);
            this.skinImageFormatOutputsPanel.TabIndex = 9;
            // 
            // gradientControl_bottomFormat_Run
            // 
            this.gradientControl_bottomFormat_Run.Location = new System.Drawing.Point(0, 400);
            this.gradientControl_bottomFormat_Run.Name = "gradientControl_bottomFormat_Run";
            this.gradientControl_bottomFormat_Run.Size = new System.Drawing.Size(240, 80);
            this.gradientControl_bottomFormat_Run.TabIndex = 10;
            // 
            // skinImageFormatRun
            // 
            this.skinImageFormatRun.Location = new System.Drawing.Point(240, 400);
            this.skinImageFormatRun.Name = "skinImageFormatRun";
            this.skinImageFormatRun.Size = new System.Drawing.Size(80, 80);
            this.skinImageFormatRun.TabIndex = 11;
            // 
            // gradientControl_bottomFormat_Run2
            // 
            this.gradientControl_bottomFormat_Run2.Location = new System.Drawing.Point(0, 480);
            this.gradientControl_bottomFormat_Run2.Name = "gradientControl_bottomFormat_Run2";
            this.gradientControl_bottomFormat_Run2.Size = new System.Drawing.Size(240, 80);
            this.gradientControl_bottomFormat_Run2.TabIndex = 12;
            // 
            // skinImageFormatRun2
            // 
            this.skinImageFormatRun2.Location = new System.Drawing.Point(240, 480);
            this.skinImageFormatRun2.Name = "skinImageFormatRun2";
            this.skinImageFormatRun2.Size = new System.Drawing.Size(80, 80);
            this.skinImageFormatRun2.TabIndex = 13;
            // 
            // gradientControl_bottomFormat_Diagnostic
            // 
            this.gradientControl_bottomFormat_Diagnostic.Location = new System.Drawing.Point(0, 560);
            this.gradientControl_bottomFormat_Diagnostic.Name = "gradientControl_bottomFormat_Diagnostic";
            this.gradientControl_bottomFormat_Diagnostic.Size = new System.Drawing.Size(240, 80);
            this.gradientControl_bottomFormat_Diagnostic.TabIndex = 14;
            // 
            // skinImageFormatDiagnostic
            // 
            this.skinImageFormatDiagnostic.Location = new System.Drawing.Point(240, 560);
            this.skinImageFormatDiagnostic.Name = "skinImageFormatDiagnostic";
            this.skinImageFormatDiagnostic.Size = new System.Drawing.Size(80, 80);
            this.skinImageFormatDiagnostic.TabIndex = 15;
            // 
            // gradientControl_bottomFormat_DiagnosticRescue
            // 
            this.gradientControl_bottomFormat_DiagnosticRescue.Location = new System.Drawing.Point(0, 640);
            this.gradientControl_bottomFormat_DiagnosticRescue.Name = "gradientControl_bottomFormat_DiagnosticRescue";
            this.gradientControl_bottomFormat_DiagnosticRescue.Size = new System.Drawing.Size(240, 80);
            this.gradientControl_bottomFormat_DiagnosticRescue.TabIndex = 16;
            // 
            // skinImageFormatDiagnosticRescue
            // 
            this.skinImageFormatDiagnosticRescue.Location = new System.Drawing.Point(240, 640);
            this.skinImageFormatDiagnosticRescue.Name = "skinImageFormatDiagnosticRescue";
            this.skinImageFormatDiagnosticRescue.Size = new System.Drawing.Size(80, 80);
            this.skinImageFormatDiagnosticRescue.TabIndex = 17;
            // 
            // gradientControl_bottomFormat_DiagnosticPro
            // 
            this.gradientControl_bottomFormat_DiagnosticPro.Location = new System.Drawing.Point(0, 720);
            this.gradientControl_bottomFormat_DiagnosticPro.Name = "gradientControl_bottomFormat_DiagnosticPro";
            this.gradientControl_bottomFormat_DiagnosticPro.Size = new System.Drawing.Size(240, 80);
            this.gradientControl_bottomFormat_DiagnosticPro.TabIndex = 18;
            // 
            // skinImageFormatDiagnosticPro
            // 
            this.skinImageFormatDiagnosticPro.Location = new System.Drawing.Point(240, 720);
            this.skinImageFormatDiagnosticPro.Name = "skinImageFormatDiagnosticPro";
            this.skinImageFormatDiagnosticPro.Size = new System.Drawing.Size(80, 80);
            this.skinImageFormatDiagnosticPro.TabIndex = 19;
            // 
            // gradientControl_bottomFormat_DiagnosticProRescue
            // 
            this.gradientControl_bottomFormat_DiagnosticProRescue.Location = new System.Drawing.Point(0, 800);
            this.gradientControl_bottomFormat_DiagnosticProRescue.Name = "gradientControl_bottomFormat_DiagnosticProRescue";
            this.gradientControl_bottomFormat_DiagnosticProRescue.Size = new System.Drawing.Size(240, 80);
            this.gradientControl_bottomFormat_DiagnosticProRescue.TabIndex = 20;
            // 
            // skinImageFormatDiagnosticProRescue
            // 
            this.skinImageFormatDiagnosticProRescue.Location = new System.Drawing.Point(240, 800);
            this.skinImageFormatDiagnosticProRescue.Name = "skinImageFormatDiagnosticProRescue";
            this.skinImageFormatDiagnosticProRescue.Size = new System.Drawing.Size(80, 80);
            this.skinImageFormatDiagnosticProRescue.TabIndex = 21;
            // 
            // gradientControl_bottomFormat_Type0
            // 
            this.gradientControl_bottomFormat_Type0.Location = new System.Drawing.Point(0, 880);
            this.gradientControl_bottomFormat_Type0.Name = "gradientControl_bottomFormat_Type0";
            this.gradientControl_bottomFormat_Type0.Size = new System.Drawing.Size(240, 80);
            this.gradientControl_bottomFormat_Type0.TabIndex = 22;
            // 
            // skinImageFormatType0
            // 
            this.skinImageFormatType0.Location = new System.Drawing.Point(240, 880);
            this.skinImageFormatType0.Name = "skinImageFormatType0";
            this.skinImageFormatType0.Size = new System.Drawing.Size(80, 80);
            this.skinImageFormatType0.TabIndex = 23;
            // 
            // gradientControl_bottomFormat_Type3
            // 
            this.gradientControl_bottomFormat_Type3.Location = new System.Drawing.Point(0, 960);
            this.gradientControl_bottomFormat_Type3.Name = "gradientControl_bottomFormat_Type3";
            this.gradientControl_bottomFormat_Type3.Size = new System.Drawing.Size(240, 80);
            this.gradientControl_bottomFormat_Type3.TabIndex = 24;
            // 
            // skinImageFormatType3
            // 
            this.skinImageFormatType3.Location = new System.Drawing.Point(240, 960);
            this.skinImageFormatType3.Name = "skinImageFormatType3";
            this.skinImageFormatType3.Size = new System.Drawing.Size(80, 80);
            this.skinImageFormatType3.TabIndex = 25;
            // 
            // Workers: every one reports progress and can be cancelled, as when the code
            // re-creates one. Form1() attaches their DoWork, ProgressChanged and
            // RunWorkerCompleted handlers itself.
            // 
            this.connectionWorker.WorkerReportsProgress = true;
            this.connectionWorker.WorkerSupportsCancellation = true;
            this.simConnectionWorker.WorkerReportsProgress = true;
            this.simConnectionWorker.WorkerSupportsCancellation = true;
            this.commandWorker.WorkerReportsProgress = true;
            this.commandWorker.WorkerSupportsCancellation = true;
            this.diagnosticWorker.WorkerReportsProgress = true;
            this.diagnosticWorker.WorkerSupportsCancellation = true;
            this.scs1ConnectionWorker.WorkerReportsProgress = true;
            this.scs1ConnectionWorker.WorkerSupportsCancellation = true;
            this.fastDiagnosticWorker.WorkerReportsProgress = true;
            this.fastDiagnosticWorker.WorkerSupportsCancellation = true;
            this.discoveryWorker.WorkerReportsProgress = true;
            this.discoveryWorker.WorkerSupportsCancellation = true;
            this.settingsWorker.WorkerReportsProgress = true;
            this.settingsWorker.WorkerSupportsCancellation = true;
            this.openFromPCWorker.WorkerReportsProgress = true;
            this.openFromPCWorker.WorkerSupportsCancellation = true;
            this.uploadOnSensorWorker.WorkerReportsProgress = true;
            this.uploadOnSensorWorker.WorkerSupportsCancellation = true;
            this.downloadAllInspectionsWorker.WorkerReportsProgress = true;
            this.downloadAllInspectionsWorker.WorkerSupportsCancellation = true;
            this.saveOnPcWorker.WorkerReportsProgress = true;
            this.saveOnPcWorker.WorkerSupportsCancellation = true;
            this.resetWorker.WorkerReportsProgress = true;
            this.resetWorker.WorkerSupportsCancellation = true;
            // 
            // Timers. Form1() attaches the Tick handlers of all but resetTimer; discoveryTimer
            // and resetTimer get their intervals from the code.
            // 
            // connectionTimer: time allowed to connect to the sensor.
            this.connectionTimer.Interval = 30000;
            // simConnectionTimer: time allowed to connect to the simulator.
            this.simConnectionTimer.Interval = 10000;
            // liveTimer: live images are checked every second tick.
            this.liveTimer.Interval = 5000;
            this.commandTimer.Interval = 1000;
            this.discoveryTimer.Interval = 10000;
            // frameTimer: one tick a second, so the frames counted between ticks are frames per
            // second.
            this.frameTimer.Interval = 1000;
            this.settingsTimer.Interval = 1000;
            this.resetTimer.Interval = 30000;
            this.resetTimer.Tick += new System.EventHandler(this.resetTimer_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 742);
            this.Controls.Add(this.toolStripContainer2);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.panel1);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStripContainer2.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer2.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer2.ContentPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.PerformLayout();
            this.toolStripContainer2.ResumeLayout(false);
            this.toolStripContainer2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
