/*
 * Translates between setting names and the byte codes used for them, in both directions. A static
 * constructor fills one Hashtable keyed by upper-case names, and GetByte reads it. The
 * Get...AsString methods go the other way: each is a separate switch that must be kept in step
 * with the table by hand. GetToolTypeFromString instead parses the shared ToolType enum. The enums
 * give callers typed names whose ToString output can be passed to GetByte.
 */
using System;
using System.Collections;

namespace VisionToolLibrary5
{
    /// <summary>
    /// Maps setting names to their protocol byte codes. The names are case-insensitive because the
    /// lookup upper-cases them.
    /// </summary>
    public static class ParamsTable
    {
        /// <summary>
        /// Keys are stored in upper case only and values are boxed bytes. The default Hashtable
        /// comparer is case-sensitive, so GetByte's upper-casing is what lets mixed-case names
        /// match.
        /// </summary>
        private static Hashtable codingTable;
        /// <summary>
        /// The CLR runs this once, before the first use of any member. If any Add here throws,
        /// every later access to the class fails with TypeInitializationException.
        /// </summary>
        static ParamsTable()
        {
            // Codes repeat across groups, so the same byte can mean different things; for example,
            // 0 means ASCII, VGA, CONTINUOUS, RISING, OFF, BRIGHTNESS, RECTANGULAR and UCHAR.
            // Hashtable.Add throws on a duplicate name, so every name must be unique.
            ParamsTable.codingTable = new Hashtable();
            //StringConding
            ParamsTable.codingTable.Add("ASCII", (byte)0);
            //CCDResolution
            ParamsTable.codingTable.Add("VGA", (byte)0);
            // GetResolutionString reverses this group by switching on Constants values rather than
            // on these literals, so the two places must agree.
            ParamsTable.codingTable.Add("QVGA", (byte)1);
            ParamsTable.codingTable.Add("QQVGA", (byte)2);
            //trigger mode
            ParamsTable.codingTable.Add("CONTINUOUS", (byte)0);
            ParamsTable.codingTable.Add("HARDWARE", (byte)1);
            ParamsTable.codingTable.Add("SOFTWARE", (byte)2);
            //trigger polarity
            ParamsTable.codingTable.Add("RISING", (byte)0);
            ParamsTable.codingTable.Add("FALLING", (byte)1);
            ParamsTable.codingTable.Add("BOTH", (byte)2);
            //illumination mode
            ParamsTable.codingTable.Add("OFF", (byte)0);
            ParamsTable.codingTable.Add("NORMAL", (byte)1);
            ParamsTable.codingTable.Add("POWER", (byte)2);
            // ON and PWR are aliases that share codes with NORMAL and POWER. A round trip
            // therefore changes the name: "ON" gives 1, and GetIllModeAsString(1) gives "NORMAL".
            ParamsTable.codingTable.Add("ON", (byte)1);
            ParamsTable.codingTable.Add("PWR", (byte)2);
            //serial parity, in the order of System.IO.Ports.Parity
            ParamsTable.codingTable.Add("NONE", (byte)0);
            ParamsTable.codingTable.Add("ODD", (byte)1);
            ParamsTable.codingTable.Add("EVEN", (byte)2);
            ParamsTable.codingTable.Add("MARK", (byte)3);
            ParamsTable.codingTable.Add("SPACE", (byte)4);
            //sensor model types
            ParamsTable.codingTable.Add("STANDARD", (byte)0);
            ParamsTable.codingTable.Add("ADVANCED", (byte)1);
            ParamsTable.codingTable.Add("IDENTIFICATION", (byte)2);
            ParamsTable.codingTable.Add("VSM", (byte)3);
            // Code 255 stands apart from the contiguous 0..3 range, and GetModelType handles it as
            // its own case.
            ParamsTable.codingTable.Add("UNIVERSAL", (byte)255);
            //ToolTypes
            ParamsTable.codingTable.Add("BRIGHTNESS", (byte)0);
            ParamsTable.codingTable.Add("CONTRAST", (byte)1);
            ParamsTable.codingTable.Add("PATTERNMATCH", (byte)2);
            ParamsTable.codingTable.Add("CONTOURMATCH", (byte)3);
            ParamsTable.codingTable.Add("EDGECOUNT", (byte)4);
            ParamsTable.codingTable.Add("OCV", (byte)5);
            ParamsTable.codingTable.Add("DATAMATRIX", (byte)6);
            ParamsTable.codingTable.Add("BARCODE", (byte)7);
            ParamsTable.codingTable.Add("POSITION", (byte)8);
            ParamsTable.codingTable.Add("WIDTH", (byte)9);

            //ROI types
            ParamsTable.codingTable.Add("RECTANGULAR", (byte)0);
            ParamsTable.codingTable.Add("CIRCULAR", (byte)1);
            ParamsTable.codingTable.Add("ELLIPTICAL", (byte)2);
            ParamsTable.codingTable.Add("PARALLELOGRAM", (byte)3);

            // These codes continue the tool-type numbering after 9, although they sit after the
            // ROI group; GetToolTypeAsString returns them for 10 to 14.
            ParamsTable.codingTable.Add("POSITIONLOCATOR", (byte)10);
            ParamsTable.codingTable.Add("WIDTHLOCATOR", (byte)11);
            ParamsTable.codingTable.Add("PATTERNMATCHLOCATOR", (byte)12);
            ParamsTable.codingTable.Add("SVEPATTERNMATCH", (byte)13);
            ParamsTable.codingTable.Add("SVEPATTERNMATCHLOCATOR", (byte)14);

            //Params types
            ParamsTable.codingTable.Add("UCHAR", (byte)0);
            // The parameter data-type codes run from 0 to 13 without gaps, and
            // GetParamsTypeAsString reverses them in the same order.
            ParamsTable.codingTable.Add("CHAR", (byte)1);
            ParamsTable.codingTable.Add("USHORT", (byte)2);
            ParamsTable.codingTable.Add("SHORT", (byte)3);
            ParamsTable.codingTable.Add("UINT", (byte)4);
            ParamsTable.codingTable.Add("INT", (byte)5);
            ParamsTable.codingTable.Add("ULONG", (byte)6);
            ParamsTable.codingTable.Add("LONG", (byte)7);
            ParamsTable.codingTable.Add("ULLONG", (byte)8);
            ParamsTable.codingTable.Add("LLONG", (byte)9);
            ParamsTable.codingTable.Add("FLOAT", (byte)10);
            ParamsTable.codingTable.Add("LFLOAT", (byte)11);
            ParamsTable.codingTable.Add("DOUBLE", (byte)12);
            ParamsTable.codingTable.Add("LDOUBLE", (byte)13);
        }

        /// <summary>
        /// Names of the illumination, trigger mode and trigger polarity settings, as GetByte takes
        /// them (ToString of a member).
        /// </summary>
        public enum MODE_PARAMS { OFF, NORMAL, POWER, ON, PWR }

        /// <summary>
        /// Here and in TRIGGER_POLARITY the member order matches the table codes, so casting a
        /// member to int gives the same byte as GetByte(member.ToString()). In MODE_PARAMS this
        /// holds only for OFF, NORMAL and POWER, because ON and PWR have ints 3 and 4 but codes 1
        /// and 2.
        /// </summary>
        public enum TRIGGER_MODE { CONTINUOUS, HARDWARE, SOFTWARE }

        public enum TRIGGER_POLARITY { RISING, FALLING, BOTH }

        /// <summary>
        /// A tool's name as the tool box sends it (any ToolType name, in any case); UNDEFINED for
        /// anything else.
        /// </summary>
        public static WPFResourceLibrary.Shared.ToolType GetToolTypeFromString(string toolName)
        {
            WPFResourceLibrary.Shared.ToolType toolType;
            // Enum.TryParse also accepts numeric strings, which IsDefined then filters. For
            // example, " ocv " trims and parses to ToolType.OCV, while "99" parses but is not a
            // defined member and so falls through.
            if (toolName != null && Enum.TryParse(toolName.Trim(), true, out toolType) && Enum.IsDefined(typeof(WPFResourceLibrary.Shared.ToolType), toolType))
                return toolType;
            // A null name, an unparsable name and an undefined value all end here.
            return WPFResourceLibrary.Shared.ToolType.UNDEFINED;
        }

        public static string GetParityAsString(byte parity)
        {
            // The cases follow the same 0..4 order as the parity group in the table, so a byte
            // from GetByte("EVEN") maps back to "EVEN".
            switch (parity)
            {
                case 0:
                    return "NONE";
                case 1:
                    return "ODD";
                case 2:
                    return "EVEN";
                case 3:
                    return "MARK";
                case 4:
                    return "SPACE";
                default:
                    return "";
            }
        }

        /// <summary>
        /// The sensor model's name; the names are the same in every language.
        /// </summary>
        public static string GetModelType(byte modelType, System.Globalization.CultureInfo culture)
        {
            // These names are in mixed case, unlike the table keys, but they still round-trip
            // through GetByte because of its upper-casing. For example, "Advanced" becomes
            // "ADVANCED", which gives 1. The culture argument plays no part in the switch.
            switch (modelType)
            {
                case 0:
                    return "Standard";
                case 1:
                    return "Advanced";
                case 2:
                    return "Identification";
                case 3:
                    return "VSM";
                case 255:
                    return "Universal";
                default:
                    return "";
            }
        }

        /// <summary>
        /// An unknown name returns null from the Hashtable, and the unboxing cast then throws
        /// NullReferenceException; a null itemName also throws.
        /// </summary>
        public static byte GetByte(string itemName)
        {
            // The stored value is a boxed byte, so the unboxing cast must be to byte exactly. For
            // example, "falling" upper-cases to "FALLING" and returns 1.
            return (byte)ParamsTable.codingTable[itemName.ToUpper()];
        }

        /// <summary>
        /// The Get...AsString methods reverse the table, and return an empty string for unknown
        /// codes.
        /// </summary>
        public static string GetResolutionString(byte resolution)
        {
            switch (resolution)
            {
                case Constants.HIGH_RES:
                    return "VGA";
                case Constants.MED_RES:
                    return "QVGA";
                case Constants.LOW_RES:
                    return "QQVGA";
                default:
                    return "";
            }
        }

        public static string GetTriggerModeAsString(byte triggerMode)//SE LA MODIFICO, MODIFICARLO ANCHE PER VIS.PANEL   VisionPanel.cs   public string TriggerMode
        {
            // For codes 0 to 2 the result equals ((TRIGGER_MODE)code).ToString(), because the enum
            // order matches these codes.
            switch (triggerMode)
            {
                case 0:
                    return "CONTINUOUS";
                case 1:
                    return "HARDWARE";
                case 2:
                    return "SOFTWARE";
                default:
                    return "";
            }
        }

        public static string GetTriggerPolarityAsString(byte triggerPolarity)
        {
            // This follows the same 0..2 order as TRIGGER_POLARITY, so the returned name feeds
            // straight back into GetByte.
            switch (triggerPolarity)
            {
                case 0:
                    return "RISING";
                case 1:
                    return "FALLING";
                case 2:
                    return "BOTH";
                default:
                    return "";
            }
        }

        public static string GetIllModeAsString(byte illMode)
        {
            // Only the canonical names come back. Codes 1 and 2 never return the aliases ON or
            // PWR, and codes 3 and 4, which MODE_PARAMS gives to ON and PWR as ints, return an
            // empty string here.
            switch (illMode)
            {
                case 0:
                    return "OFF";
                case 1:
                    return "NORMAL";
                case 2:
                    return "POWER";
                default:
                    return "";
            }
        }

        public static string GetToolTypeAsString(int type)
        {
            // This covers both the base tool codes 0..9 and the locator and SVE codes 10..14 from
            // the table.
            switch (type)
            {
                case 0:
                    return "BRIGHTNESS";
                case 1:
                    return "CONTRAST";
                case 2:
                    return "PATTERNMATCH";
                case 3:
                    return "CONTOURMATCH";
                case 4:
                    return "EDGECOUNT";
                case 5:
                    return "OCV";
                case 6:
                    return "DATAMATRIX";
                case 7:
                    return "BARCODE";
                case 8:
                    return "POSITION";
                case 9:
                    return "WIDTH";
                case 10:
                    return "POSITIONLOCATOR";
                case 11:
                    return "WIDTHLOCATOR";
                case 12:
                    return "PATTERNMATCHLOCATOR";
                case 13:
                    return "SVEPATTERNMATCH";
                case 14:
                    return "SVEPATTERNMATCHLOCATOR";
                default:
                    return "";
            }
        }
        /// <summary>
        /// The name of a tool type whose value is a protocol code (0..14).
        /// </summary>
        public static string GetToolTypeAsString(WPFResourceLibrary.Shared.ToolType type)
        {
            // Only the int switch decides the result; the enum member's own name is never
            // consulted, so any member whose value is outside 0..14 gives an empty string.
            return GetToolTypeAsString((int)type);
        }

        public static string GetRoiTypesAsString(int type)
        {
            // This reverses the ROI group, whose codes 0..3 overlap codes used by other groups, so
            // the caller must already know the byte is an ROI type.
            switch (type)
            {
                case 0:
                    return "RECTANGULAR";
                case 1:
                    return "CIRCULAR";
                case 2:
                    return "ELLIPTICAL";
                case 3:
                    return "PARALLELOGRAM";
                default:
                    return "";
            }
        }

        public static string GetStringCodingAsString(int type)
        {
            // Only one string coding, ASCII at 0, is defined, so every other value returns an
            // empty string.
            switch (type)
            {
                case 0:
                    return "ASCII";
                default:
                    return "";
            }
        }

        public static string GetParamsTypeAsString(int type)
        {
            // This mirrors the parameter data-type group from 0 (UCHAR) to 13 (LDOUBLE); a value
            // of 14 or more returns an empty string.
            switch (type)
            {
                case 0:
                    return "UCHAR";
                case 1:
                    return "CHAR";
                case 2:
                    return "USHORT";
                case 3:
                    return "SHORT";
                case 4:
                    return "UINT";
                case 5:
                    return "INT";
                case 6:
                    return "ULONG";
                case 7:
                    return "LONG";
                case 8:
                    return "ULLONG";
                case 9:
                    return "LLONG";
                case 10:
                    return "FLOAT";
                case 11:
                    return "LFLOAT";
                case 12:
                    return "DOUBLE";
                case 13:
                    return "LDOUBLE";
                default:
                    return "";
            }
        }
    }
}
