namespace VisionToolLibrary5.Labels.OBRAVIK {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ToolDefaultName_culture {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ToolDefaultName_culture() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VisionToolLibrary5.Labels.OBRAVIK.ToolDefaultName.culture", typeof(ToolDefaultName_culture).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa AND simile.
        /// </summary>
        internal static string AND {
            get {
                return ResourceManager.GetString("AND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa BARCODE simile.
        /// </summary>
        internal static string BARCODE {
            get {
                return ResourceManager.GetString("BARCODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa BARCODELOCATOR simile.
        /// </summary>
        internal static string BARCODELOCATOR {
            get {
                return ResourceManager.GetString("BARCODELOCATOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa BRIGHTNESS simile.
        /// </summary>
        internal static string BRIGHTNESS {
            get {
                return ResourceManager.GetString("BRIGHTNESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa BUSYREADY simile.
        /// </summary>
        internal static string BUSYREADY {
            get {
                return ResourceManager.GetString("BUSYREADY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa CONTOURMATCH simile.
        /// </summary>
        internal static string CONTOURMATCH {
            get {
                return ResourceManager.GetString("CONTOURMATCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa CONTRAST simile.
        /// </summary>
        internal static string CONTRAST {
            get {
                return ResourceManager.GetString("CONTRAST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa DATAMATRIX simile.
        /// </summary>
        internal static string DATAMATRIX {
            get {
                return ResourceManager.GetString("DATAMATRIX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa DATAMATRIXLOCATOR simile.
        /// </summary>
        internal static string DATAMATRIXLOCATOR {
            get {
                return ResourceManager.GetString("DATAMATRIXLOCATOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa DELAY_OVERRUN simile.
        /// </summary>
        internal static string DELAY_OVERRUN {
            get {
                return ResourceManager.GetString("DELAY_OVERRUN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa EDGECOUNT simile.
        /// </summary>
        internal static string EDGECOUNT {
            get {
                return ResourceManager.GetString("EDGECOUNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa ERROR simile.
        /// </summary>
        internal static string ERROR {
            get {
                return ResourceManager.GetString("ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa IMAGE_SAVING simile.
        /// </summary>
        internal static string IMAGE_SAVING {
            get {
                return ResourceManager.GetString("IMAGE_SAVING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa IMAGESAVING simile.
        /// </summary>
        internal static string IMAGESAVING {
            get {
                return ResourceManager.GetString("IMAGESAVING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa MAJORITY simile.
        /// </summary>
        internal static string MAJORITY {
            get {
                return ResourceManager.GetString("MAJORITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa NAND simile.
        /// </summary>
        internal static string NAND {
            get {
                return ResourceManager.GetString("NAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa NOR simile.
        /// </summary>
        internal static string NOR {
            get {
                return ResourceManager.GetString("NOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa NOT simile.
        /// </summary>
        internal static string NOT {
            get {
                return ResourceManager.GetString("NOT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa OCV simile.
        /// </summary>
        internal static string OCV {
            get {
                return ResourceManager.GetString("OCV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa OR simile.
        /// </summary>
        internal static string OR {
            get {
                return ResourceManager.GetString("OR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa OUTPUT1 simile.
        /// </summary>
        internal static string OUTPUT1 {
            get {
                return ResourceManager.GetString("OUTPUT1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa OUTPUT2 simile.
        /// </summary>
        internal static string OUTPUT2 {
            get {
                return ResourceManager.GetString("OUTPUT2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa OUTPUT3 simile.
        /// </summary>
        internal static string OUTPUT3 {
            get {
                return ResourceManager.GetString("OUTPUT3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa OUTPUT4 simile.
        /// </summary>
        internal static string OUTPUT4 {
            get {
                return ResourceManager.GetString("OUTPUT4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa PATTERNMATCH simile.
        /// </summary>
        internal static string PATTERNMATCH {
            get {
                return ResourceManager.GetString("PATTERNMATCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa PATTERNMATCHLOCATOR simile.
        /// </summary>
        internal static string PATTERNMATCHLOCATOR {
            get {
                return ResourceManager.GetString("PATTERNMATCHLOCATOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa POSITION simile.
        /// </summary>
        internal static string POSITION {
            get {
                return ResourceManager.GetString("POSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa POSITIONLOCATOR simile.
        /// </summary>
        internal static string POSITIONLOCATOR {
            get {
                return ResourceManager.GetString("POSITIONLOCATOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa QRCODE simile.
        /// </summary>
        internal static string QRCODE {
            get {
                return ResourceManager.GetString("QRCODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa QRCODELOCATOR simile.
        /// </summary>
        internal static string QRCODELOCATOR {
            get {
                return ResourceManager.GetString("QRCODELOCATOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa SHAPEMATCHCOUNTER simile.
        /// </summary>
        internal static string SHAPEMATCHCOUNTER {
            get {
                return ResourceManager.GetString("SHAPEMATCHCOUNTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa SHAPEMATCHLOCATOR simile.
        /// </summary>
        internal static string SHAPEMATCHLOCATOR {
            get {
                return ResourceManager.GetString("SHAPEMATCHLOCATOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa SHAPEMATCHQUALITY simile.
        /// </summary>
        internal static string SHAPEMATCHQUALITY {
            get {
                return ResourceManager.GetString("SHAPEMATCHQUALITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa SVEPATTERNMATCH simile.
        /// </summary>
        internal static string SVEPATTERNMATCH {
            get {
                return ResourceManager.GetString("SVEPATTERNMATCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa SVEPATTERNMATCHLOCATOR simile.
        /// </summary>
        internal static string SVEPATTERNMATCHLOCATOR {
            get {
                return ResourceManager.GetString("SVEPATTERNMATCHLOCATOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa TEMPLATEMATCH simile.
        /// </summary>
        internal static string TEMPLATEMATCH {
            get {
                return ResourceManager.GetString("TEMPLATEMATCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa TEMPLATEMATCHLOCATOR simile.
        /// </summary>
        internal static string TEMPLATEMATCHLOCATOR {
            get {
                return ResourceManager.GetString("TEMPLATEMATCHLOCATOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa TOGGLE simile.
        /// </summary>
        internal static string TOGGLE {
            get {
                return ResourceManager.GetString("TOGGLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa TRIGGER_OVERRUN simile.
        /// </summary>
        internal static string TRIGGER_OVERRUN {
            get {
                return ResourceManager.GetString("TRIGGER_OVERRUN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa WIDTH simile.
        /// </summary>
        internal static string WIDTH {
            get {
                return ResourceManager.GetString("WIDTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa XNOR simile.
        /// </summary>
        internal static string XNOR {
            get {
                return ResourceManager.GetString("XNOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Visualizza un valore stringa XOR simile.
        /// </summary>
        internal static string XOR {
            get {
                return ResourceManager.GetString("XOR", resourceCulture);
            }
        }
    }
}
