/*
 * Lets the user pick one of two connection modes and reports the choice to its subscribers through
 * UserEvent rather than a dialog result. OK raises FIRSTCONNECT for the first radio button, or
 * CONNECT with the current IPText for the second; Cancel and closing the form both raise
 * CANCELLED. Labels come from the BLayout.Labels.ConnectWindow.culture resources for the culture
 * set in the constructor or through Culture, and IPText is added to the second radio button's
 * label. Both label updates move onto the UI thread with Invoke when called from another thread.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using VisionToolLibrary5;

namespace BLayout
{
    public partial class ConnectWindow : Form
    {
        /// <summary>
        /// Null until set; ResourceManager.GetString with a null culture falls back to the current
        /// UI culture.
        /// </summary>
        private CultureInfo culture; 

        /// <summary>
        /// Sent as the payload of the CONNECT event and shown after the second radio button's
        /// label.
        /// </summary>
        private String ipText = "";

        public ConnectWindow()
        {
            InitializeComponent();
            this.Visible = false;
        }
        
        public ConnectWindow(CultureInfo culture, Form owner)
        {
            InitializeComponent();

            //mette il form a finestra e gli assegna il form generale come suo padrone
            this.Owner = owner;

            // With a null culture the designer texts are kept.
            if (culture != null)
            {
                this.culture = culture;
                UpdateCulture();
            }

            this.Visible = false;
        }
        
        private void UpdateCulture()
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until the update has run on the UI thread.
                this.Invoke(new UpdateCultureCallBack(UpdateCulture));
            }
            else
            {
                ResourceManager resMan = new ResourceManager("BLayout.Labels.ConnectWindow.culture", this.GetType().Assembly);
                this.SuspendLayout();
                this.Text = resMan.GetString("title", culture);
                skinRadioButton1.Text = resMan.GetString("skinRadioButton1", culture);
                skinRadioButton2.Text = resMan.GetString("skinRadioButton2", culture);
                skinButton1.Text = resMan.GetString("skinButton1", culture);
                skinButton2.Text = resMan.GetString("skinButton2", culture);
                this.ResumeLayout();
            }
        }

        private void UpdateLabel()
        {
            if (skinRadioButton2.InvokeRequired)
            {
                this.Invoke(new UpdateLabelCallBack(UpdateLabel));
            }
            else
            {
                ResourceManager resMan = new ResourceManager("BLayout.Labels.ConnectWindow.culture", this.GetType().Assembly);
                this.SuspendLayout();
                // The label is rebuilt from the resource each time, so setting IPText again
                // replaces the address instead of appending it.
                skinRadioButton2.Text = resMan.GetString("skinRadioButton2", culture) + " " + ipText;
                this.ResumeLayout();
            }
        }
        public CultureInfo Culture
        {
            get { return this.culture; }
            set
            {
                this.culture = value;
                UpdateCulture();
            }
        }

        public String IPText
        {
            get { return ipText; }
            set 
            {
                ipText = value;
                UpdateLabel();
            }
        }

        private void skinButton1_Click(object sender, EventArgs e)
        {
            // If neither radio button is checked, OK raises no event.
            if (skinRadioButton1.Checked)
            {
                this.ActivateUserEvent(new UserEventArgs((int)EventCodes.OPEN, (int)EventCodes.FIRSTCONNECT, null));
            }
            else if (skinRadioButton2.Checked)
            {
                this.ActivateUserEvent(new UserEventArgs((int)EventCodes.OPEN, (int)EventCodes.CONNECT, ipText));
            }
        }

        private void skinButton2_Click(object sender, EventArgs e)
        {
            this.ActivateUserEvent(new UserEventArgs((int)EventCodes.OPEN, (int)EventCodes.CANCELLED, null));
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Raised on every close of the form, whatever was pressed before, so subscribers can
            // get CANCELLED after a FIRSTCONNECT or CONNECT.
            this.ActivateUserEvent(new UserEventArgs((int)EventCodes.OPEN, (int)EventCodes.CANCELLED, null));
            base.OnClosing(e);
        }

        #region UserEvent
        public event UserEventHandler UserEvent;
        public delegate void UserEventHandler(object sender, UserEventArgs se);
        public virtual void ActivateUserEvent(UserEventArgs eventArgs)
        {
            // With no subscribers the event is dropped.
            if (UserEvent != null)
            {
                UserEvent(this, eventArgs);
            }
        }
        #endregion

        /// <summary>
        /// Used by UpdateCulture and UpdateLabel to call themselves again through Invoke.
        /// </summary>
        delegate void UpdateCultureCallBack();
        delegate void UpdateLabelCallBack();

        private void ConnectWindow_Load(object sender, EventArgs e)
        {

        }
    }
}
