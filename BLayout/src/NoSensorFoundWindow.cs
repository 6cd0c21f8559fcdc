/*
 * Shows a small dialog where the user types an IPv4 address and a subnet mask into four numeric
 * fields each, and reports the result to the host through UserEvent. The host can preload the
 * fields through the IP and Mask setters, which split dotted strings and fill the fields on the UI
 * thread. OK rebuilds both strings from the fields and raises code 30 with RETRY. Cancel and
 * FormClosed set _updatingVisibility and then hide the form, so VisibleChanged raises code 30 with
 * CLOSE. Culture picks the label fonts and loads localized texts from the same resource base name
 * that NoSensorFoundWindow_culture uses.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using VisionToolLibrary5;

namespace BLayout
{
    /// <summary>
    /// Summary description for NoSensorFoundWindow.
    /// </summary>
    public class NoSensorFoundWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// The d_ip fields hold the address octets from left to right, and the d_sm fields hold the
        /// mask octets. The designer limits each field to 0 through 255.
        /// </summary>
        private System.Windows.Forms.NumericUpDown d_ip2;
        private System.Windows.Forms.Label label3;
        private  DotNetSkin.SkinControls.SkinButton skinButton4;
        private System.Windows.Forms.Label label4;
        private  DotNetSkin.SkinControls.SkinButton skinButton3;
        private System.Windows.Forms.NumericUpDown d_sm4;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.NumericUpDown d_sm3;
        private System.Windows.Forms.NumericUpDown d_ip1;
        private System.Windows.Forms.NumericUpDown d_sm2;
        private System.Windows.Forms.NumericUpDown d_ip3;
        private System.Windows.Forms.NumericUpDown d_sm1;
        private System.Windows.Forms.NumericUpDown d_ip4;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Lets UpdateCulture pass itself to Invoke when it is called off the UI thread.
        /// </summary>
        private delegate void UpdateCultureCallback();
        private CultureInfo culture = CultureInfo.CurrentCulture;
        /// <summary>
        /// These hold dotted strings. They change only through the IP and Mask setters or an OK
        /// click, and both start empty.
        /// </summary>
        private String ip = "";
        private String mask = "";

        /// <summary>
        /// Keeps CurrentCulture. OnHandleCreated applies its texts once the window exists.
        /// </summary>
        public NoSensorFoundWindow()
        {
            InitializeComponent();
        }

        public NoSensorFoundWindow(CultureInfo culture, Form owner)
        {
            InitializeComponent();

            this.Owner = owner;
            // A null culture keeps CurrentCulture.
            if (culture != null)
            {
                this.culture = culture;
                UpdateCulture();
            }
        }

        /// <summary>
        /// UpdateCulture does nothing until the window handle exists, so a culture set earlier,
        /// including in the constructor, is applied here.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            UpdateCulture();
        }

        /// <summary>
        /// Returns the last string that was set or built by OK. Edits in the fields show up here
        /// only after OK.
        /// </summary>
        public String IP
        {
            get { return ip; }
            // UpdateLabel reapplies both strings, so setting IP also pushes the stored mask back
            // into its fields.
            set { this.ip = value; this.UpdateLabel(); }
        }

        public String Mask
        {
            get { return mask; }
            set { this.mask = value; UpdateLabel(); }
        }

        /// <summary>
        /// Get and set the user's language and culture settings.
        /// </summary>
        public CultureInfo Culture
        {
            get { return culture; }
            // If the handle does not exist yet, this only stores the value, and OnHandleCreated
            // applies it later.
            set { culture = value; UpdateCulture(); }
        }

        private delegate void UpdateLabelCallBack();
        private void UpdateLabel()
        {
            // The IP and Mask setters may run on another thread, so the fields are updated on the
            // UI thread.
            if (InvokeRequired)
            {
                // Invoke waits until the UI thread has run UpdateLabel, so the setter returns only
                // after the fields are filled.
                this.Invoke(new UpdateLabelCallBack(UpdateLabel));
                return;
            }
            // Only a value with exactly four dot-separated parts is applied. An empty string
            // splits into one part, so the fields keep their current values.
            String[] tokens = ip.Split('.');
            if (tokens.Length == 4)
            {
                // Each part must parse as a number from 0 to 255. Otherwise Convert.ToDecimal or
                // the Value setter throws.
                d_ip1.Value = Convert.ToDecimal(tokens[0]);
                d_ip2.Value = Convert.ToDecimal(tokens[1]);
                d_ip3.Value = Convert.ToDecimal(tokens[2]);
                d_ip4.Value = Convert.ToDecimal(tokens[3]);
            }
            tokens = mask.Split('.');
            if (tokens.Length == 4)
            {
                d_sm1.Value = Convert.ToDecimal(tokens[0]);
                d_sm2.Value = Convert.ToDecimal(tokens[1]);
                d_sm3.Value = Convert.ToDecimal(tokens[2]);
                d_sm4.Value = Convert.ToDecimal(tokens[3]);
            }
        }

        private void UpdateCulture()
        {
            // Without a handle, InvokeRequired cannot marshal to a UI thread, so this returns
            // early and OnHandleCreated applies the culture later.
            if (!IsHandleCreated) return;
            
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has applied the texts.
                this.Invoke(new UpdateCultureCallback(UpdateCulture));
                return;
            }
            
            // This base name must match the one in NoSensorFoundWindow_culture, or the lookups
            // find no strings.
            ResourceManager resources = new System.Resources.ResourceManager("BLayout.Labels.NoSensorFoundWindow.culture", GetType().Assembly);
            // Layout is suspended while the fonts and texts change, so the window is laid out once
            // at ResumeLayout.
            this.SuspendLayout();
            // Chinese and Japanese labels use 8 pt and all other languages use 7 pt. The grouping
            // box and the numeric fields keep the 8.25 pt set by the designer.
            if (culture.TwoLetterISOLanguageName.Equals("zh") || culture.TwoLetterISOLanguageName.Equals("ja"))
            {
                this.label1.Font = new System.Drawing.Font("Verdana", 8F);
                this.label3.Font = new System.Drawing.Font("Verdana", 8F);
                this.label4.Font = new System.Drawing.Font("Verdana", 8F);
                this.skinButton3.Font = new System.Drawing.Font("Verdana", 8F);
                this.skinButton4.Font = new System.Drawing.Font("Verdana", 8F);
            }
            else
            {
                this.label1.Font = new System.Drawing.Font("Verdana", 7F);
                this.label3.Font = new System.Drawing.Font("Verdana", 7F);
                this.label4.Font = new System.Drawing.Font("Verdana", 7F);
                this.skinButton3.Font = new System.Drawing.Font("Verdana", 7F);
                this.skinButton4.Font = new System.Drawing.Font("Verdana", 7F);
            }
            // ResourceManager searches this culture, then its parent cultures, then the neutral
            // resources for each key.
            this.Text = resources.GetString("title", culture);
            this.label1.Text = resources.GetString("label1", culture);
            this.label3.Text = resources.GetString("label3", culture);
            this.label4.Text = resources.GetString("label4", culture);
            this.skinButton3.Text = resources.GetString("skinButton3", culture);
            this.skinButton4.Text = resources.GetString("skinButton4", culture);
            this.ResumeLayout();
        }

        /// <summary>
        /// OK reports code 30, detail 0 and leaves the dialog visible. The host decides whether to
        /// hide it.
        /// </summary>
        private void skinButton4_Click(object sender, System.EventArgs e)
        {
            ip = d_ip1.Value + "." + d_ip2.Value + "." + d_ip3.Value + "." + d_ip4.Value;
            mask = d_sm1.Value + "." + d_sm2.Value + "." + d_sm3.Value + "." + d_sm4.Value;
            ActivateUserEvent(new UserEventArgs(30, (int)UserEvents.RETRY, null));
        }

        private void skinButton3_Click(object sender, System.EventArgs e)
        {
            // The flag must be set before hiding, because setting Visible raises VisibleChanged at
            // once and that handler checks the flag.
            _updatingVisibility = true;
            this.Visible = false;
        }

        /// <summary>
        /// Carries the OK and close reports. If nothing is subscribed, ActivateUserEvent does
        /// nothing.
        /// </summary>
        public event UserEventHandler UserEvent;
        /// <summary>
        /// Because this is virtual, a subclass can change how reports are delivered. Both buttons
        /// and VisibleChanged send their reports through it.
        /// </summary>
        public virtual void ActivateUserEvent(UserEventArgs eventArgs)
        {
            if (UserEvent != null)
                UserEvent(this, eventArgs);
        }

        public delegate void UserEventHandler(object sender, UserEventArgs se);
        private bool _updatingVisibility = false;

        /// <summary>
        /// Takes the same flag-then-hide path as Cancel, so a close through the title bar is
        /// reported the same way.
        /// </summary>
        private void NoSensorFoundWindow_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            _updatingVisibility = true;
            this.Visible = false;
        }

        /// <summary>
        /// This reports a close (code 30, detail 1) only when Cancel or FormClosed set the flag
        /// before hiding. Hiding the window any other way raises nothing.
        /// </summary>
        private void NoSensorFoundWindow_VisibleChanged(object sender, System.EventArgs e)
        {
            // Showing the form sets Visible to true, so it never reports a close, even if the flag
            // is set.
            if (this.Visible == false && _updatingVisibility == true)
            {
                ActivateUserEvent(new UserEventArgs(30, (int)UserEvents.CLOSE, null));
            }

            // This is cleared on every visibility change, so a later Show or Hide by the host does
            // not report a close again.
            _updatingVisibility = false;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the designer container when it exists, then lets the base form release its
        /// handle and controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout of fixed size with the English default texts. For the labels and
        /// buttons, UpdateCulture later replaces these fonts and texts once a handle exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.d_ip2 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.skinButton4 = new  DotNetSkin.SkinControls.SkinButton();
            this.label4 = new System.Windows.Forms.Label();
            this.skinButton3 = new  DotNetSkin.SkinControls.SkinButton();
            this.d_sm4 = new System.Windows.Forms.NumericUpDown();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.d_sm3 = new System.Windows.Forms.NumericUpDown();
            this.d_ip1 = new System.Windows.Forms.NumericUpDown();
            this.d_sm2 = new System.Windows.Forms.NumericUpDown();
            this.d_ip3 = new System.Windows.Forms.NumericUpDown();
            this.d_sm1 = new System.Windows.Forms.NumericUpDown();
            this.d_ip4 = new System.Windows.Forms.NumericUpDown();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.d_ip2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.d_sm4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.d_sm3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.d_ip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.d_sm2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.d_ip3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.d_sm1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.d_ip4)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.d_ip2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.skinButton4);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.skinButton3);
            this.groupBox1.Controls.Add(this.d_sm4);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.d_sm3);
            this.groupBox1.Controls.Add(this.d_ip1);
            this.groupBox1.Controls.Add(this.d_sm2);
            this.groupBox1.Controls.Add(this.d_ip3);
            this.groupBox1.Controls.Add(this.d_sm1);
            this.groupBox1.Controls.Add(this.d_ip4);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(333, 206);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Connect to..";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Verdana", 7F);
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Location = new System.Drawing.Point(90, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(231, 83);
            this.label1.TabIndex = 31;
            this.label1.Text = "No sensor Found!\r\n\r\nPlease, insert a IP Address and press OK to connect \r\n";
            // 
            // d_ip2
            // 
            this.d_ip2.BackColor = System.Drawing.Color.White;
            this.d_ip2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.d_ip2.ForeColor = System.Drawing.Color.DarkBlue;
            this.d_ip2.Location = new System.Drawing.Point(158, 119);
            this.d_ip2.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.d_ip2.Name = "d_ip2";
            this.d_ip2.Size = new System.Drawing.Size(52, 21);
            this.d_ip2.TabIndex = 21;
            this.d_ip2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Verdana", 7F);
            this.label3.ForeColor = System.Drawing.Color.DarkBlue;
            this.label3.Location = new System.Drawing.Point(3, 146);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 26);
            this.label3.TabIndex = 29;
            this.label3.Text = "Subnet Mask";
            // 
            // skinButton4
            // 
            this.skinButton4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.skinButton4.ForeColor = System.Drawing.Color.DarkBlue;
            this.skinButton4.Location = new System.Drawing.Point(9, 177);
            this.skinButton4.Name = "skinButton4";
            this.skinButton4.Size = new System.Drawing.Size(121, 19);
            this.skinButton4.TabIndex = 17;
            this.skinButton4.Text = "OK";
            this.skinButton4.UseVisualStyleBackColor = true;
            this.skinButton4.Click += new System.EventHandler(this.skinButton4_Click);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Verdana", 7F);
            this.label4.ForeColor = System.Drawing.Color.DarkBlue;
            this.label4.Location = new System.Drawing.Point(4, 122);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 12);
            this.label4.TabIndex = 28;
            this.label4.Text = "IP Address";
            // 
            // skinButton3
            // 
            this.skinButton3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.skinButton3.ForeColor = System.Drawing.Color.DarkBlue;
            this.skinButton3.Location = new System.Drawing.Point(200, 177);
            this.skinButton3.Name = "skinButton3";
            this.skinButton3.Size = new System.Drawing.Size(125, 19);
            this.skinButton3.TabIndex = 18;
            this.skinButton3.Text = "Cancel";
            this.skinButton3.UseVisualStyleBackColor = true;
            this.skinButton3.Click += new System.EventHandler(this.skinButton3_Click);
            // 
            // d_sm4
            // 
            this.d_sm4.BackColor = System.Drawing.Color.White;
            this.d_sm4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.d_sm4.ForeColor = System.Drawing.Color.DarkBlue;
            this.d_sm4.Location = new System.Drawing.Point(273, 145);
            this.d_sm4.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.d_sm4.Name = "d_sm4";
            this.d_sm4.Size = new System.Drawing.Size(52, 21);
            this.d_sm4.TabIndex = 27;
            this.d_sm4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = global::BLayout.Properties.Resources.infoIcon;
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox2.Location = new System.Drawing.Point(14, 24);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(55, 42);
            this.pictureBox2.TabIndex = 19;
            this.pictureBox2.TabStop = false;
            // 
            // d_sm3
            // 
            this.d_sm3.BackColor = System.Drawing.Color.White;
            this.d_sm3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.d_sm3.ForeColor = System.Drawing.Color.DarkBlue;
            this.d_sm3.Location = new System.Drawing.Point(215, 145);
            this.d_sm3.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.d_sm3.Name = "d_sm3";
            this.d_sm3.Size = new System.Drawing.Size(52, 21);
            this.d_sm3.TabIndex = 26;
            this.d_sm3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // d_ip1
            // 
            this.d_ip1.BackColor = System.Drawing.Color.White;
            this.d_ip1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.d_ip1.ForeColor = System.Drawing.Color.DarkBlue;
            this.d_ip1.Location = new System.Drawing.Point(101, 119);
            this.d_ip1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.d_ip1.Name = "d_ip1";
            this.d_ip1.Size = new System.Drawing.Size(52, 21);
            this.d_ip1.TabIndex = 20;
            this.d_ip1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // d_sm2
            // 
            this.d_sm2.BackColor = System.Drawing.Color.White;
            this.d_sm2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.d_sm2.ForeColor = System.Drawing.Color.DarkBlue;
            this.d_sm2.Location = new System.Drawing.Point(158, 145);
            this.d_sm2.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.d_sm2.Name = "d_sm2";
            this.d_sm2.Size = new System.Drawing.Size(52, 21);
            this.d_sm2.TabIndex = 25;
            this.d_sm2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // d_ip3
            // 
            this.d_ip3.BackColor = System.Drawing.Color.White;
            this.d_ip3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.d_ip3.ForeColor = System.Drawing.Color.DarkBlue;
            this.d_ip3.Location = new System.Drawing.Point(215, 119);
            this.d_ip3.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.d_ip3.Name = "d_ip3";
            this.d_ip3.Size = new System.Drawing.Size(52, 21);
            this.d_ip3.TabIndex = 22;
            this.d_ip3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // d_sm1
            // 
            this.d_sm1.BackColor = System.Drawing.Color.White;
            this.d_sm1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.d_sm1.ForeColor = System.Drawing.Color.DarkBlue;
            this.d_sm1.Location = new System.Drawing.Point(101, 145);
            this.d_sm1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.d_sm1.Name = "d_sm1";
            this.d_sm1.Size = new System.Drawing.Size(52, 21);
            this.d_sm1.TabIndex = 24;
            this.d_sm1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // d_ip4
            // 
            this.d_ip4.BackColor = System.Drawing.Color.White;
            this.d_ip4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.d_ip4.ForeColor = System.Drawing.Color.DarkBlue;
            this.d_ip4.Location = new System.Drawing.Point(273, 119);
            this.d_ip4.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.d_ip4.Name = "d_ip4";
            this.d_ip4.Size = new System.Drawing.Size(52, 21);
            this.d_ip4.TabIndex = 23;
            this.d_ip4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // NoSensorFoundWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(333, 206);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoSensorFoundWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sensor missing";
            this.VisibleChanged += new System.EventHandler(this.NoSensorFoundWindow_VisibleChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NoSensorFoundWindow_FormClosed);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.d_ip2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.d_sm4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.d_sm3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.d_ip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.d_sm2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.d_ip3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.d_sm1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.d_ip4)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
namespace BLayout.Labels
{
    using System;
    /// <summary>
    /// Gives typed access to the same resource base name. UpdateCulture builds its own
    /// ResourceManager and does not go through these properties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class NoSensorFoundWindow_culture {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NoSensorFoundWindow_culture() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is created on first use and then reused.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // This base name and assembly must match what UpdateCulture uses, so both read
                    // the same strings.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BLayout.Labels.NoSensorFoundWindow.culture", typeof(NoSensorFoundWindow_culture).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Setting this changes the culture that every property below uses for its lookup.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // While this is null, GetString looks up strings for the thread's current UI
                // culture.
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each property looks up its key through the shared manager with resourceCulture. A key
        /// that is missing from every culture gives null.
        /// </summary>
        internal static string label1 {
            get {
                return ResourceManager.GetString("label1", resourceCulture);
            }
        }
        
        internal static string label3 {
            get {
                return ResourceManager.GetString("label3", resourceCulture);
            }
        }
        
        internal static string label4 {
            get {
                return ResourceManager.GetString("label4", resourceCulture);
            }
        }
        
        internal static string skinButton3 {
            get {
                return ResourceManager.GetString("skinButton3", resourceCulture);
            }
        }
        
        internal static string skinButton4 {
            get {
                return ResourceManager.GetString("skinButton4", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key holds the window caption that UpdateCulture assigns to the form's Text.
        /// </summary>
        internal static string title {
            get {
                return ResourceManager.GetString("title", resourceCulture);
            }
        }
    }
}
