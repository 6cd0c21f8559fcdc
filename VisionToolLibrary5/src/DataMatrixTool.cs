/*
 * Holds the settings and results of a code reading tool for Data Matrix or QR codes. The
 * constructor taking a reader type picks the tool type, tool name and the ordered result columns,
 * while the other constructors set up a plain Data Matrix tool. AdjustableFlags derives the list
 * of editable parameter names from the reader type and the check type. Results such as corners,
 * found count, decoded strings and quality grades are plain properties written from outside and
 * read back, for example by DMRoi when it draws outlines. ParamChanged turns parameter view events
 * into ROI changes, renames and tool events.
 */
using System;
using System.Windows.Controls;
using WPFResourceLibrary.Shared;
using System.Windows;
using Microsoft.Win32;
using System.Windows.Media;

using System.Drawing;
using System.Drawing.Imaging;

namespace VisionToolLibrary5
{
    public class DataMatrixTool: Tool
    {
        
        /// <summary>
        /// Flat list of corner points, four per found code, read by DMRoi together with dmFound to
        /// draw one outline per code.
        /// </summary>
        private System.Drawing.Point[] corners ;
        private string []decodedStringArray;
        private string []expectedStrings;
        private int CheckType;
        /// <summary>
        /// The non-zero defaults are cell color 3, mirror mode 1, expected maximum 100 and maximum
        /// char count 3116; every other setting starts at zero or false.
        /// </summary>
        private int cellColor=3;
        private int mirrorMode = 1;
        private int speedMode;
        private int labelMode;
        private int expectedMin;
        private int expectedMax=100;
        private int expectedQuality;
        private int calculatedQuality;
        private bool auto;
        private int codeReaderType;
        private int qrMode;
        
        private int availableParam ;
        private int minCharCount ;
        private int maxCharCount=3116 ;

        private int charCountFound;
        private bool charCountEnabled = false;

        /// <summary>
        /// Stays null until QUALITY_PARAMS is assigned, so readers must check for null.
        /// </summary>
        private QualityParam[] qualityArray = null;

        /// <summary>
        /// Number of found codes; DMRoi draws this many outlines from corners.
        /// </summary>
        private int dmFound;
        
        /// <summary>
        /// Each name here matches a string AdjustableFlags can return. All start false, and
        /// AdjustableFlags builds its list from the reader and check types, not from these values.
        /// </summary>
        protected bool CheckType_Adjustable = false,
                       ExpectedString_Adjustable = false,
                       ExpectedMin_Adjustable = false,
                       ExpectedMax_Adjustable = false,
                       CellColor_Adjustable = false,
                       MirrorMode_Adjustable = false,
                       SpeedMode_Adjustable = false,
                       LabelMode_Adjustable = false,
                       Quality_Adjustable=false,
                       Auto_Adjustable=false,
                       CodeReaderType_Adjustable=false,
                       QRMode_Adjustable=false,
                       AvailableParam_Adjustable = false,              
                       MinCharCount_Adjustable = false,
                       MaxCharCount_Adjustable = false;
        /// <summary>
        /// Sets up a plain Data Matrix tool with eight result columns and leaves CODE_READER_TYPE
        /// at 0. This is the same list the int constructor uses in its default case.
        /// </summary>
        public DataMatrixTool() : base()
        {
            toolType = ToolType.DATA_MATRIX_TOOL;
            this.multipleViewFlag = true;
            // A one-element array holding an empty string, so EXPECTED_STRINGS is not null right
            // after construction.
            expectedStrings = new string[] { "" };

            this._toolName = "DataMatrixTool";
            // The base list is cleared first so that only the columns added below remain, in this
            // insertion order.
            this.resultStringParameterList.Clear();

            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);
            resultStringParameterList.Add("objNumber", true);
            resultStringParameterList.Add("resString", true);
            resultStringParameterList.Add("qualityVal", true);
        }
        /// <summary>
        /// Picks tool type, name and result columns from the reader type: 0 is Data Matrix, 1 Data
        /// Matrix tracking, 2 QR code, 3 QR code tracking, and any other value gets the plain Data
        /// Matrix setup. No base constructor is named, so the parameterless base constructor runs
        /// first.
        /// </summary>
        public DataMatrixTool(int type)
        {
            this.multipleViewFlag = true;
            expectedStrings = new string[] { "" };
            // Stored before the switch, so an out-of-range value such as 7 stays in
            // CODE_READER_TYPE even though the default case sets up a Data Matrix tool;
            // AdjustableFlags then takes its QR branch for that value.
            CODE_READER_TYPE = type;
            switch (CODE_READER_TYPE)
            {
                case 0:
                    toolType = ToolType.DATA_MATRIX_TOOL;
                    this._toolName = "DataMatrixTool";
                    resultStringParameterList.Clear();

                    resultStringParameterList.Add("toolName", true);
                    resultStringParameterList.Add("logicResult", true);
                    resultStringParameterList.Add("ROI_X", true);
                    resultStringParameterList.Add("ROI_Y", true);
                    resultStringParameterList.Add("ROI_alpha", true);
                    resultStringParameterList.Add("objNumber", true);
                    resultStringParameterList.Add("resString", true);
                    resultStringParameterList.Add("qualityVal", true);
                    resultStringParameterList.Add("qualityDetails", true);
                    resultStringParameterList.Add("foundCharCount", true);
                    break;
                case 1:
                    toolType = ToolType.DATA_MATRIX_TOOL_TRACKING;
                    this._toolName = "DataMatrixTool";
                    // Tracking variants start with check type 3. For reader type 1,
                    // AdjustableFlags reaches 3 through its default case, and for reader type 3
                    // through its explicit case 3.
                    CHECK_TYPE = 3;
                    resultStringParameterList.Clear();

                    resultStringParameterList.Add("toolName", true);
                    resultStringParameterList.Add("logicResult", true);
                    resultStringParameterList.Add("ROI_X", true);
                    resultStringParameterList.Add("ROI_Y", true);
                    resultStringParameterList.Add("ROI_alpha", true);
                    // The tracking list drops objNumber and appends resX, resY and resAlpha after
                    // the quality and count columns.
                    resultStringParameterList.Add("resString", true);
                    resultStringParameterList.Add("qualityVal", true);
                    resultStringParameterList.Add("qualityDetails", true);
                    resultStringParameterList.Add("foundCharCount", true);
                    resultStringParameterList.Add("resX", true);
                    resultStringParameterList.Add("resY", true);
                    resultStringParameterList.Add("resAlpha", true);
                    break;
                case 2:
                    toolType = ToolType.QRCODE_TOOL;
                    this._toolName = "QRCodeTool";
                    resultStringParameterList.Clear();

                    resultStringParameterList.Add("toolName", true);
                    resultStringParameterList.Add("logicResult", true);
                    resultStringParameterList.Add("ROI_X", true);
                    resultStringParameterList.Add("ROI_Y", true);
                    resultStringParameterList.Add("ROI_alpha", true);
                    resultStringParameterList.Add("objNumber", true);
                    // QR variants add a QRMode column just before resString.
                    resultStringParameterList.Add("QRMode", true);
                    resultStringParameterList.Add("resString", true);
                    resultStringParameterList.Add("qualityVal", true);
                    resultStringParameterList.Add("qualityDetails", true);
                    resultStringParameterList.Add("foundCharCount", true);
                    break;
                case 3:
                    toolType = ToolType.QRCODE_TOOL_TRACKING;
                    this._toolName = "QRCodeTool";
                    CHECK_TYPE = 3;
                    resultStringParameterList.Clear();

                    resultStringParameterList.Add("toolName", true);
                    resultStringParameterList.Add("logicResult", true);
                    resultStringParameterList.Add("ROI_X", true);
                    resultStringParameterList.Add("ROI_Y", true);
                    resultStringParameterList.Add("ROI_alpha", true);                    
                    resultStringParameterList.Add("QRMode", true);
                    resultStringParameterList.Add("resString", true);
                    resultStringParameterList.Add("qualityVal", true);
                    resultStringParameterList.Add("qualityDetails", true);
                    resultStringParameterList.Add("foundCharCount", true);
                    resultStringParameterList.Add("resX", true);
                    resultStringParameterList.Add("resY", true);
                    resultStringParameterList.Add("resAlpha", true);
                    break;
                default:
                    toolType = ToolType.DATA_MATRIX_TOOL;
                    this._toolName = "DataMatrixTool";
                    resultStringParameterList.Clear();

                    resultStringParameterList.Add("toolName", true);
                    resultStringParameterList.Add("logicResult", true);
                    resultStringParameterList.Add("ROI_X", true);
                    resultStringParameterList.Add("ROI_Y", true);
                    resultStringParameterList.Add("ROI_alpha", true);
                    resultStringParameterList.Add("objNumber", true);
                    resultStringParameterList.Add("resString", true);
                    resultStringParameterList.Add("qualityVal", true);
                    break;
            }
        }
        /// <summary>
        /// Same setup as the parameterless constructor, done after the base constructor has taken
        /// the ROI and the parameter views.
        /// </summary>
        public DataMatrixTool(ROI roi, ParamView[] dmParams)
            : base(roi, dmParams)
        {
            toolType = ToolType.DATA_MATRIX_TOOL;
            this.multipleViewFlag = true;
            expectedStrings = new string[] { "" };

            this._toolName = "DataMatrixTool";
            this.resultStringParameterList.Clear();

            resultStringParameterList.Add("toolName", true);
            resultStringParameterList.Add("logicResult", true);
            resultStringParameterList.Add("ROI_X", true);
            resultStringParameterList.Add("ROI_Y", true);
            resultStringParameterList.Add("ROI_alpha", true);
            resultStringParameterList.Add("objNumber", true);
            resultStringParameterList.Add("resString", true);
            resultStringParameterList.Add("qualityVal", true);
        }

        /// <summary>
        /// Builds a new array on every read. Reader types 0 and 1 get the Data Matrix list, which
        /// includes SpeedMode and LabelMode; every other reader type gets the QR list, which has
        /// QRMode in their place. Check type 2 inserts ExpectedMin_Adjustable as the second entry
        /// in both branches, so reader 0 with check type 2 yields eight names and reader 2 with
        /// check type 2 yields seven.
        /// </summary>
        public override string[] AdjustableFlags
        {
            get
            {
                string[] returnString;

                if (CODE_READER_TYPE == 0 || (CODE_READER_TYPE == 1))
                {
                    switch (CHECK_TYPE)
                    {
                        // Check types 0, 1 and any other value except 2 produce the same seven
                        // names.
                        case 0:
                        case 1:
                            returnString = new string[7];
                            returnString[0] = "Roi_Adjustable";
                            returnString[1] = "CellColor_Adjustable";
                            returnString[2] = "MirrorMode_Adjustable";
                            returnString[3] = "SpeedMode_Adjustable";
                            returnString[4] = "LabelMode_Adjustable";
                            returnString[5] = "Quality_Adjustable";
                            returnString[6] = "MinCharCount_Adjustable";
                            break;
                        case 2:
                            returnString = new string[8];
                            returnString[0] = "Roi_Adjustable";
                            returnString[1] = "ExpectedMin_Adjustable";
                            returnString[2] = "CellColor_Adjustable";
                            returnString[3] = "MirrorMode_Adjustable";
                            returnString[4] = "SpeedMode_Adjustable";
                            returnString[5] = "LabelMode_Adjustable";
                            returnString[6] = "Quality_Adjustable";
                            returnString[7] = "MinCharCount_Adjustable";
                            break;
                        default:
                            returnString = new string[7];
                            returnString[0] = "Roi_Adjustable";
                            returnString[1] = "CellColor_Adjustable";
                            returnString[2] = "MirrorMode_Adjustable";
                            returnString[3] = "SpeedMode_Adjustable";
                            returnString[4] = "LabelMode_Adjustable";
                            returnString[5] = "Quality_Adjustable";
                            returnString[6] = "MinCharCount_Adjustable";
                            break;
                    }
                }
                else
                {
                    // Here check types 0, 1, 3 and any other value except 2 give the same six
                    // names.
                    switch (CHECK_TYPE)
                    {
                        case 0:
                        case 1:
                        case 3:
                            returnString = new string[6];
                            returnString[0] = "Roi_Adjustable";
                            returnString[1] = "QRMode_Adjustable";
                            returnString[2] = "CellColor_Adjustable";
                            returnString[3] = "MirrorMode_Adjustable";                            
                            returnString[4] = "Quality_Adjustable";
                            returnString[5] = "MinCharCount_Adjustable";
                            break;
                        case 2:
                            returnString = new string[7];
                            returnString[0] = "Roi_Adjustable";
                            returnString[1] = "ExpectedMin_Adjustable";
                            returnString[2] = "QRMode_Adjustable";
                            returnString[3] = "CellColor_Adjustable";
                            returnString[4] = "MirrorMode_Adjustable";
                            returnString[5] = "Quality_Adjustable";
                            returnString[6] = "MinCharCount_Adjustable";
                            break;
                        default:
                            returnString = new string[6];
                            returnString[0] = "Roi_Adjustable";
                            returnString[1] = "QRMode_Adjustable";
                            returnString[2] = "CellColor_Adjustable";
                            returnString[3] = "MirrorMode_Adjustable";                            
                            returnString[4] = "Quality_Adjustable";
                            returnString[5] = "MinCharCount_Adjustable";
                            break;
                    }
                }                                   
                return returnString;
            }
        }
        /// <summary>
        /// This and the following accessors only store and return their field: no range check and
        /// no view notification, unlike the EdgeCount setters.
        /// </summary>
        public System.Drawing.Point[] CORNERS
        {
            get { return corners; }
            set { corners = value; }
        }
        public string[] DECODED_STRING
        {
            get { return decodedStringArray; }
            set { decodedStringArray = value; }
        }
        public QualityParam[] QUALITY_PARAMS
        {
            get { return qualityArray; }
            set { qualityArray = value; }
        }
        /// <summary>
        /// Must not exceed CORNERS.Length / 4, because DMRoi reads four corners for every counted
        /// code.
        /// </summary>
        public int DM_FOUND
        {
            get { return dmFound; }
            set { dmFound = value; }
        }
        public int CELL_COLOR
        {
            get { return cellColor; }
            set { cellColor = value; }
        }
        public int MIRROR_MODE
        {
            get { return mirrorMode; }
            set { mirrorMode = value; }
        }      
        public int SPEED_MODE
        {
            get { return speedMode; }
            set { speedMode = value; }
        }
        public int LABEL_MODE
        {
            get { return labelMode; }
            set { labelMode = value; }
        }
        public string[] EXPECTED_STRINGS
        {
            get { return expectedStrings; }
            set { expectedStrings = value; }
        }    
        public int EXPECTED_MIN
        {
            get { return expectedMin; }
            set { expectedMin = value; }
        }
        public int EXPECTED_MAX
        {
            get { return expectedMax; }
            set { expectedMax = value; }
        }
      
        /// <summary>
        /// A change here takes effect on the next read of AdjustableFlags; the tracking
        /// constructors set it to 3.
        /// </summary>
        public int CHECK_TYPE
        {
            get { return CheckType; }
            set { CheckType = value; }
        }
        public bool AUTO
        {
            get { return auto; }
            set { auto = value; }
        }

        
        public int AVAILABLE_PARAM
        {
            get { return availableParam; }
            set { availableParam = value; }
        }
        public int MIN_CHAR_COUNT
        {
            get { return minCharCount; }
            set { minCharCount = value; }
        }
        public int MAX_CHAR_COUNT
        {
            get { return maxCharCount; }
            set { maxCharCount = value; }
        }
        public int CHAR_COUNT_FOUND
        {
            get { return charCountFound; }
            set { charCountFound = value; }
        }

        public bool CHAR_COUNT_ENABLED
        {
            get { return charCountEnabled; }
            set { charCountEnabled = value; }
        }

        /// <summary>
        /// The int constructor sets this, while the other constructors leave it at 0, which sends
        /// AdjustableFlags to its Data Matrix branch.
        /// </summary>
        public int CODE_READER_TYPE
        {
            get { return codeReaderType; }
            set { codeReaderType = value; }
        }

        public int QR_MODE
        {
            get { return qrMode; }
            set { qrMode = value; }
        }

        public int EXPECTED_QUALITY
        {
            get { return expectedQuality; }
            set { expectedQuality = value; }
        }
        public int QUALITY_VALUE
        {
            get { return calculatedQuality; }
            set { calculatedQuality = value; }
        }
        /// <summary>
        /// Returns an empty string, not a summary of settings or results.
        /// </summary>
        public override string ToString()
        {
            return "";
        }

        /// <summary>
        /// Turns a parameter event into a field change and a tool event. Types 0 to 3 set ROI x, y,
        /// width and height; 4 renames; 5 to 8 and 11 only report changed result columns; 10 asks
        /// for deletion; 50 and 51 add and remove an input by name. Any other type, such as 9, is
        /// ignored.
        /// </summary>
        public override void ParamChanged(object sebder, ParamEventArgs pe)
        {
            ToolEventArgs tee;
            String oldName;
            switch (pe.type)
            {
                case 0:
                    // int.Parse on the value's text throws FormatException for text like 12.5,
                    // before the ROI is touched.
                    xRoi = int.Parse(pe.value.ToString());
                    // The ROI is refreshed before the event fires, so listeners already see the
                    // new geometry.
                    _toolRoi.UpdateValue((int)UpdateValues.ROI);
                    tee = new ToolEventArgs((int)eventType.TOOL_AND_ROI_CHANGED, null);
                    ActivateToolEvent(tee);
                    break;
                case 1:
                    yRoi = int.Parse(pe.value.ToString());
                    _toolRoi.UpdateValue((int)UpdateValues.ROI);
                    tee = new ToolEventArgs((int)eventType.TOOL_AND_ROI_CHANGED, null);
                    ActivateToolEvent(tee);
                    break;
                case 2:
                    wRoi = int.Parse(pe.value.ToString());
                    _toolRoi.UpdateValue((int)UpdateValues.ROI);
                    tee = new ToolEventArgs((int)eventType.TOOL_AND_ROI_CHANGED, null);
                    ActivateToolEvent(tee);
                    break;
                case 3:
                    hRoi = int.Parse(pe.value.ToString());
                    _toolRoi.UpdateValue((int)UpdateValues.ROI);
                    tee = new ToolEventArgs((int)eventType.TOOL_AND_ROI_CHANGED, null);
                    ActivateToolEvent(tee);
                    break;
                case 4:
                    oldName = ToolName;
                    this.ToolName = (string)pe.value;
                    // The event carries the previous name, read before the assignment above.
                    tee = new ToolEventArgs((int)eventType.TOOL_NAME_CHANGED, oldName);
                    ActivateToolEvent(tee);
                    break;
                case 5:
                    // No value is stored for types 5 to 8 or 11; the event only tells listeners
                    // that the result columns changed.
                    tee = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, null);
                    ActivateToolEvent(tee);
                    break;

                case 6:
                    tee = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, null);
                    ActivateToolEvent(tee);
                    break;

                case 7:
                    tee = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, null);
                    ActivateToolEvent(tee);
                    break;

                case 8:
                    tee = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, null);
                    ActivateToolEvent(tee);
                    break;
                case 11:
                    tee = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED, null);
                    ActivateToolEvent(tee);
                    break;
                case 10:
                    tee = new ToolEventArgs((int)eventType.DELETE_TOOL_CALLED, null);
                    ActivateToolEvent(tee);
                    break;
                case 50:
                    // The value is converted to a string first, and under Convert.ToString a null
                    // value becomes an empty string.
                    AddInput(Convert.ToString(pe.value));
                    tee = new ToolEventArgs((int)eventType.INPUT_TOOL_ADDED, null);
                    ActivateToolEvent(tee);
                    break;
                case 51:
                    RemoveInput(Convert.ToString(pe.value));
                    tee = new ToolEventArgs((int)eventType.INPUT_TOOL_REMOVED, null);
                    ActivateToolEvent(tee);
                    break;
            }
        }
        /// <summary>
        /// A set of nine quality grades, each a double named by its field; QUALITY_PARAMS holds an
        /// array of these.
        /// </summary>
        public struct QualityParam
        {
            public double symbol_contrast_grade;
            public double axial_nonuniformity_grade;
            public double grid_nonuniformity_grade;
            public double fixed_pattern_damage_grade;
            public double QZ_damage_grade;
            public double unused_error_correction_grade;
            public double modulation_grade;
            public double decode_grade;
            public double overall_grade;
        }
    }
}
