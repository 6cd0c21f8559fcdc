/*
 * Maps a ToolType to a new inspection element and classifies types as locators or logic gates.
 * CreateSVSTool first sends gate types to the gate branch. It then tries each kind's list of
 * ToolType aliases in a fixed order and returns the first match, or null. Lists are checked with
 * Array.IndexOf over enum values, so two names sharing a value act as one entry. IsLocator
 * supports the inspection's rule that a locator sits at index 0, and
 * GetToolTypeFromUserFriendlyString turns a stored name back into a ToolType.
 */
using System;
using WPFResourceLibrary.Shared;

namespace InspManagerDLL
{
    /// <summary>
    /// Creates the inspection's tool for a ToolType. Each kind answers to every name the program
    /// gives it (drag-and-drop keys, the names the VisionToolLibrary5 constructors set, the sensor
    /// codes), compared as values so that names sharing a value still work.
    /// </summary>
    public static class SVSToolFactory
    {
        /// <summary>User-friendly name of the single-line (edge) locator.</summary>
        public static string _sLocator_SingleLine = "EdgeLocator";

        private static bool Is(ToolType t, params ToolType[] names)
        {
            // Compares enum values, not names. Example: Is(ToolType.OR, ToolType.OR,
            // ToolType.LogicOr) is true, and if LogicOr and OR shared a value, either name would
            // match.
            return Array.IndexOf(names, t) >= 0;
        }

        /// <summary>Null for a type with no tool.</summary>
        public static SVSInspectionElement CreateSVSTool(ToolType type)
        {
            // A gate type never reaches the vision branch; if no gate class matches it, the result
            // is null.
            return IsLogicalTool(type) ? CreateLogicalTool(type) : CreateVisionTool(type);
        }

        /// <summary>Kept apart from the vision tools, which need WPF to be loaded at all.</summary>
        private static SVSInspectionElement CreateLogicalTool(ToolType t)
        {
            // The first matching line wins, so a value that appears in two lists goes to the
            // earlier class.
            if (Is(t, ToolType.AND, ToolType.TOOL_AND, ToolType.LogicAnd)) return new SVSLogicalAND(t);
            if (Is(t, ToolType.OR, ToolType.LogicOr)) return new SVSLogicalOR(t);
            if (Is(t, ToolType.NAND, ToolType.LOGICALNAND, ToolType.LogicNand)) return new SVSLogicalNAND(t);
            if (Is(t, ToolType.NOR, ToolType.LOGICALNOR, ToolType.LogicNor)) return new SVSLogicalNOR(t);
            if (Is(t, ToolType.NOT, ToolType.LOGICALNOT, ToolType.LogicNot)) return new SVSLogicalNOT(t);
            if (Is(t, ToolType.XOR, ToolType.LogicXor)) return new SVSLogicalXOR(t);
            if (Is(t, ToolType.XNOR, ToolType.LogicXNor, ToolType.LogicXnor)) return new SVSLogicalXNOR(t);
            if (Is(t, ToolType.MAJORITY, ToolType.LOGICALMAJORITY, ToolType.LogicMajority, ToolType.MajorityVote, ToolType.MAJ))
                return new SVSLogicalMAJORITY(t);
            return null;
        }

        private static SVSInspectionElement CreateVisionTool(ToolType t)
        {
            if (Is(t, ToolType.BRIGHTNESS, ToolType.Brightness, ToolType.BrightnessTool)) return new SVSBrightnessTool(t);
            if (Is(t, ToolType.CONTRAST, ToolType.Contrast, ToolType.CONTRAST_BLACK, ToolType.MultiContrast)) return new SVSContrastTool(t);
            // The SVE list is checked before the plain pattern-match list, so a value present in
            // both yields SVSSVEPatternMatch.
            if (Is(t, ToolType.SVEPATTERNMATCH, ToolType.SVEPATTERNMATCHLOCATOR, ToolType.PatternMatchSVE, ToolType.PatternMatchLocSVE,
                ToolType.SVE_PATTERN_MATCH_2, ToolType.PatterMatchCounter))
                return new SVSSVEPatternMatch(t);
            if (Is(t, ToolType.PATTERNMATCH, ToolType.PATTERNMATCHLOCATOR, ToolType.PatternMatch, ToolType.PatternMatchLocator,
                ToolType.PattenMatch, ToolType.SVE_PATTERN_MATCH, ToolType.SVE_PATTERN_MATCH_ELNOVEX,
                ToolType.TEMPLATEMATCH, ToolType.TEMPLATEMATCHLOCATOR, ToolType.TemplateMatch, ToolType.TemplateMatchLocator, ToolType.Match))
                return new SVSPatternMatch(t);
            if (Is(t, ToolType.SHAPEMATCHCOUNTER, ToolType.SHAPEMATCHLOCATOR, ToolType.SHAPEMATCHQUALITY, ToolType.ShapeMatchCounter,
                ToolType.ShapeMatchLocator, ToolType.ShapeMatchQuality, ToolType.SMCounter, ToolType.SMLocator, ToolType.SMQuality,
                ToolType.SINGLE_SHAPEMATCH, ToolType.COUNTER_SHAPEMATCH, ToolType.SHAPEMATCH))
                return new SVSShapeMatchTool(t);
            if (Is(t, ToolType.BARCODE, ToolType.BARCODELOCATOR, ToolType.BarCode, ToolType.Barcode, ToolType.BarcodeLocator,
                ToolType.BarCodeReader, ToolType.BcTransparent, ToolType.TOOL_BARCODE, ToolType.TOOL_DM))
                return new SVSBarcodeTool(t);
            // The locators are the tracking readers.
            if (Is(t, ToolType.QRCODELOCATOR, ToolType.QRCodeLocator, ToolType.QRCODE_TOOL_TRACKING)) return new SVSDataMatrixTool(t, 3);
            if (Is(t, ToolType.DATAMATRIXLOCATOR, ToolType.DataMatrixLocator, ToolType.MatrixReader, ToolType.DATA_MATRIX_TOOL_TRACKING))
                return new SVSDataMatrixTool(t, 1);
            if (Is(t, ToolType.QRCODE, ToolType.QRCode, ToolType.QrTransparent, ToolType.MicroQRCode, ToolType.QRCODE_TOOL))
                return new SVSDataMatrixTool(t, 2);
            if (Is(t, ToolType.DATAMATRIX, ToolType.DataMatrix, ToolType.DmTransparent, ToolType.DataCode, ToolType.DATA_MATRIX_TOOL))
                return new SVSDataMatrixTool(t, 0);
            if (Is(t, ToolType.EDGECOUNT, ToolType.EdgeCount, ToolType.EDGE_COUNT_TOOL)) return new SVSEdgeCount(t);
            // The same SVSEdgeLocator class serves the locator names and the plain position and
            // edge-tool names; only the stored ToolType differs.
            if (Is(t, ToolType.POSITION, ToolType.Position, ToolType.POSITIONLOCATOR, ToolType.EdgeLocator, ToolType.Locator,
                ToolType.PositionEval, ToolType.EdgeTool))
                return new SVSEdgeLocator(t);
            if (Is(t, ToolType.WIDTH, ToolType.Width, ToolType.WIDTHTOOL, ToolType.Calibre)) return new SVSCalibre(t);
            if (Is(t, ToolType.CONTOURMATCH, ToolType.ContourMatch, ToolType.ConTourMatch, ToolType.ContourMatchTool,
                ToolType.ContourMatchEx, ToolType.ContourMatchMask, ToolType.ContourMatch_360))
                return new SVSContourMatchTool(t);
            if (Is(t, ToolType.OCV)) return new SVSOcv(t);
            if (Is(t, ToolType.OCR, ToolType.Orc, ToolType.TMOCR)) return new SVSOcrTool(t);
            // Anything not listed returns null here, which document loading turns into an
            // SVSException.
            return null;
        }

        /// <summary>The logic gates, as WPFResourceLibrary classifies them.</summary>
        public static bool IsLogicalTool(ToolType type)
        {
            // Uses an extension method on ToolType from WPFResourceLibrary.Shared, so the gate set
            // is defined there.
            return type.IsLogicalTool();
        }

        /// <summary>The kinds that locate the part for the other tools; the inspection keeps one at index 0.</summary>
        public static bool IsLocator(ToolType t)
        {
            // Only these names count as locators. Plain PATTERNMATCH or BARCODE are not locators
            // even though the same class serves them. ToolGroupLocator is classified here, but
            // CreateSVSTool makes no tool for it.
            return Is(t, ToolType.POSITIONLOCATOR, ToolType.PATTERNMATCHLOCATOR, ToolType.SVEPATTERNMATCHLOCATOR,
                ToolType.BARCODELOCATOR, ToolType.DATAMATRIXLOCATOR, ToolType.QRCODELOCATOR, ToolType.SHAPEMATCHLOCATOR,
                ToolType.TEMPLATEMATCHLOCATOR, ToolType.Locator, ToolType.BarcodeLocator, ToolType.DataMatrixLocator,
                ToolType.PatternMatchLocator, ToolType.PatternMatchLocSVE, ToolType.QRCodeLocator, ToolType.ShapeMatchLocator,
                ToolType.SMLocator, ToolType.TemplateMatchLocator, ToolType.EdgeLocator, ToolType.ToolGroupLocator);
        }

        /// <summary>The ToolType whose name matches (ignoring case); UNDEFINED when none does.</summary>
        public static ToolType GetToolTypeFromUserFriendlyString(string name)
        {
            // Linear search in GetNames order, ignoring case. Example: "qrcode" matches both
            // QRCODE and QRCode, and the name listed first wins. A null name never matches, so it
            // returns UNDEFINED.
            foreach (string n in Enum.GetNames(typeof(ToolType)))
            {
                if (n.Equals(name, StringComparison.OrdinalIgnoreCase))
                    return (ToolType)Enum.Parse(typeof(ToolType), n);
            }
            return ToolType.UNDEFINED;
        }
    }
}
