using System.Windows.Forms;

namespace PelraLor
{
	/// <summary>
	/// Protocol choices for camera communication.
	/// </summary>
	public enum Protocol { OLD, NEW, NEWANDTEACHIN, ONLYTEACHIN }

	/// <summary>
	/// NONE is set to -1 so that it falls outside the range of real requests.
	/// </summary>
	public enum WorkRequested {CHANGE_IP, CHANGE_INSPECTION, DELETE_SELECTED_SLOT , DELETE_ALL_SLOT, SAVE_INSPECTION,UPDATE_FIRMWARE,OPEN_INSPECTION, SELECTION_PROTOCOL, SPEED, SPEED_AND_PROTOCOL,UPDATE_RESCUE_FIRMWARE, SERIAL_CONFIGURATION, COMMUNICATION_CONFIGURATION, UPDATE_BOOT_FIRMWARE, TEACHBTN ,NONE = -1};
	public struct SerialParam{public int BaudRate;
								public int DataBits;
								public int ParityType;
								public int StopBits;
								public int Communication;}
}
