/*
 * Binds a shape-match counting tool to an editing panel: the host calls UpdateParams to copy the
 * tool's settings into the sliders and name box, UpdateResult after a run to show the score, the
 * match count and the pass/fail LED, and UpdateCulture to reload captions and fonts. User edits
 * travel the other way as ParamEventArgs passed to ActivateParamEvent, one event per committed
 * change. The shared _updatingParams flag is raised while the panel is being filled or relabelled,
 * and every event-raising handler checks it first, so values pushed in by code are not echoed back
 * to the model as user edits. Editing controls are enabled only while the model is in PreRun mode.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using VisionToolLibrary5;

namespace CustomSteps
{
    public partial class SMCounterParams : ParamView
    {
        #region Public Constructors
        /// <summary>
        /// Sets up the view type and a tooltip that appears without delay and even when the form is
        /// not active, used by the slider hover/move handlers to show live values.
        /// </summary>
        public SMCounterParams()
        {
            InitializeComponent();
            _viewType = ViewType.DEFAULT;
            ToolTip1.InitialDelay = 0;
            ToolTip1.ShowAlways = true;
            ToolTip1.ForeColor = System.Drawing.Color.DarkBlue;
        }
        #endregion Public Constructors

        #region Public Override Methods

        public override void UpdateResult()
        {
            base.UpdateResult();
            // The score is capped at the bar's Maximum before assignment, e.g. a score of 130 on a
            // 0–100 bar is shown as 100.
            int score = ((ShapeMatchTool)_model).SCORE;
            if (score > progressEx2.Maximum)
                score = progressEx2.Maximum;
            progressEx2.Value = score;
            // The bar turns red when the score is below the expected threshold chosen on
            // colorSlider1, and chartreuse when it meets or exceeds it.
            if (progressEx2.Value < colorSlider1.Value)
            {
                progressEx2.DrawingColor = Color.Red;
            }
            else
            {
                progressEx2.DrawingColor = Color.Chartreuse;
            }
            int match = 0;
            // With no Results the count stays 0, so the Found bar shows zero rather than reading
            // NUM_MATCH.
            if (((ShapeMatchTool)_model).Results != null)
            {
                match = ((ShapeMatchTool)_model).NUM_MATCH;
            }

            progressExDS1.Value = match;
            // The count is accepted only inside the inclusive Min/Max range from colorSlider5 and
            // colorSlider4; e.g. with limits 2..10, 1 or 11 matches draw red and 2 or 10 draw
            // chartreuse.
            if (match < colorSlider5.Value || match > colorSlider4.Value)
            {
                progressExDS1.DrawingColor = Color.Red;
            }
            else
            {
                progressExDS1.DrawingColor = Color.Chartreuse;
            }


            // The LED is red when the model's Result is true and green when it is false.
            if (_model.Result)
            {
                led1.setColor(Led.Color.Red);
            }
            else
            {
                led1.setColor(Led.Color.Green);
            }
        }

        public override void UpdateParams()
        {
            // Raised for the whole fill so handlers that check the flag do not forward these
            // programmatic values back as parameter events; it must be cleared at the end.
            _updatingParams = true;
            textBox1.Text = ((ShapeMatchTool)_model).ToolName;

            int matchThreshold = ((ShapeMatchTool)_model).MATCH_THRESHOLD;
            // The threshold is capped only at the top; no lower bound is applied here.
            if (matchThreshold > colorSlider1.Maximum)
                matchThreshold = colorSlider1.Maximum;
            colorSlider1.Value = matchThreshold;

            // MIN_COUNT is assigned unclamped, before the maximum is set.
            colorSlider5.Value = ((ShapeMatchTool)_model).MIN_COUNT;            
            // Count Limits
            int maxCount = ((ShapeMatchTool)_model).MAX_COUNT;
            
            // If MAX_COUNT exceeds the slider's Maximum, the slider shows the Maximum instead; the
            // model value itself is not changed.
            if (maxCount > colorSlider4.Maximum)
                maxCount = colorSlider4.Maximum;
            colorSlider4.Value = maxCount;       

            int min_obj_distance = ((ShapeMatchTool)_model).MIN_OBJ_DISTANCE;
            // Minimum object distance is the only value clamped at both ends to the slider's
            // range.
            if (min_obj_distance < colorSlider2.Minimum)
                min_obj_distance = colorSlider2.Minimum;
            if (min_obj_distance > colorSlider2.Maximum)
                min_obj_distance = colorSlider2.Maximum;
            colorSlider2.Value = min_obj_distance;



            _updatingParams = false;
        }

        public override void UpdateCulture()
        {
            _updatingParams = true;
            System.Globalization.CultureInfo culture = _model.Culture;
            // Captions come from the CustomSteps.Labels.SMCounterParams.culture resources in this
            // assembly, looked up for the model's culture rather than the thread culture.
            ResourceManager resourceManager = new ResourceManager("CustomSteps.Labels.SMCounterParams.culture", this.GetType().Assembly);
            // Layout is suspended while fonts and texts change so the panel re-lays out once at
            // ResumeLayout.
            this.SuspendLayout();
            // Chinese and Japanese get 8-point fonts; every other language gets 7-point, matching
            // the designer defaults.
            if (culture.TwoLetterISOLanguageName.Equals("zh") || culture.TwoLetterISOLanguageName.Equals("ja"))
            {
                skinButton1.Font = new Font("Verdana", 8);
                label1.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label2.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label3.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label4.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label5.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label6.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label11.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label12.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label13.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label20.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                groupBox1.Font = new Font("Verdana", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                groupBox2.Font = new Font("Verdana", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                groupBox3.Font = new Font("Verdana", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            }
            else
            {

                skinButton1.Font = new Font("Verdana", 7);
                label1.Font = new Font("Verdana", 7F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label2.Font = new Font("Verdana", 7F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label3.Font = new Font("Verdana", 7F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label4.Font = new Font("Verdana", 7F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label5.Font = new Font("Verdana", 7F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label6.Font = new Font("Verdana", 7F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label11.Font = new Font("Verdana", 7F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label12.Font = new Font("Verdana", 7F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label13.Font = new Font("Verdana", 7F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label20.Font = new Font("Verdana", 7F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                groupBox1.Font = new Font("Verdana", 7F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                groupBox2.Font = new Font("Verdana", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                groupBox3.Font = new Font("Verdana", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            }




            // Only captions are localized; the numeric range labels keep their designer text.
            groupBox1.Text = resourceManager.GetString("groupBox1", culture);
            groupBox3.Text = resourceManager.GetString("groupBox3", culture);
            label2.Text = resourceManager.GetString("label2", culture);
            label3.Text = resourceManager.GetString("label3", culture);
            label4.Text = resourceManager.GetString("label4", culture);
            label6.Text = resourceManager.GetString("label6", culture);
            groupBox2.Text = resourceManager.GetString("groupBox2", culture);
            label11.Text = resourceManager.GetString("label11", culture);
            label12.Text = resourceManager.GetString("label12", culture);
            label13.Text = resourceManager.GetString("label13", culture);
            label20.Text = resourceManager.GetString("label20", culture);
            skinButton1.Text = resourceManager.GetString("skinButton1", culture);
            _updatingParams = false;
            this.ResumeLayout();
        }

        public override void UpdatePreRunModeFlag()
        {
            // All user-editable controls, the Delete button included, are enabled in PreRun mode
            // and disabled in any other mode.
            if (this.Model.PreRunMode == (int)ToolRunMode.PreRun)
            {
                textBox1.Enabled = true;
                skinButton1.Enabled = true;
                colorSlider1.Enabled = true;
                colorSlider4.Enabled = true;
                colorSlider5.Enabled = true;
                colorSlider2.Enabled = true;
            }
            else
            {
                textBox1.Enabled = false;
                skinButton1.Enabled = false;
                colorSlider1.Enabled = false;
                colorSlider4.Enabled = false;
                colorSlider5.Enabled = false;
                colorSlider2.Enabled = false;
            }
        }

        public override void UpdateName()
        {
            // Overwrites the text box with the model's name, discarding any typed text not yet
            // sent.
            this.textBox1.Text = _model.ToolName;
        }
        #endregion Public Override Methods

        private void colorSlider1_MouseMove(object sender, MouseEventArgs e)
        {
            // The threshold tooltip carries a percent sign; the count and distance sliders show
            // bare numbers.
            ToolTip1.SetToolTip(colorSlider1, colorSlider1.Value + "%");
            colorSlider1.Refresh();
        }

        private void colorSlider1_MouseHover(object sender, EventArgs e)
        {
            ToolTip1.SetToolTip(colorSlider1, colorSlider1.Value + "%");
            colorSlider1.Refresh();
        }

        private void colorSlider1_MouseUp(object sender, MouseEventArgs e)
        {
            // Sent on mouse release rather than while dragging, so a drag produces one threshold
            // event with the final value.
            ParamEventArgs evt = new ParamEventArgs(ParamEvents.EVT_SSSM_MATCH_THRESHOLD, colorSlider1.Value);
            if (!_updatingParams)
                this.ActivateParamEvent(evt);
        }

        private void colorSlider5_MouseMove(object sender, MouseEventArgs e)
        {
            ToolTip1.SetToolTip(colorSlider5, colorSlider5.Value.ToString());
            colorSlider5.Refresh();
        }

        private void colorSlider5_MouseHover(object sender, EventArgs e)
        {
            ToolTip1.SetToolTip(colorSlider5, colorSlider5.Value.ToString());
            colorSlider5.Refresh();
        }

        private void colorSlider4_MouseMove(object sender, MouseEventArgs e)
        {
            ToolTip1.SetToolTip(colorSlider4, colorSlider4.Value.ToString());
            colorSlider4.Refresh();
        }

        private void colorSlider4_MouseHover(object sender, EventArgs e)
        {
            ToolTip1.SetToolTip(colorSlider4, colorSlider4.Value.ToString());
            colorSlider4.Refresh();
        }

        private void colorSlider4_Scroll(object sender, ScrollEventArgs e)
        {
            // Keeps Max from being dragged below Min: e.g. with Min at 5, dragging Max to 3 snaps
            // it back to 5.
            if (colorSlider4.Value < colorSlider5.Value)
                colorSlider4.Value = colorSlider5.Value;
        }

        private void colorSlider5_Scroll(object sender, ScrollEventArgs e)
        {
            // Mirror of the Max rule: Min dragged above Max is pulled back to Max's value.
            if (colorSlider5.Value > colorSlider4.Value)
                colorSlider5.Value = colorSlider4.Value;
        }

        private void colorSlider5_MouseUp(object sender, MouseEventArgs e)
        {
            // Sends the new minimum count once the drag ends.
            ParamEventArgs evt = new ParamEventArgs(ParamEvents.EVT_SSSM_COUNT_MIN, colorSlider5.Value);
            if (!_updatingParams)
                this.ActivateParamEvent(evt);
        }

        private void colorSlider4_MouseUp(object sender, MouseEventArgs e)
        {
            // Sends the new maximum count once the drag ends.
            ParamEventArgs evt = new ParamEventArgs(ParamEvents.EVT_SSSM_COUNT_MAX, colorSlider4.Value);
            if (!_updatingParams)
                this.ActivateParamEvent(evt);
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Sends the whole current text as the new tool name on each change, unless a fill is
            // in progress.
            ParamEventArgs evt = new ParamEventArgs(ParamEvents.EVT_TOOL_UPDATE_NAME, textBox1.Text);
            if (!_updatingParams)
                this.ActivateParamEvent(evt);
        }

        private void textBox1_LostFocus(object sender, EventArgs e)
        {
            // Leaving the box hides any ASCII warning and reverts to the model's name, so a name
            // is kept only if Enter was pressed before focus left.
            errorLabel.Visible = false;
            UpdateName();
        }

        private void skinButton1_Click(object sender, EventArgs e)
        {
            // Requests deletion of this tool; the event carries no payload.
            ParamEventArgs evt = new ParamEventArgs(ParamEvents.EVT_DELETE_TOOL, null);
            if (!this._updatingParams)
                this.ActivateParamEvent(evt);
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Restrict one-byte character only
            if (this.Model.ASCIIOnly && e.KeyChar > 127)
            {
                // Marking the key handled drops the character, and the red "!" tells the user why.
                this.errorLabel.Visible = true;
                e.Handled = true;
            }
            else this.errorLabel.Visible = false;

            // Enter (carriage return, 13) passes the ASCII check and commits the current text as
            // the tool name.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                ParamEventArgs evt = new ParamEventArgs(ParamEvents.EVT_TOOL_UPDATE_NAME, textBox1.Text);
                if (!_updatingParams)
                    this.ActivateParamEvent(evt);
            }
        }

        private void colorSlider2_MouseHover(object sender, EventArgs e)
        {
            ToolTip1.SetToolTip(colorSlider2, colorSlider2.Value.ToString());
            colorSlider2.Refresh();
        }

        private void colorSlider2_MouseMove(object sender, MouseEventArgs e)
        {
            ToolTip1.SetToolTip(colorSlider2, colorSlider2.Value.ToString());
            colorSlider2.Refresh();
        }

        private void colorSlider2_MouseUp(object sender, MouseEventArgs e)
        {

            // Sends the minimum object distance on release, like the other sliders.
            ParamEventArgs evt = new ParamEventArgs(ParamEvents.EVT_SSCC_MIN_OBJ_DISTANCE, colorSlider2.Value);
            if (!this._updatingParams)
                this.ActivateParamEvent(evt);
        }
   }
}
