/*
 * Lays out three stacked areas in two nested horizontal SplitContainers: the outer one splits the
 * explorer from the rest, and the inner one splits the control panel area from the help pane.
 * Panels put in through JobPanel and ControlPanel replace the single child of their host panel and
 * are docked to fill it. The help pane stays collapsed until WebBrowserURI is first set, and the
 * Standard / Expert buttons stay hidden until ButtonsVisible turns them on. The _updating flag
 * keeps changes the host makes through ButtonSelected or Reset out of UserEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VisionToolLibrary5;

namespace CustomSteps
{
    /// <summary>
    /// The left column of the main window: the inspection explorer on top, the current control
    /// panel below it with the Standard / Expert view buttons, and the help pane at the bottom.
    /// Choosing a view raises UserEvent(SplitterControl.ACTION_VIEW_CHANGED); the host then reads
    /// ButtonSelected (0 standard, 1 expert) and sets ControlPanel.
    /// </summary>
    public class SplitterN2 : UserControl
    {
        public delegate void UserEventHandler(object sender, UserEventArgs se);
        public event UserEventHandler UserEvent;

        private SplitContainer splitContainer1 = new SplitContainer();
        private SplitContainer splitContainer2 = new SplitContainer();
        private Label iExpLabel = new Label(), label = new Label(), helpPanelLabel = new Label();
        private RadioButton standardButton = new RadioButton(), expertButton = new RadioButton();
        private Panel jobHost = new Panel(), panelHost = new Panel(), helpHost = new Panel();
        private FlowLayoutPanel buttonsPanel = new FlowLayoutPanel();
        private WebBrowser webBrowser;
        private JobExplorer _jobPanel;
        private ControlPanel _controlPanel;
        /// <summary>
        /// True only while ButtonSelected's setter checks a button, so the CheckedChanged handler
        /// stays silent.
        /// </summary>
        private bool _updating = false;

        public SplitterN2()
        {
            foreach (Label l in new Label[] { iExpLabel, label, helpPanelLabel })
            {
                l.Dock = DockStyle.Top;
                l.Height = 18;
                l.Font = new Font("Verdana", 8.25F, FontStyle.Bold);
                l.ForeColor = Color.DarkBlue;
            }
            iExpLabel.Text = "Inspection Explorer";
            label.Text = "Control Panel";
            helpPanelLabel.Text = "Help";
            standardButton.Text = "Standard";
            expertButton.Text = "Expert";
            standardButton.AutoSize = expertButton.AutoSize = true;
            standardButton.Checked = true;
            // Only the standard button has a handler. The two buttons share buttonsPanel, so any
            // switch of view changes standardButton.Checked, and this one handler fires once per
            // switch in either direction.
            standardButton.CheckedChanged += new EventHandler(viewButton_CheckedChanged);
            buttonsPanel.Dock = DockStyle.Top;
            buttonsPanel.Height = 24;
            buttonsPanel.Visible = false;
            buttonsPanel.Controls.Add(standardButton);
            buttonsPanel.Controls.Add(expertButton);
            jobHost.Dock = panelHost.Dock = helpHost.Dock = DockStyle.Fill;

            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Orientation = Orientation.Horizontal;
            // Each host is added before its title because WinForms docks the last-added control
            // first: the title takes the top edge and the host fills what is left. In the inner
            // panel the same order puts the label on top, the view buttons under it and panelHost
            // below.
            splitContainer1.Panel1.Controls.Add(jobHost);
            splitContainer1.Panel1.Controls.Add(iExpLabel);
            splitContainer1.Panel2.Controls.Add(splitContainer2);
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Orientation = Orientation.Horizontal;
            splitContainer2.Panel1.Controls.Add(panelHost);
            splitContainer2.Panel1.Controls.Add(buttonsPanel);
            splitContainer2.Panel1.Controls.Add(label);
            splitContainer2.Panel2.Controls.Add(helpHost);
            splitContainer2.Panel2.Controls.Add(helpPanelLabel);
            // Stays collapsed until WebBrowserURI opens it.
            splitContainer2.Panel2Collapsed = true;
            Controls.Add(splitContainer1);
            Size = new Size(245, 600);
        }

        private void viewButton_CheckedChanged(object sender, EventArgs e)
        {
            // The event's value is ButtonSelected as read inside the handler, the same number the
            // host gets from the property.
            if (!_updating && UserEvent != null)
                UserEvent(this, new UserEventArgs(0, SplitterControl.ACTION_VIEW_CHANGED, ButtonSelected));
        }

        /// <summary>Height of the inspection explorer above the control panel.</summary>
        public int SplitterPosition
        {
            get { return splitContainer1.SplitterDistance; }
            set { splitContainer1.SplitterDistance = value; }
        }

        public int SplitterWidth
        {
            get { return splitContainer1.SplitterWidth; }
            // One width applies to both splitters, while SplitterPosition moves only the outer
            // one.
            set { splitContainer1.SplitterWidth = value; splitContainer2.SplitterWidth = value; }
        }

        public void SetJobExplorer(JobExplorer jobExplorer)
        {
            JobPanel = jobExplorer;
        }

        public JobExplorer JobPanel
        {
            get { return _jobPanel; }
            set
            {
                // Assigning the explorer that is already hosted is skipped. ControlPanel has no
                // such test and rehosts even the same panel.
                if (_jobPanel == value) return;
                _jobPanel = value;
                Host(jobHost, value);
            }
        }

        /// <summary>The panel shown below the explorer; null leaves the place empty.</summary>
        public ControlPanel ControlPanel
        {
            get { return _controlPanel; }
            set
            {
                _controlPanel = value;
                Host(panelHost, value);
            }
        }

        /// <summary>Puts content, filling it, in place of what host showed; null leaves it empty.</summary>
        private static void Host(Panel host, Control content)
        {
            // Clear removes the previous content without disposing it, so a panel taken out here
            // can be hosted again.
            host.Controls.Clear();
            if (content != null)
            {
                content.Dock = DockStyle.Fill;
                host.Controls.Add(content);
            }
        }

        public bool ButtonsVisible
        {
            get { return buttonsPanel.Visible; }
            set { buttonsPanel.Visible = value; }
        }

        /// <summary>0 when the standard view is chosen, 1 for the expert view.</summary>
        public int ButtonSelected
        {
            get { return expertButton.Checked ? 1 : 0; }
            // Any value other than 1 selects the standard view. Checking the button that is
            // already checked changes nothing.
            set { _updating = true; (value == 1 ? expertButton : standardButton).Checked = true; _updating = false; }
        }

        /// <summary>Shows the help pane with this page. The browser is made on first use.</summary>
        public string WebBrowserURI
        {
            set
            {
                if (webBrowser == null)
                {
                    webBrowser = new WebBrowser();
                    webBrowser.Dock = DockStyle.Fill;
                    helpHost.Controls.Add(webBrowser);
                }
                splitContainer2.Panel2Collapsed = false;
                // WebBrowser.Navigate is asynchronous, so the page may still be loading when the
                // setter returns.
                webBrowser.Navigate(value);
            }
        }

        public string Label
        {
            set { label.Text = value; }
        }

        public string HelpPanelLabel
        {
            set { helpPanelLabel.Text = value; }
        }

        public string IExpLabel
        {
            set { iExpLabel.Text = value; }
        }

        /// <summary>Back to the standard view with no control panel, without raising UserEvent.</summary>
        public void Reset()
        {
            // Leaves the explorer, the buttons' visibility and the help pane as they are.
            ButtonSelected = 0;
            ControlPanel = null;
        }
    }
}
