/*
 * Shows the inspection's four digital outputs as tabs, each a SingleOutputPane bound to the
 * matching LogicalOutput of the model, plus a tab whose combo box sets the image saving rule.
 * Setting Model rebinds every output pane and rebuilds the combo list, while changes from the
 * panes or the combo are written into the model before MODE_CHANGED goes out. The combo lists the
 * five fixed modes first and then the model's allowed tools, so an index above 4 means saving by a
 * single tool. _updating keeps the combo's rebuilds from being read back as user changes.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using InspManagerDLL;
using PelraLor.Labels;
using VisionToolLibrary5;

namespace PelraLor
{
    /// <summary>
    /// The outputs step: one tab per digital output, each a SingleOutputPane on that output, and
    /// an image saving tab. A change made there goes to the model, then UserEvent raises
    /// OUTPUTS_EVENTS.MODE_CHANGED with the output's index (4 for image saving).
    /// </summary>
    public class OutputsPane : ControlPanel
    {
        public readonly int INSP_OUT_1 = 1, INSP_OUT_2 = 2, INSP_OUT_3 = 3, INSP_OUT_4 = 4;
        /// <summary>
        /// Number of fixed modes at the head of the combo list; tool entries start at this index.
        /// </summary>
        private const int IMAGE_SAVING_MODES = 5;
        private CultureInfo culture = CultureInfo.CurrentCulture;
        private SVSInspection model;
        /// <summary>
        /// Set while ShowImageSaving refills the combo so ImageSavingChanged leaves the model
        /// alone.
        /// </summary>
        private bool _updating;
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly SingleOutputPane[] outputPanes = new SingleOutputPane[4];
        private readonly TabPage imageSavingPage = new TabPage();
        private readonly Label imageSavingLabel = new Label { AutoSize = true, Dock = DockStyle.Top };
        private readonly ComboBox imageSavingBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };

        public OutputsPane()
        {
            this._viewType = ToolControlPanelType.STANDARD_MODE_TYPE;
            this.BackColor = Color.White;
            this.Font = new Font("Verdana", 7F);
            this.ForeColor = Color.DarkBlue;
            this.Size = new Size(302, 200);
            for (int i = 0; i < outputPanes.Length; i++)
            {
                // A per-iteration copy; the handler would otherwise capture the shared loop
                // variable and see 4 for every pane.
                int index = i;
                outputPanes[i] = new SingleOutputPane { Dock = DockStyle.Fill };
                outputPanes[i].ParamEvent += delegate (object sender, ParamEventArgs pe)
                {
                    // Each change from a pane is applied to that pane's own output model; only
                    // input-mode changes are then reported, with the pane index 0..3.
                    outputPanes[index].Model.ParamChanged(sender, pe);
                    if (pe.type == PARAM_EVENT_TYPE.INPUT_MODE)
                        ActivateUserEvent(new UserEventArgs(0, (int)OUTPUTS_EVENTS.MODE_CHANGED, index));
                };
                TabPage page = new TabPage();
                page.Controls.Add(outputPanes[i]);
                tabs.TabPages.Add(page);
            }
            imageSavingPage.Controls.Add(imageSavingBox);
            imageSavingPage.Controls.Add(imageSavingLabel);
            tabs.TabPages.Add(imageSavingPage);
            imageSavingBox.SelectedIndexChanged += delegate { ImageSavingChanged(); };
            this.Controls.Add(tabs);
            UpdateCulture();
        }

        public CultureInfo Culture
        {
            get { return culture; }
            set
            {
                culture = value;
                UpdateCulture();
                // Child panes are localized as well, after this pane's own texts.
                foreach (SingleOutputPane pane in outputPanes)
                    pane.Culture = value;
            }
        }

        private void UpdateCulture()
        {
            OutputsPane2_culture.Culture = culture;
            string[] outputNames = { OutputsPane2_culture.label13, OutputsPane2_culture.label14, OutputsPane2_culture.label15, OutputsPane2_culture.label16 };
            // Only the first four tabs are renamed; the image saving tab keeps its own text.
            for (int i = 0; i < outputNames.Length; i++)
                tabs.TabPages[i].Text = outputNames[i];
            imageSavingPage.Text = OutputsPane2_culture.tabPage5;
            imageSavingLabel.Text = OutputsPane2_culture.label21;
            // Rebuilt so the mode names take the new language while the model's selection is
            // restored.
            ShowImageSaving();
        }

        /// <summary>
        /// The image saving choices: the modes Never, All, If part detect, If inspection passes and
        /// If inspection fails (IMG_SAVING_MODES 0-4), then the tools whose result decides it.
        /// </summary>
        private void ShowImageSaving()
        {
            _updating = true;
            // Clearing drops the selection; since _updating is set, the resulting event does not
            // write back to the model.
            imageSavingBox.Items.Clear();
            imageSavingBox.Items.AddRange(new object[] { OutputsPane2_culture.imageComboBox4_item0, OutputsPane2_culture.imageComboBox4_item1,
                OutputsPane2_culture.imageComboBox4_item2, OutputsPane2_culture.imageComboBox4_item3, OutputsPane2_culture.imageComboBox4_item4 });
            LogicalImgSaving saving = model == null ? null : model.ImageSavingMode;
            if (saving != null)
            {
                foreach (LogicalTool tool in saving.AllowedInputs)
                    imageSavingBox.Items.Add(tool.ToolName);
                // A fixed mode selects its own index. In single-tool mode the first input's
                // position among the allowed tools is offset by 5, e.g. allowed tools A, B, C with
                // input B selects 6. With no model, or single-tool mode and no input, nothing is
                // selected.
                if (saving.Mode != IMG_SAVING_MODES.SINGLE_TOOL)
                    imageSavingBox.SelectedIndex = (int)saving.Mode;
                else if (saving.Inputs.Count > 0)
                    imageSavingBox.SelectedIndex = IMAGE_SAVING_MODES + saving.AllowedInputs.IndexOf(saving.Inputs[0]);
            }
            _updating = false;
        }

        private void ImageSavingChanged()
        {
            LogicalImgSaving saving = model == null ? null : model.ImageSavingMode;
            // Ignores refills, a missing model and a cleared selection, so only a real user choice
            // changes the model.
            if (_updating || saving == null || imageSavingBox.SelectedIndex < 0)
                return;
            // Every current input is removed first; ToArray takes a copy so the removals do not
            // change the sequence being looped over.
            foreach (LogicalTool input in saving.Inputs.ToArray())
                saving.RemoveInput(input.ToolName);
            // Indexes 0..4 are cast straight to the mode; anything higher is a tool entry whose
            // text is the tool name to add as the single input.
            if (imageSavingBox.SelectedIndex < IMAGE_SAVING_MODES)
                saving.Mode = (IMG_SAVING_MODES)imageSavingBox.SelectedIndex;
            else
            {
                saving.Mode = IMG_SAVING_MODES.SINGLE_TOOL;
                saving.AddInput((string)imageSavingBox.SelectedItem);
            }
            // Image saving is reported as output index 4, after the four output panes' 0..3.
            ActivateUserEvent(new UserEventArgs(0, (int)OUTPUTS_EVENTS.MODE_CHANGED, 4));
        }

        public SVSInspection Model
        {
            get { return model; }
            set
            {
                model = value;
                for (int i = 0; i < outputPanes.Length; i++)
                    outputPanes[i].Model = OutputOf(model, i);
                ShowImageSaving();
            }
        }

        /// <summary>Output i (from 0) of the model; null when there is no model or no such output.</summary>
        internal static LogicalOutput OutputOf(SVSInspection model, int i)
        {
            // A null model, missing output parameters or an index past the end gives null rather
            // than throwing.
            return (model == null || model.InspectionOutputParams == null || i >= model.InspectionOutputParams.Length) ? null : model.InspectionOutputParams[i];
        }

        public bool ControlsEnabled { set { tabs.Enabled = value; } }

        /// <summary>Output 4 exists only on hardware revision 2 and later.</summary>
        public bool OUT4ENABLED { set { outputPanes[3].Enabled = value; } }

        /// <summary>Shows output k, counted from 1.</summary>
        public void SelectOutput(int k)
        {
            // Counted from 1, so k = 1 shows the first tab; values outside 1..4 leave the selected
            // tab unchanged.
            if (k >= 1 && k <= outputPanes.Length)
                tabs.SelectedIndex = k - 1;
        }

        public void SelectImgSaving()
        {
            tabs.SelectedTab = imageSavingPage;
        }
    }
}
