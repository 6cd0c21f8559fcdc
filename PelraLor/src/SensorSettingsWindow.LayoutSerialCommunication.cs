/*
 * Builds the communication settings tab: serial-port option lists, the trigger, header and
 * terminator string inputs, and a grid of clickable control-character labels.
 */
using System;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;

namespace PelraLor
{
    public partial class SensorSettingsWindow : Form
    {
        /// <summary>
        /// Each symbol label, such as US, shares a click handler with the decimal label in its row,
        /// such as 31.
        /// </summary>
        void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorSettingsWindow));
            this.parityComboBox.Size = new System.Drawing.Size(178, 20);
            this.parityComboBox.TabIndex = 11;
            //
            // dataBitComboBox
            //
            this.dataBitComboBox.Anchor = AnchorStyles.Left;
            this.dataBitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dataBitComboBox.ForeColor = System.Drawing.Color.DarkBlue;
            this.dataBitComboBox.FormattingEnabled = true;
            this.dataBitComboBox.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8"});
            this.dataBitComboBox.Location = new System.Drawing.Point(301, 91);
            this.dataBitComboBox.Name = "dataBitComboBox";
            this.dataBitComboBox.Size = new System.Drawing.Size(178, 20);
            this.dataBitComboBox.TabIndex = 10;
            //
            // stopBitLabel
            //
            this.stopBitLabel.AutoSize = true;
            this.stopBitLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stopBitLabel.Location = new System.Drawing.Point(3, 204);
            this.stopBitLabel.Name = "stopBitLabel";
            this.stopBitLabel.Size = new System.Drawing.Size(292, 69);
            this.stopBitLabel.TabIndex = 3;

            this.stopBitLabel.Text = "Number Of Stop Bits";
            this.stopBitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // parityLabel
            //
            this.parityLabel.AutoSize = true;
            this.parityLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parityLabel.Location = new System.Drawing.Point(3, 136);
            this.parityLabel.Name = "parityLabel";
            this.parityLabel.Size = new System.Drawing.Size(292, 68);
            this.parityLabel.TabIndex = 2;
            this.parityLabel.Text = "Type of Parity";
            this.parityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // dataBitsLabel
            //
            this.dataBitsLabel.AutoSize = true;
            this.dataBitsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataBitsLabel.Location = new System.Drawing.Point(3, 68);
            this.dataBitsLabel.Name = "dataBitsLabel";
            this.dataBitsLabel.Size = new System.Drawing.Size(292, 68);
            this.dataBitsLabel.TabIndex = 1;
            this.dataBitsLabel.Text = "Number Of Data Bits";
            this.dataBitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // baudRateLabel
            //
            this.baudRateLabel.AutoSize = true;
            this.baudRateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.baudRateLabel.Location = new System.Drawing.Point(3, 0);
            this.baudRateLabel.Name = "baudRateLabel";
            this.baudRateLabel.Size = new System.Drawing.Size(292, 68);
            this.baudRateLabel.TabIndex = 0;
            this.baudRateLabel.Text = "Baud Rate (b/s)";
            this.baudRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            //
            // baud rateComboBox
            //
            this.baudRateComboBox.Anchor = AnchorStyles.Left;
            this.baudRateComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.baudRateComboBox.ForeColor = System.Drawing.Color.DarkBlue;
            this.baudRateComboBox.FormattingEnabled = true;
            this.baudRateComboBox.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.baudRateComboBox.Location = new System.Drawing.Point(301, 23);
            this.baudRateComboBox.Name = "baudRateComboBox";
            this.baudRateComboBox.Size = new System.Drawing.Size(178, 20);
            this.baudRateComboBox.TabIndex = 9;
            //
            // communication settigns tab page
            //
            tabPage6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPage6.BackgroundImage")));
            this.tabPage6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabPage6.Controls.Add(this.panel4);
            this.tabPage6.Location = new System.Drawing.Point(4, 21);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(655, 379);
            this.tabPage6.TabIndex = 7;
            this.tabPage6.Text = "Communication Configuration";
            this.tabPage6.UseVisualStyleBackColor = true;

            this.panel4.Controls.Add(this.tableLayoutPanel17);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(649, 373);
            this.panel4.TabIndex = 10;
            // 
            // tableLayoutPanel17
            // 
            this.tableLayoutPanel17.ColumnCount = 1;
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel17.Controls.Add(this.tableLayoutPanel21, 0, 2);
            this.tableLayoutPanel17.Controls.Add(this.communicationProgressBar, 0, 1);
            this.tableLayoutPanel17.Controls.Add(this.tableLayoutPanel18, 0, 0);
            this.tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel17.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.RowCount = 3;
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel17.Size = new System.Drawing.Size(649, 373);
            this.tableLayoutPanel17.TabIndex = 6;
            // 
            // tableLayoutPanel21
            // 
            this.tableLayoutPanel21.ColumnCount = 2;
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel21.Controls.Add(this.cancelButton6, 1, 0);
            this.tableLayoutPanel21.Controls.Add(this.communicationButton, 0, 0);
            this.tableLayoutPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel21.Location = new System.Drawing.Point(0, 348);
            this.tableLayoutPanel21.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel21.Name = "tableLayoutPanel21";
            this.tableLayoutPanel21.RowCount = 1;
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel21.Size = new System.Drawing.Size(649, 25);
            this.tableLayoutPanel21.TabIndex = 9;
            // 
            // cancelButton6
            // 
            this.cancelButton6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cancelButton6.ForeColor = System.Drawing.Color.DarkBlue;
            this.cancelButton6.Location = new System.Drawing.Point(325, 1);
            this.cancelButton6.Margin = new System.Windows.Forms.Padding(1);
            this.cancelButton6.Name = "cancelButton6";
            this.cancelButton6.Size = new System.Drawing.Size(323, 23);
            this.cancelButton6.TabIndex = 132;
            this.cancelButton6.Text = "Cancel";
            this.cancelButton6.UseVisualStyleBackColor = true;
            this.cancelButton6.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // communicationButton
            // 
            this.communicationButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.communicationButton.ForeColor = System.Drawing.Color.DarkBlue;
            this.communicationButton.Location = new System.Drawing.Point(1, 1);
            this.communicationButton.Margin = new System.Windows.Forms.Padding(1);
            this.communicationButton.Name = "communicationButton";
            this.communicationButton.Size = new System.Drawing.Size(322, 23);
            this.communicationButton.TabIndex = 130;
            this.communicationButton.Text = "Apply Settings";
            this.communicationButton.UseVisualStyleBackColor = true;
            this.communicationButton.Click += new System.EventHandler(this.communicationButton_Click);
            // 
            // communicationProgressBar
            // 
            this.communicationProgressBar.BarColor = System.Drawing.Color.Lime;
            this.communicationProgressBar.BorderColor = System.Drawing.Color.DimGray;
            this.communicationProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.communicationProgressBar.FillStyle = ColorProgressBar.ColorProgressBar.FillStyles.Dashed;
            this.communicationProgressBar.Location = new System.Drawing.Point(5, 330);
            this.communicationProgressBar.Margin = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.communicationProgressBar.Maximum = 100;
            this.communicationProgressBar.Minimum = 0;
            this.communicationProgressBar.Name = "communicationProgressBar";
            this.communicationProgressBar.Size = new System.Drawing.Size(639, 16);
            this.communicationProgressBar.Step = 10;
            this.communicationProgressBar.TabIndex = 129;
            this.communicationProgressBar.Value = 0;
            // 
            // tableLayoutPanel18
            // 
            this.tableLayoutPanel18.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel18.ColumnCount = 2;
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel18.Controls.Add(this.tableLayoutPanel19, 0, 0);
            this.tableLayoutPanel18.Controls.Add(this.tableLayoutPanel20, 1, 0);
            this.tableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel18.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel18.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.RowCount = 1;
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel18.Size = new System.Drawing.Size(649, 328);
            this.tableLayoutPanel18.TabIndex = 0;
            // 
            // tableLayoutPanel19
            // 
            this.tableLayoutPanel19.ColumnCount = 3;
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel19.Controls.Add(this.triggerStringTextBox, 1, 2);
            this.tableLayoutPanel19.Controls.Add(this.headerStringTextBox, 1, 5);
            this.tableLayoutPanel19.Controls.Add(this.terminatorStringTextBox, 1, 8);
            this.tableLayoutPanel19.Controls.Add(this.triggerLabel, 1, 1);
            this.tableLayoutPanel19.Controls.Add(this.headerLabel, 1, 4);
            this.tableLayoutPanel19.Controls.Add(this.terminatorLabel, 1, 7);
            this.tableLayoutPanel19.Controls.Add(this.triggerStringRadioButton, 0, 2);
            this.tableLayoutPanel19.Controls.Add(this.headerStringRadioButton, 0, 5);
            this.tableLayoutPanel19.Controls.Add(this.terminatorStringRadioButton, 0, 8);
            this.tableLayoutPanel19.Controls.Add(this.comProtocolLabel, 1, 10);
            this.tableLayoutPanel19.Controls.Add(this.comProtocolComboBox, 1, 11);
            this.tableLayoutPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel19.Location = new System.Drawing.Point(20, 20);
            this.tableLayoutPanel19.Margin = new System.Windows.Forms.Padding(20);
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            this.tableLayoutPanel19.RowCount = 13;
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel19.Size = new System.Drawing.Size(284, 288);
            this.tableLayoutPanel19.TabIndex = 0;
            // 
            // triggerStringTextBox
            // 
            this.triggerStringTextBox.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.triggerStringTextBox.Location = new System.Drawing.Point(33, 46);
            this.triggerStringTextBox.Name = "triggerStringTextBox";
            this.triggerStringTextBox.Size = new System.Drawing.Size(198, 19);
            this.triggerStringTextBox.TabIndex = 0;
            this.triggerStringTextBox.TextAlign = HorizontalAlignment.Right;
            this.triggerStringTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.triggerStringTextBox_KeyDown);
            // 
            // headerStringTextBox
            // 
            this.headerStringTextBox.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.headerStringTextBox.Location = new System.Drawing.Point(33, 111);
            this.headerStringTextBox.Name = "headerStringTextBox";
            this.headerStringTextBox.Size = new System.Drawing.Size(198, 19);
            this.headerStringTextBox.TabIndex = 1;
            this.headerStringTextBox.TextAlign = HorizontalAlignment.Right;
            this.headerStringTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.headerStringTextBox_KeyDown);
            // 
            // terminatorStringTextBox
            // 
            this.terminatorStringTextBox.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.terminatorStringTextBox.Location = new System.Drawing.Point(33, 176);
            this.terminatorStringTextBox.Name = "terminatorStringTextBox";
            this.terminatorStringTextBox.Size = new System.Drawing.Size(198, 19);
            this.terminatorStringTextBox.TabIndex = 2;
            this.terminatorStringTextBox.TextAlign = HorizontalAlignment.Right;
            this.terminatorStringTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.terminatorStringTextBox_KeyDown);
            // 
            // triggerLabel
            // 
            this.triggerLabel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.triggerLabel.AutoSize = true;
            this.triggerLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.triggerLabel.Location = new System.Drawing.Point(33, 29);
            this.triggerLabel.Name = "triggerLabel";
            this.triggerLabel.Size = new System.Drawing.Size(143, 12);
            this.triggerLabel.TabIndex = 3;
            this.triggerLabel.Text = "Acquisition Trigger String";
            // 
            // headerLabel
            // 
            this.headerLabel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.headerLabel.AutoSize = true;
            this.headerLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.headerLabel.Location = new System.Drawing.Point(33, 94);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(81, 12);
            this.headerLabel.TabIndex = 4;
            this.headerLabel.Text = "Header String";
            // 
            // terminatorLabel
            //
            this.terminatorLabel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.terminatorLabel.AutoSize = true;
            this.terminatorLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.terminatorLabel.Location = new System.Drawing.Point(33, 159);
            this.terminatorLabel.Name = "terminatorLabel";
            this.terminatorLabel.Size = new System.Drawing.Size(102, 12);
            this.terminatorLabel.TabIndex = 5;
            this.terminatorLabel.Text = "Terminator String";
            // 
            // triggerStringRadioButton
            // 
            this.triggerStringRadioButton.Anchor = ((AnchorStyles)((AnchorStyles.Right)));
            this.triggerStringRadioButton.AutoSize = true;
            this.triggerStringRadioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.triggerStringRadioButton.Location = new System.Drawing.Point(13, 49);
            this.triggerStringRadioButton.Name = "triggerStringRadioButton";
            this.triggerStringRadioButton.Size = new System.Drawing.Size(14, 13);
            this.triggerStringRadioButton.TabIndex = 6;
            this.triggerStringRadioButton.TabStop = true;
            this.triggerStringRadioButton.UseVisualStyleBackColor = true;
            this.triggerStringRadioButton.CheckedChanged += new System.EventHandler(triggerStringRadioButton_CheckedChanged);
            // 
            // headerStringRadioButton
            // 
            this.headerStringRadioButton.Anchor = ((AnchorStyles)((AnchorStyles.Right)));
            this.headerStringRadioButton.AutoSize = true;
            this.headerStringRadioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.headerStringRadioButton.Location = new System.Drawing.Point(13, 114);
            this.headerStringRadioButton.Name = "headerStringRadioButton";
            this.headerStringRadioButton.Size = new System.Drawing.Size(14, 13);
            this.headerStringRadioButton.TabIndex = 7;
            this.headerStringRadioButton.TabStop = true;
            this.headerStringRadioButton.UseVisualStyleBackColor = true;
            this.headerStringRadioButton.CheckedChanged += new System.EventHandler(headerStringRadioButton_CheckedChanged);
            // 
            // terminatorStringRadioButton
            // 
            this.terminatorStringRadioButton.Anchor = ((AnchorStyles)((AnchorStyles.Right)));
            this.terminatorStringRadioButton.AutoSize = true;
            this.terminatorStringRadioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.terminatorStringRadioButton.Location = new System.Drawing.Point(13, 179);
            this.terminatorStringRadioButton.Name = "terminatorStringRadioButton";
            this.terminatorStringRadioButton.Size = new System.Drawing.Size(14, 13);
            this.terminatorStringRadioButton.TabIndex = 8;
            this.terminatorStringRadioButton.TabStop = true;
            this.terminatorStringRadioButton.UseVisualStyleBackColor = true;
            this.terminatorStringRadioButton.CheckedChanged += new System.EventHandler(terminatorStringRadioButton_CheckedChanged);
            // 
            // comProtocolLabel
            // 
            this.comProtocolLabel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.comProtocolLabel.AutoSize = true;
            this.comProtocolLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.comProtocolLabel.Location = new System.Drawing.Point(33, 224);
            this.comProtocolLabel.Name = "comProtocolLabel";
            this.comProtocolLabel.Size = new System.Drawing.Size(92, 12);
            this.comProtocolLabel.TabIndex = 20;
            this.comProtocolLabel.Text = "Communication";
            this.comProtocolLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comProtocolComboBox
            // 
            this.comProtocolComboBox.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.comProtocolComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comProtocolComboBox.ForeColor = System.Drawing.Color.DarkBlue;
            this.comProtocolComboBox.FormattingEnabled = true;
            this.comProtocolComboBox.Items.AddRange(new object[] {
            "1",
            "2"});
            this.comProtocolComboBox.Location = new System.Drawing.Point(33, 241);
            this.comProtocolComboBox.Name = "comProtocolComboBox";
            this.comProtocolComboBox.Size = new System.Drawing.Size(198, 20);
            this.comProtocolComboBox.TabIndex = 21;
            // 
            // tableLayoutPanel20
            // 
            this.tableLayoutPanel20.ColumnCount = 4;
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel20.Controls.Add(this.label_US, 3, 16);
            this.tableLayoutPanel20.Controls.Add(this.label_31, 2, 16);
            this.tableLayoutPanel20.Controls.Add(this.label_SI, 1, 16);
            this.tableLayoutPanel20.Controls.Add(this.label_15, 0, 16);
            this.tableLayoutPanel20.Controls.Add(this.label_RS, 3, 15);
            this.tableLayoutPanel20.Controls.Add(this.label_30, 2, 15);
            this.tableLayoutPanel20.Controls.Add(this.label_SO, 1, 15);
            this.tableLayoutPanel20.Controls.Add(this.label_14, 0, 15);
            this.tableLayoutPanel20.Controls.Add(this.label_GS, 3, 14);
            this.tableLayoutPanel20.Controls.Add(this.label_29, 2, 14);
            this.tableLayoutPanel20.Controls.Add(this.label_CR, 1, 14);
            this.tableLayoutPanel20.Controls.Add(this.label_13, 0, 14);
            this.tableLayoutPanel20.Controls.Add(this.label_FS, 3, 13);
            this.tableLayoutPanel20.Controls.Add(this.label_28, 2, 13);
            this.tableLayoutPanel20.Controls.Add(this.label_FF, 1, 13);
            this.tableLayoutPanel20.Controls.Add(this.label_12, 0, 13);
            this.tableLayoutPanel20.Controls.Add(this.label_ESC, 3, 12);
            this.tableLayoutPanel20.Controls.Add(this.label_27, 2, 12);
            this.tableLayoutPanel20.Controls.Add(this.label_VT, 1, 12);
            this.tableLayoutPanel20.Controls.Add(this.label_11, 0, 12);
            this.tableLayoutPanel20.Controls.Add(this.label_SUB, 3, 11);
            this.tableLayoutPanel20.Controls.Add(this.label_26, 2, 11);
            this.tableLayoutPanel20.Controls.Add(this.label_LF, 1, 11);
            this.tableLayoutPanel20.Controls.Add(this.label_10, 0, 11);
            this.tableLayoutPanel20.Controls.Add(this.label_EM, 3, 10);
            this.tableLayoutPanel20.Controls.Add(this.label_25, 2, 10);
            this.tableLayoutPanel20.Controls.Add(this.label_HT, 1, 10);
            this.tableLayoutPanel20.Controls.Add(this.label_9, 0, 10);
            this.tableLayoutPanel20.Controls.Add(this.label_CAN, 3, 9);
            this.tableLayoutPanel20.Controls.Add(this.label_24, 2, 9);
            this.tableLayoutPanel20.Controls.Add(this.label_BS, 1, 9);
            this.tableLayoutPanel20.Controls.Add(this.label_8, 0, 9);
            this.tableLayoutPanel20.Controls.Add(this.label_ETB, 3, 8);
            this.tableLayoutPanel20.Controls.Add(this.label_23, 2, 8);
            this.tableLayoutPanel20.Controls.Add(this.label_BEL, 1, 8);
            this.tableLayoutPanel20.Controls.Add(this.label_7, 0, 8);
            this.tableLayoutPanel20.Controls.Add(this.label_SYN, 3, 7);
            this.tableLayoutPanel20.Controls.Add(this.label_22, 2, 7);
            this.tableLayoutPanel20.Controls.Add(this.label_ACK, 1, 7);
            this.tableLayoutPanel20.Controls.Add(this.label_6, 0, 7);
            this.tableLayoutPanel20.Controls.Add(this.label_NAK, 3, 6);
            this.tableLayoutPanel20.Controls.Add(this.label_21, 2, 6);
            this.tableLayoutPanel20.Controls.Add(this.label_ENQ, 1, 6);
            this.tableLayoutPanel20.Controls.Add(this.label_5, 0, 6);
            this.tableLayoutPanel20.Controls.Add(this.label_DC4, 3, 5);
            this.tableLayoutPanel20.Controls.Add(this.label_20, 2, 5);
            this.tableLayoutPanel20.Controls.Add(this.label_EOT, 1, 5);
            this.tableLayoutPanel20.Controls.Add(this.label_4, 0, 5);
            this.tableLayoutPanel20.Controls.Add(this.label_DC3, 3, 4);
            this.tableLayoutPanel20.Controls.Add(this.label_19, 2, 4);
            this.tableLayoutPanel20.Controls.Add(this.label_ETX, 1, 4);
            this.tableLayoutPanel20.Controls.Add(this.label_3, 0, 4);
            this.tableLayoutPanel20.Controls.Add(this.label_DC2, 3, 3);
            this.tableLayoutPanel20.Controls.Add(this.label_18, 2, 3);
            this.tableLayoutPanel20.Controls.Add(this.label_STX, 1, 3);
            this.tableLayoutPanel20.Controls.Add(this.label_2, 0, 3);
            this.tableLayoutPanel20.Controls.Add(this.label_DC1, 3, 2);
            this.tableLayoutPanel20.Controls.Add(this.label_17, 2, 2);
            this.tableLayoutPanel20.Controls.Add(this.label_SOH, 1, 2);
            this.tableLayoutPanel20.Controls.Add(this.label_1, 0, 2);
            this.tableLayoutPanel20.Controls.Add(this.label_DLE, 3, 1);
            this.tableLayoutPanel20.Controls.Add(this.label_16, 2, 1);
            this.tableLayoutPanel20.Controls.Add(this.label_NUL, 1, 1);
            this.tableLayoutPanel20.Controls.Add(this.label_0, 0, 1);
            this.tableLayoutPanel20.Controls.Add(this.SYM_label2, 3, 0);
            this.tableLayoutPanel20.Controls.Add(this.DEC_label2, 2, 0);
            this.tableLayoutPanel20.Controls.Add(this.SYM_label1, 1, 0);
            this.tableLayoutPanel20.Controls.Add(this.DEC_label1, 0, 0);
            this.tableLayoutPanel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel20.Location = new System.Drawing.Point(341, 17);
            this.tableLayoutPanel20.Margin = new System.Windows.Forms.Padding(17);
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            this.tableLayoutPanel20.RowCount = 17;
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.25F));
            this.tableLayoutPanel20.Size = new System.Drawing.Size(291, 294);
            this.tableLayoutPanel20.TabIndex = 1;
            // 
            // label_US
            // 
            this.label_US.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_US.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_US.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_US.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_US.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_US.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_US.Location = new System.Drawing.Point(216, 275);
            this.label_US.Margin = new System.Windows.Forms.Padding(0);
            this.label_US.Name = "label_US";
            this.label_US.Size = new System.Drawing.Size(75, 19);
            this.label_US.TabIndex = 67;
            this.label_US.TabStop = true;
            this.label_US.Text = "US";
            this.label_US.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_US.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_US.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_31_LinkClicked);
            // 
            // label_31
            // 
            this.label_31.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_31.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_31.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_31.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_31.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_31.Location = new System.Drawing.Point(144, 275);
            this.label_31.Margin = new System.Windows.Forms.Padding(0);
            this.label_31.Name = "label_31";
            this.label_31.Size = new System.Drawing.Size(72, 19);
            this.label_31.TabIndex = 66;
            this.label_31.TabStop = true;
            this.label_31.Text = "31";
            this.label_31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_31.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_31.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_31_LinkClicked);
            // 
            // label_SI
            // 
            this.label_SI.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_SI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_SI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_SI.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_SI.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_SI.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_SI.Location = new System.Drawing.Point(72, 275);
            this.label_SI.Margin = new System.Windows.Forms.Padding(0);
            this.label_SI.Name = "label_SI";
            this.label_SI.Size = new System.Drawing.Size(72, 19);
            this.label_SI.TabIndex = 65;
            this.label_SI.TabStop = true;
            this.label_SI.Text = "SI";
            this.label_SI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_SI.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_SI.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_15_LinkClicked);
            // 
            // label_15
            // 
            this.label_15.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_15.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_15.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_15.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_15.Location = new System.Drawing.Point(0, 275);
            this.label_15.Margin = new System.Windows.Forms.Padding(0);
            this.label_15.Name = "label_15";
            this.label_15.Size = new System.Drawing.Size(72, 19);
            this.label_15.TabIndex = 64;
            this.label_15.TabStop = true;
            this.label_15.Text = "15";
            this.label_15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_15.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_15.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_15_LinkClicked);
            // 
            // label_RS
            // 
            this.label_RS.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_RS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_RS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_RS.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_RS.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_RS.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_RS.Location = new System.Drawing.Point(216, 258);
            this.label_RS.Margin = new System.Windows.Forms.Padding(0);
            this.label_RS.Name = "label_RS";
            this.label_RS.Size = new System.Drawing.Size(75, 17);
            this.label_RS.TabIndex = 63;
            this.label_RS.TabStop = true;
            this.label_RS.Text = "RS";
            this.label_RS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_RS.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_RS.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_30_LinkClicked);
            // 
            // label_30
            // 
            this.label_30.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_30.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_30.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_30.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_30.Location = new System.Drawing.Point(144, 258);
            this.label_30.Margin = new System.Windows.Forms.Padding(0);
            this.label_30.Name = "label_30";
            this.label_30.Size = new System.Drawing.Size(72, 17);
            this.label_30.TabIndex = 62;
            this.label_30.TabStop = true;
            this.label_30.Text = "30";
            this.label_30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_30.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_30.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_30_LinkClicked);
            // 
            // label_SO
            // 
            this.label_SO.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_SO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_SO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_SO.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_SO.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_SO.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_SO.Location = new System.Drawing.Point(72, 258);
            this.label_SO.Margin = new System.Windows.Forms.Padding(0);
            this.label_SO.Name = "label_SO";
            this.label_SO.Size = new System.Drawing.Size(72, 17);
            this.label_SO.TabIndex = 61;
            this.label_SO.TabStop = true;
            this.label_SO.Text = "SO";
            this.label_SO.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_SO.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_SO.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_14_LinkClicked);
            // 
            // label_14
            // 
            this.label_14.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_14.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_14.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_14.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_14.Location = new System.Drawing.Point(0, 258);
            this.label_14.Margin = new System.Windows.Forms.Padding(0);
            this.label_14.Name = "label_14";
            this.label_14.Size = new System.Drawing.Size(72, 17);
            this.label_14.TabIndex = 60;
            this.label_14.TabStop = true;
            this.label_14.Text = "14";
            this.label_14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_14.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_14.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_14_LinkClicked);
            // 
            // label_GS
            // 
            this.label_GS.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_GS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_GS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_GS.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_GS.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_GS.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_GS.Location = new System.Drawing.Point(216, 241);
            this.label_GS.Margin = new System.Windows.Forms.Padding(0);
            this.label_GS.Name = "label_GS";
            this.label_GS.Size = new System.Drawing.Size(75, 17);
            this.label_GS.TabIndex = 59;
            this.label_GS.TabStop = true;
            this.label_GS.Text = "GS";
            this.label_GS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_GS.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_GS.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_29_LinkClicked);
            // 
            // label_29
            // 
            this.label_29.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_29.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_29.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_29.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_29.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_29.Location = new System.Drawing.Point(144, 241);
            this.label_29.Margin = new System.Windows.Forms.Padding(0);
            this.label_29.Name = "label_29";
            this.label_29.Size = new System.Drawing.Size(72, 17);
            this.label_29.TabIndex = 58;
            this.label_29.TabStop = true;
            this.label_29.Text = "29";
            this.label_29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_29.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_29.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_29_LinkClicked);
            // 
            // label_CR
            // 
            this.label_CR.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_CR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_CR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_CR.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_CR.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_CR.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_CR.Location = new System.Drawing.Point(72, 241);
            this.label_CR.Margin = new System.Windows.Forms.Padding(0);
            this.label_CR.Name = "label_CR";
            this.label_CR.Size = new System.Drawing.Size(72, 17);
            this.label_CR.TabIndex = 57;
            this.label_CR.TabStop = true;
            this.label_CR.Text = "CR";
            this.label_CR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_CR.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_CR.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_13_LinkClicked);
            // 
            // label_13
            // 
            this.label_13.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_13.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_13.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_13.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_13.Location = new System.Drawing.Point(0, 241);
            this.label_13.Margin = new System.Windows.Forms.Padding(0);
            this.label_13.Name = "label_13";
            this.label_13.Size = new System.Drawing.Size(72, 17);
            this.label_13.TabIndex = 56;
            this.label_13.TabStop = true;
            this.label_13.Text = "13";
            this.label_13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_13.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_13.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_13_LinkClicked);
            // 
            // label_FS
            // 
            this.label_FS.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_FS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_FS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_FS.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_FS.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_FS.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_FS.Location = new System.Drawing.Point(216, 224);
            this.label_FS.Margin = new System.Windows.Forms.Padding(0);
            this.label_FS.Name = "label_FS";
            this.label_FS.Size = new System.Drawing.Size(75, 17);
            this.label_FS.TabIndex = 55;
            this.label_FS.TabStop = true;
            this.label_FS.Text = "FS";
            this.label_FS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_FS.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_FS.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_28_LinkClicked);
            // 
            // label_28
            // 
            this.label_28.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_28.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_28.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_28.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_28.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_28.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_28.Location = new System.Drawing.Point(144, 224);
            this.label_28.Margin = new System.Windows.Forms.Padding(0);
            this.label_28.Name = "label_28";
            this.label_28.Size = new System.Drawing.Size(72, 17);
            this.label_28.TabIndex = 54;
            this.label_28.TabStop = true;
            this.label_28.Text = "28";
            this.label_28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_28.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_28.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_28_LinkClicked);
            // 
            // label_FF
            // 
            this.label_FF.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_FF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_FF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_FF.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_FF.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_FF.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_FF.Location = new System.Drawing.Point(72, 224);
            this.label_FF.Margin = new System.Windows.Forms.Padding(0);
            this.label_FF.Name = "label_FF";
            this.label_FF.Size = new System.Drawing.Size(72, 17);
            this.label_FF.TabIndex = 53;
            this.label_FF.TabStop = true;
            this.label_FF.Text = "FF";
            this.label_FF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_FF.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_FF.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_12_LinkClicked);
            // 
            // label_12
            // 
            this.label_12.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_12.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_12.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_12.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_12.Location = new System.Drawing.Point(0, 224);
            this.label_12.Margin = new System.Windows.Forms.Padding(0);
            this.label_12.Name = "label_12";
            this.label_12.Size = new System.Drawing.Size(72, 17);
            this.label_12.TabIndex = 52;
            this.label_12.TabStop = true;
            this.label_12.Text = "12";
            this.label_12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_12.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_12.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_12_LinkClicked);
            // 
            // label_ESC
            // 
            this.label_ESC.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_ESC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_ESC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_ESC.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_ESC.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_ESC.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_ESC.Location = new System.Drawing.Point(216, 207);
            this.label_ESC.Margin = new System.Windows.Forms.Padding(0);
            this.label_ESC.Name = "label_ESC";
            this.label_ESC.Size = new System.Drawing.Size(75, 17);
            this.label_ESC.TabIndex = 51;
            this.label_ESC.TabStop = true;
            this.label_ESC.Text = "ESC";
            this.label_ESC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_ESC.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_ESC.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_27_LinkClicked);
            // 
            // label_27
            // 
            this.label_27.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_27.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_27.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_27.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_27.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_27.Location = new System.Drawing.Point(144, 207);
            this.label_27.Margin = new System.Windows.Forms.Padding(0);
            this.label_27.Name = "label_27";
            this.label_27.Size = new System.Drawing.Size(72, 17);
            this.label_27.TabIndex = 50;
            this.label_27.TabStop = true;
            this.label_27.Text = "27";
            this.label_27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_27.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_27.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_27_LinkClicked);
            // 
            // label_VT
            // 
            this.label_VT.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_VT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_VT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_VT.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_VT.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_VT.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_VT.Location = new System.Drawing.Point(72, 207);
            this.label_VT.Margin = new System.Windows.Forms.Padding(0);
            this.label_VT.Name = "label_VT";
            this.label_VT.Size = new System.Drawing.Size(72, 17);
            this.label_VT.TabIndex = 49;
            this.label_VT.TabStop = true;
            this.label_VT.Text = "VT";
            this.label_VT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_VT.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_VT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_11_LinkClicked);
            // 
            // label_11
            // 
            this.label_11.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_11.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_11.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_11.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_11.Location = new System.Drawing.Point(0, 207);
            this.label_11.Margin = new System.Windows.Forms.Padding(0);
            this.label_11.Name = "label_11";
            this.label_11.Size = new System.Drawing.Size(72, 17);
            this.label_11.TabIndex = 48;
            this.label_11.TabStop = true;
            this.label_11.Text = "11";
            this.label_11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_11.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_11.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_11_LinkClicked);
            // 
            // label_SUB
            // 
            this.label_SUB.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_SUB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_SUB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_SUB.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_SUB.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_SUB.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_SUB.Location = new System.Drawing.Point(216, 190);
            this.label_SUB.Margin = new System.Windows.Forms.Padding(0);
            this.label_SUB.Name = "label_SUB";
            this.label_SUB.Size = new System.Drawing.Size(75, 17);
            this.label_SUB.TabIndex = 47;
            this.label_SUB.TabStop = true;
            this.label_SUB.Text = "SUB";
            this.label_SUB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_SUB.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_SUB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_26_LinkClicked);
            // 
            // label_26
            // 
            this.label_26.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_26.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_26.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_26.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_26.Location = new System.Drawing.Point(144, 190);
            this.label_26.Margin = new System.Windows.Forms.Padding(0);
            this.label_26.Name = "label_26";
            this.label_26.Size = new System.Drawing.Size(72, 17);
            this.label_26.TabIndex = 46;
            this.label_26.TabStop = true;
            this.label_26.Text = "26";
            this.label_26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_26.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_26.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_26_LinkClicked);
            // 
            // label_LF
            // 
            this.label_LF.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_LF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_LF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_LF.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_LF.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_LF.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_LF.Location = new System.Drawing.Point(72, 190);
            this.label_LF.Margin = new System.Windows.Forms.Padding(0);
            this.label_LF.Name = "label_LF";
            this.label_LF.Size = new System.Drawing.Size(72, 17);
            this.label_LF.TabIndex = 45;
            this.label_LF.TabStop = true;
            this.label_LF.Text = "LF";
            this.label_LF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_LF.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_LF.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_10_LinkClicked);
            // 
            // label_10
            // 
            this.label_10.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_10.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_10.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_10.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_10.Location = new System.Drawing.Point(0, 190);
            this.label_10.Margin = new System.Windows.Forms.Padding(0);
            this.label_10.Name = "label_10";
            this.label_10.Size = new System.Drawing.Size(72, 17);
            this.label_10.TabIndex = 44;
            this.label_10.TabStop = true;
            this.label_10.Text = "10";
            this.label_10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_10.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_10.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_10_LinkClicked);
            // 
            // label_EM
            // 
            this.label_EM.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_EM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_EM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_EM.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_EM.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_EM.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_EM.Location = new System.Drawing.Point(216, 173);
            this.label_EM.Margin = new System.Windows.Forms.Padding(0);
            this.label_EM.Name = "label_EM";
            this.label_EM.Size = new System.Drawing.Size(75, 17);
            this.label_EM.TabIndex = 43;
            this.label_EM.TabStop = true;
            this.label_EM.Text = "EM";
            this.label_EM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_EM.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_EM.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_25_LinkClicked);
            // 
            // label_25
            // 
            this.label_25.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_25.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_25.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_25.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_25.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_25.Location = new System.Drawing.Point(144, 173);
            this.label_25.Margin = new System.Windows.Forms.Padding(0);
            this.label_25.Name = "label_25";
            this.label_25.Size = new System.Drawing.Size(72, 17);
            this.label_25.TabIndex = 42;
            this.label_25.TabStop = true;
            this.label_25.Text = "25";
            this.label_25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_25.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_25.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_25_LinkClicked);
            // 
            // label_HT
            // 
            this.label_HT.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_HT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_HT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_HT.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_HT.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_HT.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_HT.Location = new System.Drawing.Point(72, 173);
            this.label_HT.Margin = new System.Windows.Forms.Padding(0);
            this.label_HT.Name = "label_HT";
            this.label_HT.Size = new System.Drawing.Size(72, 17);
            this.label_HT.TabIndex = 41;
            this.label_HT.TabStop = true;
            this.label_HT.Text = "HT";
            this.label_HT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_HT.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_HT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_9_LinkClicked);
            // 
            // label_9
            // 
            this.label_9.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_9.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_9.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_9.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_9.Location = new System.Drawing.Point(0, 173);
            this.label_9.Margin = new System.Windows.Forms.Padding(0);
            this.label_9.Name = "label_9";
            this.label_9.Size = new System.Drawing.Size(72, 17);
            this.label_9.TabIndex = 40;
            this.label_9.TabStop = true;
            this.label_9.Text = "9";
            this.label_9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_9.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_9.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_9_LinkClicked);
            // 
            // label_CAN
            // 
            this.label_CAN.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_CAN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_CAN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_CAN.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_CAN.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_CAN.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_CAN.Location = new System.Drawing.Point(216, 156);
            this.label_CAN.Margin = new System.Windows.Forms.Padding(0);
            this.label_CAN.Name = "label_CAN";
            this.label_CAN.Size = new System.Drawing.Size(75, 17);
            this.label_CAN.TabIndex = 39;
            this.label_CAN.TabStop = true;
        }

    }
}
