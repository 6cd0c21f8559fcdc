using System.Windows.Forms;
using BLayout;
using ObbeVan;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Console commands: a command typed in the console goes to the sensor stand-in through the
    /// connection handler, and its answer is shown, as Form1's console_UserEvent joins the two.
    /// </summary>
    [Collection("SensorStandIn")]
    public class ConsoleTests
    {
        [Fact]
        public void TypedCommandIsSentAndItsAnswerShown()
        {
            SensorConnection.Run(handler =>
            {
                using (ConsolePanel console = new ConsolePanel())
                {
                    string sent = null;
                    console.UserEvent += (s, se) =>
                    {
                        sent = (string)se._value;
                        console.AddAnswer(handler.SendMessage(sent));
                    };
                    console.SetSensorName(handler.SendMessage("GETSVSNAME"));
                    RichTextBox box = WinFormsHelpers.Field<RichTextBox>(console, "richTextBox1");
                    box.AppendText("GETIPADDR\n");
                    WinFormsHelpers.Raise(box, "OnKeyPress", new KeyPressEventArgs('\r'));

                    Assert.Equal("GETIPADDR", sent);
                    Assert.Contains("127.0.0.1", box.Text);
                }
            });
        }
    }
}
