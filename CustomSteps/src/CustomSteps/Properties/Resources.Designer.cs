namespace CustomSteps.Properties {
    /// <summary>
    ///   Strongly typed access to the images in Resources.resx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CustomSteps.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap contour_counter_trans {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("contour_counter_trans", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap patternmatch_23x23 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("patternmatch_23x23", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap pulsElnovex2 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("pulsElnovex2", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap step2attivo {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("step2attivo", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap step2disattivo {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("step2disattivo", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap step2premuto {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("step2premuto", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap step2sel {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("step2sel", resourceCulture))); }
        }
    }
}
