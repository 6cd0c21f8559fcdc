using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using CustomSteps;
using VisionToolLibrary5;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The parameter views of ParamViewFactory: a value typed in a standard, an expert and a gate
    /// view goes out as the event code and value type the tool's ParamChanged reads, and a gate's
    /// view shows the gate attached to it and edits it. Vision tools touch WPF, so their views are
    /// tried without a tool.
    /// </summary>
    [Collection("WinForms")]
    public class ParamViewTests
    {
        /// <summary>The control in the row labelled text.</summary>
        private static T Box<T>(Control view, string text) where T : Control
        {
            Label label = WinFormsHelpers.Find<Label>(view, l => l.Text == text);
            TableLayoutPanel table = (TableLayoutPanel)label.Parent;
            return (T)table.GetControlFromPosition(1, table.GetRow(label));
        }

        /// <summary>Types text in a number box and presses Enter, as the user does.</summary>
        private static void Type(NumericUpDown box, string text)
        {
            TextBox edit = WinFormsHelpers.Find<TextBox>(box, t => true);
            edit.Text = text;
            WinFormsHelpers.Raise(edit, "OnKeyPress", new KeyPressEventArgs('\r'));
        }

        /// <summary>Types text in the number box labelled label; returns the code and value sent.</summary>
        private static object[] Typed(ParamView view, string label, string text)
        {
            List<ParamEventArgs> events = new List<ParamEventArgs>();
            view.ParamEvent += (s, e) => events.Add(e);
            using (WinFormsHelpers.Show(view))
                Type(Box<NumericUpDown>(view, label), text);
            Assert.Single(events);
            return new object[] { events[0].type, events[0].value };
        }

        /// <summary>
        /// A standard and an expert vision view: the brightness threshold goes out as the int the
        /// tool casts, the pattern match election threshold typed in % as the tool's 0..1 float.
        /// </summary>
        [Fact]
        public void VisionViewsSendTheTypedValueInTheToolsType()
        {
            Assert.Equal(new object[] { (int)Tool.ParamViewType.BRIGHTNESS, 90 }, Typed(new BrightnessParams2(), "Threshold", "90"));
            Assert.Equal(new object[] { 8, 0.3f }, Typed(new PMLParamsAdv(), "Election threshold (%)", "30"));
        }

        /// <summary>
        /// The majority gate's view shows its name, scalar and inputs (not itself); a scalar typed
        /// and an input checked reach the gate.
        /// </summary>
        [Fact]
        public void GateViewShowsItsGateAndEditsIt()
        {
            LogicalAND a = new LogicalAND { ToolName = "A" };
            LogicalOR b = new LogicalOR { ToolName = "B" };
            LogicalMAJORITY vote = new LogicalMAJORITY { ToolName = "Vote" };
            vote.AllowedInputs = new ArrayList { a, b, vote };
            vote.AddInput(a);
            vote.SCALAR = 2;
            vote.PreRunMode = (int)ToolRunMode.PreRun;
            MAJParams view = new MAJParams();
            using (WinFormsHelpers.Show(view))
            {
                vote.SetView(view, 0);
                NumericUpDown scalar = Box<NumericUpDown>(view, "Minimum inputs");
                CheckedListBox inputs = Box<CheckedListBox>(view, "Inputs");
                Assert.Equal("Vote", Box<TextBox>(view, "Name").Text);
                Assert.Equal(2, scalar.Value);
                Assert.Equal(new object[] { "A", "B" }, new ArrayList(inputs.Items).ToArray());
                Assert.Equal(new object[] { "A" }, new ArrayList(inputs.CheckedItems).ToArray());

                Type(scalar, "3");
                inputs.SetItemChecked(1, true);
            }
            Assert.Equal(3, vote.SCALAR);
            Assert.Equal(new object[] { a, b }, vote.Inputs.ToArray());
        }

        /// <summary>A NOT gate takes one input: a second one checked is refused and shows unchecked.</summary>
        [Fact]
        public void GateViewShowsAnInputTheGateRefusesUnchecked()
        {
            LogicalAND a = new LogicalAND { ToolName = "A" };
            LogicalOR b = new LogicalOR { ToolName = "B" };
            LogicalNOT not = new LogicalNOT();
            not.AllowedInputs = new ArrayList { a, b };
            not.AddInput(a);
            NOTParams view = new NOTParams();
            using (WinFormsHelpers.Show(view))
            {
                not.SetView(view, 0);
                CheckedListBox inputs = Box<CheckedListBox>(view, "Inputs");
                inputs.SetItemChecked(1, true);
                Assert.False(inputs.GetItemChecked(1));
            }
            Assert.Equal(new object[] { a }, not.Inputs.ToArray());
        }
    }
}
