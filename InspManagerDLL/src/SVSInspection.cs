/*
 * Holds one inspection's tool pool, its four outputs and its image-saving block, and moves all of
 * them to and from an XML document. Tools live in the inherited _toolsPool. Every output, the
 * image-saving block and each loaded tool gets that same pool object as AllowedInputs, so their
 * inputs are references into it. Loading rebuilds the pool from the Tool elements first. Only then
 * does it resolve each Input name against the finished pool, so a tool may name one that appears
 * later in the file. The bytestream version decides which parts are written and whether names stay
 * ASCII; it is set at construction, by ConvertVersion or by a loaded document.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Xml;
using InspManagerDLL.TCPSupport;
using VisionToolLibrary5;
using WPFResourceLibrary.Shared;

namespace InspManagerDLL
{
    /// <summary>
    /// One inspection ("job"): its tools, four outputs, image saving, camera, trigger and
    /// illuminator blocks and results. It is saved as XML in the project files and as a byte
    /// stream for the sensor and the simulator (SVSInspection.Stream.cs), and reads the result
    /// blocks that they send back.
    /// </summary>
    public partial class SVSInspection : SYMENIAInspection
    {
        /// <summary>Model types (0 is the interactive model): production, GPIO-only, and unknown.</summary>
        public const int PRODUCTION = 1;
        public const int UNDEFINED = 255;
        public const int GPIO = 2;

        /// <summary>
        /// Raised after each AddTool call and at the end of a document load.
        /// </summary>
        internal const int EVENT_LOADED = 5;
        /// <summary>
        /// Raised once ConvertVersion has retagged every tool in the pool.
        /// </summary>
        internal const int EVENT_CONVERTED = 13;
        internal const int EVENT_RESULTS = 21;
        internal const int EVENT_FAST_RESULTS = 22;

        /// <summary>
        /// ResetOutputs allocates exactly this many outputs, and loading ignores any Output element
        /// beyond it.
        /// </summary>
        private const int OUTPUTS = 4;
        /// <summary>
        /// Loading rejects a document whose root element has any other name.
        /// </summary>
        private const string XML_ROOT = "SVSInspection";

        private string _name = "";
        private InspVersion _version;
        private int _modelType;
        private int _preRunMode;
        private int _hwRevision;
        private InspOutputParams[] _outputs;
        private InspImgSavingParams _imgSaving;
        /// <summary>
        /// Holds the three signal modes built in the constructor; LinkOutputs hands this same list
        /// to every output.
        /// </summary>
        private ArrayList _outputModes = new ArrayList();
        /// <summary>
        /// Starts at -1 until a result is stored, so CurExecutionResult reads false for a fresh
        /// inspection.
        /// </summary>
        private int _intResult = -1;
        private string _resultString = "";
        private bool _updateOutputs = true;

        /// <summary>
        /// Starts at the bytestream version named by VersionStrings.VSTR_5_0.
        /// </summary>
        public SVSInspection() : this(VersionStrings.VSTR_5_0)
        {
        }

        public SVSInspection(string bytestreamVersion)
        {
            // The version is set before anything else, so later version checks see it. The outputs
            // built by ResetOutputs here get the signal modes only when a document is loaded,
            // through LinkOutputs.
            _version = new InspVersion(bytestreamVersion);
            _outputModes.Add(new LogicalOutputMode(OUTPUT_MODES.BUSY_READY));
            _outputModes.Add(new LogicalOutputMode(OUTPUT_MODES.ERROR));
            _outputModes.Add(new LogicalOutputMode(OUTPUT_MODES.TOGGLE));
            ResetOutputs();
        }

        /// <summary>
        /// Discards the current outputs and image-saving block and their inputs, and builds fresh
        /// ones tied to the current pool. Loading calls it right after clearing the pool, so no
        /// output keeps a reference to a removed tool.
        /// </summary>
        private void ResetOutputs()
        {
            _outputs = new InspOutputParams[OUTPUTS];
            for (int i = 0; i < OUTPUTS; i++)
            {
                _outputs[i] = new InspOutputParams();
                // The pool object itself is shared, not copied, so tools added later can be chosen
                // as inputs without relinking.
                _outputs[i].AllowedInputs = _toolsPool;
            }
            _imgSaving = new InspImgSavingParams();
            _imgSaving.AllowedInputs = _toolsPool;
        }

        #region Properties

        public string InspectionName
        {
            get { return _name; }
            set { _name = value; }
        }

        public InspVersion InspectionVersion
        {
            get { return _version; }
        }

        public int ModelType
        {
            get { return _modelType; }
            set { _modelType = value; }
        }

        /// <summary>1 = teach/preview, 0 = execute; passed on to every tool.</summary>
        public int PreRunMode
        {
            get { return _preRunMode; }
            // Pushes the mode into every tool now in the pool. A tool added later through AddTool
            // keeps its own value until this setter runs again.
            set
            {
                _preRunMode = value;
                foreach (LogicalTool tool in _toolsPool)
                    tool.PreRunMode = value;
            }
        }

        /// <summary>Lowest sensor hardware revision that the inspection needs.</summary>
        public int HW_Revision
        {
            get { return _hwRevision; }
            set { _hwRevision = value; }
        }

        public InspOutputParams[] InspectionOutputParams
        {
            get { return _outputs; }
            set { _outputs = value; }
        }

        /// <summary>The output modes that are signals rather than tools (LogicalOutputMode).</summary>
        public ArrayList OUTPUTMODES
        {
            get { return _outputModes; }
        }

        public InspImgSavingParams ImageSavingMode
        {
            get { return _imgSaving; }
        }

        public bool HasLocator
        {
            get { return Locator != null; }
        }

        public LogicalTool Locator
        {
            get { return FirstTool(1); }
        }

        /// <summary>The first tool that is neither a locator nor a logical tool.</summary>
        public LogicalTool Control
        {
            get { return FirstTool(0); }
        }

        /// <summary>The first logical tool (gate), or null.</summary>
        public LogicalTool LogicalTool
        {
            get { return FirstTool(2); }
        }

        /// <summary>0 = control tool, 1 = locator, 2 = logical tool.</summary>
        private LogicalTool FirstTool(int kind)
        {
            // Classifies each tool in pool order and returns the first one of the requested kind,
            // or null if there is none. The locator test is made before the gate test, so a type
            // that passes both counts as a locator. Example: a pool of an EdgeLocator, a
            // BRIGHTNESS tool and an AND gives EdgeLocator for kind 1, BRIGHTNESS for kind 0 and
            // AND for kind 2.
            foreach (LogicalTool tool in _toolsPool)
            {
                int k = SVSToolFactory.IsLocator(tool.ToolType) ? 1 : SVSToolFactory.IsLogicalTool(tool.ToolType) ? 2 : 0;
                if (k == kind)
                    return tool;
            }
            return null;
        }

        /// <summary>Pass/fail of the last run (result code 0).</summary>
        public bool CurExecutionResult
        {
            // Only code 0 passes, so the initial -1 reads as a fail.
            get { return _intResult == 0; }
        }

        /// <summary>Result code of the last run: 0 pass, other values fail.</summary>
        public int IntResult
        {
            get { return _intResult; }
        }

        public string ResultString
        {
            get { return _resultString; }
            set { _resultString = value; }
        }

        /// <summary>Separator of the result string.</summary>
        public char Semicolon
        {
            get { return ';'; }
        }

        /// <summary>
        /// Whether the next result block also sets the outputs and image saving; it holds for one
        /// load and is then true again.
        /// </summary>
        public bool UpdateOutputs
        {
            get { return _updateOutputs; }
            set { _updateOutputs = value; }
        }

        public int CurPartCounter { get; set; }
        public int CurPartPassCounter { get; set; }
        public int CurPartFailCounter { get; set; }
        public double CurWorstExecutionTime { get; set; }
        public double CurGrabTime { get; set; }
        public double CurExecutionTime { get; set; }
        public double CurOutputTime { get; set; }

        #endregion

        #region Tools

        /// <summary>A locator goes to index 0, any other tool to the end.</summary>
        public void AddTool(SVSInspectionElement tool)
        {
            // Inserting at 0 keeps Locator pointing at the newest locator; a second locator pushes
            // the earlier one to index 1.
            if (SVSToolFactory.IsLocator(tool.ToolType))
                _toolsPool.Insert(0, tool);
            else
                _toolsPool.Add(tool);
            // Fires on every single addition, not only after a whole document load.
            ActivateInspectionEvent(EVENT_LOADED);
        }

        public SVSInspectionElement GetToolAt(int index)
        {
            // ArrayList throws ArgumentOutOfRangeException for a bad index, and the cast throws if
            // the entry is not an SVSInspectionElement.
            return (SVSInspectionElement)_toolsPool[index];
        }

        /// <summary>
        /// Changes the bytestream version, which selects what the XML and the stream carry.
        /// Versions up to 1.2 hold ASCII names only.
        /// </summary>
        public void ConvertVersion(string newVersion)
        {
            _version = new InspVersion(newVersion);
            // Computed from the new version string. Example: "1.2" or lower gives true; "4.0"
            // gives false and leaves every name untouched. Replaced characters are not restored
            // when converting back up.
            bool ascii = IsAsciiOnly(newVersion);
            if (ascii)
                _name = ToAscii(_name);
            foreach (LogicalTool tool in _toolsPool)
            {
                tool.ASCIIOnly = ascii;
                if (ascii)
                    tool.ToolName = ToAscii(tool.ToolName);
            }
            ActivateInspectionEvent(EVENT_CONVERTED);
        }

        private static string ToAscii(string s)
        {
            StringBuilder sb = new StringBuilder();
            // Each char above 127 becomes one '?', so the length is kept: "Prüfung" becomes
            // "Pr?fung". A surrogate pair yields two '?'.
            foreach (char c in s)
                sb.Append(c < 128 ? c : '?');
            return sb.ToString();
        }

        private static bool IsAsciiOnly(string version)
        {
            // True for "1.2" and every version that compares below it.
            return InspVersion.CompareVersions(version, "1.2") <= 0;
        }

        private static bool HasImageSaving(string version)
        {
            // True from BYTESTREAM_VERSION_4_0 upward; XML writing checks it before emitting
            // ImageSaving.
            return InspVersion.CompareVersions(version, InspVersion.BYTESTREAM_VERSION_4_0) >= 0;
        }

        /// <summary>Outputs take their signal modes; set after Mode, as LogicalOutput.AllowedModes needs.</summary>
        private void LinkOutputs()
        {
            // Every output receives the same ArrayList instance, so a change to _outputModes
            // reaches all outputs. The foreach casts each InspOutputParams to LogicalOutput at run
            // time.
            foreach (LogicalOutput output in _outputs)
                output.AllowedModes = _outputModes;
        }

        #endregion

        #region XML

        /// <summary>
        /// &lt;SVSInspection Version Name ModelType PreRunMode HW_Revision&gt; with Flag,
        /// CmosParams, TriggerParams, IlluminatorParams, Tools (one Tool element per tool, written
        /// by the tool), Outputs (four Output elements) and, from version 4.0, ImageSaving.
        /// </summary>
        public XmlDocument GetSVSInspectionAsXmlDocument()
        {
            // The version is read once and passed to every tool and output, so all children write
            // the same format.
            string version = _version.ToString();
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(XML_ROOT);
            doc.AppendChild(root);
            root.SetAttribute("Version", version);
            root.SetAttribute("Name", _name);
            // Numbers are written in invariant culture, so they do not depend on the machine's
            // locale; loading parses them the same way.
            root.SetAttribute("ModelType", _modelType.ToString(CultureInfo.InvariantCulture));
            root.SetAttribute("PreRunMode", _preRunMode.ToString(CultureInfo.InvariantCulture));
            root.SetAttribute("HW_Revision", _hwRevision.ToString(CultureInfo.InvariantCulture));
            ElementIO.AppendFlags(doc, root, this, AdjustableFlags);
            root.AppendChild(BlockToXml(doc, "CmosParams", _cmosParams, _cmosParams.AdjustableFlags));
            root.AppendChild(BlockToXml(doc, "TriggerParams", _triggerParams, _triggerParams.AdjustableFlags));
            root.AppendChild(BlockToXml(doc, "IlluminatorParams", _illParams, _illParams.AdjustableFlags));

            XmlElement tools = doc.CreateElement("Tools");
            root.AppendChild(tools);
            // Tools are written in pool order, with a locator first if there is one. Loading
            // re-adds them in file order without AddTool, so that order round-trips unchanged.
            foreach (SVSInspectionElement tool in _toolsPool)
            {
                XmlElement node = doc.CreateElement("Tool");
                // Loading reads a Type attribute from this element, so each tool's writer has to
                // put it there.
                tool.GetParamsAsXmlNode(ref doc, ref node, version);
                tools.AppendChild(node);
            }
            XmlElement outputs = doc.CreateElement("Outputs");
            root.AppendChild(outputs);
            // One Output element per array entry, which is four unless InspectionOutputParams was
            // replaced.
            foreach (InspOutputParams output in _outputs)
            {
                XmlElement node = doc.CreateElement("Output");
                ElementIO.WriteXml(output, doc, node, version);
                outputs.AppendChild(node);
            }
            // Below 4.0 the ImageSaving element is left out. Loading such a document keeps the
            // freshly reset block.
            if (HasImageSaving(version))
            {
                XmlElement node = doc.CreateElement("ImageSaving");
                ElementIO.WriteXml(_imgSaving, doc, node, version);
                root.AppendChild(node);
            }
            return doc;
        }

        /// <summary>Throws SVSException when the document is not an inspection.</summary>
        public void LoadSVSInspectionFromXmlDocument(XmlDocument doc)
        {
            XmlElement root = doc.DocumentElement;
            // DocumentElement is null for an empty XmlDocument, which lands here as well.
            if (root == null || root.Name != XML_ROOT || !root.HasAttribute("Version"))
                throw new SVSException("The document is not an inspection");
            string version = root.GetAttribute("Version");
            _version = new InspVersion(version);
            _name = root.GetAttribute("Name");
            // GetAttribute returns an empty string for a missing attribute, and int.Parse then
            // throws FormatException. By then the version and name have already been overwritten.
            _modelType = int.Parse(root.GetAttribute("ModelType"), CultureInfo.InvariantCulture);
            _hwRevision = int.Parse(root.GetAttribute("HW_Revision"), CultureInfo.InvariantCulture);
            ReadFlags(root, this);
            // A missing block element makes BlockFromXml throw NullReferenceException.
            BlockFromXml(root["CmosParams"], _cmosParams);
            BlockFromXml(root["TriggerParams"], _triggerParams);
            BlockFromXml(root["IlluminatorParams"], _illParams);

            // The pool is cleared before ResetOutputs, so the new outputs share the same pool
            // object that is refilled below.
            _toolsPool.Clear();
            ResetOutputs();
            // Entry i holds the Input names of _toolsPool[i]. Linking waits until every tool
            // exists so that names referring to later tools still resolve.
            ArrayList inputNames = new ArrayList();
            // GetElementsByTagName matches Tool elements at any depth under Tools, not only direct
            // children.
            foreach (XmlElement node in root["Tools"].GetElementsByTagName("Tool"))
            {
                // A non-numeric Type throws FormatException. A numeric one with no tool class
                // makes the factory return null, so Type="999" gives "Unknown tool type 999".
                SVSInspectionElement tool = SVSToolFactory.CreateSVSTool((ToolType)int.Parse(node.GetAttribute("Type"), CultureInfo.InvariantCulture));
                if (tool == null)
                    throw new SVSException("Unknown tool type " + node.GetAttribute("Type"));
                // A foreach iteration variable cannot be passed by ref, so it is copied to a local
                // first.
                XmlElement n = node;
                tool.SetParamsFromXmlNode(ref n, version);
                _toolsPool.Add(tool);
                inputNames.Add(InputNames(node));
            }
            // Example: if tool 0 lists Input "Edge1" and tool 2 is named Edge1, tool 0 gets tool 2
            // as its input here.
            for (int i = 0; i < _toolsPool.Count; i++)
                LinkByName((LogicalTool)_toolsPool[i], (ArrayList)inputNames[i]);

            // Counts the Output elements read so far. Extra elements are ignored, and missing ones
            // leave the remaining outputs at their reset defaults.
            int k = 0;
            foreach (XmlElement node in root["Outputs"].GetElementsByTagName("Output"))
            {
                if (k >= OUTPUTS)
                    break;
                ElementIO.ReadXml(_outputs[k], node);
                LinkByName(_outputs[k++], InputNames(node));
            }
            if (root["ImageSaving"] != null)
            {
                ElementIO.ReadXml(_imgSaving, root["ImageSaving"]);
                LinkByName(_imgSaving, InputNames(root["ImageSaving"]));
            }
            // This runs after the outputs are rebuilt, because ResetOutputs created new objects
            // without modes.
            LinkOutputs();
            // Set last through the property, so the value reaches every newly created tool.
            PreRunMode = int.Parse(root.GetAttribute("PreRunMode"), CultureInfo.InvariantCulture);
            ActivateInspectionEvent(EVENT_LOADED);
        }

        private static ArrayList InputNames(XmlElement node)
        {
            ArrayList names = new ArrayList();
            // Only direct children named Input count, in document order, and their text is the
            // tool name.
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.Name == "Input")
                    names.Add(child.InnerText);
            }
            return names;
        }

        /// <summary>Connects the named pool tools as inputs; other names (signal modes) are skipped.</summary>
        private void LinkByName(LogicalTool tool, ArrayList names)
        {
            // The linked element also gets the live pool as its AllowedInputs.
            tool.AllowedInputs = _toolsPool;
            foreach (string name in names)
            {
                // The first tool whose ToolName equals the name exactly (ordinal, case-sensitive)
                // wins, so with duplicate names a later tool is never linked. Names that match no
                // tool, such as signal modes, add nothing.
                foreach (LogicalTool candidate in _toolsPool)
                {
                    if (candidate.ToolName == name)
                    {
                        tool.AddInput(candidate);
                        break;
                    }
                }
            }
        }

        private static void ReadFlags(XmlElement node, object owner)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                // Only the exact text "true" sets a flag; "True" or "1" read as false. Flags that
                // do not appear in the XML keep their current value.
                if (child.Name == "Flag")
                    FlagAccess.Set(owner, ((XmlElement)child).GetAttribute("Name"), child.InnerText == "true");
            }
        }

        /// <summary>A parameter block: its public fields as attributes, its flags as children.</summary>
        private static XmlElement BlockToXml(XmlDocument doc, string name, object block, string[] flags)
        {
            XmlElement e = doc.CreateElement(name);
            // Writes public instance fields only, not properties, each as invariant-culture text.
            // Example: an int field holding 12 becomes "12", and a double holding 0.5 becomes
            // "0.5" on any locale.
            foreach (FieldInfo f in block.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                e.SetAttribute(f.Name, Convert.ToString(f.GetValue(block), CultureInfo.InvariantCulture));
            ElementIO.AppendFlags(doc, e, block, flags);
            return e;
        }

        private static void BlockFromXml(XmlElement e, object block)
        {
            foreach (FieldInfo f in block.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // A missing attribute leaves the field as it is. Convert.ChangeType handles
                // strings and primitives but throws InvalidCastException for an enum field type.
                if (e.HasAttribute(f.Name))
                    f.SetValue(block, Convert.ChangeType(e.GetAttribute(f.Name), f.FieldType, CultureInfo.InvariantCulture));
            }
            ReadFlags(e, block);
        }

        #endregion
    }
}
