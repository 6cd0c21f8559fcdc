/*
 * Checks that a parameter view turns a slider released by the user into a ParamEvent carrying the
 * parameter code and value the tool reads.
 */
using System.Windows.Forms;
using CustomSteps;
using VisionToolLibrary5;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The shape match and pattern match parameter views send a slider set by the user to their
    /// tool with the code the tool's ParamChanged reads.
    /// </summary>
    [Collection("WinForms")]
    public class ParamViewsTests
    {
        /// <summary>
        /// Sets the private slider's value, then raises its OnMouseUp, the point at which the view
        /// sends. The last ParamEvent seen is returned, or null if none was raised.
        /// </summary>
        private static ParamEventArgs Release(ParamView view, string slider, int value)
        {
            ParamEventArgs sent = null;
            view.ParamEvent += (s, e) => sent = e;
            MyColorSlider control = WinFormsHelpers.Field<MyColorSlider>(view, slider);
            control.Value = value;
            WinFormsHelpers.Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            return sent;
        }

        [Fact]
        public void SMCounterParamsSendsThresholdAndCounts()
        {
            ParamEventArgs threshold = Release(new SMCounterParams(), "colorSlider1", 70);
            Assert.Equal((int)paramType._SM_MATCH_THRESHOLD, threshold.type);
            Assert.Equal(70, threshold.value);
            ParamEventArgs min = Release(new SMCounterParams(), "colorSlider5", 3);
            Assert.Equal((int)paramType._SM_MIN_COUNT, min.type);
            Assert.Equal(3, min.value);
        }

        [Fact]
        public void SVEPMParamsSendsTheInvertedQuality()
        {
            ParamEventArgs quality = Release(new SVEPMParams(), "colorSlider1", 150);
            Assert.Equal((int)ParamView.AVAILABLE_PARAM.QUALMIN, quality.type);
            // The quality slider is sent inverted: 150 goes out as 850, which is 1000 minus 150.
            Assert.Equal(850, quality.value);
        }
    }
}
