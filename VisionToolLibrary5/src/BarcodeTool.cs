/*
 * Stores the settings and results of a barcode or data-matrix check for the tool framework,
 * building on Tool's ROI handling. The settings are the expected code type, expected strings,
 * quality band, character-count limits and checksum switches; the results are decoded strings,
 * types and quality grades, kept in plain property-backed fields. The constructors choose the tool
 * type and the keys of the result string list from the check type. ParamChanged turns view events
 * into ROI field updates and host tool events. The two code-type properties mirror each other
 * through UpdateCodeType_15 and UpdateCodeType_14, so setting either keeps both enum fields in
 * step.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using VisionToolLibrary5.Utils;

namespace VisionToolLibrary5
{
    public class BarcodeTool : Tool 
    {
        #region AdjustableFlags
        /// <summary>
        /// These names match the strings that AdjustableFlags returns (for example
        /// "Quality_Adjustable" and "CodeType_Adjustable"); none of the fields is read or written
        /// in this class.
        /// </summary>
        protected bool CheckType_Adjustable;
        protected bool ExpectedString_Adjustable;
        protected bool CodeType_Adjustable;
        protected bool CheckSumC39_Adjustable;
        protected bool CheckSumI25_Adjustable;
        protected bool Quality_Adjustable;          
        protected bool ExpectedMin_Adjustable;      
        protected bool ExpectedMax_Adjustable;      
        protected bool Auto_Adjustable;
        protected bool MinCharExpected_Adjustable;        
        protected bool MaxCharExpected_Adjustable;
        protected bool ShortInterleaved_Adjustable;
        #endregion
        #region variables
        private System.Drawing.Point[] corners;

        private string[] decodedStringArray;
        private int[] decodedTypeArray;
        /// <summary>
        /// The parameterless and ROI constructors start this as a one-element array holding an
        /// empty string, so EXPECTED_STRINGS does not return null unless a caller assigns null.
        /// </summary>
        private string[] expectedStrings;

        private int bcFound;
        /// <summary>
        /// Chooses the tool type and result keys in the checkType constructor (3 gives the
        /// data-matrix tool) and the flag list in AdjustableFlags (2 adds ExpectedMin_Adjustable);
        /// it stays 0 for the other two constructors.
        /// </summary>
        private int CheckType;

        /// <summary>
        /// Both code-type fields start at TC_ANY and are kept paired by the two Update methods,
        /// with every other value shifted by one between the enums.
        /// </summary>
        private BC_CODE_TYPES typeCode = BC_CODE_TYPES.TC_ANY;
        private BC_CODE_TYPES_15 typeCode_15 = BC_CODE_TYPES_15.TC_ANY;
        private int[] decodingResultArray;
        //Quality param
        public struct QualityParam
        {
            /// <summary>
            /// Grades are stored as doubles, while the four clear-zone grades below are whole
            /// numbers; QUALITY_PARAMS_CALC holds an array of these.
            /// </summary>
            public double decode_grad,
                   symbol_contrast_grad,
                   min_reflectance_grad,
                   global_threshold_grad,
                   min_edge_contrast_grad,
                   modulation_grad,
                   defects_grad,
                   decodability_grad,
                   overall_grade_grad;
            public Int32 gradeClearZoneLeft, 
                         gradeClearZoneRight,
                         gradeClearZoneTop,
                         gradeClearZoneBottom;
        };
        private bool checkSumC39 = true;
        private bool checkSumI25 = true;
        protected bool qualityParam = true;
        private int expectedQuality;
        private int calculatedQuality;

        /// <summary>
        /// The expected band defaults to 0 through 100; this class never compares expectedMin and
        /// expectedMax, so nothing here enforces min &lt;= max.
        /// </summary>
        private int expectedMin;
        private int expectedMax = 100;
        private bool auto;
        private bool differentTypeFound;

        /// <summary>
        /// The default character-count window is 0 to 200.
        /// </summary>
        private int minCharExpected = 0;
        private int maxCharExpected = 200;
        private int charCountFound;
        private bool charCountEnabled;
        private bool shortInterleaved;
        private BarcodeTool.QualityParam[] qualityArray;


        #endregion
        #region constructors
        /// <summary>
        /// constructor automatically sets the toolType and adds a single   
        /// empty string to the expectedStrings array.
        /// </summary>
        public BarcodeTool(){
            multipleViewFlag = true;
            expectedStrings = new string[] { "" };
			_toolName = "BarcodeTool";
			// The list is cleared before the keys are added, so it ends up holding only the keys
			// below, each flagged true, whatever the base constructors put in it.
			resultStringParameterList.Clear();
			resultStringParameterList.Add("toolName",true);
			resultStringParameterList.Add("logicResult",true);
			resultStringParameterList.Add("ROI_X",true);
			resultStringParameterList.Add("ROI_Y",true);
			resultStringParameterList.Add("ROI_alpha",true);
			resultStringParameterList.Add("codeType",true);
			resultStringParameterList.Add("objNumber",true);
			resultStringParameterList.Add("resString",true);
			resultStringParameterList.Add("qualityVal",true);
			resultStringParameterList.Add("qualityDetails",true);
			resultStringParameterList.Add("foundCharCount",true);
			resultStringParameterList.Add("resX",true);
			resultStringParameterList.Add("resY",true);
			resultStringParameterList.Add("resAlpha",true);
        }

		/// <summary>
		/// Runs the parameterless constructor first and then replaces its result list. CheckType 3
		/// gives the data-matrix tool with resX, resY and resAlpha but no objNumber. Any other
		/// value, for example 0 or 2, gives the barcode tool with objNumber placed before codeType
		/// and no position keys.
		/// </summary>
		public BarcodeTool(int checkType) : this()
		{
			// The check type is stored before the switch because the switch and AdjustableFlags
			// both read it through CHECK_TYPE.
			CHECK_TYPE = checkType;
			switch(CHECK_TYPE)
			{
				case 3:
					toolType = WPFResourceLibrary.Shared.ToolType.TOOL_DM;
					resultStringParameterList.Clear();
					resultStringParameterList.Add("toolName",true);
					resultStringParameterList.Add("logicResult",true);
					resultStringParameterList.Add("ROI_X",true);
					resultStringParameterList.Add("ROI_Y",true);
					resultStringParameterList.Add("ROI_alpha",true);
					resultStringParameterList.Add("codeType",true);
					resultStringParameterList.Add("resString",true);
					resultStringParameterList.Add("qualityVal",true);
					resultStringParameterList.Add("qualityDetails",true);
					resultStringParameterList.Add("foundCharCount",true);
					resultStringParameterList.Add("resX",true);
					resultStringParameterList.Add("resY",true);
					resultStringParameterList.Add("resAlpha",true);
					break;
				default:
					toolType = WPFResourceLibrary.Shared.ToolType.TOOL_BARCODE;
					resultStringParameterList.Clear();
					resultStringParameterList.Add("toolName",true);
					resultStringParameterList.Add("logicResult",true);
					resultStringParameterList.Add("ROI_X",true);
					resultStringParameterList.Add("ROI_Y",true);
					resultStringParameterList.Add("ROI_alpha",true);
					resultStringParameterList.Add("objNumber",true);
					resultStringParameterList.Add("codeType",true);
					resultStringParameterList.Add("resString",true);
					resultStringParameterList.Add("qualityVal",true);
					resultStringParameterList.Add("qualityDetails",true);
					resultStringParameterList.Add("foundCharCount",true);
					break;
			}
		}

        /// <summary>
        /// The base constructor assigns ToolRoi and installs numberOfViews views from barcodeParams
        /// before this body runs. This constructor does not chain to the parameterless one, so it
        /// repeats that setup itself, always uses the barcode tool type, and leaves CHECK_TYPE at
        /// 0.
        /// </summary>
        public BarcodeTool(ROI roi, ParamView[] barcodeParams): base(roi,barcodeParams)
        {
			toolType = WPFResourceLibrary.Shared.ToolType.TOOL_BARCODE;

            multipleViewFlag = true;
            expectedStrings = new string[] { "" };
			_toolName = "BarcodeTool";
			resultStringParameterList.Clear();
			resultStringParameterList.Add("toolName",true);
			resultStringParameterList.Add("logicResult",true);
			resultStringParameterList.Add("ROI_X",true);
			resultStringParameterList.Add("ROI_Y",true);
			resultStringParameterList.Add("ROI_alpha",true);
			resultStringParameterList.Add("objNumber",true);
			resultStringParameterList.Add("codeType",true);
			resultStringParameterList.Add("resString",true);
			resultStringParameterList.Add("qualityVal",true);
			resultStringParameterList.Add("qualityDetails",true);
			resultStringParameterList.Add("foundCharCount",true);
        }
        #endregion
        #region virtual methods
        /// <summary>
        /// Replaces Tool's flag list rather than extending it, so of the base names only
        /// Roi_Adjustable remains. Check types 0, 1 and every value outside 0 to 2 give the same
        /// four flags. For example, CHECK_TYPE 3 falls to the default branch.
        /// </summary>
        public override string[] AdjustableFlags
        {
            get
            {
                string[] flags = null;
                switch (CHECK_TYPE)
                {

                    case 0:
                    case 1:
                        flags = new string[] { "Roi_Adjustable", "Quality_Adjustable", "CodeType_Adjustable", "MinCharExpected_Adjustable"};
                        break;
                    case 2:
                        flags = new string[] { "Roi_Adjustable", "Quality_Adjustable", "ExpectedMin_Adjustable", "CodeType_Adjustable", "MinCharExpected_Adjustable" };
                        break;
                    default:
                        flags = new string[] { "Roi_Adjustable", "Quality_Adjustable", "CodeType_Adjustable", "MinCharExpected_Adjustable" };
                        break;
                }
                
                return flags;
            }
        }
        /// <summary>
        /// This is the result string that is sent after the execution of this tool.
        /// </summary>
        public override string ToString()
        {
            // Tool declares ToString abstract, so this override is required; it returns an empty
            // string.
            return "";
            
        }
        #endregion
        #region accessors
        /// <summary>
        /// This is the accessor member for the corners. It maintains an array
        /// of four Points containing the real coordinates in the source image of the found barcode corners
        /// </summary>
        public Point[] CORNERS
        {
            get
            {
                return corners;
            }
            set
            {
                corners = value;
            }
        }

        /// <summary>
        /// This is the Accessor member for the decodedString Array. It contains the datastring of the found barcodes.
        /// </summary>
        public string[] DECODED_STRING
        {
            get
            {
                return decodedStringArray;
            }
            set
            {
                decodedStringArray = value;
            }
        }
        public QualityParam[] QUALITY_PARAMS_CALC
        {
            get
            {
                return qualityArray;
            }
            set
            {
                qualityArray = value;
            }
        }
        /// <summary>
        /// accessor for decodedTypeArray
        /// </summary>
        public int[] DECODED_TYPES
        {
            set
            {
                decodedTypeArray = value;
            }
            get
            {
                return decodedTypeArray;
            }
        }
        /// <summary>
        /// This is the accessor member for the %decodingResult array.
        /// It's filled in the update method after a sucessful decoding.
        /// </summary>
        public int[] DECODED_RESULTS
        {
            set
            {
                decodingResultArray = value;
            }
            get
            {
                return decodingResultArray;
            }
        }
        /// <summary>
        /// This is the accessor member for the %bcFound member that contains
        /// information on how many valid barcodes were found in the image being processed.
        /// </summary>
        public int BC_FOUND 
        {
            get
            {
                return bcFound;
            }
            set
            {
                bcFound = value;
            }
        }
        /// <summary>
        /// This is the accessor for the expectedStrings Array
        /// </summary>
        public string[] EXPECTED_STRINGS 
        { 
            get
            {
                return expectedStrings;
            }
            set
            {
                expectedStrings = value;
            }
        }   
        /// <summary>
        /// This is the Accessor for the expectedMin attribute
        /// </summary>
        public int EXPECTED_MIN 
        { 
            get
            {
                return expectedMin;
            }
            set
            {
                expectedMin = value; 
            }
        }
        public int EXPECTED_MAX
        {
            get
            {
                return expectedMax;
            }
            set
            {
                expectedMax = value;
            }
        }
        public int CHECK_TYPE 
        { 
            get
            {
                return CheckType;
            }
            set
            {
                CheckType = value;
            }
        }
        /// <summary>
        /// this is the accessor for the expectedCode member
        /// </summary>
        public BC_CODE_TYPES EXPECTED_TYPE_CODE
        {
            get
            {
                return typeCode;
            }
            set
            {
                typeCode = value;
                // Every non-null view is refreshed with the PARAMS code before the 15.x field is
                // synced, so a view that reads EXPECTED_TYPE_CODE_15 during this refresh still
                // gets the previous value.
                foreach (ParamView pw in _toolParams)
                {
                    if (pw != null)
                    {
                        pw.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
                // UpdateCodeType_15 writes the typeCode_15 field directly rather than the
                // EXPECTED_TYPE_CODE_15 property, which keeps the two setters from calling each
                // other in a loop.
                this.UpdateCodeType_15(value);
            }
        }
        /// <summary>
        /// New Accessor  versione 15.x
        /// </summary>
        public BC_CODE_TYPES_15 EXPECTED_TYPE_CODE_15
        {
            get
            {
                return typeCode_15;
            }
            set
            {
                // Mirrors EXPECTED_TYPE_CODE: it stores the value, refreshes the views, and then
                // derives the older enum through a field write so no setter recursion occurs.
                typeCode_15 = value;

                foreach (ParamView pw in _toolParams)
                {
                    if (pw != null)
                    {
                        pw.UpdateValue((int)UpdateValues.PARAMS);
                    }
                }
                this.UpdateCodeType_14(value);
            }
        }
        /// <summary>
        /// This is the accessor for the checkSumC39 member
        /// </summary>
        public bool CHECK_SUM_C39
        {
            get
            {
                return checkSumC39;
            }
            set
            {
                checkSumC39 = value;
            }
        }
        /// <summary>
        /// This is the accessor for the checkSumI25 member
        /// </summary>
        public bool CHECK_SUM_I25
        {
            get
            {
                return checkSumI25;
            }
            set
            {
                checkSumI25 = value;
            }
        }
        public bool AUTO
        {
            set
            {
                auto = value;
            }
            get
            {
                return auto;
            }
        }
        public bool DIFFERENT_TYPE_FOUND
        {
            set 
            { 
                differentTypeFound = value;
            }
            get
            {
                return differentTypeFound;
            }
        }
        public int EXPECTED_QUALITY
        {
            set
            {
                expectedQuality = value;
            }
            get
            {
                return expectedQuality;
            }
        }
        public int QUALITY_VALUE
        {
            set
            {
                calculatedQuality = value;
            }
            get
            {
                return calculatedQuality;
            }
        }
        public int MIN_CHAR_EXPECTED
        {
            get
            {
                return minCharExpected;
            }
            set
            {
                minCharExpected = value;
            }
        }
        public int MAX_CHAR_EXPECTED
        {
            get
            {
                return maxCharExpected;
            }
            set
            {
                maxCharExpected = value;
            }
        }
        public int CHAR_COUNT_FOUND
        {
            get
            {
                return charCountFound;
            }
            set
            {
                charCountFound = value;
            }
        }
        public bool CHAR_COUNT_ENABLED
        {
            get
            {
                return charCountEnabled;
            }
            set
            {
                charCountEnabled = value;
            }
        }
        public bool SHORT_INTERLEAVED
        {
            get
            {
                return shortInterleaved;
            }
            set
            {
                shortInterleaved = value;
            }
        }
        #endregion
        /// <summary>
        /// This is the parameter changed event handler. It acts accordingly to which parameter
        /// is changing, directly updating it.
        /// </summary>
        /// <param name="sebder"></param>
        /// <param name="pe"></param>
        public override void ParamChanged(object sebder, ParamEventArgs pe)
		{
			//deal with the spin control events
			switch(pe.type)
			{
				// Cases 0 to 3 parse the value's text with Int32.Parse, which throws on
				// non-numeric or out-of-range text before any field changes. For example, a value
				// of "120" sets xRoi to 120. Then the ROI is asked to refresh with the ROI code
				// and the host is told that the tool and ROI changed; _toolRoi must already be set
				// for this to work.
				case (0):
					xRoi = Int32.Parse(pe.value.ToString());
					_toolRoi.UpdateValue((int)UpdateValues.ROI);
					ToolEventArgs tea = new ToolEventArgs((int)eventType.TOOL_AND_ROI_CHANGED,null);
					ActivateToolEvent(tea);
					break;
				case (1):
					yRoi = Int32.Parse(pe.value.ToString());
					_toolRoi.UpdateValue((int)UpdateValues.ROI);
					tea = new ToolEventArgs((int)eventType.TOOL_AND_ROI_CHANGED,null);
					ActivateToolEvent(tea);
					break;
				case (2):
					wRoi = Int32.Parse(pe.value.ToString());
					_toolRoi.UpdateValue((int)UpdateValues.ROI);
					tea = new ToolEventArgs((int)eventType.TOOL_AND_ROI_CHANGED,null);
					ActivateToolEvent(tea);
					break;
				case (3):
					hRoi = Int32.Parse(pe.value.ToString());
					_toolRoi.UpdateValue((int)UpdateValues.ROI);
					tea = new ToolEventArgs((int)eventType.TOOL_AND_ROI_CHANGED,null);
					ActivateToolEvent(tea);
					break;
				case (4):
					// The old name is captured before the assignment so that the TOOL_NAME_CHANGED
					// event can carry the previous name to the host.
					string oldName = ToolName;
					ToolName = (string)pe.value;
					ActivateToolEvent(new ToolEventArgs((int)eventType.TOOL_NAME_CHANGED,oldName));
					break;
				case(5):
					// Cases 5 to 9, 11 and 12 change no state here; they only tell the host that
					// the result parameter list changed. Case 10 asks for deletion, and any
					// unlisted code is ignored.
					tea = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED,null);
					ActivateToolEvent(tea);
					break;
				case(6):
					tea = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED,null);
					ActivateToolEvent(tea);
					break;
				case(7):
					tea = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED,null);
					ActivateToolEvent(tea);
					break;
				case(8):
					tea = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED,null);
					ActivateToolEvent(tea);
					break;
				case(9):
					tea = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED,null);
					ActivateToolEvent(tea);
					break;
				case(11):
					tea = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED,null);
					ActivateToolEvent(tea);
					break;
				case(12):
					tea = new ToolEventArgs((int)eventType.RESULT_PARAMETERLIST_CHANGED,null);
					ActivateToolEvent(tea);
					break;
				case(10):
					tea = new ToolEventArgs((int)eventType.DELETE_TOOL_CALLED,null);
					ActivateToolEvent(tea);
					break;
				case(50):
					// The value is converted with Convert.ToString, so a non-string payload is
					// still passed to AddInput as text; case 51 does the same for RemoveInput.
					this.AddInput(System.Convert.ToString(pe.value));
					tea = new ToolEventArgs((int)eventType.INPUT_TOOL_ADDED,null);
					ActivateToolEvent(tea);
					break;
				case(51):
					this.RemoveInput(System.Convert.ToString(pe.value));
					tea = new ToolEventArgs((int)eventType.INPUT_TOOL_REMOVED,null);
					ActivateToolEvent(tea);
					break;

				default:
					break;
			}
				
		}

        /// <summary>
        /// Maps the older code enum onto the 15.x enum. TC_ANY maps to TC_ANY, and any other value
        /// moves down by one in numeric value; for example, underlying value 5 becomes 4.
        /// </summary>
        protected void UpdateCodeType_15(BC_CODE_TYPES tc)
        {
            if (tc == BC_CODE_TYPES.TC_ANY)
                typeCode_15 = BC_CODE_TYPES_15.TC_ANY;
            else
            {
                // An enum cast from an int does not check that the number is a defined member, so
                // an out-of-range result is stored as it is rather than rejected.
                typeCode_15 = (BC_CODE_TYPES_15)(Convert.ToInt32(tc) - 1);
            }
        }

        /// <summary>
        /// Inverse of UpdateCodeType_15: a 15.x value of 4 becomes 5 in the older enum. A round
        /// trip through both methods therefore returns the original value, and TC_ANY stays TC_ANY
        /// in both directions.
        /// </summary>
        protected void UpdateCodeType_14(BC_CODE_TYPES_15 tc15)
        {
            if(tc15 == BC_CODE_TYPES_15.TC_ANY)
                typeCode = BC_CODE_TYPES.TC_ANY;
            else
            {
                typeCode = (BC_CODE_TYPES)(Convert.ToInt32(tc15) + 1);
            }
        }
       

    }
}
