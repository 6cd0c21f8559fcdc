/*
 * A WinForms panel that shows an inspection model's adjustable flags as a checkbox tree and writes
 * each check change back to the model. Assigning Model subscribes the panel to the model's
 * InspectionEvent, and the tree is rebuilt on each such event, on assignment and on each Culture
 * change. Top-level nodes hold model-wide, CMOS, trigger and illuminator flags; each Tool gets a
 * parent node whose children are its flags. UpdateTreeView and UpdateCulture may be reached from
 * other threads, so both re-enter themselves on the UI thread through Invoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VisionToolLibrary5;
using InspManagerDLL;
using System.Globalization;
using System.Resources;
using Microsoft.Win32;

namespace PelraLor
{
    public partial class RunSettingsPanelAdv2 : ControlPanel
    {
        /// <summary>
        /// Delegate types that let UpdateCulture and UpdateTreeView pass themselves to
        /// Control.Invoke.
        /// </summary>
        private delegate void UpdateCultureCallBack();
        private delegate void UpdateTreeViewCallBack();
        private ResourceManager rm;
        /// <summary>
        /// Used for the group box label and for every flag display name, so it must be set through
        /// Culture for the tree text to follow it.
        /// </summary>
        private CultureInfo culture = CultureInfo.CurrentCulture;
        private SYMENIAInspection inspectionModel = null;
        #region Constructor              ------------------------------------------------------

        public RunSettingsPanelAdv2()
        {
            this._viewType = ViewType.PlainControlView;

            InitializeComponent();

            // Resource set holding the group box caption under the key "groupBox1".
            rm = new ResourceManager("PelraLor.Labels.RunSettingsPanel.culture", this.GetType().Assembly);
        }

        #endregion Constructor                                                            
        #region Public methods ------------------------------------

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
        }

        public SYMENIAInspection Model
        {
            get { return inspectionModel; }
            set
            {
                // A new delegate for the same method and instance compares equal to the one added
                // earlier, so this removal detaches the handler from the old model.
                if (inspectionModel != null)
                    inspectionModel.InspectionEvent -= new SYMENIAInspection.InspectionEventHandler(inspectionModel_InspectionEvent);
                inspectionModel = value;
                if(inspectionModel != null)
                {
                    // Assigning null only unsubscribes; the tree keeps its old nodes because
                    // UpdateTreeView returns early without a model.
                    UpdateTreeView();
                    
                    // Each assignment of a non-null model adds one subscription. The handler
                    // attached to the previous model is removed first.
                    inspectionModel.InspectionEvent += new SYMENIAInspection.InspectionEventHandler(inspectionModel_InspectionEvent);
                }
            }
        }

        /// <summary>
        /// May be raised off the UI thread; UpdateTreeView marshals itself, and the whole tree is
        /// rebuilt whatever the event carries.
        /// </summary>
        void inspectionModel_InspectionEvent(object sender, InspectionEventArgs se)
        {
            UpdateTreeView();
        }

        private void UpdateCulture()
        {
            // Invoke is synchronous, so the caller returns only after the UI thread has applied
            // the culture.
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateCultureCallBack(UpdateCulture));
            }
            else
            {
                this.SuspendLayout();
                // Chinese and Japanese text gets an 8 pt font, every other language 7 pt.
                if (culture.TwoLetterISOLanguageName.Equals("zh") || culture.TwoLetterISOLanguageName.Equals("ja"))
                {
                    treeView1.Font = new System.Drawing.Font("Verdana", 8F);
                    groupBox1.Font = new System.Drawing.Font("Verdana", 8F);
                }
                else
                {
                    treeView1.Font = new System.Drawing.Font("Verdana", 7F);
                    groupBox1.Font = new System.Drawing.Font("Verdana", 7F);
                }

                groupBox1.Text = rm.GetString("groupBox1", culture);


                // Rebuilt so the flag names are fetched again for the new culture.
                UpdateTreeView();
                this.ResumeLayout();
            }
        }

        
        public CultureInfo Culture
        {
            set
            {
                culture = value;
                UpdateCulture();
            }
            get
            {
                return culture;
            }
        }

        public override string GetHelpFile()
        {
            return "Step3_RunSettings";
        }

        /// <summary>
        /// AfterCheck also fires when Checked is set in code, which the tool branch below relies on
        /// to reach the child nodes.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this.inspectionModel == null)
                return;

            // Tool nodes hold no flag themselves; setting each child raises AfterCheck again and
            // lands in the last branch, which writes that child's flag. Unchecking a tool with two
            // flags thus makes two SetAdjustableFlag calls and raises two events.
            if (e.Node.Tag as string == "TOOL")
            {
                foreach (TreeNode childNode in e.Node.Nodes)
                {
                    childNode.Checked = e.Node.Checked;
                }
            }
            else if(e.Node.Level == 0)
            {
                // The flag collections are searched in the order model, CMOS, illuminator,
                // trigger; only the first one holding the tag is written, and a tag found in none
                // changes nothing and raises no event.
                if (Array.IndexOf<string>(this.inspectionModel.AdjustableFlags, e.Node.Tag as string) >= 0)
                {
                    this.inspectionModel.SetAdjustableFlag(e.Node.Tag as string, e.Node.Checked); 
                    // Tells listeners the inspection changed after each single flag write.
                    ActivateUserEvent(new UserEventArgs((int)ModelEventSource.RunSettings, ModelEventId.InspectionChanged, 1));                    
                }
                else if (Array.IndexOf<string>(this.inspectionModel.InspectionCmosParams.AdjustableFlags, e.Node.Tag as string) >= 0)
                {
                    this.inspectionModel.InspectionCmosParams.SetAdjustableFlag(e.Node.Tag as string, e.Node.Checked);
                    ActivateUserEvent(new UserEventArgs((int)ModelEventSource.RunSettings, ModelEventId.InspectionChanged, 1));
                }
                else if (Array.IndexOf<string>(this.inspectionModel.InspectionIlluminatorParams.AdjustableFlags, e.Node.Tag as string) >= 0)
                {
                    this.inspectionModel.InspectionIlluminatorParams.SetAdjustableFlag(e.Node.Tag as string, e.Node.Checked);
                    ActivateUserEvent(new UserEventArgs((int)ModelEventSource.RunSettings, ModelEventId.InspectionChanged, 1));
                }
                else
                {
                    if (Array.IndexOf<string>(this.inspectionModel.InspectionTriggerParams.AdjustableFlags, e.Node.Tag as string) >= 0)
                    {
                        this.inspectionModel.InspectionTriggerParams.SetAdjustableFlag(e.Node.Tag as string, e.Node.Checked);
                        ActivateUserEvent(new UserEventArgs((int)ModelEventSource.RunSettings, ModelEventId.InspectionChanged, 1));
                    }
                }
            }
            else
            {
                // Child nodes are matched to their tool by the parent's text, which UpdateTreeView
                // sets to ToolName; every tool with that name that has the flag is updated.
                foreach (LogicalTool tool in this.inspectionModel.InspectionToolsPool)
                {
                    if (tool.ToolName.Equals(e.Node.Parent.Text))
                    {
                        if (Array.IndexOf<string>(tool.AdjustableFlags, e.Node.Tag as string) >= 0)
                        {
                            tool.SetAdjustableFlag(e.Node.Tag as string, e.Node.Checked);
                            ActivateUserEvent(new UserEventArgs((int)ModelEventSource.RunSettings, ModelEventId.InspectionChanged, 1));
                        }
                    }
                }
            }
        }

        private void UpdateTreeView()
        {
            if(inspectionModel == null)
                return;
            // The null check runs before marshaling, so no Invoke happens without a model.
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateTreeViewCallBack(UpdateTreeView));
            }
            else
            {
                treeView1.SuspendLayout();
                // All nodes, including any expanded state, are discarded and recreated on each
                // rebuild.
                treeView1.Nodes.Clear();
                // Each flag string is both the resource key for its display text and the node Tag
                // that treeView1_AfterCheck uses to find the flag again.
                ResourceManager flagNames = new ResourceManager("PelraLor.Labels.AdjustableFlagsNames.culture", this.GetType().Assembly);

                foreach (string flag in inspectionModel.AdjustableFlags)
                {
                    TreeNode node = new TreeNode(flagNames.GetString(flag, culture));
                    // Checked is set before the node is added to the tree, so building the tree
                    // raises no AfterCheck and writes nothing back to the model.
                    node.Checked = inspectionModel.GetAdjustableFlag(flag);
                    node.Tag = flag;
                    treeView1.Nodes.Add(node);
                }
                foreach (string flag in inspectionModel.InspectionCmosParams.AdjustableFlags)
                {
                    TreeNode node = new TreeNode(flagNames.GetString(flag, culture));
                    node.Checked = inspectionModel.InspectionCmosParams.GetAdjustableFlag(flag);
                    node.Tag = flag;
                    treeView1.Nodes.Add(node);
                }
                foreach (string flag in inspectionModel.InspectionTriggerParams.AdjustableFlags)
                {
                    TreeNode node = new TreeNode(flagNames.GetString(flag, culture));
                    node.Checked = inspectionModel.InspectionTriggerParams.GetAdjustableFlag(flag);
                    node.Tag = flag;
                    treeView1.Nodes.Add(node);
                }
                foreach (string flag in inspectionModel.InspectionIlluminatorParams.AdjustableFlags)
                {
                    TreeNode node = new TreeNode(flagNames.GetString(flag, culture));
                    node.Checked = inspectionModel.InspectionIlluminatorParams.GetAdjustableFlag(flag);
                    node.Tag = flag;
                    treeView1.Nodes.Add(node);
                }
                foreach (LogicalTool tool in inspectionModel.InspectionToolsPool)
                {
                    // Only tools that are Tool instances are listed; other LogicalTool entries get
                    // no node.
                    if (tool is Tool)
                    {
                        TreeNode node = new TreeNode(tool.ToolName);
                        node.Tag = "TOOL";
                        // The parent is checked when at least one child is: flags false, true,
                        // false give a checked parent.
                        bool anyFlagSet = false;
                        foreach (string flag in tool.AdjustableFlags)
                        {
                            TreeNode childNode = new TreeNode(flagNames.GetString(flag, culture));
                            childNode.Tag = flag;
                            childNode.Checked = tool.GetAdjustableFlag(flag);
                            if(childNode.Checked)
                                anyFlagSet = true;
                            node.Nodes.Add(childNode);
                        }
                        node.Checked = anyFlagSet;
                        treeView1.Nodes.Add(node);
                    }
                }
                treeView1.ResumeLayout();
            }
        }
        #endregion Public methods                                                      ---------
        #region Dispose              ------------------------------------------------------

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Detaches from the model so a disposed panel is no longer called back by
            // InspectionEvent.
            if (disposing && inspectionModel != null)
            {
                inspectionModel.InspectionEvent -= new SYMENIAInspection.InspectionEventHandler(inspectionModel_InspectionEvent);
            }
            base.Dispose(disposing);
        }

        #endregion Dispose                                                            
        #region Component Designer generated code ----------------

        private IContainer components = null;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private TreeView treeView1;

        /// <summary>
        /// Sets design-time defaults; the "Results selection" caption and fonts stay until a
        /// Culture is assigned.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.treeView1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("Verdana", 7F);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(302, 284);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Results selection";
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Font = new System.Drawing.Font("Verdana", 7F);
            this.treeView1.ForeColor = System.Drawing.Color.DarkBlue;
            this.treeView1.Location = new System.Drawing.Point(3, 15);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(296, 266);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 212F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(302, 284);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // RunSettingsPanelAdv2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Verdana", 7F);
            this.ForeColor = System.Drawing.Color.DarkBlue;
            this.Name = "RunSettingsPanelAdv2";
            this.Size = new System.Drawing.Size(302, 284);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code                                      ---------
    }
}
