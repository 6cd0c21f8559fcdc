/*
 * Eight adapters, one per logical gate from VisionToolLibrary5, that let the gates serve as
 * SVSInspectionElement. Each constructor only stores the ToolType in the inherited toolType field.
 * Every text and XML operation is passed unchanged to ElementIO, so the classes differ only in
 * their base gate, and a change to one must be repeated in all eight. Writing passes the version
 * to ElementIO; reading does not use it.
 */
using System.Globalization;
using System.Xml;
using VisionToolLibrary5;
using WPFResourceLibrary.Shared;

namespace InspManagerDLL
{
    // The logical tools of an inspection: each VisionToolLibrary5 gate as an SVSInspectionElement
    // that reports the ToolType it was created for.

    public class SVSLogicalAND : LogicalAND, SVSInspectionElement
    {
        /// <summary>
        /// The ToolType is given by the caller, not derived from the gate, so the caller picks the
        /// type it reports.
        /// </summary>
        public SVSLogicalAND(ToolType type) { toolType = type; }
        /// <summary>
        /// Same result as the two-argument overload with fast = false.
        /// </summary>
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        /// <summary>
        /// fast picks ElementIO.ToFastStringArray; otherwise the full ElementIO.ToStringArray is
        /// used.
        /// </summary>
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ElementIO.ToFastStringArray(this, culture) : ElementIO.ToStringArray(this, culture); }
        /// <summary>
        /// doc and node are passed on by value, so ElementIO can fill the node but can't replace
        /// the caller's references.
        /// </summary>
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        /// <summary>
        /// Returns ElementIO.ReadXml's result unchanged; the version argument is not passed on.
        /// </summary>
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
    }

    public class SVSLogicalOR : LogicalOR, SVSInspectionElement
    {
        /// <summary>
        /// Same adapter around LogicalOR, with the same delegation as SVSLogicalAND.
        /// </summary>
        public SVSLogicalOR(ToolType type) { toolType = type; }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ElementIO.ToFastStringArray(this, culture) : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
    }

    public class SVSLogicalNAND : LogicalNAND, SVSInspectionElement
    {
        /// <summary>
        /// Same adapter around LogicalNAND; only the base gate differs.
        /// </summary>
        public SVSLogicalNAND(ToolType type) { toolType = type; }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ElementIO.ToFastStringArray(this, culture) : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
    }

    public class SVSLogicalNOR : LogicalNOR, SVSInspectionElement
    {
        /// <summary>
        /// Same adapter around LogicalNOR.
        /// </summary>
        public SVSLogicalNOR(ToolType type) { toolType = type; }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ElementIO.ToFastStringArray(this, culture) : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
    }

    public class SVSLogicalNOT : LogicalNOT, SVSInspectionElement
    {
        /// <summary>
        /// Same adapter around LogicalNOT; the delegation does not change for this gate.
        /// </summary>
        public SVSLogicalNOT(ToolType type) { toolType = type; }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ElementIO.ToFastStringArray(this, culture) : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
    }

    public class SVSLogicalXOR : LogicalXOR, SVSInspectionElement
    {
        /// <summary>
        /// Same adapter around LogicalXOR.
        /// </summary>
        public SVSLogicalXOR(ToolType type) { toolType = type; }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ElementIO.ToFastStringArray(this, culture) : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
    }

    public class SVSLogicalXNOR : LogicalXNOR, SVSInspectionElement
    {
        /// <summary>
        /// Same adapter around LogicalXNOR.
        /// </summary>
        public SVSLogicalXNOR(ToolType type) { toolType = type; }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ElementIO.ToFastStringArray(this, culture) : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
    }

    public class SVSLogicalMAJORITY : LogicalMAJORITY, SVSInspectionElement
    {
        /// <summary>
        /// Same adapter around LogicalMAJORITY, the last of the eight that share this pattern.
        /// </summary>
        public SVSLogicalMAJORITY(ToolType type) { toolType = type; }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ElementIO.ToFastStringArray(this, culture) : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        /// <summary>
        /// As in every adapter, the version is used only when writing XML, not when reading it.
        /// </summary>
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
    }
}
