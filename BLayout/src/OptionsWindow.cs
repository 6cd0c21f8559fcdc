/*
 * Builds the program's options dialog. The constructor fills the language list from cultureNames
 * after the controls exist, so LANGUAGE can be set afterwards. The properties read and write the
 * controls directly. OK and Cancel only raise events, so reading the values and closing the window
 * are left to the owner.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using VisionToolLibrary5;

namespace BLayout
{
    /// <summary>
    /// The program's options: film strip, warnings, debug view, the folder and number of the run
    /// images saved, and the language. OK raises action 0 and Cancel action 1; the owner reads the
    /// values back on OK.
    /// </summary>
    public class OptionsWindow : CultureWindow
    {
        /// <summary>
        /// The order of these values must match cultureNames, because LANGUAGE casts the list index
        /// to this enum.
        /// </summary>
        public enum Language { EN, IT, DE, FR, PL, CZ, ZH, JA }

        // The cultures of the Language values, in the same order; the list shows their own names.
        private static readonly string[] cultureNames = { "en-US", "it-IT", "de-DE", "fr-FR", "pl-PL", "cs-CZ", "zh-CN", "ja-JP" };

        private CheckBox saveFilmStripCheckBox;
        private CheckBox disableWarningsCheckBox;
        private CheckBox debugViewCheckBox;
        private NumericUpDown bufferUpDown;
        private NumericUpDown numberUpDown;
        private TextBox folderTextBox;
        private ComboBox languageComboBox;

        public OptionsWindow(CultureInfo culture, Form owner)
        {
            InitializeComponent();
            this.Owner = owner;
            foreach (string name in cultureNames)
                languageComboBox.Items.Add(CultureInfo.GetCultureInfo(name).NativeName);
            this.Culture = culture;
        }

        public bool SaveFilmStripImages
        {
            get { return saveFilmStripCheckBox.Checked; }
            set { saveFilmStripCheckBox.Checked = value; }
        }

        public bool DisableWarnings
        {
            get { return disableWarningsCheckBox.Checked; }
            set { disableWarningsCheckBox.Checked = value; }
        }

        public bool DebugView
        {
            get { return debugViewCheckBox.Checked; }
            set { debugViewCheckBox.Checked = value; }
        }

        public int FilmStripBuffer
        {
            get { return (int)bufferUpDown.Value; }
            // The box accepts 1 to 10000, and a value outside that throws
            // ArgumentOutOfRangeException.
            set { bufferUpDown.Value = value; }
        }

        /// <summary>
        /// The folder where the run images are saved.
        /// </summary>
        public String Folder
        {
            get { return folderTextBox.Text; }
            set { folderTextBox.Text = value; }
        }

        public int NumberOfImages
        {
            get { return (int)numberUpDown.Value; }
            set { numberUpDown.Value = value; }
        }

        /// <summary>
        /// The language chosen in the list; (Language)(-1) while none is.
        /// </summary>
        public Language LANGUAGE
        {
            get { return (Language)languageComboBox.SelectedIndex; }
            // Setting a value outside the eight items throws ArgumentOutOfRangeException.
            set { languageComboBox.SelectedIndex = (int)value; }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            ActivateUserEvent(new UserEventArgs(0, 0, null));
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            ActivateUserEvent(new UserEventArgs(0, 1, null));
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The dialog opens at the folder already typed. The text box changes only when the
                // user confirms with OK.
                dialog.SelectedPath = folderTextBox.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    folderTextBox.Text = dialog.SelectedPath;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            saveFilmStripCheckBox = AddControl(this, new CheckBox(), "saveFilmStripCheckBox", 12, 12, 330);
            AddControl(this, new Label(), "bufferLabel", 12, 38, 220);
            bufferUpDown = AddControl(this, new NumericUpDown(), "bufferUpDown", 262, 36, 80);
            bufferUpDown.Minimum = 1;
            bufferUpDown.Maximum = 10000;
            disableWarningsCheckBox = AddControl(this, new CheckBox(), "disableWarningsCheckBox", 12, 64, 330);
            debugViewCheckBox = AddControl(this, new CheckBox(), "debugViewCheckBox", 12, 88, 330);
            AddControl(this, new Label(), "folderLabel", 12, 116, 330);
            folderTextBox = AddControl(this, new TextBox(), "folderTextBox", 12, 134, 276);
            AddControl(this, new Button(), "browseButton", 294, 133, 48).Click += new EventHandler(browseButton_Click);
            AddControl(this, new Label(), "numberLabel", 12, 166, 220);
            numberUpDown = AddControl(this, new NumericUpDown(), "numberUpDown", 262, 164, 80);
            numberUpDown.Minimum = 1;
            numberUpDown.Maximum = 10000;
            AddControl(this, new Label(), "languageLabel", 12, 196, 150);
            languageComboBox = AddControl(this, new ComboBox(), "languageComboBox", 172, 192, 170);
            languageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            AddControl(this, new DotNetSkin.SkinControls.SkinButton(), "okButton", 12, 230, 104).Click += new EventHandler(okButton_Click);
            AddControl(this, new DotNetSkin.SkinControls.SkinButton(), "cancelButton", 238, 230, 104).Click += new EventHandler(cancelButton_Click);
            SetWindowStyle("OptionsWindow", 354, 262);
            this.ResumeLayout(false);
        }
    }
}
