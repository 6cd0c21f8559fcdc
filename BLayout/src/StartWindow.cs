using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using VisionToolLibrary5;

namespace BLayout
{
    /// <summary>
    /// The codes that ConnectWindow and StartWindow raise: source OPEN with the action FIRSTCONNECT
    /// (find sensors), CONNECT (value: the IP address) or CANCELLED (no connection, work on files).
    /// </summary>
    public enum EventCodes
    {
        FIRSTCONNECT = 0,
        CONNECT = 1,
        CANCELLED = 2,
        OPEN = 40
    }

    /// <summary>
    /// The window shown at start-up: the connection window with the sensor's address in a box the
    /// user can edit. It has no close box, so the choice is made with its buttons, and it raises
    /// nothing while it closes: Form1 closes it from inside the handler of the choice.
    /// </summary>
    public class StartWindow : ConnectWindow
    {
        private TextBox ipTextBox;
        private bool closing = false;

        public StartWindow(CultureInfo culture, Form owner)
            : base(culture, owner)
        {
            ipTextBox = new TextBox();
            ipTextBox.Name = "ipTextBox";
            ipTextBox.Location = new Point(96, 67);
            ipTextBox.Size = new Size(120, 20);
            ipTextBox.ForeColor = Color.DarkBlue;
            ipTextBox.TextChanged += new EventHandler(ipTextBox_TextChanged);
            this.Controls.Add(ipTextBox);
            this.ControlBox = false;
        }

        /// <summary>
        /// The address shown in the box; OK with "Connect to" sends the box's text.
        /// </summary>
        public new String IPText
        {
            get { return base.IPText; }
            set { ipTextBox.Text = value; }
        }

        private void ipTextBox_TextChanged(object sender, EventArgs e)
        {
            base.IPText = ipTextBox.Text;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            closing = true;
            base.OnClosing(e);
        }

        public override void ActivateUserEvent(UserEventArgs eventArgs)
        {
            if (!closing)
                base.ActivateUserEvent(eventArgs);
        }
    }
}
