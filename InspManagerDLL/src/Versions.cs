using System;

namespace InspManagerDLL
{
    /// <summary>
    /// Maps firmware and simulator version strings ("Code.Y.W.R[.T]") to the bytestream versions
    /// of the inspection ("1.2", "2.1", "3.0", "4.0", "5.0"), and classifies firmware strings.
    /// </summary>
    public static class Versions
    {
        /// <summary>
        /// The Y part selects the bytestream: 1 gives "1.2", 2 "2.1", 3 "3.0", 4 "4.0", 5 and
        /// above "5.0". Y = 0 is the placeholder "0.0.0" that the program holds before the
        /// simulator answers, and also gives the newest version. A string without a numeric Y
        /// gives "" (unknown).
        /// </summary>
        public static string GetBytestreamVersionFromFwVersion(string fwVersion)
        {
            string[] parts = (fwVersion ?? "").Split('.');
            int y;
            if (parts.Length < 2 || !int.TryParse(parts[1], out y))
                return "";
            switch (y)
            {
                case 1: return "1.2";
                case 2: return "2.1";
                case 3: return "3.0";
                case 4: return VersionStrings.VSTR_4_0;
                default: return VersionStrings.VSTR_5_0;
            }
        }

        /// <summary>
        /// Same mapping for a connected sensor or simulator, which always understands some
        /// version: an unknown string gives the newest one.
        /// </summary>
        public static string GetBytestreamVersion(string version)
        {
            string bs = GetBytestreamVersionFromFwVersion(version);
            return bs.Length == 0 ? VersionStrings.VSTR_5_0 : bs;
        }

        /// <summary>
        /// Parameter views have one layout per bytestream generation, with fewer choices for
        /// older ones: 0 (every output mode) for "5.0", 2 (no part detect) for "3.0" and "4.0",
        /// 1 (signal modes only) up to "2.1".
        /// </summary>
        public static int GetLayoutTypeFromFwVersion(string bytestreamVersion)
        {
            if (InspVersion.CompareVersions(bytestreamVersion, VersionStrings.VSTR_5_0) >= 0)
                return 0;
            if (InspVersion.CompareVersions(bytestreamVersion, "3.0") >= 0)
                return 2;
            return 1;
        }

        /// <summary>Old firmware has fewer than four version parts (Form1 handles it as FW_114).</summary>
        public static bool IsOldFirmware(string fwVersion)
        {
            return !String.IsNullOrEmpty(fwVersion) && fwVersion.Split('.').Length < 4;
        }

        public static bool IsNewFirmware(string fwVersion)
        {
            return !String.IsNullOrEmpty(fwVersion) && fwVersion.Split('.').Length >= 4 && !IsSpecialVersion(fwVersion);
        }

        /// <summary>A special build carries a fifth part T other than the rescue mark "R".</summary>
        public static bool IsSpecialVersion(string fwVersion)
        {
            string[] parts = (fwVersion ?? "").Split('.');
            return parts.Length > 4 && !IsRescueMode(fwVersion);
        }

        /// <summary>The rescue image reports its version with the fifth part "R".</summary>
        public static bool IsRescueMode(string fwVersion)
        {
            string[] parts = (fwVersion ?? "").Split('.');
            return parts.Length > 4 && parts[4].Equals("R", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 0 = nothing to do (same bytestream), 4 = nothing to keep (the sensor runs the rescue
        /// image), 1 = erase the inspections and restore them converted, 2 = erase inspections and
        /// memory slots and flash the rescue image (old to new firmware), 5 = erase inspections
        /// and memory slots (back to old firmware), -1 = unknown version (abort).
        /// </summary>
        public static int CalculateFirmwareUpdateRoutine(string newFw, string oldFw)
        {
            string bsNew = GetBytestreamVersionFromFwVersion(newFw);
            string bsOld = GetBytestreamVersionFromFwVersion(oldFw);
            if (bsNew.Length == 0 || bsOld.Length == 0)
                return -1;
            if (IsRescueMode(oldFw))
                return 4;
            if (bsNew.Equals(bsOld))
                return 0;
            if (IsOldFirmware(oldFw) && !IsOldFirmware(newFw))
                return 2;
            if (IsOldFirmware(newFw))
                return 5;
            return 1;
        }
    }

    /// <summary>
    /// A dotted bytestream version ("5.0"); ToString gives it back.
    /// </summary>
    public class InspVersion
    {
        public const string BYTESTREAM_VERSION_4_0 = "4.0";

        private readonly string _version;

        public InspVersion(string version)
        {
            _version = version;
        }

        public override string ToString()
        {
            return _version;
        }

        /// <summary>
        /// Compares part by part as numbers, so "1.2" &lt; "2.1" &lt; "3.0" &lt; "4.0" &lt; "5.0"; a
        /// missing part counts as 0.
        /// </summary>
        public static int CompareVersions(string a, string b)
        {
            string[] pa = (a ?? "").Split('.');
            string[] pb = (b ?? "").Split('.');
            for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
            {
                int x, y;
                int.TryParse(i < pa.Length ? pa[i] : "0", out x);
                int.TryParse(i < pb.Length ? pb[i] : "0", out y);
                if (x != y)
                    return x.CompareTo(y);
            }
            return 0;
        }
    }

    public static class VersionStrings
    {
        public const string VSTR_4_0 = "4.0";
        public const string VSTR_5_0 = "5.0";
    }

    public static class DefaultSettings
    {
        /// <summary>Pre-run (preview/teach) mode that a conversion runs under.</summary>
        public const int PRE_RUN = 1;
    }

    /// <summary>Codes of the inspection model that Form1 casts to int.</summary>
    public static class Inspection
    {
        public enum Resolutions { MODE_0, MODE_1, MODE_2 }
        /// <summary>COLOR is the basic model (0), whose images must be VGA (Form1.LoadImages).</summary>
        public enum MODEL_TYPE { COLOR, MONO }
        public enum PRERUN_MODE { NOPRERUN, PRERUN }
    }

    /// <summary>Ids of the user events a view raises when it changes the inspection model.</summary>
    public static class ModelEventId
    {
        public const int InspectionChanged = 100;
    }

    public enum ModelEventSource { RunSettings = 1 }

    /// <summary>
    /// The Int32 fields of the sensor and simulator streams, little-endian. Both calls move index
    /// past the 4 bytes.
    /// </summary>
    public static class ByteStreamUtilities
    {
        public static void ReadInt32LI(ref int value, ref byte[] buffer, ref int index)
        {
            value = buffer[index] | (buffer[index + 1] << 8) | (buffer[index + 2] << 16) | (buffer[index + 3] << 24);
            index += 4;
        }

        public static void WriteInt32LI(int value, ref byte[] buffer, ref int index)
        {
            buffer[index] = (byte)value;
            buffer[index + 1] = (byte)(value >> 8);
            buffer[index + 2] = (byte)(value >> 16);
            buffer[index + 3] = (byte)(value >> 24);
            index += 4;
        }
    }
}

namespace InspManagerDLL.TCPSupport
{
    /// <summary>
    /// Raised when data from a file, the sensor or the simulator is not a valid inspection or
    /// result block. Form1's loaders catch it.
    /// </summary>
    public class SVSException : Exception
    {
        public SVSException(string message) : base(message)
        {
        }
    }
}
