namespace PelraLor.Properties {
    /// <summary>
    ///   A strongly-typed resource class for Resources.resx: the slot status images of the memory tab.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("PelraLor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap bullet_square_green {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("bullet_square_green", null))); }
        }

        internal static global::System.Drawing.Bitmap bullet_square_red {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("bullet_square_red", null))); }
        }
    }
}
