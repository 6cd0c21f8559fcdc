/*
 * Checks ParamsTable's lookups both ways: each code-to-name function is paired with GetByte, which
 * must give back the code from the lower-cased name, and an unknown code must give an empty name.
 * Enum names and tool-box names are checked too, including unknown and null input.
 */
using System;
using System.Globalization;
using VisionToolLibrary5;
using WPFResourceLibrary.Shared;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Every protocol code turns into a name that turns back into the same code.
    /// </summary>
    public class ParamsTableTests
    {
        /// <summary>
        /// GetByte gets the lower-cased name, so it must match names regardless of case; code 99
        /// lies outside every table and must give an empty string.
        /// </summary>
        private static void RoundTrips(Func<byte, string> name, params byte[] codes)
        {
            foreach (byte code in codes)
                Assert.Equal(code, ParamsTable.GetByte(name(code).ToLower()));
            Assert.Equal("", name(99));
        }

        [Fact]
        public void CodesAndNamesAgreeBothWays()
        {
            RoundTrips(ParamsTable.GetResolutionString, 0, 1, 2);
            RoundTrips(ParamsTable.GetTriggerModeAsString, 0, 1, 2);
            RoundTrips(ParamsTable.GetTriggerPolarityAsString, 0, 1, 2);
            RoundTrips(ParamsTable.GetIllModeAsString, 0, 1, 2);
            RoundTrips(c => ParamsTable.GetToolTypeAsString(c), 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14);
            RoundTrips(c => ParamsTable.GetRoiTypesAsString(c), 0, 1, 2, 3);
            RoundTrips(c => ParamsTable.GetParamsTypeAsString(c), 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13);
            RoundTrips(c => ParamsTable.GetStringCodingAsString(c), 0);
            RoundTrips(ParamsTable.GetParityAsString, 0, 1, 2, 3, 4);
            // Model names take a culture; the invariant culture keeps them fixed, and 255 is a
            // valid model code here.
            RoundTrips(c => ParamsTable.GetModelType(c, CultureInfo.InvariantCulture), 0, 1, 2, 3, 255);

            // Of all MODE_PARAMS names only OFF maps to 0.
            foreach (string name in Enum.GetNames(typeof(ParamsTable.MODE_PARAMS)))
                Assert.Equal(name == "OFF", ParamsTable.GetByte(name) == 0);
            Assert.Equal(2, ParamsTable.GetByte(ParamsTable.TRIGGER_MODE.SOFTWARE.ToString()));
            Assert.Equal(1, ParamsTable.GetByte(ParamsTable.TRIGGER_POLARITY.FALLING.ToString()));
            // An unknown name makes GetByte throw NullReferenceException rather than return a
            // code.
            Assert.Throws<NullReferenceException>(() => ParamsTable.GetByte("NOSUCHNAME"));
        }

        [Fact]
        public void ToolBoxNamesGiveTheirToolType()
        {
            // Tool-box names match regardless of case; unknown text, digits included, gives
            // UNDEFINED, and null gives NONE.
            Assert.Equal(ToolType.AND, ParamsTable.GetToolTypeFromString("and"));
            Assert.Equal(ToolType.MAJORITY, ParamsTable.GetToolTypeFromString("MAJORITY"));
            Assert.Equal(ToolType.BRIGHTNESS, ParamsTable.GetToolTypeFromString("Brightness"));
            Assert.Equal(ToolType.UNDEFINED, ParamsTable.GetToolTypeFromString("no tool"));
            Assert.Equal(ToolType.UNDEFINED, ParamsTable.GetToolTypeFromString("12345"));
            Assert.Equal(ToolType.NONE, ParamsTable.GetToolTypeFromString(null));
        }
    }
}
