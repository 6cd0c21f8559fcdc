/*
 * Drives StepsPanel and ConfigurationStep2 through their properties, their combo boxes, button
 * clicks and protected OnClick. Each test then checks the order, action codes and values of the
 * UserEvent or StepEvent events collected. The private combo boxes inside the configuration step
 * are reached by field name through reflection. Culture is set to English before any lookup by
 * text, because the tests find controls and expect tool names by their English text.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using CustomSteps;
using VisionToolLibrary5;
using WPFResourceLibrary.Shared;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The step bar as the main window drives it: user actions in the steps come out as
    /// UserEvent actions, and the configuration step turns a pick into a tool name.
    /// </summary>
    [Collection("WinForms")]
    public class StepsTests
    {
        [Fact]
        public void StepsPanelRaisesTheStepEvents()
        {
            StepsPanel panel = new StepsPanel();
            List<UserEventArgs> events = new List<UserEventArgs>();
            panel.UserEvent += (s, e) => events.Add(e);
            using (Form form = WinFormsHelpers.Show(panel))
            {
                panel.Culture = new CultureInfo("en");
                // The model and step set, the enabled steps 2 and 3 and the Test button are all
                // set in code before any pick. The expected action list at the end shows that none
                // of these settings raises an event.
                panel.SetModelType((int)VisionProToolsMainForm.ModelType.BASIC, StepsPanel.FWSteps.PROS_V502);
                panel.SetStepEnabled(2, true);
                panel.SetStepEnabled(3, true);
                panel.TestButtonEnabled = true;

                // The open combo box is the one with three items and "Open from Sensor" last.
                // Selecting OpenType.Sensor raises eu_TaskBoxChanged with that index as its value.
                WinFormsHelpers.Find<ComboBox>(panel, c => c.Items.Count == 3 && c.Items[2].ToString() == "Open from Sensor").SelectedIndex = (int)StepsPanel.OpenType.Sensor;
                WinFormsHelpers.Find<Button>(panel, b => b.Text == "Test").PerformClick();
                // Label has no PerformClick, so OnClick is raised by reflection. The ExecutionStep
                // parent check picks the step number label "3" over other labels with the same
                // text.
                WinFormsHelpers.Raise(WinFormsHelpers.Find<Label>(panel, l => l.Text == "3" && l.Parent is ExecutionStep), "OnClick", System.EventArgs.Empty);
                ConfigurationStep2 advanced = WinFormsHelpers.Field<ConfigurationStep2>(panel, "configurationStep2");
                // Index 0 of the tool combo box in the advanced configuration step comes out
                // through the panel as eu_ToolComboBoxChanged with "BRIGHTNESS".
                WinFormsHelpers.Field<ComboBox>(advanced, "imageComboBox2").SelectedIndex = 0;
            }

            // The four actions appear once each, in the order the user steps were taken. The click
            // on step 3 also makes 3 the selected step.
            Assert.Equal(new[] { (int)UserStep.eu_TaskBoxChanged, (int)UserStep.eu_TestClick, (int)UserStep.eu_StepClick, (int)UserStep.eu_ToolComboBoxChanged },
                events.ConvertAll(e => e._action).ToArray());
            Assert.Equal((int)StepsPanel.OpenType.Sensor, events[0]._value);
            Assert.Equal(3, events[2]._value);
            Assert.Equal(3, panel.StepSelected);
            Assert.Equal("BRIGHTNESS", events[3]._value);
        }

        [Fact]
        public void OnLineSetByTheCodeRaisesTheOnLineEventOnce()
        {
            StepsPanel panel = new StepsPanel();
            List<UserEventArgs> events = new List<UserEventArgs>();
            using (Form form = WinFormsHelpers.Show(panel))
            {
                // Off-line is set before subscribing, so only the on-line change is counted.
                // Setting OnLineChecked twice raises one event, because the second set changes
                // nothing.
                panel.OffLineChecked = true;
                panel.UserEvent += (s, e) => events.Add(e);
                panel.OnLineChecked = true;
                panel.OnLineChecked = true;
            }

            Assert.Single(events);
            Assert.Equal((int)UserStep.eu_OnLineChanged, events[0]._action);
        }

        [Fact]
        public void ConfigurationStepPicksRaiseToolAndLocatorNames()
        {
            ConfigurationStep2 step = new ConfigurationStep2();
            List<StepEventArgs> events = new List<StepEventArgs>();
            step.StepEvent += (s, e) => events.Add(e);
            using (Form form = WinFormsHelpers.Show(step))
            {
                step.Culture = new CultureInfo("en");
                ComboBox tools = WinFormsHelpers.Field<ComboBox>(step, "imageComboBox2");
                ComboBox locators = WinFormsHelpers.Field<ComboBox>(step, "imageComboBox3");
                // Tool index 3 gives e_ToolComboBoxChanged with "EDGECOUNT". The two locator picks
                // together add only one event, e_ToolChanged with "POSITIONLOCATOR", for a total
                // of 2.
                tools.SelectedIndex = 3;
                locators.SelectedIndex = locators.Items.Count - 1;
                locators.SelectedIndex = 0;
            }

            Assert.Equal(2, events.Count);
            Assert.Equal((int)StepEvent.e_ToolComboBoxChanged, events[0]._evtType);
            Assert.Equal("EDGECOUNT", events[0]._evtValue);
            Assert.Equal((int)StepEvent.e_ToolChanged, events[1]._evtType);
            Assert.Equal("POSITIONLOCATOR", events[1]._evtValue);
        }

        /// <summary>
        /// Mirrors a tool type into the tool combo box for a given model, then checks what the box
        /// shows and what a later user pick sends. For example, GMC on the ID model leaves the box
        /// at -1, and a pick of index 1 sends "DATAMATRIX". ContourMatch on PROFESSIONAL shows
        /// index 10, and a pick of index 1 sends "CONTRAST".
        /// </summary>
        [Theory]
        [InlineData(ToolType.ContourMatch, (int)VisionProToolsMainForm.ModelType.PROFESSIONAL, 10, "CONTRAST")]
        [InlineData(ToolType.GMC, (int)VisionProToolsMainForm.ModelType.ID, -1, "DATAMATRIX")]
        [InlineData(ToolType.GMC, (int)VisionProToolsMainForm.ModelType.PROFESSIONAL, -1, "CONTRAST")]
        [InlineData(ToolType.ContourMatch, (int)VisionProToolsMainForm.ModelType.SVS1, -1, "CONTRAST")]
        public void MirroringAToolOutsideTheShortListsKeepsTheNextPick(ToolType type, int model, int shown, string nextPick)
        {
            ConfigurationStep2 step = new ConfigurationStep2();
            List<StepEventArgs> events = new List<StepEventArgs>();
            step.StepEvent += (s, e) => events.Add(e);
            using (Form form = WinFormsHelpers.Show(step))
            {
                step.Culture = new CultureInfo("en");
                // The menu type and model are set before mirroring; the expected index and name
                // differ by model, so the list offered depends on them.
                step.MenuType = StepsPanel.FWSteps.PROS;
                step.ModelType = model;
                step.SetToolComboBoxIndex(type);
                ComboBox tools = WinFormsHelpers.Field<ComboBox>(step, "imageComboBox2");
                Assert.Equal(shown, tools.SelectedIndex);
                // The list is cleared so that only the user pick at index 1 is counted, and it
                // must raise exactly one event.
                events.Clear();
                tools.SelectedIndex = 1;
            }

            Assert.Single(events);
            Assert.Equal(nextPick, events[0]._evtValue);
        }
    }
}
