namespace PelraLor {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LivePane_culture {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LivePane_culture() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PelraLor.LivePane.culture", typeof(LivePane_culture).Assembly);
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
        
        internal static string groupBox1 {
            get {
                return ResourceManager.GetString("groupBox1", resourceCulture);
            }
        }
        
        internal static string groupBox2 {
            get {
                return ResourceManager.GetString("groupBox2", resourceCulture);
            }
        }
        
        internal static string groupBox3 {
            get {
                return ResourceManager.GetString("groupBox3", resourceCulture);
            }
        }
        
        internal static string groupBox4 {
            get {
                return ResourceManager.GetString("groupBox4", resourceCulture);
            }
        }
        
        internal static string groupBox5 {
            get {
                return ResourceManager.GetString("groupBox5", resourceCulture);
            }
        }
        
        internal static string groupBox6 {
            get {
                return ResourceManager.GetString("groupBox6", resourceCulture);
            }
        }
        
        internal static string imageComboBox1_item0 {
            get {
                return ResourceManager.GetString("imageComboBox1_item0", resourceCulture);
            }
        }
        
        internal static string imageComboBox1_item1 {
            get {
                return ResourceManager.GetString("imageComboBox1_item1", resourceCulture);
            }
        }
        
        internal static string imageComboBox1_item2 {
            get {
                return ResourceManager.GetString("imageComboBox1_item2", resourceCulture);
            }
        }
        
        internal static string label1 {
            get {
                return ResourceManager.GetString("label1", resourceCulture);
            }
        }
        
        internal static string label2 {
            get {
                return ResourceManager.GetString("label2", resourceCulture);
            }
        }
        
        internal static string label3 {
            get {
                return ResourceManager.GetString("label3", resourceCulture);
            }
        }
        
        internal static string label4 {
            get {
                return ResourceManager.GetString("label4", resourceCulture);
            }
        }
        
        internal static string label5 {
            get {
                return ResourceManager.GetString("label5", resourceCulture);
            }
        }
        
        internal static string label6 {
            get {
                return ResourceManager.GetString("label6", resourceCulture);
            }
        }
        
        internal static string label7 {
            get {
                return ResourceManager.GetString("label7", resourceCulture);
            }
        }
        
        internal static string skinButton1_start {
            get {
                return ResourceManager.GetString("skinButton1_start", resourceCulture);
            }
        }
        
        internal static string skinButton1_stop {
            get {
                return ResourceManager.GetString("skinButton1_stop", resourceCulture);
            }
        }
        
        internal static string skinButton3 {
            get {
                return ResourceManager.GetString("skinButton3", resourceCulture);
            }
        }
        
        internal static string skinButton5_connect {
            get {
                return ResourceManager.GetString("skinButton5_connect", resourceCulture);
            }
        }
        
        internal static string skinButton5_disconnect {
            get {
                return ResourceManager.GetString("skinButton5_disconnect", resourceCulture);
            }
        }
        
        internal static string skinRadioButton1 {
            get {
                return ResourceManager.GetString("skinRadioButton1", resourceCulture);
            }
        }
        
        internal static string skinRadioButton2 {
            get {
                return ResourceManager.GetString("skinRadioButton2", resourceCulture);
            }
        }
        
        internal static string skinRadioButton3 {
            get {
                return ResourceManager.GetString("skinRadioButton3", resourceCulture);
            }
        }
        
        internal static string skinRadioButton4 {
            get {
                return ResourceManager.GetString("skinRadioButton4", resourceCulture);
            }
        }
        
        internal static string skinRadioButton5 {
            get {
                return ResourceManager.GetString("skinRadioButton5", resourceCulture);
            }
        }
        
        internal static string skinRadioButton6 {
            get {
                return ResourceManager.GetString("skinRadioButton6", resourceCulture);
            }
        }
        
        internal static string skinRadioButton7 {
            get {
                return ResourceManager.GetString("skinRadioButton7", resourceCulture);
            }
        }
    }
}
