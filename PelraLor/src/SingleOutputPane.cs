/*
 * Shows a two-column grid listing the modes an output can take, followed by the input tools it can
 * bypass to, and ticks the choice held by the LogicalOutput model. UpdateInputsView builds the
 * rows from the layout version, the model's mode and its allowed inputs, and UpdateParams re-ticks
 * them from the model. UpdateCulture loads localized, upper-cased labels and rebuilds the rows.
 * The label fields are shared keys: they are both the row text and what clicks and lookups are
 * matched against, so the rows must be rebuilt whenever the labels change. A tick passes through
 * the dirty-state handler, which refuses to clear the last tick and clears every other tick while
 * raising INPUT_REMOVED, and then through the content-click handler, which maps the ticked row to
 * a mode and raises INPUT_MODE.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.ComponentModel;

using VisionToolLibrary5;

namespace PelraLor
{
    /// <summary>
    /// Panel selecting the mode or the input tool of a single output.
    /// </summary>
    public class SingleOutputPane : ParamView
    {
        // I18N
        private ResourceManager rm;
        /// <summary>
        /// Culture used for every resource lookup; assigning it through the Culture property
        /// reloads the labels at once.
        /// </summary>
        CultureInfo culture = CultureInfo.CurrentCulture;

        /// <summary>
        /// Column 0 holds the mode or tool name and column 1 the tick; the handlers below address
        /// cells by these indexes.
        /// </summary>
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn modeColumn;
        private DataGridViewCheckBoxColumn checkbox_col;

        /// <summary>
        /// Default labels, used until UpdateCulture replaces them with upper-cased resource
        /// strings. Each one is also the key that maps a row's text back to an OUTPUT_MODES value.
        /// </summary>
        private string outputMode_disabled = "DISABLED";
        private string outputMode_toggle = "TOGGLE";
        private string outputMode_partDetect = "PART_DETECT";
        private string outputMode_partPass = "PART_PASS";
        private string outputMode_partFail = "PART_FAIL";
        private string outputMode_busyReady = "BUSY_READY";
        private string outputMode_error = "ERROR";
        private string outputMode_trigger_overrun = "TRIGGER_OVERRUN";
        private string outputMode_delay_overrun = "DELAY_OVERRUN";

        public SingleOutputPane()
        {
            InitializeComponent();
            // Resource set that UpdateCulture reads the header texts and mode labels from.
            rm = new System.Resources.ResourceManager("PelraLor.Labels.OutputsPane2.culture",
                this.GetType().Assembly);

            // Layout initialize
            this._viewType = ImageProviderView.SINGLE_IMAGE_PROVIDER;

            // The dirty-state handler enforces a single tick and raises removal events; the
            // content-click handler then applies the newly ticked row to the model.
            dataGridView1.CurrentCellDirtyStateChanged +=
                new EventHandler(dataGridView1_CurrentCellDirtyStateChanged);
            dataGridView1.CellContentClick +=
                new DataGridViewCellEventHandler(dataGridView1_CellContentClick);

        }

        /// <summary>
        /// The setter calls UpdateCulture, which does nothing until the control's handle exists.
        /// </summary>
        public CultureInfo Culture { set { culture = value; UpdateCulture(); } get { return culture; } }

        /// <summary>
        /// The grid can be edited only while the model's pre-run mode is CURRENT_PATTERN. With no
        /// model, the enabled state is left as it is.
        /// </summary>
        public override void UpdatePreRunModeFlag()
        {
            if (Model != null)
            {
                if (Model.PreRunMode == PreRunModes.CURRENT_PATTERN) dataGridView1.Enabled = true;
                else dataGridView1.Enabled = false;
            }
        }
        public override void UpdateParams()
        {
            if (Model != null)
            {
                // Every row is given an explicit value, so a row ticked earlier is cleared when it
                // no longer matches the model.
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    string name = (string)row.Cells[0].Value;
                    bool isSelected = false;
                    // Mode labels are upper-cased in UpdateCulture and UpdateInputsView, so
                    // upper-casing the row text lets either form match. The PART_* modes match
                    // the same way.
                    switch (((LogicalOutput)Model).Mode)
                    {
                        case OUTPUT_MODES.DISABLED:
                            if (outputMode_disabled.Equals(name.ToUpper())) isSelected = true;
                            break;
                        case OUTPUT_MODES.TOGGLE:
                            if (outputMode_toggle.Equals(name.ToUpper())) isSelected = true;
                            break;
                        case OUTPUT_MODES.PART_DETECTION:
                            if (outputMode_partDetect.Equals(name.ToUpper())) isSelected = true;
                            break;
                        case OUTPUT_MODES.PART_PASS:
                            if (outputMode_partPass.Equals(name.ToUpper())) isSelected = true;
                            break;
                        case OUTPUT_MODES.PART_FAIL:
                            if (outputMode_partFail.Equals(name.ToUpper())) isSelected = true;
                            break;
                        case OUTPUT_MODES.SYSTEM_STATUS_INFO:
                            if (outputMode_busyReady.Equals(name.ToUpper())) isSelected = true;
                            break;
                        case OUTPUT_MODES.SYSTEM_ERROR:
                            if (outputMode_error.Equals(name.ToUpper())) isSelected = true;
                            break;
                        case OUTPUT_MODES.TRIGGER_OVERRUN:
                            if (outputMode_trigger_overrun.Equals(name.ToUpper())) isSelected = true;
                            break;
                        case OUTPUT_MODES.DELAY_OVERRUN:
                            if (outputMode_delay_overrun.Equals(name.ToUpper())) isSelected = true;
                            break;
                        case OUTPUT_MODES.BYPASS:
                            // In BYPASS, every row whose text equals the name of one of the
                            // model's current input tools is ticked, and no mode row is ticked.
                            // Tool names are compared exactly, without upper-casing.
                            foreach (LogicalTool lt in Model.Inputs)
                            {
                                if (lt.ToolName.Equals(name)) { isSelected = true; break; }
                            }
                            break;
                    }
                    if (isSelected) row.Cells[1].Value = true;
                    else row.Cells[1].Value = false;
                }
            }
        }
        public override void UpdateCulture()
        {
            // Before the handle exists, both Invoke and InvokeRequired are unreliable, so the call
            // is skipped and the default labels stay in place.
            if (this.IsHandleCreated)
            {
                if (InvokeRequired)
                {
                    // Re-enters this method on the UI thread, which the grid requires.
                    Invoke(new UpdateCultureCallBack(UpdateCulture));
                }
                else
                {
                    this.SuspendLayout();

                    modeColumn.HeaderText = rm.GetString("label3", culture);
                    checkbox_col.HeaderText = rm.GetString("checked", culture);

                    // Labels are upper-cased so that UpdateParams, which upper-cases the row text,
                    // still matches them.
                    outputMode_disabled = rm.GetString("imageComboBox123_item0", culture).ToUpper();
                    outputMode_toggle = rm.GetString("imageComboBox123_item1", culture).ToUpper();
                    outputMode_partDetect = rm.GetString("imageComboBox123_item2", culture).ToUpper();
                    outputMode_partPass = rm.GetString("imageComboBox123_item3", culture).ToUpper();
                    outputMode_partFail = rm.GetString("imageComboBox123_item4", culture).ToUpper();
                    outputMode_busyReady = rm.GetString("imageComboBox123_item5", culture).ToUpper();
                    outputMode_error = rm.GetString("imageComboBox123_item6", culture).ToUpper();
                    outputMode_trigger_overrun = rm.GetString("imageComboBox123_item7", culture).ToUpper();
                    outputMode_delay_overrun = rm.GetString("imageComboBox123_item8", culture).ToUpper();

                    // The existing rows still carry the old labels, which the click handler could
                    // no longer map, so the rows are rebuilt.
                    UpdateInputsView();
                    this.ResumeLayout();
                }
            }
        }
        public override void UpdateLayout()
        {
            UpdateInputsView();
        }
        protected override void UpdateInputsView()
        {
            // Clearing first keeps repeated rebuilds from UpdateLayout, UpdateCulture and
            // OnVisibleChanged from stacking duplicate rows.
            dataGridView1.Rows.Clear();
            if (Model != null)
            {
                // Layout 0 lists seven modes. Layout 2 drops PART_DETECT and lists six. Any other
                // value lists four: disabled, toggle, busy/ready and error.
                if (_layoutVersion == 0)
                {
                    dataGridView1.Rows.Add(outputMode_disabled, (((LogicalOutput)Model).Mode == OUTPUT_MODES.DISABLED) ? true : false);
                    dataGridView1.Rows.Add(outputMode_toggle, (((LogicalOutput)Model).Mode == OUTPUT_MODES.TOGGLE) ? true : false);
                    dataGridView1.Rows.Add(outputMode_partDetect, (((LogicalOutput)Model).Mode == OUTPUT_MODES.PART_DETECTION) ? true : false);
                    dataGridView1.Rows.Add(outputMode_partPass, (((LogicalOutput)Model).Mode == OUTPUT_MODES.PART_PASS) ? true : false);
                    dataGridView1.Rows.Add(outputMode_partFail, (((LogicalOutput)Model).Mode == OUTPUT_MODES.PART_FAIL) ? true : false);
                    dataGridView1.Rows.Add(outputMode_busyReady, (((LogicalOutput)Model).Mode == OUTPUT_MODES.SYSTEM_STATUS_INFO) ? true : false);
                    dataGridView1.Rows.Add(outputMode_error, (((LogicalOutput)Model).Mode == OUTPUT_MODES.SYSTEM_ERROR) ? true : false);
                }
                else if (_layoutVersion == 2)
                {
                    dataGridView1.Rows.Add(outputMode_disabled, (((LogicalOutput)Model).Mode == OUTPUT_MODES.DISABLED) ? true : false);
                    dataGridView1.Rows.Add(outputMode_toggle, (((LogicalOutput)Model).Mode == OUTPUT_MODES.TOGGLE) ? true : false);
                    dataGridView1.Rows.Add(outputMode_partPass, (((LogicalOutput)Model).Mode == OUTPUT_MODES.PART_PASS) ? true : false);
                    dataGridView1.Rows.Add(outputMode_partFail, (((LogicalOutput)Model).Mode == OUTPUT_MODES.PART_FAIL) ? true : false);
                    dataGridView1.Rows.Add(outputMode_busyReady, (((LogicalOutput)Model).Mode == OUTPUT_MODES.SYSTEM_STATUS_INFO) ? true : false);
                    dataGridView1.Rows.Add(outputMode_error, (((LogicalOutput)Model).Mode == OUTPUT_MODES.SYSTEM_ERROR) ? true : false);
                }
                else
                {
                    dataGridView1.Rows.Add(outputMode_disabled, (((LogicalOutput)Model).Mode == OUTPUT_MODES.DISABLED) ? true : false);
                    dataGridView1.Rows.Add(outputMode_toggle, (((LogicalOutput)Model).Mode == OUTPUT_MODES.TOGGLE) ? true : false);
                    dataGridView1.Rows.Add(outputMode_busyReady, (((LogicalOutput)Model).Mode == OUTPUT_MODES.SYSTEM_STATUS_INFO) ? true : false);
                    dataGridView1.Rows.Add(outputMode_error, (((LogicalOutput)Model).Mode == OUTPUT_MODES.SYSTEM_ERROR) ? true : false);

                }
                // Tool rows follow the mode rows and are ticked when the tool is already one of
                // the model's inputs. Their text matches no mode label, so a click on one resolves
                // to BYPASS.
                foreach (LogicalTool lt in Model.AllowedInputs)
                {
                        dataGridView1.Rows.Add(lt.ToolName, (Model.Inputs.Contains(lt)) ? true : false);
                        System.Console.WriteLine("AGGIORNAMENTO CELLE: " + Model.Inputs.Contains(lt));
                }
            }
        }
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Runs on every visibility change, whether the pane is shown or hidden, so the rows
            // reflect the model each time it reappears.
            UpdateInputsView();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.CurrentCell.ColumnIndex == 1)
            {
                // Only a tick is acted on here; clearing a tick is handled in the dirty-state
                // handler. Rows are added with bool values, whose text is "True", while the
                // column's TrueValue is the string "true"; upper-casing turns both into "TRUE".
                if (dataGridView1.CurrentCell.Value.ToString().ToUpper().Equals("TRUE"))
                {
                    string modeName = dataGridView1.CurrentRow.Cells[0].Value.ToString();
                    OUTPUT_MODES outputMode;

                    // Row text is compared exactly with the labels it was built from. Any row
                    // matching no label is a tool row.
                    if (modeName.Equals(outputMode_disabled)) outputMode = OUTPUT_MODES.DISABLED;
                    else if (modeName.Equals(outputMode_toggle)) outputMode = OUTPUT_MODES.TOGGLE;
                    else if (modeName.Equals(outputMode_partPass)) outputMode = OUTPUT_MODES.PART_PASS;
                    else if (modeName.Equals(outputMode_partDetect)) outputMode = OUTPUT_MODES.PART_DETECTION;
                    else if (modeName.Equals(outputMode_partFail)) outputMode = OUTPUT_MODES.PART_FAIL;
                    else if (modeName.Equals(outputMode_busyReady)) outputMode = OUTPUT_MODES.SYSTEM_STATUS_INFO;
                    else if (modeName.Equals(outputMode_error)) outputMode = OUTPUT_MODES.SYSTEM_ERROR;
                    else if (modeName.Equals(outputMode_trigger_overrun)) outputMode = OUTPUT_MODES.TRIGGER_OVERRUN;
                    else if (modeName.Equals(outputMode_delay_overrun)) outputMode = OUTPUT_MODES.DELAY_OVERRUN;
                    else outputMode = OUTPUT_MODES.BYPASS;

                    // BYPASS is always reapplied, because moving from one tool row to another
                    // leaves the mode at BYPASS while the chosen tool changes.
                    if (outputMode == OUTPUT_MODES.BYPASS || ((LogicalOutput)Model).Mode != outputMode)
                    {
                        ((LogicalOutput)Model).Mode = outputMode;
                        string modeTranslated = LogicalOutputMode.GetModeName(((LogicalOutput)Model).Mode);
                        // The event carries the row's own text when GetModeName returns an empty
                        // string for the mode.
                        if (modeTranslated.Equals("")) modeTranslated = dataGridView1.CurrentRow.Cells[0].Value.ToString();
                        ActivateParamEvent(new ParamEventArgs(PARAM_EVENT_TYPE.INPUT_MODE, modeTranslated));
                    }
                }
            }
        }
        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentCell.ColumnIndex == 1)
            {
                bool rowChecked = false;
                // Looks for a tick in any row other than the one being edited.
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (!row.Equals(dataGridView1.CurrentRow) && row.Cells[1].Value.ToString().ToUpper().Equals("TRUE"))
                    {
                        rowChecked = true;
                    }
                }
                // If no other row is ticked and this cell still holds true, the user is clearing
                // the only tick, so the edit is undone and one row stays ticked.
                if (!rowChecked && dataGridView1.CurrentCell.Value.ToString().ToUpper().Equals("TRUE"))
                {
                    dataGridView1.CancelEdit();
                }
                else
                {
                    // Committing at once makes the new tick part of the cell's value before the
                    // other rows are cleared.
                    dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    foreach (DataGridViewRow row in dataGridView1.Rows)
                    {
                        if (!row.Equals(dataGridView1.CurrentRow) && row.Cells[1].Value.ToString().ToUpper().Equals("TRUE"))
                        {
                            // Clearing every other ticked row keeps the choice exclusive across
                            // both mode rows and tool rows.
                            row.Cells[1].Value = false;
                            // The name comes from the model's mode as it stands when this runs,
                            // falling back to the cleared row's text when that name is empty.
                            string modeTranslated = LogicalOutputMode.GetModeName(((LogicalOutput)Model).Mode);
                            if (modeTranslated.Equals("")) modeTranslated = row.Cells[0].Value.ToString();
                            ActivateParamEvent(new ParamEventArgs(PARAM_EVENT_TYPE.INPUT_REMOVED, modeTranslated));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ticks the disabled row and clears the ticked one, raising INPUT_REMOVED for it while
        /// the model still has its mode, as the grid's own handlers do; then sets the model to
        /// DISABLED.
        /// </summary>
        public void DisableOutput()
        {
            // A disabled row that is already ticked stays ticked and raises no removal event.
            // Every other ticked row is cleared and reported.
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // if the mode is Disabled, checks it
                if (row.Cells[0].Value.ToString().Equals(outputMode_disabled))
                {
                    row.Cells[1].Value = true;
                }
                else if (row.Cells[1].Value.ToString().ToUpper().Equals("TRUE"))
                {
                    //else unchecks it
                    row.Cells[1].Value = false;
                    string modeTranslated = LogicalOutputMode.GetModeName(((LogicalOutput)Model).Mode);
                    if (modeTranslated.Equals("")) modeTranslated = row.Cells[0].Value.ToString();
                    ActivateParamEvent(new ParamEventArgs(PARAM_EVENT_TYPE.INPUT_REMOVED, modeTranslated));
                }
            }
            ((LogicalOutput)Model).Mode = OUTPUT_MODES.DISABLED;
            // Unlike the click handler, this always raises INPUT_MODE, even when the model was
            // already DISABLED, and it sends the label rather than GetModeName's result.
            ActivateParamEvent(new ParamEventArgs(PARAM_EVENT_TYPE.INPUT_MODE, outputMode_disabled));
        }

        private void SingleOutputPane_EnabledChanged(object sender, EventArgs e)
        {
            // The selection colours match the back colours, so the full-row selection does not
            // stand out from the other rows.
            if (Enabled)
            {
                dataGridView1.DefaultCellStyle.BackColor = Color.White;
                dataGridView1.DefaultCellStyle.ForeColor = Color.DarkBlue;
                dataGridView1.DefaultCellStyle.SelectionBackColor = Color.White;
                dataGridView1.DefaultCellStyle.SelectionForeColor = Color.DarkBlue;

            }
            else
            {
                // When the pane is disabled, the whole grid is greyed, including the selected row.
                dataGridView1.DefaultCellStyle.BackColor = Color.LightGray;
                dataGridView1.DefaultCellStyle.ForeColor = SystemColors.GrayText;
                dataGridView1.DefaultCellStyle.SelectionBackColor = Color.LightGray;
                dataGridView1.DefaultCellStyle.SelectionForeColor = SystemColors.GrayText;

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Lets UpdateCulture hand itself to Invoke when it is called off the UI thread.
        /// </summary>
        private delegate void UpdateCultureCallBack();

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.modeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkbox_col = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.DarkBlue;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.modeColumn,
            this.checkbox_col});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.DarkBlue;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.DarkBlue;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.GridColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(255, 110);
            this.dataGridView1.TabIndex = 56;
            // 
            // modeColumn
            // 
            dataGridViewCellStyle4.NullValue = null;
            this.modeColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.modeColumn.HeaderText = "Mode";
            this.modeColumn.Name = "IP";
            this.modeColumn.ReadOnly = true;
            this.modeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.modeColumn.Width = 195;
            // 
            // checkbox_col
            // 
            this.checkbox_col.FalseValue = "false";
            this.checkbox_col.HeaderText = "Checked";
            this.checkbox_col.Name = "checkbox_col";
            this.checkbox_col.TrueValue = "true";
            this.checkbox_col.Width = 57;
            // 
            // SingleOutputPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.DarkBlue;
            this.Name = "SingleOutputPane";
            this.Size = new System.Drawing.Size(255, 110);
            this.EnabledChanged += new System.EventHandler(this.SingleOutputPane_EnabledChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


    }

}
