using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using VisionToolLibrary5;

namespace BLayout
{
    /// <summary>
    /// The progress and message window. It grows with its message, shows a progress bar
    /// (ButtonVisible puts an OK button in its place; reported progress brings the bar back above
    /// the button) and may offer "do not show again". OK raises UserEvent (action 0) and closes the
    /// window. Closing only hides it, so the owner can show the same window again for the next
    /// operation. With AutoHide it hides itself shortly after the
    /// progress reaches 100, unless it waits for the OK button. Setters may be called from worker
    /// threads.
    /// </summary>
    public class WorkerWindowVariableDim : CultureWindow
    {
        private PictureBox pictureBox1;
        private Label messageLabel;
        private ProgressBar progressBar;
        private CheckBox doNotShowAgainCheckBox;
        private DotNetSkin.SkinControls.SkinButton closeButton;
        private Timer hideTimer;
        private bool autoHide;
        private bool buttonVisible = false;

        public WorkerWindowVariableDim(CultureInfo culture, bool autoHide, Form owner)
        {
            InitializeComponent();
            this.Owner = owner;
            this.autoHide = autoHide;
            this.Culture = culture;
        }

        private void OnWindowThread(MethodInvoker action)
        {
            if (this.InvokeRequired)
                this.Invoke(action);
            else
                action();
        }

        public bool AutoHide
        {
            get { return autoHide; }
            set { autoHide = value; }
        }

        public String Message
        {
            get { return messageLabel.Text; }
            set { OnWindowThread(delegate { messageLabel.ForeColor = Color.DarkBlue; messageLabel.Text = value; }); }
        }

        /// <summary>
        /// Shows the text as an error.
        /// </summary>
        public String ErrorMessage
        {
            set { OnWindowThread(delegate { messageLabel.ForeColor = Color.Firebrick; messageLabel.Text = value; }); }
        }

        public Image WindowImage
        {
            get { return pictureBox1.BackgroundImage; }
            set { OnWindowThread(delegate { pictureBox1.BackgroundImage = value; }); }
        }

        /// <summary>
        /// The OK button takes the place of the progress bar.
        /// </summary>
        public bool ButtonVisible
        {
            set
            {
                buttonVisible = value;
                OnWindowThread(delegate { closeButton.Visible = value; progressBar.Visible = !value; });
            }
        }

        public bool DoNotShowAgainVisible
        {
            set { OnWindowThread(delegate { doNotShowAgainCheckBox.Visible = value; }); }
        }

        public bool DoNotShowAgainChecked
        {
            get { return doNotShowAgainCheckBox.Checked; }
        }

        /// <summary>
        /// Whether the user may close the window from its title bar.
        /// </summary>
        public bool CloseButtonEnabled
        {
            set { OnWindowThread(delegate { this.ControlBox = value; }); }
        }

        /// <summary>
        /// 0 to 100; a higher value (a count of steps that outran its estimate) shows as 100.
        /// Reporting progress shows the bar again.
        /// </summary>
        public int ProgressValue
        {
            get { return progressBar.Value; }
            set
            {
                OnWindowThread(delegate
                {
                    progressBar.Value = Math.Min(value, progressBar.Maximum);
                    progressBar.Visible = true;
                    if (autoHide && value >= 100)
                        hideTimer.Start();
                    else
                        hideTimer.Stop();
                });
            }
        }

        private void hideTimer_Tick(object sender, EventArgs e)
        {
            hideTimer.Stop();
            if (!buttonVisible)
                this.Hide();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            ActivateUserEvent(new UserEventArgs(0, 0, null));
            this.Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void InitializeComponent()
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.SuspendLayout();
            this.SuspendLayout();
            table.AutoSize = true;
            table.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            table.ColumnCount = 2;
            pictureBox1 = new PictureBox();
            pictureBox1.BackgroundImage = Properties.Resources.infoIcon;
            pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            pictureBox1.Margin = new Padding(15);
            pictureBox1.Size = new Size(48, 46);
            table.Controls.Add(pictureBox1, 0, 0);
            messageLabel = new Label();
            messageLabel.AutoSize = true;
            messageLabel.Margin = new Padding(10);
            messageLabel.MaximumSize = new Size(317, 0);
            messageLabel.MinimumSize = new Size(260, 46);
            table.Controls.Add(messageLabel, 1, 0);
            progressBar = AddControl(table, new ProgressBar(), "progressBar", 0, 0, 330);
            progressBar.Margin = new Padding(10);
            doNotShowAgainCheckBox = AddControl(table, new CheckBox(), "doNotShowAgainCheckBox", 0, 0, 330);
            doNotShowAgainCheckBox.Margin = new Padding(10, 0, 10, 5);
            doNotShowAgainCheckBox.Visible = false;
            closeButton = AddControl(table, new DotNetSkin.SkinControls.SkinButton(), "closeButton", 0, 0, 104);
            closeButton.Anchor = AnchorStyles.None;
            closeButton.Margin = new Padding(10);
            closeButton.Visible = false;
            closeButton.Click += new EventHandler(closeButton_Click);
            foreach (Control control in new Control[] { progressBar, doNotShowAgainCheckBox, closeButton })
                table.SetColumnSpan(control, 2);
            hideTimer = new Timer();
            hideTimer.Interval = 1500;
            hideTimer.Tick += new EventHandler(hideTimer_Tick);
            SetWindowStyle("WorkerWindow", 360, 100);
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(table);
            table.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
