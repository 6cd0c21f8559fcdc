/*
 * Shows a loaded inspection model as a tree with a root named after the inspection and branches
 * for version, model type, camera, trigger, illuminators, outputs, tools and, when present,
 * logical tools. Setting Model subscribes to the model's InspectionEvent, whose handler either
 * rebuilds the whole tree through UpdateView or rewrites the texts and colors of existing nodes
 * through UpdateResult or UpdateFastResult. All three re-run themselves on the UI thread when
 * called from another thread. The node fields hold the branches of the last built tree, and both
 * refresh methods find nodes by position or text inside them, so they only make sense after an
 * UpdateView. Setting Culture reloads localized labels and fonts, and clicking a tool or output
 * node raises a focus event naming it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using VisionToolLibrary5;
using InspManagerDLL;
using System.Reflection;
using System.Data;
using CustomSteps;
using WPFResourceLibrary.Shared;

namespace ObbeVan
{
    /// <summary>
    /// Node clicks and focus loss are reported to the host through the inherited ActivateUserEvent.
    /// </summary>
    public class SVSJobExplorer : JobExplorer
    {
        #region Internal Member Variables

        /// <summary>
        /// Branch nodes of the most recently built tree; UpdateView recreates them and the refresh
        /// methods search their children.
        /// </summary>
        private TreeNode rootNode;
        private TreeNode versionNode;
        private TreeNode modelTypeNode;
        private TreeNode cmosNode;
        private TreeNode triggerNode;
        private TreeNode illNode;
        private TreeNode outputsNode;
        private TreeNode toolsNode;
        private TreeNode logicalToolsNode;
        /// <summary>
        /// Placeholder root shown while no model is set; UpdateCulture relabels it.
        /// </summary>
        private TreeNode treeNode1;
        private SVSInspection inspectionModel;
        private CultureInfo culture;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// True when the next UpdateFastResult must rebuild each tool's detail lines instead of
        /// only recoloring; UpdateView and UpdateResult set it, and UpdateFastResult clears it
        /// after one pass.
        /// </summary>
        private bool _fistStatistic = true;

        /// <summary>
        /// English defaults used until UpdateCulture replaces them from the resource file; branch
        /// texts built from them are also compared case-insensitively in NodeSelected to classify
        /// clicks.
        /// </summary>
        private string defaultRootNode = "No Inspection loaded";
        private string versionNodeName = "Version";
        private string modelTypeNodeName = "Model Type";
        private string cmosNodeName = "Camera Settings";
        private string triggerNodeName = "Trigger";
        private string illNodeName = "Illuminators";
        private string outNodeName = "Outputs";
        /// <summary>
        /// singleOutNodeText is localized and forms the visible label, while singleOutNodeName is
        /// never reloaded and forms the node's Name, so the output identifier NodeSelected sends,
        /// e.g. OUTPUT2, is the same in every culture.
        /// </summary>
        private string singleOutNodeText = "OUT";
        private string singleOutNodeName = "OUTPUT";
        private string toolsNodeName = "Tools";
        private string logicalToolsNodeName = "Logical Tools";
        private string HWrevNodeName = "HW Revision";

        #endregion

        public SVSJobExplorer()
		{
			//
			// Required for Windows Forms Designer support
			//
			InitializeComponent();
            // Replaces the designer placeholder with the treeNode1 field so UpdateCulture can
            // relabel it; the Model = null call then puts that node in the tree.
            treeNode1 = new TreeNode(defaultRootNode, 0, 0);
            Model = null;
		}

        #region Internal Public Methods

        public SVSInspection Model
        {
            get
            {
                return inspectionModel;
            }
            // The handler is removed from the previous model before it is subscribed to the new
            // one, so each event runs once.
            set
            {
                if (inspectionModel != null)
                    inspectionModel.InspectionEvent -=
                        new SVSInspection.InspectionEventHandler(inspectionModel_InspectionEvent);
                inspectionModel = value;
                if (inspectionModel != null)
                {
                    inspectionModel.InspectionEvent +=
                        new SVSInspection.InspectionEventHandler(inspectionModel_InspectionEvent);
                    UpdateView();
                }
                else
                {
                    this.SuspendLayout();

                    treeNode1.Text = defaultRootNode;
                    this.treeView1.Nodes.Clear();
                    this.treeView1.Nodes.Add(treeNode1);

                    this.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Reloads the localized labels for the current culture field and redraws; the Culture
        /// setter stores the culture before calling here, and a call from another thread is re-run
        /// on the UI thread through Invoke.
        /// </summary>
        private void UpdateCulture()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateCultureCallBack(UpdateCulture));
                return;
            }

            ResourceManager myResourceManager =
                new System.Resources.ResourceManager("ObbeVan.Labels.SVSJobExplorer.culture", this.GetType().Assembly);

            // Chinese and Japanese get an 8-point font, all other languages 7-point, for both the
            // control and the tree.
            if (culture.TwoLetterISOLanguageName.Equals("zh") || culture.TwoLetterISOLanguageName.Equals("ja"))
            {
                this.Font = new System.Drawing.Font("Verdana", 8.0F);
                this.treeView1.Font = new System.Drawing.Font("Verdana", 8.0F);
            }
            else
            {
                this.Font = new System.Drawing.Font("Verdana", 7.0F);
                this.treeView1.Font = new System.Drawing.Font("Verdana", 7.0F);
            }

            defaultRootNode = myResourceManager.GetString("defaultTreeRoot_label", culture);
            versionNodeName = myResourceManager.GetString("versionNode", culture);
            modelTypeNodeName = myResourceManager.GetString("modelTypeNode", culture);
            cmosNodeName = myResourceManager.GetString("cmosNode", culture);
            illNodeName = myResourceManager.GetString("illNode", culture);
            triggerNodeName = myResourceManager.GetString("triggerNode", culture);
            outNodeName = myResourceManager.GetString("outNode", culture);
            toolsNodeName = myResourceManager.GetString("toolsNode", culture);
            logicalToolsNodeName = myResourceManager.GetString("logicalToolsNode", culture);
            singleOutNodeText = myResourceManager.GetString("singleOutNode", culture);
            HWrevNodeName = myResourceManager.GetString("hwRev", culture);

            // New labels only reach the display through a redraw: the placeholder is relabeled
            // when no model is set, otherwise the whole tree is rebuilt with the new names.
            if (Model == null)
            {
                this.SuspendLayout();

                treeNode1.Text = defaultRootNode;
                this.treeView1.Nodes.Clear();
                this.treeView1.Nodes.Add(treeNode1);

                this.ResumeLayout();

                this.Update();
            }
            else
                UpdateView();
        }
        
        
        /// <summary>
        /// Routes model events by their type code: 6, 7, 8 and 21 rewrite result texts and colors,
        /// 22 takes the lighter UpdateFastResult path, 11 is ignored, and 5, 13, 9, 10, 12 and any
        /// unlisted code rebuild the whole tree.
        /// </summary>
        private void inspectionModel_InspectionEvent(object sender, InspectionEventArgs se)
        {
            switch (se._eventType)
            {
                case 21:
                    UpdateResult();
                    return;
                case 22:
                    UpdateFastResult();
                    return;
                case 6:
                    UpdateResult();
                    return;
                case 5:
                    UpdateView();
                    return;
                case 7:
                case 8:
                    UpdateResult();
                    return;
                case 13:
                    UpdateView();
                    return;
                case 9:
                case 10:
                case 12:
                    break;
                case 11:
                    return;
            }
            UpdateView();
        }

        /// <summary>
        /// Rewrites the texts and colors of the already built tree from the current model without
        /// recreating its branches, and re-arms _fistStatistic so the next fast refresh rebuilds
        /// tool detail lines.
        /// </summary>
        public void UpdateResult()
        {
            if (treeView1.InvokeRequired)
            {
                this.Invoke(new UpdateResultCallBack(UpdateResult));
                return;
            }

            _fistStatistic = true;
            int i = 0;
            // Inspection Output Node
            if (outputsNode != null)
            {
                // The i-th output node is paired with InspectionOutputParams[i] by position, the
                // order UpdateView added them in; each output node has three children, so the
                // first three entries of outputLines are written.
                System.Collections.IEnumerator myEnumerator = outputsNode.Nodes.GetEnumerator();
                while (myEnumerator.MoveNext())
                {
                    TreeNode tn = (TreeNode)myEnumerator.Current;

                    if (inspectionModel.InspectionOutputParams[i].Result == true)
                        tn.ForeColor = Color.Green;
                    else
                        tn.ForeColor = Color.Red;

                    string[] outputLines = inspectionModel.InspectionOutputParams[i++].ToStringArray(culture);

                    System.Collections.IEnumerator outEnumerator = tn.Nodes.GetEnumerator();
                    int cnt = 0;
                    while (outEnumerator.MoveNext())
                    {
                        ((TreeNode)outEnumerator.Current).Text = outputLines[cnt++];
                    }
                }
            }

            // Inspection Tools
            if (toolsNode != null)
            {
                // Tool nodes were labeled with the first ToStringArray entry in UpdateView, so a
                // tool is found here only when that entry equals its ToolName; the search stops at
                // the first matching node.
                foreach (SVSInspectionElement ielem in inspectionModel.InspectionToolsPool)
                {
                    if (SVSToolFactory.IsLogicalTool(ielem.ToolType) == false)
                    {
                        string toolName = ielem.ToolName;
                        string[] s_elem = ielem.ToStringArray(culture);

                        System.Collections.IEnumerator myEnumerator = toolsNode.Nodes.GetEnumerator();
                        while (myEnumerator.MoveNext())
                        {
                            TreeNode tn = (TreeNode)myEnumerator.Current;

                            if (tn.Text.Equals(toolName))
                            {
                                int cnt = 1;
                                if (s_elem.Length != 0)
                                {
                                    // Entry 0 is the tool's own label, so the node should have one
                                    // child per remaining entry; e.g. 5 entries mean 4 children. A
                                    // different count rebuilds the children, an equal count
                                    // overwrites their texts in place.
                                    if (tn.Nodes.Count != (s_elem.Length - 1))
                                    {
                                        tn.Nodes.Clear();
                                        for (cnt = 1; cnt < s_elem.Length; cnt++)
                                        {
                                            tn.Nodes.Add(new TreeNode(s_elem[cnt], 100, 100));
                                        }
                                    }
                                    else
                                    {
                                        System.Collections.IEnumerator innerEnumerator = tn.Nodes.GetEnumerator();

                                        while (innerEnumerator.MoveNext())
                                        {
                                            if ((cnt > 0) && (cnt < s_elem.Length))
                                                ((TreeNode)innerEnumerator.Current).Text = s_elem[cnt];
                                            else if (cnt >= s_elem.Length)
                                                ((TreeNode)innerEnumerator.Current).Remove();
                                            cnt++;
                                        }
                                    }

                                }
                                // Green marks a passing result and red a failing one, as in the
                                // output branch.
                                if (ielem.Result == true)
                                    tn.ForeColor = Color.Green;
                                else
                                    tn.ForeColor = Color.Red;
                                break;
                            }
                        }
                    }
                }
            }

            // Logical Tools
            if (logicalToolsNode != null)
            {
                foreach (SVSInspectionElement ielem in inspectionModel.InspectionToolsPool)
                {
                    if (SVSToolFactory.IsLogicalTool(ielem.ToolType) == true)
                    {
                        string toolName = ielem.ToolName;
                        string[] s_elem = ielem.ToStringArray(culture);

                        System.Collections.IEnumerator myEnumerator = logicalToolsNode.Nodes.GetEnumerator();
                        while (myEnumerator.MoveNext())
                        {
                            TreeNode tn = (TreeNode)myEnumerator.Current;

                            // Logical tool children are overwritten in place without a count
                            // check, with entry cnt going to the next child starting from entry 1.
                            if (tn.Text.Equals(toolName))
                            {
                                int cnt = 1;
                                if (s_elem.Length != 0)
                                {
                                    System.Collections.IEnumerator innerEnumerator = tn.Nodes.GetEnumerator();

                                    while (innerEnumerator.MoveNext())
                                    {
                                        if (cnt > 0)
                                            ((TreeNode)innerEnumerator.Current).Text = s_elem[cnt];
                                        cnt++;
                                    }

                                }
                                if (ielem.Result == true)
                                    tn.ForeColor = Color.Green;
                                else
                                    tn.ForeColor = Color.Red;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lighter refresh: it passes true as the second ToStringArray argument, rebuilds tool
        /// detail lines only on the first call after UpdateView or UpdateResult, and afterwards
        /// only recolors tool nodes while tracking whether any color changed. Output nodes are
        /// rewritten the same way as in UpdateResult.
        /// </summary>
        public void UpdateFastResult()
        {
            if (treeView1.InvokeRequired)
            {
                this.Invoke(new UpdateFastResultCallBack(UpdateFastResult));
                return;
            }

            bool changed = false;
            int i = 0;
            // Inspection Output Node
            if (outputsNode != null)
            {
                System.Collections.IEnumerator myEnumerator = outputsNode.Nodes.GetEnumerator();
                while (myEnumerator.MoveNext())
                {
                    TreeNode tn = (TreeNode)myEnumerator.Current;

                    if (inspectionModel.InspectionOutputParams[i].Result == true)
                        tn.ForeColor = Color.Green;
                    else
                        tn.ForeColor = Color.Red;

                    string[] outputLines = inspectionModel.InspectionOutputParams[i++].ToStringArray(culture);

                    System.Collections.IEnumerator outEnumerator = tn.Nodes.GetEnumerator();
                    int cnt = 0;
                    while (outEnumerator.MoveNext())
                    {
                        ((TreeNode)outEnumerator.Current).Text = outputLines[cnt++];
                    }
                }
            }

            // Inspection Tools
            if (toolsNode != null)
            {
                foreach (SVSInspectionElement ielem in inspectionModel.InspectionToolsPool)
                {
                    if (SVSToolFactory.IsLogicalTool(ielem.ToolType) == false)
                    {
                        string toolName = ielem.ToolName;
                        string[] s_elem = ielem.ToStringArray(culture,true);

                        System.Collections.IEnumerator myEnumerator = toolsNode.Nodes.GetEnumerator();
                        while (myEnumerator.MoveNext())
                        {
                            TreeNode tn = (TreeNode)myEnumerator.Current;

                            if (tn.Text.Equals(toolName))
                            {
                                // Detail lines are rebuilt once each time _fistStatistic is armed;
                                // later fast refreshes leave them as they are and only update the
                                // color.
                                if (_fistStatistic)
                                {
                                    tn.Nodes.Clear();
                                    for (int cnt = 1; cnt < s_elem.Length; cnt++)
                                    {
                                        tn.Nodes.Add(new TreeNode(s_elem[cnt], 100, 100));
                                    }
                                }

                                if (ielem.Result == true)
                                {
                                    // The color is set only when it differs, so changed records
                                    // whether any node actually switched between green and red.
                                    if (!tn.ForeColor.Equals(Color.Green))
                                    {
                                        changed = true;
                                        tn.ForeColor = Color.Green;
                                    }
                                }

                                else
                                {
                                    if (!tn.ForeColor.Equals(Color.Red))
                                    {
                                        changed = true;
                                        tn.ForeColor = Color.Red;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }

            // Logical Tools
            if (logicalToolsNode != null)
            {
                foreach (SVSInspectionElement ielem in inspectionModel.InspectionToolsPool)
                {
                    if (SVSToolFactory.IsLogicalTool(ielem.ToolType) == true)
                    {
                        string toolName = ielem.ToolName;
                        string[] s_elem = ielem.ToStringArray(culture,true);

                        System.Collections.IEnumerator myEnumerator = logicalToolsNode.Nodes.GetEnumerator();
                        while (myEnumerator.MoveNext())
                        {
                            TreeNode tn = (TreeNode)myEnumerator.Current;

                            if (tn.Text.Equals(toolName))
                            {
                                if (_fistStatistic)
                                {
                                    tn.Nodes.Clear();
                                    for (int cnt = 1; cnt < s_elem.Length; cnt++)
                                    {
                                        tn.Nodes.Add(new TreeNode(s_elem[cnt], 100, 100));
                                    }
                                }
                                if (ielem.Result == true)
                                {
                                    if (!tn.ForeColor.Equals(Color.Green))
                                    {
                                        changed = true;
                                        tn.ForeColor = Color.Green;
                                    }
                                }

                                else
                                {
                                   
                                    if (!tn.ForeColor.Equals(Color.Red))
                                    {
                                        changed = true;
                                        tn.ForeColor = Color.Red;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }

            // The tree is forced to repaint only on the first pass or when some tool color
            // flipped; e.g. a run where every tool keeps its result skips the repaint. Clearing
            // the flag afterwards makes later calls recolor only.
            if (_fistStatistic || changed)
            {
                this.treeView1.Update();
            }
            
            _fistStatistic = false;
        }


        
        /// <summary>
        /// Builds a complete new tree from the model and swaps it in, replacing the branch fields,
        /// and re-arms _fistStatistic so the next fast refresh rebuilds tool detail lines.
        /// </summary>
        public void UpdateView()
        {
            if (treeView1.InvokeRequired)
            {
                this.Invoke(new UpdateViewCallBack(UpdateView));
                return;
            }

            _fistStatistic = true;
            treeView1.SetExStyles();

			// BeginUpdate holds off repainting until EndUpdate at the end, so the old tree stays
			// on screen while the new one is assembled.
			treeView1.BeginUpdate();
           
			
		    rootNode = new TreeNode(inspectionModel.InspectionName,2,2);
			
			// Version
			versionNode = new TreeNode(versionNodeName + ": " + inspectionModel.InspectionVersion.ToString(),3,3);
			rootNode.Nodes.Add(versionNode);

			// Model Type
			modelTypeNode = new TreeNode(modelTypeNodeName + ": " + ParamsTable.GetModelType(Convert.ToByte(inspectionModel.ModelType), culture),3,3);
			rootNode.Nodes.Add(modelTypeNode);

            // Camera Node
            cmosNode = new TreeNode(cmosNodeName, 3, 3);
            // Camera, trigger and illuminator branches get one child per line their parameter
            // object returns; neither refresh method touches them afterwards.
            string[] cmosLines = inspectionModel.InspectionCmosParams.ToStringArray(culture);
            int cnt;
            for (cnt = 0; cnt < cmosLines.Length; cnt++)
            {
                cmosNode.Nodes.Add(new TreeNode(cmosLines[cnt], 100, 100));
            }
            rootNode.Nodes.Add(cmosNode);

            // Trigger Node
            triggerNode = new TreeNode(triggerNodeName, 3, 3);
            string[] triggerLines = inspectionModel.InspectionTriggerParams.ToStringArray(culture);
            for (cnt = 0; cnt < triggerLines.Length; cnt++)
            {
                triggerNode.Nodes.Add(new TreeNode(triggerLines[cnt], 100, 100));
            }
            rootNode.Nodes.Add(triggerNode);
            
            // Illuminators Node
            illNode = new TreeNode(illNodeName, 3, 3);
            string[] illLines = inspectionModel.InspectionIlluminatorParams.ToStringArray(culture);
            for (cnt = 0; cnt < illLines.Length; cnt++)
            {
                illNode.Nodes.Add(new TreeNode(illLines[cnt], 100, 100));
            }
            rootNode.Nodes.Add(illNode);

            // Output Node
            outputsNode = new TreeNode(outNodeName, 3, 3);
            // Outputs are numbered from 1, so the first shows singleOutNodeText followed by 1 and
            // has Name OUTPUT1. Only the first three lines of each output's string array become
            // children, so the array must hold at least three.
            int out_cnt=0;
            foreach(InspOutputParams t in inspectionModel.InspectionOutputParams)
            {
                string[] show_str = t.ToStringArray(culture);
                TreeNode singleOut = new TreeNode(singleOutNodeText+((out_cnt)+1), 100, 100);
                singleOut.Name = singleOutNodeName + ((out_cnt) + 1);
                for (cnt = 0; cnt < 3; cnt++)
                {
                    singleOut.Nodes.Add(new TreeNode(show_str[cnt], 100, 100));
                }
                
                if(t.Result == true)
                    singleOut.ForeColor = Color.Green;
                else
                    singleOut.ForeColor = Color.Red;

                outputsNode.Nodes.Add(singleOut);
                out_cnt++;
            }

            rootNode.Nodes.Add(outputsNode);

            // Tools Node
            toolsNode = new TreeNode(toolsNodeName, 3, 3);

            ArrayList alTools = inspectionModel.InspectionToolsPool;
            // A tool whose string array is empty gets no node, so the refresh methods and
            // NodeSelected can never find it.
            foreach (SVSInspectionElement ielem in alTools)
            {
                if (SVSToolFactory.IsLogicalTool(ielem.ToolType) == false)
                {
                    string[] tool_array = ielem.ToStringArray(culture);
                    if (tool_array.Length != 0)
                    {
                        int icon = GetTreeViewIcon(ielem.ToolType);
                        TreeNode t = new TreeNode(tool_array[0], icon, icon);
                        for (cnt = 1; cnt < tool_array.Length; cnt++)
                        {
                            t.Nodes.Add(new TreeNode(tool_array[cnt], 100, 100));
                        }
                        if (ielem.Result == true)
                            t.ForeColor = Color.Green;
                        else
                            t.ForeColor = Color.Red;
                        toolsNode.Nodes.Add(t);
                    }
                }
            }
            rootNode.Nodes.Add(toolsNode);

            // Logical Tools Node
            if( inspectionModel.LogicalTool != null)
            {
                logicalToolsNode = new TreeNode(logicalToolsNodeName, 3, 3);
                alTools = inspectionModel.InspectionToolsPool;
                foreach (SVSInspectionElement ielem in alTools)
                {
                    if (SVSToolFactory.IsLogicalTool(ielem.ToolType) == true)
                    {
                        string[] tool_array = ielem.ToStringArray(culture);
                        if (tool_array.Length != 0)
                        {
                            int icon = GetTreeViewIcon(ielem.ToolType);
                            TreeNode t = new TreeNode(tool_array[0], icon, icon);
                            for (cnt = 1; cnt < tool_array.Length; cnt++)
                            {
                                t.Nodes.Add(new TreeNode(tool_array[cnt], 100, 100));
                            }
                            if (ielem.Result == true)
                                t.ForeColor = Color.Green;
                            else
                                t.ForeColor = Color.Red;

                            logicalToolsNode.Nodes.Add(t);
                        }
                    }
                }
                rootNode.Nodes.Add(logicalToolsNode);
            }

            // Clearing and adding inside the BeginUpdate block swaps the old tree for the new one
            // in one repaint; the root shows its branches and both tool branches open fully.
            treeView1.Nodes.Clear();
			treeView1.Nodes.Add(rootNode);
            rootNode.Expand();
            toolsNode.ExpandAll();
            if (logicalToolsNode != null)
                logicalToolsNode.ExpandAll();

			treeView1.EndUpdate();
        }
        
        /// <summary>
        /// Maps a tool type to its index in imageList1 as filled in InitializeComponent; several
        /// types share an index, and any type not listed falls back to 5.
        /// </summary>
        private int GetTreeViewIcon(ToolType ToolType)
        {
            switch (ToolType)
            {
                case ToolType.Width:
                    return 6;
                case ToolType.Contrast:
                    return 8;
                case ToolType.MultiContrast:
                    return 21;
                case ToolType.Brightness:
                    return 7;
                case ToolType.EdgeCount:
                    return 9;
                case ToolType.PositionEval:
                    return 12;
                case ToolType.ContourMatch:
                    return 11;
                case ToolType.PatternMatch:
                    return 5;
                case ToolType.ContourMatchEx:
                    return 11;
                case ToolType.FindObjectsCounter:
                    return 25;
                case ToolType.FindObjectsMatch:
                    return 26;
                case ToolType.DetectFinder:
                    return 27;
                case ToolType.ContourMatch_360:
                    return 21;  // 360 là foto bro stesso di Multi Contrast
                case ToolType.TrackingTool:
                    return 10;
                case ToolType.TrackingToolEx:
                    return 10;
                case ToolType.Area:
                case ToolType.ShuffleCount:
                    return 23;
                case ToolType.DataCode:
                case ToolType.BarCode:
                    return 22;
                case ToolType.QRCode:
                case ToolType.MicroQRCode:
                    return 28;
                case ToolType.LogicAnd:
                    return 13;
                case ToolType.MajorityVote:
                    return 14;
                case ToolType.LogicNand:
                    return 15;
                case ToolType.LogicNor:
                    return 16;
                case ToolType.LogicNot:
                    return 17;
                case ToolType.LogicOr:
                    return 18;
                case ToolType.LogicXnor:
                    return 19;
                case ToolType.LogicXor:
                    return 20;
                default:
                    return 5;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Every mouse click on a node, including one on the already selected node, goes to
        /// NodeSelected.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            NodeSelected(e.Node);
        }

        /// <summary>
        /// Works out which tool or output a clicked node belongs to from its depth: level 1 is a
        /// branch, level 2 a tool or single output, level 3 one of their detail lines. Branch texts
        /// are compared case-insensitively with the current localized names. E.g. clicking a detail
        /// line under OUT2 yields OUTPUT2 from the parent's Name, and clicking the outputs branch
        /// yields OUTPUT. A node matching none of these raises no event.
        /// </summary>
        private void NodeSelected(TreeNode selectedNode)
        {
            if (selectedNode == null) return;

            Console.WriteLine("Selezionato nodo: " + selectedNode.Text + " " + selectedNode.Level);

            string tToolName = "";
            if (selectedNode.Level == 2 && selectedNode.Parent.Text.ToUpper().Equals(toolsNodeName.ToUpper()))
                tToolName = selectedNode.Text;
            if (selectedNode.Level == 3 && selectedNode.Parent.Parent.Text.ToUpper().Equals(toolsNodeName.ToUpper()))
                tToolName = selectedNode.Parent.Text;

            if (selectedNode.Level == 2 && selectedNode.Parent.Text.ToUpper().Equals(logicalToolsNodeName.ToUpper()))
                tToolName = selectedNode.Text;
            if (selectedNode.Level == 3 && selectedNode.Parent.Parent.Text.ToUpper().Equals(logicalToolsNodeName.ToUpper()))
                tToolName = selectedNode.Parent.Text;

            if (selectedNode.Level == 1 && selectedNode.Text.ToUpper().Equals(outNodeName.ToUpper()))
                tToolName = "OUTPUT";
            if (selectedNode.Level == 2 && selectedNode.Parent.Text.ToUpper().Equals(outNodeName.ToUpper()))
                tToolName = selectedNode.Name;
            if (selectedNode.Level == 3 && selectedNode.Parent.Parent.Text.ToUpper().Equals(outNodeName.ToUpper()))
                tToolName = selectedNode.Parent.Name;

            if (!tToolName.Equals(""))
                this.ActivateUserEvent(new UserEventArgs(0, BLayout.JobExplorerControl.ACTION_LAYER_FOCUSED, tToolName));

        }

        #endregion

        /// <summary>
        /// Losing focus reports to the host with no tool name, as opposed to the named event
        /// NodeSelected raises.
        /// </summary>
        private void treeView1_LostFocus(object sender, EventArgs e)
        {
            this.ActivateUserEvent(new UserEventArgs(0, 2, null));
        }

        /// <summary>
        /// Parameterless delegates used to re-run the update methods on the UI thread through
        /// Invoke.
        /// </summary>
        private delegate void UpdateCultureCallBack();
        private delegate void UpdateViewCallBack();
        private delegate void UpdateResultCallBack();
        private delegate void UpdateResult2CallBack();
        private delegate void UpdateFastResultCallBack();
        #region Properties
        /// <summary>
        /// Setting the culture immediately reloads labels and redraws; until it is set the English
        /// defaults stay, and the same culture is passed to every ToStringArray call.
        /// </summary>
        public CultureInfo Culture
        {
            get { return culture; }
            set
            {
                culture = value;
                UpdateCulture();
            }
        }
        #endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The image list is created on components, so it is released with it here.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
            base.Dispose(disposing);
		}

		/// <summary>
		/// Loads the icons into imageList1 at the fixed indices GetTreeViewIcon returns, docks the
		/// tree to fill the control and hooks the click and focus-loss handlers.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SVSJobExplorer));
            TreeNode treeNode1 = new TreeNode("No Inspection loaded");
            this.components = new System.ComponentModel.Container();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.Images.SetKeyName(0, "1");
            this.imageList1.Images.SetKeyName(1, "2");
            this.imageList1.Images.SetKeyName(2, "5");
            this.imageList1.Images.SetKeyName(3, "3");
            this.imageList1.Images.SetKeyName(4, "4");
            this.imageList1.Images.SetKeyName(5, "width_16x16.png");
            this.imageList1.Images.SetKeyName(6, "brightness_16x16.png");
            this.imageList1.Images.SetKeyName(7, "contourmatch_16x16.png");
            this.imageList1.Images.SetKeyName(8, "contrast_16x16.png");
            this.imageList1.Images.SetKeyName(9, "edgecount_16x16.png");
            this.imageList1.Images.SetKeyName(10, "patternmatch_16x16.png");
            this.imageList1.Images.SetKeyName(11, "position_16x16.png");
            this.imageList1.Images.SetKeyName(12, "ocv_16x16.png");
            this.imageList1.Images.SetKeyName(13, "and_16x16.png");
            this.imageList1.Images.SetKeyName(14, "majority_16x16.png");
            this.imageList1.Images.SetKeyName(15, "nand_16x16.png");
            this.imageList1.Images.SetKeyName(16, "nor_16x16.png");
            this.imageList1.Images.SetKeyName(17, "not_16x16.png");
            this.imageList1.Images.SetKeyName(18, "or_16x16.png");
            this.imageList1.Images.SetKeyName(19, "xnor_16x16.png");
            this.imageList1.Images.SetKeyName(20, "xor_16x16.png");
            this.imageList1.Images.SetKeyName(21, "pm360_16x16.png");
            this.imageList1.Images.SetKeyName(22, "barcode_16x16.png");
            this.imageList1.Images.SetKeyName(23, "datamatrix_16x16.png");
            this.imageList1.Images.SetKeyName(24, "patternmatch_count_16x16.png.png");
            this.imageList1.Images.SetKeyName(25, "contour_counter_trans.gif");
            this.imageList1.Images.SetKeyName(26, "contour_match_trans.gif");
            this.imageList1.Images.SetKeyName(27, "detect_finder_trans.gif");
            this.imageList1.Images.SetKeyName(28, "qrcode_16x16.png");
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Font = new System.Drawing.Font("Verdana", 7F);
            this.treeView1.LineColor = System.Drawing.Color.Black;
            treeNode1.Name = "Node0";
            treeNode1.Text = "No Inspection loaded";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { treeNode1 });
            this.treeView1.Size = new System.Drawing.Size(300, 99);
            this.treeView1.LostFocus += new System.EventHandler(this.treeView1_LostFocus);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // 
            // SVSJobExplorer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = new System.Drawing.Font("Verdana", 7F);
            this.Name = "SVSJobExplorer";
            this.Controls.Add(this.treeView1);
            this.Size = new System.Drawing.Size(300, 99);
            this.ResumeLayout(false);
		}
		#endregion


    }
}
