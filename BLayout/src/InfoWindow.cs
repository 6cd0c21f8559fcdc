/*
 * Builds a read-only about box from a fixed list of caption keys. Each key gets a caption label
 * and a value label, split into two group boxes. The write-only properties fill the value labels
 * by row index through SetValue.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace BLayout
{
    /// <summary>
    /// The about box: the program's versions and, while a sensor is connected, the sensor's name,
    /// versions and network addresses. A value "NODATA" is shown as the table's "no data" text.
    /// </summary>
    public class InfoWindow : CultureWindow
    {
        // The caption keys of the rows, in the order shown: two software rows, then the sensor's.
        private static readonly string[] captionKeys = { "label1", "label2", "sensorNameLabel", "fwLabel", "modelLabel", "label4", "label6", "label7", "label8", "label9", "label10", "label11" };
        /// <summary>
        /// Index i holds the value label of captionKeys[i]. The properties below write to fixed
        /// indices, so the key list and the setters must keep the same order.
        /// </summary>
        private Label[] values = new Label[captionKeys.Length];

        public InfoWindow(CultureInfo culture, Form owner)
        {
            InitializeComponent();
            this.Owner = owner;
            this.Culture = culture;
        }

        private void SetValue(int row, String value)
        {
            values[row].Text = (value == "NODATA") ? GetText("noData") : value;
        }

        public String SwVersion { set { SetValue(0, value); } }
        public String SimImageProcVersion { set { SetValue(1, value); } }
        public String SensorName { set { SetValue(2, value); } }
        public String FwVersion { set { SetValue(3, value); } }
        public String ModelType { set { SetValue(4, value); } }
        public String IPAddress { set { SetValue(5, value); } }
        public String MaskAddress { set { SetValue(6, value); } }
        public String MacAddress { set { SetValue(7, value); } }
        public String ImageProcVersion { set { SetValue(8, value); } }
        public String HW_REVISION { set { SetValue(9, value); } }
        public String SiliconRevision { set { SetValue(10, value); } }
        public String ImagerVersion { set { SetValue(11, value); } }

        private GroupBox AddGroup(string name, int y, int first, int end)
        {
            GroupBox group = AddControl(this, new GroupBox(), name, 8, y, 364);
            // Each row takes 22 px plus 28 px of frame. The first group has 2 rows, giving 72 px,
            // so it ends at 80 and the second group starts at 88. The second group's 10 rows give
            // 248 px, so it ends at 336, inside the 356 px window.
            group.Height = 28 + 22 * (end - first);
            for (int row = first; row < end; row++)
            {
                AddControl(group, new Label(), captionKeys[row], 10, 20 + 22 * (row - first), 190);
                values[row] = AddControl(group, new Label(), captionKeys[row] + "Value", 205, 20 + 22 * (row - first), 150);
            }
            return group;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            GroupBox groupBox1 = AddGroup("groupBox1", 8, 0, 2);
            AddGroup("groupBox2", groupBox1.Bottom + 8, 2, captionKeys.Length);
            SetWindowStyle("InfoWindow", 380, 356);
            this.ResumeLayout(false);
        }
    }
}
