using System.Windows.Forms;
using VisionToolLibrary5;
using VisionToolLibrary5.LogicalTools;

namespace CustomSteps
{
    /// <summary>
    /// View of a logic gate (LogicalAND ... LogicalMAJORITY, all with the same ParamChanged codes):
    /// its name (4), its inputs (checking a tool sends 0 with its name, unchecking sends 1) and
    /// delete (10). The list offers the tool's allowed inputs except the gate itself and the tools
    /// that already depend on it.
    /// </summary>
    public class GateParams : ToolParamsView<LogicalTool>
    {
        private readonly CheckedListBox inputs = new CheckedListBox();
        private bool _updatingInputs;

        public GateParams() : this(false) { }

        /// <summary>The majority gate also has its scalar (2), which is its minimum number of inputs.</summary>
        protected GateParams(bool majority) : base(false)
        {
            Entry("Name", (int)LogicalToolAction.NameChanged, t => t.ToolName);
            Readout("Status", t => t.Result);
            if (majority)
                Number("Scalar", 2, t => ((LogicalMAJORITY)t).SCALAR, 1, 255);
            inputs.CheckOnClick = true;
            inputs.Height = 110;
            inputs.ItemCheck += inputs_ItemCheck;
            // Code -2: no event of its own; like the rows, it is enabled in pre-run mode only.
            AddRow("Inputs", -2, null, inputs);
            Button("Delete", (int)LogicalToolAction.ToolDeleted, null);
        }

        protected override void UpdateInputsView()
        {
            if (_model == null)
                return;
            _updatingInputs = true;
            inputs.Items.Clear();
            foreach (LogicalTool tool in _model.AllowedInputs)
            {
                if (tool != _model && !tool.IsMyInput(_model))
                    inputs.Items.Add(tool.ToolName, _model.Inputs.Contains(tool));
            }
            _updatingInputs = false;
        }

        private void inputs_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_updatingInputs)
                return;
            string name = (string)inputs.Items[e.Index];
            ActivateParamEvent(new ParamEventArgs(e.NewValue == CheckState.Checked ? (int)LogicalToolAction.InputAdded : (int)LogicalToolAction.InputRemoved, name));
            // The box shows what the gate did: it refuses an input past its maximum.
            if (_model != null)
            {
                bool isInput = false;
                foreach (LogicalTool tool in _model.Inputs)
                    isInput |= tool.ToolName == name;
                e.NewValue = isInput ? CheckState.Checked : CheckState.Unchecked;
            }
        }
    }

    public class ANDParams : GateParams { }

    public class ORParams : GateParams { }

    public class XORParams : GateParams { }

    public class NANDParams : GateParams { }

    public class NORParams : GateParams { }

    public class XNORParams : GateParams { }

    public class NOTParams : GateParams { }

    public class MAJParams : GateParams
    {
        public MAJParams() : base(true) { }
    }
}
