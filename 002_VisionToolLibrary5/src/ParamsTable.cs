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
        private static Hashtable codingTable;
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
            ParamsTable.codingTable.Add("QVGA", (byte)1);
            ParamsTable.codingTable.Add("QQVGA", (byte)2);
            //trigger mode
            ParamsTable.codingTable.Add("CONTINUOUS", (byte)0);
            ParamsTable.codingTable.Add("HARDWARE", (byte)1);
            //trigger polarity
            ParamsTable.codingTable.Add("RISING", (byte)0);
            ParamsTable.codingTable.Add("FALLING", (byte)1);
            ParamsTable.codingTable.Add("BOTH", (byte)2);
            //illumination mode
            ParamsTable.codingTable.Add("OFF", (byte)0);
            ParamsTable.codingTable.Add("NORMAL", (byte)1);
            ParamsTable.codingTable.Add("POWER", (byte)2);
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

            ParamsTable.codingTable.Add("POSITIONLOCATOR", (byte)10);
            ParamsTable.codingTable.Add("WIDTHLOCATOR", (byte)11);
            ParamsTable.codingTable.Add("PATTERNMATCHLOCATOR", (byte)12);
            ParamsTable.codingTable.Add("SVEPATTERNMATCH", (byte)13);
            ParamsTable.codingTable.Add("SVEPATTERNMATCHLOCATOR", (byte)14);

            //Params types
            ParamsTable.codingTable.Add("UCHAR", (byte)0);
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
        /// An unknown name returns null from the Hashtable, and the unboxing cast then throws
        /// NullReferenceException; a null itemName also throws.
        /// </summary>
        public static byte GetByte(string itemName)
        {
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
                case 0:
                    return "VGA";
                case 1:
                    return "QVGA";
                case 2:
                    return "QQVGA";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Code 2 returns BOTH here, but in the table BOTH is a trigger polarity with no
        /// trigger-mode code, so this method and GetByte do not round-trip for value 2.
        /// </summary>
        public static string GetTriggerModeAsString(byte triggerMode)//SE LA MODIFICO, MODIFICARLO ANCHE PER VIS.PANEL   VisionPanel.cs   public string TriggerMode
        {
            switch (triggerMode)
            {
                case 0:
                    return "CONTINUOUS";
                case 1:
                    return "HARDWARE";
                case 2:
                    return "BOTH";
                default:
                    return "";
            }
        }

        public static string GetTriggerPolarityAsString(byte triggerPolarity)
        {
            switch (triggerPolarity)
            {
                case 0:
                    return "RISING";
                case 1:
                    return "FALLING";
                default:
                    return "";
            }
        }

        public static string GetIllModeAsString(byte illMode)
        {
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
                // For codes 10 and up, the names here do not match the table. In the table, 10 is
                // POSITIONLOCATOR and 11 is WIDTHLOCATOR, so a name returned here may not be
                // accepted by GetByte.
                case 10:
                    return "EDGELOCATOR";
                case 11:
                    return "BLOBLOCATOR";
                case 12:
                    return "PATTERNMATCHLOCATOR";
                default:
                    return "";
            }
        }
        public static string GetRoiTypesAsString(int type)
        {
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
