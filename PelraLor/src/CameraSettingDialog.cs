using System.Windows.Forms;

namespace PelraLor
{
	/// <summary>
	/// Protocol choices for camera communication.
	/// </summary>
	public enum Protocol { OLD, NEW, NEWANDTEACHIN, ONLYTEACHIN,
		// The sensor's names for the same four positions (BASIC, ADVANCED, ADVANCEDTEACH, TEACH),
		// as Form1 spells them.
		Basic = OLD, Advanced = NEW, AdvancedWithTeach = NEWANDTEACHIN, Teach = ONLYTEACHIN,
		BASIC = OLD, ADVANCED = NEW, ADVANCED_TEACH = NEWANDTEACHIN, TEACH = ONLYTEACHIN }

	/// <summary>
	/// NONE is set to -1 so that it falls outside the range of real requests.
	/// </summary>
	public enum WorkRequested {CHANGE_IP, CHANGE_INSPECTION, DELETE_SELECTED_SLOT , DELETE_ALL_SLOT, SAVE_INSPECTION,UPDATE_FIRMWARE,OPEN_INSPECTION, SELECTION_PROTOCOL, SPEED, SPEED_AND_PROTOCOL,UPDATE_RESCUE_FIRMWARE, SERIAL_CONFIGURATION, COMMUNICATION_CONFIGURATION, UPDATE_BOOT_FIRMWARE, TEACHBTN ,NONE = -1,
		// The same jobs under the names the settings worker stores (Form1.SettingsWorkerJobs.cs) ...
		Running = CHANGE_IP, DownloadInspection = CHANGE_INSPECTION, Delete1Slot = DELETE_SELECTED_SLOT, EraseInspectionMemory = DELETE_ALL_SLOT,
		UploadInspection = SAVE_INSPECTION, FirmwareUpdate = UPDATE_FIRMWARE, LoadInspection = OPEN_INSPECTION, SaveParameters = SELECTION_PROTOCOL,
		SavingDigitalIOAndClock = SPEED, SavingParametersAll = SPEED_AND_PROTOCOL, RescueFirmware = UPDATE_RESCUE_FIRMWARE,
		SerialParam = SERIAL_CONFIGURATION, SaveStringsParam = COMMUNICATION_CONFIGURATION, BootFirmware = UPDATE_BOOT_FIRMWARE,
		// ... and under the names its completion handler switches on (Form1.SettingsWorkerResults.cs).
		SAVE_NETWORK_SETTINGS = CHANGE_IP, REQSTATUS = CHANGE_INSPECTION, REQUESTSAVE = DELETE_SELECTED_SLOT, REQUESTLOADINSPECTION = DELETE_ALL_SLOT,
		SAVEINSPECTIONONSVS = SAVE_INSPECTION, UPDATEFW = UPDATE_FIRMWARE, REQUESTLOAD = OPEN_INSPECTION, ERASE_INSPECTION = SELECTION_PROTOCOL,
		SWITCHONLOW = SPEED, SWITCHONHIGH = SPEED_AND_PROTOCOL, UPDATEFW_RESCUE = UPDATE_RESCUE_FIRMWARE,
		ERASE_SPECIFIC_INSPECTION = SERIAL_CONFIGURATION, ERASE_ALL_INSPECTIONS = COMMUNICATION_CONFIGURATION, UPDATEFW_BOOT = UPDATE_BOOT_FIRMWARE,
		// The flows the settings window is opened for (its WORK): open from the sensor and save to it.
		OPEN_FROM_SVS = OPEN_INSPECTION, OpenFromSensor = OPEN_INSPECTION, SAVE = SAVE_INSPECTION, OpenFromPC = 15};
	public struct SerialParam{public int BaudRate;
								public int DataBits;
								public int ParityType;
								public int StopBits;
								public int Communication;}
}
