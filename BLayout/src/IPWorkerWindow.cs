/*
 * Builds a dialog that picks a new IP address and mask for a sensor. Its labels show the sensor's
 * name, this PC's address and a suggested address. The address and mask are typed into two rows of
 * four number boxes. On OK, the typed address is turned into a 32-bit number and checked against
 * the typed mask, and the result picks which user event is raised. The window closes itself only
 * on Cancel; the owner pushes progress in through UpdateProgress while the change runs.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using VisionToolLibrary5;

namespace BLayout
{
    /// <summary>
    /// Changes the IP address and mask of a sensor found by discovery. It shows the sensor's name,
    /// this PC's address and a suggested one; OK raises UserEvents.OK with the address typed, or
    /// UserEvents.ROTATE (value: the address) when that address is not allowed. Cancel raises
    /// UserEvents.CLOSE. UpdateProgress shows how far the change has gone.
    /// </summary>
    public class IPWorkerWindow : CultureWindow
    {
        private Label sensorNameValue;
        private Label currentIPValue;
        private Label currentMaskValue;
        private Label suggestedIPValue;
        private Label suggestedMaskValue;
        /// <summary>
        /// Filled by AddBoxes during InitializeComponent, so IP and Mask can only be read after the
        /// constructor has run.
        /// </summary>
        private NumericUpDown[] ipBoxes = new NumericUpDown[4];
        private NumericUpDown[] maskBoxes = new NumericUpDown[4];
        private ProgressBar progressBar;

        public IPWorkerWindow(CultureInfo culture, Form owner)
        {
            InitializeComponent();
            this.Owner = owner;
            this.Culture = culture;
        }

        public String SensorName
        {
            get { return sensorNameValue.Text; }
            set { sensorNameValue.Text = value; }
        }

        /// <summary>
        /// This PC's address and mask.
        /// </summary>
        public String CURRENT_IP
        {
            get { return currentIPValue.Text; }
            set { currentIPValue.Text = value; }
        }

        public String CURRENT_MASK
        {
            get { return currentMaskValue.Text; }
            set { currentMaskValue.Text = value; }
        }

        public String SUGGESTED_IP
        {
            get { return suggestedIPValue.Text; }
            set { suggestedIPValue.Text = value; }
        }

        public String SUGGESTED_MASK
        {
            get { return suggestedMaskValue.Text; }
            set { suggestedMaskValue.Text = value; }
        }

        /// <summary>
        /// The address in the boxes. Setting a value that has not four parts leaves them as they are.
        /// </summary>
        public String IP
        {
            get { return ReadAddress(ipBoxes); }
            set { WriteAddress(ipBoxes, value); }
        }

        public String Mask
        {
            get { return ReadAddress(maskBoxes); }
            set { WriteAddress(maskBoxes, value); }
        }

        public void UpdateProgress(int value)
        {
            // ProgressBar keeps its default range here, so a value outside it throws
            // ArgumentOutOfRangeException.
            progressBar.Value = value;
        }

        private static String ReadAddress(NumericUpDown[] boxes)
        {
            return boxes[0].Value + "." + boxes[1].Value + "." + boxes[2].Value + "." + boxes[3].Value;
        }

        private static void WriteAddress(NumericUpDown[] boxes, String address)
        {
            // A null address throws here. A part that is not a number, or one above 255, throws
            // when it is converted or assigned.
            String[] parts = address.Split('.');
            if (parts.Length == 4)
            {
                for (int i = 0; i < 4; i++)
                    boxes[i].Value = Convert.ToDecimal(parts[i]);
            }
        }

        private static uint ToNumber(String address)
        {
            uint number = 0;
            foreach (String part in address.Split('.'))
                number = (number << 8) | uint.Parse(part);
            return number;
        }

        /// <summary>
        /// This PC's own address is refused, and so are the subnet's network and broadcast
        /// addresses (host part all zeros or all ones).
        /// </summary>
        private bool IsAllowed(String ip, String mask)
        {
            uint hostMask = ~ToNumber(mask);
            uint host = ToNumber(ip) & hostMask;
            return ip != CURRENT_IP && host != 0 && host != hostMask;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            String ip = IP;
            if (IsAllowed(ip, Mask))
                ActivateUserEvent(new UserEventArgs(0, (int)UserEvents.OK, null));
            else
                ActivateUserEvent(new UserEventArgs(0, (int)UserEvents.ROTATE, ip));
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The event is raised before Close so the listener still sees a live window.
            ActivateUserEvent(new UserEventArgs(0, (int)UserEvents.CLOSE, null));
            this.Close();
        }

        private void AddRow(string caption, int y, ref Label ipValue, ref Label maskValue)
        {
            AddControl(this, new Label(), caption, 12, y, 120);
            ipValue = AddControl(this, new Label(), caption + "IP", 140, y, 104);
            maskValue = AddControl(this, new Label(), caption + "Mask", 250, y, 104);
        }

        private void AddBoxes(string caption, int y, NumericUpDown[] boxes)
        {
            // The caption sits 2 px lower than the boxes so its text lines up with theirs.
            AddControl(this, new Label(), caption, 12, y + 2, 120);
            for (int i = 0; i < 4; i++)
            {
                // The boxes are 50 px wide and placed 54 px apart. Their names are the caption
                // followed by the index, from "ipLabel0" to "ipLabel3".
                boxes[i] = AddControl(this, new NumericUpDown(), caption + i, 140 + i * 54, y, 50);
                boxes[i].Maximum = 255;
                boxes[i].TextAlign = HorizontalAlignment.Right;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            AddControl(this, new Label(), "sensorNameLabel", 12, 12, 120);
            sensorNameValue = AddControl(this, new Label(), "sensorNameValue", 140, 12, 210);
            AddRow("currentLabel", 36, ref currentIPValue, ref currentMaskValue);
            AddRow("suggestedLabel", 58, ref suggestedIPValue, ref suggestedMaskValue);
            AddBoxes("ipLabel", 86, ipBoxes);
            AddBoxes("maskLabel", 114, maskBoxes);
            progressBar = AddControl(this, new ProgressBar(), "progressBar", 12, 146, 334);
            progressBar.Height = 16;
            AddControl(this, new DotNetSkin.SkinControls.SkinButton(), "okButton", 12, 172, 104).Click += new EventHandler(okButton_Click);
            AddControl(this, new DotNetSkin.SkinControls.SkinButton(), "cancelButton", 242, 172, 104).Click += new EventHandler(cancelButton_Click);
            SetWindowStyle("IPWorkerWindow", 358, 204);
            this.ControlBox = false;
            this.ResumeLayout(false);
        }
    }
}
