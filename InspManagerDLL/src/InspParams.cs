using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using VisionToolLibrary5;

namespace InspManagerDLL
{
    /// <summary>
    /// Reads and writes a bool "*_Adjustable" field by name, the contract of
    /// LogicalTool.GetAdjustableFlag; the parameter blocks and the inspection share it.
    /// </summary>
    internal static class FlagAccess
    {
        private static FieldInfo Field(object owner, string flagName)
        {
            return owner.GetType().GetField(flagName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
        }

        public static bool Get(object owner, string flagName)
        {
            return (bool)Field(owner, flagName).GetValue(owner);
        }

        public static void Set(object owner, string flagName, bool value)
        {
            Field(owner, flagName).SetValue(owner, value);
        }
    }

    /// <summary>Camera block of the inspection.</summary>
    public class InspCmosParams
    {
        public uint ExposureTime = 5000;
        public uint Gain = 16;
        /// <summary>ParamsTable resolution code: 0 VGA, 1 QVGA, 2 QQVGA.</summary>
        public byte FrameResolution;

        protected bool ExposureTime_Adjustable, Gain_Adjustable, FrameResolution_Adjustable;

        public string[] AdjustableFlags
        {
            get { return new string[] { "ExposureTime_Adjustable", "Gain_Adjustable", "FrameResolution_Adjustable" }; }
        }

        public bool GetAdjustableFlag(string flagName) { return FlagAccess.Get(this, flagName); }

        public void SetAdjustableFlag(string flagName, bool value) { FlagAccess.Set(this, flagName, value); }

        public string[] ToStringArray(CultureInfo culture)
        {
            return new string[] { "Exposure time: " + ExposureTime.ToString(culture), "Gain: " + Gain.ToString(culture),
                "Resolution: " + ParamsTable.GetResolutionString(FrameResolution) };
        }
    }

    /// <summary>Trigger block. TriggerDivide holds the trigger duration.</summary>
    public class InspTriggerParams
    {
        public byte TriggerMode;
        public byte TriggerPolarity;
        public uint TriggerDelay;
        public uint TriggerDivide;

        protected bool TriggerMode_Adjustable, TriggerPolarity_Adjustable, TriggerDelay_Adjustable, TriggerDivide_Adjustable;

        public string[] AdjustableFlags
        {
            get { return new string[] { "TriggerMode_Adjustable", "TriggerPolarity_Adjustable", "TriggerDelay_Adjustable", "TriggerDivide_Adjustable" }; }
        }

        public bool GetAdjustableFlag(string flagName) { return FlagAccess.Get(this, flagName); }

        public void SetAdjustableFlag(string flagName, bool value) { FlagAccess.Set(this, flagName, value); }

        public string[] ToStringArray(CultureInfo culture)
        {
            return new string[] { "Mode: " + ParamsTable.GetTriggerModeAsString(TriggerMode),
                "Polarity: " + ParamsTable.GetTriggerPolarityAsString(TriggerPolarity),
                "Delay: " + TriggerDelay.ToString(culture), "Duration: " + TriggerDivide.ToString(culture) };
        }
    }

    /// <summary>Internal and external illuminator modes (ParamsTable OFF/NORMAL/POWER codes).</summary>
    public class InspIllParams
    {
        public byte IntIllMode = ParamsTable.GetByte("OFF");
        public byte ExtIllMode = ParamsTable.GetByte("OFF");

        protected bool IntIllMode_Adjustable, ExtIllMode_Adjustable;

        public string[] AdjustableFlags
        {
            get { return new string[] { "IntIllMode_Adjustable", "ExtIllMode_Adjustable" }; }
        }

        public bool GetAdjustableFlag(string flagName) { return FlagAccess.Get(this, flagName); }

        public void SetAdjustableFlag(string flagName, bool value) { FlagAccess.Set(this, flagName, value); }

        public string[] ToStringArray(CultureInfo culture)
        {
            return new string[] { "Internal: " + ParamsTable.GetIllModeAsString(IntIllMode), "External: " + ParamsTable.GetIllModeAsString(ExtIllMode) };
        }
    }

    /// <summary>
    /// Position in the tool pool (AllowedInputs) of the first input of an output or of the image
    /// saving; 0 while no pool tool is connected, so the "tool position" rule reads the first tool.
    /// </summary>
    internal static class InputPositions
    {
        public static int Of(LogicalTool owner, bool connectedOnly)
        {
            foreach (LogicalTool input in owner.Inputs)
            {
                int i = owner.AllowedInputs.IndexOf(input);
                if (i >= 0)
                    return i;
            }
            return connectedOnly ? -1 : 0;
        }
    }

    /// <summary>One of the four digital outputs of the inspection.</summary>
    public class InspOutputParams : LogicalOutput
    {
        public int InputPosition
        {
            get { return InputPositions.Of(this, false); }
        }

        public string[] ToStringArray(CultureInfo culture)
        {
            int pos = InputPositions.Of(this, true);
            return new string[] { "Mode: " + Mode, "Input: " + (pos < 0 ? "-" : ((LogicalTool)AllowedInputs[pos]).ToolName),
                "Active: " + (Result ? "Yes" : "No") };
        }
    }

    /// <summary>The image saving rule of the inspection (bytestream 4.0 and later).</summary>
    public class InspImgSavingParams : LogicalImgSaving
    {
        public int InputPosition
        {
            get { return InputPositions.Of(this, false); }
        }
    }
}
