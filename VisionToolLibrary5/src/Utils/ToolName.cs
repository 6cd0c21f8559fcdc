/*
 * Turns a tool type into its display name for the current culture. The enum overload maps each
 * ToolType to a fixed resource key, then looks it up in a shared ResourceManager. The string
 * overload takes the key directly and returns an empty string when no resource exists. The culture
 * comes from Culture.GetCulture at each call, so the language can change without rebuilding
 * anything.
 */
using System;
using System.Text;
using System.Resources;
using System.Globalization;
using System.Reflection;
using WPFResourceLibrary.Shared;
  
namespace VisionToolLibrary5.Utils
{
    public static class ToolName
    {
        
        #region Constante
        /// <summary>
        /// Resource keys. Most match the ToolType member name, but POSITION and POSITIONLOCATOR are
        /// held in fields named EdgeTool and EdgeLocator, and IMAGE_SAVING uses the key IMAGESAVING
        /// without the underscore.
        /// </summary>
        static private string Brightness = "BRIGHTNESS";
        static private string ConTourMatch = "CONTOURMATCH";
        static private string Contrast = "CONTRAST";
        static private string EdgeCount = "EDGECOUNT";
        static private string Width = "WIDTH";
        static private string EdgeTool = "POSITION";
        static private string EdgeLocator = "POSITIONLOCATOR";
        static private string OCV = "OCV";
        

        static private string DataMatrix = "DATAMATRIX";
        static private string DataMatrixLocator = "DATAMATRIXLOCATOR";
        static private string QRCode = "QRCODE";
        static private string QRCodeLocator = "QRCODELOCATOR";
        static private string Barcode = "BARCODE";
        static private string BarcodeLocator = "BARCODELOCATOR";
        static private string PatternMatch = "PATTERNMATCH";
        static private string PatternMatchLocator = "PATTERNMATCHLOCATOR";

        static private string SVEPatternMatch = "SVEPATTERNMATCH";
        static private string SVEPatternMatchLocator = "SVEPATTERNMATCHLOCATOR";

        static private string ShapeMatchCounter = "SHAPEMATCHCOUNTER";
        static private string ShapeMatchQuality = "SHAPEMATCHQUALITY";
        static private string ShapeMatchLocator = "SHAPEMATCHLOCATOR";

        static private string TemplateMatch = "TEMPLATEMATCH";
        static private string TemplateMatchLocator = "TEMPLATEMATCHLOCATOR";
        static private string OCR = "OCR";
        static private string And = "AND";
        static private string Or = "OR";
        static private string NAnd = "NAND";
        static private string NOr = "NOR";
        static private string Not = "NOT";
        static private string Majority = "MAJORITY";
        static private string Xor = "XOR";
        static private string Xnor = "XNOR";
        static private string ImageSaving = "IMAGESAVING";

        /// <summary>
        /// Created once when the class is first used and shared by both overloads; culture is
        /// passed per lookup rather than fixed here.
        /// </summary>
        static private ResourceManager rm = new ResourceManager("VisionToolLibrary5.Labels.OBRAVIK.ToolDefaultName.culture", typeof(ToolName).Assembly);
        #endregion

        /// <summary>
        /// A ToolType not listed in the switch keeps the empty key. GetString's result is returned
        /// as is, so this overload can return null when a key has no entry.
        /// </summary>
        public static string GetToolName(ToolType toolType)
        {
            String toolName = "";
            switch (toolType)
            {
                case ToolType.BRIGHTNESS:toolName = Brightness; break;
                case ToolType.CONTOURMATCH:toolName = ConTourMatch; break;
                case ToolType.CONTRAST:toolName = Contrast; break;
                case ToolType.EDGECOUNT:toolName = EdgeCount; break;
                case ToolType.POSITIONLOCATOR:toolName = EdgeLocator; break;
                case ToolType.POSITION:toolName = EdgeTool; break;
                case ToolType.DATAMATRIX:toolName = DataMatrix; break;
                case ToolType.DATAMATRIXLOCATOR:toolName = DataMatrixLocator; break;
                case ToolType.QRCODE:toolName = QRCode; break;
                case ToolType.QRCODELOCATOR:toolName = QRCodeLocator; break;
                case ToolType.BARCODE:toolName = Barcode; break;
                case ToolType.BARCODELOCATOR:toolName = BarcodeLocator; break;
                case ToolType.OCV:toolName = OCV; break;
                case ToolType.PATTERNMATCH:toolName = PatternMatch; break;
                case ToolType.PATTERNMATCHLOCATOR:toolName = PatternMatchLocator; break;
                case ToolType.SVEPATTERNMATCH:toolName = SVEPatternMatch; break;
                case ToolType.SVEPATTERNMATCHLOCATOR:toolName = SVEPatternMatchLocator; break;
                case ToolType.WIDTH:toolName = Width; break;
                case ToolType.SHAPEMATCHCOUNTER:toolName = ShapeMatchCounter; break;
                case ToolType.SHAPEMATCHQUALITY:toolName = ShapeMatchQuality; break;
                case ToolType.SHAPEMATCHLOCATOR: toolName = ShapeMatchLocator; break;
                case ToolType.TEMPLATEMATCH: toolName = TemplateMatch; break;
                case ToolType.TEMPLATEMATCHLOCATOR: toolName = TemplateMatchLocator; break;
                case ToolType.OCR: toolName = OCR; break;
                case ToolType.AND: toolName = And; break;
                case ToolType.OR: toolName = Or; break;
                case ToolType.NAND: toolName = NAnd; break;
                case ToolType.NOR: toolName = NOr; break;
                case ToolType.NOT: toolName = Not; break;
                case ToolType.MAJORITY: toolName = Majority; break;
                case ToolType.XNOR: toolName = Xnor; break;
                case ToolType.XOR: toolName = Xor; break;
                // Passing the enum name "IMAGE_SAVING" to the string overload would not find this
                // key, so callers with a ToolType should use this overload.
                case ToolType.IMAGE_SAVING: toolName = ImageSaving; break;
            }
            return rm.GetString(toolName, Culture.GetCulture());
        }

        /// <summary>
        /// The string is used as the resource key without mapping. A missing entry becomes an empty
        /// string, and a null argument makes GetString throw.
        /// </summary>
        public static string GetToolName(string toolType)
        {
            string toolName = rm.GetString(toolType, Culture.GetCulture());
            if (toolName == null) { return "";}
            return toolName;
        }


    }
}
