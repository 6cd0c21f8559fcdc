/*
 * Opens SensorSettingsWindow on one tab at a time, fills it through public properties and through
 * private controls found by field name, presses buttons, and checks the resulting UserEvent
 * stream: each action is a WorkRequested value and each value holds what was entered. Private
 * handlers, such as the firmware selection and the link-label inserts, are called through
 * reflection. The events list is an instance field, and xUnit creates a new test-class instance
 * for each test, so every test starts with an empty list. The last tests cover when closing
 * reports an unfinished job and which worker and completion names share a value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PelraLor;
using VisionToolLibrary5;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The sensor settings window as the main window uses it: what the user enters in each tab
    /// comes out as one UserEvent, action = the WorkRequested job, value = the entered values.
    /// </summary>
    [Collection("WinForms")]
    public class SensorSettingsWindowTests
    {
        /// <summary>
        /// In the closing test, events from both windows collect in this one list.
        /// </summary>
        private readonly List<UserEventArgs> events = new List<UserEventArgs>();

        private SensorSettingsWindow Open(int tab)
        {
            // An explicit "en" culture keeps the captions and parsing the same on every machine.
            SensorSettingsWindow window = new SensorSettingsWindow(new CultureInfo("en"), false, null);
            window.UserEvent += (s, e) => events.Add(e);
            window.Show();
            // DoEvents lets the selected tab page create and show its controls before the test
            // reads them.
            WinFormsHelpers.Field<TabControl>(window, "gradientTab1").SelectedIndex = tab;
            Application.DoEvents();
            return window;
        }

        private static T Get<T>(SensorSettingsWindow window, string name)
        {
            return WinFormsHelpers.Field<T>(window, name);
        }

        private static void Click(SensorSettingsWindow window, string button)
        {
            Get<Button>(window, button).PerformClick();
        }

        [Fact]
        public void NetworkTabSendsTheDesiredAddressNameAndDhcp()
        {
            using (SensorSettingsWindow window = Open(0))
            {
                window.IP = "192.168.0.10";
                window.SVSName = "CAM1";
                window.S_IP = "192.168.0.10";
                window.S_MASK = "255.255.255.0";
                window.DHCP_STATUS = 0;
                // The IP setter splits the address into octet boxes, so the first box shows "192".
                Assert.Equal("192", Get<TextBox>(window, "textBox18").Text);
                // The cancel button must sit to the right of the apply button.
                Assert.True(Get<Button>(window, "cancelButton1").Left > Get<Button>(window, "networkChangesButton").Left);
                Get<NumericUpDown>(window, "sIp3").Value = 77;
                Get<TextBox>(window, "nameTextBox").Text = "LINE2";
                // The first apply sends CHANGE_IP with address, mask, name and DHCP flag, where
                // sIp3 has made the fourth octet 77.
                Click(window, "networkChangesButton");
                Get<RadioButton>(window, "skinRadioButton1").Checked = true;
                // Choosing DHCP disables the static address boxes; the next apply sends 1 in the
                // DHCP slot.
                Assert.False(Get<NumericUpDown>(window, "sIp0").Enabled);
                Click(window, "networkChangesButton");
                // A name of a single space makes the third apply raise nothing, which is why only
                // two events are expected.
                Get<TextBox>(window, "nameTextBox").Text = " ";
                Click(window, "networkChangesButton");
            }
            Assert.Equal(2, events.Count);
            Assert.Equal((int)WorkRequested.CHANGE_IP, events[0]._action);
            Assert.Equal(new object[] { "192.168.0.77", "255.255.255.0", "LINE2", 0 }, (object[])events[0]._value);
            Assert.Equal(1, ((object[])events[1]._value)[3]);
        }

        [Fact]
        public void MemoryTabActsOnTheSelectedSlot()
        {
            using (SensorSettingsWindow window = Open(1))
            {
                window.SetRows(new object[,] { { "0", "Bottles", 1, false }, { "1", "", 0, false }, { "2", "Caps", 49, true } }, 3);
                window.ImagesToLoad = 3;
                DataGridView grid = Get<DataGridView>(window, "dataGridView1");
                // On this empty slot, neither Change nor Open raises an event; the single
                // CHANGE_INSPECTION comes from slot 2, with value 2.
                grid.CurrentCell = grid.Rows[1].Cells[0];
                Click(window, "changeInspectionButton");
                Click(window, "openButton");
                grid.CurrentCell = grid.Rows[2].Cells[0];
                Assert.True(Get<RadioButton>(window, "loadImgRadioButton").Enabled);
                // With load-images chosen, Open sends the slot together with ImagesToLoad, {2, 3}.
                Get<RadioButton>(window, "loadImgRadioButton").Checked = true;
                Click(window, "changeInspectionButton");
                Click(window, "eraseSelectedButton");
                Click(window, "openButton");
                Click(window, "eraseAllButton");
                window.InspectionName = "NewJob";
                window.SAVE_ONLY_ENABLED = true;
                // Save targets the empty slot 1 and sends {1, "NewJob"}.
                grid.CurrentCell = grid.Rows[1].Cells[0];
                Click(window, "saveButton");
            }
            Assert.Equal(new[] { WorkRequested.CHANGE_INSPECTION, WorkRequested.DELETE_SELECTED_SLOT, WorkRequested.OPEN_INSPECTION, WorkRequested.DELETE_ALL_SLOT, WorkRequested.SAVE_INSPECTION },
                events.ConvertAll(e => (WorkRequested)e._action).ToArray());
            Assert.Equal(2, events[0]._value);
            Assert.Equal(new object[] { 2, 3 }, (object[])events[2]._value);
            Assert.Equal(new object[] { 1, "NewJob" }, (object[])events[4]._value);
        }

        [Fact]
        public void FirmwareTabSendsTheChosenFiles()
        {
            // A unique temp folder keeps parallel or repeated runs from finding each other's
            // files.
            string dir = Path.Combine(Path.GetTempPath(), "fw" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string main = Path.Combine(dir, "sensor_4.2.1.0.bin");
            foreach (string f in new[] { main, Path.Combine(dir, "rescue_4.0.bin"), Path.Combine(dir, "boot_1.2.bin") })
                File.WriteAllBytes(f, new byte[] { 1, 2, 3 });
            using (SensorSettingsWindow window = Open(2))
            {
                window.UpdateRescueVisible = true;
                window.BootloaderUpdateVisible = true;
                typeof(SensorSettingsWindow).GetMethod("SelectFirmware", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { main });
                Assert.Equal("4.2.1.0", window.NEW_FW);
                // Update stays disabled until the accept button is pressed.
                Assert.False(Get<Button>(window, "updateFWButton").Enabled);
                Click(window, "acceptButton");
                Click(window, "updateFWButton");
                Click(window, "updateRescueButton");
                Click(window, "updateBootFirmware");
                // The rescue file chosen is the one in the same folder as the main firmware.
                Assert.Equal(Path.Combine(dir, "rescue_4.0.bin"), window.RescueFirmwareFile);
            }
            // The folder is deleted before the asserts, so a failed assertion still leaves no
            // files behind.
            Directory.Delete(dir, true);
            Assert.Equal(new[] { WorkRequested.UPDATE_FIRMWARE, WorkRequested.UPDATE_RESCUE_FIRMWARE, WorkRequested.UPDATE_BOOT_FIRMWARE },
                events.ConvertAll(e => (WorkRequested)e._action).ToArray());
            // Each firmware event carries a single file path as its value, in the order the
            // buttons were pressed.
            Assert.Equal(new object[] { main, Path.Combine(dir, "rescue_4.0.bin"), Path.Combine(dir, "boot_1.2.bin") }, events.ConvertAll(e => e._value).ToArray());
        }

        [Fact]
        public void GeneralTabSendsWhatChanged()
        {
            using (SensorSettingsWindow window = Open(3))
            {
                window.SetLongName(true);
                window.INSP_SEL_PROT_ENABLED = true;
                window.INSPECTION_SELECTION_PROTOCOL = Protocol.Basic;
                window.DigitalIOPulse = 30;
                window.TURBO_ENABLED = true;
                window.TURBO_STATUS = 0;
                window.TEACH_BTN_ENABLED = true;
                window.TEACH_BTN_STATUS = (int)TeachBtnCodes.DISABLE;
                // Every field still matches the state set above, so this apply raises nothing.
                Click(window, "generalSettingsButton");
                Assert.Empty(events);
                // Changing speed and protocol in one apply gives SPEED_AND_PROTOCOL with
                // {protocol, pulse, speed}, and the teach change adds a separate TEACHBTN event in
                // the same click.
                Get<RadioButton>(window, "turboSpeedRadioButton").Checked = true;
                Get<ComboBox>(window, "protocolComboBox").SelectedIndex = 2;
                Get<RadioButton>(window, "enableTeachRadioButton").Checked = true;
                Click(window, "generalSettingsButton");
                // A pulse change alone gives SELECTION_PROTOCOL, carrying 40 and the current speed
                // flag 1.
                Get<NumericUpDown>(window, "pulseNumericUpDown").Value = 40;
                Click(window, "generalSettingsButton");
                // The stored state becomes turbo, so choosing normal speed is a change and sends
                // SPEED with 0 in the last slot.
                window.TURBO_STATUS = 1;
                Get<RadioButton>(window, "normalSpeedRadioButton").Checked = true;
                Click(window, "generalSettingsButton");
            }
            Assert.Equal(new[] { WorkRequested.SPEED_AND_PROTOCOL, WorkRequested.TEACHBTN, WorkRequested.SELECTION_PROTOCOL, WorkRequested.SPEED },
                events.ConvertAll(e => (WorkRequested)e._action).ToArray());
            Assert.Equal(new object[] { Protocol.NEWANDTEACHIN, 30, 1 }, (object[])events[0]._value);
            Assert.Equal((int)TeachBtnCodes.ENABLE, events[1]._value);
            Assert.Equal(new object[] { Protocol.ADVANCED_TEACH, 40, 1 }, (object[])events[2]._value);
            Assert.Equal(0, ((object[])events[3]._value)[2]);
        }

        [Fact]
        public void SerialAndCommunicationTabsSendTheParametersAndStrings()
        {
            using (SensorSettingsWindow window = Open(4))
            {
                window.SerialConfigurationEnabled = true;
                window.SERIAL_PARAM = new SerialParam { BaudRate = 9600, DataBits = 8, ParityType = (int)System.IO.Ports.Parity.None, StopBits = 1, Communication = 2 };
                // The SERIAL_PARAM setter fills the combos; Parity.None appears as "NONE".
                Assert.Equal("NONE", Get<ComboBox>(window, "parityComboBox").SelectedItem);
                Get<ComboBox>(window, "baudRateComboBox").SelectedItem = "115200";
                Get<ComboBox>(window, "parityComboBox").SelectedItem = "EVEN";
                window.TriggerString = "TRIG\r";
                window.HeaderString = "\u0002";
                // The carriage return is displayed as "<CR>" but sent raw, as the event value
                // shows.
                Assert.Equal("TRIG<CR>", Get<TextBox>(window, "triggerStringTextBox").Text);
                // The value is {SerialParam, trigger string, header string, ""}.
                Click(window, "serialConfigurationButton");
                WinFormsHelpers.Field<TabControl>(window, "gradientTab1").SelectedIndex = 5;
                Application.DoEvents();
                Get<RadioButton>(window, "terminatorStringRadioButton").Checked = true;
                TextBox terminator = Get<TextBox>(window, "terminatorStringTextBox");
                terminator.Text = "END";
                // With the caret at the end of "END", the two link handlers insert there, and the
                // string sent is END followed by CR and LF.
                terminator.SelectionStart = 3;
                // The handlers work when given a null sender and null args.
                typeof(SensorSettingsWindow).GetMethod("label_13_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { null, null });
                typeof(SensorSettingsWindow).GetMethod("label_10_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { null, null });
                Click(window, "communicationButton");
            }
            Assert.Equal(new[] { WorkRequested.SERIAL_CONFIGURATION, WorkRequested.COMMUNICATION_CONFIGURATION }, events.ConvertAll(e => (WorkRequested)e._action).ToArray());
            object[] serial = (object[])events[0]._value;
            SerialParam param = (SerialParam)serial[0];
            Assert.Equal(new[] { 115200, 8, (int)System.IO.Ports.Parity.Even, 1, 2 }, new[] { param.BaudRate, param.DataBits, param.ParityType, param.StopBits, param.Communication });
            Assert.Equal(new object[] { "TRIG\r", "\u0002", "" }, new[] { serial[1], serial[2], serial[3] });
            Assert.Equal("END\r\n", ((object[])events[1]._value)[3]);
        }

        [Fact]
        public void ClosingTellsTheOwnerOnlyWhenTheFlowWasLeftUndone()
        {
            SensorSettingsWindow window = Open(1);
            // While the buttons are disabled, Close is cancelled, so the window is not disposed.
            window.SetButtonsEnabled(false);
            window.Close();
            Assert.False(window.IsDisposed);
            window.SetButtonsEnabled(true);
            window.WORK = WorkRequested.OpenFromSensor;
            // With the buttons enabled and the OpenFromSensor job left undone, closing disposes
            // the window and raises NONE with OPEN_INSPECTION as its value.
            window.Close();
            Assert.True(window.IsDisposed);

            window = Open(1);
            window.WORK = WorkRequested.SAVE;
            window.SAVE_ONLY_ENABLED = true;
            window.SetRows(new object[,] { { "0", "", 0, false } }, 1);
            Get<DataGridView>(window, "dataGridView1").CurrentCell = Get<DataGridView>(window, "dataGridView1").Rows[0].Cells[0];
            Click(window, "saveButton");
            // Once the save has been sent, closing adds no further event.
            window.Close();

            Assert.Equal(new[] { WorkRequested.NONE, WorkRequested.SAVE_INSPECTION }, events.ConvertAll(e => (WorkRequested)e._action).ToArray());
            Assert.Equal(WorkRequested.OPEN_INSPECTION, events[0]._value);
        }

        /// <summary>The job the settings worker stores is the one its completion handler switches on.</summary>
        [Fact]
        public void WorkerAndCompletionNamesMeanTheSameJobs()
        {
            // The two arrays are compared pairwise, so each worker-side name must have the same
            // value as the completion-side name at the same position.
            Assert.Equal(new[] { WorkRequested.SAVE_NETWORK_SETTINGS, WorkRequested.REQSTATUS, WorkRequested.REQUESTSAVE, WorkRequested.REQUESTLOADINSPECTION,
                    WorkRequested.SAVEINSPECTIONONSVS, WorkRequested.UPDATEFW, WorkRequested.REQUESTLOAD, WorkRequested.ERASE_INSPECTION, WorkRequested.SWITCHONLOW,
                    WorkRequested.SWITCHONHIGH, WorkRequested.UPDATEFW_RESCUE, WorkRequested.ERASE_SPECIFIC_INSPECTION, WorkRequested.ERASE_ALL_INSPECTIONS, WorkRequested.UPDATEFW_BOOT },
                new[] { WorkRequested.Running, WorkRequested.DownloadInspection, WorkRequested.Delete1Slot, WorkRequested.EraseInspectionMemory,
                    WorkRequested.UploadInspection, WorkRequested.FirmwareUpdate, WorkRequested.LoadInspection, WorkRequested.SaveParameters, WorkRequested.SavingDigitalIOAndClock,
                    WorkRequested.SavingParametersAll, WorkRequested.RescueFirmware, WorkRequested.SerialParam, WorkRequested.SaveStringsParam, WorkRequested.BootFirmware });
            // GetWork gives the text DELETE_ALL_SLOT for EraseInspectionMemory, a name that
            // appears in neither array.
            Assert.Equal("DELETE_ALL_SLOT", SensorSettingsWindow.GetWork(WorkRequested.EraseInspectionMemory));
        }
    }
}
