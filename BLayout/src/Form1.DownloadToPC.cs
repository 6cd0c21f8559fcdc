/*
 * Exports sensor state from the form to the PC in two ways. The settings handler reads form fields
 * such as _modelType, _fwVersion and _currentSVSName and the sensorSettingsWindow values, and
 * writes them into an XML file chosen in a save dialog. Two identical menu handlers pick a folder
 * and start downloadAllInspectionsWorker. Its DoWork calls DownloadAllInspections off the UI
 * thread, which dumps each occupied inspection slot to its own file and reports progress to
 * workerWindow. RunWorkerCompleted then stops resetTimer, enables the menus and the configure
 * step, and turns the integer result (0 success, 3 a failed dump) into a message.
 */
using BLayout;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using PelraLor;
using CustomSteps;
using ImageComboBox;
using InspManagerDLL;
using VisionToolLibrary5.Utils;
using VisionToolLibrary5;
using System.Net;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;


namespace BLayout
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes the settings only when the dialog returns OK. The root SensorSettings gets
        /// children in this fixed order: Name, ModelType, FwVersion, IPAddress, SubnetMask, DHCP,
        /// then InspSwitching and PulseDuration for types 0 and 1, then ClockMode, Ok, Length,
        /// TeachButton and TriggerString, then SerialParams for types 2 and 255.
        /// </summary>
        void downloadFromSensorToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // Runs before any sensorSettingsWindow property is read further down in this handler.
            this.initSettingsWindow();

            var dlgSaveFileAs = new SaveFileDialog();
            dlgSaveFileAs.InitialDirectory = Form1._settingsDir;
            string sFilter = "BVS Settings Files (*.dno)|*.dno";
            dlgSaveFileAs.Title = "Save BVS Settings";
            string modelSuffix = "";
            // Maps the model code to a file name suffix: 0 Standard, 1 Advanced, 2 Identification,
            // 255 Universal, and anything else Unknown. For example, sensor "SVS1" with type 1
            // gets the default file name "SVS1_Advanced".
            if (_modelType == 0) 
            {
                modelSuffix = "Standard";
            }
            else if (_modelType == 1)
            {
                modelSuffix = "Advanced";
            }
            else if (_modelType == 2)
            {
                modelSuffix = "Identification";
            }
            else if (_modelType == 255)
            {
                modelSuffix = "Universal";
            }
            else {
                modelSuffix = "Unknown";
            }

            dlgSaveFileAs.FileName = _currentSVSName + "_" + modelSuffix;
            dlgSaveFileAs.Filter = sFilter;
            // The default inspection name is filled in only when the box is empty, and this
            // happens before the dialog, so it also happens when the user cancels.
            if (toolStripNameTextBox.TextLength == 0) toolStripNameTextBox.Text = _defaultInspName;
            if (dlgSaveFileAs.ShowDialog() == DialogResult.OK)
            {
                XmlDocument xmlDoc = new XmlDocument();

                // Create XML structure
                XmlDeclaration declaration = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                // The document is still empty here, so DocumentElement is null and the declaration
                // becomes the first node, ahead of the root appended next.
                xmlDoc.InsertBefore(declaration, xmlDoc.DocumentElement);

                XmlElement mainNode = xmlDoc.CreateElement("SensorSettings");
                xmlDoc.AppendChild(mainNode);

                XmlElement nodeName = xmlDoc.CreateElement("Name");
                XmlText nameText = xmlDoc.CreateTextNode(_currentSVSName);
                nodeName.AppendChild(nameText);
                mainNode.AppendChild(nodeName);

                XmlElement nodeSVSType = xmlDoc.CreateElement("ModelType");
                XmlText typeText = xmlDoc.CreateTextNode(_modelType.ToString());
                nodeSVSType.AppendChild(typeText);
                mainNode.AppendChild(nodeSVSType);

                // FW version
                XmlElement nodeFwVersion = xmlDoc.CreateElement("FwVersion");
                XmlText versionText = xmlDoc.CreateTextNode(_fwVersion);
                nodeFwVersion.AppendChild(versionText);
                mainNode.AppendChild(nodeFwVersion);

                // IP address
                XmlElement nodeIPAddress = xmlDoc.CreateElement("IPAddress");
                XmlText ipValue = xmlDoc.CreateTextNode(this._currentSVSIP);
                nodeIPAddress.AppendChild(ipValue);
                mainNode.AppendChild(nodeIPAddress);

                // Mask
                XmlElement nodeMask = xmlDoc.CreateElement("SubnetMask");
                XmlText maskValue = xmlDoc.CreateTextNode(this._currentSVSMask);
                nodeMask.AppendChild(maskValue);
                mainNode.AppendChild(nodeMask);

                //DHCP
                XmlElement nodeDHCP = xmlDoc.CreateElement("DHCP");
                string dhcpAsString = "";
                // Only 0 counts as OFF; any other status value is written as ON.
                if (this._dhcpStatus == 0) { dhcpAsString = "OFF"; }
                else { dhcpAsString = "ON"; }
                XmlText dhcpValue = xmlDoc.CreateTextNode(dhcpAsString);
                nodeDHCP.AppendChild(dhcpValue);
                mainNode.AppendChild(nodeDHCP);

                // Only model types 0 and 1 get InspSwitching and PulseDuration, so files for the
                // other types lack these two elements.
                if (_modelType == 0 || _modelType == 1)
                {
                    //Basic or Advanced field
                    XmlElement nodeProtocol = xmlDoc.CreateElement("InspSwitching");
                    XmlText protocolValue;
                    switch (this.sensorSettingsWindow.INSPECTION_SELECTION_PROTOCOL)
                    {
                        case PelraLor.Protocol.BASIC:
                            protocolValue = xmlDoc.CreateTextNode("BASIC");
                            break;
                        case PelraLor.Protocol.ADVANCED:
                            protocolValue = xmlDoc.CreateTextNode("ADVANCED");
                            break;
                        case PelraLor.Protocol.ADVANCED_TEACH:
                            protocolValue = xmlDoc.CreateTextNode("ADVANCEDTEACH");
                            break;
                        case PelraLor.Protocol.TEACH:
                            protocolValue = xmlDoc.CreateTextNode("TEACH");
                            break;
                        // A protocol value not listed above is written as BASIC, so it cannot be
                        // told apart from a real BASIC setting in the file.
                        default:
                            protocolValue = xmlDoc.CreateTextNode("BASIC");
                            break;
                    }//switch
                    nodeProtocol.AppendChild(protocolValue);
                    mainNode.AppendChild(nodeProtocol);

                    XmlElement nodePulse = xmlDoc.CreateElement("PulseDuration");
                    XmlText pulseValue = xmlDoc.CreateTextNode(this.sensorSettingsWindow.DigitalIOPulse.ToString());
                    nodePulse.AppendChild(pulseValue);
                    mainNode.AppendChild(nodePulse);
                }


                // Clock mode
                XmlElement nodeClockMode = xmlDoc.CreateElement("ClockMode");
                XmlText clockValue = xmlDoc.CreateTextNode(this._clockMode);
                nodeClockMode.AppendChild(clockValue);
                mainNode.AppendChild(nodeClockMode);

                // OK output
                XmlElement nodeOK = xmlDoc.CreateElement("Ok");
                // The two result flags are stored as 1 or 0 rather than True or False; flagValue
                // is reused for Length below.
                int flagValue;
                if (_okResString == true) { flagValue = 1; }
                else { flagValue = 0; }
                XmlText okValue = xmlDoc.CreateTextNode(flagValue.ToString());
                nodeOK.AppendChild(okValue);
                mainNode.AppendChild(nodeOK);

                // Length output
                XmlElement nodeLength = xmlDoc.CreateElement("Length");
                if (_lenghtResString == true) { flagValue = 1; }
                else { flagValue = 0; }
                XmlText lengthValue = xmlDoc.CreateTextNode(flagValue.ToString());
                nodeLength.AppendChild(lengthValue);
                mainNode.AppendChild(nodeLength);

                //Handle Teach Button
                XmlElement nodeTeachButton = xmlDoc.CreateElement("TeachButton");
                XmlText teachButtonValue = xmlDoc.CreateTextNode(this.sensorSettingsWindow.TEACH_BTN_STATUS.ToString());
                nodeTeachButton.AppendChild(teachButtonValue);
                mainNode.AppendChild(nodeTeachButton);

                // Handle trigger string. 
                // Since the trigger string can contain special characters like new line, carriage return and tab
                // we cannot simply change the XML file, we must preprocess the string:

                XmlElement nodeTrInput = xmlDoc.CreateElement("TriggerString");

                // transform each character that is special to its literal
                char[] specialChars = this._triggerString.ToCharArray();
                // Each tab becomes <*H*>, each line feed <*L*> and each carriage return <*C*>;
                // other characters are copied as they are. For example "GO\r\n" becomes
                // "GO<*C*><*L*>". Anything that loads the file has to map these markers back, and
                // the angle brackets themselves are escaped by XmlDocument when it saves.
                String convStr = "";
                for (int i = 0; i < specialChars.Length; i++)
                {
                    if (specialChars[i] == '\t') convStr += "<*H*>";
                    else if (specialChars[i] == '\n') convStr += "<*L*>";
                    else if (specialChars[i] == '\r') convStr += "<*C*>";
                    else convStr += specialChars[i];
                }
                XmlText trTextValue = xmlDoc.CreateTextNode(convStr);
                nodeTrInput.AppendChild(trTextValue);
                mainNode.AppendChild(nodeTrInput);

                if (_modelType == 2 || _modelType == 255)//Identification or Universal
                {
                    // serial parameters
                    XmlElement nodeSerialParams = xmlDoc.CreateElement("SerialParams");

                    // communication protocol
                    XmlElement nodeIndSensChannel = xmlDoc.CreateElement("Communication");
                    // Each serial child is created here and only attached to nodeSerialParams
                    // further down, in a different order.
                    XmlText indSensChannelTextValue = xmlDoc.CreateTextNode(this.sensorSettingsWindow.SERIAL_PARAM.Communication.ToString());
                    nodeIndSensChannel.AppendChild(indSensChannelTextValue);

                    // baudrate
                    XmlElement nodeBaudRate = xmlDoc.CreateElement("BaudRate");
                    XmlText baudRateTextValue = xmlDoc.CreateTextNode(this.sensorSettingsWindow.SERIAL_PARAM.BaudRate.ToString());
                    nodeBaudRate.AppendChild(baudRateTextValue);

                    // databits
                    XmlElement nodeDataBits = xmlDoc.CreateElement("DataBits");
                    XmlText dataBitsTextValue = xmlDoc.CreateTextNode(this.sensorSettingsWindow.SERIAL_PARAM.DataBits.ToString());
                    nodeDataBits.AppendChild(dataBitsTextValue);

                    //parity
                    XmlElement nodeParityType = xmlDoc.CreateElement("ParityType");
                    // Unlike the other serial values, parity comes from _serialPar rather than
                    // SERIAL_PARAM. It is passed through a byte to ParamsTable.GetParityAsString,
                    // so a value outside the byte range makes Convert.ToByte throw.
                    XmlText parityTypeTextValue = xmlDoc.CreateTextNode(ParamsTable.GetParityAsString(Convert.ToByte(_serialPar.ParityType)));
                    nodeParityType.AppendChild(parityTypeTextValue);

                    // stopbits
                    XmlElement nodeStopBits = xmlDoc.CreateElement("StopBits");
                    XmlText stopBitsTextValue = xmlDoc.CreateTextNode(this.sensorSettingsWindow.SERIAL_PARAM.StopBits.ToString());
                    nodeStopBits.AppendChild(stopBitsTextValue);

                    // header
                    XmlElement nodeSerialHeader = xmlDoc.CreateElement("Header");

                    //replacing non-printable chars with their literals
                    char[] spCharsHeader = this._headerString.ToCharArray();
                    // Applies the same tab, line feed and carriage return markers as the trigger
                    // string, so header and terminator are stored the same way.
                    String convStrHeader = "";
                    for (int i = 0; i < spCharsHeader.Length; i++)
                    {
                        if (spCharsHeader[i] == '\t') convStrHeader += "<*H*>";
                        else if (spCharsHeader[i] == '\n') convStrHeader += "<*L*>";
                        else if (spCharsHeader[i] == '\r') convStrHeader += "<*C*>";
                        else convStrHeader += spCharsHeader[i];
                    }
                    XmlText headerTextValue = xmlDoc.CreateTextNode(convStrHeader);

                    nodeSerialHeader.AppendChild(headerTextValue);
                    // terminator
                    XmlElement nodeSerialTerminator = xmlDoc.CreateElement("Terminator");
                    //replacing non-printable chars with their literals
                    char[] spCharsTerminator = this._terminatorString.ToCharArray();
                    String convStrTerminator = "";
                    for (int i = 0; i < spCharsTerminator.Length; i++)
                    {
                        if (spCharsTerminator[i] == '\t') convStrTerminator += "<*H*>";
                        else if (spCharsTerminator[i] == '\n') convStrTerminator += "<*L*>";
                        else if (spCharsTerminator[i] == '\r') convStrTerminator += "<*C*>";
                        else convStrTerminator += spCharsTerminator[i];
                    }
                    XmlText terminatorTextValue = xmlDoc.CreateTextNode(convStrTerminator);

                    nodeSerialTerminator.AppendChild(terminatorTextValue);



                    // append all stuff to nodeSerialParams
                    nodeSerialParams.AppendChild(nodeBaudRate);
                    // The file order is BaudRate, Communication, DataBits, ParityType, StopBits,
                    // Header and Terminator, which is set by these calls and not by the creation
                    // order above.
                    nodeSerialParams.AppendChild(nodeIndSensChannel);
                    nodeSerialParams.AppendChild(nodeDataBits);
                    nodeSerialParams.AppendChild(nodeParityType);
                    nodeSerialParams.AppendChild(nodeStopBits);
                    nodeSerialParams.AppendChild(nodeSerialHeader);
                    nodeSerialParams.AppendChild(nodeSerialTerminator);

                    // append nodeSerialParams to mainNode
                    mainNode.AppendChild(nodeSerialParams);
                }

                //Save the document to a file and auto-indent the output.
                xmlDoc.Save(dlgSaveFileAs.FileName);
                // The confirmation is shown only after Save has returned; if Save throws, this
                // handler reaches no message.
                DisplayMessage((int)DisplayType.WORKER, this.workerWindow_message86, true);
            }
        }

        /// <summary>
        /// Passes the chosen folder as the worker argument. If the worker is still running, it
        /// shows an error, logs the busy state and starts nothing new. On cancel, nothing runs.
        /// </summary>
        void downloadAllInspectionsToPCToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            var fbd = new FolderBrowserDialog();
            fbd.SelectedPath = _projectDir;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                string selectedFolder = fbd.SelectedPath;
                // The dialog is disposed only on the OK path, after its path has been copied.
                fbd.Dispose();

                if (downloadAllInspectionsWorker.IsBusy)
                {
                    this.DisplayMessage((int)DisplayType.ERROR, workerWindow_message32);
                    LogUtilities.PrintLogMessage("uploadOnSensorWorker busy.");
                }
                else
                {
                    workerWindowMessage = workerWindow_message89;
                    DisplayMessage((int)DisplayType.WORKER, workerWindowMessage, false);
                    // 30000 ms is 30 seconds; RunWorkerCompleted stops this timer again whatever
                    // the outcome.
                    resetTimer.Interval = 30000; //s30
                    resetTimer.Start();
                    downloadAllInspectionsWorker.RunWorkerAsync(selectedFolder);
                }
            }
        }

        /// <summary>
        /// Has the same body as downloadAllInspectionsToPCToolStripMenuItem_Click, so both menu
        /// items start the same download.
        /// </summary>
        void downloadAllInspectionsToPCToolStripMenuItem1_Click(System.Object sender, System.EventArgs e)
        {
            var fbd = new FolderBrowserDialog();
            fbd.SelectedPath = _projectDir;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                string selectedFolder = fbd.SelectedPath;
                fbd.Dispose();

                if (downloadAllInspectionsWorker.IsBusy)
                {
                    this.DisplayMessage((int)DisplayType.ERROR, workerWindow_message32);
                    LogUtilities.PrintLogMessage("uploadOnSensorWorker busy.");
                }
                else
                {
                    workerWindowMessage = workerWindow_message89;
                    DisplayMessage((int)DisplayType.WORKER, workerWindowMessage, false);
                    resetTimer.Interval = 30000; //s30
                    resetTimer.Start();
                    downloadAllInspectionsWorker.RunWorkerAsync(selectedFolder);
                }
            }
        }



        void downloadAllInspectionsWorker_ProgressChanged(System.Object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Raised on the UI thread by ReportProgress in DownloadAllInspections, so workerWindow
            // can be updated directly here.
            this.workerWindow.ProgressValue = e.ProgressPercentage;
        }

        /// <summary>
        /// The order of checks matters: reading e.Result when e.Error is set throws, so the error
        /// case must be handled and returned before the switch.
        /// </summary>
        void downloadAllInspectionsWorker_RunWorkerCompleted(System.Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            resetTimer.Stop();
            this.menuStrip1.Enabled = true;
            this.toolStrip1.Enabled = true;
            this.stepsPanel1.SetStepEnabled(CONFIGURE_STEP, true);

            // A cancellation ends here without any message.
            if (e.Error != null)
            {
                LogUtilities.PrintLogMessage(e.Error.Message);
                DisplayMessage((int)DisplayType.ERROR, this.workerWindow.Message + "\n" + workerWindow_message90b, true);
                return;
            }

            if (e.Cancelled)
            {
                return;
            }

            // The result is the int returned by DownloadAllInspections; any non-zero value, such
            // as 3 for a failed dump, shows the error message.
            switch ((int)e.Result)
            {
                case 0:
                string message = this.workerWindow.Message + "\n" + workerWindow_message0 + "\n\n";
                message += workerWindow_message90;
                DisplayMessage((int)DisplayType.WORKER, message, true);
                break;
                    
                default:
                DisplayMessage((int)DisplayType.ERROR, this.workerWindow.Message + "\n" + workerWindow_message90b, true);
                break;
            }
        }

        /// <summary>
        /// Runs on the worker thread; the folder comes from RunWorkerAsync and the boxed int result
        /// goes to RunWorkerCompleted.
        /// </summary>
        void downloadAllInspectionsWorker_DoWork(System.Object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            string saveFolder = (string)e.Argument;
            e.Result = DownloadAllInspections(saveFolder, bw);
        }

        /// <summary>
        /// Returns 0 when every occupied slot was dumped and 3 at the first failure. Progress is
        /// reported once per slot, occupied or not, through the worker passed in.
        /// </summary>
        private object DownloadAllInspections(string saveFolder, BackgroundWorker bw)
        {
            System.Console.WriteLine("Inside DownloadAllInspections");

            // 0 means success
            int result = 0;
            int percentage = 0;
            Object[] insps = this.svsConnManager.GetInspStatus(); 
            string ext = ".bvs5";

            // The file extension depends only on the first character of this version string, so
            // the string needs at least one character: '5' gives .bvs5, '4' or '3' gives .bvs3,
            // '2' gives .bvs2, and anything else gives .bvs.
            string bytestreamVersion = InspManagerDLL.Versions.GetBytestreamVersionFromFwVersion(_fwVersion);

            // check fw version to select file extension
            if (bytestreamVersion[0].Equals('5'))
            {
                ext = ".bvs5";
            }
            else if (bytestreamVersion[0].Equals('4') || bytestreamVersion[0].Equals('3'))
            {
                ext = ".bvs3";
            }
            else if (bytestreamVersion[0].Equals('2'))
            {
                ext = ".bvs2";
            }
            else
            {
                ext = ".bvs";
            }


            // specify step for intermediate progress update
            int step = 100 / insps.Length;
            // go through (potential) insp slots
            for (int i = 0; i < insps.Length; i++)
            {
                // and check whether there is an insp stored in it
                if (System.Convert.ToInt32(insps[i]) == 1 || System.Convert.ToInt32(insps[i]) == 49)
                {
                    string inspName = this.svsConnManager.GetInspName(i);
                    // okay, let's try to dump the file from the 
                    // slot number i
                    if (!DumpInspection(i, saveFolder + "\\SLOT_" + (i + 1).ToString() + "_" + ToFileNamePart(inspName) + ext))
                    {
                        // The break skips the ReportProgress call for this slot and all later
                        // slots, while files already written stay in the folder.
                        result = 3;
                        // if one saving is NOT okay, notify the loop to get out!
                        break;
                    }
                }

                // regardless, update 'percentage'
                percentage += step;
                // and update bw to show the progress
                bw.ReportProgress(percentage);

            }

            return result;
        }

        /// <summary>
        /// Replaces each character that Path.GetInvalidFileNameChars lists with '_', keeping the
        /// length. For example "A:B?" becomes "A_B_". A null name is returned unchanged, and
        /// concatenating it adds nothing, giving names like "SLOT_3_.bvs5".
        /// </summary>
        private static string ToFileNamePart(string name)
        {
            if (name == null) return name;
            char[] invalid = System.IO.Path.GetInvalidFileNameChars();
            char[] chars = name.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (Array.IndexOf(invalid, chars[i]) >= 0) chars[i] = '_';
            }
            return new string(chars);
        }

    } //Form1
} //BLayout
