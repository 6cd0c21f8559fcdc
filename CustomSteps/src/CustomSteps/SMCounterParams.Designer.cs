using System.Windows.Forms;
using System.Drawing;
namespace CustomSteps
{
    partial class SMCounterParams
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMCounterParams));
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.pictureBox3 = new PictureBox();
			this.skinButton1 = new DotNetSkin.SkinControls.SkinButton();
			this.groupBox1 = new GroupBox();
			this.label1 = new Label();
			this.label5 = new Label();
			this.colorSlider2 = new MyColorSlider();
			this.label20 = new Label();
			this.led1 = new Led();
			this.groupBox3 = new GroupBox();
			this.pictureBox1 = new PictureBox();
			this.progressEx2 = new ProgressEx.ProgressEx();
			this.label6 = new Label();
			this.colorSlider1 = new MyColorSlider();
			this.label2 = new Label();
			this.errorLabel = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.textBox1 = new TextBox();
			this.groupBox2 = new GroupBox();
			this.colorSlider5 = new MyColorSlider();
			this.label9 = new Label();
			this.label13 = new Label();
			this.label10 = new Label();
			this.label12 = new Label();
			this.label8 = new Label();
			this.label11 = new Label();
			this.progressExDS1 = new CustomDSControls.ProgressExDS();
			this.label7 = new Label();
			this.colorSlider4 = new MyColorSlider();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new Point(0, 0);
			this.tableLayoutPanel1.Margin = new Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
			this.tableLayoutPanel1.Size = new Size(302, 284);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 3;
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 26F));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 89F));
			this.tableLayoutPanel2.Controls.Add(this.pictureBox3, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.skinButton1, 2, 0);
			this.tableLayoutPanel2.Dock = DockStyle.Fill;
			this.tableLayoutPanel2.Location = new Point(0, 261);
			this.tableLayoutPanel2.Margin = new Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new Size(302, 23);
			this.tableLayoutPanel2.TabIndex = 0;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Dock = DockStyle.Fill;
			this.pictureBox3.Image = global::CustomSteps.Properties.Resources.contour_counter_trans;
			this.pictureBox3.Location = new Point(0, 0);
			this.pictureBox3.Margin = new Padding(0);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new Size(26, 23);
			this.pictureBox3.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox3.TabIndex = 3;
			this.pictureBox3.TabStop = false;
			// 
			// skinButton1
			// 
			this.skinButton1.Dock = DockStyle.Fill;
			this.skinButton1.Font = new Font("Verdana", 7F);
			this.skinButton1.ForeColor = System.Drawing.Color.DarkRed;
			this.skinButton1.Location = new Point(214, 1);
			this.skinButton1.Margin = new Padding(1);
			this.skinButton1.Name = "skinButton1";
			this.skinButton1.Size = new Size(87, 21);
			this.skinButton1.TabIndex = 0;
			this.skinButton1.Text = "Delete";
			this.skinButton1.UseVisualStyleBackColor = true;
			this.skinButton1.Click += new System.EventHandler(this.skinButton1_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.colorSlider2);
			this.groupBox1.Controls.Add(this.label20);
			this.groupBox1.Controls.Add(this.led1);
			this.groupBox1.Controls.Add(this.groupBox3);
			this.groupBox1.Controls.Add(this.errorLabel);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.textBox1);
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Dock = DockStyle.Fill;
			this.groupBox1.Font = new Font("Verdana", 7F, FontStyle.Bold);
			this.groupBox1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.groupBox1.Location = new Point(0, 0);
			this.groupBox1.Margin = new Padding(0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(302, 261);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Adv Contour Counter Parameters";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Verdana", 7F);
			this.label1.ForeColor = System.Drawing.Color.DarkBlue;
			this.label1.Location = new Point(90, 215);
			this.label1.Name = "label1";
			this.label1.Size = new Size(12, 12);
			this.label1.TabIndex = 113;
			this.label1.Text = "0";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Font = new Font("Verdana", 7F);
			this.label5.ForeColor = System.Drawing.Color.DarkBlue;
			this.label5.Location = new Point(266, 216);
			this.label5.Name = "label5";
			this.label5.RightToLeft = RightToLeft.Yes;
			this.label5.Size = new Size(26, 12);
			this.label5.TabIndex = 114;
			this.label5.Text = "100";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// colorSlider2
			// 
			this.colorSlider2.BackColor = System.Drawing.Color.Transparent;
			this.colorSlider2.BarInnerColor = System.Drawing.Color.Chartreuse;
			this.colorSlider2.BarOuterColor = System.Drawing.Color.DarkGreen;
			this.colorSlider2.BorderRoundRectSize = new Size(8, 8);
			this.colorSlider2.ElapsedInnerColor = System.Drawing.Color.Red;
			this.colorSlider2.ElapsedOuterColor = System.Drawing.Color.DarkRed;
			this.colorSlider2.LargeChange = ((uint)(1u));
			this.colorSlider2.Location = new Point(90, 226);
			this.colorSlider2.Name = "colorSlider2";
			this.colorSlider2.Size = new Size(198, 19);
			this.colorSlider2.SmallChange = ((uint)(1u));
			this.colorSlider2.TabIndex = 91;
			this.colorSlider2.Text = "colorSlider2";
			this.colorSlider2.ThumbRoundRectSize = new Size(8, 8);
			this.colorSlider2.ThumbSize = 6;
			this.colorSlider2.Value = 1;
			this.colorSlider2.MouseHover += new System.EventHandler(this.colorSlider2_MouseHover);
			this.colorSlider2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.colorSlider2_MouseUp);
			this.colorSlider2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.colorSlider2_MouseMove);
			// 
			// label20
			// 
			this.label20.Font = new Font("Verdana", 7F, FontStyle.Bold);
			this.label20.ForeColor = System.Drawing.Color.DarkBlue;
			this.label20.Location = new Point(9, 210);
			this.label20.Name = "label20";
			this.label20.Size = new Size(77, 44);
			this.label20.TabIndex = 112;
			this.label20.Text = "Min Object Distance";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// led1
			// 
			this.led1.BackColor = System.Drawing.Color.Transparent;
			this.led1.BackgroundImage = ((Image)(resources.GetObject("led1.BackgroundImage")));
			this.led1.BackgroundImageLayout = ImageLayout.Stretch;
			this.led1.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.led1.Location = new Point(261, 17);
			this.led1.Name = "led1";
			this.led1.Size = new Size(23, 23);
			this.led1.TabIndex = 60;
			// 
			// groupBox3
			// 
			this.groupBox3.BackColor = System.Drawing.Color.Transparent;
			this.groupBox3.Controls.Add(this.pictureBox1);
			this.groupBox3.Controls.Add(this.progressEx2);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Controls.Add(this.colorSlider1);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Font = new Font("Verdana", 7F);
			this.groupBox3.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.groupBox3.Location = new Point(4, 41);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new Size(290, 71);
			this.groupBox3.TabIndex = 72;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Match score";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.BackgroundImage = ((Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
			this.pictureBox1.Location = new Point(81, 13);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(209, 14);
			this.pictureBox1.TabIndex = 74;
			this.pictureBox1.TabStop = false;
			// 
			// progressEx2
			// 
			this.progressEx2.BackColor = System.Drawing.Color.GhostWhite;
			this.progressEx2.BorderStyle = BorderStyle.Fixed3D;
			this.progressEx2.DrawingColor = System.Drawing.Color.Red;
			this.progressEx2.Font = new Font("Tahoma", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.progressEx2.Location = new Point(84, 47);
			this.progressEx2.Maximum = 100;
			this.progressEx2.Minimum = 0;
			this.progressEx2.Name = "progressEx2";
			this.progressEx2.PercentageMode = ProgressEx.ProgressEx.PercentageDrawingMode.Absolute;
			this.progressEx2.Size = new Size(200, 18);
			this.progressEx2.Step = 1;
			this.progressEx2.TabIndex = 73;
			this.progressEx2.Value = 0;
			// 
			// label6
			// 
			this.label6.Font = new Font("Verdana", 7F, FontStyle.Bold);
			this.label6.ForeColor = System.Drawing.Color.DarkBlue;
			this.label6.Location = new Point(0, 49);
			this.label6.Name = "label6";
			this.label6.Size = new Size(81, 33);
			this.label6.TabIndex = 71;
			this.label6.Text = "Calculated";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// colorSlider1
			// 
			this.colorSlider1.BackColor = System.Drawing.Color.Transparent;
			this.colorSlider1.BarInnerColor = System.Drawing.Color.Chartreuse;
			this.colorSlider1.BarOuterColor = System.Drawing.Color.DarkGreen;
			this.colorSlider1.BarPenColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(235)))), ((int)(((byte)(243)))));
			this.colorSlider1.BorderRoundRectSize = new Size(8, 8);
			this.colorSlider1.ElapsedInnerColor = System.Drawing.Color.Red;
			this.colorSlider1.ElapsedOuterColor = System.Drawing.Color.DarkRed;
			this.colorSlider1.LargeChange = ((uint)(1u));
			this.colorSlider1.Location = new Point(84, 25);
			this.colorSlider1.MouseWheelBarPartitions = 100;
			this.colorSlider1.Name = "colorSlider1";
			this.colorSlider1.RightToLeft = RightToLeft.No;
			this.colorSlider1.Size = new Size(200, 19);
			this.colorSlider1.SmallChange = ((uint)(1u));
			this.colorSlider1.TabIndex = 73;
			this.colorSlider1.Text = "colorSlider1";
			this.colorSlider1.ThumbRoundRectSize = new Size(8, 8);
			this.colorSlider1.ThumbSize = 6;
			this.colorSlider1.MouseHover += new System.EventHandler(this.colorSlider1_MouseHover);
			this.colorSlider1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.colorSlider1_MouseUp);
			this.colorSlider1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.colorSlider1_MouseMove);
			// 
			// label2
			// 
			this.label2.Font = new Font("Verdana", 7F, FontStyle.Bold);
			this.label2.ForeColor = System.Drawing.Color.DarkBlue;
			this.label2.Location = new Point(1, 12);
			this.label2.Name = "label2";
			this.label2.Size = new Size(80, 28);
			this.label2.TabIndex = 70;
			this.label2.Text = "Expected";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// errorLabel
			// 
			this.errorLabel.AutoSize = true;
			this.errorLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.errorLabel.ForeColor = System.Drawing.Color.Red;
			this.errorLabel.Location = new Point(195, 21);
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = new Size(10, 13);
			this.errorLabel.TabIndex = 71;
			this.errorLabel.Text = "!";
			this.errorLabel.Visible = false;
			// 
			// label3
			// 
			this.label3.Font = new Font("Verdana", 7F, FontStyle.Bold);
			this.label3.ForeColor = System.Drawing.Color.DarkBlue;
			this.label3.Location = new Point(6, 17);
			this.label3.Name = "label3";
			this.label3.Size = new Size(77, 25);
			this.label3.TabIndex = 63;
			this.label3.Text = "Name";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Font = new Font("Verdana", 7F, FontStyle.Bold);
			this.label4.ForeColor = System.Drawing.Color.DarkBlue;
			this.label4.Location = new Point(203, 15);
			this.label4.Name = "label4";
			this.label4.Size = new Size(52, 26);
			this.label4.TabIndex = 62;
			this.label4.Text = "Status";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox1
			// 
			this.textBox1.AcceptsReturn = true;
			this.textBox1.Font = new Font("Verdana", 7F);
			this.textBox1.ForeColor = System.Drawing.Color.DarkBlue;
			this.textBox1.Location = new Point(89, 17);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(104, 19);
			this.textBox1.TabIndex = 61;
			this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			this.textBox1.LostFocus += new System.EventHandler(this.textBox1_LostFocus);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.colorSlider5);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.progressExDS1);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.colorSlider4);
			this.groupBox2.Font = new Font("Verdana", 7F);
			this.groupBox2.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.groupBox2.Location = new Point(4, 116);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(290, 92);
			this.groupBox2.TabIndex = 83;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Count Limits";
			// 
			// colorSlider5
			// 
			this.colorSlider5.BackColor = System.Drawing.Color.Transparent;
			this.colorSlider5.BarInnerColor = System.Drawing.Color.Chartreuse;
			this.colorSlider5.BarOuterColor = System.Drawing.Color.DarkGreen;
			this.colorSlider5.BorderRoundRectSize = new Size(8, 8);
			this.colorSlider5.ElapsedInnerColor = System.Drawing.Color.Red;
			this.colorSlider5.ElapsedOuterColor = System.Drawing.Color.DarkRed;
			this.colorSlider5.LargeChange = ((uint)(1u));
			this.colorSlider5.Location = new Point(86, 20);
			this.colorSlider5.Name = "colorSlider5";
			this.colorSlider5.Size = new Size(198, 19);
			this.colorSlider5.SmallChange = ((uint)(1u));
			this.colorSlider5.TabIndex = 70;
			this.colorSlider5.Text = "colorSlider5";
			this.colorSlider5.ThumbRoundRectSize = new Size(8, 8);
			this.colorSlider5.ThumbSize = 6;
			this.colorSlider5.Value = 1;
			this.colorSlider5.Scroll += new System.Windows.Forms.ScrollEventHandler(this.colorSlider5_Scroll);
			this.colorSlider5.MouseHover += new System.EventHandler(this.colorSlider5_MouseHover);
			this.colorSlider5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.colorSlider5_MouseUp);
			this.colorSlider5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.colorSlider5_MouseMove);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label9.ForeColor = System.Drawing.Color.DarkBlue;
			this.label9.Location = new Point(79, 76);
			this.label9.Name = "label9";
			this.label9.Size = new Size(13, 13);
			this.label9.TabIndex = 87;
			this.label9.Text = "0";
			// 
			// label13
			// 
			this.label13.Font = new Font("Verdana", 7F, FontStyle.Bold);
			this.label13.ForeColor = System.Drawing.Color.DarkBlue;
			this.label13.Location = new Point(1, 65);
			this.label13.Name = "label13";
			this.label13.Size = new Size(81, 30);
			this.label13.TabIndex = 68;
			this.label13.Text = "Max";
			this.label13.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new Font("Verdana", 7F);
			this.label10.ForeColor = System.Drawing.Color.DarkBlue;
			this.label10.Location = new Point(83, 8);
			this.label10.Name = "label10";
			this.label10.Size = new Size(12, 12);
			this.label10.TabIndex = 86;
			this.label10.Text = "0";
			// 
			// label12
			// 
			this.label12.Font = new Font("Verdana", 7F, FontStyle.Bold);
			this.label12.ForeColor = System.Drawing.Color.DarkBlue;
			this.label12.Location = new Point(1, 12);
			this.label12.Name = "label12";
			this.label12.Size = new Size(81, 24);
			this.label12.TabIndex = 69;
			this.label12.Text = "Min";
			this.label12.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Font = new Font("Verdana", 7F);
			this.label8.ForeColor = System.Drawing.Color.DarkBlue;
			this.label8.Location = new Point(259, 9);
			this.label8.Name = "label8";
			this.label8.RightToLeft = RightToLeft.Yes;
			this.label8.Size = new Size(26, 12);
			this.label8.TabIndex = 88;
			this.label8.Text = "100";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label11
			// 
			this.label11.Font = new Font("Verdana", 7F, FontStyle.Bold);
			this.label11.ForeColor = System.Drawing.Color.DarkBlue;
			this.label11.Location = new Point(1, 36);
			this.label11.Name = "label11";
			this.label11.Size = new Size(81, 31);
			this.label11.TabIndex = 76;
			this.label11.Text = "Found";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// progressExDS1
			// 
			this.progressExDS1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.progressExDS1.BorderStyle = BorderStyle.Fixed3D;
			this.progressExDS1.DrawingColor = System.Drawing.Color.Chartreuse;
			this.progressExDS1.Location = new Point(86, 42);
			this.progressExDS1.Maximum = 101;
			this.progressExDS1.Minimum = 0;
			this.progressExDS1.Name = "progressExDS1";
			this.progressExDS1.PercentageMode = CustomDSControls.ProgressExDS.PercentageDrawingMode.Absolute;
			this.progressExDS1.Size = new Size(198, 18);
			this.progressExDS1.Step = 1;
			this.progressExDS1.TabIndex = 90;
			this.progressExDS1.Value = 0;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label7.ForeColor = System.Drawing.Color.DarkBlue;
			this.label7.Location = new Point(263, 76);
			this.label7.Name = "label7";
			this.label7.RightToLeft = RightToLeft.Yes;
			this.label7.Size = new Size(25, 13);
			this.label7.TabIndex = 89;
			this.label7.Text = "100";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// colorSlider4
			// 
			this.colorSlider4.BackColor = System.Drawing.Color.Transparent;
			this.colorSlider4.BarInnerColor = System.Drawing.Color.Red;
			this.colorSlider4.BarOuterColor = System.Drawing.Color.DarkRed;
			this.colorSlider4.BorderRoundRectSize = new Size(8, 8);
			this.colorSlider4.LargeChange = ((uint)(5u));
			this.colorSlider4.Location = new Point(86, 62);
			this.colorSlider4.Name = "colorSlider4";
			this.colorSlider4.Size = new Size(198, 19);
			this.colorSlider4.SmallChange = ((uint)(1u));
			this.colorSlider4.TabIndex = 71;
			this.colorSlider4.Text = "colorSlider4";
			this.colorSlider4.ThumbRoundRectSize = new Size(8, 8);
			this.colorSlider4.ThumbSize = 6;
			this.colorSlider4.Value = 10;
			this.colorSlider4.Scroll += new System.Windows.Forms.ScrollEventHandler(this.colorSlider4_Scroll);
			this.colorSlider4.MouseHover += new System.EventHandler(this.colorSlider4_MouseHover);
			this.colorSlider4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.colorSlider4_MouseUp);
			this.colorSlider4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.colorSlider4_MouseMove);
			// 
			// SMCounterParams
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "SMCounterParams";
			this.Size = new Size(302, 284);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private DotNetSkin.SkinControls.SkinButton skinButton1;
        private ToolTip ToolTip1 = new ToolTip();
        private GroupBox groupBox1;
        private Label label3;
        private Label label4;
        private TextBox textBox1;
        private Led led1;
        private ProgressEx.ProgressEx progressEx2;
        private Label label6;
        private Label label2;
        #region Private Member Variables
        private MyColorSlider colorSlider1;
        private PictureBox pictureBox1;
        private PictureBox pictureBox3;
        private CustomDSControls.ProgressExDS progressExDS1;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private MyColorSlider colorSlider4;
        private MyColorSlider colorSlider5;
        private Label label12;
        private Label label13;
        private Label errorLabel;
        private bool _updatingParams;
        private GroupBox groupBox3;
        private GroupBox groupBox2;
        private Label label1;
        private Label label5;
        private MyColorSlider colorSlider2;
        private Label label20;
        #endregion
    }
}
