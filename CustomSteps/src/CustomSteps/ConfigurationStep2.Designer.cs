namespace CustomSteps
{
    partial class ConfigurationStep2
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationStep2));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.customButton4 = new DotNetSkin.SkinControls.SkinButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.imageComboBox2 = new ImageComboBox.ImageComboBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageComboBox3 = new ImageComboBox.ImageComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(231, 127);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::CustomSteps.Properties.Resources.pulsElnovex2;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.tableLayoutPanel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 5);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(53, 117);
            this.panel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(53, 117);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel3.Controls.Add(this.panel2, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(59, 2);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(170, 123);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableLayoutPanel4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 18);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(162, 104);
            this.panel2.TabIndex = 0;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.customButton4, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.label5, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.imageComboBox2, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.imageComboBox3, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 5;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 11F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 11F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(162, 104);
            this.tableLayoutPanel4.TabIndex = 5;
            // 
            // customButton4
            // 
            this.customButton4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customButton4.Enabled = false;
            this.customButton4.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customButton4.ForeColor = System.Drawing.Color.DarkBlue;
            this.customButton4.Location = new System.Drawing.Point(2, 78);
            this.customButton4.Margin = new System.Windows.Forms.Padding(2, 2, 2, 5);
            this.customButton4.Name = "customButton4";
            this.customButton4.Size = new System.Drawing.Size(158, 21);
            this.customButton4.TabIndex = 8;
            this.customButton4.Text = "Output Setup";
            this.customButton4.UseVisualStyleBackColor = true;
            this.customButton4.Click += new System.EventHandler(this.customButton4_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label5.Font = new System.Drawing.Font("Verdana", 6.5F);
            this.label5.ForeColor = System.Drawing.Color.DarkBlue;
            this.label5.Location = new System.Drawing.Point(2, 38);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(158, 11);
            this.label5.TabIndex = 7;
            this.label5.Text = "Select Control ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label4.Font = new System.Drawing.Font("Verdana", 6.5F);
            this.label4.ForeColor = System.Drawing.Color.DarkBlue;
            this.label4.Location = new System.Drawing.Point(2, 0);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(158, 11);
            this.label4.TabIndex = 6;
            this.label4.Text = "Select Locator";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // imageComboBox2
            // 
            this.imageComboBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageComboBox2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.imageComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.imageComboBox2.Font = new System.Drawing.Font("Verdana", 7F);
            this.imageComboBox2.ForeColor = System.Drawing.Color.DarkBlue;
            this.imageComboBox2.ImageList = this.imageList1;
            this.imageComboBox2.Indent = 0;
            this.imageComboBox2.ItemHeight = 15;
            this.imageComboBox2.Location = new System.Drawing.Point(0, 49);
            this.imageComboBox2.Margin = new System.Windows.Forms.Padding(0);
            this.imageComboBox2.Name = "imageComboBox2";
            this.imageComboBox2.Size = new System.Drawing.Size(162, 21);
            this.imageComboBox2.TabIndex = 3;
            this.imageComboBox2.SelectedIndexChanged += new System.EventHandler(this.imageComboBox2_SelectedIndexChanged);
            this.imageComboBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.imageComboBox2_KeyPress);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "brightness_16x16.png");
            this.imageList1.Images.SetKeyName(1, "contrast_16x16.png");
            this.imageList1.Images.SetKeyName(2, "contourmatch_16x16.png");
            this.imageList1.Images.SetKeyName(3, "edgecount_16x16.png");
            this.imageList1.Images.SetKeyName(4, "width_16x16.png");
            this.imageList1.Images.SetKeyName(5, "position_16x16.png");
            this.imageList1.Images.SetKeyName(6, "patternmatch_16x16.png");
            this.imageList1.Images.SetKeyName(7, "ocv_16x16.png");
            this.imageList1.Images.SetKeyName(8, "barcode_16x16.png");
            this.imageList1.Images.SetKeyName(9, "datamatrix_16x16.png");
            this.imageList1.Images.SetKeyName(10, "pm360_16x16.png");
            this.imageList1.Images.SetKeyName(11, "chicken_match_23x23.png");
            this.imageList1.Images.SetKeyName(12, "patternmatch_count_16x16.png.png");
            this.imageList1.Images.SetKeyName(13, "contour_counter_trans.gif");
            this.imageList1.Images.SetKeyName(14, "contour_match_trans.gif");
            this.imageList1.Images.SetKeyName(15, "detect_finder_trans.gif");
            this.imageList1.Images.SetKeyName(16, "qrcode_16x16.png");
            // 
            // imageComboBox3
            // 
            this.imageComboBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageComboBox3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.imageComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.imageComboBox3.DropDownWidth = 150;
            this.imageComboBox3.Font = new System.Drawing.Font("Verdana", 7F);
            this.imageComboBox3.ForeColor = System.Drawing.Color.DarkBlue;
            this.imageComboBox3.ImageList = this.imageList1;
            this.imageComboBox3.Indent = 0;
            this.imageComboBox3.ItemHeight = 15;
            this.imageComboBox3.Location = new System.Drawing.Point(0, 11);
            this.imageComboBox3.Margin = new System.Windows.Forms.Padding(0);
            this.imageComboBox3.Name = "imageComboBox3";
            this.imageComboBox3.Size = new System.Drawing.Size(162, 21);
            this.imageComboBox3.TabIndex = 4;
            this.imageComboBox3.SelectedIndexChanged += new System.EventHandler(this.imageComboBox3_SelectedIndexChanged);
            this.imageComboBox3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.imageComboBox3_KeyPress);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.DarkBlue;
            this.label2.Location = new System.Drawing.Point(5, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(158, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Teach";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Gainsboro;
            this.label1.Location = new System.Drawing.Point(3, 38);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 50);
            this.label1.TabIndex = 0;
            this.label1.Text = "2";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ConfigurationStep2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ConfigurationStep2";
            this.Size = new System.Drawing.Size(231, 127);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel2;
        private ImageComboBox.ImageComboBox imageComboBox2;
        private ImageComboBox.ImageComboBox imageComboBox3;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label2;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem1;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem2;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem3;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem4;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem5;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem6;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem7;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem8;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem9;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem10;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem11;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem12;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem13;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem14;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem15;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem16;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem17;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem18;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem19;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem20;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem21;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem22;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem23;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem24;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem25;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem26;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem27;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem28;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem30;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem31;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem32;
        private ImageComboBox.ImageComboBoxItem imageComboBoxItem33;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private DotNetSkin.SkinControls.SkinButton customButton4;
    }
}
