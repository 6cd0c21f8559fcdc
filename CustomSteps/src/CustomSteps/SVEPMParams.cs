/*
 * Parameter panel for a pattern-match vision step. It shows the step's last score and match count
 * against user thresholds, and lets the user edit the step's name, minimum score and count limits.
 * The host calls UpdateParams to load the step's settings into the controls, UpdateResult after a
 * run to fill and colour the two bars, UpdateCulture to relabel, and UpdatePreRunModeFlag to lock
 * or unlock editing. User edits reach the step only as events passed to ActivateParamEvent: on
 * mouse-up, on Enter, or on the Delete click. The panel itself only reads from the step.
 * _updatingParams is raised while the Update methods write into the controls.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace CustomSteps
{
    /// <summary>
    /// Summary description for SVEPMParams.
    /// </summary>
    public class SVEPMParams : VisionToolLibrary5.ParamView
    {
        private Label label3;
        private Label label4;
        private TextBox textBox1;
        /// <summary>
        /// Status light. UpdateResult turns it green when the step's Result is true and off
        /// otherwise; no other state is set here.
        /// </summary>
        private Led led1;
        /// <summary>
        /// A single tooltip shared by all three sliders. Each mouse handler replaces the text for
        /// its own slider.
        /// </summary>
        private System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// Bar for the calculated score on a 0..100 scale. It is red below the expected score and
        /// green at or above it.
        /// </summary>
        private ProgressEx.ProgressEx progressEx2;
        /// <summary>
        /// Expected score in tenths of a percent, from 0 to 1000. It holds the inverse of the
        /// step's QUAL_MIN.
        /// </summary>
        private MyColorSlider colorSlider1;
        private Label label6;
        private Label label2;
        /// <summary>
        /// The name-change guard in textBox1_TextChanged reads this flag, so text written by an
        /// Update method is not echoed back as a user edit.
        /// </summary>
        private bool _updatingParams = false;

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private DotNetSkin.SkinControls.SkinButton skinButton1;
        private GroupBox groupBox1;
        private PictureBox pictureBox3;
        private PictureBox pictureBox1;
        private GroupBox groupBox3;
        private GroupBox groupBox2;
        /// <summary>
        /// Bar for the number of matches found, 0..100. It is green only between the Min and Max
        /// count sliders.
        /// </summary>
        private CustomDSControls.ProgressExDS progressExDS1;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        /// <summary>
        /// Max count limit. Its Scroll handler keeps it at or above colorSlider5.
        /// </summary>
        private MyColorSlider colorSlider4;
        /// <summary>
        /// Min count limit. Its Scroll handler keeps it at or below colorSlider4.
        /// </summary>
        private MyColorSlider colorSlider5;
        private Label label12;
        private Label label13;
        /// <summary>
        /// Red "!" beside the name box. It is shown when a non-ASCII key is rejected and hidden
        /// again on the next key or on leaving the box.
        /// </summary>
        private Label errorLabel;

        public SVEPMParams()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Currently, the ViewType is initialized here.
            _viewType = VisionToolLibrary5.ControlPanel.ViewType.model_based;

            // With no initial delay the value tip appears at once. ShowAlways keeps it showing
            // even when the form is not active.
            ToolTip1.InitialDelay = 0;
            ToolTip1.ShowAlways = true;

            //Set the Tooltip color
            ToolTip1.ForeColor = Color.DarkBlue;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose, not on the finalizer path
            // where disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs in every case, so the control's own handle and child controls are
            // released even when components is null.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SVEPMParams));
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            pictureBox3 = new PictureBox();
            skinButton1 = new DotNetSkin.SkinControls.SkinButton();
            groupBox1 = new GroupBox();
            errorLabel = new Label();
            groupBox2 = new GroupBox();
            progressExDS1 = new CustomDSControls.ProgressExDS();
            label7 = new Label();
            label8 = new Label();
            label9 = new Label();
            label10 = new Label();
            label11 = new Label();
            colorSlider4 = new MyColorSlider();
            colorSlider5 = new MyColorSlider();
            label12 = new Label();
            label13 = new Label();
            groupBox3 = new GroupBox();
            pictureBox1 = new PictureBox();
            progressEx2 = new ProgressEx.ProgressEx();
            label6 = new Label();
            colorSlider1 = new MyColorSlider();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            textBox1 = new TextBox();
            led1 = new Led();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).BeginInit();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 1);
            tableLayoutPanel1.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            tableLayoutPanel1.Size = new Size(302, 284);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 89F));
            tableLayoutPanel2.Controls.Add(pictureBox3, 0, 0);
            tableLayoutPanel2.Controls.Add(skinButton1, 2, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 261);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(302, 23);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // pictureBox3
            // 
            pictureBox3.Dock = DockStyle.Fill;
            pictureBox3.Image = Properties.Resources.patternmatch_23x23;
            pictureBox3.Location = new Point(0, 0);
            pictureBox3.Margin = new Padding(0);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Size(26, 23);
            pictureBox3.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox3.TabIndex = 3;
            pictureBox3.TabStop = false;
            // 
            // skinButton1
            // 
            skinButton1.Dock = DockStyle.Fill;
            skinButton1.Font = new Font("Verdana", 7F);
            skinButton1.ForeColor = Color.DarkRed;
            skinButton1.Location = new Point(214, 1);
            skinButton1.Margin = new Padding(1);
            skinButton1.Name = "skinButton1";
            skinButton1.Size = new Size(87, 21);
            skinButton1.TabIndex = 0;
            skinButton1.Text = "Delete";
            skinButton1.UseVisualStyleBackColor = true;
            skinButton1.Click += new EventHandler(skinButton1_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(errorLabel);
            groupBox1.Controls.Add(groupBox2);
            groupBox1.Controls.Add(groupBox3);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(textBox1);
            groupBox1.Controls.Add(led1);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Font = new Font("Verdana", 7F, FontStyle.Bold);
            groupBox1.ForeColor = SystemColors.ActiveCaption;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Margin = new Padding(0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(302, 261);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Pattern Match Parameters";
            // 
            // errorLabel
            // 
            errorLabel.AutoSize = true;
            errorLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            errorLabel.ForeColor = Color.Red;
            errorLabel.Location = new Point(195, 29);
            errorLabel.Name = "errorLabel";
            errorLabel.Size = new Size(10, 13);
            errorLabel.TabIndex = 71;
            errorLabel.Text = "!";
            errorLabel.Visible = false;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(progressExDS1);
            groupBox2.Controls.Add(label7);
            groupBox2.Controls.Add(label8);
            groupBox2.Controls.Add(label9);
            groupBox2.Controls.Add(label10);
            groupBox2.Controls.Add(label11);
            groupBox2.Controls.Add(colorSlider4);
            groupBox2.Controls.Add(colorSlider5);
            groupBox2.Controls.Add(label12);
            groupBox2.Controls.Add(label13);
            groupBox2.Font = new Font("Verdana", 7F);
            groupBox2.Location = new Point(4, 149);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(290, 97);
            groupBox2.TabIndex = 81;
            groupBox2.TabStop = false;
            groupBox2.Text = "Count limits";
            // 
            // progressExDS1
            // 
            progressExDS1.BackColor = Color.WhiteSmoke;
            progressExDS1.BorderStyle = BorderStyle.Fixed3D;
            progressExDS1.DrawingColor = Color.Chartreuse;
            progressExDS1.Location = new Point(87, 45);
            progressExDS1.Maximum = 100;
            progressExDS1.Minimum = 0;
            progressExDS1.Name = "progressExDS1";
            progressExDS1.PercentageMode = CustomDSControls.ProgressExDS.PercentageDrawingMode.Linear;
            progressExDS1.Size = new Size(195, 18);
            progressExDS1.Step = 1;
            progressExDS1.TabIndex = 90;
            progressExDS1.Value = 0;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.BackColor = Color.Transparent;
            label7.ForeColor = Color.DarkBlue;
            label7.Location = new Point(262, 81);
            label7.Name = "label7";
            label7.RightToLeft = RightToLeft.Yes;
            label7.Size = new Size(26, 12);
            label7.TabIndex = 89;
            label7.Text = "100";
            label7.TextAlign = ContentAlignment.TopRight;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.BackColor = Color.Transparent;
            label8.ForeColor = Color.DarkBlue;
            label8.Location = new Point(261, 11);
            label8.Name = "label8";
            label8.RightToLeft = RightToLeft.Yes;
            label8.Size = new Size(26, 12);
            label8.TabIndex = 88;
            label8.Text = "100";
            label8.TextAlign = ContentAlignment.TopRight;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.ForeColor = Color.DarkBlue;
            label9.Location = new Point(91, 81);
            label9.Name = "label9";
            label9.Size = new Size(12, 12);
            label9.TabIndex = 87;
            label9.Text = "0";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.ForeColor = Color.DarkBlue;
            label10.Location = new Point(91, 11);
            label10.Name = "label10";
            label10.Size = new Size(12, 12);
            label10.TabIndex = 86;
            label10.Text = "0";
            // 
            // label11
            // 
            label11.Font = new Font("Verdana", 7F, FontStyle.Bold);
            label11.ForeColor = Color.DarkBlue;
            label11.Location = new Point(2, 42);
            label11.Name = "label11";
            label11.Size = new Size(77, 24);
            label11.TabIndex = 76;
            label11.Text = "Found";
            label11.TextAlign = ContentAlignment.MiddleRight;
            // 
            // colorSlider4
            // 
            colorSlider4.BackColor = Color.Transparent;
            colorSlider4.BarInnerColor = Color.Red;
            colorSlider4.BarOuterColor = Color.DarkRed;
            colorSlider4.BorderRoundRectSize = new Size(8, 8);
            colorSlider4.LargeChange = ((uint)(5u));
            colorSlider4.Location = new Point(87, 64);
            colorSlider4.Name = "colorSlider4";
            colorSlider4.Size = new Size(195, 19);
            colorSlider4.SmallChange = ((uint)(1u));
            colorSlider4.TabIndex = 71;
            colorSlider4.Text = "colorSlider4";
            colorSlider4.ThumbRoundRectSize = new Size(8, 8);
            colorSlider4.ThumbSize = 6;
            colorSlider4.Value = 10;
            colorSlider4.Scroll += new ScrollEventHandler(colorSlider4_Scroll);
            colorSlider4.MouseHover += new EventHandler(colorSlider4_MouseHover);
            colorSlider4.MouseUp += new MouseEventHandler(colorSlider4_MouseUp);
            colorSlider4.MouseMove += new MouseEventHandler(colorSlider4_MouseMove);
            // 
            // colorSlider5
            // 
            colorSlider5.BackColor = Color.Transparent;
            colorSlider5.BarInnerColor = Color.Chartreuse;
            colorSlider5.BarOuterColor = Color.DarkGreen;
            colorSlider5.BorderRoundRectSize = new Size(8, 8);
            colorSlider5.ElapsedInnerColor = Color.Red;
            colorSlider5.ElapsedOuterColor = Color.DarkRed;
            colorSlider5.LargeChange = ((uint)(1u));
            colorSlider5.Location = new Point(87, 25);
            colorSlider5.Name = "colorSlider5";
            colorSlider5.Size = new Size(195, 19);
            colorSlider5.SmallChange = ((uint)(1u));
            colorSlider5.TabIndex = 70;
            colorSlider5.Text = "colorSlider5";
            colorSlider5.ThumbRoundRectSize = new Size(8, 8);
            colorSlider5.ThumbSize = 6;
            colorSlider5.Value = 1;
            colorSlider5.Scroll += new ScrollEventHandler(colorSlider5_Scroll);
            colorSlider5.MouseHover += new EventHandler(colorSlider5_MouseHover);
            colorSlider5.MouseUp += new MouseEventHandler(colorSlider5_MouseUp);
            colorSlider5.MouseMove += new MouseEventHandler(colorSlider5_MouseMove);
            // 
            // label12
            // 
            label12.Font = new Font("Verdana", 7F, FontStyle.Bold);
            label12.ForeColor = Color.DarkBlue;
            label12.Location = new Point(10, 13);
            label12.Name = "label12";
            label12.Size = new Size(69, 26);
            label12.TabIndex = 69;
            label12.Text = "Min";
            label12.TextAlign = ContentAlignment.BottomRight;
            // 
            // label13
            // 
            label13.Font = new Font("Verdana", 7F, FontStyle.Bold);
            label13.ForeColor = Color.DarkBlue;
            label13.Location = new Point(2, 67);
            label13.Name = "label13";
            label13.Size = new Size(77, 29);
            label13.TabIndex = 68;
            label13.Text = "Max";
            label13.TextAlign = ContentAlignment.TopRight;
            // 
            // groupBox3
            // 
            groupBox3.BackColor = Color.Transparent;
            groupBox3.Controls.Add(pictureBox1);
            groupBox3.Controls.Add(progressEx2);
            groupBox3.Controls.Add(label6);
            groupBox3.Controls.Add(colorSlider1);
            groupBox3.Controls.Add(label2);
            groupBox3.Font = new Font("Verdana", 7F);
            groupBox3.Location = new Point(3, 54);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(290, 81);
            groupBox3.TabIndex = 72;
            groupBox3.TabStop = false;
            groupBox3.Text = "Match score";
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.BackgroundImage = (Image)resources.GetObject("pictureBox1.BackgroundImage");
            pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            pictureBox1.Location = new Point(83, 18);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(206, 16);
            pictureBox1.TabIndex = 74;
            pictureBox1.TabStop = false;
            // 
            // progressEx2
            // 
            progressEx2.BackColor = Color.GhostWhite;
            progressEx2.BorderStyle = BorderStyle.Fixed3D;
            progressEx2.DrawingColor = Color.Red;
            progressEx2.Font = new Font("Verdana", 7F);
            progressEx2.Location = new Point(85, 55);
            progressEx2.Maximum = 100;
            progressEx2.Minimum = 0;
            progressEx2.Name = "progressEx2";
            progressEx2.PercentageMode = ProgressEx.ProgressEx.PercentageDrawingMode.Linear;
            progressEx2.Size = new Size(198, 18);
            progressEx2.Step = 1;
            progressEx2.TabIndex = 73;
            progressEx2.Value = 0;
            // 
            // label6
            // 
            label6.Font = new Font("Verdana", 7F, FontStyle.Bold);
            label6.ForeColor = Color.DarkBlue;
            label6.Location = new Point(0, 56);
            label6.Name = "label6";
            label6.Size = new Size(77, 28);
            label6.TabIndex = 71;
            label6.Text = "Calculated";
            label6.TextAlign = ContentAlignment.TopRight;
            // 
            // colorSlider1
            // 
            colorSlider1.BackColor = Color.Transparent;
            colorSlider1.BarInnerColor = Color.Chartreuse;
            colorSlider1.BarOuterColor = Color.DarkGreen;
            colorSlider1.BarPenColor = Color.FromArgb(224, 235, 243);
            colorSlider1.BorderRoundRectSize = new Size(8, 8);
            colorSlider1.ElapsedInnerColor = Color.Red;
            colorSlider1.ElapsedOuterColor = Color.DarkRed;
            colorSlider1.LargeChange = ((uint)(1u));
            colorSlider1.Location = new Point(84, 33);
            colorSlider1.Maximum = 1000;
            colorSlider1.MouseWheelBarPartitions = 100;
            colorSlider1.Name = "colorSlider1";
            colorSlider1.RightToLeft = RightToLeft.No;
            colorSlider1.Size = new Size(199, 19);
            colorSlider1.SmallChange = ((uint)(1u));
            colorSlider1.TabIndex = 73;
            colorSlider1.Text = "colorSlider1";
            colorSlider1.ThumbRoundRectSize = new Size(8, 8);
            colorSlider1.ThumbSize = 6;
            colorSlider1.Value = 150;
            colorSlider1.MouseHover += new EventHandler(colorSlider1_MouseHover);
            colorSlider1.MouseUp += new MouseEventHandler(colorSlider1_MouseUp);
            colorSlider1.MouseMove += new MouseEventHandler(colorSlider1_MouseMove);
            // 
            // label2
            // 
            label2.Font = new Font("Verdana", 7F, FontStyle.Bold);
            label2.ForeColor = Color.DarkBlue;
            label2.Location = new Point(0, 13);
            label2.Name = "label2";
            label2.Size = new Size(77, 32);
            label2.TabIndex = 70;
            label2.Text = "Expected";
            label2.TextAlign = ContentAlignment.BottomRight;
            // 
            // label3
            // 
            label3.Font = new Font("Verdana", 7F, FontStyle.Bold);
            label3.ForeColor = Color.DarkBlue;
            label3.Location = new Point(5, 22);
            label3.Name = "label3";
            label3.Size = new Size(77, 26);
            label3.TabIndex = 63;
            label3.Text = "Name";
            label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            label4.Font = new Font("Verdana", 7F, FontStyle.Bold);
            label4.ForeColor = Color.DarkBlue;
            label4.Location = new Point(203, 23);
            label4.Name = "label4";
            label4.Size = new Size(52, 27);
            label4.TabIndex = 62;
            label4.Text = "Status";
            label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBox1
            // 
            textBox1.AcceptsReturn = true;
            textBox1.Font = new Font("Verdana", 7F);
            textBox1.ForeColor = Color.DarkBlue;
            textBox1.Location = new Point(89, 25);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(104, 19);
            textBox1.TabIndex = 61;
            textBox1.KeyPress += new KeyPressEventHandler(textBox1_KeyPress);
            textBox1.LostFocus += new EventHandler(textBox1_LostFocus);
            // 
            // led1
            // 
            led1.BackColor = Color.Transparent;
            led1.BackgroundImage = (Image)resources.GetObject("led1.BackgroundImage");
            led1.BackgroundImageLayout = ImageLayout.Stretch;
            led1.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            led1.Location = new Point(261, 25);
            led1.Name = "led1";
            led1.Size = new Size(23, 23);
            led1.TabIndex = 60;
            // 
            // SVEPMParams
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Controls.Add(tableLayoutPanel1);
            Name = "SVEPMParams";
            Size = new Size(302, 284);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Update the controls with the values coming from the model.
        /// </summary>
        public override void UpdateResult()
        {
            // _updatingParams stays true while results from the step are written into the
            // controls, and it is cleared at the end.
            _updatingParams = true;
            base.UpdateResult();

            /*********gestion du score******************************************************************/
            int score = Convert.ToInt32(((VisionToolLibrary5.SVEPatternMatch)_model).SCORE);

            // The score bar's range is 0..100, so any higher score is drawn as full.
            if (score <= progressEx2.Maximum)
                progressEx2.Value = score;
            else
                progressEx2.Value = progressEx2.Maximum;

            // The slider works in tenths and the score bar in whole percent. Integer division
            // drops the last digit, so a slider at 155 gives 15, and a score of 15 is then drawn
            // green.
            if (progressEx2.Value < (colorSlider1.Value / 10))
            {
                progressEx2.DrawingColor = Color.Red;
            }
            else
            {
                progressEx2.DrawingColor = Color.Chartreuse;
            }

            /*********gestion du score_count******************************************************************/
            int score_count = 0;
            // A null Results array counts as zero matches, which shows as an empty bar.
            if (((VisionToolLibrary5.SVEPatternMatch)_model).Results != null)
            {
                // Each element of Results counts as one match, so the length is the count that is
                // drawn and checked against the limits.
                score_count = ((VisionToolLibrary5.SVEPatternMatch)_model).Results.Length;
            }
            // The count bar stops at 100, so 130 matches draw a full bar. The colour test below
            // then compares 100, not 130, against the limits.
            if (score_count <= progressExDS1.Maximum)
                progressExDS1.Value = score_count;
            else
                progressExDS1.Value = progressExDS1.Maximum;
            //eviter une valeur negative
            if (progressExDS1.Value < progressExDS1.Minimum)
                progressExDS1.Value = progressExDS1.Minimum;

            // The count is green only when it falls inside both limits, ends included. With Min 1
            // and Max 10, a count of 0 or 11 is red and a count of 10 is green.
            if ((progressExDS1.Value >= colorSlider5.Value) && (progressExDS1.Value <= colorSlider4.Value))
            {
                progressExDS1.DrawingColor = Color.Chartreuse;
            }
            else
            {
                progressExDS1.DrawingColor = Color.Red;
            }
            /********************************************************************************************/
            if (_model.Result)
            {
                // Only the step's overall Result drives the light. The score and count colours
                // above do not affect it.
                led1.setColor(Led.Color.Green);
            }
            else
            {
                led1.setColor(Led.Color.Off);
            }
            _updatingParams = false;
        }

        /// <summary>
        /// Update the controls with the values coming from the model.
        /// </summary>
        public override void UpdateParams()
        {
            // Raised while the step's settings are copied into the controls.
            _updatingParams = true;

            // The name goes in while the flag is raised, so this write is not taken as a user
            // edit.
            textBox1.Text = ((VisionToolLibrary5.SVEPatternMatch)_model).ToolName;
            // The slider holds the inverse of QUAL_MIN on a 0..1000 scale, so QUAL_MIN 850 shows
            // as 150, which the tooltip reads as 15%. Only the top is clamped, at the slider
            // Maximum of 1000.
            int sliderValue = 1000 - ((VisionToolLibrary5.SVEPatternMatch)_model).QUAL_MIN;
            if (sliderValue <= colorSlider1.Maximum)
                colorSlider1.Value = sliderValue;
            else
                colorSlider1.Value = colorSlider1.Maximum;
            // When N_COUNTER_MODE is 0 the count limits do not apply, so the whole group is
            // hidden.
            if (((VisionToolLibrary5.SVEPatternMatch)_model).N_COUNTER_MODE == 0)
            {
                groupBox2.Visible = false;
            }
            else
                groupBox2.Visible = true;
            // Min is written before Max. Both come straight from the step, and the Scroll handlers
            // that keep them ordered do not run here.
            colorSlider5.Value = ((VisionToolLibrary5.SVEPatternMatch)_model).MIN_COUNT;
            int maxCount = ((VisionToolLibrary5.SVEPatternMatch)_model).MAX_COUNT;
            // The Max slider is clamped to its own Maximum before it is set.
            if (maxCount <= colorSlider4.Maximum)
                colorSlider4.Value = maxCount;
            else
                colorSlider4.Value = colorSlider4.Maximum;


            // The flag is cleared only after every control holds the step's values.
            _updatingParams = false;
        }

        /// <summary>
        /// Update the controls with the current culture selected.
        /// </summary>
        public override void UpdateCulture()
        {
            // Raised so the text and font changes below are not taken as user edits.
            _updatingParams = true;
            // The culture comes from the step, not from the thread, so each panel follows the
            // language of its own step.
            System.Globalization.CultureInfo culture = _model.Culture;
            // The labels come from the CustomSteps.Labels.SVEPMParams.culture resources, looked up
            // by control name with the step's culture.
            System.Resources.ResourceManager manager = new System.Resources.ResourceManager("CustomSteps.Labels.SVEPMParams.culture", GetType().Assembly);

            // Layout stays suspended across all the font and text changes, so the panel is laid
            // out once, at the final ResumeLayout.
            SuspendLayout();
            // Chinese and Japanese labels get 8-point text and every other culture gets 7-point,
            // so that these scripts stay readable at this size.
            if (culture.TwoLetterISOLanguageName.Equals("zh") || culture.TwoLetterISOLanguageName.Equals("ja"))
            {
                // A new Font object is made for each control on every call. The two branches
                // differ only in point size.
                skinButton1.Font = new Font("Verdana", 8);
                label2.Font = new Font("Verdana", 8, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label3.Font = new Font("Verdana", 8, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label4.Font = new Font("Verdana", 8, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label11.Font = new Font("Verdana", 8, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label6.Font = new Font("Verdana", 8, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label12.Font = new Font("Verdana", 8, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label13.Font = new Font("Verdana", 8, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                groupBox1.Font = new Font("Verdana", 8, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                textBox1.Font = new Font("Verdana", 8);
            }
            else
            {
                skinButton1.Font = new Font("Verdana", 7);
                label2.Font = new Font("Verdana", 7, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label3.Font = new Font("Verdana", 7, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label4.Font = new Font("Verdana", 7, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label11.Font = new Font("Verdana", 7, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label6.Font = new Font("Verdana", 7, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label12.Font = new Font("Verdana", 7, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                label13.Font = new Font("Verdana", 7, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                groupBox1.Font = new Font("Verdana", 7, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                textBox1.Font = new Font("Verdana", 7);
            }
            // Each resource key is the control's Name, so renaming a control means renaming its
            // entry in the resource file too.
            groupBox1.Text = manager.GetString("groupBox1", culture);
            groupBox3.Text = manager.GetString("groupBox3", culture);
            label2.Text = manager.GetString("label2", culture);
            label3.Text = manager.GetString("label3", culture);
            label4.Text = manager.GetString("label4", culture);
            label6.Text = manager.GetString("label6", culture);
            groupBox2.Text = manager.GetString("groupBox2", culture);
            label11.Text = manager.GetString("label11", culture);
            label12.Text = manager.GetString("label12", culture);
            label13.Text = manager.GetString("label13", culture);
            skinButton1.Text = manager.GetString("skinButton1", culture);
            _updatingParams = false;
            // Layout resumes after the flag is cleared, so any layout work triggered here runs
            // with the flag down.
            ResumeLayout();
        }

        /// <summary>
        /// Enable/Disable the modifiable parameters.
        /// </summary>
        public override void UpdatePreRunModeFlag()
        {
            // The sliders, the name box and Delete can be used only in the SVE pre-run mode. In
            // every other mode they are all disabled.
            if (((VisionToolLibrary5.SVEPatternMatch)Model).PreRunMode == VisionToolLibrary5.ImageProcModel.PreRunModes.SVE)
            {
                // Both branches set the same five controls, so a mode change flips them all
                // together.
                colorSlider1.Enabled = true;
                colorSlider4.Enabled = true;
                colorSlider5.Enabled = true;
                textBox1.Enabled = true;
                skinButton1.Enabled = true;
            }
            else
            {
                colorSlider1.Enabled = false;
                colorSlider4.Enabled = false;
                colorSlider5.Enabled = false;
                textBox1.Enabled = false;
                skinButton1.Enabled = false;
            }
        }

        /// <summary>
        /// Update the name form the model.
        /// </summary>
        public override void UpdateName()
        {
            // Reads Model rather than _model. Unlike the other Update methods, it does not raise
            // _updatingParams, so a name-change handler that checks the flag would see this write
            // as a user edit.
            textBox1.Text = Model.ToolName;
        }

        /// <summary>
        /// Handle the events sended by the user.
        /// </summary>
        /// <param name="sender">The instance which generated the event.</param>
        /// <param name="e">The event arguments.</param>
        private void colorSlider5_MouseMove(object sender, MouseEventArgs e)
        {
            // The tip is reset on every move, so it follows the value while the thumb is dragged.
            ToolTip1.SetToolTip(colorSlider5, colorSlider5.Value.ToString());
            // Refresh repaints the slider at once, so the thumb and the tip stay in step while
            // dragging.
            colorSlider5.Refresh();
        }

        /// <summary>
        /// Hover sets the same text as move, so the value shows even before the mouse moves over
        /// the slider.
        /// </summary>
        private void colorSlider5_MouseHover(object sender, EventArgs e)
        {
            ToolTip1.SetToolTip(colorSlider5, colorSlider5.Value.ToString());
            colorSlider5.Refresh();
        }
        /// <summary>
        /// Same tooltip handling as the Min slider, for the Max count.
        /// </summary>
        private void colorSlider4_MouseMove(object sender, MouseEventArgs e)
        {
            ToolTip1.SetToolTip(colorSlider4, colorSlider4.Value.ToString());
            colorSlider4.Refresh();
        }

        /// <summary>
        /// Shows the Max value on hover, before any movement.
        /// </summary>
        private void colorSlider4_MouseHover(object sender, EventArgs e)
        {
            ToolTip1.SetToolTip(colorSlider4, colorSlider4.Value.ToString());
            colorSlider4.Refresh();
        }
        private void colorSlider1_MouseMove(object sender, MouseEventArgs e)
        {
            // The tip shows the slider in whole percent: 155 becomes "15%".
            ToolTip1.SetToolTip(colorSlider1, ((colorSlider1.Value) / 10).ToString() + "%");
            // Integer division drops the last digit, so the tip moves only once every ten slider
            // steps.
            colorSlider1.Refresh();
        }

        private void colorSlider1_MouseHover(object sender, EventArgs e)
        {
            // Hover shows the same whole-percent text as a drag.
            ToolTip1.SetToolTip(colorSlider1, ((colorSlider1.Value) / 10).ToString() + "%");
            colorSlider1.Refresh();
        }

        private void colorSlider1_MouseUp(object sender, MouseEventArgs e)
        {
            // This reverses the inversion made in UpdateParams, so a slider at 150 sends 850 back
            // to the step.
            ActivateParamEvent(new VisionToolLibrary5.ParamEventArgs((int)AVAILABLE_PARAM.QUALMIN, 1000 - colorSlider1.Value));
        }

        private void colorSlider3_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// The Min count is sent once, when the mouse is released, not on every step of a drag.
        /// </summary>
        private void colorSlider5_MouseUp(object sender, MouseEventArgs e)
        {
            ActivateParamEvent(new VisionToolLibrary5.ParamEventArgs((int)AVAILABLE_PARAM.MINCOUNT, colorSlider5.Value));
        }

        /// <summary>
        /// Sends the Max count on release. Its value has already been kept at or above Min by
        /// colorSlider4_Scroll.
        /// </summary>
        private void colorSlider4_MouseUp(object sender, MouseEventArgs e)
        {
            ActivateParamEvent(new VisionToolLibrary5.ParamEventArgs((int)AVAILABLE_PARAM.MAXCOUNT, colorSlider4.Value));
        }

        /// <summary>
        /// While an Update method is filling the box, no name event is sent.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (!_updatingParams)
            {
                // Sends the whole current text as the new name each time the text changes.
                ActivateParamEvent(new VisionToolLibrary5.ParamEventArgs((int)AVAILABLE_PARAM.STRING_TOOL_NAME, textBox1.Text));
            }


        }
        
        private void textBox1_LostFocus(object sender, EventArgs e)
        {
            // Leaving the box clears any pending non-ASCII warning, since the reload below
            // replaces the text.
            errorLabel.Visible = false;
            // Leaving the box reloads the step's name, so an edit not confirmed with Enter is
            // dropped.
            UpdateName();
        }

        /// <summary>
        /// The step's removal is left to whoever handles DELETE_TOOL_CALLED; the panel does nothing
        /// else here.
        /// </summary>
        private void skinButton1_Click(object sender, EventArgs e)
        {
            // Delete carries no value; only the event is sent.
            ActivateParamEvent(new VisionToolLibrary5.ParamEventArgs((int)VisionToolLibrary5.eventType.DELETE_TOOL_CALLED, null));
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // With ASCIIOnly set, any character above 127 is swallowed and the red "!" is shown.
            // The next accepted key hides it again.
            if (Model.ASCIIOnly && e.KeyChar > 127)
            {
                // Setting Handled keeps the rejected character out of the text box. The warning
                // stays until the next key that is allowed.
                errorLabel.Visible = true;
                e.Handled = true;
            }
            else
                errorLabel.Visible = false;
            // The name is sent to the step only when Enter is pressed.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                // Keys.Return converts to the carriage-return character, so only the Enter key
                // sends the name. The text is sent as it stands, with nothing trimmed or checked.
                ActivateParamEvent(new VisionToolLibrary5.ParamEventArgs((int)AVAILABLE_PARAM.STRING_TOOL_NAME, textBox1.Text));
            }
        }

        /// <summary>
        /// Example: with Min at 5, dragging Max down to 3 snaps it back to 5.
        /// </summary>
        private void colorSlider4_Scroll(object sender, ScrollEventArgs e)
        {
            // Max may not be dragged below Min. The thumb is pushed back to Min's value, so the
            // limits never cross.
            if (colorSlider4.Value < colorSlider5.Value)
                colorSlider4.Value = colorSlider5.Value;
        }

        /// <summary>
        /// Example: with Max at 10, dragging Min up to 12 snaps it back to 10.
        /// </summary>
        private void colorSlider5_Scroll(object sender, ScrollEventArgs e)
        {
            // Min may not be dragged above Max.
            if (colorSlider5.Value > colorSlider4.Value)
                colorSlider5.Value = colorSlider4.Value;
        }
    }
}
