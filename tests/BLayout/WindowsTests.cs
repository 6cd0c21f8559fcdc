/*
 * Drives the dialogs of the main window as a user would: values are set through named child
 * controls, a button is clicked, and the action code and value raised through UserEvent are
 * checked against what the main window's handlers switch on. Helpers find controls by Name and
 * collect every UserEvent in a list. Several tests also read back the properties a window updates
 * on OK. The worker window tests check that progress past the maximum is capped and that closing
 * only hides the window.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using BLayout;
using VisionToolLibrary5;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The windows the main window opens, shown (under Xvfb) and used through their controls as
    /// the user does, with the action codes the main window's handlers switch on.
    /// </summary>
    [Collection("WinForms")]
    public class WindowsTests
    {
        /// <summary>
        /// Every window gets the same English culture, so label and message texts are stable.
        /// </summary>
        private static readonly CultureInfo english = CultureInfo.GetCultureInfo("en-US");

        /// <summary>
        /// Looks up a child control by its Name through WinFormsHelpers.Find, typed as T.
        /// </summary>
        private static T Named<T>(Control window, string name) where T : Control
        {
            return WinFormsHelpers.Find<T>(window, c => c.Name == name);
        }

        /// <summary>
        /// Subscribes a list to UserEvent and returns it. Events raised before this call, such as
        /// any raised during Show, are not in the list.
        /// </summary>
        private static List<UserEventArgs> Record(CultureWindow window)
        {
            List<UserEventArgs> events = new List<UserEventArgs>();
            window.UserEvent += (s, e) => events.Add(e);
            return events;
        }

        [Fact]
        public void StartWindowConnectsToTheTypedAddress()
        {
            using (StartWindow window = new StartWindow(english, null))
            {
                List<UserEventArgs> events = new List<UserEventArgs>();
                // Form1 closes the window from inside its handler.
                window.UserEvent += (s, e) => { events.Add(e); window.Close(); };
                // The preset address must be replaced by the one typed into ipTextBox, which is
                // the value the CONNECT event carries.
                window.IPText = "192.168.0.10";
                window.Show();
                Named<TextBox>(window, "ipTextBox").Text = "127.0.0.1";
                Named<RadioButton>(window, "skinRadioButton2").Checked = true;
                Named<Button>(window, "skinButton1").PerformClick();

                // Assert.Single also proves the click raised exactly one event.
                UserEventArgs only = Assert.Single(events);
                Assert.Equal((int)EventCodes.CONNECT, only._action);
                Assert.Equal("127.0.0.1", only._value);
            }
        }

        [Fact]
        public void OptionsWindowHandsBackTheValuesSet()
        {
            using (OptionsWindow window = new OptionsWindow(english, null))
            {
                // These presets are overwritten through the controls below, so the asserts show
                // that the values come from the controls and not from the setters.
                window.FilmStripBuffer = 19;
                window.NumberOfImages = 30;
                window.LANGUAGE = OptionsWindow.Language.EN;
                window.Show();
                List<UserEventArgs> events = Record(window);
                Named<CheckBox>(window, "saveFilmStripCheckBox").Checked = true;
                Named<CheckBox>(window, "debugViewCheckBox").Checked = true;
                Named<NumericUpDown>(window, "bufferUpDown").Value = 40;
                Named<TextBox>(window, "folderTextBox").Text = "/tmp/run";
                Named<NumericUpDown>(window, "numberUpDown").Value = 5;
                Named<ComboBox>(window, "languageComboBox").SelectedIndex = 2;
                Named<Button>(window, "okButton").PerformClick();

                // OK raises a single event with action 0, after which the properties hold the
                // control values. DisableWarnings stays false because its box is never checked,
                // and combo index 2 reads back as DE.
                Assert.Equal(0, Assert.Single(events)._action);
                Assert.True(window.SaveFilmStripImages);
                Assert.False(window.DisableWarnings);
                Assert.True(window.DebugView);
                Assert.Equal(40, window.FilmStripBuffer);
                Assert.Equal("/tmp/run", window.Folder);
                Assert.Equal(5, window.NumberOfImages);
                Assert.Equal(OptionsWindow.Language.DE, window.LANGUAGE);
            }
        }

        /// <summary>
        /// Shows an IP window whose current address and mask belong to the PC and whose proposed
        /// address differs from it, the state both IP tests start from.
        /// </summary>
        private static IPWorkerWindow ShowIPWindow()
        {
            IPWorkerWindow window = new IPWorkerWindow(english, null);
            window.CURRENT_IP = "192.168.0.10";
            window.CURRENT_MASK = "255.255.255.0";
            window.IP = "192.168.0.11";
            window.Mask = "255.255.255.0";
            window.Show();
            return window;
        }

        [Fact]
        public void IPWorkerWindowHandsBackIPAndMask()
        {
            using (IPWorkerWindow window = ShowIPWindow())
            {
                List<UserEventArgs> events = Record(window);
                Named<NumericUpDown>(window, "ipLabel3").Value = 20;
                Named<NumericUpDown>(window, "maskLabel2").Value = 0;
                Named<NumericUpDown>(window, "maskLabel3").Value = 0;
                Named<Button>(window, "okButton").PerformClick();

                Assert.Equal((int)UserEvents.OK, Assert.Single(events)._action);
                Assert.Equal("192.168.0.20", window.IP);
                Assert.Equal("255.255.0.0", window.Mask);
            }
        }

        [Fact]
        public void IPWorkerWindowRefusesThePCAndBroadcastAddresses()
        {
            using (IPWorkerWindow window = ShowIPWindow())
            {
                List<UserEventArgs> events = Record(window);
                // An address equal to CURRENT_IP, then one ending in 255, is refused. Instead of
                // OK, each click raises ROTATE carrying the refused address.
                window.IP = "192.168.0.10";
                Named<Button>(window, "okButton").PerformClick();
                window.IP = "192.168.0.255";
                Named<Button>(window, "okButton").PerformClick();

                Assert.Equal(2, events.Count);
                Assert.All(events, e => Assert.Equal((int)UserEvents.ROTATE, e._action));
                Assert.Equal("192.168.0.10", events[0]._value);
                Assert.Equal("192.168.0.255", events[1]._value);
            }
        }

        [Fact]
        public void UploadQuestionListsTheSettingsOfTheDocument()
        {
            XmlDocument settings = new XmlDocument();
            // The Message setter appends one line per setting read from this document. The
            // expected text shows that ModelType and FwVersion are left out and that the Header
            // entity is decoded back to angle brackets.
            settings.LoadXml("<SensorSettings><Name>cam1</Name><ModelType>255</ModelType><FwVersion>5.0.2</FwVersion>"
                + "<IPAddress>10.1.2.3</IPAddress><SubnetMask>255.255.0.0</SubnetMask><DHCP>OFF</DHCP>"
                + "<SerialParams><BaudRate>9600</BaudRate><Header>&lt;*C*&gt;</Header></SerialParams></SensorSettings>");
            using (QuestionWindowUploadSettings window = new QuestionWindowUploadSettings(english, null, settings))
            {
                window.Message = "Upload these settings?";

                Assert.Equal("Upload these settings?\n\nSensor name: cam1\nIP address: 10.1.2.3\nSubnet mask: 255.255.0.0"
                    + "\nDHCP: OFF\nBaud rate: 9600\nHeader string: <*C*>", window.Message);
            }
        }

        [Fact]
        public void ModelWindowAnswersTheChosenModelOrAbort()
        {
            // Although the window is built for LOCALIZE, it still answers the universal button
            // with PRO and cancel with ABORT, in click order.
            using (ModelWindowPRO window = new ModelWindowPRO((int)ModelType.LOCALIZE, english, null))
            {
                List<UserEventArgs> events = Record(window);
                window.Show();
                // The universal button must carry an image once the window is shown.
                Assert.NotNull(Named<Button>(window, "universalButton").Image);
                Named<Button>(window, "universalButton").PerformClick();
                Named<Button>(window, "cancelButton").PerformClick();

                Assert.Equal(new[] { (int)ModelType.PRO, (int)ModelSelection.ModelAction.ABORT }, events.ConvertAll(e => e._action));
            }
        }

        [Fact]
        public void WorkerWindowShowsProgressReportedAfterAMessage()
        {
            using (WorkerWindowVariableDim window = new WorkerWindowVariableDim(english, false, null))
            {
                // As DisplayMessage shows a message, then the worker reports its steps: opening a
                // project counts 8 per archive entry, past 100 for a long film strip.
                window.Message = "Opening";
                window.ButtonVisible = true;
                window.Show();
                // 168 is past the bar's maximum, which ProgressBar.Value would reject, so the
                // window must cap it. The bar is expected to be visible and full at 100.
                window.ProgressValue = 168;

                ProgressBar bar = Named<ProgressBar>(window, "progressBar");
                Assert.True(bar.Visible);
                Assert.Equal(100, bar.Value);
            }
        }

        [Fact]
        public void WorkerWindowHidesOnCloseSoItCanBeShownAgain()
        {
            using (WorkerWindowVariableDim window = new WorkerWindowVariableDim(english, false, null))
            {
                window.Message = "Connecting";
                window.Show();
                // Close must only hide the window: it stays undisposed, and a second Show makes it
                // visible again, so one instance can be reused.
                window.Close();

                Assert.False(window.IsDisposed);
                Assert.False(window.Visible);
                window.Show();
                Assert.True(window.Visible);
            }
        }
    }
}
