/*
 * Runs the second step of a configuration wizard as a user control. The step offers a tool combo
 * box (imageComboBox2) and a locator combo box (imageComboBox3), and reports the user's picks
 * through StepEvent. The constructor builds shared ImageComboBoxItem instances and groups them
 * into fixed arrays. ModelType, MenuType and the Update/Reset methods choose which arrays fill
 * each box. SetToolComboBoxIndex and SetLocatorComboBoxIndex map a ToolType to a position in the
 * loaded array, and the _updating flags keep those program-driven selections from being reported
 * back as user picks. Mouse presses on the step's numbered tile select it, and the StepSelected
 * and StepEnabled properties drive its background image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using WPFResourceLibrary.Shared;

namespace CustomSteps
{
    public partial class ConfigurationStep2 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Locator items for the BASIC model. Every locator array in this class ends with
        /// imageComboBoxItem21 (text "NONE"), so Length - 1 always addresses that item.
        /// </summary>
        private ImageComboBox.ImageComboBoxItem[] locatorItemCollectionBasic;
        /// <summary>
        /// Tool items for the BASIC model, and also the list the constructor first loads into
        /// imageComboBox2.
        /// </summary>
        private ImageComboBox.ImageComboBoxItem[] toolItemCollectionBasic;

        /// <summary>
        /// ADVANCED locators; this array adds imageComboBoxItem18 ahead of the final NONE item, so
        /// it has four entries instead of three.
        /// </summary>
        private ImageComboBox.ImageComboBoxItem[] locatorItemCollectionAdv;
        private ImageComboBox.ImageComboBoxItem[] toolItemCollectionAdv;


        /// <summary>
        /// ID locators; the ID model uses this array whatever the menu type is.
        /// </summary>
        private ImageComboBox.ImageComboBoxItem[] locatorItemCollectionId;
        private ImageComboBox.ImageComboBoxItem[] toolItemCollectionId;

        /// <summary>
        /// ID tool list for MENU_CPU400_4: the three items of toolItemCollectionId plus
        /// imageComboBoxItem32 at index 3, which is the index SetToolComboBoxIndex gives
        /// ToolType.GMC for ID on that menu.
        /// </summary>
        private ImageComboBox.ImageComboBoxItem[] toolItemCollectionId_15;


        /// <summary>
        /// SVS1 arrays. The tool array leaves out imageComboBoxItem3, so the SVS1 indexes in
        /// SetToolComboBoxIndex are one lower than the BASIC ones after position 1.
        /// </summary>
        private ImageComboBox.ImageComboBoxItem[] locatorItemCollectionSVS1;
        private ImageComboBox.ImageComboBoxItem[] toolItemCollectionSVS1;

        /// <summary>
        /// DMX arrays; the tool array holds the single item imageComboBoxItem22, so index 0 is the
        /// only valid tool selection.
        /// </summary>
        private ImageComboBox.ImageComboBoxItem[] locatorItemCollectionDmx;
        private ImageComboBox.ImageComboBoxItem[] toolItemCollectionDmx;

        /// <summary>
        /// PROFESSIONAL arrays. The _15 variants are chosen only for MENU_CPU400_4, and each
        /// inserts one extra item just before its last entry.
        /// </summary>
        private ImageComboBox.ImageComboBoxItem[] locatorItemCollectionPro;
        private ImageComboBox.ImageComboBoxItem[] locatorItemCollectionPro_15;
        private ImageComboBox.ImageComboBoxItem[] toolItemCollectionPro;
        private ImageComboBox.ImageComboBoxItem[] toolItemCollectionPro_15;

        /// <summary>
        /// Looks up the localized labels, item texts and the step-event payload strings.
        /// UpdateCulture recreates it with the same base name.
        /// </summary>
        private ResourceManager rm;
        /// <summary>
        /// True while this step is the selected one. MouseUp and StepSelected set it, and
        /// StepEnabled and the mouse handlers read it to choose the background image.
        /// </summary>
        private bool _selected = false;
        /// <summary>
        /// Set by MouseDown for a press outside the tile's slanted edges, so the matching MouseUp
        /// is ignored.
        /// </summary>
        private bool _pressRejected = false;
        /// <summary>
        /// When false, the mouse handlers return at once and StepSelected refuses to change.
        /// </summary>
        private bool _enabled = true;
        /// <summary>
        /// Starts at BASIC, which matches the lists the constructor loads before any ModelType
        /// assignment.
        /// </summary>
        private int _modelType = (int)VisionProToolsMainForm.ModelType.BASIC;
        /// <summary>
        /// Kept apart from _enabled; StepEnabled combines the two to decide whether customButton4
        /// is enabled.
        /// </summary>
        private bool _outputButtonEnabled = false;
        /// <summary>
        /// Read, never acted on, by the list-building switches; changing it alone does not reload
        /// either combo box.
        /// </summary>
        private int _menuType = (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400_4;

        /// <summary>
        /// The constructor replaces this current-culture default with "en" before any lookup is
        /// made.
        /// </summary>
        private CultureInfo culture = CultureInfo.CurrentCulture;

        /// <summary>
        /// One-shot suppression flags. SetToolComboBoxIndex and SetLocatorComboBoxIndex set them
        /// just before changing a selection, and the matching SelectedIndexChanged handler clears
        /// them on its next call instead of raising a step event.
        /// </summary>
        private bool _updatingToolSelection = false;
        private bool _updatingLocatorSelection = false;
        private bool _updatingTriggerSelection = false;

        /// <summary>
        /// Signature of StepEvent; the StepEventArgs carry a step id, an event code and an optional
        /// string.
        /// </summary>
        public delegate void StepEventHandler(object sender, StepEventArgs se);

        /// <summary>
        /// The designer wires both SelectedIndexChanged handlers inside InitializeComponent, so
        /// those handlers are already live when the constructor later fills and selects items. No
        /// StepEvent subscriber can exist yet, so any event raised here goes nowhere.
        /// </summary>
        public ConfigurationStep2()
        {
            InitializeComponent();

            // Base name of the embedded resources; every later GetString call, including those
            // building event payloads, goes through this manager.
            rm = new ResourceManager("CustomSteps.Labels.ConfigurationStep2.culture", this.GetType().Assembly);
            // Fixes the lookup culture to English until a caller assigns Culture, whatever the
            // thread's current culture is.
            culture = new CultureInfo("en");

            /**** TOOLS ****/

            imageComboBoxItem1 = new ImageComboBox.ImageComboBoxItem();
            // Each item is one object shared by several arrays below. Changing an item's Text (as
            // UpdateCulture does) therefore changes it in every list that contains it.
            imageComboBoxItem2 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem3 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem4 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem5 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem6 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem7 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem8 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem22 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem23 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem24 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem28 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem30 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem31 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem32 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem33 = new ImageComboBox.ImageComboBoxItem();
            
            imageComboBoxItem9 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem10 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem20 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem13 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem14 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem15 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem16 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem17 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem19 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem25 = new ImageComboBox.ImageComboBoxItem();


            // 
            // imageComboBoxItem1
            // 
            this.imageComboBoxItem1.Font = null;
            // Image and ImageIndex both name a position in imageList1, whose keys the designer
            // sets; position 0 is "brightness_16x16.png". Keep the two values equal when changing
            // an icon.
            this.imageComboBoxItem1.Image = "0";
            this.imageComboBoxItem1.ImageIndex = 0;
            this.imageComboBoxItem1.IndentLevel = 0;
            this.imageComboBoxItem1.Item = null;
            this.imageComboBoxItem1.Text = "Brightness";
            // 
            // imageComboBoxItem2
            // 
            this.imageComboBoxItem2.Font = null;
            this.imageComboBoxItem2.Image = "1";
            this.imageComboBoxItem2.ImageIndex = 1;
            this.imageComboBoxItem2.IndentLevel = 0;
            this.imageComboBoxItem2.Item = null;
            this.imageComboBoxItem2.Text = "Contrast";
            // 
            // imageComboBoxItem3
            // 
            this.imageComboBoxItem3.Font = null;
            this.imageComboBoxItem3.Image = "2";
            this.imageComboBoxItem3.ImageIndex = 2;
            this.imageComboBoxItem3.IndentLevel = 0;
            this.imageComboBoxItem3.Item = null;
            this.imageComboBoxItem3.Text = "Contour Match";
            // 
            // imageComboBoxItem4
            // 
            this.imageComboBoxItem4.Font = null;
            this.imageComboBoxItem4.Image = "3";
            this.imageComboBoxItem4.ImageIndex = 3;
            this.imageComboBoxItem4.IndentLevel = 0;
            this.imageComboBoxItem4.Item = null;
            this.imageComboBoxItem4.Text = "Edge Count";
            // 
            // imageComboBoxItem5
            // 
            this.imageComboBoxItem5.Font = null;
            this.imageComboBoxItem5.Image = "4";
            this.imageComboBoxItem5.ImageIndex = 4;
            this.imageComboBoxItem5.IndentLevel = 0;
            this.imageComboBoxItem5.Item = null;
            this.imageComboBoxItem5.Text = "Width";
            // 
            // imageComboBoxItem6
            // 
            this.imageComboBoxItem6.Font = null;
            // Pattern Match uses imageList1 position 6 and Position (item7) uses position 5,
            // following the key order in the designer, not the order the items are built in.
            this.imageComboBoxItem6.Image = "6";
            this.imageComboBoxItem6.ImageIndex = 6;
            this.imageComboBoxItem6.IndentLevel = 0;
            this.imageComboBoxItem6.Item = null;
            this.imageComboBoxItem6.Text = "Pattern Match";
            // 
            // imageComboBoxItem7
            // 
            this.imageComboBoxItem7.Font = null;
            this.imageComboBoxItem7.Image = "5";
            this.imageComboBoxItem7.ImageIndex = 5;
            this.imageComboBoxItem7.IndentLevel = 0;
            this.imageComboBoxItem7.Item = null;
            this.imageComboBoxItem7.Text = "Position";
            // 
            // imageComboBoxItem8
            // 
            this.imageComboBoxItem8.Font = null;
            this.imageComboBoxItem8.Image = "7";
            this.imageComboBoxItem8.ImageIndex = 7;
            this.imageComboBoxItem8.IndentLevel = 0;
            this.imageComboBoxItem8.Item = null;
            this.imageComboBoxItem8.Text = "OCV";
            // 
            // imageComboBoxItem19
            // 
            this.imageComboBoxItem19.Font = null;
            // Several items share one icon: position 10 serves items 18, 19, 25 and 27, and
            // positions 8, 9 and 16 are each used by a tool item and a locator item.
            this.imageComboBoxItem19.Image = "10";
            this.imageComboBoxItem19.ImageIndex = 10;
            this.imageComboBoxItem19.IndentLevel = 0;
            this.imageComboBoxItem19.Item = null;
            this.imageComboBoxItem19.Text = "Gmc Pattern Match";
            // 
            // imageComboBoxItem22
            // 
            this.imageComboBoxItem22.Font = null;
            this.imageComboBoxItem22.Image = "9";
            this.imageComboBoxItem22.ImageIndex = 9;
            this.imageComboBoxItem22.IndentLevel = 0;
            this.imageComboBoxItem22.Item = null;
            this.imageComboBoxItem22.Text = "MatrixReader";
            // 
            // imageComboBoxItem23
            // 
            this.imageComboBoxItem23.Font = null;
            this.imageComboBoxItem23.Image = "8";
            this.imageComboBoxItem23.ImageIndex = 8;
            this.imageComboBoxItem23.IndentLevel = 0;
            this.imageComboBoxItem23.Item = null;
            this.imageComboBoxItem23.Text = "BarcodeReader";
            // 
            // imageComboBoxItem24
            // 
            this.imageComboBoxItem24.Font = null;
            this.imageComboBoxItem24.Image = "15";
            this.imageComboBoxItem24.ImageIndex = 15;
            this.imageComboBoxItem24.IndentLevel = 0;
            this.imageComboBoxItem24.Item = null;
            this.imageComboBoxItem24.Text = "Adv Contour Match";
            // 
            // imageComboBoxItem25
            // 
            this.imageComboBoxItem25.Font = null;
            this.imageComboBoxItem25.Image = "10";
            this.imageComboBoxItem25.ImageIndex = 10;
            this.imageComboBoxItem25.IndentLevel = 0;
            this.imageComboBoxItem25.Item = null;
            this.imageComboBoxItem25.Text = "Template Match";
            // 
            // imageComboBoxItem28
            // 
            this.imageComboBoxItem28.Font = null;
            this.imageComboBoxItem28.Image = "13";
            this.imageComboBoxItem28.ImageIndex = 13;
            this.imageComboBoxItem28.IndentLevel = 0;
            this.imageComboBoxItem28.Item = null;
            this.imageComboBoxItem28.Text = "Adv Contour Counter";
            // 
            // imageComboBoxItem30
            // 
            this.imageComboBoxItem30.Font = null;
            this.imageComboBoxItem30.Image = "9";
            this.imageComboBoxItem30.ImageIndex = 9;
            this.imageComboBoxItem30.IndentLevel = 0;
            this.imageComboBoxItem30.Item = null;
            this.imageComboBoxItem30.Text = "Matrix";
            // 
            // imageComboBoxItem31
            // 
            this.imageComboBoxItem31.Font = null;
            this.imageComboBoxItem31.Image = "8";
            this.imageComboBoxItem31.ImageIndex = 8;
            this.imageComboBoxItem31.IndentLevel = 0;
            this.imageComboBoxItem31.Item = null;
            this.imageComboBoxItem31.Text = "Barcode";

            // 
            // imageComboBoxItem32
            // 
            this.imageComboBoxItem32.Font = null;
            this.imageComboBoxItem32.Image = "16";
            this.imageComboBoxItem32.ImageIndex = 16;
            this.imageComboBoxItem32.IndentLevel = 0;
            this.imageComboBoxItem32.Item = null;            
            this.imageComboBoxItem32.Text = "QRCodeReader";
            // 
            // imageComboBoxItem33
            // 
            this.imageComboBoxItem33.Font = null;
            this.imageComboBoxItem33.Image = "16";
            this.imageComboBoxItem33.ImageIndex = 16;
            this.imageComboBoxItem33.IndentLevel = 0;
            this.imageComboBoxItem33.Item = null;
            this.imageComboBoxItem33.Text = "QRCode";

            /**** tools collections ****/

            toolItemCollectionBasic = new ImageComboBox.ImageComboBoxItem[] {
                imageComboBoxItem1, imageComboBoxItem2
                ,imageComboBoxItem3
                ,imageComboBoxItem4, imageComboBoxItem5
                ,imageComboBoxItem6,imageComboBoxItem7
                };

            // Holds the same seven items in the same order as the BASIC list, so every BASIC and
            // ADVANCED tool index in SetToolComboBoxIndex is identical.
            toolItemCollectionAdv = new ImageComboBox.ImageComboBoxItem[] {
                imageComboBoxItem1, imageComboBoxItem2
                ,imageComboBoxItem3
                ,imageComboBoxItem4, imageComboBoxItem5
                ,imageComboBoxItem6,imageComboBoxItem7
                };

            // ID tools: index 0 is imageComboBoxItem8, 1 is imageComboBoxItem22, 2 is
            // imageComboBoxItem23; these positions are what SetToolComboBoxIndex returns for
            // ContourMatch, Match and OCV under ID.
            toolItemCollectionId = new ImageComboBox.ImageComboBoxItem[] { imageComboBoxItem8, imageComboBoxItem22, imageComboBoxItem23 };

            // Because imageComboBoxItem32 is appended at the end, indexes 0 to 2 mean the same
            // here as in toolItemCollectionId.
            toolItemCollectionId_15 = new ImageComboBox.ImageComboBoxItem[] { imageComboBoxItem8, imageComboBoxItem22, imageComboBoxItem23, imageComboBoxItem32 };            

            // Without imageComboBoxItem3 the positions run Brightness 0, Contrast 1, then item4 at
            // 2, item5 at 3, item6 at 4 and item7 at 5.
            toolItemCollectionSVS1 = new ImageComboBox.ImageComboBoxItem[] {
                imageComboBoxItem1, imageComboBoxItem2, imageComboBoxItem4, imageComboBoxItem5, imageComboBoxItem6, imageComboBoxItem7 };

            // With one entry, any non-negative index other than 0 would be out of range for the
            // DMX tool box.
            toolItemCollectionDmx = new ImageComboBox.ImageComboBoxItem[] { imageComboBoxItem22 };


            // toolItemCollectionPro_15 is this list with imageComboBoxItem32 inserted before
            // imageComboBoxItem8, so the last entry moves from index 10 to 11.
            // SetToolComboBoxIndex picks the index of the list the menu type loads.
            toolItemCollectionPro = new ImageComboBox.ImageComboBoxItem[] { 
                imageComboBoxItem1
                ,imageComboBoxItem2
                ,imageComboBoxItem7
                ,imageComboBoxItem5
                ,imageComboBoxItem4
                ,imageComboBoxItem6
                ,imageComboBoxItem28
                ,imageComboBoxItem24
                ,imageComboBoxItem23
                ,imageComboBoxItem22
                ,imageComboBoxItem8  };



            // Index 10 here is imageComboBoxItem32 and index 11 is imageComboBoxItem8.
            // SetToolComboBoxIndex uses 10 for GMC and 11 for ContourMatch only when this list is
            // loaded.
            toolItemCollectionPro_15 = new ImageComboBox.ImageComboBoxItem[] { 
                imageComboBoxItem1
                ,imageComboBoxItem2
                ,imageComboBoxItem7
                ,imageComboBoxItem5
                ,imageComboBoxItem4
                ,imageComboBoxItem6
                ,imageComboBoxItem28
                ,imageComboBoxItem24
                ,imageComboBoxItem23
                ,imageComboBoxItem22
                ,imageComboBoxItem32
                ,imageComboBoxItem8  };


            // Loads the BASIC tools with no selection; only the locator box gets an initial
            // selection.
            imageComboBox2.Items.AddRange(toolItemCollectionBasic);

            // 
            // imageComboBoxItem9
            // 
            this.imageComboBoxItem9.Font = null;
            // These three items use ImageIndex -1, which is outside imageList1's positions 0 to
            // 16, unlike every item placed in the tool and locator arrays.
            this.imageComboBoxItem9.Image = "(none)";
            this.imageComboBoxItem9.ImageIndex = -1;
            this.imageComboBoxItem9.IndentLevel = 0;
            this.imageComboBoxItem9.Item = null;
            this.imageComboBoxItem9.Text = "Hardware Rising";
            // 
            // imageComboBoxItem10
            // 
            this.imageComboBoxItem10.Font = null;
            this.imageComboBoxItem10.Image = "(none)";
            this.imageComboBoxItem10.ImageIndex = -1;
            this.imageComboBoxItem10.IndentLevel = 0;
            this.imageComboBoxItem10.Item = null;
            this.imageComboBoxItem10.Text = "Continuous";
            // 
            // imageComboBoxItem20
            // 
            this.imageComboBoxItem20.Font = null;
            this.imageComboBoxItem20.Image = "(none)";
            this.imageComboBoxItem20.ImageIndex = -1;
            this.imageComboBoxItem20.IndentLevel = 0;
            this.imageComboBoxItem20.Item = null;
            this.imageComboBoxItem20.Text = "Hardware Falling";


            /**** LOCATORS ****/

            imageComboBoxItem11 = new ImageComboBox.ImageComboBoxItem();
            // Locator items. Item11 and item12 repeat the texts and icons of tool items 7 and 6
            // but are separate objects, so their texts can be localized with different resource
            // keys.
            imageComboBoxItem12 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem18 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem21 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem26 = new ImageComboBox.ImageComboBoxItem();
            imageComboBoxItem27 = new ImageComboBox.ImageComboBoxItem();
            // 
            // imageComboBoxItem11
            // 
            this.imageComboBoxItem11.Font = null;
            this.imageComboBoxItem11.Image = "5";
            this.imageComboBoxItem11.ImageIndex = 5;
            this.imageComboBoxItem11.IndentLevel = 0;
            this.imageComboBoxItem11.Item = null;
            this.imageComboBoxItem11.Text = "Position";
            // 
            // imageComboBoxItem12
            // 
            this.imageComboBoxItem12.Font = null;
            this.imageComboBoxItem12.Image = "6";
            this.imageComboBoxItem12.ImageIndex = 6;
            this.imageComboBoxItem12.IndentLevel = 0;
            this.imageComboBoxItem12.Item = null;
            this.imageComboBoxItem12.Text = "Pattern Match";
            // 
            // imageComboBoxItem18
            // 
            this.imageComboBoxItem18.Font = null;
            this.imageComboBoxItem18.Image = "10";
            this.imageComboBoxItem18.ImageIndex = 10;
            this.imageComboBoxItem18.IndentLevel = 0;
            this.imageComboBoxItem18.Item = null;
            this.imageComboBoxItem18.Text = "Gmc Pattern Match";
            // 
            // imageComboBoxItem21
            // 
            this.imageComboBoxItem21.Font = null;
            this.imageComboBoxItem21.Image = "(none)";
            this.imageComboBoxItem21.ImageIndex = -1;
            this.imageComboBoxItem21.IndentLevel = 0;
            this.imageComboBoxItem21.Item = null;
            // The NONE item ends every locator array. Selecting it sends no STEP2TOOL event when
            // its resource lookup returns "NONE" or null.
            this.imageComboBoxItem21.Text = "NONE";
            // 
            // imageComboBoxItem26
            // 
            this.imageComboBoxItem26.Font = null;
            this.imageComboBoxItem26.Image = "14";
            this.imageComboBoxItem26.ImageIndex = 14;
            this.imageComboBoxItem26.IndentLevel = 0;
            this.imageComboBoxItem26.Item = null;
            this.imageComboBoxItem26.Text = "Adv Contour Locator";
            // 
            // imageComboBoxItem27
            // 
            this.imageComboBoxItem27.Font = null;
            this.imageComboBoxItem27.Image = "10";
            this.imageComboBoxItem27.ImageIndex = 10;
            this.imageComboBoxItem27.IndentLevel = 0;
            this.imageComboBoxItem27.Item = null;
            this.imageComboBoxItem27.Text = "Template Match";

            /**** locator collections ****/

            locatorItemCollectionBasic = new ImageComboBox.ImageComboBoxItem[] {
                imageComboBoxItem11, imageComboBoxItem12 ,imageComboBoxItem21
                };

            // ADVANCED adds imageComboBoxItem18 at index 2, the index SetLocatorComboBoxIndex
            // gives GXMB.
            locatorItemCollectionAdv = new ImageComboBox.ImageComboBoxItem[] {
                imageComboBoxItem11, imageComboBoxItem12, imageComboBoxItem18,imageComboBoxItem21
                };

            locatorItemCollectionId = new ImageComboBox.ImageComboBoxItem[] {
                imageComboBoxItem11, imageComboBoxItem12, imageComboBoxItem21
                };

            locatorItemCollectionSVS1 = new ImageComboBox.ImageComboBoxItem[] {
                imageComboBoxItem11, imageComboBoxItem12, imageComboBoxItem21
                };

            locatorItemCollectionDmx = new ImageComboBox.ImageComboBoxItem[] {
                imageComboBoxItem11, imageComboBoxItem12, imageComboBoxItem21
                };

            // PROFESSIONAL locator positions: 0 item11, 1 item12, 2 item18, 3 item26, 4 item31, 5
            // item30, 6 item21. They pair with the indexes SetLocatorComboBoxIndex returns for
            // Position, GMB, GXMB, ToolGroupLocator, BarCodeReader and MatrixReader.
            locatorItemCollectionPro = new ImageComboBox.ImageComboBoxItem[] {
                imageComboBoxItem11  
                ,imageComboBoxItem12 
                ,imageComboBoxItem18 
                ,imageComboBoxItem26
                ,imageComboBoxItem31
                ,imageComboBoxItem30
                ,imageComboBoxItem21 
                };

            // Inserting imageComboBoxItem33 at index 6 moves NONE to index 7;
            // SetLocatorComboBoxIndex gives QRCode index 6 only for MENU_CPU400_4, when this array
            // is loaded.
            locatorItemCollectionPro_15 = new ImageComboBox.ImageComboBoxItem[] {
                imageComboBoxItem11
                ,imageComboBoxItem12
                ,imageComboBoxItem18
                ,imageComboBoxItem26
                ,imageComboBoxItem31
                ,imageComboBoxItem30
                ,imageComboBoxItem33
                ,imageComboBoxItem21
                };

            // Loads the BASIC locators to match the default _modelType.
            imageComboBox3.Items.AddRange(locatorItemCollectionBasic);
            // Selects the NONE item, index 2 of the three, which raises
            // imageComboBox3_SelectedIndexChanged with no subscriber attached yet.
            imageComboBox3.SelectedIndex = locatorItemCollectionBasic.Length - 1;

            // The mouse handlers go on tableLayoutPanel2 rather than panel1 because it is docked
            // to fill panel1 and receives the presses made over it; label1, the step number on
            // it, receives those made over the number.
            tableLayoutPanel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            tableLayoutPanel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
            label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);

        }


        #region Properties

        /// <summary>
        /// Only stores the value; assign it before ModelType, because the ModelType setter reads
        /// _menuType when it rebuilds the lists.
        /// </summary>
        public int MenuType
        {
            get
            {
                return _menuType;
            }
            set
            {
                _menuType = value;
            }

        }

        /// <summary>
        /// Setting this rebuilds both combo boxes from the arrays for the new model and selects the
        /// NONE locator. Unlike SetLocatorComboBoxIndex, it does not set _updatingLocatorSelection
        /// first.
        /// </summary>
        public int ModelType
        {
            get
            {
                return this._modelType;
            }
            set
            {

                this._modelType = value;

                // Both boxes are emptied before the switch, so any selection is dropped and every
                // case starts from an empty list.
                imageComboBox2.Items.Clear();
                imageComboBox3.Items.Clear();

                switch (_modelType)
                {

                    // Each case pairs a tool array with a locator array and selects the locator at
                    // Length - 1, the shared NONE item; for BASIC that is index 2.
                    case (int)VisionProToolsMainForm.ModelType.BASIC:
                        imageComboBox2.Items.AddRange(toolItemCollectionBasic);
                        imageComboBox3.Items.AddRange(locatorItemCollectionBasic);
                        // Because this selection is not flagged,
                        // imageComboBox3_SelectedIndexChanged handles it as a user pick and sends
                        // STEP2TOOL unless the lookup for the NONE text returns null or "NONE".
                        imageComboBox3.SelectedIndex = locatorItemCollectionBasic.Length - 1;
                        break;

                    case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                        imageComboBox2.Items.AddRange(toolItemCollectionAdv);
                        imageComboBox3.Items.AddRange(locatorItemCollectionAdv);
                        imageComboBox3.SelectedIndex = locatorItemCollectionAdv.Length - 1;
                        break;

                    // For ID, ALRILIX, CPU400 and any unlisted menu type use
                    // toolItemCollectionId. Only CPU400_4 adds imageComboBoxItem32. All menu types
                    // share locatorItemCollectionId.
                    case (int)VisionProToolsMainForm.ModelType.ID:
                        switch (_menuType)
                        {
                            case (int)VisionProToolsMainForm.menuSystemType.MENU_ALRILIX:
                            case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400:
                                imageComboBox2.Items.AddRange(toolItemCollectionId);
                                imageComboBox3.Items.AddRange(locatorItemCollectionId);
                                imageComboBox3.SelectedIndex = locatorItemCollectionId.Length - 1;
                                break;

                            case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400_4:
                                imageComboBox2.Items.AddRange(toolItemCollectionId_15);
                                imageComboBox3.Items.AddRange(locatorItemCollectionId);
                                imageComboBox3.SelectedIndex = locatorItemCollectionId.Length - 1;
                                break;

                            default:
                                imageComboBox2.Items.AddRange(toolItemCollectionId);
                                imageComboBox3.Items.AddRange(locatorItemCollectionId);
                                imageComboBox3.SelectedIndex = locatorItemCollectionId.Length - 1;
                                break;
                        }
                        break;



                    case (int)VisionProToolsMainForm.ModelType.SVS1:
                        imageComboBox2.Items.AddRange(toolItemCollectionSVS1);
                        imageComboBox3.Items.AddRange(locatorItemCollectionSVS1);
                        imageComboBox3.SelectedIndex = locatorItemCollectionSVS1.Length - 1;
                        break;

                    case (int)VisionProToolsMainForm.ModelType.DMX:
                        imageComboBox2.Items.AddRange(toolItemCollectionDmx);
                        imageComboBox3.Items.AddRange(locatorItemCollectionDmx);
                        imageComboBox3.SelectedIndex = locatorItemCollectionDmx.Length - 1;
                        break;

                    // PROFESSIONAL is the only model whose locator list also depends on _menuType.
                    // With the default MENU_CPU400_4 it loads the _15 arrays and selects index 7.
                    case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:                       

                        switch (_menuType)
                        {
                            case (int)VisionProToolsMainForm.menuSystemType.MENU_ALRILIX:
                            case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400:
                                imageComboBox2.Items.AddRange(toolItemCollectionPro);
                                imageComboBox3.Items.AddRange(locatorItemCollectionPro);
                                imageComboBox3.SelectedIndex = locatorItemCollectionPro.Length - 1;
                                break;

                            case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400_4:
                                imageComboBox2.Items.AddRange(toolItemCollectionPro_15);
                                imageComboBox3.Items.AddRange(locatorItemCollectionPro_15);
                                imageComboBox3.SelectedIndex = locatorItemCollectionPro_15.Length - 1;
                                break;

                            default:
                                imageComboBox2.Items.AddRange(toolItemCollectionPro);
                                imageComboBox3.Items.AddRange(locatorItemCollectionPro);
                                imageComboBox3.SelectedIndex = locatorItemCollectionPro.Length - 1;
                                break;
                        }
                        break;


                    // An unlisted model value falls back to the BASIC lists while _modelType keeps
                    // the unlisted value, so later switches on _modelType also reach their default
                    // branches.
                    default:
                        imageComboBox2.Items.AddRange(toolItemCollectionBasic);
                        imageComboBox3.Items.AddRange(locatorItemCollectionBasic);
                        imageComboBox3.SelectedIndex = locatorItemCollectionBasic.Length - 1;
                        break;

                }




            }

        }

        #endregion Properties

        #region Event Handlers

        /// <summary>
        /// Turns a user pick in the tool box into an e_ToolComboBoxChanged step event, unless the
        /// change was flagged by SetToolComboBoxIndex or cleared the selection.
        /// </summary>
        private void imageComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both cases clear the flag, so a flagged programmatic change and a change to -1 each
            // consume it.
            if (imageComboBox2.SelectedIndex == -1 || _updatingToolSelection)
            {
                _updatingToolSelection = false;
            }
            else
            {
                // Builds the resource key from the displayed text: "Edge Count" splits into "Edge"
                // and "Count" and becomes "EdgeCount". Repeated spaces give empty tokens that add
                // nothing. After UpdateCulture the text is localized, so the key comes from the
                // localized text.
                string[] tokenList = imageComboBox2.SelectedItem.ToString().Trim().Split(' ');
                string resourceKey = "";

                for (int i = 0; i < tokenList.Length; ++i)
                {
                    resourceKey += tokenList[i];

                }

                // The payload is the resource string for that key; ResourceManager.GetString
                // returns null when the key is missing, and that null is passed on as is.
                ActivateStepEvent(new StepEventArgs((int)VisionProToolsMainForm.STEPS.step2Id, (int)CustomSteps.StepEvent.e_ToolComboBoxChanged, rm.GetString(resourceKey, culture)));
                // Runs only after the event has been raised, so subscribers can still read the
                // selection during StepEvent.
                imageComboBox2.ResetText();
            }

        }

        /// <summary>
        /// Return (character 13) rebuilds the tool list while keeping the selected index.
        /// </summary>
        private void imageComboBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                this.UpdateToolsComboBox();
            }
        }

        private void imageComboBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                this.UpdateLocatorComboBox();
            }
        }

        /// <summary>
        /// Completes a click on the step tile: a press that MouseDown accepted selects the step,
        /// and a rejected press is only cleared.
        /// </summary>
        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            if (!_enabled)
                return;
            // Clears the rejection left by MouseDown, so the next press starts unflagged.
            if (_pressRejected)
            {
                _pressRejected = false;
            }
            else
            {
                // StepSelection is raised only on the first accepted click; later clicks on a
                // selected step just redraw the selected image. This path sets _selected directly
                // and skips the StepSelected setter.
                if (!_selected)
                {
                    _selected = true;
                    ActivateStepEvent(new StepEventArgs((int)VisionProToolsMainForm.STEPS.step2Id, (int)VisionProToolsMainForm.STEPS_EVENT.STEPSELECTION, null));
                }
                // Restores the selected image after MouseDown showed the pressed one, whether or
                // not the step was already selected.
                panel1.BackgroundImage = CustomSteps.Properties.Resources.step2sel;


            }
        }

        /// <summary>
        /// Checks whether a press falls inside the tile's slanted outline and, if so, shows the
        /// pressed image until MouseUp.
        /// </summary>
        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_enabled)
                return;
            // The panel's current size is used, so the slope follows resizing.
            int width = panel1.Size.Width;
            int height = panel1.Size.Height;
            // The cursor position is read again and converted to panel1 coordinates, so this works
            // the same whether tableLayoutPanel2 or label1 raised the event.
            System.Drawing.Point p = panel1.PointToClient(System.Windows.Forms.Cursor.Position);
            // Presses outside two slanted lines set _pressRejected and are ignored. All the arithmetic
            // here is integer. At the designer size 53 x 117, height / 2 / width is 58 / 53 = 1,
            // so the lower half rejects p.Y > 117 - p.X and the upper half rejects p.Y < p.X. For
            // example, a press at (40, 10) is rejected, a press at (10, 10) is kept, and a press
            // at (40, 100) is rejected because 100 > 77. If width is larger than height / 2, the
            // factor becomes 0 and no press is rejected.
            if (p.Y > panel1.Size.Height / 2)
            {
                if (p.Y > height - height / 2 / width * p.X)
                    _pressRejected = true;
            }
            else
            {
                if (p.Y < height / 2 / width * p.X)
                    _pressRejected = true;
            }

            // A rejected press leaves _pressRejected set. It is cleared only by the next MouseUp on an
            // enabled step, and that MouseUp then neither selects the step nor changes the image.
            if (_pressRejected)
                return;

            // A kept press always shows step2premuto, selected or not.
            if (!_selected)
            {
                panel1.BackgroundImage = CustomSteps.Properties.Resources.step2premuto;
            }
            else
            {
                panel1.BackgroundImage = CustomSteps.Properties.Resources.step2premuto;

            }

        }

        #endregion

        #region Culture


        /// <summary>
        /// Delegates for marshalling the update methods to the control's thread through Invoke.
        /// </summary>
        private delegate void UpdateToolsComboBoxCallback();
        private delegate void UpdateLocatorsComboBoxCallBack();
        private delegate void UpdateTriggerComboBoxCallBack();
        private delegate void UpdateCultureCallBack();

        /// <summary>
        /// Reapplies every culture-dependent setting: fonts, labels, button text and item texts,
        /// then rebuilds both lists so the boxes show the new texts.
        /// </summary>
        private void UpdateCulture()
        {
            // Invoke blocks the calling thread until the UI thread has run the whole update, so
            // Culture can be set from any thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateCultureCallBack(UpdateCulture));
            }
            else
            {
                // Recreated with the same base name as in the constructor; lookups below use the
                // culture field set by the Culture setter.
                rm = new ResourceManager("CustomSteps.Labels.ConfigurationStep2.culture", this.GetType().Assembly);
                SuspendLayout();

                // Chinese and Japanese get 8-point Verdana throughout. Every other language
                // returns to the designer sizes, 7 and 6.5 points, so switching back from zh or ja
                // restores them.
                if (culture.TwoLetterISOLanguageName.Equals("zh") || culture.TwoLetterISOLanguageName.Equals("ja"))
                {
                    this.Font = new Font("Verdana", 8f);
                    this.customButton4.Font = new Font("Verdana", 8f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                    this.label4.Font = new Font("Verdana", 8f);
                    this.label5.Font = new Font("Verdana", 8f);
                    this.imageComboBox2.Font = new Font("Verdana", 8f);
                    this.imageComboBox3.Font = new Font("Verdana", 8f);
                }
                else
                {
                    this.Font = new Font("Verdana", 7f);
                    this.customButton4.Font = new Font("Verdana", 7f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                    this.label4.Font = new Font("Verdana", 6.5f);
                    this.label5.Font = new Font("Verdana", 6.5f);
                    this.imageComboBox2.Font = new Font("Verdana", 7f);
                    this.imageComboBox3.Font = new Font("Verdana", 7f);
                }
                // GetString returns null for a missing key; assigning null to a Label's Text
                // leaves it empty.
                this.label2.Text = rm.GetString("label2", culture);



                this.label4.Text = rm.GetString("label4", culture);
                this.label5.Text = rm.GetString("label5", culture);
                // The button text comes from the key "customButton1", not from the control's own
                // name.
                this.customButton4.Text = rm.GetString("customButton1", culture);



                /*Tools*/

                this.imageComboBoxItem1.Text = rm.GetString("imageComboBox2_item0", culture);
                this.imageComboBoxItem2.Text = rm.GetString("imageComboBox2_item1", culture);
                this.imageComboBoxItem3.Text = rm.GetString("imageComboBox2_item2", culture);
                this.imageComboBoxItem4.Text = rm.GetString("imageComboBox2_item3", culture);
                this.imageComboBoxItem5.Text = rm.GetString("imageComboBox2_item4", culture);
                this.imageComboBoxItem6.Text = rm.GetString("imageComboBox2_item5", culture);
                this.imageComboBoxItem7.Text = rm.GetString("imageComboBox2_item6", culture);
                this.imageComboBoxItem8.Text = rm.GetString("imageComboBox2_item8", culture);
                this.imageComboBoxItem22.Text = rm.GetString("imageComboBox2_item22", culture);
                this.imageComboBoxItem23.Text = rm.GetString("imageComboBox2_item23", culture);
                this.imageComboBoxItem24.Text = rm.GetString("imageComboBox2_item24", culture);
                this.imageComboBoxItem28.Text = rm.GetString("imageComboBox2_item28", culture);

                // Rebuilds the tool list so the renamed items are shown, restoring the previous
                // index. The reselect raises imageComboBox2_SelectedIndexChanged, which sends a
                // step event unless _updatingToolSelection is set.
                this.UpdateToolsComboBox();


                /*Locators*/

                this.imageComboBoxItem11.Text = rm.GetString("imageComboBox3_item0", culture);
                // Only the items assigned here get resource text. The rest keep the English text
                // set in the constructor, and their resource keys in the handlers are derived from
                // that text.
                this.imageComboBoxItem12.Text = rm.GetString("imageComboBox3_item1", culture);
                this.imageComboBoxItem18.Text = rm.GetString("imageComboBox3_item2", culture);
                this.imageComboBoxItem21.Text = rm.GetString("imageComboBox3_item3", culture);
                this.imageComboBoxItem26.Text = rm.GetString("imageComboBox3_item4", culture);
                this.imageComboBoxItem31.Text = rm.GetString("imageComboBox3_item6", culture);
                this.imageComboBoxItem30.Text = rm.GetString("imageComboBox3_item7", culture);
                this.imageComboBoxItem32.Text = rm.GetString("imageComboBox3_item32", culture);
                this.imageComboBoxItem33.Text = rm.GetString("imageComboBox3_item33", culture);


                // The locator reselect runs imageComboBox3_SelectedIndexChanged with its flag
                // normally clear, so a re-selected locator other than NONE is announced again as
                // STEP2TOOL.
                this.UpdateLocatorComboBox();

                ResumeLayout();
            }
        }

        /// <summary>
        /// Reloads imageComboBox2 from the array for the current model and menu, then tries to
        /// restore the previous selected index. Used after a culture change and on Return.
        /// </summary>
        private void UpdateToolsComboBox()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateToolsComboBoxCallback(UpdateToolsComboBox));
            }
            else
            {

                // Saved before Clear because clearing the items resets the selection.
                int index = imageComboBox2.SelectedIndex;

                // Clearing drops the old item list, so items always come back in the order of the
                // current array rather than being appended to it.
                imageComboBox2.Items.Clear();

                switch (_modelType)
                {

                    case (int)VisionProToolsMainForm.ModelType.BASIC:
                        imageComboBox2.Items.AddRange(toolItemCollectionBasic);
                        break;

                    case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                        imageComboBox2.Items.AddRange(toolItemCollectionAdv);
                        break;

                    case (int)VisionProToolsMainForm.ModelType.ID:
                        switch (_menuType)
                        {
                            case (int)VisionProToolsMainForm.menuSystemType.MENU_ALRILIX:
                            case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400:
                                imageComboBox2.Items.AddRange(toolItemCollectionId);
                                break;
                            // Any menu type other than ALRILIX and CPU400, CPU400_4 included,
                            // gets the ID list that contains imageComboBoxItem32.
                            default:
                                imageComboBox2.Items.AddRange(toolItemCollectionId_15);
                                break;
                        }
                        break;
                    case (int)VisionProToolsMainForm.ModelType.SVS1:
                        imageComboBox2.Items.AddRange(toolItemCollectionSVS1);
                        break;

                    case (int)VisionProToolsMainForm.ModelType.DMX:
                        imageComboBox2.Items.AddRange(toolItemCollectionDmx);
                        break;

                    case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                        switch (_menuType)
                        {
                            case (int)VisionProToolsMainForm.menuSystemType.MENU_ALRILIX:
                            case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400:
                                imageComboBox2.Items.AddRange(toolItemCollectionPro);
                                break;
                            case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400_4:
                                imageComboBox2.Items.AddRange(toolItemCollectionPro_15);
                                break;
                            default:
                                imageComboBox2.Items.AddRange(toolItemCollectionPro);
                                break;
                        }
                        break;


                    default:
                        imageComboBox2.Items.AddRange(toolItemCollectionBasic);
                        break;
                }
                // If the saved index is past the end of the new list, the setter throws
                // ArgumentOutOfRangeException. The exception is swallowed, and the box is left
                // with no selection. A successful reselect raises imageComboBox2_SelectedIndexChanged,
                // which sends a step event unless _updatingToolSelection is set.
                try
                {
                    if (index != -1)
                    {
                        imageComboBox2.SelectedIndex = index;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Locator counterpart of UpdateToolsComboBox. ID and every other non-PROFESSIONAL model
        /// ignore _menuType here, matching the arrays ModelType loads.
        /// </summary>
        private void UpdateLocatorComboBox()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateLocatorsComboBoxCallBack(UpdateLocatorComboBox));
            }
            else
            {

                // Saved before Clear. Because every array ends with NONE, an index that pointed at
                // NONE in the longer Pro_15 list (7) is out of range for the shorter Pro list.
                int locatorIndex = imageComboBox3.SelectedIndex;

                imageComboBox3.Items.Clear();

                switch (_modelType)
                {

                    case (int)VisionProToolsMainForm.ModelType.BASIC:
                        imageComboBox3.Items.AddRange(locatorItemCollectionBasic);
                        break;

                    case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                        imageComboBox3.Items.AddRange(locatorItemCollectionAdv);
                        break;

                    case (int)VisionProToolsMainForm.ModelType.ID:
                        imageComboBox3.Items.AddRange(locatorItemCollectionId);
                        break;

                    case (int)VisionProToolsMainForm.ModelType.SVS1:
                        imageComboBox3.Items.AddRange(locatorItemCollectionSVS1);
                        break;

                    case (int)VisionProToolsMainForm.ModelType.DMX:
                        imageComboBox3.Items.AddRange(locatorItemCollectionDmx);
                        break;

                    case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                        switch (_menuType)
                        {
                            case (int)VisionProToolsMainForm.menuSystemType.MENU_ALRILIX:
                            case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400:
                                imageComboBox3.Items.AddRange(locatorItemCollectionPro);
                                break;
                            case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400_4:
                                imageComboBox3.Items.AddRange(locatorItemCollectionPro_15);
                                break;
                            default:
                                imageComboBox3.Items.AddRange(locatorItemCollectionPro);
                                break;
                        }
                        break;
                    default:
                        imageComboBox3.Items.AddRange(locatorItemCollectionBasic);
                        break;
                }
                // As in UpdateToolsComboBox, an out-of-range index is swallowed and leaves no
                // selection, and a successful reselect goes through
                // imageComboBox3_SelectedIndexChanged like a user pick.
                try
                {
                    if (locatorIndex != -1)
                    {
                        imageComboBox3.SelectedIndex = locatorIndex;
                    }
                }
                catch
                {
                }
            }
        }



        #endregion Culture

        #region Methods

        /// <summary>
        /// Gets a collection for all controls in this step.
        /// </summary>
        /// <returns>A <see cref="System.Windows.Forms.Control.ControlCollection"/>.</returns>
        public Control.ControlCollection StepControls
        {
            // Returns panel2's live collection, which holds tableLayoutPanel4 and, through it, the
            // combo boxes, labels and button.
            get
            {
                return this.panel2.Controls;
            }
        }
        /// <summary>
        /// Gets or sets if the outputs button is enabled
        /// </summary>
        public bool OutputsButtonEnabled
        {
            get
            {
                return this._outputButtonEnabled;
            }
            // Sets customButton4.Enabled directly from the value without consulting _enabled.
            // StepEnabled combines both flags only when it changes.
            set
            {
                this._outputButtonEnabled = value;
                if (_outputButtonEnabled)
                    customButton4.Enabled = _outputButtonEnabled;
                else
                    customButton4.Enabled = _outputButtonEnabled;
            }
        }


        /// <summary>
        /// Gets or sets if this step is in selected status.
        /// </summary>
        public Boolean StepSelected
        {
            get { return this._selected; }
            // Changes only the flag and the background image. No StepEvent is raised, unlike
            // selection by mouse.
            set
            {
                // A disabled step ignores the value entirely, so _selected keeps its old value
                // until the step is enabled and set again.
                if (this._selected != value && _enabled)
                {
                    this._selected = value;
                    if (_selected)
                    {
                        this.panel1.BackgroundImage = CustomSteps.Properties.Resources.step2sel;
                    }
                    else
                    {
                        this.panel1.BackgroundImage = CustomSteps.Properties.Resources.step2attivo;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets if this step is in enabled status. The enabled status is separated from the visible property for the already completed step.
        /// If this step is not enabled then it can be selected even if it already has been configured.
        /// </summary>
        public Boolean StepEnabled
        {
            get { return this._enabled; }
            // Besides the tile image, it enables or disables both combo boxes and the output
            // button as a group.
            set
            {
                Console.WriteLine("QQUI: " + _enabled);
                // Setting the current value again does nothing, so the controls are not re-enabled
                // on a repeated true.
                if (this._enabled != value)
                {
                    this._enabled = value;
                    if (!_enabled)
                    {
                        this.panel1.BackgroundImage = CustomSteps.Properties.Resources.step2disattivo;
                    }
                    else if (_selected)
                    {
                        this.panel1.BackgroundImage = CustomSteps.Properties.Resources.step2sel;
                    }
                    else
                    {
                        this.panel1.BackgroundImage = CustomSteps.Properties.Resources.step2attivo;
                    }
                    this.imageComboBox2.Enabled = _enabled;
                    this.imageComboBox3.Enabled = _enabled;
                    // The button is enabled only when both the step and OutputsButtonEnabled allow
                    // it.
                    this.customButton4.Enabled = _enabled && _outputButtonEnabled;


                }
            }
        }

        /// <summary>
        /// Gets or sets the label on the upper left corner of the control.
        /// </summary>
        public String Etichetta
        {
            // Text of label1, the large step number drawn on the tile ("2" from the designer).
            get { return this.label1.Text; }
            set
            {
                // Longer strings are ignored and the old text stays. An empty string is accepted,
                // and a null value throws at value.Length.
                if (value.Length <= 1)
                {
                    this.label1.Text = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the enable status of the locator combo box.
        /// </summary>
        public Boolean LocatorBoxEnabled
        {
            get
            {
                return imageComboBox3.Enabled;
            }
            // Enables or disables the locator box. When disabling it while the NONE item is
            // selected, it also reloads the list and clears the text.
            set
            {
                imageComboBox3.Enabled = value;

                ImageComboBox.ImageComboBoxItem[] locatorCollection;
                // Same model and menu mapping as ResetLocatorComboBox; the PROFESSIONAL case first
                // assigns the plain Pro array, then replaces it inside the menu switch.
                switch (_modelType)
                {

                    case (int)VisionProToolsMainForm.ModelType.BASIC:
                        locatorCollection = locatorItemCollectionBasic;
                        break;

                    case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                        locatorCollection = locatorItemCollectionAdv;
                        break;

                    case (int)VisionProToolsMainForm.ModelType.ID:
                        locatorCollection = locatorItemCollectionId;
                        break;
                    case (int)VisionProToolsMainForm.ModelType.SVS1:
                        locatorCollection = locatorItemCollectionSVS1;
                        break;

                    case (int)VisionProToolsMainForm.ModelType.DMX:
                        locatorCollection = locatorItemCollectionDmx;
                        break;

                    case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                        locatorCollection = locatorItemCollectionPro;
                        switch (_menuType)
                        {
                            case (int)VisionProToolsMainForm.menuSystemType.MENU_ALRILIX:
                            case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400:
                                locatorCollection = locatorItemCollectionPro;
                                break;
                            case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400_4:
                                locatorCollection = locatorItemCollectionPro_15;
                                break;
                            default:
                                locatorCollection = locatorItemCollectionPro;
                                break;
                        }

                        break;
                    default:
                        locatorCollection = locatorItemCollectionBasic;
                        break;
                }
                // Compares against the collection's last index, the NONE item. Enabling, or
                // disabling with any other locator selected, leaves the items and selection as
                // they are.
                if (!value && (imageComboBox3.SelectedIndex == locatorCollection.Length - 1))
                {
                    imageComboBox3.Items.Clear();
                    imageComboBox3.Items.AddRange(locatorCollection);
                    // Runs after the reload, so the box is left showing no text with its full list
                    // loaded.
                    imageComboBox3.Text = "";
                }
            }
        }

        /// <summary>
        /// Gets or sets the culture object.
        /// </summary>
        /// <value>The Localization object.</value>
        public CultureInfo Culture
        {
            // The culture used for every resource lookup in this control, "en" until set.
            get
            {
                return culture;
            }
            set
            {
                culture = value;
                // Runs UpdateCulture at once, so assigning a culture relabels the control and
                // rebuilds both lists.
                UpdateCulture();
            }
        }

        /// <summary>
        /// Resets the tool ComboBox to its default item list.
        /// </summary>
        public void ResetToolComboBox()
        {
            // Reloads the tool list without restoring the old selection, so the box ends up with
            // no selected item.
            imageComboBox2.Items.Clear();

            switch (_modelType)
            {
                case (int)VisionProToolsMainForm.ModelType.BASIC:
                    imageComboBox2.Items.AddRange(toolItemCollectionBasic);
                    break;

                case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                    imageComboBox2.Items.AddRange(toolItemCollectionAdv);
                    break;

                case (int)VisionProToolsMainForm.ModelType.ID:
                    switch (_menuType)
                    {
                        case (int)VisionProToolsMainForm.menuSystemType.MENU_ALRILIX:
                        case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400:
                            imageComboBox2.Items.AddRange(toolItemCollectionId);
                            break;
                        case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400_4:
                            imageComboBox2.Items.AddRange(toolItemCollectionId_15);
                            break;
                        default:
                            imageComboBox2.Items.AddRange(toolItemCollectionId);
                            break;
                    }
                    break;
                case (int)VisionProToolsMainForm.ModelType.SVS1:
                    imageComboBox2.Items.AddRange(toolItemCollectionSVS1);
                    break;

                case (int)VisionProToolsMainForm.ModelType.DMX:
                    imageComboBox2.Items.AddRange(toolItemCollectionDmx);
                    break;

                case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                    switch (_menuType)
                    {
                        case (int)VisionProToolsMainForm.menuSystemType.MENU_ALRILIX:
                        case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400:
                            imageComboBox2.Items.AddRange(toolItemCollectionPro);
                            break;
                        case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400_4:
                            imageComboBox2.Items.AddRange(toolItemCollectionPro_15);
                            break;
                        default:
                            imageComboBox2.Items.AddRange(toolItemCollectionPro);
                            break;
                    }
                    break;


                default:
                    imageComboBox2.Items.AddRange(toolItemCollectionBasic);
                    break;
            }
            // No selection remains after Clear and AddRange; clearing the text makes sure nothing
            // is displayed. _updatingToolSelection is not set, so any index change here goes to
            // the handler as unflagged.
            imageComboBox2.Text = "";
        }

        /// <summary>
        /// Resets the locator ComboBox to its default item list and selects the default locator.
        /// </summary>
        public void ResetLocatorComboBox()
        {
            // Reloads the locator list for the current model and menu, then selects NONE through
            // SetLocatorComboBoxIndex.
            imageComboBox3.Items.Clear();
            ImageComboBox.ImageComboBoxItem[] locatorCollection;
            switch (_modelType)
            {
                case (int)VisionProToolsMainForm.ModelType.BASIC:
                    locatorCollection = locatorItemCollectionBasic;
                    break;
                case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                    locatorCollection = locatorItemCollectionAdv;
                    break;
                case (int)VisionProToolsMainForm.ModelType.ID:
                    locatorCollection = locatorItemCollectionId;
                    break;
                case (int)VisionProToolsMainForm.ModelType.SVS1:
                    locatorCollection = locatorItemCollectionSVS1;
                    break;
                case (int)VisionProToolsMainForm.ModelType.DMX:
                    locatorCollection = locatorItemCollectionDmx;
                    break;
                case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                    switch (_menuType)
                    {
                        case (int)VisionProToolsMainForm.menuSystemType.MENU_ALRILIX:
                        case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400:
                            locatorCollection = locatorItemCollectionPro;
                            break;
                        case (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400_4:
                            locatorCollection = locatorItemCollectionPro_15;
                            break;
                        default:
                            locatorCollection = locatorItemCollectionPro;
                            break;
                    }                    
                    break;                
                default:
                    locatorCollection = locatorItemCollectionBasic;
                    break;
            }

            // After Clear and AddRange the box has no selection, so the Unknown call below sees a
            // differing index and sets _updatingLocatorSelection first.
            imageComboBox3.Items.AddRange(locatorCollection);
            // ToolType.Unknown selects the last item, NONE. Because the flag is set, the handler
            // consumes it and no STEP2TOOL event is sent for this reset.
            SetLocatorComboBoxIndex(ToolType.Unknown);
        }

        /// <summary>
        /// Sets the combobox's selected item according to the type of tool.
        /// Called during measure tool configuration.
        /// </summary>
        /// <param name="type">The ToolType used to retrieve corresponding Combobox index.</param> 
        public void SetToolComboBoxIndex(ToolType type)
        {
            // Starts at -1, so any ToolType case that only breaks, such as GMB or Position, ends
            // up in the -1 path.
            int index = -1;

            // Every index below is a position in whichever tool array the current model and menu
            // load, not an item identity. Reordering or inserting into a tool array means updating
            // these numbers.
            switch (type)
            {
                case ToolType.OCV:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ID:
                            // ID list position 2 is imageComboBoxItem23, present in both
                            // toolItemCollectionId and toolItemCollectionId_15.
                            index = +2;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            // Position 8 is imageComboBoxItem23 in both PROFESSIONAL tool arrays,
                            // because the extra _15 item is inserted after it.
                            index = 8;
                            break;

                        default:
                            index = -1;
                            break;
                    }
                    break;

                case ToolType.Brightness:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            index = 0;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            index = 0;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ID:
                            index = -1;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            index = 0;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            index = 0;
                            break;


                        default:
                            index = -1;
                            break;
                    }
                    break;

                case ToolType.PattenMatch:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            index = 2;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            index = 2;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ID:
                            index = -1;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            index = 2;
                            break;


                        default:
                            index = -1;
                            break;
                    }
                    break;
                case ToolType.Contrast:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            index = 1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            index = 1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ID:
                            index = -1;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            index = 1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            index = 1;
                            break;


                        default:
                            index = -1;
                            break;
                    }
                    break;
                case ToolType.Match:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ID:
                            index = 1;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            index = 0;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            // Position 9 is imageComboBoxItem22 in both PROFESSIONAL arrays. DMX
                            // uses 0 because its array holds only that item.
                            index = 9;
                            break;


                        default:
                            index = -1;
                            break;
                    }
                    break;
                case ToolType.GMC:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ID:
                            // Index 3 exists only in toolItemCollectionId_15, so other menus map
                            // GMC to -1.
                            if (_menuType == (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400_4)
                                index = 3;
                            else
                                index = -1;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            // Position 10 is imageComboBoxItem32 only in toolItemCollectionPro_15;
                            // in the plain Pro array 10 is imageComboBoxItem8, which is why other
                            // menus get -1 here.
                            if (_menuType == (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400_4)
                                index = 10;
                            else
                                index = -1;
                            break;


                        default:
                            index = -1;
                            break;
                    }
                    break;
                case ToolType.FixtureOffset:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            index = 3;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            index = 3;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ID:
                            index = -1;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            index = 2;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            index = 3;
                            break;


                        default:
                            index = -1;
                            break;
                    }
                    break;
                case ToolType.Locator:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            index = 6;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            index = 6;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ID:
                            index = -1;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            index = 5;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            index = 6;
                            break;


                        default:
                            index = -1;
                            break;
                    }
                    break;
                case ToolType.Width:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            index = 5;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            index = 5;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ID:
                            index = -1;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            index = 4;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            index = 5;
                            break;


                        default:
                            index = -1;
                            break;
                    }
                    break;

                case ToolType.ContourCounter:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ID:
                            index = -1;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            index = 6;
                            break;


                        default:
                            index = -1;
                            break;
                    }
                    break;
                case ToolType.ColorExtract:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ID:
                            index = -1;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            index = -1;
                            break;


                        default:
                            index = -1;
                            break;
                    }
                    break;
                case ToolType.EdgeCount:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            index = 4;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            index = 4;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ID:
                            index = -1;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            index = 3;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            index = 4;
                            break;


                        default:
                            index = -1;
                            break;
                    }
                    break;

                // These types keep index -1 and so fall through to UpdateToolsComboBox below.
                case ToolType.GMB:
                    break;
                case ToolType.GXMB:
                    break;
                case ToolType.ChooseTool:
                    break;
                case ToolType.Position:
                    break;
                case ToolType.Orc:
                    break;
                case ToolType.TMOCR:
                    break;
                case ToolType.ToolGroupLocator:
                    break;
                case ToolType.ContourMatch:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ID:
                            index = 0;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            // Pro_15's insertion shifts imageComboBoxItem8 from 10 to 11, so the
                            // menu check picks the index of the list ModelType actually loaded.
                            if (_menuType == (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400_4)
                                index = 11;
                            else
                                index = 10;
                            break;
                        default:
                            index = -1;
                            break;
                    }
                    break;

                    
                case ToolType.QualifyMaster:
                    switch (_modelType)
                    {
                        // Position 7 is imageComboBoxItem24 in both PROFESSIONAL arrays; every
                        // other model maps QualifyMaster to -1.
                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            index = 7;
                            break;
                        default:
                            index = -1;
                            break;
                    }
                    break;
            }
            //Updates index
            if (index != ((ComboBox)imageComboBox2).SelectedIndex)
            {
                // The flag is set only when the selection will really change. ComboBox raises
                // SelectedIndexChanged only on a change, and imageComboBox2_SelectedIndexChanged clears
                // the flag on its next call. A flag set with no event to follow would therefore
                // swallow the user's next pick.
                _updatingToolSelection = true;
            }

            // A valid index selects directly. For -1 the list is rebuilt instead, and the previous
            // selection is kept where it still fits, instead of being cleared.
            if (index >= 0)
                ((ComboBox)imageComboBox2).SelectedIndex = index;
            else
                this.UpdateToolsComboBox();
        }





        /// <summary>
        /// Sets the combobox's selected item according to the type of locator.
        /// An unknown type selects the last item of the current locator list.
        /// Called during measure tool configuration.
        /// </summary>
        /// <param name="type">The ToolType that used to retrieve corresponding Combobox index.</param>
        public void SetLocatorComboBoxIndex(ToolType type)
        {
            // Same -1 default as the tool version; types that only break fall through to
            // UpdateLocatorComboBox.
            int index = -1;

            switch (type)
            {
                // Picks the array for the current model and menu only to learn its length; Length
                // - 1 is the shared NONE item (2, 3, 6 or 7 depending on the array).
                case ToolType.Unknown:
                    ImageComboBox.ImageComboBoxItem[] locatorCollection = null;
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            locatorCollection = locatorItemCollectionBasic;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            locatorCollection = locatorItemCollectionAdv;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.ID:
                            locatorCollection = locatorItemCollectionId;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            locatorCollection = locatorItemCollectionSVS1;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            locatorCollection = locatorItemCollectionDmx;
                            break;
                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            if (_menuType == (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400_4)
                                locatorCollection = locatorItemCollectionPro_15;
                            else
                                locatorCollection = locatorItemCollectionPro;
                            break;
                    }
                    // Example: PROFESSIONAL with MENU_CPU400_4 loads Pro_15 with eight items, so
                    // index is 7.
                    index = locatorCollection.Length - 1;
                    break;

                // These types leave index at -1 and take the rebuild path below.
                case ToolType.Orc:
                    break;
                case ToolType.Width:
                    break;
                case ToolType.ContourCounter:
                    break;
                case ToolType.BarCode:
                    break;
                case ToolType.GMC:
                    break;

                // Index 0 is imageComboBoxItem11 in every locator array; ID and DMX still map to
                // -1.
                case ToolType.Position:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            index = 0;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            index = 0;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ID:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            index = 0;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            index = 0;
                            break;


                        default:
                            index = -1;
                            break;
                    }
                    break;

                case ToolType.GXMB:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            // Index 2 is imageComboBoxItem18, present only in the ADVANCED and
                            // PROFESSIONAL locator arrays.
                            index = 2;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ID:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            index = 2;
                            break;


                        default:
                            index = -1;
                            break;
                    }
                    break;

                case ToolType.GMB:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.BASIC:
                            index = 1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ADVANCED:
                            index = 1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.ID:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.SVS1:
                            index = 1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.DMX:
                            index = -1;
                            break;

                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            index = 1;
                            break;


                        default:
                            index = -1;
                            break;
                    }
                    break;

                case ToolType.ToolGroupLocator:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            // Index 3 is imageComboBoxItem26, which exists only in the
                            // PROFESSIONAL arrays.
                            index = 3;
                            break;

                        default:
                            index = -1;
                            break;
                    }
                    break;

                case ToolType.BarCodeReader:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            // Indexes 4 and 5 are imageComboBoxItem31 and imageComboBoxItem30 in
                            // both PROFESSIONAL arrays, which share their first six positions.
                            index = 4;
                            break;

                        default:
                            index = -1;
                            break;
                    }
                    break;

                case ToolType.MatrixReader:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            // PROFESSIONAL only; every other model maps MatrixReader to -1.
                            index = 5;
                            break;

                        default:
                            index = -1;
                            break;
                    }
                    break;

                case ToolType.QRCode:
                    switch (_modelType)
                    {
                        case (int)VisionProToolsMainForm.ModelType.PROFESSIONAL:
                            // Index 6 is imageComboBoxItem33 only in Pro_15; in the plain Pro
                            // array 6 is NONE, so other menus get -1.
                            if (_menuType == (int)VisionProToolsMainForm.menuSystemType.MENU_CPU400_4)
                                index = 6;
                            else
                                index = -1;
                            break;

                        default:
                            index = -1;
                            break;
                    }
                    break;

                default:
                    break;
            }            
            
            // Sets the flag only when the selection will actually change, so the one
            // SelectedIndexChanged that follows consumes it, as in SetToolComboBoxIndex.
            if (index != imageComboBox3.SelectedIndex)
            {
                _updatingLocatorSelection = true;
            }

            // The -1 path rebuilds the list and restores the previous locator index rather than
            // clearing the selection.
            if (index >= 0)
                imageComboBox3.SelectedIndex = index;
            else
                this.UpdateLocatorComboBox();
        }

        #endregion

        #region Events

        /// <summary>
        /// Carries selection, tool, locator and output events to the owner. Raised synchronously on
        /// whichever thread triggers the handler.
        /// </summary>
        public event StepEventHandler StepEvent;

        /// <summary>
        /// Virtual so a subclass can intercept or add to every step event; with no subscribers
        /// nothing happens.
        /// </summary>
        public virtual void ActivateStepEvent(StepEventArgs stepArgs)
        {
            if (StepEvent != null) StepEvent(this, stepArgs);
        }

        /// <summary>
        /// Converts an unflagged locator pick into a STEP2TOOL step event, except for the NONE
        /// item.
        /// </summary>
        private void imageComboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Like the tool handler, both a cleared selection and a flagged programmatic change
            // just consume the flag.
            if (imageComboBox3.SelectedIndex == -1 || _updatingLocatorSelection)
            {
                _updatingLocatorSelection = false;
            }
            else
            {
                // Same key scheme as for tools: "Pattern Match" gives "PatternMatch".
                string[] tokenList = imageComboBox3.SelectedItem.ToString().Trim().Split(' ');
                string resourceKey = "";

                for (int i = 0; i < tokenList.Length; ++i)
                    resourceKey += tokenList[i];

                // This first lookup only decides whether the pick counts as a locator; its value
                // is replaced below.
                string locatorName = rm.GetString(resourceKey, culture);


                // A missing key (null) or a value of "NONE" sends nothing and leaves the selection
                // displayed, because ResetText is called only in the sending branch.
                if (locatorName != null && !locatorName.Equals("NONE"))
                {
                    // The payload uses a second key with "LOCATOR" appended, for example
                    // "PatternMatchLOCATOR". If that key is missing, the event carries null.
                    locatorName = rm.GetString(resourceKey + "LOCATOR", culture);
                    ActivateStepEvent(new StepEventArgs((int)VisionProToolsMainForm.STEPS.step2Id, (int)VisionProToolsMainForm.STEPS_EVENT.STEP2TOOL, locatorName));
                    // Called after subscribers have run, so they still see the picked item during
                    // the event.
                    imageComboBox3.ResetText();
                }

            }



        }


        #endregion Events

        private void label4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The output button reports STEPOUTPUT with step3Id as the step id, not step2Id as this
        /// step's other events do.
        /// </summary>
        private void customButton4_Click(object sender, EventArgs e)
        {
            ActivateStepEvent(new StepEventArgs((int)VisionProToolsMainForm.STEPS.step3Id, (int)VisionProToolsMainForm.STEPS_EVENT.STEPOUTPUT, null));
        }
    }
}
