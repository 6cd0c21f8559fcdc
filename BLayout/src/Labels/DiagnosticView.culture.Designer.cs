namespace BLayout.Labels {
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres choses, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un élément, modifiez le fichier .ResX, puis relancez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DiagnosticView_culture {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DiagnosticView_culture() {
        }
        /// <summary>
        ///   Retourne l'instance ResourceManager, utilisée par cette classe, dans le cache.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BLayout.Labels.DiagnosticView.culture", typeof(DiagnosticView_culture).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressource à l'aide de cette classe de ressource fortement typée.
        /// </summary>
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
        ///   Recherche une chaîne localisée semblable à col0.
        /// </summary>
        internal static string dataGridView1_column1 {
            get {
                return ResourceManager.GetString("dataGridView1_column1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à col1.
        /// </summary>
        internal static string dataGridView1_column2 {
            get {
                return ResourceManager.GetString("dataGridView1_column2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à col2.
        /// </summary>
        internal static string dataGridView1_column3 {
            get {
                return ResourceManager.GetString("dataGridView1_column3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à col0.
        /// </summary>
        internal static string dataGridView2_column1 {
            get {
                return ResourceManager.GetString("dataGridView2_column1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à col1.
        /// </summary>
        internal static string dataGridView2_column2 {
            get {
                return ResourceManager.GetString("dataGridView2_column2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à col2.
        /// </summary>
        internal static string dataGridView2_column3 {
            get {
                return ResourceManager.GetString("dataGridView2_column3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Data.
        /// </summary>
        internal static string dataRadioButton {
            get {
                return ResourceManager.GetString("dataRadioButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Graphic.
        /// </summary>
        internal static string graphicsRadioButton {
            get {
                return ResourceManager.GetString("graphicsRadioButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Display :.
        /// </summary>
        internal static string label1 {
            get {
                return ResourceManager.GetString("label1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à EndStat :.
        /// </summary>
        internal static string label2 {
            get {
                return ResourceManager.GetString("label2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total executed : {0}.
        /// </summary>
        internal static string nbrExecuted {
            get {
                return ResourceManager.GetString("nbrExecuted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total Failure : {0}.
        /// </summary>
        internal static string nbrFailure {
            get {
                return ResourceManager.GetString("nbrFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Total Success : {0}.
        /// </summary>
        internal static string nbrSuccess {
            get {
                return ResourceManager.GetString("nbrSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reset.
        /// </summary>
        internal static string resetButton {
            get {
                return ResourceManager.GetString("resetButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Statistic.
        /// </summary>
        internal static string StatGraphName {
            get {
                return ResourceManager.GetString("StatGraphName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Step Name.
        /// </summary>
        internal static string StatGraphXName {
            get {
                return ResourceManager.GetString("StatGraphXName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nb.
        /// </summary>
        internal static string StatGraphYName {
            get {
                return ResourceManager.GetString("StatGraphYName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Increase.
        /// </summary>
        internal static string TimeGraphName {
            get {
                return ResourceManager.GetString("TimeGraphName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Increase.
        /// </summary>
        internal static string TimeGraphXName {
            get {
                return ResourceManager.GetString("TimeGraphXName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Time.
        /// </summary>
        internal static string TimeGraphYName {
            get {
                return ResourceManager.GetString("TimeGraphYName", resourceCulture);
            }
        }
    }
}
