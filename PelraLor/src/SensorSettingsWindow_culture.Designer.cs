using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Resources ;
using System.Reflection ;



namespace PelraLor
{
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	internal class SensorSettingsWindow_culture {
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		internal SensorSettingsWindow_culture() {
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PelraLor.SensorSettingsWindow.culture", typeof(SensorSettingsWindow_culture).Assembly);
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

		internal static string dataGridView1_column1 {
			get {
				return ResourceManager.GetString("dataGridView1_column1", resourceCulture);
			}
		}

		internal static string dataGridView1_column2 {
			get {
				return ResourceManager.GetString("dataGridView1_column2", resourceCulture);
			}
		}

		internal static string dataGridView1_column3 {
			get {
				return ResourceManager.GetString("dataGridView1_column3", resourceCulture);
			}
		}
		
		internal static string dataGridView1_column4 {
			get {
				return ResourceManager.GetString("dataGridView1_column4", resourceCulture);
			}
		}
		internal static string dataGridView2_column1 {
			get {
				return ResourceManager.GetString("dataGridView2_column1", resourceCulture);
			}
		}

		internal static string dataGridView2_column2 {
			get {
				return ResourceManager.GetString("dataGridView2_column2", resourceCulture);
			}
		}

		internal static string dataGridView2_column3 {
			get {
				return ResourceManager.GetString("dataGridView2_column3", resourceCulture);
			}
		}

		internal static string dataGridView2_column4 {
			get {
				return ResourceManager.GetString("dataGridView2_column4", resourceCulture);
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

		internal static string label8 {
			get {
				return ResourceManager.GetString("label8", resourceCulture);
			}
		}

		internal static string skinButton1 {
			get {
				return ResourceManager.GetString("skinButton1", resourceCulture);
			}
		}

		internal static string skinButton2 {
			get {
				return ResourceManager.GetString("skinButton2", resourceCulture);
			}
		}

		internal static string skinButton3 {
			get {
				return ResourceManager.GetString("skinButton3", resourceCulture);
			}
		}

		internal static string skinButton5 {
			get {
				return ResourceManager.GetString("skinButton5", resourceCulture);
			}
		}

		internal static string skinButton6 {
			get {
				return ResourceManager.GetString("skinButton6", resourceCulture);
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
		internal static string tabPage1 {
			get {
				return ResourceManager.GetString("tabPage1", resourceCulture);
			}
		}
		internal static string tabPage2 {
			get {
				return ResourceManager.GetString("tabPage2", resourceCulture);
			}
		}
		internal static string tabPage3 {
			get {
				return ResourceManager.GetString("tabPage3", resourceCulture);
			}
		}

		internal static string title {
			get {
				return ResourceManager.GetString("title", resourceCulture);
			}
		}
	}
}
