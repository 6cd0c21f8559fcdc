/*
 * Builds a settings dialog for a VSM sensor. The constructor reads the sensor's name, address,
 * mask, DHCP state and MAC address through the handler, shows them, and keeps a copy. Apply
 * compares the edited fields with that copy and calls the handler's setters only for what changed.
 * After a full success it takes the new values as the copy. The DHCP check box enables or disables
 * the address fields.
 */
using System;
using System.Globalization;
using System.Net;
using System.Windows.Forms;

namespace BLayout
{
    /// <summary>
    /// The settings of a VSM sensor, read and set through the connection the owner hands in: its
    /// name, DHCP, IP address and mask, with its MAC address and versions shown. Apply sends what
    /// was changed; in debug mode the core versions are shown too.
    /// </summary>
    public class VSMSettingsWindow : CultureWindow
    {
        private SVSConnectionHandler handler;
        /// <summary>
        /// The last values read from the sensor or written to it in full. Apply compares the fields
        /// against these.
        /// </summary>
        private String readName;
        private String readIP;
        private String readMask;
        private bool readDhcp;
        private TextBox nameTextBox;
        private CheckBox dhcpCheckBox;
        private TextBox ipTextBox;
        private TextBox maskTextBox;
        private Label macValue;
        private Label fwValue;
        private Label hwValue;
        private Label coreValue;
        private Label statusLabel;

        public VSMSettingsWindow(CultureInfo culture, Form owner, SVSConnectionHandler handler, String initialDir, int modelType, int hwVersion, String fwVersion, int debugMode)
        {
            InitializeComponent();
            this.Owner = owner;
            this.Culture = culture;
            this.handler = handler;
            fwValue.Text = fwVersion;
            hwValue.Text = hwVersion + " / " + modelType;
            // Relies on AddRow naming the caption label "coreLabel" and adding it straight to the
            // form.
            this.Controls["coreLabel"].Visible = coreValue.Visible = (debugMode == 1);
            if (debugMode == 1)
                coreValue.Text = handler.GetBSVersion() + " / " + handler.GetCoreAFwVersion() + " / " + handler.GetCoreBFwVersion();
            ReadSettings();
        }

        private void ReadSettings()
        {
            String value;
            // A failed read leaves the field empty instead of stopping the window.
            readName = handler.GetVSMName(out value) ? value : "";
            readIP = handler.GetVSMIP(out value) ? value : "";
            readMask = handler.GetNETMASK(out value) ? value : "";
            // DHCP counts as on only when the read succeeds and the value is "on" in any letter
            // case.
            readDhcp = handler.GetDHCPStatus(out value) && value.ToUpper() == "ON";
            nameTextBox.Text = readName;
            ipTextBox.Text = readIP;
            maskTextBox.Text = readMask;
            // Setting this fires dhcpCheckBox_CheckedChanged, which is already hooked up, so the
            // address boxes are disabled when DHCP is on.
            dhcpCheckBox.Checked = readDhcp;
            macValue.Text = handler.GetMacAddress();
        }

        /// <summary>
        /// Sends the name, the DHCP mode and, with DHCP off, the address and mask, each only when
        /// it differs from the sensor's.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            IPAddress parsed;
            bool dhcp = dhcpCheckBox.Checked;
            bool newAddress = !dhcp && (ipTextBox.Text != readIP || maskTextBox.Text != readMask);
            // Both texts must parse before anything is sent. An invalid address therefore leaves
            // the name and DHCP mode unchanged as well.
            if (newAddress && !(IPAddress.TryParse(ipTextBox.Text, out parsed) && IPAddress.TryParse(maskTextBox.Text, out parsed)))
            {
                statusLabel.Text = GetText("invalidAddress");
                return;
            }
            bool done = true;
            if (nameTextBox.Text != readName)
                done &= handler.SetVSMName(nameTextBox.Text);
            if (dhcp != readDhcp)
                done &= handler.SetDHCPStatus(dhcp ? "ON" : "OFF", null);
            if (newAddress)
                done &= handler.SetIPAddress(ipTextBox.Text, maskTextBox.Text, null);
            statusLabel.Text = GetText(done ? "settingsApplied" : "settingsFailed");
            // After a partial failure the copy is kept as it was, so the next Apply sends every
            // changed value again.
            if (done)
            {
                readName = nameTextBox.Text;
                readDhcp = dhcp;
                // With DHCP on, the address text is stored here even though it was not sent.
                readIP = ipTextBox.Text;
                readMask = maskTextBox.Text;
            }
        }

        private void dhcpCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ipTextBox.Enabled = maskTextBox.Enabled = !dhcpCheckBox.Checked;
        }

        private Label AddRow(string caption, int y)
        {
            AddControl(this, new Label(), caption, 12, y + 2, 116);
            return AddControl(this, new Label(), caption + "Value", 134, y + 2, 216);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            AddControl(this, new Label(), "nameLabel", 12, 14, 116);
            nameTextBox = AddControl(this, new TextBox(), "nameTextBox", 134, 12, 216);
            dhcpCheckBox = AddControl(this, new CheckBox(), "dhcpCheckBox", 134, 38, 216);
            dhcpCheckBox.CheckedChanged += new EventHandler(dhcpCheckBox_CheckedChanged);
            AddControl(this, new Label(), "ipLabel", 12, 66, 116);
            ipTextBox = AddControl(this, new TextBox(), "ipTextBox", 134, 64, 216);
            AddControl(this, new Label(), "maskLabel", 12, 92, 116);
            maskTextBox = AddControl(this, new TextBox(), "maskTextBox", 134, 90, 216);
            macValue = AddRow("macLabel", 118);
            fwValue = AddRow("fwLabel", 142);
            hwValue = AddRow("hwLabel", 166);
            coreValue = AddRow("coreLabel", 190);
            statusLabel = AddControl(this, new Label(), "statusLabel", 12, 218, 338);
            statusLabel.Height = 30;
            AddControl(this, new DotNetSkin.SkinControls.SkinButton(), "applyButton", 12, 254, 104).Click += new EventHandler(applyButton_Click);
            AddControl(this, new DotNetSkin.SkinControls.SkinButton(), "closeButton", 246, 254, 104).Click += delegate { this.Close(); };
            SetWindowStyle("VSMSettingsWindow", 362, 286);
            this.ResumeLayout(false);
        }
    }
}
