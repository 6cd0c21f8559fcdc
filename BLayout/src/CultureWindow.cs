using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using VisionToolLibrary5;

namespace BLayout
{
    /// <summary>
    /// Base of the windows built in code. Their texts come from the string table
    /// "BLayout.Labels.&lt;Name&gt;.culture": the key "title" gives the caption, and each control
    /// whose Name is a key gets that text (controls without a key keep theirs). They report the
    /// user's choices through UserEvent.
    /// </summary>
    public class CultureWindow : Form
    {
        private CultureInfo culture;
        private ResourceManager resMan;

        public delegate void UserEventHandler(object sender, UserEventArgs se);
        public event UserEventHandler UserEvent;

        /// <summary>
        /// Setting it reads the texts again; null reads those of the current UI culture.
        /// </summary>
        public CultureInfo Culture
        {
            get { return culture; }
            set
            {
                culture = value;
                resMan = new ResourceManager("BLayout.Labels." + Name + ".culture", typeof(CultureWindow).Assembly);
                SuspendLayout();
                Text = resMan.GetString("title", culture);
                SetTexts(Controls);
                ResumeLayout();
            }
        }

        protected string GetText(string key)
        {
            return resMan.GetString(key, culture);
        }

        private void SetTexts(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                string text = resMan.GetString(control.Name, culture);
                if (text != null)
                    control.Text = text;
                SetTexts(control.Controls);
            }
        }

        public virtual void ActivateUserEvent(UserEventArgs eventArgs)
        {
            if (UserEvent != null)
                UserEvent(this, eventArgs);
        }

        protected static T AddControl<T>(Control parent, T control, string name, int x, int y, int width) where T : Control
        {
            control.Name = name;
            control.Location = new Point(x, y);
            control.Width = width;
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// The look these windows share: white, Verdana, dark blue, a centred tool window without
        /// icon or taskbar entry.
        /// </summary>
        protected void SetWindowStyle(string name, int width, int height)
        {
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(width, height);
            Font = new Font("Verdana", 8.25F);
            ForeColor = Color.DarkBlue;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = name;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
