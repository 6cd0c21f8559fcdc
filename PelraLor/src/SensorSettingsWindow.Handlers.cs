/*
 * Turns the sensor settings window's controls into requests: each action button checks its input
 * and raises one UserEvent for the owner to carry out. The owner fills the window through the
 * public properties and the Set and Update methods, and most of those re-run themselves on the UI
 * thread with Invoke, so worker threads may call them. Shared fields tie the parts together. _work
 * holds the job the window was opened for and is cleared once any job is requested; _canClose
 * keeps the window open while a job runs; _userInput mutes grid selection events while SetRows
 * rebuilds the grid. UpdateCulture swaps in translated texts and keeps the current text wherever a
 * resource key is missing.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VisionToolLibrary5;
using VisionToolLibrary5.Utils;

namespace PelraLor
{
	/// <summary>Teach button codes as the sensor stores them (SETTEACHBTN; 0 is the factory value).</summary>
	public enum TeachBtnCodes { DISABLE = 0, ENABLE = 1 }

	/// <summary>Image choice of the memory tab: images can be loaded with the selected slot or not.</summary>
	public enum ImgCodes { NONE = 0, IMG = 1 }

	/// <summary>Boot loader types as GetBootLoaderType reports them (1.2SINGLEFREQ, 1.2DUALFREQ, UNKNOWN).</summary>
	public enum BootLoaderType { SingleFreq = 0, Neiry = 1, Unknown = 2 }

	/// <summary>Form1's _activePanel value of the image panel, where the tools' control panels are shown.</summary>
	public enum SplitterPanel { ControlTool = 0 }

	/// <summary>
	/// The window's event handlers and the members its owner calls. Every action raises
	/// UserEvent with _action = (int)WorkRequested and _value = what the user entered:
	/// CHANGE_IP object[] {IP, mask, name, DHCP status}; CHANGE_INSPECTION, DELETE_SELECTED_SLOT int slot;
	/// DELETE_ALL_SLOT null; SAVE_INSPECTION object[] {slot, inspection name}; OPEN_INSPECTION
	/// object[] {slot, images to load}; UPDATE_FIRMWARE, UPDATE_RESCUE_FIRMWARE, UPDATE_BOOT_FIRMWARE the
	/// file; SELECTION_PROTOCOL, SPEED, SPEED_AND_PROTOCOL object[] {Protocol, pulse, turbo status};
	/// TEACHBTN int TeachBtnCodes; SERIAL_CONFIGURATION, COMMUNICATION_CONFIGURATION object[]
	/// {SerialParam, trigger, header, terminator string}. Closing the window before the job it was
	/// opened for (WORK) was asked raises NONE with that WORK as value.
	/// </summary>
	public partial class SensorSettingsWindow : Form
	{
		/// <summary>Names of the control characters 0-31, as the ASCII table shows them.</summary>
		private static readonly string[] controlNames = { "NUL", "SOH", "STX", "ETX", "EOT", "ENQ", "ACK", "BEL", "BS", "HT", "LF", "VT", "FF", "CR", "SO", "SI",
			"DLE", "DC1", "DC2", "DC3", "DC4", "NAK", "SYN", "ETB", "CAN", "EM", "SUB", "ESC", "FS", "GS", "RS", "US" };
		/// <summary>
		/// GetWork picks a name by position using the WorkRequested value, so entry i must name
		/// value i; the 16 entries cover 0 to 15.
		/// </summary>
		private static readonly string[] workNames = { "CHANGE_IP", "CHANGE_INSPECTION", "DELETE_SELECTED_SLOT", "DELETE_ALL_SLOT", "SAVE_INSPECTION",
			"UPDATE_FIRMWARE", "OPEN_INSPECTION", "SELECTION_PROTOCOL", "SPEED", "SPEED_AND_PROTOCOL", "UPDATE_RESCUE_FIRMWARE",
			"SERIAL_CONFIGURATION", "COMMUNICATION_CONFIGURATION", "UPDATE_BOOT_FIRMWARE", "TEACHBTN", "OpenFromPC" };
		/// <summary>
		/// These are the default warning and hint texts. UpdateCulture replaces each one only when
		/// the resources hold its key, so otherwise these stay in use.
		/// </summary>
		private string serverNotFound = "Server not found!";
		private string serverRescue = "Server not found! The rescue address is in use.";
		/// <summary>
		/// {0} receives the version that SelectFirmware finds in the file name, or an empty string
		/// when it finds none.
		/// </summary>
		private string fwSelected = "Firmware {0} selected. Press Accept, then Update Firmware.";
		/// <summary>
		/// This is the string box that InsertControlChar writes into. It is set when one of the
		/// three string radio buttons is checked and is null until then.
		/// </summary>
		private TextBox asciiTarget;

		/// <summary>
		/// The explicit accessors keep handlers in the userEventHandler field, which
		/// ActivateUserEvent invokes.
		/// </summary>
		public event UserEventHandler UserEvent
		{
			add { this.userEventHandler += value; }
			remove { this.userEventHandler -= value; }
		}

		private void ActivateUserEvent(WorkRequested work, object value)
		{
			// Asking for any real job counts as using the window, so the pending WORK is cleared
			// before the handlers run; a WORK that the owner sets from its handler therefore
			// survives. NONE is sent only on closing, and for NONE the caller clears _work itself.
			if (work != WorkRequested.NONE)
				this._work = WorkRequested.NONE;
			// With no subscriber the request is dropped without notice.
			if (this.userEventHandler != null)
				this.userEventHandler(this, new UserEventArgs(0, (int)work, value));
		}

		public static string GetWork(WorkRequested work)
		{
			int i = (int)work;
			// A negative value, or one of 16 or more, gives "NONE".
			return (i >= 0 && i < workNames.Length) ? workNames[i] : "NONE";
		}

		#region Members the owner sets and reads

		public WorkRequested WORK
		{
			// FormClosing reports this job back to the owner when the window closes before any job
			// was requested.
			get { return _work; }
			set { _work = value; }
		}

		public string SVSName
		{
			get { return SYMENIAName; }
			set { SYMENIAName = value; }
		}

		public string InspectionName
		{
			get { return inspectionName; }
			// Null is stored as an empty string so that readers never see null, and the text box
			// is refreshed at once.
			set { inspectionName = value ?? ""; inspNameTextBox.Text = inspectionName; }
		}

		public bool ASCII_Only
		{
			// inspNameTextBox_KeyPress reads this flag: when it is true, inspection names reject
			// characters with code 128 and above.
			get { return _ASCIIonly; }
			set { _ASCIIonly = value; }
		}

		/// <summary>
		/// SelectFirmware sets these paths. The rescue and boot paths are empty strings when no
		/// matching file was found beside the main file.
		/// </summary>
		public string FirmwareFile { get { return firmwareFile; } }

		public string RescueFirmwareFile { get { return rescueFirmwareFile; } }

		public string BootFirmwareFile { get { return bootFirmwareFile; } }

		public bool UpdateRescueVisible { set { updateRescueButton.Visible = value; } }

		public bool BootloaderUpdateVisible { set { updateBootFirmware.Visible = value; } }

		public bool TURBO_ENABLED
		{
			set
			{
				// Both speed choices follow one switch. While they are disabled, the warning shows
				// speedError and stays visible; once enabled, it returns to speedLabel and stays
				// hidden until turboSpeedRadioButton_CheckedChanged sees a change.
				normalSpeedRadioButton.Enabled = value;
				turboSpeedRadioButton.Enabled = value;
				speedWarning.Text = value ? speedLabel : speedError;
				speedWarning.Visible = !value;
				pictureBox2.Visible = !value;
			}
		}

		/// <summary>0 normal, 1 turbo, 2 unknown (shown as normal).</summary>
		public int TURBO_STATUS
		{
			get { return _turboStatus; }
			set
			{
				// _turboStatus is stored before Checked is set, so the CheckedChanged handler that
				// this raises sees no change and hides the warning. Any value other than 1,
				// including 2, checks the normal choice.
				_turboStatus = value;
				turboSpeedRadioButton.Checked = value == 1;
				normalSpeedRadioButton.Checked = value != 1;
			}
		}

		public bool DIG_PROTOCOL_ENABLED { set { protocolGroupBox.Enabled = value; } }

		public bool SerialConfigurationEnabled
		{
			set
			{
				// The serial fields and the header and terminator boxes, with their radio buttons,
				// follow one switch; this setter leaves the trigger box untouched.
				tableLayoutPanel13.Enabled = value;
				serialConfigurationButton.Enabled = value;
				headerStringTextBox.Enabled = headerStringRadioButton.Enabled = value;
				terminatorStringTextBox.Enabled = terminatorStringRadioButton.Enabled = value;
				comProtocolComboBox.Enabled = value;
			}
		}

		public bool CommunicationConfigurationEnabled { set { panel4.Enabled = value; } }

		/// <summary>
		/// The boxes show control characters as &lt;NAME&gt; tokens, and these accessors convert
		/// between that text and the raw string that the serial events carry.
		/// </summary>
		public string TriggerString { get { return DecodeString(triggerStringTextBox.Text); } set { triggerStringTextBox.Text = EncodeString(value); } }

		public string HeaderString { get { return DecodeString(headerStringTextBox.Text); } set { headerStringTextBox.Text = EncodeString(value); } }

		public string TerminatorString { get { return DecodeString(terminatorStringTextBox.Text); } set { terminatorStringTextBox.Text = EncodeString(value); } }

		/// <summary>Baud rate, data bits, parity (System.IO.Ports.Parity code), stop bits and communication (1 or 2).</summary>
		public SerialParam SERIAL_PARAM
		{
			get
			{
				// Only combos with a selection overwrite paramSelected, so a field left unselected
				// keeps the value last passed to the setter. The same object is changed in place
				// and then returned.
				if (baudRateComboBox.SelectedItem != null) paramSelected.BaudRate = Convert.ToInt32(baudRateComboBox.SelectedItem);
				if (dataBitComboBox.SelectedItem != null) paramSelected.DataBits = Convert.ToInt32(dataBitComboBox.SelectedItem);
				// Parity is parsed from the item text without regard to case, so an item "EVEN"
				// gives the code of Parity.Even.
				if (parityComboBox.SelectedItem != null) paramSelected.ParityType = (int)(Parity)Enum.Parse(typeof(Parity), (string)parityComboBox.SelectedItem, true);
				if (stopBitComboBox.SelectedItem != null) paramSelected.StopBits = Convert.ToInt32(stopBitComboBox.SelectedItem);
				// Communication is counted from 1: the first item gives 1 and the second gives 2.
				if (comProtocolComboBox.SelectedIndex >= 0) paramSelected.Communication = comProtocolComboBox.SelectedIndex + 1;
				return paramSelected;
			}
			set
			{
				paramSelected = value;
				// Items are found by their text. A value with no matching item makes IndexOf
				// return -1, which clears that combo's selection.
				baudRateComboBox.SelectedIndex = baudRateComboBox.Items.IndexOf(value.BaudRate.ToString());
				dataBitComboBox.SelectedIndex = dataBitComboBox.Items.IndexOf(value.DataBits.ToString());
				// The enum name is upper-cased to match the items, so Parity.None looks for
				// "NONE".
				parityComboBox.SelectedIndex = parityComboBox.Items.IndexOf(((Parity)value.ParityType).ToString().ToUpper());
				stopBitComboBox.SelectedIndex = stopBitComboBox.Items.IndexOf(value.StopBits.ToString());
				// A Communication value outside 1 to the item count clears the selection instead
				// of throwing.
				comProtocolComboBox.SelectedIndex = (value.Communication >= 1 && value.Communication <= comProtocolComboBox.Items.Count) ? value.Communication - 1 : -1;
			}
		}

		/// <summary>Long names allow 20 characters, short ones 4.</summary>
		public void SetLongName(bool longName)
		{
			_longName = longName;
			// MaxLength limits only typed input; text set from code is not cut to this length.
			nameTextBox.MaxLength = longName ? 20 : 4;
			nameLabel3.Text = longName ? nameLong : nameShort;
		}

		public void OkResStringDisabled() { okResStringCheckBox.Enabled = false; }

		public void LenghtResStringDisabled() { lenghtResStringCheckBox.Enabled = false; }

		/// <summary>
		/// Fills the slot grid. Each row is {slot, name, status, current}; status 1 or 49 is an occupied
		/// slot, and the current row is ticked.
		/// </summary>
		public void SetRows(object[,] rows, int rowsLen)
		{
			// Called from worker threads: Invoke runs the call again on the UI thread and waits
			// for it to finish.
			if (this.InvokeRequired)
			{
				this.Invoke(new SetRowsCallBack(SetRows), new object[] { rows, rowsLen });
				return;
			}
			// Clearing and adding rows raises SelectionChanged. The flag makes the handler ignore
			// those events until the grid is complete, and the explicit call below then reads the
			// final current row once.
			_userInput = false;
			dataGridView1.Rows.Clear();
			checkedRow = -1;
			for (int i = 0; i < rowsLen; i++)
			{
				int status = Convert.ToInt32(rows[i, 2]);
				bool current = Convert.ToBoolean(rows[i, 3]);
				dataGridView1.Rows.Add(rows[i, 0], rows[i, 1], (status == 1 || status == 49) ? greenSlot : redSlot, current);
				// If several rows are marked current, the last one is kept; if none is, checkedRow
				// stays -1.
				if (current)
					checkedRow = i;
			}
			_userInput = true;
			dataGridView1_SelectionChanged(dataGridView1, EventArgs.Empty);
		}

		public void UpdateProgress(int value, ProgressType progressType)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new UpdateProgressCallBack(UpdateProgress), new object[] { value, progressType });
				return;
			}
			// The Form1 aliases in ProgressType share these values, so INSP and Download both land
			// on the memory bar. Any other value changes nothing.
			switch (progressType)
			{
				case ProgressType.NETWORK: networkProgressBar.Value = value; break;
				case ProgressType.MEMORY: memoryProgressBar.Value = value; break;
				case ProgressType.FIRMWARE: firmwareProgressBar.Value = value; break;
				case ProgressType.GENERAL: generalSettingsProgressBar.Value = value; break;
				case ProgressType.SERIAL: serialConfigurationProgressBar.Value = value; break;
				case ProgressType.COMMUNICATION: communicationProgressBar.Value = value; break;
			}
		}

		/// <summary>While a job runs the tabs are locked and the window cannot be closed.</summary>
		public void SetButtonsEnabled(bool enabled)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new SetButtonEnabledCallBack(SetButtonsEnabled), new object[] { enabled });
				return;
			}
			// SensorSettingsWindow_FormClosing reads _canClose. Disabling gradientTab1 locks the
			// tab control and every control inside it.
			_canClose = enabled;
			gradientTab1.Enabled = enabled;
		}

		public void SetUpdateFWLabel(string message)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new SetUpdateFWLabelCallBack(SetUpdateFWLabel), new object[] { message });
				return;
			}
			infoFWLabel.Text = message;
		}

		#endregion

		#region Display updates

		/// <summary>0 IP, 1 mask, 2 name, 3 MAC and 4 DHCP go to the current configuration; 5 S_IP and 6 S_MASK to the desired one.</summary>
		private void UpdateNetworkSettings(int setting)
		{
			// Each case reads a field (ip, mask, name, mac, the DHCP flags, sIp or sMask), so the
			// caller must write the field before passing its index.
			if (this.InvokeRequired)
			{
				this.Invoke(new UpdateNetworkSettingsCallBack(UpdateNetworkSettings), new object[] { setting });
				return;
			}
			switch (setting)
			{
				case 0: SetAddressBoxes(ip, textBox18, textBox17, textBox16, textBox15); break;
				case 1: SetAddressBoxes(mask, textBox14, textBox13, textBox2, textBox1); break;
				// The name goes both to the current-configuration box and to the editable name
				// box.
				case 2: textBox19.Text = name; nameTextBox.Text = name; break;
				case 3: textBox3.Text = mac; break;
				case 4:
					skinRadioButton1.Checked = dhcpOn;
					skinRadioButton2.Checked = !dhcpOn;
					// The rescue flag chooses which warning text to show. The visibility flag
					// shows or hides the text and its icon together.
					serverLabel.Text = dhcpRescueLabelText ? serverRescue : serverNotFound;
					serverLabel.Visible = dhcpErrLabelVisible;
					pictureBox1.Visible = dhcpErrLabelVisible;
					break;
				case 5: SetAddressBoxes(sIp, sIp0, sIp1, sIp2, sIp3); break;
				case 6: SetAddressBoxes(sMask, sMask0, sMask1, sMask2, sMask3); break;
			}
		}

		private static void SetAddressBoxes(string address, params Control[] boxes)
		{
			// The boxes receive the dotted parts in order, and a missing part becomes "". A
			// NumericUpDown takes only a numeric part, clamped to its Minimum and Maximum: "abc"
			// or "" leaves its value as it was, and 300 in a box with Maximum 255 shows 255. Any
			// other control takes the text as it is.
			string[] parts = (address ?? "").Split('.');
			for (int i = 0; i < boxes.Length; i++)
			{
				string part = i < parts.Length ? parts[i].Trim() : "";
				NumericUpDown box = boxes[i] as NumericUpDown;
				int number;
				if (box == null)
					boxes[i].Text = part;
				else if (int.TryParse(part, out number))
					box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, number));
			}
		}

		private void SetButtonImagesChecked(int value)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new SetButtonImagesCheckedCallBack(SetButtonImagesChecked), new object[] { value });
				return;
			}
			// When the slot holds images, both load choices are enabled (unless the window is in
			// save-only mode) and "do not load" is preselected. Without images, only "no image" is
			// checked.
			bool images = value == (int)ImgCodes.IMG;
			loadImgRadioButton.Enabled = noLoadImgRadioButton.Enabled = images && !saveOnlyEnabled;
			if (images)
				noLoadImgRadioButton.Checked = true;
			else
				noImgRadioButton.Checked = true;
			// _loadIm is read back once here so that it matches the radios whichever change events
			// fired.
			_loadIm = loadImgRadioButton.Checked;
		}

		private void UpdateCulture()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new UpdateCultureCallBack(UpdateCulture));
				return;
			}
			// With no culture set, the designer texts stay in place.
			if (culture == null)
				return;
			SensorSettingsWindow_culture.Culture = culture;
			ResourceManager rm = SensorSettingsWindow_culture.ResourceManager;
			this.SuspendLayout();
			this.Text = SensorSettingsWindow_culture.title;
			tabPage1.Text = SensorSettingsWindow_culture.tabPage1;
			tabPage2.Text = SensorSettingsWindow_culture.tabPage2;
			tabPage3.Text = SensorSettingsWindow_culture.tabPage3;
			curConfigGroupBox.Text = SensorSettingsWindow_culture.groupBox1;
			desiredConfigGroupBox.Text = SensorSettingsWindow_culture.groupBox2;
			nameLabel.Text = SensorSettingsWindow_culture.label1;
			IPLabel.Text = SensorSettingsWindow_culture.label2;
			maskLabel.Text = SensorSettingsWindow_culture.label3;
			MACLabel.Text = SensorSettingsWindow_culture.label4;
			nameLabel2.Text = SensorSettingsWindow_culture.label5;
			IPLabel2.Text = SensorSettingsWindow_culture.label6;
			maskLabel2.Text = SensorSettingsWindow_culture.label7;
			inspNameLabel.Text = SensorSettingsWindow_culture.label8;
			networkChangesButton.Text = SensorSettingsWindow_culture.skinButton1;
			foreach (Button cancel in new Button[] { cancelButton1, cancelButton2, cancelButton3, cancelButton4, cancelButton5, cancelButton6 })
				cancel.Text = SensorSettingsWindow_culture.skinButton2;
			eraseAllButton.Text = SensorSettingsWindow_culture.skinButton3;
			eraseSelectedButton.Text = SensorSettingsWindow_culture.skinButton5;
			updateFWButton.Text = SensorSettingsWindow_culture.skinButton6;
			skinRadioButton1.Text = SensorSettingsWindow_culture.skinRadioButton1;
			skinRadioButton2.Text = SensorSettingsWindow_culture.skinRadioButton2;
			SlotNumber.HeaderText = SensorSettingsWindow_culture.dataGridView1_column1;
			InspName.HeaderText = SensorSettingsWindow_culture.dataGridView1_column2;
			ImageCol.HeaderText = SensorSettingsWindow_culture.dataGridView1_column3;
			runStatus.HeaderText = SensorSettingsWindow_culture.dataGridView1_column4;
			// The tabs and controls added after the three-tab window are keyed by their own names.
			foreach (Control c in new Control[] { tabPage4, tabPage5, tabPage6, suggIPButton, saveButton, openButton, changeInspectionButton,
				loadImgRadioButton, noLoadImgRadioButton, noImgRadioButton, acceptButton, chooseFileButton, curFWLabel, desiredFWLabel,
				updateRescueButton, updateBootFirmware, speedGroupBox, normalSpeedRadioButton, turboSpeedRadioButton, protocolGroupBox,
				protocolLabel, durationLabel, msLabel, teachButtonGroupBox, teachWarning, enableTeachRadioButton, disableTeachRadioButton,
				resStringGroupBox, okResStringCheckBox, lenghtResStringCheckBox, generalSettingsButton, baudRateLabel, dataBitsLabel,
				parityLabel, stopBitLabel, serialConfigurationButton, triggerLabel, headerLabel, terminatorLabel, comProtocolLabel, communicationButton })
				c.Text = rm.GetString(c.Name, culture) ?? c.Text;
			// Strings kept in fields fall back to their current value when a key is missing. The
			// lines below show them again because the labels still hold the old language.
			nameLong = rm.GetString("nameLong", culture) ?? nameLong;
			nameShort = rm.GetString("nameShort", culture) ?? nameShort;
			speedError = rm.GetString("speedError", culture) ?? speedError;
			speedLabel = rm.GetString("speedLabel", culture) ?? speedLabel;
			serverNotFound = rm.GetString("serverLabel", culture) ?? serverNotFound;
			serverRescue = rm.GetString("serverLabel_rescue", culture) ?? serverRescue;
			fwSelected = rm.GetString("fwSelected", culture) ?? fwSelected;
			// Combo texts are taken as they come, with null for a missing key; ReplaceItems then
			// leaves a combo unchanged if any of its texts is null.
			protocolComboBoxItem1 = rm.GetString("protocolComboBoxItem1", culture);
			protocolComboBoxItem2 = rm.GetString("protocolComboBoxItem2", culture);
			protocolComboBoxItem3 = rm.GetString("protocolComboBoxItem3", culture);
			protocolComboBoxItem4 = rm.GetString("protocolComboBoxItem4", culture);
			commComboBoxItem1 = rm.GetString("commComboBoxItem1", culture);
			commComboBoxItem2 = rm.GetString("commComboBoxItem2", culture);
			ReplaceItems(protocolComboBox, protocolComboBoxItem1, protocolComboBoxItem2, protocolComboBoxItem3, protocolComboBoxItem4);
			ReplaceItems(comProtocolComboBox, commComboBoxItem1, commComboBoxItem2);
			nameLabel3.Text = _longName ? nameLong : nameShort;
			speedWarning.Text = normalSpeedRadioButton.Enabled ? speedLabel : speedError;
			serverLabel.Text = dhcpRescueLabelText ? serverRescue : serverNotFound;
			this.ResumeLayout();
		}

		/// <summary>Puts translated texts in place of a combo's items, keeping the selection.</summary>
		private static void ReplaceItems(ComboBox box, params string[] texts)
		{
			if (Array.IndexOf(texts, null) >= 0)
				return;
			// The selection is restored by position, so the same choice stays selected in the new
			// language, and -1 stays unselected.
			int selected = box.SelectedIndex;
			box.Items.Clear();
			box.Items.AddRange(texts);
			box.SelectedIndex = selected;
		}

		#endregion

		#region Network tab

		private void networkChangesButton_Click(object sender, EventArgs e)
		{
			// An empty or blank name shows the error and sends nothing.
			if (nameTextBox.Text.Trim().Length == 0)
			{
				nameErrorLabel.Visible = true;
				return;
			}
			ActivateUserEvent(WorkRequested.CHANGE_IP, new object[] { S_IP, S_MASK, SVSName, DHCP_STATUS });
		}

		private void nameTextBox_Leave(object sender, EventArgs e)
		{
			// The error shows as soon as focus leaves an empty name, before the button is pressed.
			nameErrorLabel.Visible = nameTextBox.Text.Trim().Length == 0;
		}

		/// <summary>Names are plain ASCII without '&amp;', the sensor protocol's separator.</summary>
		private void nameTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Setting Handled drops the key. The network name is always limited to ASCII, unlike
			// the inspection name, which follows _ASCIIonly.
			e.Handled = !IsAllowedNameChar(e.KeyChar, true);
		}

		private static bool IsAllowedNameChar(char c, bool asciiOnly)
		{
			// Control keys such as Backspace must pass, or the box could not be edited. For
			// example, 'é' (code 233) is rejected when asciiOnly is true and accepted otherwise,
			// while '&' is always rejected.
			if (char.IsControl(c))
				return true;
			return c != '&' && (!asciiOnly || c < 128);
		}

		/// <summary>Suggests the PC's address plus one in the last byte, with the PC's mask.</summary>
		private void suggIPButton_Click(object sender, EventArgs e)
		{
			try
			{
				// GetMyAddresses returns '&'-separated parts; part 1 is used as the address and
				// part 2 as the mask. If there are fewer parts, the index throws, the exception is
				// logged, and the desired fields stay unchanged.
				string[] addresses = LogUtilities.GetMyAddresses().Split('&');
				S_IP = LogUtilities.CalculateSuggestedIP(addresses[1]);
				S_MASK = addresses[2];
			}
			catch (Exception ex)
			{
				LogUtilities.PrintLogMessage(ex);
			}
		}

		private void skinRadioButton1_CheckedChanged(object sender, EventArgs e)
		{
			// Button 1 means DHCP on and button 2 means off. Switching raises both handlers, and
			// both pass the same state to SetDhcp.
			SetDhcp(skinRadioButton1.Checked);
		}

		private void skinRadioButton2_CheckedChanged(object sender, EventArgs e)
		{
			SetDhcp(!skinRadioButton2.Checked);
		}

		/// <summary>With DHCP on, the sensor takes its address from the server, so the desired address is locked.</summary>
		private void SetDhcp(bool on)
		{
			dhcpOn = on;
			// The suggest button is locked together with the boxes it fills.
			foreach (Control c in new Control[] { sIp0, sIp1, sIp2, sIp3, sMask0, sMask1, sMask2, sMask3, suggIPButton })
				c.Enabled = !on;
		}

		#endregion

		#region Memory tab

		/// <summary>The slot number of the selected row, or -1.</summary>
		private int SelectedSlot
		{
			// Column 0 holds the slot number as SetRows received it; it is converted to int here.
			get { return _selectedRow < 0 ? -1 : Convert.ToInt32(dataGridView1.Rows[_selectedRow].Cells[0].Value); }
		}

		private bool SelectedSlotUsed
		{
			// Comparing by reference with greenSlot works because SetRows stores that same image
			// object in column 2.
			get { return _selectedRow >= 0 && dataGridView1.Rows[_selectedRow].Cells[2].Value == greenSlot; }
		}

		private void dataGridView1_SelectionChanged(object sender, EventArgs e)
		{
			// The handler is ignored while SetRows rebuilds the grid.
			if (!_userInput)
				return;
			_selectedRow = dataGridView1.CurrentRow == null ? -1 : dataGridView1.CurrentRow.Index;
			// The ImagesToLoad setter runs again with the stored choice each time the selected row
			// changes.
			this.ImagesToLoad = _imagesToLoad;
		}

		private void changeInspectionButton_Click(object sender, EventArgs e)
		{
			// Empty slots are skipped without notice: changing to, erasing or opening one sends
			// nothing.
			if (SelectedSlotUsed)
				ActivateUserEvent(WorkRequested.CHANGE_INSPECTION, SelectedSlot);
		}

		private void eraseSelectedButton_Click(object sender, EventArgs e)
		{
			if (SelectedSlotUsed)
				ActivateUserEvent(WorkRequested.DELETE_SELECTED_SLOT, SelectedSlot);
		}

		private void eraseAllButton_Click(object sender, EventArgs e)
		{
			// Erasing all slots needs no selection and sends no payload.
			ActivateUserEvent(WorkRequested.DELETE_ALL_SLOT, null);
		}

		private void openButton_Click(object sender, EventArgs e)
		{
			if (SelectedSlotUsed)
				ActivateUserEvent(WorkRequested.OPEN_INSPECTION, new object[] { SelectedSlot, ImagesToLoad });
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			inspectionName = inspNameTextBox.Text.Trim();
			errorLabel.Visible = inspectionName.Length == 0;
			// Saving needs a name and a selected row; unlike open or erase, the slot may be empty.
			if (errorLabel.Visible || SelectedSlot < 0)
				return;
			ActivateUserEvent(WorkRequested.SAVE_INSPECTION, new object[] { SelectedSlot, inspectionName });
		}

		private void inspNameTextBox_Leave(object sender, EventArgs e)
		{
			inspectionName = inspNameTextBox.Text.Trim();
			errorLabel.Visible = inspectionName.Length == 0;
		}

		private void inspNameTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = !IsAllowedNameChar(e.KeyChar, _ASCIIonly);
		}

		private void loadImgRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Both radio handlers read the load button, so a change on either radio keeps _loadIm
			// correct.
			_loadIm = loadImgRadioButton.Checked;
		}

		private void noLoadImgRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			_loadIm = loadImgRadioButton.Checked;
		}

		#endregion

		#region Firmware tab

		/// <summary>
		/// Picks the main firmware file in FW_DIR; its version is the dotted number in its name, and
		/// rescue and boot files are the files beside it whose names hold "rescue" and "boot".
		/// </summary>
		private void chooseFileButton_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				// The dialog opens in _firmwareDir. The using block disposes the dialog on cancel
				// too.
				dialog.InitialDirectory = _firmwareDir;
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				SelectFirmware(dialog.FileName);
			}
		}

		private void SelectFirmware(string file)
		{
			firmwareFile = file;
			rescueFirmwareFile = "";
			bootFirmwareFile = "";
			// Every file in the same folder is scanned. A name holding "rescue" wins over "boot",
			// and when several files match, the last one listed is kept.
			foreach (string other in Directory.GetFiles(Path.GetDirectoryName(file)))
			{
				string otherName = Path.GetFileName(other).ToLowerInvariant();
				if (otherName.Contains("rescue"))
					rescueFirmwareFile = other;
				else if (otherName.Contains("boot"))
					bootFirmwareFile = other;
			}
			// The version needs at least three dotted numbers: "fw_1.4.2" gives "1.4.2", while
			// "fw_2.1" gives "".
			Match version = Regex.Match(Path.GetFileNameWithoutExtension(file), @"\d+(\.\d+){2,}");
			NEW_FW = version.Success ? version.Value : "";
			// Each new pick resets the accept step, so the update button stays off until
			// acceptButton1_Click. The rescue and boot buttons are enabled only when such a file
			// was found.
			_fwAcceptVisibile = true;
			_fwUpdateEnable = false;
			acceptButton.Visible = true;
			updateFWButton.Enabled = false;
			updateRescueButton.Enabled = rescueFirmwareFile.Length > 0;
			updateBootFirmware.Enabled = bootFirmwareFile.Length > 0;
			SetUpdateFWLabel(string.Format(fwSelected, NEW_FW));
		}

		private void acceptButton1_Click(object sender, EventArgs e)
		{
			// With no file chosen, accepting still hides the accept button but leaves the update
			// disabled.
			_fwUpdateEnable = firmwareFile.Length > 0;
			_fwAcceptVisibile = false;
			acceptButton.Visible = false;
			updateFWButton.Enabled = _fwUpdateEnable;
		}

		private void updateFWButton_Click(object sender, EventArgs e)
		{
			// Sends the path chosen in SelectFirmware; the rescue and boot buttons do the same
			// with their own files.
			ActivateUserEvent(WorkRequested.UPDATE_FIRMWARE, firmwareFile);
		}

		private void updateRescueButton_Click(object sender, EventArgs e)
		{
			ActivateUserEvent(WorkRequested.UPDATE_RESCUE_FIRMWARE, rescueFirmwareFile);
		}

		private void updateBootFirmware_Click(object sender, EventArgs e)
		{
			ActivateUserEvent(WorkRequested.UPDATE_BOOT_FIRMWARE, bootFirmwareFile);
		}

		#endregion

		#region General tab

		private void turboSpeedRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Events raised while the choices are disabled, for example by the TURBO_STATUS
			// setter, must leave the warning alone, since it then shows speedError.
			if (!turboSpeedRadioButton.Enabled)
				return;
			// The warning appears only while the choice differs from the sensor's status in
			// _turboStatus; choosing the original value again hides it.
			bool changed = turboSpeedRadioButton.Checked != (_turboStatus == 1);
			speedWarning.Text = speedLabel;
			speedWarning.Visible = changed;
			pictureBox2.Visible = changed;
		}

		private void pulseNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			// This marks the protocol as changed even when the protocol index stays the same, so a
			// new pulse alone is still sent.
			_ioPulseChanged = true;
		}

		/// <summary>
		/// Sends the speed and the selection protocol (with its pulse) as one job when both changed,
		/// else the one that changed; a changed teach button follows as its own event.
		/// </summary>
		private void generalSettingsButton_Click(object sender, EventArgs e)
		{
			// The two result-string choices are only stored here; no event sends them.
			_okResString = okResStringCheckBox.Checked;
			_lenghtResString = lenghtResStringCheckBox.Checked;
			// Disabled groups never count as changed. For example, with _turboStatus 0, turbo
			// checked, and protocol and pulse unchanged, only speedChanged is true: _turboStatus
			// becomes 1 and SPEED is sent with {_protocol, pulse, 1}.
			bool speedChanged = turboSpeedRadioButton.Enabled && turboSpeedRadioButton.Checked != (_turboStatus == 1);
			bool protocolChanged = protocolGroupBox.Enabled && (protocolComboBox.SelectedIndex != (int)_protocol || _ioPulseChanged);
			int teach = enableTeachRadioButton.Checked ? (int)TeachBtnCodes.ENABLE : (int)TeachBtnCodes.DISABLE;
			bool teachWasEnabled = _teachButtonStatus == (int)TeachBtnCodes.ENABLE;
			bool teachChanged = _teachButtonEnabled && enableTeachRadioButton.Checked != teachWasEnabled;
			// The stored values are updated before the event, so the next click compares against
			// what was just sent.
			if (protocolChanged)
				_protocol = (Protocol)protocolComboBox.SelectedIndex;
			if (speedChanged)
				_turboStatus = turboSpeedRadioButton.Checked ? 1 : 0;
			// Every speed or protocol job gets the same three-value payload, whichever part
			// changed.
			object[] general = new object[] { _protocol, DigitalIOPulse, turboSpeedRadioButton.Checked ? 1 : 0 };
			if (speedChanged && protocolChanged)
				ActivateUserEvent(WorkRequested.SPEED_AND_PROTOCOL, general);
			else if (speedChanged)
				ActivateUserEvent(WorkRequested.SPEED, general);
			else if (protocolChanged)
				ActivateUserEvent(WorkRequested.SELECTION_PROTOCOL, general);
			// The flag is reset even when nothing was sent, for example while the protocol group
			// is disabled.
			_ioPulseChanged = false;
			if (teachChanged)
			{
				// The teach change is raised as its own job after any speed or protocol event, so
				// one click can raise two events.
				_teachButtonStatus = teach;
				ActivateUserEvent(WorkRequested.TEACHBTN, teach);
			}
		}

		#endregion

		#region Serial and communication tabs

		private void serialConfigurationButton_Click(object sender, EventArgs e)
		{
			// Both serial buttons send the same four values; only the work code tells the owner
			// which tab asked.
			ActivateUserEvent(WorkRequested.SERIAL_CONFIGURATION, new object[] { SERIAL_PARAM, TriggerString, HeaderString, TerminatorString });
		}

		private void communicationButton_Click(object sender, EventArgs e)
		{
			ActivateUserEvent(WorkRequested.COMMUNICATION_CONFIGURATION, new object[] { SERIAL_PARAM, TriggerString, HeaderString, TerminatorString });
		}

		/// <summary>Typing in a string box makes it the box the ASCII table writes into.</summary>
		private void triggerStringTextBox_KeyDown(object sender, KeyEventArgs e) { triggerStringRadioButton.Checked = true; }

		private void headerStringTextBox_KeyDown(object sender, KeyEventArgs e) { headerStringRadioButton.Checked = true; }

		private void terminatorStringTextBox_KeyDown(object sender, KeyEventArgs e) { terminatorStringRadioButton.Checked = true; }

		/// <summary>
		/// Only the newly checked button updates the target; the unchecking event of the previous
		/// button is ignored.
		/// </summary>
		private void triggerStringRadioButton_CheckedChanged(object sender, EventArgs e) { if (triggerStringRadioButton.Checked) asciiTarget = triggerStringTextBox; }

		private void headerStringRadioButton_CheckedChanged(object sender, EventArgs e) { if (headerStringRadioButton.Checked) asciiTarget = headerStringTextBox; }

		private void terminatorStringRadioButton_CheckedChanged(object sender, EventArgs e) { if (terminatorStringRadioButton.Checked) asciiTarget = terminatorStringTextBox; }

		/// <summary>Control characters are shown in the boxes as their names in angle brackets, e.g. "&lt;CR&gt;".</summary>
		private static string EncodeString(string raw)
		{
			System.Text.StringBuilder shown = new System.Text.StringBuilder();
			// Characters 32 and above, including 127, are shown as they are. For example, "A"
			// followed by char 13 becomes "A<CR>".
			foreach (char c in raw ?? "")
				shown.Append(c < 32 ? "<" + controlNames[c] + ">" : c.ToString());
			return shown.ToString();
		}

		private static string DecodeString(string shown)
		{
			// Each token of two or three capitals or digits is looked up in controlNames: a known
			// name becomes its character, and anything else is kept as typed. For example,
			// "<CR><XY>" gives char 13 followed by "<XY>". Typed text that spells a name, such as
			// "<LF>", is converted as well.
			return Regex.Replace(shown, "<([A-Z0-9]{2,3})>", m =>
			{
				int code = Array.IndexOf(controlNames, m.Groups[1].Value);
				return code < 0 ? m.Value : ((char)code).ToString();
			});
		}

		/// <summary>Inserts the control character at the caret of the chosen string box (the trigger box by default).</summary>
		private void InsertControlChar(int code)
		{
			// Without a chosen box the trigger box is used, and a disabled box ignores the click.
			TextBox box = asciiTarget ?? triggerStringTextBox;
			if (!box.Enabled)
				return;
			int at = box.SelectionStart;
			string token = "<" + controlNames[code] + ">";
			// The token replaces any selected text. For example, "AB" with the caret at 1 and code
			// 13 becomes "A<CR>B" with the caret at 5.
			box.Text = box.Text.Remove(at, box.SelectionLength).Insert(at, token);
			box.SelectionStart = at + token.Length;
			box.Focus();
		}

		/// <summary>
		/// Each link of the ASCII table passes its own code, 0 to 31, to InsertControlChar.
		/// </summary>
		private void label_0_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(0); }
		private void label_1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(1); }
		private void label_2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(2); }
		private void label_3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(3); }
		private void label_4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(4); }
		private void label_5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(5); }
		private void label_6_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(6); }
		private void label_7_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(7); }
		private void label_8_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(8); }
		private void label_9_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(9); }
		private void label_10_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(10); }
		private void label_11_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(11); }
		private void label_12_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(12); }
		private void label_13_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(13); }
		private void label_14_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(14); }
		private void label_15_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(15); }
		private void label_16_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(16); }
		private void label_17_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(17); }
		private void label_18_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(18); }
		private void label_19_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(19); }
		private void label_20_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(20); }
		private void label_21_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(21); }
		private void label_22_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(22); }
		private void label_23_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(23); }
		private void label_24_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(24); }
		private void label_25_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(25); }
		private void label_26_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(26); }
		private void label_27_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(27); }
		private void label_28_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(28); }
		private void label_29_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(29); }
		private void label_30_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(30); }
		private void label_31_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { InsertControlChar(31); }

		#endregion

		#region Closing

		private void cancelButton_Click(object sender, EventArgs e)
		{
			// Closing still passes through FormClosing, which keeps the window open while
			// _canClose is false.
			this.Close();
		}

		/// <summary>
		/// A window closed while a job runs stays open. Closed before the job it was opened for was
		/// asked, it tells the owner so that the owner can go back.
		/// </summary>
		private void SensorSettingsWindow_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!_canClose)
			{
				e.Cancel = true;
				return;
			}
			if (_work != WorkRequested.NONE)
			{
				WorkRequested abandoned = _work;
				// _work is cleared here because ActivateUserEvent leaves it unchanged for NONE;
				// the abandoned job travels as the event's value.
				_work = WorkRequested.NONE;
				ActivateUserEvent(WorkRequested.NONE, abandoned);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components holds the designer's non-control resources; base.Dispose disposes the
			// child controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
