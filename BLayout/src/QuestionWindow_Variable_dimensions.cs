/*
 * Shows a localized, auto-sizing dialog with a message beside an image and up to three buttons,
 * and defines an event-args type that pairs an int code with an untyped payload. Callers build the
 * dialog with an optional culture and owner. A culture makes UpdateCulture load fonts and captions
 * from a resource set. Setting Message stores the text in a field, and UpdateLabel then copies it
 * into the label on the UI thread. Each button click raises UserEvent with code 13 and an option
 * number, and the button's DialogResult closes a modal dialog.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Drawing;

using VisionToolLibrary5;
namespace BLayout
{
    /// <summary>
    /// Carries one status code in type and a payload in value; listeners have to cast value
    /// according to type.
    /// </summary>
    public class SVSEventArgs : EventArgs
    {
        /// <summary>The codes SVSConnectionHandler raises, equal to the SVSEvents Form1 reads.</summary>
        public static class STATUS
        {
            /// <summary>
            /// PARSE_ERROR is a literal 5 rather than an SVSEvents member, so it stays 5 even if
            /// the enum's values change.
            /// </summary>
            public const int CONTROLO_OK = (int)SVSEvents.IMAGE, TIMEOUT = (int)SVSEvents.TIMEOUT,
                GRABBING_ERROR = (int)SVSEvents.ERROR, PARSE_ERROR = 5;
        }

        public object value;
        public int type = -1;

        public SVSEventArgs(int t, object v)
        {
            type = t;
            value = v;
        }
    }
    //...There were myriad options for implementing 'QuestionWindow':
    //...derived class of Control
    //...derived class of UserControl
    //...derived class of Form
    //...'Form' was chosen due to its 'Z-Order' capabilities.
    public class QuestionWindowVariableDim : Form
    {
        /// <summary>
        /// Holds the pending text between the Message setter and UpdateLabel, which may run later
        /// through Invoke on the UI thread.
        /// </summary>
        private string message = "";

        /// <summary>
        /// Stays null when the parameterless constructor is used, and then Culture returns null and
        /// the designer captions remain.
        /// </summary>
        private System.Globalization.CultureInfo culture;
        //...Strings for displaying/updating to proper language.
        protected string ipAddress = "Ip Address: ";
        /// <summary>
        /// These English defaults remain until UpdateCulture overwrites each one; GetString returns
        /// null for a key missing from the resource set and its fallbacks, so a missing key leaves
        /// a null caption.
        /// </summary>
        protected string subnetMask = "Subnet Mask: ";
        protected string dhcp = "DHCP: ";
        protected string name = "Sensor Name: ";
        protected string inspSwitching = "Inspection Switching Protocolo: ";
        protected string pulseDuration = "Pulse Duration: ";
        protected string clockMode = "Clock Mode: ";
        protected string teachButton = "Teach Button: ";
        protected string ok = "OK: ";
        protected string lenght = "Length: ";
        protected string triggerString = "Trigger string: ";
        protected string serialMode = "Serial Communication Mode: ";
        protected string headerString = "Header string: ";
        protected string terminatorString = "Terminator string: ";
        protected string baudRate = "Baud Rate";
        protected string dataBits = "Data Bits";
        protected string parityType = "Parity Yype";
        protected string stopBits = "Stop Bits";

        /// <summary>
        /// InitializeComponent never assigns this, so Dispose skips it and relies on the base class
        /// to dispose the child controls.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private DotNetSkin.SkinControls.SkinButton skinButton1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DotNetSkin.SkinControls.SkinButton skinButton2;
        private DotNetSkin.SkinControls.SkinButton skinButton3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;

        public delegate void UserEventHandler(object sender, UserEventArgs se);
        /// <summary>
        /// Raised synchronously from the click handlers, so listeners run on the UI thread before
        /// the click returns.
        /// </summary>
        public event UserEventHandler UserEvent;

        /// <summary>
        /// Both delegates match the parameterless signature of the methods they re-enter through
        /// Invoke.
        /// </summary>
        private delegate void UpdateCultureCallBack();
        private delegate void UpdateLabelCallBack();
        //...Callbacks to raise to main thread to change UI

        public QuestionWindowVariableDim()
        {
            InitializeComponent();
            // Clears the designer placeholder text "label1", so a dialog whose Message is never
            // set shows an empty label.
            label1.Text = "";
        }

        public QuestionWindowVariableDim(CultureInfo culture, Form owner)
        {
            InitializeComponent();
            // Owning the dialog keeps it above the owner in Z-order, which is why this is a Form.
            this.Owner = owner;
            if (culture != null)
            {
                this.culture = culture;
                UpdateCulture();
            }
            label1.Text = "";
        }

        /// <summary>
        /// culture must be non-null here. The constructor skips the call when it is null, but the
        /// Culture setter does not.
        /// </summary>
        private void UpdateCulture()
        {
            // Before the handle exists, InvokeRequired is false, so a call from the constructor
            // runs directly.
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has applied the update, so new captions are in
                // place when the caller continues.
                this.Invoke(new UpdateCultureCallBack(UpdateCulture));
                return;
            }
            // ResourceManager throws MissingManifestResourceException from GetString if no
            // resource set for this base name exists in the assembly, including the neutral one.
            ResourceManager _Manager = new ResourceManager("BLayout.Labels.QuestionWindow.culture",
                this.GetType().Assembly);
            // Fonts and captions change together, so the auto-sized form lays out once at
            // ResumeLayout instead of once per control.
            this.SuspendLayout();
            // Chinese and Japanese get 8 pt, and every other language gets 7 pt, matching the
            // designer default.
            if ((culture.TwoLetterISOLanguageName.Equals("zh")) || (culture.TwoLetterISOLanguageName.Equals("ja")))
            {
                this.skinButton1.Font = new System.Drawing.Font("Verdana", 8.0F, FontStyle.Bold);
                this.skinButton2.Font = new System.Drawing.Font("Verdana", 8.0F, FontStyle.Bold);
                this.skinButton3.Font = new System.Drawing.Font("Verdana", 8.0F, FontStyle.Bold);
                this.label1.Font = new System.Drawing.Font("Verdana", 8.0F);
            }
            else
            {
                this.skinButton1.Font = new System.Drawing.Font("Verdana", 7.0F, FontStyle.Bold);
                this.skinButton2.Font = new System.Drawing.Font("Verdana", 7.0F, FontStyle.Bold);
                this.skinButton3.Font = new System.Drawing.Font("Verdana", 7.0F, FontStyle.Bold);
                this.label1.Font = new System.Drawing.Font("Verdana", 7.0F);
            }

            // Passing culture explicitly makes the dialog's language independent of the thread's
            // UI culture.
            this.skinButton1.Text = _Manager.GetString("skinButton1", culture);
            this.skinButton2.Text = _Manager.GetString("skinButton2", culture);
            this.skinButton3.Text = _Manager.GetString("skinButton3", culture);
            // These strings are only stored here; they do not change any control on this form.
            this.ipAddress = _Manager.GetString("ipAddress", culture);
            this.subnetMask = _Manager.GetString("subnetMask", culture);
            this.dhcp = _Manager.GetString("dhcp", culture);
            this.name = _Manager.GetString("name", culture);
            this.inspSwitching = _Manager.GetString("inspSwitching", culture);
            this.pulseDuration = _Manager.GetString("pulseDuration", culture);
            this.clockMode = _Manager.GetString("clockMode", culture);
            this.teachButton = _Manager.GetString("teachButton", culture);
            this.ok = _Manager.GetString("ok", culture);
            this.lenght = _Manager.GetString("lenght", culture);
            this.triggerString = _Manager.GetString("triggerString", culture);
            this.serialMode = _Manager.GetString("serialMode", culture);
            this.headerString = _Manager.GetString("headerString", culture);
            this.terminatorString = _Manager.GetString("terminatorString", culture);
            this.baudRate = _Manager.GetString("baudRate", culture);
            this.dataBits = _Manager.GetString("dataBits", culture);
            this.parityType = _Manager.GetString("parityType", culture);
            this.stopBits = _Manager.GetString("stopBits", culture);
            this.ResumeLayout();
        }

        private void UpdateLabel()
        {
            // This tests label1's InvokeRequired but invokes on the form. Both belong to the same
            // UI thread, so either check gives the same answer.
            if (this.label1.InvokeRequired)
            {
                this.Invoke(new UpdateLabelCallBack(this.UpdateLabel));
                return;
            }

            // The label wraps at 317 px (MaximumSize height 0 means no height limit). Because the
            // form auto-sizes with GrowAndShrink, the dialog height follows the message length.
            label1.Text = message;
        }


        //...external accessor methods for UI:
        //...For changing culture.
        public CultureInfo Culture
        {
            get { return culture; }
            // A null value reaches UpdateCulture unchecked and throws NullReferenceException at
            // TwoLetterISOLanguageName.
            set { culture = value; UpdateCulture(); }
        }

        public string Message
        {
            // This returns the label's text, not the pending field. It still matches right after a
            // set because UpdateLabel uses Invoke, which is synchronous.
            get { return this.label1.Text; }
            // The field is written before UpdateLabel so that a re-entry through Invoke reads the
            // new text. For example, setting "Save?" from a worker thread stores it, invokes, and
            // the UI thread then assigns "Save?" to label1.
            set { this.message = value; UpdateLabel(); }
        }

        public Image WindowImage
        {
            get { return this.pictureBox1.BackgroundImage; }
            // Stretch makes any image fill the fixed 48×46 box regardless of its own size.
            set { pictureBox1.BackgroundImageLayout = ImageLayout.Stretch; this.pictureBox1.BackgroundImage = value; }
        }

        /// <summary>
        /// These are write-only. Hiding a button leaves its panel in its third of the row, so the
        /// other buttons do not move.
        /// </summary>
        public bool YES_VISIBLE
        {
            // There is no getter, so callers cannot read the current visibility back through this
            // property.
            set { skinButton1.Visible = value; }
        }

        public bool NO_VISIBLE
        {
            set { skinButton2.Visible = value; }
        }

        public bool CANCEL_VISIBLE
        {
            set { skinButton3.Visible = value; }
        }

        /// <summary>
        /// Yes and No both carry DialogResult.OK, so a modal caller cannot tell them apart from
        /// ShowDialog; listeners must use the event's second argument: 0 for skinButton1, 1 for
        /// skinButton2, 2 for skinButton3.
        /// </summary>
        private void skinButton1_Click(object sender, EventArgs e)
        {
            // All three buttons pass the same first argument 13, so listeners can tell them apart
            // only by the second.
            ActivateUserEvent(new UserEventArgs(13, (int)UserAction.YESOPTION, null));
        }

        private void skinButton2_Click(object sender, EventArgs e)
        {
            ActivateUserEvent(new UserEventArgs(13, (int)UserAction.NOOPTION, null));
        }

        private void skinButton3_Click(object sender, EventArgs e)
        {
            // Uses the literal 2 rather than a UserAction member, so this value has to match what
            // listeners expect for the third button.
            ActivateUserEvent(new UserEventArgs(13, 2, null));
        }

        /// <summary>
        /// Call this to eventually fire an event with data
        /// associated with the event.
        /// </summary>
        /// <param name="eventArgs"></param>
        public virtual void ActivateUserEvent(UserEventArgs eventArgs)
        {
            // With no listeners, a click only sets the DialogResult.
            if (UserEvent != null)
                UserEvent(this, eventArgs);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs whether or not disposing is true, so the form's own handle is
            // always released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-row layout. The top row holds tableLayoutPanel2, with the icon in an
        /// auto-sized column and the label in a 100% column. The bottom row is a fixed 23 px row
        /// holding tableLayoutPanel3, whose three equal percent columns each contain a left-docked
        /// panel with one button. With a minimum width of 357 px, the columns get about 119 px
        /// each, which matches the panel widths of 118, 119 and 119. The form auto-sizes around all
        /// of this, has no control box, uses a FixedSingle border and 0.8 opacity, and starts
        /// centered on the screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.skinButton1 = new DotNetSkin.SkinControls.SkinButton();
            this.skinButton2 = new DotNetSkin.SkinControls.SkinButton();
            this.skinButton3 = new DotNetSkin.SkinControls.SkinButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Verdana", 7.0F);
            this.label1.ForeColor = Color.DarkBlue;
            this.label1.Location = new Point(88, 10);
            this.label1.Margin = new Padding(10);
            this.label1.MaximumSize = new Size(317, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(259, 56);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // skinButton1
            // 
            this.skinButton1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.skinButton1.DialogResult = DialogResult.OK;
            this.skinButton1.Font = new System.Drawing.Font("Verdana", 7.0F, FontStyle.Bold);
            this.skinButton1.ForeColor = Color.DarkBlue;
            this.skinButton1.Location = new Point(15, 2);
            this.skinButton1.Margin = new Padding(0);
            this.skinButton1.Name = "skinButton1";
            this.skinButton1.Size = new Size(98, 19);
            this.skinButton1.TabIndex = 2;
            this.skinButton1.Text = "Yes";
            this.skinButton1.UseVisualStyleBackColor = true;
            this.skinButton1.Click += new EventHandler(this.skinButton1_Click);
            // 
            // skinButton2
            // 
            this.skinButton2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.skinButton2.DialogResult = DialogResult.OK;
            this.skinButton2.Font = new System.Drawing.Font("Verdana", 7.0F, FontStyle.Bold);
            this.skinButton2.ForeColor = Color.DarkBlue;
            this.skinButton2.Location = new Point(10, 2);
            this.skinButton2.Margin = new Padding(0);
            this.skinButton2.Name = "skinButton2";
            this.skinButton2.Size = new Size(98, 19);
            this.skinButton2.TabIndex = 4;
            this.skinButton2.Text = "No";
            this.skinButton2.UseVisualStyleBackColor = true;
            this.skinButton2.Click += new EventHandler(this.skinButton2_Click);
            // 
            // skinButton3
            // 
            this.skinButton3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.skinButton3.DialogResult = DialogResult.Cancel;
            this.skinButton3.Font = new System.Drawing.Font("Verdana", 7.0F, FontStyle.Bold);
            this.skinButton3.ForeColor = Color.DarkBlue;
            this.skinButton3.Location = new Point(4, 2);
            this.skinButton3.Margin = new Padding(0);
            this.skinButton3.Name = "skinButton3";
            this.skinButton3.Size = new Size(99, 19);
            this.skinButton3.TabIndex = 5;
            this.skinButton3.Text = "Cancel";
            this.skinButton3.UseVisualStyleBackColor = true;
            this.skinButton3.Click += new EventHandler(this.skinButton3_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.pictureBox1.BackgroundImage = BLayout.Properties.Resources.infoIcon;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox1.Location = new Point(15, 15);
            this.pictureBox1.Margin = new Padding(15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(48, 46);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            this.tableLayoutPanel1.Size = new Size(357, 99);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.BackColor = Color.Transparent;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33332F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            this.tableLayoutPanel3.Controls.Add(this.panel3, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel3.Location = new Point(0, 76);
            this.tableLayoutPanel3.Margin = new Padding(0);
            this.tableLayoutPanel3.MinimumSize = new Size(357, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new Size(357, 23);
            this.tableLayoutPanel3.TabIndex = 6;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(357, 76);
            this.tableLayoutPanel2.TabIndex = 7;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.skinButton1);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(118, 23);
            this.panel1.TabIndex = 7;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.skinButton2);
            this.panel2.Dock = DockStyle.Left;
            this.panel2.Location = new Point(118, 0);
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(119, 23);
            this.panel2.TabIndex = 7;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.skinButton3);
            this.panel3.Dock = DockStyle.Left;
            this.panel3.Location = new Point(237, 0);
            this.panel3.Margin = new Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(119, 23);
            this.panel3.TabIndex = 7;
            // 
            // QuestionWindowVariableDim
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(358, 100);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Verdana", 7.0F);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuestionWindowVariableDim";
            this.Opacity = 0.8D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
