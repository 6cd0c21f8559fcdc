using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Media;
using System.Xml;
using VisionToolLibrary5;
using WPFResourceLibrary.Shared;

namespace InspManagerDLL
{
    /// <summary>
    /// A tool of the inspection: a VisionToolLibrary5 tool or logical tool that the inspection can
    /// show, save and load. SVSToolFactory creates one class per tool kind.
    /// </summary>
    public interface SVSInspectionElement
    {
        ToolType ToolType { get; }
        string ToolName { get; }
        bool Result { get; }
        /// <summary>[0] is the tool name, the other lines are details for the job tree.</summary>
        string[] ToStringArray(CultureInfo culture);
        /// <summary>The short form (name, Pass/Fail, time) shown while running.</summary>
        string[] ToStringArray(CultureInfo culture, bool fast);
        void GetParamsAsXmlNode(ref XmlDocument doc, ref XmlElement node, string version);
        bool SetParamsFromXmlNode(ref XmlElement node, string version);
    }

    /// <summary>
    /// The ROI of a vision tool as plain numbers: shape code (ParamsTable ROI types), X, Y,
    /// width, height and angle in hundredths of a degree. Logical tools do not implement it.
    /// </summary>
    internal interface IRoiElement
    {
        int[] GetRoi();
        void SetRoi(int[] roi);
    }

    /// <summary>
    /// Parameters of a tool, read and written by name through reflection: the public read-write
    /// properties of simple type that the VisionToolLibrary5 tool class declares (its thresholds,
    /// modes and result values), the StateParams, a few of Tool and LogicalTool, and the adjustable
    /// flags. Works on logical tools without touching the WPF-based Tool type.
    /// </summary>
    internal static class ElementIO
    {
        /// <summary>
        /// No external ROI geometry: no tool has an external ROI, and setting EXRoi without one
        /// makes Tool.Result throw.
        /// </summary>
        private static readonly string[] BaseParams = { "ASCIIOnly", "TopLeftX", "TopLeftY", "GetResults", "Reversed", "USE_DIRECTION" };
        internal static readonly string[] RoiNames = { "Type", "X", "Y", "W", "H", "Alpha" };

        /// <summary>
        /// Members of other types that the user sets and the sensor needs: the expected codes
        /// (barcode, data matrix), the shape match capture point and the contour pieces the user
        /// removed from a pattern or shape model. Written as text by StateText.
        /// </summary>
        private static readonly string[] StateParams = { "EXPECTED_STRINGS", "CAPTURE_POINT", "REMOVED_COMPONENTS" };

        private static bool IsSimple(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string);
        }

        /// <summary>
        /// Properties that the VisionToolLibrary5 classes of the tool declare (overrides left out),
        /// those of Tool and LogicalTool only when listed in BaseParams.
        /// </summary>
        private static IEnumerable<PropertyInfo> Properties(LogicalTool tool)
        {
            for (Type t = tool.GetType(); t != null; t = t.BaseType)
            {
                if (t.Assembly != typeof(LogicalTool).Assembly)
                    continue;
                bool isBase = t.FullName == "VisionToolLibrary5.Tool" || t == typeof(LogicalTool);
                foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (p.GetGetMethod() != null && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0
                        && (IsSimple(p.PropertyType) || Array.IndexOf(StateParams, p.Name) >= 0)
                        && p.GetGetMethod().GetBaseDefinition().DeclaringType == t
                        && (!isBase || Array.IndexOf(BaseParams, p.Name) >= 0))
                        yield return p;
                }
            }
        }

        public static List<KeyValuePair<string, string>> GetParams(LogicalTool tool)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            foreach (PropertyInfo p in Properties(tool))
            {
                object v = p.GetValue(tool, null);
                if (v != null)
                    list.Add(new KeyValuePair<string, string>(p.Name, ToText(v)));
            }
            return list;
        }

        private static string ToText(object v)
        {
            if (v is Enum)
                return Convert.ToInt64(v).ToString(CultureInfo.InvariantCulture);
            return IsSimple(v.GetType()) ? Convert.ToString(v, CultureInfo.InvariantCulture) : StateText(v);
        }

        /// <summary>
        /// A StateParams value as text: expected strings joined with ',' as the parameter view shows
        /// them (its entries never hold one), a point as "x,y", removed components as their points
        /// "x,y x,y" joined with ';'. Kept apart from ToText, which logical tools use where WPF is missing.
        /// </summary>
        private static string StateText(object v)
        {
            if (v is string[])
                return string.Join(",", (string[])v);
            if (v is System.Windows.Point)
                return ((System.Windows.Point)v).ToString(CultureInfo.InvariantCulture);
            return string.Join(";", ((List<PointCollection>)v).ConvertAll(c => c.ToString(CultureInfo.InvariantCulture)));
        }

        private static object StateValue(Type type, string text)
        {
            if (type == typeof(string[]))
                return text.Split(',');
            if (type == typeof(System.Windows.Point))
                return System.Windows.Point.Parse(text);
            return new List<string>(text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)).ConvertAll(PointCollection.Parse);
        }

        /// <summary>Sets a public property by name; unknown names are ignored.</summary>
        public static void SetParam(LogicalTool tool, string name, string text)
        {
            PropertyInfo p = tool.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            bool state = Array.IndexOf(StateParams, name) >= 0;
            if (p == null || !p.CanWrite || !(state || IsSimple(p.PropertyType)))
                return;
            object v = state ? StateValue(p.PropertyType, text)
                : p.PropertyType.IsEnum ? Enum.ToObject(p.PropertyType, Convert.ToInt64(text, CultureInfo.InvariantCulture))
                : Convert.ChangeType(text, p.PropertyType, CultureInfo.InvariantCulture);
            p.SetValue(tool, v, null);
        }

        /// <summary>
        /// Writes Type and Name attributes, then Roi, Param, Flag and Input children.
        /// </summary>
        public static void WriteXml(LogicalTool tool, XmlDocument doc, XmlElement node, string version)
        {
            node.SetAttribute("Type", ((int)tool.ToolType).ToString(CultureInfo.InvariantCulture));
            node.SetAttribute("Name", tool.ToolName);
            IRoiElement roiElement = tool as IRoiElement;
            if (roiElement != null)
            {
                XmlElement roi = doc.CreateElement("Roi");
                int[] values = roiElement.GetRoi();
                for (int i = 0; i < RoiNames.Length; i++)
                    roi.SetAttribute(RoiNames[i], values[i].ToString(CultureInfo.InvariantCulture));
                node.AppendChild(roi);
            }
            foreach (KeyValuePair<string, string> param in GetParams(tool))
                AppendText(doc, node, "Param", param.Key, param.Value);
            AppendFlags(doc, node, tool, tool.AdjustableFlags);
            foreach (LogicalTool input in tool.Inputs)
                AppendText(doc, node, "Input", null, input.ToolName);
        }

        /// <summary>One Flag child per flag of a tool, the inspection or a parameter block.</summary>
        public static void AppendFlags(XmlDocument doc, XmlElement node, object owner, string[] flags)
        {
            foreach (string flag in flags)
                AppendText(doc, node, "Flag", flag, FlagAccess.Get(owner, flag) ? "true" : "false");
        }

        private static void AppendText(XmlDocument doc, XmlElement node, string element, string name, string text)
        {
            XmlElement e = doc.CreateElement(element);
            if (name != null)
                e.SetAttribute("Name", name);
            e.InnerText = text;
            node.AppendChild(e);
        }

        /// <summary>Reads what WriteXml wrote; inputs are linked by the inspection.</summary>
        public static bool ReadXml(LogicalTool tool, XmlElement node)
        {
            ToolType type = tool.ToolType;
            if (node.HasAttribute("Name"))
                tool.ToolName = node.GetAttribute("Name");
            foreach (XmlNode child in node.ChildNodes)
            {
                XmlElement e = child as XmlElement;
                if (e == null)
                    continue;
                if (e.Name == "Roi" && tool is IRoiElement)
                {
                    int[] values = new int[RoiNames.Length];
                    for (int i = 0; i < RoiNames.Length; i++)
                        values[i] = int.Parse(e.GetAttribute(RoiNames[i]), CultureInfo.InvariantCulture);
                    ((IRoiElement)tool).SetRoi(values);
                }
                else if (e.Name == "Param")
                    SetParam(tool, e.GetAttribute("Name"), e.InnerText);
                else if (e.Name == "Flag" && Array.IndexOf(tool.AdjustableFlags, e.GetAttribute("Name")) >= 0)
                    tool.SetAdjustableFlag(e.GetAttribute("Name"), e.InnerText == "true");
            }
            KeepType(tool, type);
            return true;
        }

        /// <summary>
        /// Gives the tool back the type it was created for: the mode setters (COUNTER_MODE,
        /// N_COUNTER_MODE) set the type from the mode, which would turn a locator into its plain tool.
        /// </summary>
        public static void KeepType(LogicalTool tool, ToolType type)
        {
            typeof(LogicalTool).GetField("toolType", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tool, type);
        }

        /// <summary>Name, result, execution time and part counters.</summary>
        public static string[] ToStringArray(LogicalTool tool, CultureInfo culture)
        {
            return new string[] { tool.ToolName, "Result: " + (tool.Result ? "Pass" : "Fail"),
                "Time: " + tool.ExecutionTime.ToString("0.00", culture) + " ms",
                "Parts: " + tool.CurPartCounter + " (Pass " + tool.CurPartPassCounter + ", Fail " + tool.CurPartFailCounter + ")" };
        }

        /// <summary>The same three lines as Tool.ToFastStringArray, for logical tools.</summary>
        public static string[] ToFastStringArray(LogicalTool tool, CultureInfo culture)
        {
            return new string[] { tool.ToolName, tool.Result ? "Pass" : "Fail", tool.ExecutionTime.ToString("0.00", culture) };
        }
    }
}
