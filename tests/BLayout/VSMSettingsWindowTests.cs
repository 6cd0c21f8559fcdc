using System;
using System.Globalization;
using System.Windows.Forms;
using BLayout;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The VSM settings window as Form1 opens it after a VSM connect, on the connection to the
    /// sensor stand-in. It is driven without being shown, since the stand-in's collection runs
    /// beside the Windows Forms one.
    /// </summary>
    [Collection("SensorStandIn")]
    public class VSMSettingsWindowTests
    {
        [Fact]
        public void ApplySendsTheChangedNameToTheSensor()
        {
            SensorConnection.Run(handler =>
            {
                using (VSMSettingsWindow window = new VSMSettingsWindow(CultureInfo.GetCultureInfo("en-US"), null, handler, "", 0, 3, "1.5.0.0", 0))
                {
                    TextBox name = WinFormsHelpers.Find<TextBox>(window, t => t.Name == "nameTextBox");
                    Assert.Equal("SENSOR", name.Text);
                    name.Text = "Line-2";
                    WinFormsHelpers.Raise(WinFormsHelpers.Find<Button>(window, b => b.Name == "applyButton"), "OnClick", EventArgs.Empty);

                    string stored;
                    Assert.True(handler.GetVSMName(out stored));
                    Assert.Equal("Line-2", stored);
                }
            });
        }
    }
}
