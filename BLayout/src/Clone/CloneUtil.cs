/*
 * Copies objects in two ways. DeepClone round-trips any serializable object graph through
 * BinaryFormatter in memory. CloneCollection holds one tool with a version string, turns its
 * parameters into XML when Store is called, and in Retrieve builds a new tool of the same type
 * from that XML, so changes made to the original after Store do not reach the copies.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using InspManagerDLL;
using VisionToolLibrary5;
using VisionToolLibrary5.Utils;

namespace BLayout.Clone
{
    public class CloneUtil
    {
        /// Clona l'oggetto in profondità
        public static T DeepClone<T>(T obj) where T : class
        {
            // A null input returns null; a non-serializable object in the graph makes Serialize
            // throw.
            if (null != obj)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(stream, obj);
                    // The stream must be rewound before Deserialize can read back what was just
                    // written.
                    stream.Position = 0;
                    return formatter.Deserialize(stream) as T;
                }
            }
            return default(T);
        }
    }

    public class ToolCloneElement
    {
        private Tool tool;
        private string version;
        public ToolCloneElement(Tool tool, string version)
        {
            this.tool = tool;
            this.version = version;
        }
        public Tool ToolElement
        {
            get
            {
                return this.tool;
            }
        }
        public string Version
        {
            get
            {
                return version;
            }
        }
    }

    class CloneCollection
    {
        private ToolCloneElement copiedTool;
        private XmlDocument xmlDoc;
        private XmlElement cloneNode;
        public void Store(ToolCloneElement tool)
        {
            copiedTool = tool;
            xmlDoc = new XmlDocument();
            cloneNode = xmlDoc.CreateElement("tool");
            // Only tools that are SVSInspectionElement have their parameters saved; for any other
            // tool cloneNode stays an empty "tool" element.
            SVSInspectionElement inspectionElement = copiedTool.ToolElement as SVSInspectionElement;
            if (inspectionElement != null)
            {
                inspectionElement.GetParamsAsXmlNode(ref xmlDoc, ref cloneNode, copiedTool.Version);
            }
        }
        public SVSInspectionElement Retrieve()
        {
            if (copiedTool != null && copiedTool.ToolElement != null)
            {
                LogicalTool oldTool = copiedTool.ToolElement;
                // Each Retrieve creates a new instance from the saved XML, so repeated calls give
                // independent copies.
                SVSInspectionElement newTool = SVSToolFactory.CreateSVSTool(oldTool.ToolType);
                // The same version string is used both to write and to read the parameters; if the
                // read fails, null is returned.
                if (newTool.SetParamsFromXmlNode(ref cloneNode, copiedTool.Version))
                {
                    ((LogicalTool)newTool).Culture = Culture.GetCulture();
                    return newTool;                
                }
            };
            return null;
        }
        public void Reset()
        {
            // Clears the stored tool, so Retrieve returns null until the next Store.
            copiedTool = null;
            xmlDoc = null;
            cloneNode = null;
        }
    }
}
