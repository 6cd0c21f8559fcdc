/*
 * Backs a Windows Forms settings window for a sensor, with tabs for network address, stored
 * inspections, firmware, general options, serial parameters and communication strings. Callers
 * push sensor values in through public properties, and read back what the user entered through the
 * same properties. Network setters store a string and call UpdateNetworkSettings with a code from
 * 0 to 6. Other getters rebuild their values from the numeric-up-down controls each time they are
 * read. The mode properties (SAVE_ONLY_ENABLED, OPEN_ONLY_ENABLED and the per-tab flags) enable or
 * disable groups of controls by calling each other's setters, so the order in which a caller sets
 * them affects which buttons end up enabled.
 */
using System;
using System.Windows.Forms;
using CustomSteps;
using System.Management;
using System.IO.Ports;
using System.Xml.Serialization;
using System.Net.NetworkInformation;
using System.Globalization;

namespace PelraLor
{
    public partial class SensorSettingsWindow : Form
    {
        #region Fields and properties
        /// <summary>
        /// Folder path handed over through FW_DIR; nothing else in this part of the class reads it.
        /// </summary>
        private string _firmwareDir;
        /// <summary>
        /// Serial parameter holder; every constructor replaces it with a fresh SerialParam.
        /// </summary>
        SerialParam paramSelected;

        /// <summary>
        /// Stays null when a constructor receives a null culture, because only a non-null culture
        /// is copied here and applied through UpdateCulture.
        /// </summary>
        private CultureInfo culture;

        UserEventHandler userEventHandler;

        /// <summary>
        /// Controls created in InitializeComponent. The property setters below write to them
        /// directly, so they must exist before any property is assigned, which is why each
        /// constructor calls InitializeComponent first.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private GradientTabControl.GradientTab gradientTab1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private DotNetSkin.SkinControls.SkinButton networkChangesButton;
        private System.Windows.Forms.GroupBox desiredConfigGroupBox;
        private System.Windows.Forms.GroupBox curConfigGroupBox;
        private System.Windows.Forms.TextBox textBox18;
        private System.Windows.Forms.Label IPLabel;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label maskLabel;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox17;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.TextBox textBox16;
        private System.Windows.Forms.TextBox textBox14;
        private System.Windows.Forms.TextBox textBox15;
        private System.Windows.Forms.TextBox textBox19;
        private System.Windows.Forms.Label nameLabel;
        private DotNetSkin.SkinControls.SkinButton suggIPButton;
        private DotNetSkin.SkinControls.SkinRadioButton skinRadioButton1;
        private DotNetSkin.SkinControls.SkinRadioButton skinRadioButton2;
        private System.Windows.Forms.Label nameLabel2;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.NumericUpDown sIp1;
        private System.Windows.Forms.Label maskLabel2;
        private System.Windows.Forms.Label IPLabel2;
        private System.Windows.Forms.NumericUpDown sMask3;
        private System.Windows.Forms.NumericUpDown sMask2;
        private System.Windows.Forms.NumericUpDown sIp0;
        private System.Windows.Forms.NumericUpDown sMask1;
        private System.Windows.Forms.NumericUpDown sIp2;
        private System.Windows.Forms.NumericUpDown sMask0;
        private System.Windows.Forms.NumericUpDown sIp3;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label MACLabel;
        private System.Windows.Forms.Label nameLabel3;
        private ColorProgressBar.ColorProgressBar networkProgressBar;
        private ColorProgressBar.ColorProgressBar memoryProgressBar;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label serverLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private DotNetSkin.SkinControls.SkinButton eraseAllButton;
        private DotNetSkin.SkinControls.SkinButton eraseSelectedButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private DotNetSkin.SkinControls.SkinButton saveButton;
        private DotNetSkin.SkinControls.SkinButton openButton;
        private DotNetSkin.SkinControls.SkinButton changeInspectionButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private DotNetSkin.SkinControls.SkinRadioButton loadImgRadioButton;
        private DotNetSkin.SkinControls.SkinRadioButton noLoadImgRadioButton;
        private DotNetSkin.SkinControls.SkinRadioButton noImgRadioButton;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label infoFWLabel;
        private ColorProgressBar.ColorProgressBar firmwareProgressBar;
        private DotNetSkin.SkinControls.SkinButton updateFWButton;
        private System.Windows.Forms.Label desiredFWLabel;
        private System.Windows.Forms.Label curFWLabel;
        private DotNetSkin.SkinControls.SkinButton chooseFileButton;
        private System.Windows.Forms.TextBox newFWTextBox;
        private System.Windows.Forms.TextBox curFWTextBox;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DotNetSkin.SkinControls.SkinButton generalSettingsButton;
        private ColorProgressBar.ColorProgressBar generalSettingsProgressBar;
        private System.Windows.Forms.GroupBox protocolGroupBox;
        private System.Windows.Forms.GroupBox speedGroupBox;
        private System.Windows.Forms.Label speedWarning;
        private DotNetSkin.SkinControls.SkinRadioButton normalSpeedRadioButton;
        private DotNetSkin.SkinControls.SkinRadioButton turboSpeedRadioButton;
        private System.Windows.Forms.PictureBox pictureBox2;
        /// <summary>
        /// Columns of dataGridView1: slot number, inspection name, an image cell and a run-status
        /// check box. The green and red slot images loaded in the constructors are kept for the
        /// image cells.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn SlotNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn InspName;
        private System.Windows.Forms.DataGridViewImageColumn ImageCol;
        private System.Windows.Forms.DataGridViewCheckBoxColumn runStatus;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox inspNameTextBox;
        private System.Windows.Forms.Label inspNameLabel;
        private System.Windows.Forms.Label errorLabel;
        private System.Windows.Forms.Label nameErrorLabel;
        private DotNetSkin.SkinControls.SkinButton cancelButton1;
        private DotNetSkin.SkinControls.SkinButton cancelButton2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DotNetSkin.SkinControls.SkinButton cancelButton4;
        private DotNetSkin.SkinControls.SkinButton cancelButton3;
        private DotNetSkin.SkinControls.SkinButton updateRescueButton;
        private DotNetSkin.SkinControls.SkinButton acceptButton;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private ColorProgressBar.ColorProgressBar serialConfigurationProgressBar;
        private DotNetSkin.SkinControls.SkinButton serialConfigurationButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.ComboBox stopBitComboBox;
        private System.Windows.Forms.ComboBox parityComboBox;
        private System.Windows.Forms.ComboBox dataBitComboBox;
        private System.Windows.Forms.Label stopBitLabel;
        private System.Windows.Forms.Label parityLabel;
        private System.Windows.Forms.Label dataBitsLabel;
        private System.Windows.Forms.Label baudRateLabel;
        private System.Windows.Forms.ComboBox baudRateComboBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private DotNetSkin.SkinControls.SkinButton cancelButton5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
        private DotNetSkin.SkinControls.SkinButton communicationButton;
        private ColorProgressBar.ColorProgressBar communicationProgressBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel18;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel19;
        private System.Windows.Forms.TextBox triggerStringTextBox;
        private System.Windows.Forms.TextBox headerStringTextBox;
        private System.Windows.Forms.TextBox terminatorStringTextBox;
        private System.Windows.Forms.Label triggerLabel;
        private System.Windows.Forms.Label headerLabel;
        private System.Windows.Forms.Label terminatorLabel;
        private System.Windows.Forms.RadioButton triggerStringRadioButton;
        private System.Windows.Forms.RadioButton headerStringRadioButton;
        private System.Windows.Forms.RadioButton terminatorStringRadioButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel20;
        /// <summary>
        /// Link labels paired by name, one named by a symbol and one by a decimal number, laid out
        /// under the SYM and DEC column headers declared after them.
        /// </summary>
        private System.Windows.Forms.LinkLabel label_US;
        private System.Windows.Forms.LinkLabel label_31;
        private System.Windows.Forms.LinkLabel label_SI;
        private System.Windows.Forms.LinkLabel label_15;
        private System.Windows.Forms.LinkLabel label_RS;
        private System.Windows.Forms.LinkLabel label_30;
        private System.Windows.Forms.LinkLabel label_SO;
        private System.Windows.Forms.LinkLabel label_14;
        private System.Windows.Forms.LinkLabel label_GS;
        private System.Windows.Forms.LinkLabel label_29;
        private System.Windows.Forms.LinkLabel label_CR;
        private System.Windows.Forms.LinkLabel label_13;
        private System.Windows.Forms.LinkLabel label_FS;
        private System.Windows.Forms.LinkLabel label_28;
        private System.Windows.Forms.LinkLabel label_FF;
        private System.Windows.Forms.LinkLabel label_12;
        private System.Windows.Forms.LinkLabel label_ESC;
        private System.Windows.Forms.LinkLabel label_27;
        private System.Windows.Forms.LinkLabel label_VT;
        private System.Windows.Forms.LinkLabel label_11;
        private System.Windows.Forms.LinkLabel label_SUB;
        private System.Windows.Forms.LinkLabel label_26;
        private System.Windows.Forms.LinkLabel label_LF;
        private System.Windows.Forms.LinkLabel label_10;
        private System.Windows.Forms.LinkLabel label_EM;
        private System.Windows.Forms.LinkLabel label_25;
        private System.Windows.Forms.LinkLabel label_HT;
        private System.Windows.Forms.LinkLabel label_9;
        private System.Windows.Forms.LinkLabel label_CAN;
        private System.Windows.Forms.LinkLabel label_24;
        private System.Windows.Forms.LinkLabel label_BS;
        private System.Windows.Forms.LinkLabel label_8;
        private System.Windows.Forms.LinkLabel label_ETB;
        private System.Windows.Forms.LinkLabel label_23;
        private System.Windows.Forms.LinkLabel label_BEL;
        private System.Windows.Forms.LinkLabel label_7;
        private System.Windows.Forms.LinkLabel label_SYN;
        private System.Windows.Forms.LinkLabel label_22;
        private System.Windows.Forms.LinkLabel label_ACK;
        private System.Windows.Forms.LinkLabel label_6;
        private System.Windows.Forms.LinkLabel label_NAK;
        private System.Windows.Forms.LinkLabel label_21;
        private System.Windows.Forms.LinkLabel label_ENQ;
        private System.Windows.Forms.LinkLabel label_5;
        private System.Windows.Forms.LinkLabel label_DC4;
        private System.Windows.Forms.LinkLabel label_20;
        private System.Windows.Forms.LinkLabel label_EOT;
        private System.Windows.Forms.LinkLabel label_4;
        private System.Windows.Forms.LinkLabel label_DC3;
        private System.Windows.Forms.LinkLabel label_19;
        private System.Windows.Forms.LinkLabel label_ETX;
        private System.Windows.Forms.LinkLabel label_3;
        private System.Windows.Forms.LinkLabel label_DC2;
        private System.Windows.Forms.LinkLabel label_18;
        private System.Windows.Forms.LinkLabel label_STX;
        private System.Windows.Forms.LinkLabel label_2;
        private System.Windows.Forms.LinkLabel label_DC1;
        private System.Windows.Forms.LinkLabel label_17;
        private System.Windows.Forms.LinkLabel label_SOH;
        private System.Windows.Forms.LinkLabel label_1;
        private System.Windows.Forms.LinkLabel label_DLE;
        private System.Windows.Forms.LinkLabel label_16;
        private System.Windows.Forms.LinkLabel label_NUL;
        private System.Windows.Forms.LinkLabel label_0;
        private System.Windows.Forms.Label SYM_label2;
        private System.Windows.Forms.Label DEC_label2;
        private System.Windows.Forms.Label SYM_label1;
        private System.Windows.Forms.Label DEC_label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel21;
        private DotNetSkin.SkinControls.SkinButton cancelButton6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel22;
        private DotNetSkin.SkinControls.SkinButton updateBootFirmware;
        private System.Windows.Forms.Label comProtocolLabel;
        private System.Windows.Forms.ComboBox comProtocolComboBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel24;
        private System.Windows.Forms.Label msLabel;
        private System.Windows.Forms.NumericUpDown pulseNumericUpDown;
        private System.Windows.Forms.Label durationLabel;
        private System.Windows.Forms.ComboBox protocolComboBox;
        private System.Windows.Forms.Label protocolLabel;
        private System.Windows.Forms.GroupBox teachButtonGroupBox;
        private System.Windows.Forms.PictureBox teachImg;
        private System.Windows.Forms.Label teachWarning;
        private DotNetSkin.SkinControls.SkinRadioButton enableTeachRadioButton;
        private DotNetSkin.SkinControls.SkinRadioButton disableTeachRadioButton;
        private System.Windows.Forms.GroupBox resStringGroupBox;
        private System.Windows.Forms.CheckBox okResStringCheckBox;
        private System.Windows.Forms.CheckBox lenghtResStringCheckBox;

        /// <summary>
        /// Backing flags for the *_ENABLED properties; each setter stores its flag and then enables
        /// or disables the matching controls.
        /// </summary>
        private bool dhcpEnabled = true;
        /// <summary>
        /// Set only through DHCP_STATUS, which raises these two flags for status codes 2 and 3.
        /// </summary>
        private bool dhcpErrLabelVisible = false;
        private bool dhcpRescueLabelText = false;
        private bool memoryTabEnabled = true;
        private bool saveOnlyEnabled = false;
        private bool openOnlyEnabled = false;
        private bool networkTabEnabled = true;
        private bool fwTabEnabled = true;
        private bool generalTabEnabled = true;
        private bool deleteEnable = true;
        /// <summary>
        /// Starts false, and the protocol starts as OLD, which matches combo box index 0 set in the
        /// first constructor.
        /// </summary>
        private bool _inspSelProtEnabled = false;
        private Protocol _protocol = Protocol.OLD;
        private bool _fwUpdateEnable = false;
        private bool _fwAcceptVisibile = false;
        private bool _ASCIIonly = true;
        /// <summary>
        /// Cached network strings. The IP, Mask, S_IP and S_MASK getters overwrite them from the
        /// controls on every read, so a value stored by a setter is returned only until the next
        /// get.
        /// </summary>
        private string ip = "";
        private string sIp = "";
        private string mask = "";
        private string sMask = "";
        private string name = "";
        private string mac = "";
        /// <summary>
        /// Only the DHCP_STATUS setter changes this; the getter turns it into 1 or 0.
        /// </summary>
        private bool dhcpOn = false;
        /// <summary>
        /// Both row indexes start at -1, so before any row is chosen they compare equal in the
        /// ImagesToLoad setter and the image-count branch is taken.
        /// </summary>
        private int checkedRow = -1;
        /// <summary>
        /// Slot images taken from the project resources in every constructor.
        /// </summary>
        private System.Drawing.Image greenSlot = null;
        private System.Drawing.Image redSlot = null;
        private string inspectionName = "";
        private string curFwVersion = "";
        private string newFwVersion = "";
        private string firmwareFile = "";
        private string rescueFirmwareFile = "";
        private string bootFirmwareFile = "";
        /// <summary>
        /// Images requested for the selected slot; the ImagesToLoad getter returns it only while
        /// _loadIm is true and otherwise reports 0.
        /// </summary>
        private int _imagesToLoad = 0;
        private bool _loadIm = false;
        private int _selectedRow = -1;
        private bool _userInput = false;
        private bool _userCheck = false;
        private bool _canClose = true;
        private int _turboStatus = 2;
        private int _teachButtonStatus = 0;
        private bool _teachButtonEnabled = true;
        private bool _okResString = true;
        private bool _lenghtResString = true;
        private WorkRequested _work = WorkRequested.NONE;
        /// <summary>
        /// Hint texts for the two name length limits. The flag below also selects how
        /// DigitalIOPulse scales the pulse value.
        /// </summary>
        private string nameLong = "(20 characters at most)";
        private string nameShort = "(4 characters at most)";
        /// <summary>
        /// When true, DigitalIOPulse passes values through unchanged; when false, it scales them by
        /// 0.7.
        /// </summary>
        private bool _longName = false;
        /// <summary>
        /// Cleared by every DigitalIOPulse assignment, so a value pushed in by code is not counted
        /// as a change.
        /// </summary>
        private bool _ioPulseChanged = false;
        /// <summary>
        /// Default English texts; UpdateCulture may replace them when a culture is given.
        /// </summary>
        private string speedError = "Turbo mode not allowed!";
        private string speedLabel = "ATTENTION: chaging the Speed will require a Sensor's restart!";
        /// <summary>
        /// Texts for the two protocol combo boxes. Only the parameterless constructor loads them
        /// into the combo boxes.
        /// </summary>
        private string protocolComboBoxItem1 = "";
        private string protocolComboBoxItem2 = "";
        private string protocolComboBoxItem3 = "";
        private string protocolComboBoxItem4 = "";
        private string commComboBoxItem1 = "";
        private string commComboBoxItem2 = "";
        /// <summary>
        /// Designer container for components; null until something assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Parameterless constructor. It builds the controls, loads the slot images, refills both
        /// protocol combo boxes from the text fields and leaves the window hidden. No culture is
        /// applied, so culture stays null.
        /// </summary>
        public SensorSettingsWindow()
        {
            InitializeComponent();
            this.paramSelected = new SerialParam();

            greenSlot = PelraLor.Properties.Resources.bullet_square_green;
            redSlot = PelraLor.Properties.Resources.bullet_square_red;
            
            // Replaces the designer items so that the combo box holds exactly four entries.
            // INSPECTION_SELECTION_PROTOCOL needs four entries to select index 3.
            this.protocolComboBox.Items.Clear();
            this.protocolComboBox.Items.AddRange(new object[]{ this.protocolComboBoxItem1,
                                                                  this.protocolComboBoxItem2,
                                                                  this.protocolComboBoxItem3,
                                                                  this.protocolComboBoxItem4});
            // Starts on the first entry, which INSPECTION_SELECTION_PROTOCOL maps to Protocol.OLD,
            // the same as the _protocol default.
            this.protocolComboBox.SelectedIndex = 0;
            this.comProtocolComboBox.Items.Clear();
            this.comProtocolComboBox.Items.AddRange(new object[] { this.commComboBoxItem1,
                                                                    this.commComboBoxItem2 });
            // The window is built hidden; a caller has to show it.
            this.Visible = false;
        }

        /// <summary>
        /// Applies the culture right after the controls exist, because UpdateCulture works on those
        /// controls. Unlike the parameterless constructor, it keeps the combo box items that
        /// InitializeComponent set up.
        /// </summary>
        public SensorSettingsWindow(CultureInfo culture)
        {
            InitializeComponent();
            // A null culture skips localisation and leaves the culture field null.
            if (culture != null)
            {
                this.culture = culture;
                UpdateCulture();
            }
            this.paramSelected = new SerialParam();

            greenSlot = PelraLor.Properties.Resources.bullet_square_green;
            redSlot = PelraLor.Properties.Resources.bullet_square_red;

            this.Visible = false;
        }

        /// <summary>
        /// Sets the owner form before anything else. When oldVersion is true, it turns off the DHCP
        /// radio buttons and the memory tab. This constructor does not set Visible, unlike the
        /// other two.
        /// </summary>
        public SensorSettingsWindow(CultureInfo culture, bool oldVersion, Form form)
        {
            InitializeComponent();
            this.Owner = form;
            if (culture != null)
            {
                this.culture = culture;
                UpdateCulture();
            }
            this.paramSelected = new SerialParam();

            greenSlot = PelraLor.Properties.Resources.bullet_square_green;
            redSlot = PelraLor.Properties.Resources.bullet_square_red;
            
            // Going through the property setters, not the fields, also disables the controls.
            // MEMORY_TAB_ENABLED reaches the erase buttons here only because deleteEnable still
            // holds its default of true.
            if (oldVersion)
            {
                this.DHCP_ENABLED = false;
                this.MEMORY_TAB_ENABLED = false;
            }

        }

        /// <summary>
        /// Setting a culture re-runs UpdateCulture straight away, so labels follow the new culture
        /// even after construction. A null value is passed through without a check.
        /// </summary>
        public CultureInfo Culture
        {
            get { return this.culture; }
            set { this.culture = value; UpdateCulture(); }
        }

        public string IP
        {
            get
            {
                ip = Convert.ToString(sIp0.Value)
                    + "." + Convert.ToString(sIp1.Value)
                    + "." + Convert.ToString(sIp2.Value)
                    + "." + Convert.ToString(sIp3.Value);
                return ip;
            }
            set
            {
                // The setter only stores the string and calls UpdateNetworkSettings with code 0;
                // the other network setters use codes 1 to 6.
                this.ip = value;
                this.UpdateNetworkSettings(0);
            }
        }

        /// <summary>
        /// Reads the four sMask controls in the same way as IP reads the sIp controls, and the
        /// setter passes code 1.
        /// </summary>
        public string Mask
        {
            get
            {
                mask = Convert.ToString(sMask0.Value)
                    + "." + Convert.ToString(sMask1.Value)
                    + "." + Convert.ToString(sMask2.Value)
                    + "." + Convert.ToString(sMask3.Value);
                return mask;
            }
            set
            {
                this.mask = value;
                this.UpdateNetworkSettings(1);
            }
        }

        /// <summary>
        /// Reading returns the current text of nameTextBox and caches it; the setter stores the
        /// value and passes code 2.
        /// </summary>
        public string SYMENIAName
        {
            get
            {
                name = nameTextBox.Text;
                return name;
            }
            set
            {
                this.name = value;
                this.UpdateNetworkSettings(2);
            }
        }

        /// <summary>
        /// Unlike the other network properties, the getter returns the stored field directly, since
        /// there is no editable MAC control to read back.
        /// </summary>
        public string MAC
        {
            get { return mac; }
            set
            {
                this.mac = value;
                this.UpdateNetworkSettings(3);
            }
        }
        /// <summary>
        /// The setter accepts codes 0 to 3 and the getter collapses them to 1 or 0. For example,
        /// setting 3 turns on DHCP and both extra flags, and a later read returns 1.
        /// </summary>
        public int DHCP_STATUS
        {
            get
            {
                if (dhcpOn) return 1;
                else return 0;
            }
            set
            {
                // A value outside 0 to 3 matches no case and leaves all three flags as they were,
                // but still reaches the UpdateNetworkSettings call.
                switch (value)
                {
                    case 0: this.dhcpOn = false; this.dhcpErrLabelVisible = false; this.dhcpRescueLabelText = false;
                        break;
                    case 1: this.dhcpOn = true; this.dhcpErrLabelVisible = false; this.dhcpRescueLabelText = false; 
                        break;
                    case 2: this.dhcpOn = true; this.dhcpErrLabelVisible = true; this.dhcpRescueLabelText = false;
                        break;
                    case 3: this.dhcpOn = true; this.dhcpErrLabelVisible = true; this.dhcpRescueLabelText = true; 
                        break;
                }
                // Called once after the flags are set, whichever case ran, with code 4.
                this.UpdateNetworkSettings(4);
            }
        }
        /// <summary>
        /// Builds its value from the same sIp controls as IP, so both getters return the same
        /// string; the setter passes code 5.
        /// </summary>
        public string S_IP
        {
            get
            {
                sIp = Convert.ToString(sIp0.Value)
                    + "." + Convert.ToString(sIp1.Value)
                    + "." + Convert.ToString(sIp2.Value)
                    + "." + Convert.ToString(sIp3.Value);
                return sIp;
            }
            set
            {
                this.sIp = value;
                this.UpdateNetworkSettings(5);
            }
        }
        /// <summary>
        /// Builds its value from the same sMask controls as Mask; the setter passes code 6.
        /// </summary>
        public string S_MASK
        {
            get
            {
                sMask = Convert.ToString(sMask0.Value)
                    + "." + Convert.ToString(sMask1.Value)
                    + "." + Convert.ToString(sMask2.Value)
                    + "." + Convert.ToString(sMask3.Value);
                return sMask;
            }
            set
            {
                this.sMask = value;
                this.UpdateNetworkSettings(6);
            }
        }
        /// <summary>
        /// Turns both DHCP radio buttons on or off together with the flag.
        /// </summary>
        public bool DHCP_ENABLED
        {
            get { return dhcpEnabled; }
            set
            {
                this.dhcpEnabled = value;
                this.skinRadioButton1.Enabled = dhcpEnabled;
                this.skinRadioButton2.Enabled = dhcpEnabled;
            }
        }
        /// <summary>
        /// The erase buttons follow this flag only while deleteEnable is true. Once DELETE_ENABLED
        /// has been set to false, changing this flag leaves them disabled.
        /// </summary>
        public bool MEMORY_TAB_ENABLED
        {
            get { return memoryTabEnabled; }
            set {
                this.memoryTabEnabled = value;
                if (this.deleteEnable == true)
                {
                    this.eraseAllButton.Enabled = memoryTabEnabled;
                    this.eraseSelectedButton.Enabled = memoryTabEnabled;
                }
            }
        }

        /// <summary>
        /// Drives the two erase buttons directly without checking memoryTabEnabled, so setting it
        /// true re-enables them even while the memory tab flag is false.
        /// </summary>
        public bool DELETE_ENABLED
        {
            get { return deleteEnable; }
            set
            {
                deleteEnable = value;
                this.eraseAllButton.Enabled = deleteEnable;
                this.eraseSelectedButton.Enabled = deleteEnable;
            }
        }

        /// <summary>
        /// Turns on a mode where only saving with a typed inspection name is possible. It goes
        /// through the other tab setters, so their flags and controls change as well.
        /// </summary>
        public bool SAVE_ONLY_ENABLED
        {
            get { return saveOnlyEnabled; }
            set {
                this.saveOnlyEnabled = value;
                this.saveButton.Enabled = value;
                this.inspNameTextBox.Enabled = value;
                // Enabling the mode turns off every other tab and the open, change and
                // image-choice controls, then switches to the tab page at index 1.
                if (saveOnlyEnabled)
                {
                    this.MEMORY_TAB_ENABLED = false;
                    this.NETWORK_TAB_ENABLED = false;
                    this.FW_TAB_ENABLED = false;
                    this.GENERAL_TAB_ENABLED = false;
                    this.changeInspectionButton.Enabled = false;
                    this.openButton.Enabled = false;
                    this.noImgRadioButton.Enabled = false;
                    this.noLoadImgRadioButton.Enabled = false;
                    this.loadImgRadioButton.Enabled = false;
                    // Index 1 of the gradient tab control is the page shown for the save and open
                    // modes.
                    this.gradientTab1.SelectedIndex = 1;
                }
                else
                {
                    // Leaving the mode clears the typed name and turns the tabs and the open and
                    // change buttons back on. The three image radio buttons are left as they are.
                    this.inspNameTextBox.Text = "";
                    this.MEMORY_TAB_ENABLED = true;
                    this.changeInspectionButton.Enabled = true;
                    this.openButton.Enabled = true;
                    this.NETWORK_TAB_ENABLED = true;
                    this.FW_TAB_ENABLED = true;
                    this.GENERAL_TAB_ENABLED = true;
                }
            }
        }

        /// <summary>
        /// Works like SAVE_ONLY_ENABLED but does not touch the save button, the name box or the
        /// image radio buttons. Setting it false turns on every tab regardless of any earlier
        /// SAVE_ONLY_ENABLED state.
        /// </summary>
        public bool OPEN_ONLY_ENABLED
        {
            get { return openOnlyEnabled; }
            set {
                this.openOnlyEnabled = value;
                if (openOnlyEnabled)
                {
                    this.MEMORY_TAB_ENABLED = false;
                    this.changeInspectionButton.Enabled = false;
                    this.NETWORK_TAB_ENABLED = false;
                    this.FW_TAB_ENABLED = false;
                    this.GENERAL_TAB_ENABLED = false;
                    this.gradientTab1.SelectedIndex = 1;
                }
                else
                {
                    this.MEMORY_TAB_ENABLED = true;
                    this.changeInspectionButton.Enabled = true;
                    this.NETWORK_TAB_ENABLED = true;
                    this.FW_TAB_ENABLED = true;
                    this.GENERAL_TAB_ENABLED = true;
                }
            }
        }


        /// <summary>
        /// Enables the container holding the network fields and the button that applies network
        /// changes.
        /// </summary>
        public bool NETWORK_TAB_ENABLED
        {
            get { return networkTabEnabled; }
            set {
                this.networkTabEnabled = value;
                this.tableLayoutPanel16.Enabled = value;
                this.networkChangesButton.Enabled = value;
            }
        }

        /// <summary>
        /// Only the firmware file chooser follows this flag; the update buttons on that tab are not
        /// changed here.
        /// </summary>
        public bool FW_TAB_ENABLED
        {
            get { return fwTabEnabled; }
            set
            {
                this.fwTabEnabled = value;
                this.chooseFileButton.Enabled = value;
            }
        }

        /// <summary>
        /// Enabling or disabling panel2 applies to every control inside it at once.
        /// </summary>
        public bool GENERAL_TAB_ENABLED
        {
            get { return generalTabEnabled; }
            set
            {
                this.generalTabEnabled = value;
                this.panel2.Enabled = value;
            }
        }

        /// <summary>
        /// Writes the version into the read-only display box as well as the field; the getter
        /// returns the field.
        /// </summary>
        public string CURRENT_FW
        {
            get { return curFwVersion; }
            set { this.curFwVersion = value; this.curFWTextBox.Text = curFwVersion; }
        }

        public string NEW_FW
        {
            get { return newFwVersion; }
            set { this.newFwVersion = value; this.newFWTextBox.Text = newFwVersion; }
        }

        /// <summary>
        /// Plain store for the firmware folder path, with no check on the value.
        /// </summary>
        public string FW_DIR
        {
            get
            {
                return _firmwareDir;
            }
            set
            {
                _firmwareDir = value;
            }
        }

        /// <summary>
        /// The setter stores the count and shows the image state through SetButtonImagesChecked. It
        /// shows IMG only when the checked row is the selected row and the count is non-zero; in
        /// every other case it shows NONE.
        /// </summary>
        public int ImagesToLoad
        {
            set
            {
                _imagesToLoad = value;
                // For example, with checkedRow 2 and _selectedRow 2, a count of 5 shows IMG and a
                // count of 0 shows NONE; with checkedRow 1 and _selectedRow 2, any count shows
                // NONE.
                if (checkedRow == _selectedRow)
                {
                    if (_imagesToLoad != 0) SetButtonImagesChecked((int)ImgCodes.IMG);
                    else SetButtonImagesChecked((int)ImgCodes.NONE);
                }
                else SetButtonImagesChecked((int)ImgCodes.NONE);
            }
            get
            {
                // Returns 0 while _loadIm is false, even if a count was stored.
                if (!_loadIm) return 0;
                else return _imagesToLoad;
            }
        }

        /// <summary>
        /// Reads and writes only the enabled state of the pulse control, not its value; the value
        /// goes through DigitalIOPulse.
        /// </summary>
        public bool DIGITAL_IO_PULSE_ENABLED
        {
            set { this.pulseNumericUpDown.Enabled = value; }
            get { return this.pulseNumericUpDown.Enabled; }
        }

        /// <summary>
        /// Disabling forces the protocol back to OLD and locks the combo box on its first entry.
        /// Enabling only unlocks the combo box and keeps the current protocol.
        /// </summary>
        public bool INSP_SEL_PROT_ENABLED
        {
            set
            {
                this._inspSelProtEnabled = value;
                if(!_inspSelProtEnabled)
                {
                    // The protocol setter already selects index 0 for OLD, so the next line only
                    // repeats that selection.
                    this.INSPECTION_SELECTION_PROTOCOL = Protocol.OLD;
                    this.protocolComboBox.SelectedIndex = 0;
                    this.protocolComboBox.Enabled = false;
                }
                else
                {
                    this.protocolComboBox.Enabled = true;
                }
            }
            get { return this._inspSelProtEnabled; }
        }

        public Protocol INSPECTION_SELECTION_PROTOCOL
        {
            set 
            {
                _protocol = value;
                // Maps each protocol to a fixed combo box position: 0 for OLD, 1 for NEW, 2 for
                // NEWANDTEACHIN and 3 for ONLYTEACHIN. An unknown value shows index 0,
                // but _protocol still keeps that unknown value, so the getter returns it.
                // Selecting index 3 needs four items in the combo box.
                switch ((int)_protocol)
                {
                    case ((int)Protocol.OLD): this.protocolComboBox.SelectedIndex = 0; break;
                    case ((int)Protocol.NEW): this.protocolComboBox.SelectedIndex = 1; break;
                    case ((int)Protocol.NEWANDTEACHIN): this.protocolComboBox.SelectedIndex = 2; break;
                    case ((int)Protocol.ONLYTEACHIN): this.protocolComboBox.SelectedIndex = 3; break;
                    default: this.protocolComboBox.SelectedIndex = 0; break;
                }
            }
            get { return this._protocol; }
        }

        /// <summary>
        /// The setter clamps the value into the control's range. In short-name mode the control
        /// shows value divided by 0.7, and the getter multiplies by 0.7 again, so a round trip
        /// returns the same or a nearby number.
        /// </summary>
        public int DigitalIOPulse
        {
            set
            {
                // In long-name mode the value is copied to the control as is, only clamped to the
                // Minimum to Maximum range.
                if (_longName)
                {
                    if (value < pulseNumericUpDown.Minimum)
                        this.pulseNumericUpDown.Value = this.pulseNumericUpDown.Minimum;
                    else if (value > pulseNumericUpDown.Maximum)
                        this.pulseNumericUpDown.Value = this.pulseNumericUpDown.Maximum;
                    else this.pulseNumericUpDown.Value = value;
                }
                else
                {
                    // Convert.ToInt32 rounds the float quotient to the nearest integer. For
                    // example, 10 / 0.7 is about 14.29 and becomes 14, which is then clamped to
                    // the control's range.
                    int controlValue = Convert.ToInt32(value / 0.7f);
                    if (controlValue < Convert.ToInt32(pulseNumericUpDown.Minimum))
                        controlValue = Convert.ToInt32(pulseNumericUpDown.Minimum);
                    else if (controlValue > Convert.ToInt32(pulseNumericUpDown.Maximum))
                        controlValue = Convert.ToInt32(pulseNumericUpDown.Maximum);
                    this.pulseNumericUpDown.Value = Convert.ToDecimal(controlValue);

                }

                // Resets the change flag after every programmatic assignment.
                _ioPulseChanged = false;
            }
            get
            {
                if(_longName)
                    return Convert.ToInt32(this.pulseNumericUpDown.Value);
                else
                {
                    // Reverses the scaling: 14 * 0.7 = 9.8, which rounds to 10, so the example
                    // value 10 comes back unchanged.
                    return Convert.ToInt32(Math.Round(Convert.ToDouble(pulseNumericUpDown.Value) * 0.7f));
                }
            }
        }

        /// <summary>
        /// Stores the raw code and checks exactly one of the two radio buttons. The getter returns
        /// the stored code, not the radio button state.
        /// </summary>
        public int TEACH_BTN_STATUS
        {
            set
            {
                this._teachButtonStatus = value;

                switch (this._teachButtonStatus)
                {
                    case ((int)TeachBtnCodes.ENABLE):
                        {
                            this.disableTeachRadioButton.Checked = false;
                            this.enableTeachRadioButton.Checked = true;
                            break;
                        }
                    // DISABLE and any unknown code both check the disable button. An unknown code
                    // is still kept in _teachButtonStatus and returned by the getter.
                    case ((int)TeachBtnCodes.DISABLE):
                    default:
                        {
                            this.disableTeachRadioButton.Checked = true;
                            this.enableTeachRadioButton.Checked = false;
                            break;
                        }
                }
            }
            get { return this._teachButtonStatus; }
        }

        /// <summary>
        /// Enables or disables both teach radio buttons together, and shows the warning text and
        /// image exactly while they are disabled.
        /// </summary>
        public bool TEACH_BTN_ENABLED
        {
            set 
            {
                this._teachButtonEnabled = value;
                this.disableTeachRadioButton.Enabled = value;
                this.enableTeachRadioButton.Enabled = value;
                if (!this._teachButtonEnabled)
                {
                    this.teachWarning.Visible = true;
                    this.teachImg.Visible = true;
                }
                else
                {
                    this.teachWarning.Visible = false;
                    this.teachImg.Visible = false;
                }
            }
            get { return this._teachButtonEnabled; }
        }

        /// <summary>
        /// Sets the field and the check box together. The getter returns the field, not the check
        /// box's current state.
        /// </summary>
        public bool OK_RES_STRING
        {
            set 
            {
                this._okResString = value;  
                this.okResStringCheckBox.Checked = value;
            }
            get { return this._okResString; }
        }
        /// <summary>
        /// Same pattern as OK_RES_STRING, for the length check box.
        /// </summary>
        public bool LENGHT_RES_STRING
        {
            set 
            {
                this._lenghtResString = value;
                this.lenghtResStringCheckBox.Checked = value;
            }
            get { return this._lenghtResString; }
        }

    }

    
}
