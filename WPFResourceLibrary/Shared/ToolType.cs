namespace WPFResourceLibrary.Shared
{
    /// <summary>
    /// The type of a tool. The callers name each tool under up to three spellings: the sensor's
    /// resource key (BRIGHTNESS), the lookup name (Brightness) and the name the tool class sets
    /// (BrightnessTool). Those spellings share one value, so a tool's own type finds its cursor,
    /// help page, parameter view and name. No switch of the callers holds two names of one row.
    /// ToString gives one name of a row: the runtime binary-searches the names sorted by value
    /// (equal values in declaration order). TOOL_LOGICALOUTPUT must print "OUTPUT", the key
    /// prefix of the output names OUTPUT1..4; the order of that row is chosen so that it does
    /// (ToolTypeTests checks it), so re-check after adding or removing names.
    /// Vision tools use 0..29 (0..14 are the sensor protocol codes of ParamsTable) and 100 up,
    /// logical gates 30..39, outputs and other inspection parts 40..49; -1 is no tool. The values
    /// are written into inspection streams and files, so they stay as they are.
    /// </summary>
    public enum ToolType
    {
        NONE = -1, TOOL_NONE = NONE, UNDEFINED = NONE, Unknown = NONE, Budda = NONE,

        BRIGHTNESS = 0, Brightness = BRIGHTNESS, BrightnessTool = BRIGHTNESS,
        CONTRAST = 1, Contrast = CONTRAST, CONTRAST_BLACK = CONTRAST,
        PATTERNMATCH = 2, PatternMatch = PATTERNMATCH, PattenMatch = PATTERNMATCH, SVE_PATTERN_MATCH = PATTERNMATCH, SVE_PATTERN_MATCH_ELNOVEX = PATTERNMATCH,
        CONTOURMATCH = 3, ContourMatch = CONTOURMATCH, ConTourMatch = CONTOURMATCH, ContourMatchTool = CONTOURMATCH,
        EDGECOUNT = 4, EdgeCount = EDGECOUNT, EDGE_COUNT_TOOL = EDGECOUNT,
        OCV = 5,
        DATAMATRIX = 6, DataMatrix = DATAMATRIX, DATA_MATRIX_TOOL = DATAMATRIX, DataCode = DATAMATRIX,
        BARCODE = 7, Barcode = BARCODE, BarCode = BARCODE, TOOL_BARCODE = BARCODE,
        POSITION = 8, EdgeTool = POSITION,
        WIDTH = 9, Width = WIDTH, WIDTHTOOL = WIDTH, Calibre = WIDTH,
        POSITIONLOCATOR = 10, EdgeLocator = POSITIONLOCATOR, PositionEval = POSITIONLOCATOR, Position = POSITIONLOCATOR,
        PATTERNMATCHLOCATOR = 12, PatternMatchLocator = PATTERNMATCHLOCATOR, GMB = PATTERNMATCHLOCATOR,
        SVEPATTERNMATCH = 13, PatternMatchSVE = SVEPATTERNMATCH, SVE_PATTERN_MATCH_2 = SVEPATTERNMATCH, PatterMatchCounter = SVEPATTERNMATCH,
        SVEPATTERNMATCHLOCATOR = 14, PatternMatchLocSVE = SVEPATTERNMATCHLOCATOR,
        DATAMATRIXLOCATOR = 15, DataMatrixLocator = DATAMATRIXLOCATOR, DATA_MATRIX_TOOL_TRACKING = DATAMATRIXLOCATOR, MatrixReader = DATAMATRIXLOCATOR,
        QRCODE = 16, QRCode = QRCODE, QRCODE_TOOL = QRCODE,
        QRCODELOCATOR = 17, QRCodeLocator = QRCODELOCATOR, QRCODE_TOOL_TRACKING = QRCODELOCATOR,
        BARCODELOCATOR = 18, BarcodeLocator = BARCODELOCATOR, BarCodeReader = BARCODELOCATOR,
        SHAPEMATCHCOUNTER = 19, ShapeMatchCounter = SHAPEMATCHCOUNTER, SMCounter = SHAPEMATCHCOUNTER, COUNTER_SHAPEMATCH = SHAPEMATCHCOUNTER,
        SHAPEMATCHQUALITY = 20, ShapeMatchQuality = SHAPEMATCHQUALITY, SMQuality = SHAPEMATCHQUALITY, SINGLE_SHAPEMATCH = SHAPEMATCHQUALITY,
        SHAPEMATCHLOCATOR = 21, ShapeMatchLocator = SHAPEMATCHLOCATOR, SMLocator = SHAPEMATCHLOCATOR, SHAPEMATCH = SHAPEMATCHLOCATOR,
        TEMPLATEMATCH = 22, TemplateMatch = TEMPLATEMATCH,
        TEMPLATEMATCHLOCATOR = 23, TemplateMatchLocator = TEMPLATEMATCHLOCATOR,
        OCR = 24,
        TOOL_DM = 25,

        AND = 30, LogicAnd = AND, TOOL_AND = AND,
        OR = 31, LogicOr = OR,
        XOR = 32, LogicXor = XOR,
        XNOR = 33, LogicXNor = XNOR, LogicXnor = XNOR,
        NAND = 34, LogicNand = NAND, LOGICALNAND = NAND,
        NOR = 35, LogicNor = NOR, LOGICALNOR = NOR,
        NOT = 36, LogicNot = NOT, LOGICALNOT = NOT,
        MAJORITY = 37, LogicMajority = MAJORITY, LOGICALMAJORITY = MAJORITY, MAJ = MAJORITY, MajorityVote = MAJORITY,

        TOOL_LOGICALOUTPUT = 40, OUTPUT = TOOL_LOGICALOUTPUT,
        OUTPUTMODE = 41,
        IMAGE_SAVING = 42, LT_IMAGESAVING = IMAGE_SAVING,
        STATISTIC = 43,
        RESULT = 44,

        // Tools named by one caller only, each its own value.
        Area = 100, BcTransparent, DmTransparent, QrTransparent, ChooseTool, ColorExtract, ContourCounter,
        ContourMatch_360, ContourMatchEx, ContourMatchMask, DetectFinder, FindObjectsCounter, FindObjectsMatch,
        FixtureOffset, GMC, GXMB, Locator, Match, MicroQRCode, MultiContrast, Orc, QualifyMaster, ShuffleCount,
        TMOCR, ToolGroupLocator, TrackingTool, TrackingToolEx
    }

    /// <summary>
    /// What part of an inspection a tool type is. OutputPanelContainer.AddTool asks in this order
    /// and takes the first match.
    /// </summary>
    public static class ToolTypeExtensions
    {
        /// <summary>A vision tool with a ROI on the image.</summary>
        public static bool IsControl(this ToolType type)
        {
            return (type >= ToolType.BRIGHTNESS && type < ToolType.AND) || type >= ToolType.Area;
        }

        /// <summary>A logical gate.</summary>
        public static bool IsLogicalTool(this ToolType type)
        {
            return type >= ToolType.AND && type <= ToolType.MAJORITY;
        }

        public static bool IsOutput(this ToolType type)
        {
            return type == ToolType.OUTPUT;
        }

        public static bool IsOutputMode(this ToolType type)
        {
            return type == ToolType.OUTPUTMODE;
        }

        public static bool IsImageSaving(this ToolType type)
        {
            return type == ToolType.IMAGE_SAVING;
        }
    }
}
