/*
 * Handles the form's configuration file, opening a project from a given path, the pointer leaving
 * the tool canvas, and painting the logo. ReadConfig and WriteConfig share one line-oriented file
 * at _configPath, with one value per line in a fixed order: IP, mask, GUI version, culture,
 * DEBUG/RELEASE, three 0/1 flags, buffer size, model type, image directory and image count. Both
 * methods must keep that order, or values land in the wrong fields. The project-path constructor
 * chains to the default constructor, then loads the project on a background worker.
 */
using InspManagerDLL;
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using System.Timers;
using System.Windows.Forms;
using CustomSteps;
using WPFResourceLibrary.Shared;
using VisionToolLibrary5;
using VisionToolLibrary5.Utils;
using BLayout.Properties;

namespace BLayout
{
    public partial class Form1 : Form
    {
        #region Public Methods

        /// <summary>
        /// Enables both on-line and off-line modes and the toolbar, closes the startup window, and
        /// passes projectPath to openFromPCWorker as its argument. The flags mark the project as
        /// saved on the PC but not on the sensor.
        /// </summary>
        public Form1(String projectPath)
            : this()
        {
            //Sono state cambiate le impostazioni on line e off line nel caso di path
            this.stepsPanel1.OnLineEnabled = true;
            this.stepsPanel1.OffLineEnabled = true;
            this.toolStrip1.Enabled = true;
            startup.Close();
            //Inizializzo da qui perche' inizialmente disabilitando on-line la modalita' offline non viene abilitata come default
            this.stepsPanel1.OffLineChecked = true;

            startingUp = false;

            _curInspection = new SVSInspection();
            toolStripNameTextBox.Enabled = true;
            openFromPCWorker.RunWorkerAsync(projectPath);
            _curSVSInspPath = projectPath;
            _projectDir = projectPath;
            _savedOnPC = true;
            _savedOnSensor = false;
            saveOnPCToolStripMenuItem.Enabled = true;
            saveOnPCToolStripMenuItem1.Enabled = true;
        }


        /// <summary>
        /// Any exception is logged and swallowed, including a missing file, a short file (ReadLine
        /// returns null, so the following Equals or Convert call throws), an unknown culture or a
        /// non-numeric line. Fields assigned before the failure keep their new values, and later
        /// fields keep their previous ones.
        /// </summary>
        private  void ReadConfig()
        {
            try
            {
                using (FileStream fileStream = File.Open(_configPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader reader = new StreamReader(fileStream))
                    {
                        _currentSVSIP = reader.ReadLine();
                        _currentSVSMask = reader.ReadLine();
                        _guiVersion = reader.ReadLine();                            
                        // Gestione della versione programma
                        // Se il contenuto di _guiVersion non corrisponde alla versione corrente (codice)
                        // allora scrivi la versione codice su configutation.cfg per averla sempre aggiornata
                        if (! _guiVersion.Equals(curGuiVersion))
                        {
                            // After this step _guiVersion always equals curGuiVersion, so the
                            // version parsed below comes from the code, not the file. The file's
                            // line only decides whether a replacement happens.
                            _guiVersion = curGuiVersion;
                        }
                        // Four or more parts are split directly, so "ST.1.2.3" gives CODE "ST", X
                        // "1", Y "2", Z "3". Three parts such as "1.2.3" get the "ST" prefix and
                        // are rebuilt as "ST.1.2.3". Anything shorter falls back to "ST.1.2.X".
                        string [] suddivision = _guiVersion.Split('.');
                        if (suddivision.Length >= 4)
                        {
                            this._guiVersionCODE = suddivision[0];
                            this._guiVersionX = suddivision[1];
                            this._guiVersionY = suddivision[2];
                            this._guiVersionZ = suddivision[3];
                        }
                        else if (suddivision.Length >= 3)
                        {
                            this._guiVersionCODE = "ST";
                            this._guiVersionX = suddivision[0];
                            this._guiVersionY = suddivision[1];
                            this._guiVersionZ = suddivision[2];
                            this._guiVersion = _guiVersionCODE + "." + _guiVersionX + "." + _guiVersionY + "." + _guiVersionZ;
                        }
                        else
                        {
                            this._guiVersionCODE = "ST";
                            this._guiVersionX = "1";
                            this._guiVersionY = "2";
                            this._guiVersionZ = "X";
                            this._guiVersion = _guiVersionCODE + "." + _guiVersionX + "." + _guiVersionY + "." + _guiVersionZ;
                        }


                        var cultureName = reader.ReadLine();
                        // Only the exact, case-sensitive text "DEBUG" enables debug mode.
                        // _debugMODE mirrors it as 1 or 0, which WriteConfig turns back into DEBUG
                        // or RELEASE.
                        var consoleEnab = reader.ReadLine().Equals("DEBUG");
                        _consoleEnabled = consoleEnab;
                        if (consoleEnab)
                            _debugMODE = 1;
                        else
                            _debugMODE = 0;

                        this.culture = CultureInfo.CreateSpecificCulture(cultureName);
                        Culture.SetCulture(this.culture);
                        // Flags are stored as integers: "0" means false and any other integer
                        // means true.
                        _saveFilmStrip = Convert.ToBoolean(Convert.ToInt32(reader.ReadLine()));
                        _disableWarnings = Convert.ToBoolean(Convert.ToInt32(reader.ReadLine()));
                        _debugView = Convert.ToBoolean(Convert.ToInt32(reader.ReadLine()));
                        _bufferSize = Convert.ToInt32(reader.ReadLine());
                        // Sizes outside 19..100 reset to 19, so 10 or 150 becomes 19 while 50 is
                        // kept. The result goes to both the connection handler and the film strip
                        // so their buffers match.
                        if (_bufferSize < 19 || _bufferSize > 100)
                            _bufferSize = 19;
                        SVSConnectionHandler.Buffer = _bufferSize;
                        filmStripContainer1.FilmStrip.BufferSize = SVSConnectionHandler.Buffer;
                        // Any integer is accepted here. WriteConfig writes back only 0, 1, 2 or
                        // 255 and stores 0 for anything else.
                        _currentModelType = Convert.ToInt32(reader.ReadLine());
                        SelectModelType(_currentModelType);
                        //Path di salvataggio
                        string externalpath = reader.ReadLine();
                        // A missing or nonexistent directory keeps the current
                        // _savingRunImagesDir.
                        if (Directory.Exists(externalpath))
                        {
                            _savingRunImagesDir = externalpath;
                        }
                        var strNRunImagesSaving = reader.ReadLine();
                        // A file that ends before this line keeps the current count. Values below
                        // 19 or above 10000 become 30, so 5 becomes 30.
                        if (strNRunImagesSaving != null)
                        {
                            _nRunImagesSaving = Convert.ToInt32(strNRunImagesSaving);
                            if (_nRunImagesSaving < 19 || _nRunImagesSaving > 10000)
                                _nRunImagesSaving = 30;
                        }
                    }
                }
            }
            catch (Exception ex)
            { LogUtilities.PrintLogMessage(ex); }
        }


        /// <summary>
        /// FileMode.Create truncates any existing file. Exceptions are not caught here and reach
        /// the caller. culture.ToString() writes the culture name that ReadConfig passes to
        /// CreateSpecificCulture.
        /// </summary>
        private void WriteConfig()
        {
            using (FileStream fileStream = File.Open(_configPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                using (StreamWriter writer = new StreamWriter(fileStream))
                {
                    writer.WriteLine(_currentSVSIP);
                    writer.WriteLine(_currentSVSMask);
                    writer.WriteLine(_guiVersion);
                    writer.WriteLine(culture.ToString());
                    if (_debugMODE == 1)
                        writer.WriteLine("DEBUG");
                    else
                        writer.WriteLine("RELEASE");
                    writer.WriteLine((Convert.ToInt32(_saveFilmStrip)).ToString());
                    writer.WriteLine((Convert.ToInt32(_disableWarnings)).ToString());
                    writer.WriteLine((Convert.ToInt32(_debugView)).ToString());
                    writer.WriteLine(_bufferSize.ToString());
                    if (_currentModelType == 0 || _currentModelType == 1 || _currentModelType == 2 || _currentModelType == 255)
                        writer.WriteLine(_currentModelType.ToString());
                    else
                        writer.WriteLine(0.ToString());

                    writer.WriteLine(_savingRunImagesDir);
                    writer.WriteLine(_nRunImagesSaving.ToString());
                }
            }
        }

        /// <summary>
        /// Runs only while _mouseCapture is set. It resets the locator or tool combo box matching
        /// _curToolType and decrements _toolCounter. It then moves focus to the last tool in the
        /// inspection pool, clears capture, and restores the default cursor.
        /// </summary>
        private void toolContainer1_MouseLeave()
        {
            if (_mouseCapture)
            {
                if (SVSToolFactory.IsLocator(this._curToolType))
                {
                    stepsPanel1.ResetLocatorComboBox();
                }
                else
                {
                    stepsPanel1.ResetToolComboBox();
                }

                _toolCounter--;
                if (_curInspection.InspectionToolsPool.Count > 0)
                {
                    // Focus is taken off the current tool before it is replaced, so at most one
                    // Tool is left with HasFocus set.
                    if (_curToolFocused is Tool)
                        ((Tool)_curToolFocused).HasFocus = false;                        
                    // Index Count - 1 picks the most recently added tool. For example, a pool of 3
                    // tools focuses the one at index 2.
                    _curToolFocused = (LogicalTool)_curInspection.GetToolAt(_curInspection.InspectionToolsPool.Count - 1);
                    _curToolName = _curToolFocused.ToolName;
                    _curToolType = _curToolFocused.ToolType;
                    if (_curToolFocused is Tool)
                        ((Tool)_curToolFocused).HasFocus = true;
                }
                else
                {
                    // With an empty pool nothing is focused, and _curToolType keeps its last
                    // value.
                    _curToolFocused = null;
                    _curToolName = "";
                }
                SetCursor(Cursors.Default);
                _mouseCapture = false;
                this.toolContainer1.SetCursorTypeOnCanvas(null);
            }
        }

        private void Form1_Paint(object sender, PaintEventArgs e)
        {
            // logo
            Image img = BLayout.Properties.Resources.ElnovexLogo2;

            // The position is recomputed on each paint, 162 pixels left of the form's right edge
            // and 23 down, so the logo follows resizing.
            e.Graphics.DrawImage(img, new Point(this.Size.Width - 162, 23));
            System.Console.WriteLine("paint: FORM1");
        }

        #endregion
    }
}
