/*
 * Keeps the main form's wording in step with the selected language, and runs a fast diagnostic
 * session against the connected sensor on a background thread. UpdateCulture loads every label,
 * tooltip, status prefix and message string for the current culture from one ResourceManager,
 * picks fonts by language, and passes the culture on to the child panels, windows and inspection
 * tools. The three worker handlers form one BackgroundWorker cycle. DoWork switches the sensor to
 * run mode, polls diagnostic frames into the current inspection until it is cancelled or fails,
 * then puts the sensor back into live mode. RunWorkerCompleted then turns the controls back on and
 * moves _state from Running back to Connected. The methods share the form fields _state,
 * _curInspection, culture and the cached message strings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Reflection;
using System.Resources;
using ICSharpCode.SharpZipLib.Zip;
using DotNetSkin.SkinControls;
using VisionToolLibrary5.Utils;
using VisionToolLibrary5;

#region SVS_SYSTEM_NAMESPACE
using System.Net.Sockets;
#endregion

namespace BLayout
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region User Functions
        /// <summary>
        /// Aggiorna le stringhe mostrate dalla GUI, con la lingua selezionata
        /// </summary>
        private void UpdateCulture()
        {
            // The body reads and writes many controls, so a call from any other thread is sent
            // back to the UI thread with Invoke. Invoke blocks the caller until the refresh has
            // finished there. The return makes sure the body runs only once, on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateCultureCallBack(UpdateCulture));
                return;
            }

            // The flag is raised for the whole refresh and lowered only at the end of the method.
            // There is no finally block, so an exception thrown between here and the end leaves it
            // set.
            _updatingCulture = true;
            // The library-wide culture is set before any strings are read, so library components
            // pick up the same language as this form.
            VisionToolLibrary5.Utils.Culture.SetCulture(culture);
            // Strings come from the resource base name "BLayout.Labels.Form1.culture" in the
            // assembly that holds this form's type. ResourceManager.GetString falls back through
            // parent cultures to the neutral resources, and returns null when a key is found in
            // none of them.
            ResourceManager resman = new ResourceManager("BLayout.Labels.Form1.culture", this.GetType().Assembly);
            // Layout is suspended because dozens of Text and Font changes follow, and each one
            // would otherwise trigger a relayout. It is paired with ResumeLayout at the end of the
            // method.
            SuspendLayout();
            // Only the two-letter language code is compared, so every regional variant such as
            // zh-CN, zh-TW or ja-JP takes this branch. Chinese and Japanese get larger type: menus
            // use 8 pt instead of 7.25 pt (+0.75), and the four bold buttons use 7.85 pt instead
            // of 6.85 pt (+1.0).
            if ((culture.TwoLetterISOLanguageName.Equals("zh")) || culture.TwoLetterISOLanguageName.Equals("ja"))
            {              
                menuStrip1.Font = new System.Drawing.Font("Verdana", (float)8);
                findToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)8);
                settingsToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)8);
                editToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)8);
                uploadToSensorToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)8);
                downloadFromSensorToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)8);
                factoryResetToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)8);
                optionsToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)8);
                helpToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)8);
                contentsToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)8);
                dataVS2OPMToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)8);
                vSMOPMToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)8);
                licenseAgreementToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)8);
                // In this Font constructor the trailing byte is the GDI character set argument,
                // and GraphicsUnit.Point makes the size a point size.
                ipButton.Font = new System.Drawing.Font("Verdana", (float)7.85, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                oButton.Font = new System.Drawing.Font("Verdana", (float)7.85, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                sButton.Font = new System.Drawing.Font("Verdana", (float)7.85, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                cButton.Font = new System.Drawing.Font("Verdana", (float)7.85, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                fileToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)8);
                sensorToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)8);
            }
            else
            {
                // Every language except Chinese and Japanese lands here, including any culture
                // whose two-letter code is neither "zh" nor "ja".
                menuStrip1.Font = new System.Drawing.Font("Verdana", (float)7.25);
                findToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)7.25);
                settingsToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)7.25);
                editToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)7.25);
                uploadToSensorToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)7.25);
                downloadFromSensorToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)7.25);
                factoryResetToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)7.25);
                optionsToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)7.25);
                helpToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)7.25);
                contentsToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)7.25);
                dataVS2OPMToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)7.25);
                vSMOPMToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)7.25);
                licenseAgreementToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)7.25);
                ipButton.Font = new System.Drawing.Font("Verdana", (float)6.85, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                oButton.Font = new System.Drawing.Font("Verdana", (float)6.85, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                sButton.Font = new System.Drawing.Font("Verdana", (float)6.85, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                cButton.Font = new System.Drawing.Font("Verdana", (float)6.85, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                fileToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)7.25);
                sensorToolStripMenuItem.Font = new System.Drawing.Font("Verdana", (float)7.25);
            }
            aboutToolStripMenuItem.Text = resman.GetString("aboutToolStripMenuItem", culture);
            // The connect item toggles between connect and disconnect wording. Its current text is
            // compared, ignoring case, with connectMenuItem_connect, which still holds the
            // previous language's string at this point. That is why the cache is refreshed only
            // after this check. For example, when switching from English to Italian, the current
            // text matches the cached English connect string, so both items get the Italian
            // connect text. If the cache were refreshed first, the comparison would fail and the
            // items would wrongly show disconnect.
            if (connectToolStripMenuItem.Text.ToUpper().Equals(connectMenuItem_connect.ToUpper()))
            {
                // Both connect menu entries always get the same text, so they stay in sync
                // whatever the connection state.
                connectToolStripMenuItem.Text = resman.GetString("connectToolStripMenuItem_connect", culture);
                connectToolStripMenuItem1.Text = resman.GetString("connectToolStripMenuItem_connect", culture);
            }
            else
            {
                connectToolStripMenuItem.Text = resman.GetString("connectToolStripMenuItem_disconnect", culture);
                connectToolStripMenuItem1.Text = resman.GetString("connectToolStripMenuItem_disconnect", culture);
            }
            // The cache is updated after the comparison above, so the next culture switch compares
            // against this language's wording.
            connectMenuItem_connect = resman.GetString("connectToolStripMenuItem_connect", culture);
            connectMenuItem_disconnect = resman.GetString("connectToolStripMenuItem_disconnect", culture);
            contentsToolStripMenuItem.Text = resman.GetString("contentsToolStripMenuItem", culture);
            // The splitter control carries the captions of several panels: control panel, help
            // panel and inspection explorer.
            splitter221.Label = resman.GetString("controlPanel_label", culture);
            exitToolStripMenuItem.Text = resman.GetString("exitToolStripMenuItem", culture);
            fileToolStripMenuItem.Text = resman.GetString("fileToolStripMenuItem", culture);
            findToolStripMenuItem.Text = resman.GetString("findToolStripMenuItem", culture);
            findToolStripMenuItem1.Text = resman.GetString("findToolStripMenuItem", culture);
            // Resource keys are looked up exactly as written. A key that is missing from the
            // resource files gives null text, not an exception.
            FSDownToolStripButton.ToolTipText = resman.GetString("FSDownToolStripButton", culture);
            FSLoadImage.ToolTipText = resman.GetString("FSLoadImage", culture);
            FSUnload.ToolTipText = resman.GetString("FSUnload", culture);
            FSUpToolStripButton.ToolTipText = resman.GetString("FSUpToolStripButton", culture);
            FSDownToolStripButton.ToolTipText = resman.GetString("FSDownToolStripButton", culture);
            splitter221.HelpPanelLabel = resman.GetString("helpPanel_label", culture);
            helpToolStripButton.ToolTipText = resman.GetString("helpToolStripButton", culture);
            helpToolStripMenuItem.Text = resman.GetString("helpToolStripMenuItem", culture);
            filmStripContainer1.Label = resman.GetString("imageBuffer_label", culture);
            splitter221.IExpLabel = resman.GetString("inspectionExplorer_label", culture);
            newToolStripButton.ToolTipText = resman.GetString("newToolStripButton", culture);
            newToolStripMenuItem.Text = resman.GetString("newToolStripMenuItem", culture);
            openFromPCToolStripMenuItem.Text = resman.GetString("openFromPCToolStripMenuItem", culture);
            // The "1"-suffixed items here have their own resource keys. findToolStripMenuItem1 and
            // downloadAllInspectionsToPCToolStripMenuItem1, by contrast, reuse the key of their
            // unsuffixed twin.
            openFromPCToolStripMenuItem1.Text = resman.GetString("openFromPCToolStripMenuItem1", culture);
            openFromSVSToolStripMenuItem.Text = resman.GetString("openFromSVSToolStripMenuItem", culture);
            openFromSVSToolStripMenuItem1.Text = resman.GetString("openFromSVSToolStripMenuItem1", culture);
            openToolStripButton.ToolTipText = resman.GetString("openToolStripButton", culture);
            openToolStripMenuItem.Text = resman.GetString("openToolStripMenuItem", culture);
            optionsToolStripMenuItem.Text = resman.GetString("optionsToolStripMenuItem", culture);
            saveImageButton.ToolTipText = resman.GetString("saveImageButton", culture);
            saveOnPCToolStripMenuItem.Text = resman.GetString("saveOnPCToolStripMenuItem", culture);
            saveOnPCToolStripMenuItem1.Text = resman.GetString("saveOnPCToolStripMenuItem1", culture);
            saveOnSVSToolStripMenuItem.Text = resman.GetString("saveOnSVSToolStripMenuItem", culture);
            saveOnSVSToolStripMenuItem1.Text = resman.GetString("saveOnSVSToolStripMenuItem1", culture);
            downloadAllInspectionsToPCToolStripMenuItem.Text = resman.GetString("downloadAllInspectionsToPCToolStripMenuItem", culture);
            downloadAllInspectionsToPCToolStripMenuItem1.Text = resman.GetString("downloadAllInspectionsToPCToolStripMenuItem", culture);
            saveToolStripButton.ToolTipText = resman.GetString("saveToolStripButton", culture);
            saveToolStripMenuItem.Text = resman.GetString("saveToolStripMenuItem", culture);
            downloadFromSensorToolStripMenuItem.Text = resman.GetString("downloadFromSensorToolStripMenuItem", culture);
            // The key "uploadOnSensorToolStripMenuItem" differs from the control's name. Renaming
            // either one will not rename the other.
            uploadToSensorToolStripMenuItem.Text = resman.GetString("uploadOnSensorToolStripMenuItem", culture);
            editToolStripMenuItem.Text = resman.GetString("editToolStripMenuItem", culture);
            scrImageButton.ToolTipText = resman.GetString("scrImageButton", culture);
            // The split button's tooltip and the sensor menu item's text come from the same key,
            // so they always match.
            sensorToolStripSplitButton.ToolTipText = resman.GetString("sensorToolStripButton", culture);
            sensorToolStripMenuItem.Text = resman.GetString("sensorToolStripButton", culture);
            settingsToolStripMenuItem.Text = resman.GetString("settingsToolStripMenuItem", culture);
            factoryResetToolStripMenuItem.Text = resman.GetString("factoryResetToolStripMenuItem", culture);
            // The key is used verbatim, "stepsPabel_label", and must match the entry in the
            // resource file exactly.
            stepsPanel1.Etichetta = resman.GetString("stepsPabel_label", culture);
            // Text here is the form's own caption, so the window title is localized too.
            Text = resman.GetString("title_label", culture);
            zoomInToolStripButton.ToolTipText = resman.GetString("zoomInToolStripButton", culture);
            zoomOutToolStripButton.ToolTipText = resman.GetString("zoomOutToolStripButton", culture);
            modelToolStripSplit.ToolTipText = resman.GetString("modelToolStripSplit", culture);
            objBasicToolStripMenuItem.Text = resman.GetString("basicLabel", culture);
            objAdvancedToolStripMenuItem.Text = resman.GetString("advancedLabel", culture);
            dmxToolStripMenuItem.Text = resman.GetString("dmxLabel", culture);
            idToolStripMenuItem.Text = resman.GetString("idLabel",culture);
            proToolStripMenuItem.Text = resman.GetString("proLabel", culture);
            toolStripNameTextBox.ToolTipText = resman.GetString("toolStripLabelToolTip", culture);
            toolStripLabel1.Text = resman.GetString("toolStripLabel1", culture);
            ipButton.Text = resman.GetString("ipButton", culture);
            oButton.Text = resman.GetString("oButton", culture);
            sButton.Text = resman.GetString("sButton", culture);
            cButton.Text = resman.GetString("cButton", culture);
            // These panels and windows are assigned without a null check. They must already exist
            // whenever UpdateCulture runs, or a NullReferenceException ends the refresh part-way.
            stepsPanel1.Culture = culture;
            refImageSetupPanel.Culture = culture;
            jobExplorer.Culture = culture;
            discoveryPanel.Culture = culture;
            livePanel2.Culture = culture;
            runPanel2.Culture = culture;
            diagnosticPanel.Culture = culture;
            outputsPane.Culture = culture;
            // The advanced outputs panel may not exist yet, so it is updated only when created.
            if (outputsPanelAdv != null)
            {
                outputsPanelAdv.Culture = culture;
            }
            ipWorkerWindow.Culture = culture;
            noSensorFoundWindow.Culture = culture;
            workerWindow.Culture = culture;
            if ((connectionWindow != null))
            {
                connectionWindow.Culture = culture;
            }
            if ((questionWindow != null))
            {
                questionWindow.Culture = culture;
            }
            // The info and settings windows are updated only while visible. A hidden instance
            // keeps whatever culture it had before this call.
            if ((infoWindow != null) && (infoWindow.Visible))
            {
                infoWindow.Culture = culture;
            }
            if ((sensorSettingsWindow != null) && (sensorSettingsWindow.Visible))
            {
                sensorSettingsWindow.Culture = culture;
            }
            if (optionsWindow != null)
            {
                optionsWindow.Culture = culture;
            }
            if (logicalToolContainer != null)
            {
                logicalToolContainer.Culture = culture;
            }
            if (runSettingsPanelAdv != null)
            {
                runSettingsPanelAdv.Culture = culture;
            }

            #region User Code            
            // The status prefixes are cached in fields so later status updates can combine them
            // with their changing suffixes in the new language.
            status_message0 = resman.GetString("status_message0", culture);
            status_message1 = resman.GetString("status_message1", culture);
            status_message2 = resman.GetString("status_message2", culture);
            status_message3 = resman.GetString("status_message3", culture);
            status_message4 = resman.GetString("status_message4", culture);
            status_message5 = resman.GetString("status_message5", culture);
            status_message6 = resman.GetString("status_message6", culture);
            status_message7 = resman.GetString("status_message7", culture);
            status_message8 = resman.GetString("status_message8", culture);
            status_message9 = resman.GetString("status_message9", culture);
            status_message10 = resman.GetString("status_message10", culture);
            status_message11 = resman.GetString("status_message11", culture);            
            status_message12 = resman.GetString("status_message12", culture);            
            status_svsip = resman.GetString("status_svsip", culture);
            status_simulator = resman.GetString("status_simulator", culture);
            status_sensor_disconnect = resman.GetString("status_sensor_disconnect", culture);
            status_sensor_connect = resman.GetString("status_sensor_connect", culture);
            // A status label is rebuilt only when its suffix text is non-empty. The prefix depends
            // on _state: only Connected gets the connect prefix, and every other state, Running
            // included, gets the disconnect prefix. For example, with _state Connected and suffix
            // " X", the label becomes status_sensor_connect + " X".
            if (status_sensor_message.Length > 0)
            {
                if (_state == (int)InspectorState.Connected)
                    UpdateStatus(fwVersionLabel, status_sensor_connect + status_sensor_message);
                else
                    UpdateStatus(fwVersionLabel, status_sensor_disconnect + status_sensor_message);
            }
                
            // The GUI and frame-rate labels follow the same pattern: the prefix is reloaded, and
            // the label is redrawn only if a suffix message has already been stored.
            status_gui = resman.GetString("status_gui", culture);
            if (status_gui_message.Length > 0)
                UpdateStatus(guiVersionLabel, status_gui + status_gui_message);
            
            status_frameRate = resman.GetString("status_frameRate", culture);
            if (status_frameRate_message.Length > 0)
                UpdateStatus(frameRateLabel, status_frameRate + status_frameRate_message);
            
            // The worker-window messages are cached in fields here and used later when messages
            // are displayed. Each field reads its key of the same name.
            workerWindow_message0 = resman.GetString("workerWindow_message0", culture);
            workerWindow_message1 = resman.GetString("workerWindow_message1", culture);
            workerWindow_message2 = resman.GetString("workerWindow_message2", culture);
            workerWindow_message3 = resman.GetString("workerWindow_message3", culture);
            workerWindow_message4 = resman.GetString("workerWindow_message4", culture);
            workerWindow_message5 = resman.GetString("workerWindow_message5", culture);
            workerWindow_message6 = resman.GetString("workerWindow_message6", culture);
            workerWindow_message7 = resman.GetString("workerWindow_message7", culture);
            workerWindow_message8 = resman.GetString("workerWindow_message8", culture);
            workerWindow_message9 = resman.GetString("workerWindow_message9", culture);
            workerWindow_message10 = resman.GetString("workerWindow_message10", culture);
            workerWindow_message11 = resman.GetString("workerWindow_message11", culture);
            workerWindow_message12 = resman.GetString("workerWindow_message12", culture);
            workerWindow_message13 = resman.GetString("workerWindow_message13", culture);
            workerWindow_message14 = resman.GetString("workerWindow_message14", culture);
            workerWindow_message15 = resman.GetString("workerWindow_message15", culture);
            workerWindow_message16 = resman.GetString("workerWindow_message16", culture);
            workerWindow_message17 = resman.GetString("workerWindow_message17", culture);
            workerWindow_message18 = resman.GetString("workerWindow_message18", culture);
            workerWindow_message18bis = resman.GetString("workerWindow_message18bis", culture);
            workerWindow_message19 = resman.GetString("workerWindow_message19", culture);
            workerWindow_message20 = resman.GetString("workerWindow_message20", culture);
            workerWindow_message21 = resman.GetString("workerWindow_message21", culture);
            workerWindow_message21b = resman.GetString("workerWindow_message21b", culture);
            workerWindow_message22 = resman.GetString("workerWindow_message22", culture);
            workerWindow_message23 = resman.GetString("workerWindow_message23", culture);
            workerWindow_message23b = resman.GetString("workerWindow_message23b", culture);
            workerWindow_message23ter = resman.GetString("workerWindow_message23ter", culture);
            workerWindow_message24 = resman.GetString("workerWindow_message24", culture);
            workerWindow_message25 = resman.GetString("workerWindow_message25", culture);
            workerWindow_message26 = resman.GetString("workerWindow_message26", culture);
            workerWindow_message27 = resman.GetString("workerWindow_message27", culture);
            workerWindow_message28 = resman.GetString("workerWindow_message28", culture);
            workerWindow_message29 = resman.GetString("workerWindow_message29", culture);
            workerWindow_message30 = resman.GetString("workerWindow_message30", culture);
            workerWindow_message31 = resman.GetString("workerWindow_message31", culture);
            workerWindow_message32 = resman.GetString("workerWindow_message32", culture);
            workerWindow_message33 = resman.GetString("workerWindow_message33", culture);
            workerWindow_message34 = resman.GetString("workerWindow_message34", culture);
            workerWindow_message35 = resman.GetString("workerWindow_message35", culture);
            workerWindow_message36 = resman.GetString("workerWindow_message36", culture);
            workerWindow_message37 = resman.GetString("workerWindow_message37", culture);
            workerWindow_message38 = resman.GetString("workerWindow_message38", culture);
            workerWindow_message44 = resman.GetString("workerWindow_message44", culture);
            workerWindow_message45 = resman.GetString("workerWindow_message45", culture);
            workerWindow_message47 = resman.GetString("workerWindow_message47", culture);
            workerWindow_message48 = resman.GetString("workerWindow_message48", culture);
            workerWindow_message49 = resman.GetString("workerWindow_message49", culture);
            workerWindow_message49a = resman.GetString("workerWindow_message49a", culture);
            workerWindow_message49b = resman.GetString("workerWindow_message49b", culture);
            workerWindow_message49c = resman.GetString("workerWindow_message49c", culture);
            workerWindow_message50 = resman.GetString("workerWindow_message50", culture);
            workerWindow_message501 = resman.GetString("workerWindow_message501", culture);
            workerWindow_message502 = resman.GetString("workerWindow_message502", culture);
            workerWindow_message51 = resman.GetString("workerWindow_message51", culture);
            workerWindow_message52 = resman.GetString("workerWindow_message52", culture);
            workerWindow_message53 = resman.GetString("workerWindow_message53", culture);
            workerWindow_message54 =resman.GetString("workerWindow_message54", culture);
            workerWindow_message55 = resman.GetString("workerWindow_message55", culture);
            workerWindow_message56 = resman.GetString("workerWindow_message56", culture);
            workerWindow_message57 = resman.GetString("workerWindow_message57", culture);
            workerWindow_message58 = resman.GetString("workerWindow_message58", culture);
            workerWindow_message59 = resman.GetString("workerWindow_message59", culture);
            workerWindow_message60 = resman.GetString("workerWindow_message60", culture);
            workerWindow_message60b = resman.GetString("workerWindow_message60b", culture);
            workerWindow_message61 = resman.GetString("workerWindow_message61", culture);
            workerWindow_message62 = resman.GetString("workerWindow_message62", culture);
            workerWindow_message63 = resman.GetString("workerWindow_message63", culture);
            workerWindow_message64 = resman.GetString("workerWindow_message64", culture);
            workerWindow_message65 = resman.GetString("workerWindow_message65", culture);
            workerWindow_message66 = resman.GetString("workerWindow_message66", culture);
            workerWindow_message67 = resman.GetString("workerWindow_message67", culture);
            workerWindow_message68a = resman.GetString("workerWindow_message68a", culture);
            workerWindow_message68b = resman.GetString("workerWindow_message68b", culture);
            workerWindow_message69 = resman.GetString("workerWindow_message69", culture);
            workerWindow_message70 = resman.GetString("workerWindow_message70", culture);
            workerWindow_message71 = resman.GetString("workerWindow_message71", culture);
            workerWindow_message72 = resman.GetString("workerWindow_message72", culture);
            workerWindow_message73 = resman.GetString("workerWindow_message73", culture);
            workerWindow_message74 = resman.GetString("workerWindow_message74", culture);
            workerWindow_message75 = resman.GetString("workerWindow_message75", culture);
            workerWindow_message75b = resman.GetString("workerWindow_message75b", culture);
            workerWindow_message76 = resman.GetString("workerWindow_message76", culture);
            workerWindow_message77 = resman.GetString("workerWindow_message77", culture);
            workerWindow_message78 = resman.GetString("workerWindow_message78", culture);
            workerWindow_message79 = resman.GetString("workerWindow_message79", culture);
            workerWindow_message80 = resman.GetString("workerWindow_message80", culture);
            workerWindow_message81 = resman.GetString("workerWindow_message81", culture);
            workerWindow_message82 = resman.GetString("workerWindow_message82", culture);
            workerWindow_message83 = resman.GetString("workerWindow_message83", culture);
            workerWindow_message250 = resman.GetString("workerWindow_message250", culture);
            workerWindow_message84 = resman.GetString("workerWindow_message84", culture);
            workerWindow_message85 = resman.GetString("workerWindow_message85", culture);
            workerWindow_message86 = resman.GetString("workerWindow_message86", culture);
            workerWindow_message87 = resman.GetString("workerWindow_message87", culture);
            workerWindow_message88 = resman.GetString("workerWindow_message88", culture);
            workerWindow_message88b = resman.GetString("workerWindow_message88b", culture);
            // The question-window and upload-settings prompts are cached the same way, so dialogs
            // opened after a language change use the new wording.
            questionWindow_message0 = resman.GetString("questionWindow_message0", culture);
            questionWindow_message1 = resman.GetString("questionWindow_message1", culture);
            questionWindow_message2 = resman.GetString("questionWindow_message2", culture);
            questionWindow_message3 = resman.GetString("questionWindow_message3", culture);
            questionWindow_message4 = resman.GetString("questionWindow_message4", culture);
            questionWindow_message5a = resman.GetString("questionWindow_message5a", culture);
            questionWindow_message5b = resman.GetString("questionWindow_message5b", culture);
            questionWindow_message6 = resman.GetString("questionWindow_message6", culture);
            questionWindow_message7 = resman.GetString("questionWindow_message7", culture);
            questionWindow_message8a = resman.GetString("questionWindow_message8a", culture);
            questionWindow_message8b = resman.GetString("questionWindow_message8b", culture);
            questionWindow_message8c = resman.GetString("questionWindow_message8c", culture);
            questionWindow_message9 = resman.GetString("questionWindow_message9", culture);
            questionWindow_message10 = resman.GetString("questionWindow_message10", culture);
            questionWindow_message11 = resman.GetString("questionWindow_message11", culture);
            questionWindow_message12 = resman.GetString("questionWindow_message12", culture);
            questionWindowUploadSettings_message1 = resman.GetString("questionWindowUploadSettings_message1", culture);
            questionWindowUploadSettings_message2 = resman.GetString("questionWindowUploadSettings_message2", culture);
            questionWindowUploadSettings_message3 = resman.GetString("questionWindowUploadSettings_message3", culture);
            // The settings label texts are reloaded into their fields, again one key per field.
            settingsLabel_message0 = resman.GetString("settingsLabel_message0", culture);
            settingsLabel_message1 = resman.GetString("settingsLabel_message1", culture);
            settingsLabel_message2 = resman.GetString("settingsLabel_message2", culture);
            settingsLabel_message3 = resman.GetString("settingsLabel_message3", culture);
            settingsLabel_message4 = resman.GetString("settingsLabel_message4", culture);
            settingsLabel_message5a = resman.GetString("settingsLabel_message5a", culture);
            settingsLabel_message5b = resman.GetString("settingsLabel_message5b", culture);
            settingsLabel_message5c = resman.GetString("settingsLabel_message5c", culture);
            settingsLabel_message6 = resman.GetString("settingsLabel_message6", culture);
            settingsLabel_message7 = resman.GetString("settingsLabel_message7", culture);
            settingsLabel_message8 = resman.GetString("settingsLabel_message8", culture);
            settingsLabel_message9 = resman.GetString("settingsLabel_message9", culture);
            settingsLabel_message10 = resman.GetString("settingsLabel_message10", culture);
            settingsLabel_message11 = resman.GetString("settingsLabel_message11", culture);
            settingsLabel_message12 = resman.GetString("settingsLabel_message12", culture);


            // Path.Combine throws ArgumentNullException on a null argument. The ?? "" fallback
            // lets a missing key resolve to _initialDir itself instead of aborting the refresh.
            helpPath = Path.Combine(_initialDir, resman.GetString("helpPath", culture) ?? "");
            _curHelpUri = "file://" + helpPath + "/" + _curHelpPage + ".html";
            // Giving the help browser the new URI reloads the page the user was on, now in the new
            // language.
            splitter221.WebBrowserURI = _curHelpUri;
            manualPath = Path.Combine(_initialDir, resman.GetString("manualPath", culture) ?? "");
            vsm_manualPath = Path.Combine(_initialDir, resman.GetString("vsm_manualPath", culture) ?? "");
            licenseFilePath = Path.Combine(_initialDir, resman.GetString("licenseFilePath", culture) ?? "");
            // The manual and license menu texts are kept in fields because they also serve as the
            // titles of the PDF viewer windows below.
            dataVSOPMText = resman.GetString("dataVSOPMToolStripMenuItem", culture);
            vsmOPMText = resman.GetString("vsmOPMToolStripMenuItem", culture);
            licenseFileText = resman.GetString("licenseFileToolStripMenuItem", culture);
            dataVS2OPMToolStripMenuItem.Text = dataVSOPMText;
            vSMOPMToolStripMenuItem.Text = vsmOPMText;
            licenseAgreementToolStripMenuItem.Text = licenseFileText;
            // Only a manual window that is currently shown is pointed at the new-language PDF. Any
            // exception is logged and swallowed, so a missing or unreadable file cannot abort the
            // rest of the refresh, which would leave the flag and the suspended layout unrestored.
            if ((manualWindow != null)&&(manualWindow.Visible))
            {
                try
                {
                    manualWindow.PDFFile = manualPath;
                    manualWindow.WindowTitle = dataVSOPMText;
                    manualWindow.Show();
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                }
                              
            }
            // The second manual window follows the same pattern with its own path and title.
            if ((vsm_manualWindow != null)&&(vsm_manualWindow.Visible))
            {
                try
                {
                    vsm_manualWindow.PDFFile = vsm_manualPath;
                    vsm_manualWindow.WindowTitle = vsmOPMText;
                    // The starting page depends on language. German, ISO code "deu", opens at page
                    // 1; every other language opens at page 5.
                    if (culture.ThreeLetterISOLanguageName != "deu")
                        vsm_manualWindow.SetNumPage(5);
                    else
                        vsm_manualWindow.SetNumPage(1);
                    vsm_manualWindow.Show();
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                }
                
            }
            // The license viewer is likewise reloaded only while visible, and errors from it are
            // only logged.
            if ((licenseWindow != null) && (licenseWindow.Visible))
            {
                try
                {
                    licenseWindow.PDFFile = licenseFilePath;
                    licenseWindow.WindowTitle = licenseFileText;
                    licenseWindow.Show();
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                }
            }
            // The startup window receives the culture only while it is shown.
            if ((startup != null) && (startup.Visible))
            {
                startup.Culture = culture;
            }
            // Each tool in the current inspection's pool gets the culture, so tool captions change
            // along with the form.
            if (_curInspection != null)
            {
                foreach (LogicalTool tool in _curInspection.InspectionToolsPool)
                {
                    tool.Culture = culture;
                }
            }
            // The diagnostic view is updated only if it has been created.
            if (diagnosticView != null)
                diagnosticView.Culture = culture;
            // In the Test step with a Basic model, the result text on the tool container is drawn
            // again from the last execution result, so it shows in the new language.
            if ((_step == (int)Steps.Test) && (_curInspection.ModelType == (int)VisionTool.ModelTypeInspection.Basic))
                toolContainer1.DrawResultsText(_curInspection.CurExecutionResult);
            #endregion

            // ResumeLayout performs the layout pass deferred by SuspendLayout, once for all the
            // changes above.
            ResumeLayout();
            // The flag is lowered only after every control and cache holds the new language.
            _updatingCulture = false;
        }
		
		/// <summary>
		/// This handler is empty. DoWork never calls ReportProgress, so the event has nothing to
		/// handle.
		/// </summary>
		private void fastDiagnosticWorker_ProgressChanged(object sender,
			System.ComponentModel.ProgressChangedEventArgs e)
		{		
		}

		/// <summary>
		/// This runs after DoWork ends, for success, failure or cancellation alike, and turns back
		/// on the controls locked for the diagnostic run. Only Running is moved back to Connected;
		/// any other value of _state is left as it is.
		/// </summary>
		private void fastDiagnosticWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (_state == (int)InspectorState.Running)
			{
				_state = (int)InspectorState.Connected;
			}			
			
			//Abilita l'acquisizione delle immagini
			saveImageButton.Enabled = true;
			
			//Abilita le console
			SetConsoleEnabled(_consoleEnabled); 
			
			//Abilita il cambio di immagine dal filmstrip
			SetEnableImagePanel(true);
			
			//Abilita la configuraizone degli Output
			SetEnableOutputs(true);

			// The run button's caption is set from a literal string, not from the resource strings
			// loaded in UpdateCulture.
			diagnosticPanel.RunButtonText = "Start";
			stepsPanel1.TestButtonEnabled = true;
			stepsPanel1.SettingsButtonEnabled = true;	
			stepsPanel1.OutputButtonEnabled = true;
			stepsPanel1.TaskBoxEnabled = true;
			diagnosticView.EnableInputSelection = true;
			toolStrip1.Enabled = true;			
			menuStrip1.Enabled = true;

			//Attiva lo step di test
			if (!stepsPanel1.StepEnabled((int)Steps.Test))
			{
				stepsPanel1.SetStepEnabled((int)Steps.Test, true);
			}
			//Attiva l'output
			if (!stepsPanel1.StepEnabled((int)Steps.Output))
			{
				stepsPanel1.SetStepEnabled((int)Steps.Output, true);
			}

			//Disabilita il locator se presente
			if (_curInspection != null && _curInspection.HasLocator)
			{
				stepsPanel1.LocatorBoxEnabled = false;
			}
			
			// The run button is re-enabled unconditionally, so a new diagnostic run can be started
			// whatever the outcome of this one.
			diagnosticPanel.RunButtonEnabled = true;

			// The order of this condition matters. RunWorkerCompletedEventArgs.Result throws when
			// the operation was cancelled or raised an error, so Result is read only after
			// Cancelled and Error have both been ruled out. DoWork never sets e.Cancel, so a
			// cancelled run reaches here with Cancelled false and the Result that DoWork left
			// behind.
			if (e.Cancelled || e.Error != null || ((int)e.Result == (int)OperationResult.Failure))
			{
				if (e.Error != null)
				{
					// The exception text is shown to the user as a connection alert.
					workerWindowMessage = e.Error.Message;
					DisplayMessage((int)WindowWorkerMessageResults.ConnectionAlert, workerWindowMessage);
				}

				// On failure, statistics are turned back on, and the selection returns to ipButton
				// unless the Edit panel is active.
				SetEnableStatistics(true);
				if (_activePanel != (int)ActivePanelEnum.Edit)
				{
					SetButtonSelected(ipButton, toolContainer1);
				}
			}

			// The sensor menu item and split button are re-enabled last, whatever the outcome.
			sensorToolStripMenuItem.Enabled = true;
			sensorToolStripSplitButton.Enabled = true;
		}

		/// <summary>
		/// This runs on a worker thread. The sensor calls run in a fixed order: select script,
		/// enter run mode, poll results, return to live mode. Each early failure returns with
		/// Result set to Failure and skips the later steps.
		/// </summary>
		private void fastDiagnosticWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{						
            LogUtilities.PrintLogMessage("Start RUN - statistiche. ");
            try
            {               
 
                //Setta lo stato di connessione a Busy
                _state = (int)InspectorState.Running;
                //Aggiorna la GUI

                ManageFastDiagnosticStatus();

                // The sender is cast back to the worker so the polling loop can check
                // CancellationPending.
                BackgroundWorker launcher = sender as BackgroundWorker;

                //Controlla che la GUI sia ancora connessa al sensore
                //altrimenti termina
                if (svsConnManager.IsConnected == false || _curInspection == null)
                {
                    e.Result = (int)OperationResult.Failure;
                    LogUtilities.PrintLogMessage("ERRORE BW DIAGNOSTICA (statistiche): sensore non connesso. ");
                    return;
                }

                //Setta l'ispezione corrent nel sensore
                if (svsConnManager.SetCurrentScriptID(_savingSlot) == false)
                {
                    e.Result = (int)OperationResult.Failure;
                    LogUtilities.PrintLogMessage("BW DIAGNOSTICA (statistiche): ERRORE in SetCurrentScriptID. ");
                    return;
                }
                else
                {
                    LogUtilities.PrintLogMessage("BW DIAGNOSTICA (statistiche) - SetCurrentScriptID: correct! ");
                }

                //Setta lo stato di run al sensore
                if (svsConnManager.SetRunStatus() == false)
                {
                    e.Result = (int)OperationResult.Failure;
                    LogUtilities.PrintLogMessage("BW DIAGNOSTICA (statistiche): ERRORE in SetRunStatus. ");
                    return;
                }
                else
                {
                    LogUtilities.PrintLogMessage("BW DIAGNOSTICA (statistiche) - SetRunStatus: correct! ");
                }

                // Result is preset to Success, so a loop ended by cancellation reports success
                // unless a later step sets Failure.
                Boolean diagWork = true;
                byte[] frame;
                string callBackMsg = "";
                e.Result = (int)OperationResult.Success;
                int result = -1;
                //Serve per fermare il diagnostico se la ricezione dati non va
                int failLoopCount = 0;
                
                //Whlie il bit di success non è a false aggiorna i dati e rilancia la richiesta
                while (diagWork)
                {
                    // The loop does not sleep, so how fast it polls depends only on how long
                    // GetFastDiagnosticResult takes to return.
                    result = svsConnManager.GetFastDiagnosticResult(out frame, out callBackMsg);
                    switch (result)
                    {
                        case (int)FastResultCode.Failure:
                            failLoopCount++;
                            //Termina il BW se ci sono stati 2 fail di seguito
                            if (failLoopCount >= 2)
                            {
                                e.Result = (int)OperationResult.Failure;
                                diagWork = false;

                                LogUtilities.PrintLogMessage("BW DIAGNOSTICA (statistiche) - ERRORE in GetFastDiagnosticResult: " + callBackMsg);
                            }
                            break;
                        case (int)FastResultCode.Success:
                            failLoopCount = 0;
                            // Each good frame is parsed into the current inspection from this
                            // worker thread.
                            LoadFastInspectionResultFromStream(frame, _curInspection);
                            break;
                        case (int)FastResultCode.Retry:
                            failLoopCount = 0;
                            break;
                        // Any code other than the three handled above ends the loop at once with
                        // Failure, whatever the fail count.
                        default:
                            e.Result = (int)OperationResult.Failure;
                            diagWork = false;
                            break;
                    }

                    // Cancellation is checked only after the current result has been handled, so a
                    // frame received in the same pass is still loaded before the loop exits.
                    if (launcher.CancellationPending)
                    {
                        diagWork = false;
                    }                   
                }

                //Setta lo stato di live al sensore
                if (svsConnManager.IsConnected == true)
                {
                    if (svsConnManager.SetLiveStatus() == false)
                    {
                        e.Result = (int)OperationResult.Failure;
                        LogUtilities.PrintLogMessage("BW DIAGNOSTICA (statistiche): ERRORE in SetLiveStatus. ");
                        return;
                    }
                }
                
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the completed handler never sees
                // e.Error from this method. e.Result is set to Failure.
                LogUtilities.PrintLogMessage("ECCEZIONE BW DIAGNOSTICA (statistiche)");
                LogUtilities.PrintLogMessage(ex);
                e.Result = (int)OperationResult.Failure;
            }
		}
		#endregion
    }
}
