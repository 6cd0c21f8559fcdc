namespace PelraLor
{
    partial class SensorSettingsWindow
    {
        private void InitializeComponentPart4()
        {
            this.label_CAN.Text = "CAN";
            this.label_CAN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_CAN.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_CAN.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_24_LinkClicked);
            // 
            // label_24
            // 
            this.label_24.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_24.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_24.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_24.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_24.Location = new System.Drawing.Point(144, 156);
            this.label_24.Margin = new System.Windows.Forms.Padding(0);
            this.label_24.Name = "label_24";
            this.label_24.Size = new System.Drawing.Size(72, 17);
            this.label_24.TabIndex = 38;
            this.label_24.TabStop = true;
            this.label_24.Text = "24";
            this.label_24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_24.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_24.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_24_LinkClicked);
            // 
            // label_BS
            // 
            this.label_BS.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_BS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_BS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BS.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_BS.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_BS.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_BS.Location = new System.Drawing.Point(72, 156);
            this.label_BS.Margin = new System.Windows.Forms.Padding(0);
            this.label_BS.Name = "label_BS";
            this.label_BS.Size = new System.Drawing.Size(72, 17);
            this.label_BS.TabIndex = 37;
            this.label_BS.TabStop = true;
            this.label_BS.Text = "BS";
            this.label_BS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_BS.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_BS.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_8_LinkClicked);
            // 
            // label_8
            // 
            this.label_8.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_8.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_8.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_8.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_8.Location = new System.Drawing.Point(0, 156);
            this.label_8.Margin = new System.Windows.Forms.Padding(0);
            this.label_8.Name = "label_8";
            this.label_8.Size = new System.Drawing.Size(72, 17);
            this.label_8.TabIndex = 36;
            this.label_8.TabStop = true;
            this.label_8.Text = "8";
            this.label_8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_8.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_8.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_8_LinkClicked);
            // 
            // label_ETB
            // 
            this.label_ETB.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_ETB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_ETB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_ETB.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_ETB.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_ETB.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_ETB.Location = new System.Drawing.Point(216, 139);
            this.label_ETB.Margin = new System.Windows.Forms.Padding(0);
            this.label_ETB.Name = "label_ETB";
            this.label_ETB.Size = new System.Drawing.Size(75, 17);
            this.label_ETB.TabIndex = 35;
            this.label_ETB.TabStop = true;
            this.label_ETB.Text = "ETB";
            this.label_ETB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_ETB.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_ETB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_23_LinkClicked);
            // 
            // label_23
            // 
            this.label_23.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_23.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_23.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_23.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_23.Location = new System.Drawing.Point(144, 139);
            this.label_23.Margin = new System.Windows.Forms.Padding(0);
            this.label_23.Name = "label_23";
            this.label_23.Size = new System.Drawing.Size(72, 17);
            this.label_23.TabIndex = 34;
            this.label_23.TabStop = true;
            this.label_23.Text = "23";
            this.label_23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_23.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_23.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_23_LinkClicked);
            // 
            // label_BEL
            // 
            this.label_BEL.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_BEL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_BEL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_BEL.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_BEL.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_BEL.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_BEL.Location = new System.Drawing.Point(72, 139);
            this.label_BEL.Margin = new System.Windows.Forms.Padding(0);
            this.label_BEL.Name = "label_BEL";
            this.label_BEL.Size = new System.Drawing.Size(72, 17);
            this.label_BEL.TabIndex = 33;
            this.label_BEL.TabStop = true;
            this.label_BEL.Text = "BEL";
            this.label_BEL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_BEL.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_BEL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_7_LinkClicked);
            // 
            // label_7
            // 
            this.label_7.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_7.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_7.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_7.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_7.Location = new System.Drawing.Point(0, 139);
            this.label_7.Margin = new System.Windows.Forms.Padding(0);
            this.label_7.Name = "label_7";
            this.label_7.Size = new System.Drawing.Size(72, 17);
            this.label_7.TabIndex = 32;
            this.label_7.TabStop = true;
            this.label_7.Text = "7";
            this.label_7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_7.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_7.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_7_LinkClicked);
            // 
            // label_SYN
            // 
            this.label_SYN.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_SYN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_SYN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_SYN.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_SYN.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_SYN.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_SYN.Location = new System.Drawing.Point(216, 122);
            this.label_SYN.Margin = new System.Windows.Forms.Padding(0);
            this.label_SYN.Name = "label_SYN";
            this.label_SYN.Size = new System.Drawing.Size(75, 17);
            this.label_SYN.TabIndex = 31;
            this.label_SYN.TabStop = true;
            this.label_SYN.Text = "SYN";
            this.label_SYN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_SYN.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_SYN.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_22_LinkClicked);
            // 
            // label_22
            // 
            this.label_22.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_22.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_22.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_22.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_22.Location = new System.Drawing.Point(144, 122);
            this.label_22.Margin = new System.Windows.Forms.Padding(0);
            this.label_22.Name = "label_22";
            this.label_22.Size = new System.Drawing.Size(72, 17);
            this.label_22.TabIndex = 30;
            this.label_22.TabStop = true;
            this.label_22.Text = "22";
            this.label_22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_22.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_22.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_22_LinkClicked);
            // 
            // label_ACK
            // 
            this.label_ACK.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_ACK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_ACK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_ACK.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_ACK.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_ACK.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_ACK.Location = new System.Drawing.Point(72, 122);
            this.label_ACK.Margin = new System.Windows.Forms.Padding(0);
            this.label_ACK.Name = "label_ACK";
            this.label_ACK.Size = new System.Drawing.Size(72, 17);
            this.label_ACK.TabIndex = 29;
            this.label_ACK.TabStop = true;
            this.label_ACK.Text = "ACK";
            this.label_ACK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_ACK.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_ACK.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_6_LinkClicked);
            // 
            // label_6
            // 
            this.label_6.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_6.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_6.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_6.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_6.Location = new System.Drawing.Point(0, 122);
            this.label_6.Margin = new System.Windows.Forms.Padding(0);
            this.label_6.Name = "label_6";
            this.label_6.Size = new System.Drawing.Size(72, 17);
            this.label_6.TabIndex = 28;
            this.label_6.TabStop = true;
            this.label_6.Text = "6";
            this.label_6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_6.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_6.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_6_LinkClicked);
            // 
            // label_NAK
            // 
            this.label_NAK.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_NAK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_NAK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_NAK.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_NAK.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_NAK.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_NAK.Location = new System.Drawing.Point(216, 105);
            this.label_NAK.Margin = new System.Windows.Forms.Padding(0);
            this.label_NAK.Name = "label_NAK";
            this.label_NAK.Size = new System.Drawing.Size(75, 17);
            this.label_NAK.TabIndex = 27;
            this.label_NAK.TabStop = true;
            this.label_NAK.Text = "NAK";
            this.label_NAK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_NAK.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_NAK.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_21_LinkClicked);
            // 
            // label_21
            // 
            this.label_21.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_21.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_21.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_21.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_21.Location = new System.Drawing.Point(144, 105);
            this.label_21.Margin = new System.Windows.Forms.Padding(0);
            this.label_21.Name = "label_21";
            this.label_21.Size = new System.Drawing.Size(72, 17);
            this.label_21.TabIndex = 26;
            this.label_21.TabStop = true;
            this.label_21.Text = "21";
            this.label_21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_21.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_21.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_21_LinkClicked);
            // 
            // label_ENQ
            // 
            this.label_ENQ.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_ENQ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_ENQ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_ENQ.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_ENQ.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_ENQ.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_ENQ.Location = new System.Drawing.Point(72, 105);
            this.label_ENQ.Margin = new System.Windows.Forms.Padding(0);
            this.label_ENQ.Name = "label_ENQ";
            this.label_ENQ.Size = new System.Drawing.Size(72, 17);
            this.label_ENQ.TabIndex = 25;
            this.label_ENQ.TabStop = true;
            this.label_ENQ.Text = "ENQ";
            this.label_ENQ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_ENQ.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_ENQ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_5_LinkClicked);
            // 
            // label_5
            // 
            this.label_5.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_5.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_5.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_5.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_5.Location = new System.Drawing.Point(0, 105);
            this.label_5.Margin = new System.Windows.Forms.Padding(0);
            this.label_5.Name = "label_5";
            this.label_5.Size = new System.Drawing.Size(72, 17);
            this.label_5.TabIndex = 24;
            this.label_5.TabStop = true;
            this.label_5.Text = "5";
            this.label_5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_5.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_5_LinkClicked);
            // 
            // label_DC4
            // 
            this.label_DC4.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_DC4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_DC4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_DC4.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_DC4.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_DC4.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_DC4.Location = new System.Drawing.Point(216, 88);
            this.label_DC4.Margin = new System.Windows.Forms.Padding(0);
            this.label_DC4.Name = "label_DC4";
            this.label_DC4.Size = new System.Drawing.Size(75, 17);
            this.label_DC4.TabIndex = 23;
            this.label_DC4.TabStop = true;
            this.label_DC4.Text = "DC4";
            this.label_DC4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_DC4.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_DC4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_20_LinkClicked);
            // 
            // label_20
            // 
            this.label_20.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_20.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_20.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_20.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_20.Location = new System.Drawing.Point(144, 88);
            this.label_20.Margin = new System.Windows.Forms.Padding(0);
            this.label_20.Name = "label_20";
            this.label_20.Size = new System.Drawing.Size(72, 17);
            this.label_20.TabIndex = 22;
            this.label_20.TabStop = true;
            this.label_20.Text = "20";
            this.label_20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_20.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_20.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_20_LinkClicked);
            // 
            // label_EOT
            // 
            this.label_EOT.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_EOT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_EOT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_EOT.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_EOT.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_EOT.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_EOT.Location = new System.Drawing.Point(72, 88);
            this.label_EOT.Margin = new System.Windows.Forms.Padding(0);
            this.label_EOT.Name = "label_EOT";
            this.label_EOT.Size = new System.Drawing.Size(72, 17);
            this.label_EOT.TabIndex = 21;
            this.label_EOT.TabStop = true;
            this.label_EOT.Text = "EOT";
            this.label_EOT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_EOT.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_EOT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_4_LinkClicked);
            // 
            // label_4
            // 
            this.label_4.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_4.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_4.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_4.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_4.Location = new System.Drawing.Point(0, 88);
            this.label_4.Margin = new System.Windows.Forms.Padding(0);
            this.label_4.Name = "label_4";
            this.label_4.Size = new System.Drawing.Size(72, 17);
            this.label_4.TabIndex = 20;
            this.label_4.TabStop = true;
            this.label_4.Text = "4";
            this.label_4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_4.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_4_LinkClicked);
            // 
            // label_DC3
            // 
            this.label_DC3.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_DC3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_DC3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_DC3.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_DC3.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_DC3.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_DC3.Location = new System.Drawing.Point(216, 71);
            this.label_DC3.Margin = new System.Windows.Forms.Padding(0);
            this.label_DC3.Name = "label_DC3";
            this.label_DC3.Size = new System.Drawing.Size(75, 17);
            this.label_DC3.TabIndex = 19;
            this.label_DC3.TabStop = true;
            this.label_DC3.Text = "DC3";
            this.label_DC3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_DC3.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_DC3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_19_LinkClicked);
            // 
            // label_19
            // 
            this.label_19.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_19.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_19.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_19.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_19.Location = new System.Drawing.Point(144, 71);
            this.label_19.Margin = new System.Windows.Forms.Padding(0);
            this.label_19.Name = "label_19";
            this.label_19.Size = new System.Drawing.Size(72, 17);
            this.label_19.TabIndex = 18;
            this.label_19.TabStop = true;
            this.label_19.Text = "19";
            this.label_19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_19.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_19.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_19_LinkClicked);
            // 
            // label_ETX
            // 
            this.label_ETX.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_ETX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_ETX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_ETX.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_ETX.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_ETX.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_ETX.Location = new System.Drawing.Point(72, 71);
            this.label_ETX.Margin = new System.Windows.Forms.Padding(0);
            this.label_ETX.Name = "label_ETX";
            this.label_ETX.Size = new System.Drawing.Size(72, 17);
            this.label_ETX.TabIndex = 17;
            this.label_ETX.TabStop = true;
            this.label_ETX.Text = "ETX";
            this.label_ETX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_ETX.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_ETX.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_3_LinkClicked);
            // 
            // label_3
            // 
            this.label_3.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_3.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_3.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_3.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_3.Location = new System.Drawing.Point(0, 71);
            this.label_3.Margin = new System.Windows.Forms.Padding(0);
            this.label_3.Name = "label_3";
            this.label_3.Size = new System.Drawing.Size(72, 17);
            this.label_3.TabIndex = 16;
            this.label_3.TabStop = true;
            this.label_3.Text = "3";
            this.label_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_3.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_3_LinkClicked);
            // 
            // label_DC2
            // 
            this.label_DC2.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_DC2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_DC2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_DC2.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_DC2.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_DC2.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_DC2.Location = new System.Drawing.Point(216, 54);
            this.label_DC2.Margin = new System.Windows.Forms.Padding(0);
            this.label_DC2.Name = "label_DC2";
            this.label_DC2.Size = new System.Drawing.Size(75, 17);
            this.label_DC2.TabIndex = 15;
            this.label_DC2.TabStop = true;
            this.label_DC2.Text = "DC2";
            this.label_DC2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_DC2.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_DC2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_18_LinkClicked);
            // 
            // label_18
            // 
            this.label_18.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_18.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_18.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_18.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_18.Location = new System.Drawing.Point(144, 54);
            this.label_18.Margin = new System.Windows.Forms.Padding(0);
            this.label_18.Name = "label_18";
            this.label_18.Size = new System.Drawing.Size(72, 17);
            this.label_18.TabIndex = 14;
            this.label_18.TabStop = true;
            this.label_18.Text = "18";
            this.label_18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_18.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_18.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_18_LinkClicked);
            // 
            // label_STX
            // 
            this.label_STX.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_STX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_STX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_STX.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_STX.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_STX.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_STX.Location = new System.Drawing.Point(72, 54);
            this.label_STX.Margin = new System.Windows.Forms.Padding(0);
            this.label_STX.Name = "label_STX";
            this.label_STX.Size = new System.Drawing.Size(72, 17);
            this.label_STX.TabIndex = 13;
            this.label_STX.TabStop = true;
            this.label_STX.Text = "STX";
            this.label_STX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_STX.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_STX.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_2_LinkClicked);
            // 
            // label_2
            // 
            this.label_2.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_2.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_2.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_2.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_2.Location = new System.Drawing.Point(0, 54);
            this.label_2.Margin = new System.Windows.Forms.Padding(0);
            this.label_2.Name = "label_2";
            this.label_2.Size = new System.Drawing.Size(72, 17);
            this.label_2.TabIndex = 12;
            this.label_2.TabStop = true;
            this.label_2.Text = "2";
            this.label_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_2.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_2_LinkClicked);
            // 
            // label_DC1
            // 
            this.label_DC1.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_DC1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_DC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_DC1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_DC1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_DC1.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_DC1.Location = new System.Drawing.Point(216, 37);
            this.label_DC1.Margin = new System.Windows.Forms.Padding(0);
            this.label_DC1.Name = "label_DC1";
            this.label_DC1.Size = new System.Drawing.Size(75, 17);
            this.label_DC1.TabIndex = 11;
            this.label_DC1.TabStop = true;
            this.label_DC1.Text = "DC1";
            this.label_DC1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_DC1.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_DC1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_17_LinkClicked);
            // 
            // label_17
            // 
            this.label_17.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_17.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_17.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_17.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_17.Location = new System.Drawing.Point(144, 37);
            this.label_17.Margin = new System.Windows.Forms.Padding(0);
            this.label_17.Name = "label_17";
            this.label_17.Size = new System.Drawing.Size(72, 17);
            this.label_17.TabIndex = 10;
            this.label_17.TabStop = true;
            this.label_17.Text = "17";
            this.label_17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_17.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_17.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_17_LinkClicked);
            // 
            // label_SOH
            // 
            this.label_SOH.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_SOH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_SOH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_SOH.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_SOH.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_SOH.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_SOH.Location = new System.Drawing.Point(72, 37);
            this.label_SOH.Margin = new System.Windows.Forms.Padding(0);
            this.label_SOH.Name = "label_SOH";
            this.label_SOH.Size = new System.Drawing.Size(72, 17);
            this.label_SOH.TabIndex = 9;
            this.label_SOH.TabStop = true;
            this.label_SOH.Text = "SOH";
            this.label_SOH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_SOH.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_SOH.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_1_LinkClicked);
            // 
            // label_1
            // 
            this.label_1.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_1.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_1.Location = new System.Drawing.Point(0, 37);
            this.label_1.Margin = new System.Windows.Forms.Padding(0);
            this.label_1.Name = "label_1";
            this.label_1.Size = new System.Drawing.Size(72, 17);
            this.label_1.TabIndex = 8;
            this.label_1.TabStop = true;
            this.label_1.Text = "1";
            this.label_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_1.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_1_LinkClicked);
            // 
            // label_DLE
            // 
            this.label_DLE.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_DLE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_DLE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_DLE.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_DLE.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_DLE.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_DLE.Location = new System.Drawing.Point(216, 20);
            this.label_DLE.Margin = new System.Windows.Forms.Padding(0);
            this.label_DLE.Name = "label_DLE";
            this.label_DLE.Size = new System.Drawing.Size(75, 17);
            this.label_DLE.TabIndex = 7;
            this.label_DLE.TabStop = true;
            this.label_DLE.Text = "DLE";
            this.label_DLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_DLE.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_DLE.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_16_LinkClicked);
            // 
            // label_16
            // 
            this.label_16.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_16.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_16.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_16.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_16.Location = new System.Drawing.Point(144, 20);
            this.label_16.Margin = new System.Windows.Forms.Padding(0);
            this.label_16.Name = "label_16";
            this.label_16.Size = new System.Drawing.Size(72, 17);
            this.label_16.TabIndex = 6;
            this.label_16.TabStop = true;
            this.label_16.Text = "16";
            this.label_16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_16.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_16.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_16_LinkClicked);
            // 
            // label_NUL
            // 
            this.label_NUL.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_NUL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_NUL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_NUL.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_NUL.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_NUL.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_NUL.Location = new System.Drawing.Point(72, 20);
            this.label_NUL.Margin = new System.Windows.Forms.Padding(0);
            this.label_NUL.Name = "label_NUL";
            this.label_NUL.Size = new System.Drawing.Size(72, 17);
            this.label_NUL.TabIndex = 5;
            this.label_NUL.TabStop = true;
            this.label_NUL.Text = "NUL";
            this.label_NUL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_NUL.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_NUL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_0_LinkClicked);
            // 
            // label_0
            // 
            this.label_0.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.label_0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_0.ForeColor = System.Drawing.Color.DarkBlue;
            this.label_0.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.label_0.LinkColor = System.Drawing.Color.DarkBlue;
            this.label_0.Location = new System.Drawing.Point(0, 20);
            this.label_0.Margin = new System.Windows.Forms.Padding(0);
            this.label_0.Name = "label_0";
            this.label_0.Size = new System.Drawing.Size(72, 17);
            this.label_0.TabIndex = 4;
            this.label_0.TabStop = true;
            this.label_0.Text = "0";
            this.label_0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_0.VisitedLinkColor = System.Drawing.Color.DarkBlue;
            this.label_0.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label_0_LinkClicked);
            // 
            // SYM_label2
            // 
            this.SYM_label2.AutoSize = true;
            this.SYM_label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SYM_label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SYM_label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.SYM_label2.ForeColor = System.Drawing.Color.DarkBlue;
            this.SYM_label2.Location = new System.Drawing.Point(216, 0);
            this.SYM_label2.Margin = new System.Windows.Forms.Padding(0);
            this.SYM_label2.Name = "SYM_label2";
            this.SYM_label2.Size = new System.Drawing.Size(75, 20);
            this.SYM_label2.TabIndex = 3;
            this.SYM_label2.Text = "SYMBOL";
            this.SYM_label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DEC_label2
            // 
            this.DEC_label2.AutoSize = true;
            this.DEC_label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DEC_label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DEC_label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DEC_label2.ForeColor = System.Drawing.Color.DarkBlue;
            this.DEC_label2.Location = new System.Drawing.Point(144, 0);
            this.DEC_label2.Margin = new System.Windows.Forms.Padding(0);
            this.DEC_label2.Name = "DEC_label2";
            this.DEC_label2.Size = new System.Drawing.Size(72, 20);
            this.DEC_label2.TabIndex = 2;
            this.DEC_label2.Text = "DEC";
            this.DEC_label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SYM_label1
            // 
            this.SYM_label1.AutoSize = true;
            this.SYM_label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SYM_label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SYM_label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.SYM_label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.SYM_label1.Location = new System.Drawing.Point(72, 0);
            this.SYM_label1.Margin = new System.Windows.Forms.Padding(0);
            this.SYM_label1.Name = "SYM_label1";
            this.SYM_label1.Size = new System.Drawing.Size(72, 20);
            this.SYM_label1.TabIndex = 1;
            this.SYM_label1.Text = "SYMBOL";
            this.SYM_label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DEC_label1
            // 
            this.DEC_label1.AutoSize = true;
            this.DEC_label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DEC_label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DEC_label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DEC_label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.DEC_label1.Location = new System.Drawing.Point(0, 0);
            this.DEC_label1.Margin = new System.Windows.Forms.Padding(0);
            this.DEC_label1.Name = "DEC_label1";
            this.DEC_label1.Size = new System.Drawing.Size(72, 20);
            this.DEC_label1.TabIndex = 0;
            this.DEC_label1.Text = "DEC";
            this.DEC_label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 3;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel9.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel9.TabIndex = 0;
            // 
            // SensorSettingsWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(669, 410);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Verdana", 7F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SensorSettingsWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sensor Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SensorSettingsWindow_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gradientTab1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel16.ResumeLayout(false);
            this.desiredConfigGroupBox.ResumeLayout(false);
            this.desiredConfigGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sIp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sMask3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sMask2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sIp0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sMask1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sIp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sMask0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sIp3)).EndInit();
            this.curConfigGroupBox.ResumeLayout(false);
            this.curConfigGroupBox.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            this.tableLayoutPanel22.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel24.ResumeLayout(false);
            this.speedGroupBox.ResumeLayout(false);
            this.speedGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.protocolGroupBox.ResumeLayout(false);
            this.protocolGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pulseNumericUpDown)).EndInit();
            this.teachButtonGroupBox.ResumeLayout(false);
            this.teachButtonGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teachImg)).EndInit();
            this.resStringGroupBox.ResumeLayout(false);
            this.resStringGroupBox.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tableLayoutPanel17.ResumeLayout(false);
            this.tableLayoutPanel21.ResumeLayout(false);
            this.tableLayoutPanel18.ResumeLayout(false);
            this.tableLayoutPanel19.ResumeLayout(false);
            this.tableLayoutPanel19.PerformLayout();
            this.tableLayoutPanel20.ResumeLayout(false);
            this.tableLayoutPanel20.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
