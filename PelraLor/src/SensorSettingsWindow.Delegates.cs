/*
 * Declares the delegate signatures the settings window uses for its user events and callbacks,
 * plus the ProgressType enum, whose alias members map onto its six base values.
 */
using System.Windows.Forms;
using VisionToolLibrary5;

namespace PelraLor
{
	public partial class SensorSettingsWindow : Form
	{
		public delegate void UserEventHandler(object sender, UserEventArgs se);

		private delegate void SetRowsCallBack(object[,] rows, int rowslen);

		private delegate void UpdateNetworkSettingsCallBack(int setting);

		private delegate void UpdateProgressCallBack(int value, ProgressType progressType);

		private delegate void SetButtonImagesCheckedCallBack(int value);

		private delegate void SetButtonEnabledCallBack(bool enabled);

		private delegate void SetUpdateFWLabelCallBack(string message);

		private delegate void UpdateCultureCallBack();

		public enum ProgressType
		{
			/// <summary>
			/// The base values run 0 to 5 in declaration order, and every alias below equals one of
			/// them.
			/// </summary>
			NETWORK,
			MEMORY,
			FIRMWARE,
			GENERAL,
			SERIAL,
			COMMUNICATION,
			// The same bars under the names Form1 uses: Form1.SettingsWorkerResults.cs, Form1.SettingsWorkerJobs.cs, Form1.SaveAndFirmware.cs and Form1.SettingsWindowSetup.cs.
			NET = NETWORK, INSP = MEMORY, FW = FIRMWARE, DIAG = GENERAL, ERASE = SERIAL,
			Settings = NETWORK, Download = MEMORY, General = FIRMWARE, ProcessSetup = GENERAL,
			/// <summary>
			/// Since aliases share values (currentJob, loadJob, saveJob, INSP and Download all
			/// equal MEMORY, 1), a switch can't list two of them as separate cases.
			/// </summary>
			UPDATE = FIRMWARE, currentJob = MEMORY, loadJob = MEMORY, saveJob = MEMORY
		}
	}
}
