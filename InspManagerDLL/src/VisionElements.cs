/*
 * Wraps each VisionToolLibrary5 tool class as an inspection element. The constructor records the
 * ToolType the factory chose and installs the ROI subclass that tool uses. The text and XML
 * members forward to ElementIO, and the ROI members go through RoiIO, so the classes differ only
 * in base class and ROI type. ToStringArray with fast set returns the tool's own ToFastStringArray
 * instead of the ElementIO text. RoiIO packs a ROI into six ints (type, X, Y, W, H, and the angle
 * times 100 rounded) and unpacks it again.
 */
using System;
using System.Globalization;
using System.Xml;
using VisionToolLibrary5;
using WPFResourceLibrary.Shared;

namespace InspManagerDLL
{
    // The vision tools of an inspection: each VisionToolLibrary5 tool with its ROI subclass as an
    // SVSInspectionElement that reports the ToolType it was created for. They are WPF elements and
    // run only where WPF does.

    public class SVSBrightnessTool : BrightnessTool, SVSInspectionElement, IRoiElement
    {
        /// <summary>
        /// The ToolType passed in is what the element later reports, whichever alias the factory
        /// matched.
        /// </summary>
        public SVSBrightnessTool(ToolType type) { toolType = type; ToolRoi = new PlainROI(); }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        /// <summary>
        /// When fast is true, culture is not used at all.
        /// </summary>
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ToFastStringArray() : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        /// <summary>
        /// The version argument is not passed on, so every version is read through the same
        /// ElementIO.ReadXml call.
        /// </summary>
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
        /// <summary>
        /// Returns the six-int form built by RoiIO.Get.
        /// </summary>
        public int[] GetRoi() { return RoiIO.Get(this); }
        public void SetRoi(int[] roi) { RoiIO.Set(this, roi); }
    }

    public class SVSContrastTool : ContrastTool, SVSInspectionElement, IRoiElement
    {
        /// <summary>
        /// Uses the same PlainROI as the brightness tool, and every contrast alias, CONTRAST_BLACK
        /// included, builds an identical tool.
        /// </summary>
        public SVSContrastTool(ToolType type) { toolType = type; ToolRoi = new PlainROI(); }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ToFastStringArray() : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
        public int[] GetRoi() { return RoiIO.Get(this); }
        public void SetRoi(int[] roi) { RoiIO.Set(this, roi); }
    }

    public class SVSPatternMatch : PatternMatch, SVSInspectionElement, IRoiElement
    {
        /// <summary>
        /// One class covers the pattern, template and locator aliases; only toolType tells them
        /// apart.
        /// </summary>
        public SVSPatternMatch(ToolType type) { toolType = type; ToolRoi = new PMRoi(); }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ToFastStringArray() : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
        public int[] GetRoi() { return RoiIO.Get(this); }
        public void SetRoi(int[] roi) { RoiIO.Set(this, roi); }
    }

    public class SVSSVEPatternMatch : SVEPatternMatch, SVSInspectionElement, IRoiElement
    {
        /// <summary>
        /// Uses SVEPMRoi, separate from the PMRoi of the plain pattern match.
        /// </summary>
        public SVSSVEPatternMatch(ToolType type) { toolType = type; ToolRoi = new SVEPMRoi(); }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ToFastStringArray() : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
        public int[] GetRoi() { return RoiIO.Get(this); }
        public void SetRoi(int[] roi) { RoiIO.Set(this, roi); }
    }

    public class SVSShapeMatchTool : ShapeMatchTool, SVSInspectionElement, IRoiElement
    {
        /// <summary>
        /// The counter, locator and quality shape-match variants all get the same SMRoi.
        /// </summary>
        public SVSShapeMatchTool(ToolType type) { toolType = type; ToolRoi = new SMRoi(); }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ToFastStringArray() : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
        public int[] GetRoi() { return RoiIO.Get(this); }
        public void SetRoi(int[] roi) { RoiIO.Set(this, roi); }
    }

    public class SVSBarcodeTool : BarcodeTool, SVSInspectionElement, IRoiElement
    {
        /// <summary>
        /// The barcode, barcode-locator and data-matrix aliases listed by the factory all end here
        /// with a BCRoi.
        /// </summary>
        public SVSBarcodeTool(ToolType type) { toolType = type; ToolRoi = new BCRoi(); }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ToFastStringArray() : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
        public int[] GetRoi() { return RoiIO.Get(this); }
        public void SetRoi(int[] roi) { RoiIO.Set(this, roi); }
    }

    public class SVSDataMatrixTool : DataMatrixTool, SVSInspectionElement, IRoiElement
    {
        /// <summary>
        /// base(readerType) runs before the body, so the reader kind is fixed before toolType and
        /// DMRoi are set.
        /// </summary>
        public SVSDataMatrixTool(ToolType type, int readerType) : base(readerType) { toolType = type; ToolRoi = new DMRoi(); }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ToFastStringArray() : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
        public int[] GetRoi() { return RoiIO.Get(this); }
        public void SetRoi(int[] roi) { RoiIO.Set(this, roi); }
    }

    public class SVSEdgeCount : EdgeCount, SVSInspectionElement, IRoiElement
    {
        /// <summary>
        /// The edge count, edge locator and calibre all use PosRectROI, constructed with 1, 0 and 2
        /// respectively.
        /// </summary>
        public SVSEdgeCount(ToolType type) { toolType = type; ToolRoi = new PosRectROI(1); }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ToFastStringArray() : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
        public int[] GetRoi() { return RoiIO.Get(this); }
        public void SetRoi(int[] roi) { RoiIO.Set(this, roi); }
    }

    public class SVSEdgeLocator : EdgeLocator, SVSInspectionElement, IRoiElement
    {
        /// <summary>
        /// Passes 0 to PosRectROI, unlike the 1 used by the edge count.
        /// </summary>
        public SVSEdgeLocator(ToolType type) { toolType = type; ToolRoi = new PosRectROI(0); }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ToFastStringArray() : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
        public int[] GetRoi() { return RoiIO.Get(this); }
        public void SetRoi(int[] roi) { RoiIO.Set(this, roi); }
    }

    public class SVSCalibre : Calibre, SVSInspectionElement, IRoiElement
    {
        /// <summary>
        /// Passes 2 to PosRectROI.
        /// </summary>
        public SVSCalibre(ToolType type) { toolType = type; ToolRoi = new PosRectROI(2); }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ToFastStringArray() : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
        public int[] GetRoi() { return RoiIO.Get(this); }
        public void SetRoi(int[] roi) { RoiIO.Set(this, roi); }
    }

    public class SVSContourMatchTool : ContourMatchTool, SVSInspectionElement, IRoiElement
    {
        /// <summary>
        /// Uses CMRectROI for every contour-match alias.
        /// </summary>
        public SVSContourMatchTool(ToolType type) { toolType = type; ToolRoi = new CMRectROI(); }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ToFastStringArray() : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
        public int[] GetRoi() { return RoiIO.Get(this); }
        public void SetRoi(int[] roi) { RoiIO.Set(this, roi); }
    }

    public class SVSOcv : Ocv, SVSInspectionElement, IRoiElement
    {
        /// <summary>
        /// The OCV tool gets its own OcvROI.
        /// </summary>
        public SVSOcv(ToolType type) { toolType = type; ToolRoi = new OcvROI(); }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ToFastStringArray() : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
        public int[] GetRoi() { return RoiIO.Get(this); }
        public void SetRoi(int[] roi) { RoiIO.Set(this, roi); }
    }

    public class SVSOcrTool : OcrTool, SVSInspectionElement, IRoiElement
    {
        /// <summary>
        /// The OCR tool gets its own OcrROI.
        /// </summary>
        public SVSOcrTool(ToolType type) { toolType = type; ToolRoi = new OcrROI(); }
        public string[] ToStringArray(CultureInfo culture) { return ElementIO.ToStringArray(this, culture); }
        public string[] ToStringArray(CultureInfo culture, bool fast) { return fast ? ToFastStringArray() : ElementIO.ToStringArray(this, culture); }
        public void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version) { ElementIO.WriteXml(this, doc, node, version); }
        public bool SetParamsFromXmlNode(ref XmlElement node, string version) { return ElementIO.ReadXml(this, node); }
        public int[] GetRoi() { return RoiIO.Get(this); }
        public void SetRoi(int[] roi) { RoiIO.Set(this, roi); }
    }

    /// <summary>Moves a tool's ROI to saved numbers and back (see IRoiElement).</summary>
    internal static class RoiIO
    {
        public static int[] Get(Tool tool)
        {
            // The order is type, X, Y, W, H, angle. The angle is multiplied by 100 and rounded
            // half to even, so 1.5 gives 150 and 0.125 gives 12.
            return new int[] { tool.ToolRoi.Type, tool.XRoi, tool.YRoi, tool.WRoi, tool.HRoi, (int)Math.Round(tool.Angle * 100) };
        }

        /// <summary>Reassigning ToolRoi copies the new geometry into the tool's cached fields.</summary>
        public static void Set(Tool tool, int[] roi)
        {
            // The array needs at least six entries; a shorter one throws IndexOutOfRangeException
            // before ToolRoi is written back.
            ROI r = tool.ToolRoi;
            r.Type = roi[0];
            r.RifLocation = new System.Drawing.Point(roi[1], roi[2]);
            r.CurrentSize = new System.Drawing.Size(roi[3], roi[4]);
            // Divides by 100.0, so 150 returns 1.5. A Get followed by Set keeps only two decimals:
            // 0.125 becomes 12 and then 0.12.
            r.Alpha = roi[5] / 100.0;
            // Without this write-back, Get would keep returning the old X, Y, W, H and angle.
            tool.ToolRoi = r;
        }
    }
}
