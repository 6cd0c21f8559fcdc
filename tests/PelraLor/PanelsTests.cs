/*
 * Hosts each panel in a form and drives it the way a user would. It collects the UserEvent actions
 * the panel raises and checks their codes and values in order. Values set from code first
 * (exposure, trigger index, button texts, models) do not appear in the expected lists, which shows
 * they raise nothing. Private graph fields and grid handlers are reached through reflection.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using InspManagerDLL;
using PelraLor;
using VisionToolLibrary5;
using Xunit;
using ZedGraph;

namespace Tests
{
    /// <summary>
    /// The panels the main window builds from this library: the user's actions come out as the
    /// UserEvent action codes the main window handles, and values the program sets raise nothing.
    /// </summary>
    [Collection("WinForms")]
    public class PanelsTests
    {
        /// <summary>
        /// Subscribes before any action, so every event the panel raises is recorded, in order.
        /// </summary>
        private static List<UserEventArgs> Events(ControlPanel panel)
        {
            List<UserEventArgs> events = new List<UserEventArgs>();
            panel.UserEvent += (s, e) => events.Add(e);
            return events;
        }

        /// <summary>
        /// Matches the first control with that exact Text, depth first; the lookup must follow any
        /// text the code changes.
        /// </summary>
        private static T Find<T>(Control root, string text) where T : Control
        {
            return WinFormsHelpers.Find<T>(root, c => c.Text == text);
        }

        [Fact]
        public void LivePaneRaisesTheLiveActions()
        {
            LivePane pane = new LivePane();
            List<UserEventArgs> events = Events(pane);
            using (Form form = WinFormsHelpers.Show(pane))
            {
                // Set from code, so they raise no event. The first expected action is RUN, from
                // the Start Live click.
                pane.ExposureTime = 2000;
                pane.IntIll = "PWR";
                pane.TriggerIndex = 1;
                Find<Button>(pane, "Start Live").PerformClick();
                // Button lookup is by text, so the Stop Live click needs the text the code sets
                // here.
                pane.SetLiveButtonText("Stop Live");
                Find<Button>(pane, "Stop Live").PerformClick();
                // The exposure box is found by the 2000 set above. Changing it to 3500 raises
                // EXPTIM, the third event, with value 3500.
                WinFormsHelpers.Find<NumericUpDown>(pane, n => n.Value == 2000).Value = 3500;
                Find<RadioButton>(pane, "Off").Checked = true;
                // The trigger combo box is found by its five items and the index 1 set above.
                // Choosing 3 raises TRIGGER_INDEX with value 3.
                WinFormsHelpers.Find<ComboBox>(pane, c => c.SelectedIndex == 1 && c.Items.Count == 5).SelectedIndex = 3;
                pane.SetTriggerSoftwareEnabled(true);
                Find<Button>(pane, "Send Trigger").PerformClick();
                // The Disconnect click comes out as CONNECT_TO_DHCP_BY_IP, the last expected
                // action.
                Find<Button>(pane, "Disconnect").PerformClick();
            }
            Assert.Equal(new[] { LIVE_USER_EVENT.RUN, LIVE_USER_EVENT.STOP, LIVE_USER_EVENT.EXPTIM, LIVE_USER_EVENT.RESET_INT_DARK_ILLUMINATION,
                    LIVE_USER_EVENT.TRIGGER_INDEX, LIVE_USER_EVENT.SEND_TRIGGER, LIVE_USER_EVENT.CONNECT_TO_DHCP_BY_IP },
                events.ConvertAll(e => (LIVE_USER_EVENT)e._action).ToArray());
            Assert.Equal(3500, events[2]._value);
            Assert.Equal(3, events[4]._value);
        }

        [Fact]
        public void DiscoveryPaneListsTwoSensorsAndActsOnTheChosenOne()
        {
            DiscoveryPane pane = new DiscoveryPane();
            List<UserEventArgs> events = Events(pane);
            // Fields are separated by '&'. The asserts show that the pane takes IP, mask and name
            // from the third, fifth and fourth fields.
            string near = "SVSDISCOVERREPLY&00:11:22:33:44:55&127.0.0.1&CAM1&255.0.0.0&4.2.1.0&1&TRUE";
            string far = "SVSDISCOVERREPLY&00:11:22:33:44:66&10.1.2.3&CAM2&255.255.0.0&4.2.1.0&1&FALSE";
            using (Form form = WinFormsHelpers.Show(pane))
            {
                pane.SetRow(near);
                pane.SetRow(far);
                DataGridView grid = WinFormsHelpers.Find<DataGridView>(pane, g => true);
                Assert.Equal(2, grid.Rows.Count);
                // Setting the current cell selects that row and fills currentIp, currentMask and
                // currentName from it.
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Assert.Equal(new[] { "127.0.0.1", "255.0.0.0", "CAM1" }, new[] { pane.currentIp, pane.currentMask, pane.currentName });
                Find<Button>(pane, "Connect").PerformClick();
                // With the second row selected, Connect is disabled. Change IP then sends
                // FINDSVSIP with that row's whole reply string as its value.
                grid.CurrentCell = grid.Rows[1].Cells[0];
                Assert.False(Find<Button>(pane, "Connect").Enabled);
                Find<Button>(pane, "Change IP").PerformClick();
                Find<Button>(pane, "Find Sensors").PerformClick();
                // ClearAll empties the grid without raising an event; only three actions are
                // expected.
                pane.ClearAll();
                Assert.Equal(0, grid.Rows.Count);
            }
            Assert.Equal(new[] { DISCOVERY_EVENTS.CONNECT, DISCOVERY_EVENTS.FINDSVSIP, DISCOVERY_EVENTS.FINDSVS }, events.ConvertAll(e => (DISCOVERY_EVENTS)e._action).ToArray());
            Assert.Equal(far, events[1]._value);
        }

        [Fact]
        public void RunPanelRaisesTestActionsAndSetsOutputModes()
        {
            RunPanel2 panel = new RunPanel2();
            List<UserEventArgs> events = Events(panel);
            SVSInspection inspection = new SVSInspection();
            using (Form form = WinFormsHelpers.Show(panel))
            {
                // The list order matches OUTPUT_MODES, so choosing index ERROR in the combo box
                // writes OUTPUT_MODES.ERROR to the first output of the inspection.
                panel.ItemCollection = new ArrayList { "Disabled", "Toggle", "Part Detect", "Part Pass", "Part Fail", "Busy-Ready", "Error" };
                panel.Model = inspection;
                panel.State = 1;
                Find<Button>(panel, "Start").PerformClick();
                panel.RunButtonText = "Stop";
                Find<Button>(panel, "Stop").PerformClick();
                panel.TriggerSoftware = true;
                Find<Button>(panel, "Trigger").PerformClick();
                WinFormsHelpers.Find<ComboBox>(panel, c => true).SelectedIndex = (int)OUTPUT_MODES.ERROR;
                Find<Button>(panel, "Load Images").PerformClick();
            }
            // One action per user step, in click order: Start 0, Stop 1, Trigger 2, mode change 3,
            // Load Images 6.
            Assert.Equal(new[] { 0, 1, 2, 3, 6 }, events.ConvertAll(e => e._action).ToArray());
            Assert.Equal(OUTPUT_MODES.ERROR, inspection.InspectionOutputParams[0].Mode);
        }

        [Fact]
        public void OutputsPaneSetsTheTickedModeOnItsOutput()
        {
            OutputsPane pane = new OutputsPane();
            List<UserEventArgs> events = Events(pane);
            SVSInspection inspection = new SVSInspection();
            // Each output gets the inspection's allowed modes before the pane binds to the model.
            foreach (LogicalOutput o in inspection.InspectionOutputParams)
                o.AllowedModes = inspection.OUTPUTMODES;
            using (Form form = WinFormsHelpers.Show(pane))
            {
                pane.Model = inspection;
                // DoEvents lets the pane for output 2 become the visible one, so it can be found
                // by Visible.
                pane.SelectOutput(pane.INSP_OUT_2);
                Application.DoEvents();
                SingleOutputPane output = WinFormsHelpers.Find<SingleOutputPane>(pane, p => p.Visible);
                DataGridView grid = WinFormsHelpers.Find<DataGridView>(output, g => true);
                // A part mode keeps its row ticked when the pane refreshes from the output.
                inspection.InspectionOutputParams[1].Mode = OUTPUT_MODES.PART_PASS;
                output.UpdateParams();
                // Of the mode rows, only row 3 is ticked in column 1.
                Assert.Equal(new[] { 3 }, grid.Rows.Cast<DataGridViewRow>().Where(r => (bool)r.Cells[1].Value).Select(r => r.Index));

                // The TOGGLE row is found by its name in column 0.
                DataGridViewRow toggle = null;
                foreach (DataGridViewRow row in grid.Rows)
                    if ((string)row.Cells[0].Value == "TOGGLE") toggle = row;
                // The cell value is set, then the grid's handlers are invoked in click order:
                // dirty state, then content click on column 1 of that row.
                grid.CurrentCell = toggle.Cells[1];
                toggle.Cells[1].Value = true;
                foreach (string handler in new[] { "dataGridView1_CurrentCellDirtyStateChanged", "dataGridView1_CellContentClick" })
                    typeof(SingleOutputPane).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(output, new object[] { grid, handler.EndsWith("Click") ? (object)new DataGridViewCellEventArgs(1, toggle.Index) : System.EventArgs.Empty });
                // Output index 1 now has mode TOGGLE, with a single MODE_CHANGED event whose value
                // is 1.
                Assert.Equal(OUTPUT_MODES.TOGGLE, inspection.InspectionOutputParams[1].Mode);
                Assert.Single(events);
                Assert.Equal((int)OUTPUTS_EVENTS.MODE_CHANGED, events[0]._action);
                Assert.Equal(1, events[0]._value);

                // Disabling the output removes the ticked mode.
                List<string> changes = new List<string>();
                // Records each mode change as its action and mode name. DisableOutput yields only
                // the removal of TOGGLE.
                inspection.InspectionOutputParams[1].ModeChanged += (tool, mode, action) => changes.Add(action + " " + ((LogicalOutputMode)mode).MODE);
                output.DisableOutput();
                Assert.Equal(new[] { "InputRemoved TOGGLE" }, changes);
            }
        }

        [Fact]
        public void GraphsPanelPlotsThePointsItIsGiven()
        {
            GraphsPanel panel = new GraphsPanel();
            using (Form form = WinFormsHelpers.Show(panel))
            {
                // Two curves are added to the time graph. Eight points are given, at x = 0, 30,
                // ... 210 with y = x / 2, so point 7 has y 105 and the horizontal scroll bar is
                // shown. The stat value goes to curve 1 of the stat graph.
                panel.AddItem1("Execution time");
                panel.AddItem2("Grab time");
                for (int x = 0; x <= 210; x += 30)
                    panel.UpdateTimeList1(x, x / 2.0);
                panel.UpdateStatList2(1, 75);
                ZedGraphControl time = WinFormsHelpers.Field<ZedGraphControl>(panel, "timeGraph");
                ZedGraphControl stat = WinFormsHelpers.Field<ZedGraphControl>(panel, "statGraph");
                Assert.Equal(new[] { "Execution time", "Grab time" }, new[] { time.GraphPane.CurveList[0].Label.Text, time.GraphPane.CurveList[1].Label.Text });
                Assert.Equal(8, time.GraphPane.CurveList[0].Points.Count);
                Assert.Equal(105.0, time.GraphPane.CurveList[0].Points[7].Y);
                Assert.True(time.IsShowHScrollBar);
                Assert.Equal(75.0, stat.GraphPane.CurveList[1].Points[0].Y);
                // ResetPoints empties the time curve.
                panel.ResetPoints();
                Assert.Equal(0, time.GraphPane.CurveList[0].Points.Count);
            }
        }
    }
}
