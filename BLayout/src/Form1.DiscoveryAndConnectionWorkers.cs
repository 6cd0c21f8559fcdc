/*
 * Form1 event handlers that run three background flows: sensor discovery, simulator connection and
 * sensor connection. Each flow runs on a BackgroundWorker. Its DoWork handler makes the blocking
 * call on a worker thread and stores a bool or int in e.Result. ProgressChanged drives
 * workerWindow, and RunWorkerCompleted reads the result on the UI thread to enable or disable
 * menus, toolbar items and stepsPanel1 controls. A timer sits beside each flow, and its Tick
 * handler acts as a timeout or retry check. The completion handlers choose their branch from
 * shared fields such as _discoveryCommand, IsConnectingToSVS, IsConnectingToSimulator and _state,
 * so these must describe the current operation by the time the worker finishes.
 */
using System;
using System.Resources;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Windows.Documents;
using System.Data;
using System.Net.NetworkInformation;


using ICSharpCode.SharpZipLib.Zip;

using ImageComboBox;
using ColorProgressBar;


using PelraLor;

using InspManagerDLL;

using VisionToolLibrary5;
using VisionToolLibrary5.Utils;

//Custom Tools Library
using CustomSteps;

namespace BLayout
{
	public partial class Form1 : Form
	{

		/// <summary>
		/// Signature used to re-enter LoadFastInspectionResultFromStream on the UI thread.
		/// </summary>
		delegate void LoadFastInspectionResultFromStreamCallback(byte[] results, SVSInspection inspection);
			
		/// <summary>
		/// Hands a raw result buffer to the inspection. When called from another thread it uses
		/// Invoke, which blocks the caller until the UI thread has finished loading, so the buffer
		/// is consumed before the call returns.
		/// </summary>
		private void LoadFastInspectionResultFromStream(byte[] results, SVSInspection inspection)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new LoadFastInspectionResultFromStreamCallback(LoadFastInspectionResultFromStream), new object[] { results, inspection });
			}
			else
			{
				// Only reached on the UI thread, either directly or through the Invoke above.
				inspection.LoadFastInspectionResultFromStream(results);
			}
		}

		delegate void ManageLoadingInspCallBack();

		/// <summary>
		/// Disables the main toolbar and menu while an inspection is being loaded. Invoke marshals
		/// the call when it comes from a worker thread, because WinForms controls may only be
		/// changed on their own thread.
		/// </summary>
		private void ManageLoadingInspection()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new ManageLoadingInspCallBack(ManageLoadingInspection));
			}
			else
			{
				toolStrip1.Enabled = false;
				menuStrip1.Enabled = false;
			}
		}



		/// <summary>
		/// Each tick adds one to frameRateCounter.
		/// </summary>
		private void frameTimer_Tick(object sender, EventArgs e)
		{
			frameRateCounter++;
		}

		private void discoveryManager_SVSEvent(object sender, SVSEventArgs re)
		{
			
		}
		/// <summary>
		/// Timeout for a discovery run. It stops itself so it fires once, lets the user close the
		/// progress window again, asks the worker to cancel, and stops the discovery manager for
		/// that worker.
		/// </summary>
		private void discoveryTimer_Tick(object sender, EventArgs e)
		{
			discoveryTimer.Stop();

			if (workerWindow != null)
				workerWindow.CloseButtonEnabled = true;

			if (discoveryWorker != null)
				discoveryWorker.CancelAsync();

			if (discoveryManager != null)
				discoveryManager.Stop(discoveryWorker);

		   Console.WriteLine("Discovery fermato");
		}

		/// <summary>
		/// Gestisce l'evento ProgressChanged .
		/// Gestisce il progresso di un comando di ricerca sensori
		/// </summary>
		/// <param name="sender">Il thread che ha generato l'evento</param>
		/// <param name="e">I parametri associati all'evento</param>
		private void discoveryWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// _discoveryCommand is the same field DoWork switched on, so progress is routed to the
			// window that belongs to the running command.
			switch (_discoveryCommand)
			{
				case SVSDiscoveryManager.DISCOVERY_COMMANDS.FINDSVS:
					// The first progress report opens the progress window with the current message
					// and a zero bar. Later reports only move the bar.
					if (!workerWindow.Visible)
					{
						workerWindow.Message = workerWindowMessage;
						workerWindow.ProgressValue = 0;
						workerWindow.BringToFront();
						workerWindow.Show();
					}
					workerWindow.ProgressValue = e.ProgressPercentage;
					break;
				case SVSDiscoveryManager.DISCOVERY_COMMANDS.CHANGEIPCONFIG:
					// IP configuration changes report to their own window instead of workerWindow.
					ipWorkerWindow.UpdateProgress(e.ProgressPercentage);
					break;
				default:
					break;

			}
		}

		/// <summary>
		/// Gestisce l'evento RunWorkerCompleted.
		/// Gestisce la fine di un comando di ricerca sensori
		/// </summary>
		/// <param name="sender">Il thread che ha generato l'evento</param>
		/// <param name="e">I parametri associati all'evento</param>
		private void discoveryWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The worker finished before the timeout, so the timeout timer is stopped to keep
			// discoveryTimer_Tick from cancelling a worker that is already done.
			discoveryTimer.Stop();

			if (workerWindow != null)
				workerWindow.CloseButtonEnabled = true;

			//Verifica se la cerca è stato completato con successo
			bool resultCompleted = e.Error == null && (bool)e.Result;
			//recupera i sensori trovati	
			System.Collections.ArrayList foundSensors = null;
			// e.Error is tested first; reading e.Result on a failed BackgroundWorker throws, and
			// the short-circuit avoids that. The bool comes from SendSyncBroadcastRequest in
			// DoWork.
			if (resultCompleted)
				foundSensors = discoveryManager.Results;
			if (foundSensors != null && foundSensors.Count > 0)
			{
				//converte i dati restituiti dalla ricerca sensore
				string[] sensors = new string[foundSensors.Count];
				// The enumerator is advanced once before the loop so Current points at the first
				// item. Each pass copies an item and then advances, which copies exactly Count
				// entries as strings.
				IEnumerator ie = foundSensors.GetEnumerator();
				ie.MoveNext();
				for (int i = 0; i < sensors.Length; i++)
				{
					sensors[i] = (string)ie.Current;
					ie.MoveNext();
				}

						
				// With at least one result, the reply is handled according to the command that
				// started the worker.
				switch (_discoveryCommand)
				{
					case SVSDiscoveryManager.DISCOVERY_COMMANDS.FINDSVS:
					stepsPanel1.OffLineEnabled = true;
					stepsPanel1.OnLineEnabled = true;
					workerWindowMessage = workerWindowMessage + "\n\n" + workerWindow_message0;
					DisplayMessage((int)MessageWindow.MessageType.Info, workerWindowMessage);

					//mostra l'elenco dei sensori trovati 
					discoveryPanel.ClearAll();
					// Each found sensor is pinged before it is listed, so the panel can show
					// whether it is reachable.
					Ping pingSender = new Ping();
					PingOptions options = new PingOptions();
						
					// Use the default Ttl value which is 128,
					// but change the fragmentation behavior.
					options.DontFragment = true;
					// This runs on the UI thread, so every unreachable sensor blocks it for up to
					// 100 ms. For example, ten silent sensors freeze the window for about one
					// second.
					int intTimeout = 100;
					// verifica se è raggiungibile
					foreach (string s in sensors)
					{
						// Results are '&'-separated records whose third field is the address to
						// ping. A record with fewer than three fields makes splitted[2] throw.
						string[] splitted = s.Split('&');
						PingReply reply = pingSender.Send(splitted[2], intTimeout);
						string sensorRow = "";
						if (reply.Status == IPStatus.Success)
						{
							// The reachability flag is appended as one more '&' field, TRUE or
							// FALSE, before the row goes to discoveryPanel.
							sensorRow = s + "&" + "TRUE";
						}
						else
						{
							sensorRow = s + "&" + "FALSE";
						}
						discoveryPanel.SetRow(sensorRow);
					}
					// Connecting is only offered once at least one sensor has been listed.
					connectToolStripMenuItem.Enabled = true;
					connectToolStripMenuItem1.Enabled = true;
					break;

					// The IP change window is closed before the outcome message is shown.
					case SVSDiscoveryManager.DISCOVERY_COMMANDS.CHANGEIPCONFIG:
					ipWorkerWindow.Close();
					// The length check guards index 4. If the first reply's fifth field is
					// REBOOTING, the reboot message is chosen; shorter replies or any other value
					// get the plain success message.
					if (foundSensors[0].ToString().Split('&').Length >= 5)
						if (foundSensors[0].ToString().Split('&')[4] == "REBOOTING")
							workerWindowMessage = workerWindow_message18bis;
						else
							workerWindowMessage = workerWindow_message1;
					else
						workerWindowMessage = workerWindow_message1;
					DisplayMessage((int)MessageWindow.MessageType.Info, workerWindowMessage);

					break;

					default:
					break;

				}

			}
			else // non ha trovato nessun sensore
			{

				// Nothing was found, or the broadcast failed or returned false.
				switch (_discoveryCommand)
				{
					case SVSDiscoveryManager.DISCOVERY_COMMANDS.FINDSVS:		
					//avvisa che non ci sono sensori
						if (noSensorFoundWindow.IsDisposed)
						{
							// The window is recreated when it has been disposed, such as after the
							// user closed it, and its UserEvent handler is wired again on the new
							// instance.
							noSensorFoundWindow = new NoSensorFoundWindow(culture, this);
							noSensorFoundWindow.UserEvent += noSensorFoundWindow_UserEvent;
						}
						// The window is filled with the current address and mask before it is
						// shown.
						noSensorFoundWindow.IP = _currentSVSIP;
						noSensorFoundWindow.Mask = _currentSVSMask;
						noSensorFoundWindow.Show();

						// Connecting stays disabled because there is no sensor to pick.
						connectToolStripMenuItem.Enabled = false;
						connectToolStripMenuItem1.Enabled = false;
					break;

					case SVSDiscoveryManager.DISCOVERY_COMMANDS.CHANGEIPCONFIG:
					// An IP change with no reply is reported as a warning rather than an info
					// message.
					ipWorkerWindow.Close();										
					workerWindowMessage = workerWindow_message29;
					DisplayMessage((int)MessageWindow.MessageType.Warning, workerWindowMessage);
					
					break;

					default:
					break;
				}
			}

		}

		/// <summary>
		/// Gestisce l'evento DoWork.
		/// 
		/// A seconda del comando esegue una sincrona.
		/// </summary>
		/// <param name="sender">Il thread che ha generato l'evento</param>
		/// <param name="e">I parametri associati all'evento</param>
		private void discoveryWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// The worker is passed to the discovery manager so it can report progress and see
			// cancellation.
			BackgroundWorker bw = sender as BackgroundWorker;
			discoveryPanel.ClearAll();
			switch (_discoveryCommand)
			{
				// The close button is locked while the broadcast runs and unlocked again by the
				// completion handler or the timeout.
				case SVSDiscoveryManager.DISCOVERY_COMMANDS.FINDSVS:
					if (workerWindow != null)
						workerWindow.CloseButtonEnabled = false;

					e.Result = discoveryManager.SendSyncBroadcastRequest(SVSDiscoveryManager.DISCOVERY_COMMANDS.FINDSVS, "", bw);				
					break;
				case SVSDiscoveryManager.DISCOVERY_COMMANDS.CHANGEIPCONFIG:
					// For an IP change, the worker argument carries the request payload as a
					// string.
					e.Result = discoveryManager.SendSyncBroadcastRequest(SVSDiscoveryManager.DISCOVERY_COMMANDS.CHANGEIPCONFIG, (string)e.Argument, bw);
					break;
				// Any other command leaves e.Result unset.
				default:
					break;

			}
		}

		/// <summary>
		/// Gestisce l'evento UserEvent del jobExplorer.
		/// 
		/// Gestisce un evento scatenato dalla treeview (controlli aperti dalla treeview)
		/// </summary>
		/// <param name="sender">Il sender dell'evento</param>
		/// <param name="se">Gli argomenti dell'evento </param>
		private void jobExplorer_UserEvent(object sender, UserEventArgs se)
		{
			// Only ACTION_LAYER_FOCUSED does any work; starting to draw a tool is ignored here.
			switch (se._action)
			{
				case JobExplorerControl.ACTION_LAYER_FOCUSED:		
					// Tool and output names are compared in upper case, so the match ignores
					// letter case.
					string toolName = Convert.ToString(se._value);
					foreach (LogicalTool lTool in _curInspection.InspectionToolsPool)
					{
						if (lTool.ToolName.ToUpper().Equals(toolName.ToUpper()))
						{
							// Focus is not moved in Run mode while the diagnostic graphics are
							// off, and not on the reference image step.
							if (!(_state == (int)ApplicationMode.Run && !diagnosticPanel.IsGraphicEnabled()))
							{
								//caso in cui apro la treeview durante la modalita run							
								if (_step != (int)ApplicationStep.ReferenceImage)
								{
									// The previously focused tool, if it is a different Tool,
									// hides its ROI handles and loses focus before the new one
									// takes it, so only one tool shows adorners.
									if (_curToolFocused is Tool && _curToolFocused != null && !_curToolFocused.Equals(lTool))
									{
										Tool t = _curToolFocused as Tool;
										t.ToolRoi.HideAdorners();
										t.HasFocus = false;
									}

									_curToolFocused = lTool;
									if (_curToolFocused is Tool)
									{
										((Tool)_curToolFocused).HasFocus = true;
									}
									// The control panel switches to the GUI view of the newly
									// focused tool.
									AdjustControlPanel(lTool.GetView((int)CtrlViewType.GUI));
									
									
								}
							}
						}
					}  
					//caso in cui apro la treeview da uno step in cui non presente la barra degli strumenti
					int k = 0;
					foreach (LogicalOutput lOut in _curInspection.InspectionOutputParams)
					{
						k++;
						// An output matching the name opens the outputs pane only while the tool
						// control panel is active and the step is not the reference image step.
						if (lOut.ToolName.ToUpper().Equals(toolName.ToUpper()) && _activePanel == (int)PelraLor.SplitterPanel.ControlTool && _step != (int)ApplicationStep.ReferenceImage)
						{
							AdjustControlPanel(outputsPane);
							outputsPane.SelectOutput(k);
						}
					}
					// The name OUTPUT, in any letter case, opens the outputs pane under the same
					// conditions without selecting an entry.
					if (toolName.ToUpper().Equals("OUTPUT") && _activePanel == (int)PelraLor.SplitterPanel.ControlTool && _step != (int)ApplicationStep.ReferenceImage)
					{
						AdjustControlPanel(outputsPane);						
					}
					// The help file is refreshed for whatever panel is now shown.
					AdjustHelpFile();
					break;
			   
				case JobExplorerControl.ACTION_TOOL_START_DRAWING:
					break;
				  default:
					break;
			}
		}


		private void SVSsimulator_Exited(object sender, EventArgs e)
		{			
			Console.WriteLine("EXITED");
		}

		private void splitter221_UserEvent(object sender, UserEventArgs se)
		{
			//evento vista standard/expert
			if (se._action == SplitterControl.ACTION_VIEW_CHANGED)
			{
				// Button 0 selects the standard view and button 1 the expert view.
				int selectedView = splitter221.ButtonSelected;
				ControlPanel panel = splitter221.ControlPanel;					   
				switch (selectedView)
				{
					case 0: //viene visualizzata la vista standard del pannello
						splitter221.ControlPanel = panel.GetStandardView();
						break;

					case 1:
						// Panels without an expert view fall back to the standard view, so the
						// expert button never leaves the splitter empty.
						if(panel.HasMultipleView())
							splitter221.ControlPanel = panel.GetExpertView();
						else
							splitter221.ControlPanel = panel.GetStandardView();

						break;

					default:
						break;
				}
				AdjustHelpFile();
			}


		}
		/// <summary>
		/// Live timeout check that only acts on every second tick. First tick: _nTimesLive becomes
		/// 1, the timer is restarted and the method returns. Second tick: it becomes 2, is reset to
		/// 0, and _frameCounter is examined.
		/// </summary>
		private void liveTimer_Tick(object sender, EventArgs e)
		{
			Console.WriteLine("LIVE TIMER TICK " + _nTimesLive);
			_nTimesLive++;
			Console.WriteLine("TIMER: _nTimesLive = " + _nTimesLive);
			if (_nTimesLive < 2)
			{
				Console.WriteLine("TIMER: RESTART");
				LogUtilities.PrintLogMessage("LIVE TIMEOUT: tentativo numero " + _nTimesLive + " -> RIPROVO!");
				liveTimer.Stop();
				liveTimer.Start();
				return;
			}
			_nTimesLive = 0;
			// _frameCounter still at -1 means it was not changed since the previous check set it
			// to -1. Live is stopped only when the inspection uses a hardware trigger.
			if (_frameCounter == -1)
			{
				if (_curInspection != null && _curInspection.InspectionTriggerParams.TriggerMode == (uint)TriggerModes.Hardware)
				{
					LogUtilities.PrintLogMessage("LIVE TIMEOUT: tentativo numero " + _nTimesLive + " -> INTERROMPO!");
					ManageLiveTimeout();
					// Waits half a second after stopping live before testing whether the
					// connection is still up. The warning is shown only in that case.
					Thread.Sleep(500);
					if (svsConnManager.IsConnected)
					{
						DisplayMessage(MessageWindow.WARNING_MESSAGE, workerWindow_message25);
						LogUtilities.PrintLogMessage("Scattato timer di acquisizione immagini: fermato live");
					}
				}
			}
			else
			{
				// Re-arms the sentinel so the next pair of ticks can detect a stall.
				_frameCounter = -1;
			}
		}

		/// <summary>
		/// Metodo che viene eseguito allo scadere del timer di connessione al simulatore
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void simConnectionTimer_Tick(object sender, EventArgs e)
		{
			// Fires once per start. It only reports the simulator's state and does not cancel
			// simConnectionWorker.
			simConnectionTimer.Stop();
			// Being still connected when the timer fires is reported as a failed disconnection.
			// Being disconnected is logged as a failed connection.
			if (simCommManager.IsConnected)
			{
				workerWindowMessage = workerWindowMessage + "\n" + workerWindow_message3;
				workerWindow.Message = workerWindowMessage;
				workerWindow.ProgressValue = 100;
				DisplayMessage(MessageWindow.WARNING_MESSAGE, workerWindowMessage);
				Console.WriteLine("Fallita disconnessione da simulatore");
			}
			else
			{
				Console.WriteLine("Fallita connessione a simulatore");
			}
		}

		private void simConnectionWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Stop the connection timer.
			simConnectionTimer.Stop();

			// First, handle the case where the operation was canceled.
			if (e.Cancelled == true)
			{
				// IsConnectingToSimulator is cleared on every connect outcome, so the next
				// completion is not mistaken for a connect.
				if (IsConnectingToSimulator)
					IsConnectingToSimulator = false;
			}
			else if (e.Error != null)
			{
				if (IsConnectingToSimulator)
				{
					IsConnectingToSimulator = false;
					Console.WriteLine("An ERROR occurred while connecting to sensor Simulator");
				}
				else
				{
					Console.WriteLine("An ERROR occurred while disconnecting from sensor Simulator.");
				}
			}
			else
			{
				//salva risultato final dell'operazione
				if (IsConnectingToSimulator)// stato di connessione
				{
					IsConnectingToSimulator = false;
					// DoWork stores Connect() or Disconnect() converted to int, so 1 means the
					// call returned true.
					if ((int)e.Result == 1) // if result success  
					{
						// In offline mode the steps panel is switched to the simulator and Start
						// stays disabled, while Test and Settings become available.
						if (_state == (int)ApplicationMode.Offline)
						{
							stepsPanel1.OnLineChecked = false;
							stepsPanel1.OffLineChecked = true;
						}
						stepsPanel1.TestButtonEnabled = true;
						stepsPanel1.SettingsButtonEnabled = true;
						if (_state == (int)ApplicationMode.Offline)
							stepsPanel1.StartButtonEnabled = false;

						//check version simulator
						_simVersion = "";
						if (!simCommManager.GetSimulatorVersion(out _simVersion))
							Console.WriteLine("Problema in comunicazione con simulatore");
						string[] split = _simVersion.Split('\0');
						_simVersion = split[0];
						split = _simVersion.Split(new Char[] { '.' });
						if (split.Length >= 4)
							if (Convert.ToInt32(split[1]) >= 4)
								SIM_140 = true;

						//show fw version and name to user 
						status_simulator_message = " Sensor [" + _simVersion + "]";
						// The success line is added to the progress window only when
						// displaySimMessage is set, and the flag is cleared afterwards so later
						// connects stay silent.
						if (displaySimMessage)
						{
							workerWindowMessage = workerWindowMessage + "\n" + workerWindow_message4;
							workerWindow.Message = workerWindowMessage;
							workerWindow.ProgressValue = 100;
						}
						displaySimMessage = false;
					}
					else // else ERROR occurred
					{
						if (displaySimMessage)
						{
							// Errors while building or showing the failure message are logged
							// instead of escaping the completion handler.
							try
							{
								workerWindowMessage = workerWindowMessage + "\n" + workerWindow_message3;
								workerWindow.ProgressValue = 100;
								DisplayMessage(MessageWindow.WARNING_MESSAGE, workerWindowMessage);
							}
							catch (Exception ex)
							{
								LogUtilities.PrintLogMessage(ex);
							}
						}
						Console.WriteLine("An ERROR occurred while connecting to sensor Simulator");
					}
				}
				else // stato di disconnessione
				{
					// A successful disconnect disables Test, Settings and Start, which need the
					// simulator.
					if ((int)e.Result == 1) // if result success  
					{
						stepsPanel1.TestButtonEnabled = false;
						stepsPanel1.SettingsButtonEnabled = false;
						stepsPanel1.StartButtonEnabled = false;
					}
					else
					{
						Console.WriteLine("An ERROR occurred while disconnecting from sensor Simulator.");
					}
				}
			}
		}

		/// <summary>
		/// Implementa la logica del thread che esegue la connessione o disconessione dal simulatore
		/// </summary>
		/// <param name="sender">un riferimento al thread</param>
		/// <param name="e">I parametri dell'evento</param>
		private void simConnectionWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Get the BackgroundWorker that raised this event.
			BackgroundWorker worker = sender as BackgroundWorker;

			// Assign the result of the computation
			// to the Result property of the DoWorkEventArgs
			// object. This is will be available to the 
			// RunWorkerCompleted eventhandler.
			// Only the arguments 0 (connect) and 1 (disconnect) are handled.
			// simConnectionWorker_RunWorkerCompleted unboxes Result as int, so any other argument
			// leaves Result null and the unboxing fails.
			switch ((int)e.Argument)
			{
				case SIM_CONNECT:
					// SIM_140 is cleared before connecting so the completion handler decides it
					// again from the newly read version.
					SIM_140 = false;
					IsConnectingToSimulator = true;
					// IsConnectingToSimulator is set on the worker thread before Connect(). The
					// completion handler reads it to tell a connect from a disconnect.
					e.Result = Convert.ToInt32(simCommManager.Connect());
					break;
				case SIM_DISCONNECT:
					IsConnectingToSimulator = false;
					e.Result = Convert.ToInt32(simCommManager.Disconnect());
					break;
			} // end switch
			// If the operation was canceled by the user,
			// set the DoWorkEventArgs.Cancel property to true.
			if (worker.CancellationPending)
				e.Cancel = true;
		}

		/// <summary>
		/// Metodo che viene eseguito allo scadere del timer di connessione al sensore
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void connectionTimer_Tick(object sender, EventArgs e)
		{
			// Timeout for a sensor connection attempt. It stops its worker threads and disconnects
			// before telling the user.
			connectionTimer.Stop();
			Console.WriteLine("CONNECTION TIMER: stop");
			svsConnManager.KillAllThread();
			svsConnManager.DisconnectFromSVS();
			
			// The timeout text is appended to what the progress window already shows.
			workerWindowMessage = workerWindow.Message + "\n" + workerWindow_message5;
			DisplayMessage(MessageWindow.WARNING_MESSAGE, workerWindowMessage, false);
			Thread.Sleep(100);
			// The UI goes back to offline: both mode switches are enabled with Offline checked,
			// the menu item reads Connect again, and Find is available.
			stepsPanel1.OffLineEnabled = true;
			stepsPanel1.OnLineEnabled = true;
			stepsPanel1.OffLineChecked = true;
			stepsPanel1.OnLineChecked = false;
			connectToolStripMenuItem.Text = connectMenuItem_connect;
			connectToolStripMenuItem1.Text = connectMenuItem_connect;
			connectToolStripMenuItem.Enabled = true;
			connectToolStripMenuItem1.Enabled = true;
			findToolStripMenuItem1.Enabled = true;
			findToolStripMenuItem.Enabled = true;
			Console.WriteLine("CONNECTION TIMER: uccido bw");
			// IsConnectingToSVS is cleared after cancelling, so a completion that still arrives
			// without Cancelled does not run the connect branch.
			connectionWorker.CancelAsync(); 
			IsConnectingToSVS = false;
			_state = (int)ApplicationMode.Offline;
			runPanel2.State = _state;
			// The film strip buttons follow whether the strip can still shift backward or forward.
			FSDownToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftBEnabled;
			FSUpToolStripButton.Enabled = filmStripContainer1.FilmStrip.ShiftFEnabled;
			if (workerWindow != null)
				workerWindow.CloseButtonEnabled = true;
		}

		/// <summary>
		/// Gestisce l'evento ProgressChanged .
		/// Gestisce il progresso di un comando di connessione sensore
		/// </summary>
		/// <param name="sender">Il thread che ha generato l'evento</param>
		/// <param name="e">I parametri associati all'evento</param>
		private void connectionWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Same lazy opening of the progress window as discovery: it is shown on the first
			// report and then only the bar moves.
			if (!workerWindow.Visible)
			{
				workerWindow.Message = workerWindowMessage;
				workerWindow.ProgressValue = 0;
				workerWindow.BringToFront();
				workerWindow.Show();
			}
			workerWindow.ProgressValue = e.ProgressPercentage;
				
		}

		/// <summary>
		/// Metodo che viene eseguito al termine del thread di connessione al sensore comprendente:
		///     a termine normale
		///     cancellazione
		///     errore fatale
		/// </summary>
		/// <param name="sender">Il thread che ha generato l'evento</param>
		/// <param name="e">I parametri dell'evento</param>
		private void connectionWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// On cancellation only the mode is reset, because connectionTimer_Tick has already
			// restored the offline UI.
			if (e.Cancelled == true)
			{
				_state = (int)ApplicationMode.Offline;				
			}
			else if (e.Error != null)
			{
				_state = (int)ApplicationMode.Offline;
				connectionTimer.Stop();
				Console.WriteLine("CONNECTION WORKER: fermato timer, e.Error!=null");
				// A failed connect attempt gets the full offline reset. A failed disconnect only
				// shows a warning and unlocks the window.
				if (IsConnectingToSVS)
				{
					IsConnectingToSVS = false;
					workerWindowMessage = workerWindow.Message + "\n" + workerWindow_message6;
					DisplayMessage(MessageWindow.WARNING_MESSAGE, workerWindowMessage, false);
					if (workerWindow != null)
						workerWindow.CloseButtonEnabled = true;
					stepsPanel1.OffLineChecked = true;
					stepsPanel1.OnLineChecked = false;
					connectToolStripMenuItem.Text = connectMenuItem_connect;
					connectToolStripMenuItem1.Text = connectMenuItem_connect;
					connectToolStripMenuItem.Enabled = true;
					connectToolStripMenuItem1.Enabled = true;
					findToolStripMenuItem1.Enabled = true;
					findToolStripMenuItem.Enabled = true;
					runPanel2.State = _state;
				}
				else
				{
					workerWindowMessage = workerWindow.Message + "\n" + workerWindow_message7;
					DisplayMessage(MessageWindow.WARNING_MESSAGE, workerWindowMessage, false);
					if (workerWindow != null)
						workerWindow.CloseButtonEnabled = true;
				}
			}
			else
			{
				connectionTimer.Stop();
				Console.WriteLine("CONNECTION WORKER: fermato timer");
				if (IsConnectingToSVS)
				{
					IsConnectingToSVS = false;
					// While connecting, 0 means success, 3 a connection error and 2 unknown
					// firmware. Any other non-zero value shows no message but still resets to
					// offline.
					if ((int)e.Result == 0)
					{

						Console.WriteLine("CONNECTION WORKER: no errori in connessione");
						workerWindowMessage = workerWindowMessage + " " + workerWindow_message4;
						DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindowMessage, false);
						if (workerWindow != null)
							workerWindow.CloseButtonEnabled = true;
						// _state is set to Online before ManageConnectionHandshake runs, and
						// runPanel2 is updated only after it returns.
						_state = (int)ApplicationMode.Online;
						ManageConnectionHandshake();
						runPanel2.State = _state;

						//abilito la possibilità di passare da online a offline
						stepsPanel1.OffLineEnabled = true;
						stepsPanel1.OnLineEnabled = true;
						stepsPanel1.OnLineChecked = true;
						stepsPanel1.OffLineChecked = false;

						// Recovery firmware allows the connection but disables the task box, the
						// inspection settings step and creating new inspections.
						if (RESCUE_FW)
						{
							//firmware di recupero: disabilito la configurazione
							stepsPanel1.TaskBoxEnabled = false;
							stepsPanel1.SetStepEnabled((int)ApplicationStep.InspectionSetting, false);
							newToolStripButton.Enabled = false;
							newToolStripMenuItem.Enabled = false;
							modelToolStripSplit.Enabled = false;
						}
						else
						{
							// Test, Settings and the inspection settings step are enabled only
							// when an inspection is loaded. Start also needs RunEnabled().
							if (_curInspection != null)
							{
								//abilito comandi
								stepsPanel1.TestButtonEnabled = true;
								stepsPanel1.SettingsButtonEnabled = true;
								stepsPanel1.SetStepEnabled((int)ApplicationStep.InspectionSetting, true);

								if (RunEnabled())
								{
									stepsPanel1.StartButtonEnabled = true;
								}

								//abilito statistiche
								if (!_statisticsPanelEnabled)
								{
									SetEnableStatistics(true);
								}
							}
							else
								stepsPanel1.SetStepEnabled((int)ApplicationStep.InspectionSetting, false);
							newToolStripButton.Enabled = true;
							newToolStripMenuItem.Enabled = true;
							modelToolStripSplit.Enabled = true;
						}

						//abilito il tasto di apertura FILE da BVS
						openFromSVSToolStripMenuItem.Enabled = true;
						openFromSVSToolStripMenuItem1.Enabled = true;
						openToolStripButton.Enabled = true;
						openToolStripMenuItem.Enabled = true;

						//abilito il tasto di salvataggio su SVS se nel nuovo firmware
						if (SaveOnSVSEnabled())
						{
							saveOnPCToolStripMenuItem.Enabled = true;
							saveOnPCToolStripMenuItem1.Enabled = true;
							saveOnSVSToolStripMenuItem.Enabled = true;
							saveOnSVSToolStripMenuItem1.Enabled = true;
						}
						else
						{
							if (_refImage != null)
							{
								saveOnPCToolStripMenuItem.Enabled = true;
								saveOnPCToolStripMenuItem1.Enabled = true;
							}
							else
							{
								saveOnPCToolStripMenuItem.Enabled = false;
								saveOnPCToolStripMenuItem1.Enabled = false;
							}
							saveOnSVSToolStripMenuItem.Enabled = false;
							saveOnSVSToolStripMenuItem1.Enabled = false;
						}


						// The connect item becomes Disconnect, and Find is disabled while a sensor
						// is connected.
						connectToolStripMenuItem.Text = connectMenuItem_disconnect;
						connectToolStripMenuItem1.Text = connectMenuItem_disconnect;
						connectToolStripMenuItem.Enabled = true;
						connectToolStripMenuItem1.Enabled = true;
						findToolStripMenuItem1.Enabled = false;
						findToolStripMenuItem.Enabled = false;
						settingsToolStripMenuItem.Enabled = true;
						factoryResetToolStripMenuItem.Enabled = true;
						editToolStripMenuItem.Enabled = true;
						downloadAllInspectionsToPCToolStripMenuItem.Enabled = true;
						downloadAllInspectionsToPCToolStripMenuItem1.Enabled = true;

						// Downloading from and uploading to the sensor needs FW_140 and normal,
						// non-recovery firmware.
						if (FW_140 && !RESCUE_FW)
						{
							downloadFromSensorToolStripMenuItem.Enabled = true;
							uploadToSensorToolStripMenuItem.Enabled = true;
						}
						else
						{
							downloadFromSensorToolStripMenuItem.Enabled = false;
							uploadToSensorToolStripMenuItem.Enabled = false;
						}

						// A new connection starts with nothing yet saved on the sensor.
						_savedOnSensor = false;

						if (VSM)
							ShowVSMWindow();

					}
					else
					{
						if ((int)e.Result == 3)
						{
							Console.WriteLine("CONNECTION WORKER: errore in connessione");
							workerWindowMessage = workerWindow.Message + "\n" + workerWindow_message6;
							DisplayMessage(MessageWindow.WARNING_MESSAGE, workerWindowMessage, false);
							if (workerWindow != null)
								workerWindow.CloseButtonEnabled = true;
						}
						else if ((int)e.Result == 2)
						{
							Console.WriteLine("CONNECTION WORKER: firmware sconosciuto");					
							workerWindowMessage = workerWindow.Message + "\n" + workerWindow_message29 + "\n" + workerWindow_message30;
							DisplayMessage(MessageWindow.WARNING_MESSAGE, workerWindowMessage, false);
							if (workerWindow != null)
								workerWindow.CloseButtonEnabled = true;
						}

						// All failed connect results share this offline reset, whether or not a
						// message was shown above.
						stepsPanel1.OffLineEnabled = true;
						stepsPanel1.OnLineEnabled = true;
						stepsPanel1.OffLineChecked = true;
						stepsPanel1.OnLineChecked = false;
						connectToolStripMenuItem.Text = connectMenuItem_connect;
						connectToolStripMenuItem1.Text = connectMenuItem_connect;
						connectToolStripMenuItem.Enabled = true;
						connectToolStripMenuItem1.Enabled = true;
						findToolStripMenuItem1.Enabled = true;
						findToolStripMenuItem.Enabled = true;
						IsConnectingToSVS = false;
						_state = (int)ApplicationMode.Offline;
						runPanel2.State = _state;
					}
				}
				else  // sono uscito dallo stato di connessione
				{
					// When disconnecting, the success code is 1, not 0 as for a connect.
					if ((int)e.Result == 1)
					{
						Console.WriteLine("CONNECTION WORKER: errore in connessione");
						workerWindowMessage = workerWindow.Message + "\n" + workerWindow_message9;
						DisplayMessage(MessageWindow.INFO_MESSAGE, workerWindowMessage);
						if (workerWindow != null)
							workerWindow.CloseButtonEnabled = true;
						_state = (int)ApplicationMode.Offline;
						runPanel2.State = _state;

						//disabilito la operazione dell'hardware
						stepsPanel1.OnLineChecked = false;
						// Offline is checked only when the simulator is connected. Otherwise both
						// mode switches stay unchecked.
						if (simCommManager.IsConnected)
							stepsPanel1.OffLineChecked = true;

						//Abilito i controlli offline
						if (_curInspection != null)
						{
							stepsPanel1.TestButtonEnabled = true;
							stepsPanel1.SettingsButtonEnabled = true;
							stepsPanel1.SetStepEnabled((int)ApplicationStep.InspectionSetting, true);
						}
						else
							stepsPanel1.SetStepEnabled((int)ApplicationStep.InspectionSetting, false);
						newToolStripButton.Enabled = true;
						newToolStripMenuItem.Enabled = true;
						modelToolStripSplit.Enabled = true;
						stepsPanel1.StartButtonEnabled = false;
						SetEnableStatistics(false);
						stepsPanel1.TaskBoxEnabled = true;
						connectToolStripMenuItem.Text = connectMenuItem_connect;
						connectToolStripMenuItem1.Text = connectMenuItem_connect;
						findToolStripMenuItem1.Enabled = true;
						findToolStripMenuItem.Enabled = true;
						//Abilito i comandi online che si disabilitano dopo aver chiuso la connessione
						connectToolStripMenuItem.Enabled = true;
						connectToolStripMenuItem1.Enabled = true;
						settingsToolStripMenuItem.Enabled = false;
						factoryResetToolStripMenuItem.Enabled = false;
						openFromSVSToolStripMenuItem.Enabled = false;
						openFromSVSToolStripMenuItem1.Enabled = false;
						downloadAllInspectionsToPCToolStripMenuItem.Enabled = false;
						downloadAllInspectionsToPCToolStripMenuItem1.Enabled = false;
						saveOnSVSToolStripMenuItem.Enabled = false;
						saveOnSVSToolStripMenuItem1.Enabled = false;
						livePanel2.SetTriggerSoftwareEnabled(true);

						// On the reference image step with a task in progress, the reference image
						// setup panel and its help are shown again.
						switch (_step)
						{
							case (int)ApplicationStep.ReferenceImage:
								if (_currentTask != (int)TASK.NONE)
								{
									AdjustControlPanel(refImageSetupPanel);
									AdjustHelpFile();
								}
								break;

							case (int)ApplicationStep.ToolsSetting:
								break;
							case (int)ApplicationStep.InspectionSetting:
								break;
							default:
								break;
						}

						
						// Firmware version fields and the recovery flag are cleared so the next
						// connection reads them fresh.
						_fwVersion = "0.0.0";
						_fwVersionCode = "";
						_fwVersionY = "";
						_fwVersionW = "";
						_fwVersionR = "";		
						_fwVersionT = "";	
						RESCUE_FW = false;
											
						// The status bar keeps the sensor name and address, marked as
						// disconnected.
						status_sensor_message = " BVS [" + svsName + " - " + _currentSVSIP + "]";
						UpdateStatus(fwVersionLabel, status_sensor_disconnect + status_sensor_message);

					}
					else
					{
						workerWindowMessage = workerWindow.Message + "\n" + workerWindow_message6;
						DisplayMessage(MessageWindow.WARNING_MESSAGE, workerWindowMessage);
						if (workerWindow != null)
							workerWindow.CloseButtonEnabled = true;
					}
				}
			}
			// Runs on every path, including cancellation. The console is enabled only when online,
			// not in live mode, and the connection manager reports a connection; otherwise it is
			// disabled.
			if (_state == (int)ApplicationMode.Online && !_live && svsConnManager.IsConnected)
				SetConsoleEnabled(_consoleEnabled);
			else
				SetConsoleEnabled(false);
				
		}
	}
}
