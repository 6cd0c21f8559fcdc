/*
 * Lists the sensors found by discovery in a read-only grid, one row per reply record, and turns
 * the find, connect and change-address buttons into DISCOVERY_EVENTS actions. Each row keeps its
 * whole '&'-separated record in its Tag, so the selected row supplies both the record sent with an
 * event and the IP, name and mask fields read through the current* properties. SetRow and ClearAll
 * may be called from a worker thread and marshal themselves onto the UI thread. UpdateButtons runs
 * after every selection change, add and clear, so the buttons always match the selected record.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DotNetSkin.SkinControls;
using PelraLor.Labels;
using VisionToolLibrary5;

namespace PelraLor
{
    /// <summary>
    /// The sensors found on the network. Each row comes from a discovery record
    /// "SVSDISCOVERREPLY&amp;MAC&amp;IP&amp;NAME&amp;MASK&amp;...&amp;TRUE|FALSE", the last field telling
    /// whether the sensor answers a ping. UserEvent actions: DISCOVERY_EVENTS.FINDSVS searches again,
    /// CONNECT connects to the chosen (reachable) sensor, FINDSVSIP changes its address (value: its record).
    /// </summary>
    public class DiscoveryPane : ControlPanel
    {
        /// <summary>
        /// Delegate types used to re-enter ClearAll and SetRow through Control.Invoke.
        /// </summary>
        private delegate void ClearAllCallBack();
        private delegate void SetRowCallBack(string record);
        private CultureInfo culture = CultureInfo.CurrentCulture;
        private readonly GroupBox groupBox1 = new GroupBox { Dock = DockStyle.Fill };
        private readonly DataGridView dataGridView1 = new DataGridView();
        private readonly SkinButton findButton = new SkinButton(), connectButton = new SkinButton(), changeIpButton = new SkinButton();

        public DiscoveryPane()
        {
            this._viewType = ViewType.PlainControlView;
            this.BackColor = Color.White;
            this.Font = new Font("Verdana", 7F);
            this.ForeColor = Color.DarkBlue;
            this.Size = new Size(302, 300);
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.MultiSelect = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Two columns: name first, then IP, filled in that order by SetRow.
            dataGridView1.Columns.Add("name", "");
            dataGridView1.Columns.Add("ip", "");
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.AddRange(new Control[] { findButton, connectButton, changeIpButton });
            groupBox1.Controls.Add(dataGridView1);
            groupBox1.Controls.Add(buttons);
            this.Controls.Add(groupBox1);
            findButton.Click += delegate { ActivateUserEvent(new UserEventArgs(0, (int)DISCOVERY_EVENTS.FINDSVS, null)); };
            connectButton.Click += delegate
            {
                // With no selected row the click does nothing; the button is normally disabled
                // then anyway.
                if (SelectedRecord != null)
                    ActivateUserEvent(new UserEventArgs(0, (int)DISCOVERY_EVENTS.CONNECT, SelectedRecord));
            };
            changeIpButton.Click += delegate
            {
                if (SelectedRecord != null)
                    ActivateUserEvent(new UserEventArgs(0, (int)DISCOVERY_EVENTS.FINDSVSIP, SelectedRecord));
            };
            dataGridView1.SelectionChanged += delegate { UpdateButtons(); };
            UpdateCulture();
            UpdateButtons();
        }

        public CultureInfo Culture
        {
            get { return culture; }
            set { culture = value; UpdateCulture(); }
        }

        private void UpdateCulture()
        {
            // The culture is set on the resource class itself, so it applies to every later read
            // of DiscoveryPane_culture, not only this pane's.
            DiscoveryPane_culture.Culture = culture;
            groupBox1.Text = DiscoveryPane_culture.groupBox1;
            dataGridView1.Columns[0].HeaderText = DiscoveryPane_culture.dataGridView1_column1;
            dataGridView1.Columns[1].HeaderText = DiscoveryPane_culture.dataGridView1_column2;
            findButton.Text = DiscoveryPane_culture.skinButton1;
            connectButton.Text = DiscoveryPane_culture.skinButton2;
            changeIpButton.Text = DiscoveryPane_culture.skinButton3;
        }

        /// <summary>The record of the selected row, or null.</summary>
        private string SelectedRecord
        {
            // The Tag holds the full discovery record that SetRow stored with the row.
            get { return dataGridView1.CurrentRow == null ? null : (string)dataGridView1.CurrentRow.Tag; }
        }

        private string SelectedField(int index)
        {
            // With no selection the record is empty and splits into a single empty field. Indexes
            // 2, 3 and 4 give IP, name and mask; a field past the end comes back as an empty
            // string, e.g. a four-field record has no mask.
            string[] fields = (SelectedRecord ?? "").Split('&');
            return index < fields.Length ? fields[index] : "";
        }

        /// <summary>Whether the sensor of the record answers a ping (its last field is TRUE).</summary>
        private static bool Answers(string record)
        {
            string[] fields = record.Split('&');
            // Only the last field is tested, ignoring case, so "true" also counts; an empty record
            // gives a single empty field and therefore false.
            return fields[fields.Length - 1].ToUpper() == "TRUE";
        }

        /// <summary>A sensor that does not answer a ping can only get a new address.</summary>
        private void UpdateButtons()
        {
            string record = SelectedRecord;
            connectButton.Enabled = record != null && Answers(record);
            changeIpButton.Enabled = record != null;
        }

        public string currentIp { get { return SelectedField(2); } }

        public string currentName { get { return SelectedField(3); } }

        public string currentMask { get { return SelectedField(4); } }

        /// <summary>Adds one discovery record as a row: name and IP, greyed when the sensor does not answer.</summary>
        public void SetRow(string record)
        {
            // Called from a worker thread, the call is re-sent to the UI thread with Invoke, which
            // waits for it to finish before returning.
            if (this.InvokeRequired)
            {
                this.Invoke(new SetRowCallBack(SetRow), new object[] { record });
                return;
            }
            string[] fields = record.Split('&');
            // Records with fewer than four fields lack a name and are dropped without adding a
            // row.
            if (fields.Length < 4)
                return;
            // Shows field 3 (name) and field 2 (IP); the whole record goes into the row's Tag for
            // later events and field reads.
            int row = dataGridView1.Rows.Add(fields[3], fields[2]);
            dataGridView1.Rows[row].Tag = record;
            if (!Answers(record))
                dataGridView1.Rows[row].DefaultCellStyle.ForeColor = SystemColors.GrayText;
            // The new row can become the current row, so the buttons are refreshed here.
            UpdateButtons();
        }

        /// <summary>Removes every row; callable from a worker thread.</summary>
        public void ClearAll()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ClearAllCallBack(ClearAll));
                return;
            }
            // Clearing removes the current row, after which SelectedRecord is null and both record
            // buttons turn off.
            dataGridView1.Rows.Clear();
            UpdateButtons();
        }

        public void ClearView()
        {
            // Same as ClearAll, including the thread marshaling.
            ClearAll();
        }
    }
}
