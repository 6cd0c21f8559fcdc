/*
 * Sets the layout, fonts and event handlers for the slot grid and the firmware, general-settings
 * and serial tabs.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;
using DotNetSkin.SkinControls;
using VisionToolLibrary5;
using System.ComponentModel;

#endregion

namespace PelraLor
{
	public partial class SensorSettingsWindow : Form
	{

		/// <summary>
		/// The decimal parts {10,0,0,0} give a pulse minimum of 10 ms, below the starting value of
		/// 25.
		/// </summary>
		private void InitializeComponentPart2()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorSettingsWindow));
			var columnHeaderCellStyle = new DataGridViewCellStyle();
			var slotNumberCellStyle = new DataGridViewCellStyle();
			var pulseMinimumBits = new int[] { 10, 0, 0, 0 };
			this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 298);
			this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 1;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel5.Size = new System.Drawing.Size(649, 25);
			this.tableLayoutPanel5.TabIndex = 8;

			//
			// loadImgRadioButton
			//
			this.loadImgRadioButton.AutoSize = true;
			this.loadImgRadioButton.BackColor = System.Drawing.Color.Transparent;
			this.loadImgRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.loadImgRadioButton.Enabled = false;
			this.loadImgRadioButton.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.loadImgRadioButton.Location = new System.Drawing.Point(6, 1);
			this.loadImgRadioButton.Margin = new System.Windows.Forms.Padding(6, 1, 1, 1);
			this.loadImgRadioButton.Name = "loadImgRadioButton";
			this.loadImgRadioButton.Size = new System.Drawing.Size(209, 23);
			this.loadImgRadioButton.TabIndex = 0;
			this.loadImgRadioButton.Text = "Load Images";
			this.loadImgRadioButton.UseVisualStyleBackColor = true;
			this.loadImgRadioButton.CheckedChanged += new System.EventHandler(this.loadImgRadioButton_CheckedChanged);
			//
			// noLoadImgRadioButton
			//
			this.noLoadImgRadioButton.AutoSize = true;
			this.noLoadImgRadioButton.BackColor = System.Drawing.Color.Transparent;
			this.noLoadImgRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.noLoadImgRadioButton.Enabled = false;
			this.noLoadImgRadioButton.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.noLoadImgRadioButton.Location = new System.Drawing.Point(222, 1);
			this.noLoadImgRadioButton.Margin = new System.Windows.Forms.Padding(6, 1, 1, 1);
			this.noLoadImgRadioButton.Name = "noLoadImgRadioButton";
			this.noLoadImgRadioButton.Size = new System.Drawing.Size(209, 23);
			this.noLoadImgRadioButton.TabIndex = 1;
			this.noLoadImgRadioButton.Text = "Don\'t load Images";
			this.noLoadImgRadioButton.UseVisualStyleBackColor = true;
			this.noLoadImgRadioButton.CheckedChanged += new System.EventHandler(this.noLoadImgRadioButton_CheckedChanged);
			//
			// noImgRadioButton
			//
			this.noImgRadioButton.AutoSize = true;
			this.noImgRadioButton.BackColor = System.Drawing.Color.Transparent;
			this.noImgRadioButton.Checked = true;
			this.noImgRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.noImgRadioButton.Enabled = false;
			this.noImgRadioButton.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.noImgRadioButton.Location = new System.Drawing.Point(438, 1);
			this.noImgRadioButton.Margin = new System.Windows.Forms.Padding(6, 1, 1, 1);
			this.noImgRadioButton.Name = "noImgRadioButton";
			this.noImgRadioButton.Size = new System.Drawing.Size(210, 23);
			this.noImgRadioButton.TabIndex = 2;
			this.noImgRadioButton.TabStop = true;
			this.noImgRadioButton.Text = "Images not present";
			this.noImgRadioButton.UseVisualStyleBackColor = true;
			//
			// dataGridView1
			//
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.BackgroundColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
			this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			columnHeaderCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			columnHeaderCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
			columnHeaderCellStyle.Font = new System.Drawing.Font("Verdana", 7F);
			columnHeaderCellStyle.ForeColor = System.Drawing.Color.DarkBlue;
			columnHeaderCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			columnHeaderCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			columnHeaderCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView1.ColumnHeadersDefaultCellStyle = columnHeaderCellStyle;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.SlotNumber,
			this.InspName,
			this.ImageCol,
			this.runStatus});
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.GridColor = System.Drawing.Color.WhiteSmoke;
			this.dataGridView1.Location = new System.Drawing.Point(3, 3);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(643, 247);
			this.dataGridView1.TabIndex = 2;
			this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
			slotNumberCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.SlotNumber.DefaultCellStyle = slotNumberCellStyle;
			this.SlotNumber.HeaderText = "Slot ";
			this.SlotNumber.Name = "SlotNumber";
			this.SlotNumber.ReadOnly = true;
			this.SlotNumber.Width = 85;
			//
			// InspName
			//
			this.InspName.HeaderText = "Inspection Name";
			this.InspName.Name = "InspName";
			this.InspName.ReadOnly = true;
			this.InspName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.InspName.Width = 320;
			//
			// ImageCol
			//
			this.ImageCol.HeaderText = "Slot Status";
			this.ImageCol.Name = "ImageCol";
			this.ImageCol.ReadOnly = true;
			//
			// runStatus
			//
			this.runStatus.HeaderText = "Running";
			this.runStatus.Name = "runStatus";
			this.runStatus.ReadOnly = true;
			this.runStatus.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.runStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.runStatus.Width = 110;
			//
			// memoryProgressBar
			//
			this.memoryProgressBar.BarColor = System.Drawing.Color.Lime;
			this.memoryProgressBar.BorderColor = System.Drawing.Color.DimGray;
			this.memoryProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.memoryProgressBar.FillStyle = ColorProgressBar.ColorProgressBar.FillStyles.Solid;
			this.memoryProgressBar.Location = new System.Drawing.Point(5, 255);
			this.memoryProgressBar.Margin = new System.Windows.Forms.Padding(5, 2, 5, 2);
			this.memoryProgressBar.Maximum = 100;
			this.memoryProgressBar.Minimum = 0;
			this.memoryProgressBar.Name = "memoryProgressBar";
			this.memoryProgressBar.Size = new System.Drawing.Size(639, 16);
			this.memoryProgressBar.Step = 10;
			this.memoryProgressBar.TabIndex = 4;
			this.memoryProgressBar.Value = 0;
			//
			// panel3
			//
			this.panel3.Controls.Add(this.errorLabel);
			this.panel3.Controls.Add(this.inspNameLabel);
			this.panel3.Controls.Add(this.inspNameTextBox);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 273);
			this.panel3.Margin = new System.Windows.Forms.Padding(0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(649, 25);
			this.panel3.TabIndex = 11;
			//
			// errorLabel
			//
			this.errorLabel.AutoSize = true;
			this.errorLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.errorLabel.ForeColor = System.Drawing.Color.Red;
			this.errorLabel.Location = new System.Drawing.Point(630, 7);
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = new System.Drawing.Size(11, 13);
			this.errorLabel.TabIndex = 2;
			this.errorLabel.Text = "!";
			this.errorLabel.Visible = false;
			//
			// inspNameLabel
			//
			this.inspNameLabel.AutoSize = true;
			this.inspNameLabel.Location = new System.Drawing.Point(4, 6);
			this.inspNameLabel.Name = "inspNameLabel";
			this.inspNameLabel.Size = new System.Drawing.Size(104, 12);
			this.inspNameLabel.TabIndex = 0;
			this.inspNameLabel.Text = "Inspection Name:";
			this.inspNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// inspNameTextBox
			//
			this.inspNameTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Right));
			this.inspNameTextBox.Enabled = false;
			this.inspNameTextBox.ForeColor = System.Drawing.Color.DarkBlue;
			this.inspNameTextBox.Location = new System.Drawing.Point(217, 3);
			this.inspNameTextBox.Margin = new System.Windows.Forms.Padding(1);
			this.inspNameTextBox.MaxLength = 256;
			this.inspNameTextBox.Name = "inspNameTextBox";
			this.inspNameTextBox.Size = new System.Drawing.Size(426, 19);
			this.inspNameTextBox.TabIndex = 1;
			this.inspNameTextBox.Text = "MyInspection";
			this.inspNameTextBox.Leave += new System.EventHandler(this.inspNameTextBox_Leave);
			this.inspNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.inspNameTextBox_KeyPress);
			//
			// tabPage3
			//
			this.tabPage3.BackColor = System.Drawing.Color.White;
			this.tabPage3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPage3.BackgroundImage")));
			this.tabPage3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabPage3.Controls.Add(this.tableLayoutPanel11);
			this.tabPage3.Location = new System.Drawing.Point(4, 21);
			this.tabPage3.Margin = new System.Windows.Forms.Padding(0);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(655, 379);
			this.tabPage3.TabIndex = 4;
			this.tabPage3.Text = "Firmware Update";
			this.tabPage3.UseVisualStyleBackColor = true;
			//
			// tableLayoutPanel11
			//
			this.tableLayoutPanel11.ColumnCount = 1;
			this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel11.Controls.Add(this.infoFWLabel, 0, 1);
			this.tableLayoutPanel11.Controls.Add(this.updateFWButton, 0, 4);
			this.tableLayoutPanel11.Controls.Add(this.cancelButton3, 0, 6);
			this.tableLayoutPanel11.Controls.Add(this.acceptButton, 0, 2);
			this.tableLayoutPanel11.Controls.Add(this.firmwareProgressBar, 0, 5);
			this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel15, 0, 0);
			this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel22, 0, 3);
			this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel11.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel11.Name = "tableLayoutPanel11";
			this.tableLayoutPanel11.RowCount = 7;
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel11.Size = new System.Drawing.Size(649, 373);
			this.tableLayoutPanel11.TabIndex = 128;
			//
			// infoFWLabel
			//
			this.infoFWLabel.AutoSize = true;
			this.infoFWLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.infoFWLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infoFWLabel.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.infoFWLabel.ForeColor = System.Drawing.Color.DarkBlue;
			this.infoFWLabel.Location = new System.Drawing.Point(10, 111);
			this.infoFWLabel.Margin = new System.Windows.Forms.Padding(10);
			this.infoFWLabel.Name = "infoFWLabel";
			this.infoFWLabel.Size = new System.Drawing.Size(629, 131);
			this.infoFWLabel.TabIndex = 127;
			this.infoFWLabel.Text = "Updating firmware infos..";
			//
			// updateFWButton
			//
			this.updateFWButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.updateFWButton.Enabled = false;
			this.updateFWButton.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.updateFWButton.ForeColor = System.Drawing.Color.DarkBlue;
			this.updateFWButton.Location = new System.Drawing.Point(5, 303);
			this.updateFWButton.Margin = new System.Windows.Forms.Padding(5, 1, 5, 1);
			this.updateFWButton.Name = "updateFWButton";
			this.updateFWButton.Size = new System.Drawing.Size(639, 23);
			this.updateFWButton.TabIndex = 124;
			this.updateFWButton.Text = "Update Firmware";
			this.updateFWButton.UseVisualStyleBackColor = true;
			this.updateFWButton.Click += new System.EventHandler(this.updateFWButton_Click);
			//
			// cancelButton3
			//
			this.cancelButton3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cancelButton3.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cancelButton3.ForeColor = System.Drawing.Color.DarkBlue;
			this.cancelButton3.Location = new System.Drawing.Point(1, 348);
			this.cancelButton3.Margin = new System.Windows.Forms.Padding(1);
			this.cancelButton3.Name = "cancelButton3";
			this.cancelButton3.Size = new System.Drawing.Size(647, 24);
			this.cancelButton3.TabIndex = 130;
			this.cancelButton3.Text = "Cancel";
			this.cancelButton3.UseVisualStyleBackColor = true;
			this.cancelButton3.Click += new System.EventHandler(this.cancelButton_Click);
			//
			// acceptButton
			//
			this.acceptButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.acceptButton.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.acceptButton.ForeColor = System.Drawing.Color.DarkBlue;
			this.acceptButton.Location = new System.Drawing.Point(5, 253);
			this.acceptButton.Margin = new System.Windows.Forms.Padding(5, 1, 5, 1);
			this.acceptButton.Name = "acceptButton";
			this.acceptButton.Size = new System.Drawing.Size(639, 23);
			this.acceptButton.TabIndex = 131;
			this.acceptButton.Text = "Accept";
			this.acceptButton.UseVisualStyleBackColor = true;
			this.acceptButton.Visible = false;
			this.acceptButton.Click += new System.EventHandler(this.acceptButton1_Click);
			//
			// firmwareProgressBar
			//
			this.firmwareProgressBar.BarColor = System.Drawing.Color.Lime;
			this.firmwareProgressBar.BorderColor = System.Drawing.Color.DimGray;
			this.firmwareProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.firmwareProgressBar.FillStyle = ColorProgressBar.ColorProgressBar.FillStyles.Solid;
			this.firmwareProgressBar.Location = new System.Drawing.Point(5, 329);
			this.firmwareProgressBar.Margin = new System.Windows.Forms.Padding(5, 2, 5, 2);
			this.firmwareProgressBar.Maximum = 100;
			this.firmwareProgressBar.Minimum = 0;
			this.firmwareProgressBar.Name = "firmwareProgressBar";
			this.firmwareProgressBar.Size = new System.Drawing.Size(639, 16);
			this.firmwareProgressBar.Step = 10;
			this.firmwareProgressBar.TabIndex = 126;
			this.firmwareProgressBar.Value = 0;
			//
			// tableLayoutPanel15
			//
			this.tableLayoutPanel15.ColumnCount = 3;
			this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel15.Controls.Add(this.chooseFileButton, 2, 2);
			this.tableLayoutPanel15.Controls.Add(this.curFWLabel, 0, 1);
			this.tableLayoutPanel15.Controls.Add(this.curFWTextBox, 1, 1);
			this.tableLayoutPanel15.Controls.Add(this.desiredFWLabel, 0, 2);
			this.tableLayoutPanel15.Controls.Add(this.newFWTextBox, 1, 2);
			this.tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel15.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel15.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel15.Name = "tableLayoutPanel15";
			this.tableLayoutPanel15.RowCount = 3;
			this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel15.Size = new System.Drawing.Size(649, 101);
			this.tableLayoutPanel15.TabIndex = 122;
			//
			// chooseFileButton
			//
			this.chooseFileButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chooseFileButton.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chooseFileButton.ForeColor = System.Drawing.Color.DarkBlue;
			this.chooseFileButton.Location = new System.Drawing.Point(491, 77);
			this.chooseFileButton.Margin = new System.Windows.Forms.Padding(5, 1, 5, 1);
			this.chooseFileButton.Name = "chooseFileButton";
			this.chooseFileButton.Size = new System.Drawing.Size(153, 23);
			this.chooseFileButton.TabIndex = 119;
			this.chooseFileButton.Text = "Choose file";
			this.chooseFileButton.UseVisualStyleBackColor = true;
			this.chooseFileButton.Click += new System.EventHandler(this.chooseFileButton_Click);
			//
			// curFWLabel
			//
			this.curFWLabel.AutoEllipsis = true;
			this.curFWLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.curFWLabel.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.curFWLabel.ForeColor = System.Drawing.Color.DarkBlue;
			this.curFWLabel.Location = new System.Drawing.Point(3, 51);
			this.curFWLabel.Name = "curFWLabel";
			this.curFWLabel.Size = new System.Drawing.Size(318, 25);
			this.curFWLabel.TabIndex = 120;
			this.curFWLabel.Text = "Current running Firmware";
			this.curFWLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// curFWTextBox
			//
			this.curFWTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
			this.curFWTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.curFWTextBox.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.curFWTextBox.ForeColor = System.Drawing.Color.DarkBlue;
			this.curFWTextBox.Location = new System.Drawing.Point(327, 54);
			this.curFWTextBox.MaxLength = 4;
			this.curFWTextBox.Name = "curFWTextBox";
			this.curFWTextBox.ReadOnly = true;
			this.curFWTextBox.Size = new System.Drawing.Size(156, 19);
			this.curFWTextBox.TabIndex = 117;
			this.curFWTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			// desiredFWLabel
			//
			this.desiredFWLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.desiredFWLabel.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.desiredFWLabel.ForeColor = System.Drawing.Color.DarkBlue;
			this.desiredFWLabel.Location = new System.Drawing.Point(3, 76);
			this.desiredFWLabel.Name = "desiredFWLabel";
			this.desiredFWLabel.Size = new System.Drawing.Size(318, 25);
			this.desiredFWLabel.TabIndex = 121;
			this.desiredFWLabel.Text = "Desired Firmware";
			this.desiredFWLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// newFWTextBox
			//
			this.newFWTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
			this.newFWTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.newFWTextBox.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.newFWTextBox.ForeColor = System.Drawing.Color.DarkBlue;
			this.newFWTextBox.Location = new System.Drawing.Point(327, 79);
			this.newFWTextBox.MaxLength = 4;
			this.newFWTextBox.Name = "newFWTextBox";
			this.newFWTextBox.ReadOnly = true;
			this.newFWTextBox.Size = new System.Drawing.Size(156, 19);
			this.newFWTextBox.TabIndex = 118;
			this.newFWTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			// tableLayoutPanel22
			//
			this.tableLayoutPanel22.ColumnCount = 2;
			this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel22.Controls.Add(this.updateBootFirmware, 1, 0);
			this.tableLayoutPanel22.Controls.Add(this.updateRescueButton, 0, 0);
			this.tableLayoutPanel22.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel22.Location = new System.Drawing.Point(0, 277);
			this.tableLayoutPanel22.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel22.Name = "tableLayoutPanel22";
			this.tableLayoutPanel22.RowCount = 1;
			this.tableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel22.Size = new System.Drawing.Size(649, 25);
			this.tableLayoutPanel22.TabIndex = 132;
			//
			// updateBootFirmware
			//
			this.updateBootFirmware.Enabled = false;
			this.updateBootFirmware.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.updateBootFirmware.ForeColor = System.Drawing.Color.DarkBlue;
			this.updateBootFirmware.Location = new System.Drawing.Point(329, 1);
			this.updateBootFirmware.Margin = new System.Windows.Forms.Padding(5, 1, 5, 1);
			this.updateBootFirmware.Name = "updateBootFirmware";
			this.updateBootFirmware.Size = new System.Drawing.Size(314, 23);
			this.updateBootFirmware.TabIndex = 132;
			this.updateBootFirmware.Text = "Update Boot Firmware";
			this.updateBootFirmware.UseVisualStyleBackColor = true;
			this.updateBootFirmware.Click += new System.EventHandler(this.updateBootFirmware_Click);
			//
			// updateRescueButton
			//
			this.updateRescueButton.Enabled = false;
			this.updateRescueButton.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.updateRescueButton.ForeColor = System.Drawing.Color.DarkBlue;
			this.updateRescueButton.Location = new System.Drawing.Point(5, 1);
			this.updateRescueButton.Margin = new System.Windows.Forms.Padding(5, 1, 5, 1);
			this.updateRescueButton.Name = "updateRescueButton";
			this.updateRescueButton.Size = new System.Drawing.Size(314, 23);
			this.updateRescueButton.TabIndex = 131;
			this.updateRescueButton.Text = "Update Rescue Firmware";
			this.updateRescueButton.UseVisualStyleBackColor = true;
			this.updateRescueButton.Click += new System.EventHandler(this.updateRescueButton_Click);
			//
			// tabPage4
			//
			this.tabPage4.BackColor = System.Drawing.Color.White;
			this.tabPage4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPage4.BackgroundImage")));
			this.tabPage4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabPage4.Controls.Add(this.tableLayoutPanel2);
			this.tabPage4.Location = new System.Drawing.Point(4, 21);
			this.tabPage4.Margin = new System.Windows.Forms.Padding(0);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage4.Size = new System.Drawing.Size(655, 379);
			this.tabPage4.TabIndex = 5;
			this.tabPage4.Text = "General Settings";
			this.tabPage4.UseVisualStyleBackColor = true;
			//
			// tableLayoutPanel2
			//
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.generalSettingsProgressBar, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 3;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(649, 373);
			this.tableLayoutPanel2.TabIndex = 1;
			//
			// tableLayoutPanel4
			//
			this.tableLayoutPanel4.ColumnCount = 2;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.Controls.Add(this.cancelButton4, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this.generalSettingsButton, 0, 0);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 348);
			this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 1;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(649, 25);
			this.tableLayoutPanel4.TabIndex = 11;
			//
			// cancelButton4
			//
			this.cancelButton4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cancelButton4.ForeColor = System.Drawing.Color.DarkBlue;
			this.cancelButton4.Location = new System.Drawing.Point(325, 1);
			this.cancelButton4.Margin = new System.Windows.Forms.Padding(1);
			this.cancelButton4.Name = "cancelButton4";
			this.cancelButton4.Size = new System.Drawing.Size(323, 23);
			this.cancelButton4.TabIndex = 130;
			this.cancelButton4.Text = "Cancel";
			this.cancelButton4.UseVisualStyleBackColor = true;
			this.cancelButton4.Click += new System.EventHandler(this.cancelButton_Click);
			//
			// generalSettingsButton
			//
			this.generalSettingsButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.generalSettingsButton.ForeColor = System.Drawing.Color.DarkBlue;
			this.generalSettingsButton.Location = new System.Drawing.Point(1, 1);
			this.generalSettingsButton.Margin = new System.Windows.Forms.Padding(1);
			this.generalSettingsButton.Name = "generalSettingsButton";
			this.generalSettingsButton.Size = new System.Drawing.Size(322, 23);
			this.generalSettingsButton.TabIndex = 129;
			this.generalSettingsButton.Text = "Apply Settings";
			this.generalSettingsButton.UseVisualStyleBackColor = true;
			this.generalSettingsButton.Click += new System.EventHandler(this.generalSettingsButton_Click);
			//
			// generalSettingsProgressBar
			//
			this.generalSettingsProgressBar.BarColor = System.Drawing.Color.Lime;
			this.generalSettingsProgressBar.BorderColor = System.Drawing.Color.DimGray;
			this.generalSettingsProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.generalSettingsProgressBar.FillStyle = ColorProgressBar.ColorProgressBar.FillStyles.Solid;
			this.generalSettingsProgressBar.Location = new System.Drawing.Point(5, 330);
			this.generalSettingsProgressBar.Margin = new System.Windows.Forms.Padding(5, 2, 5, 2);
			this.generalSettingsProgressBar.Maximum = 100;
			this.generalSettingsProgressBar.Minimum = 0;
			this.generalSettingsProgressBar.Name = "generalSettingsProgressBar";
			this.generalSettingsProgressBar.Size = new System.Drawing.Size(639, 16);
			this.generalSettingsProgressBar.Step = 10;
			this.generalSettingsProgressBar.TabIndex = 128;
			this.generalSettingsProgressBar.Value = 0;
			//
			// panel2
			//
			this.panel2.Controls.Add(this.tableLayoutPanel24);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(15, 25);
			this.panel2.Margin = new System.Windows.Forms.Padding(15, 25, 15, 20);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(619, 283);
			this.panel2.TabIndex = 0;
			//
			// tableLayoutPanel24
			//
			this.tableLayoutPanel24.ColumnCount = 1;
			this.tableLayoutPanel24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel24.Controls.Add(this.speedGroupBox, 0, 0);
			this.tableLayoutPanel24.Controls.Add(this.protocolGroupBox, 0, 1);
			this.tableLayoutPanel24.Controls.Add(this.teachButtonGroupBox, 0, 2);
			this.tableLayoutPanel24.Controls.Add(this.resStringGroupBox, 0, 3);
			this.tableLayoutPanel24.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel24.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel24.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel24.Name = "tableLayoutPanel24";
			this.tableLayoutPanel24.RowCount = 4;
			this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel24.Size = new System.Drawing.Size(619, 283);
			this.tableLayoutPanel24.TabIndex = 7;
			//
			// speedGroupBox
			//
			this.speedGroupBox.Controls.Add(this.pictureBox2);
			this.speedGroupBox.Controls.Add(this.speedWarning);
			this.speedGroupBox.Controls.Add(this.normalSpeedRadioButton);
			this.speedGroupBox.Controls.Add(this.turboSpeedRadioButton);
			this.speedGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.speedGroupBox.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.speedGroupBox.Location = new System.Drawing.Point(3, 3);
			this.speedGroupBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 13);
			this.speedGroupBox.Name = "speedGroupBox";
			this.speedGroupBox.Size = new System.Drawing.Size(613, 54);
			this.speedGroupBox.TabIndex = 6;
			this.speedGroupBox.TabStop = false;
			this.speedGroupBox.Text = "Sensor Speed";
			//
			// pictureBox2
			//
			this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(180, 26);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(15, 13);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 124;
			this.pictureBox2.TabStop = false;
			//
			// speedWarning
			//
			this.speedWarning.AutoSize = true;
			this.speedWarning.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.speedWarning.ForeColor = System.Drawing.Color.DarkBlue;
			this.speedWarning.Location = new System.Drawing.Point(201, 26);
			this.speedWarning.MaximumSize = new System.Drawing.Size(360, 0);
			this.speedWarning.MinimumSize = new System.Drawing.Size(360, 0);
			this.speedWarning.Name = "speedWarning";
			this.speedWarning.Size = new System.Drawing.Size(360, 12);
			this.speedWarning.TabIndex = 4;
			//
			// normalSpeedRadioButton
			//
			this.normalSpeedRadioButton.AutoSize = true;
			this.normalSpeedRadioButton.BackColor = System.Drawing.Color.Transparent;
			this.normalSpeedRadioButton.Checked = true;
			this.normalSpeedRadioButton.ForeColor = System.Drawing.Color.DarkBlue;
			this.normalSpeedRadioButton.Location = new System.Drawing.Point(93, 30);
			this.normalSpeedRadioButton.Name = "normalSpeedRadioButton";
			this.normalSpeedRadioButton.Size = new System.Drawing.Size(62, 16);
			this.normalSpeedRadioButton.TabIndex = 3;
			this.normalSpeedRadioButton.TabStop = true;
			this.normalSpeedRadioButton.Text = "Normal";
			this.normalSpeedRadioButton.UseVisualStyleBackColor = true;
			//
			// turboSpeedRadioButton
			//
			this.turboSpeedRadioButton.AutoSize = true;
			this.turboSpeedRadioButton.BackColor = System.Drawing.Color.Transparent;
			this.turboSpeedRadioButton.ForeColor = System.Drawing.Color.DarkBlue;
			this.turboSpeedRadioButton.Location = new System.Drawing.Point(13, 30);
			this.turboSpeedRadioButton.Name = "turboSpeedRadioButton";
			this.turboSpeedRadioButton.Size = new System.Drawing.Size(55, 16);
			this.turboSpeedRadioButton.TabIndex = 2;
			this.turboSpeedRadioButton.Text = "Power";
			this.turboSpeedRadioButton.UseVisualStyleBackColor = true;
			this.turboSpeedRadioButton.CheckedChanged += new System.EventHandler(this.turboSpeedRadioButton_CheckedChanged);
			//
			// protocolGroupBox
			//
			this.protocolGroupBox.Controls.Add(this.msLabel);
			this.protocolGroupBox.Controls.Add(this.pulseNumericUpDown);
			this.protocolGroupBox.Controls.Add(this.durationLabel);
			this.protocolGroupBox.Controls.Add(this.protocolComboBox);
			this.protocolGroupBox.Controls.Add(this.protocolLabel);
			this.protocolGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.protocolGroupBox.Location = new System.Drawing.Point(3, 83);
			this.protocolGroupBox.Margin = new System.Windows.Forms.Padding(3, 13, 3, 3);
			this.protocolGroupBox.Name = "protocolGroupBox";
			this.protocolGroupBox.Size = new System.Drawing.Size(613, 54);
			this.protocolGroupBox.TabIndex = 5;
			this.protocolGroupBox.TabStop = false;
			this.protocolGroupBox.Text = "Inspection Selection Protocol";
			//
			// msLabel
			//
			this.msLabel.AutoSize = true;
			this.msLabel.ForeColor = System.Drawing.Color.DarkBlue;
			this.msLabel.Location = new System.Drawing.Point(585, 25);
			this.msLabel.Name = "msLabel";
			this.msLabel.Size = new System.Drawing.Size(22, 12);
			this.msLabel.TabIndex = 17;
			this.msLabel.Text = "ms";
			//
			// pulseNumericUpDown
			//
			this.pulseNumericUpDown.Location = new System.Drawing.Point(524, 20);
			this.pulseNumericUpDown.Minimum = new decimal(pulseMinimumBits);
			this.pulseNumericUpDown.Name = "pulseNumericUpDown";
			this.pulseNumericUpDown.Size = new System.Drawing.Size(57, 19);
			this.pulseNumericUpDown.TabIndex = 16;
			this.pulseNumericUpDown.Value = new decimal(new int[] {
			25,
			0,
			0,
			0});
			this.pulseNumericUpDown.ValueChanged += new System.EventHandler(this.pulseNumericUpDown_ValueChanged);
			//
			// durationLabel
			//
			this.durationLabel.ForeColor = System.Drawing.Color.DarkBlue;
			this.durationLabel.Location = new System.Drawing.Point(385, 25);
			this.durationLabel.Name = "durationLabel";
			this.durationLabel.Size = new System.Drawing.Size(135, 12);
			this.durationLabel.TabIndex = 15;
			this.durationLabel.Text = "Pulse duration";
			//
			// protocolComboBox
			//
			this.protocolComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.protocolComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.protocolComboBox.ForeColor = System.Drawing.Color.DarkBlue;
			this.protocolComboBox.FormattingEnabled = true;
			this.protocolComboBox.Items.AddRange(new object[] {
			"Old Protocol",
			"New Protocol",
			"New Protocol + Teach In",
			"Teach In"});
			this.protocolComboBox.Location = new System.Drawing.Point(102, 20);
			this.protocolComboBox.Name = "protocolComboBox";
			this.protocolComboBox.Size = new System.Drawing.Size(280, 20);
			this.protocolComboBox.TabIndex = 14;
			//
			// protocolLabel
			//
			this.protocolLabel.ForeColor = System.Drawing.Color.DarkBlue;
			this.protocolLabel.Location = new System.Drawing.Point(11, 25);
			this.protocolLabel.Name = "protocolLabel";
			this.protocolLabel.Size = new System.Drawing.Size(105, 21);
			this.protocolLabel.TabIndex = 13;
			this.protocolLabel.Text = "Protocol type";
			//
			// teachButtonGroupBox
			//
			this.teachButtonGroupBox.Controls.Add(this.teachImg);
			this.teachButtonGroupBox.Controls.Add(this.teachWarning);
			this.teachButtonGroupBox.Controls.Add(this.enableTeachRadioButton);
			this.teachButtonGroupBox.Controls.Add(this.disableTeachRadioButton);
			this.teachButtonGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.teachButtonGroupBox.Location = new System.Drawing.Point(0, 145);
			this.teachButtonGroupBox.Margin = new System.Windows.Forms.Padding(0, 5, 0, 10);
			this.teachButtonGroupBox.Name = "teachButtonGroupBox";
			this.teachButtonGroupBox.Size = new System.Drawing.Size(619, 55);
			this.teachButtonGroupBox.TabIndex = 7;
			this.teachButtonGroupBox.TabStop = false;
			this.teachButtonGroupBox.Text = "Teach Button";
			//
			// teachImg
			//
			this.teachImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.teachImg.Image = ((System.Drawing.Image)(resources.GetObject("teachImg.Image")));
			this.teachImg.Location = new System.Drawing.Point(172, 32);
			this.teachImg.Name = "teachImg";
			this.teachImg.Size = new System.Drawing.Size(15, 13);
			this.teachImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.teachImg.TabIndex = 126;
			this.teachImg.TabStop = false;
			this.teachImg.Visible = false;
			//
			// teachWarning
			//
			this.teachWarning.AutoSize = true;
			this.teachWarning.ForeColor = System.Drawing.Color.DarkBlue;
			this.teachWarning.Location = new System.Drawing.Point(193, 22);
			this.teachWarning.MaximumSize = new System.Drawing.Size(360, 0);
			this.teachWarning.MinimumSize = new System.Drawing.Size(360, 0);
			this.teachWarning.Name = "teachWarning";
			this.teachWarning.Size = new System.Drawing.Size(360, 12);
			this.teachWarning.TabIndex = 125;
			this.teachWarning.Visible = false;
			//
			// enableTeachRadioButton
			//
			this.enableTeachRadioButton.AutoSize = true;
			this.enableTeachRadioButton.BackColor = System.Drawing.Color.Transparent;
			this.enableTeachRadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.enableTeachRadioButton.ForeColor = System.Drawing.Color.DarkBlue;
			this.enableTeachRadioButton.Location = new System.Drawing.Point(13, 30);
			this.enableTeachRadioButton.Name = "enableTeachRadioButton";
			this.enableTeachRadioButton.Size = new System.Drawing.Size(63, 17);
			this.enableTeachRadioButton.TabIndex = 3;
			this.enableTeachRadioButton.TabStop = true;
			this.enableTeachRadioButton.Text = "Enabled";
			this.enableTeachRadioButton.UseVisualStyleBackColor = true;
			//
			// disableTeachRadioButton
			//
			this.disableTeachRadioButton.AutoSize = true;
			this.disableTeachRadioButton.BackColor = System.Drawing.Color.Transparent;
			this.disableTeachRadioButton.Checked = true;
			this.disableTeachRadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.disableTeachRadioButton.ForeColor = System.Drawing.Color.DarkBlue;
			this.disableTeachRadioButton.Location = new System.Drawing.Point(89, 30);
			this.disableTeachRadioButton.Name = "disableTeachRadioButton";
			this.disableTeachRadioButton.Size = new System.Drawing.Size(65, 17);
			this.disableTeachRadioButton.TabIndex = 2;
			this.disableTeachRadioButton.TabStop = true;
			this.disableTeachRadioButton.Text = "Disabled";
			this.disableTeachRadioButton.UseVisualStyleBackColor = true;
			//
			// resStringGroupBox
			//
			this.resStringGroupBox.Controls.Add(this.lenghtResStringCheckBox);
			this.resStringGroupBox.Controls.Add(this.okResStringCheckBox);
			this.resStringGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.resStringGroupBox.Location = new System.Drawing.Point(3, 213);
			this.resStringGroupBox.Name = "resStringGroupBox";
			this.resStringGroupBox.Size = new System.Drawing.Size(613, 67);
			this.resStringGroupBox.TabIndex = 8;
			this.resStringGroupBox.TabStop = false;
			this.resStringGroupBox.Text = "Result String Parameters";
			//
			// lenghtResStringCheckBox
			//
			this.lenghtResStringCheckBox.AutoSize = true;
			this.lenghtResStringCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lenghtResStringCheckBox.ForeColor = System.Drawing.Color.DarkBlue;
			this.lenghtResStringCheckBox.Location = new System.Drawing.Point(291, 33);
			this.lenghtResStringCheckBox.Name = "lenghtResStringCheckBox";
			this.lenghtResStringCheckBox.Size = new System.Drawing.Size(59, 17);
			this.lenghtResStringCheckBox.TabIndex = 1;
			this.lenghtResStringCheckBox.Text = "Length";
			this.lenghtResStringCheckBox.UseVisualStyleBackColor = true;
			//
			// okResStringCheckBox
			//
			this.okResStringCheckBox.AutoSize = true;
			this.okResStringCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.okResStringCheckBox.ForeColor = System.Drawing.Color.DarkBlue;
			this.okResStringCheckBox.Location = new System.Drawing.Point(13, 33);
			this.okResStringCheckBox.Name = "okResStringCheckBox";
			this.okResStringCheckBox.Size = new System.Drawing.Size(40, 17);
			this.okResStringCheckBox.TabIndex = 0;
			this.okResStringCheckBox.Text = "OK";
			this.okResStringCheckBox.UseVisualStyleBackColor = true;

			//
			// tabPage5
			//
			this.tabPage5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPage5.BackgroundImage")));
			this.tabPage5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabPage5.Controls.Add(this.tableLayoutPanel12);
			this.tabPage5.ForeColor = System.Drawing.Color.DarkBlue;
			this.tabPage5.Location = new System.Drawing.Point(4, 21);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage5.Size = new System.Drawing.Size(655, 379);
			this.tabPage5.TabIndex = 6;
			this.tabPage5.Text = "Serial Comunication Configuration";
			this.tabPage5.UseVisualStyleBackColor = true;
			//
			// tableLayoutPanel12
			//
			this.tableLayoutPanel12.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel12.ColumnCount = 1;
			this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel12.Controls.Add(this.tableLayoutPanel14, 0, 2);
			this.tableLayoutPanel12.Controls.Add(this.serialConfigurationProgressBar, 0, 1);
			this.tableLayoutPanel12.Controls.Add(this.tableLayoutPanel13, 0, 0);
			this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel12.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel12.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel12.Name = "tableLayoutPanel12";
			this.tableLayoutPanel12.RowCount = 3;
			this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel12.Size = new System.Drawing.Size(649, 373);
			this.tableLayoutPanel12.TabIndex = 2;
			//
			// tableLayoutPanel14
			//
			this.tableLayoutPanel14.ColumnCount = 2;
			this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel14.Controls.Add(this.cancelButton5, 1, 0);
			this.tableLayoutPanel14.Controls.Add(this.serialConfigurationButton, 0, 0);
			this.tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel14.Location = new System.Drawing.Point(0, 348);
			this.tableLayoutPanel14.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel14.Name = "tableLayoutPanel14";
			this.tableLayoutPanel14.RowCount = 1;
			this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel14.Size = new System.Drawing.Size(649, 25);
			this.tableLayoutPanel14.TabIndex = 3;
			//
			// cancelButton5
			//
			this.cancelButton5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cancelButton5.ForeColor = System.Drawing.Color.DarkBlue;
			this.cancelButton5.Location = new System.Drawing.Point(325, 1);
			this.cancelButton5.Margin = new System.Windows.Forms.Padding(1);
			this.cancelButton5.Name = "cancelButton5";
			this.cancelButton5.Size = new System.Drawing.Size(323, 23);
			this.cancelButton5.TabIndex = 131;
			this.cancelButton5.Text = "Cancel";
			this.cancelButton5.UseVisualStyleBackColor = true;
			this.cancelButton5.Click += new System.EventHandler(this.cancelButton_Click);
			//
			// serialConfigurationButton
			//
			this.serialConfigurationButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.serialConfigurationButton.ForeColor = System.Drawing.Color.DarkBlue;
			this.serialConfigurationButton.Location = new System.Drawing.Point(1, 1);
			this.serialConfigurationButton.Margin = new System.Windows.Forms.Padding(1);
			this.serialConfigurationButton.Name = "serialConfigurationButton";
			this.serialConfigurationButton.Size = new System.Drawing.Size(322, 23);
			this.serialConfigurationButton.TabIndex = 93;
			this.serialConfigurationButton.Text = "Apply Settings";
			this.serialConfigurationButton.UseVisualStyleBackColor = true;
			this.serialConfigurationButton.Click += new System.EventHandler(this.serialConfigurationButton_Click);
			//
			// serialConfigurationProgressBar
			//
			this.serialConfigurationProgressBar.BarColor = System.Drawing.Color.Lime;
			this.serialConfigurationProgressBar.BorderColor = System.Drawing.Color.DimGray;
			this.serialConfigurationProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.serialConfigurationProgressBar.FillStyle = ColorProgressBar.ColorProgressBar.FillStyles.Solid;
			this.serialConfigurationProgressBar.Location = new System.Drawing.Point(5, 330);
			this.serialConfigurationProgressBar.Margin = new System.Windows.Forms.Padding(5, 2, 5, 2);
			this.serialConfigurationProgressBar.Maximum = 100;
			this.serialConfigurationProgressBar.Minimum = 0;
			this.serialConfigurationProgressBar.Name = "serialConfigurationProgressBar";
			this.serialConfigurationProgressBar.Size = new System.Drawing.Size(639, 16);
			this.serialConfigurationProgressBar.Step = 10;
			this.serialConfigurationProgressBar.TabIndex = 128;
			this.serialConfigurationProgressBar.Value = 0;
			//
			// tableLayoutPanel13
			//
			this.tableLayoutPanel13.ColumnCount = 2;
			this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.06542F));
			this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.93458F));
			this.tableLayoutPanel13.Controls.Add(this.stopBitComboBox, 1, 3);
			this.tableLayoutPanel13.Controls.Add(this.parityComboBox, 1, 2);
			this.tableLayoutPanel13.Controls.Add(this.dataBitComboBox, 1, 1);
			this.tableLayoutPanel13.Controls.Add(this.stopBitLabel, 0, 3);
			this.tableLayoutPanel13.Controls.Add(this.parityLabel, 0, 2);
			this.tableLayoutPanel13.Controls.Add(this.dataBitsLabel, 0, 1);
			this.tableLayoutPanel13.Controls.Add(this.baudRateLabel, 0, 0);
			this.tableLayoutPanel13.Controls.Add(this.baudRateComboBox, 1, 0);
			this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel13.Location = new System.Drawing.Point(20, 35);
			this.tableLayoutPanel13.Margin = new System.Windows.Forms.Padding(20, 35, 20, 20);
			this.tableLayoutPanel13.Name = "tableLayoutPanel13";
			this.tableLayoutPanel13.RowCount = 4;
			this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel13.Size = new System.Drawing.Size(609, 273);
			this.tableLayoutPanel13.TabIndex = 0;
			//
			// stopBitComboBox
			//
			this.stopBitComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.stopBitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.stopBitComboBox.ForeColor = System.Drawing.Color.DarkBlue;
			this.stopBitComboBox.FormattingEnabled = true;
			this.stopBitComboBox.Items.AddRange(new object[] {
			"1",
			"2"});
			this.stopBitComboBox.Location = new System.Drawing.Point(301, 228);
			this.stopBitComboBox.Name = "stopBitComboBox";
			this.stopBitComboBox.Size = new System.Drawing.Size(178, 20);
			this.stopBitComboBox.TabIndex = 12;
			//
			// parityComboBox
			//
			this.parityComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.parityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.parityComboBox.ForeColor = System.Drawing.Color.DarkBlue;
			this.parityComboBox.FormattingEnabled = true;
			this.parityComboBox.Items.AddRange(new object[] {
			"ODD",
			"EVEN",
			"NONE"});
			this.parityComboBox.Location = new System.Drawing.Point(301, 159);
			this.parityComboBox.Name = "parityComboBox";
		}
	}
}
