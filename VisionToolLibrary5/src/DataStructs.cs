using System.Runtime.InteropServices;


namespace VisionToolLibrary5
{
	/// <summary>
	/// Enumerates the various specific modes by which a bus output line may be written.
	/// This determines to what secondary value the output is tied.
	/// </summary>
   public enum OUTPUT_MODES
   {
      /// <summary>The bus line is disabled and may not be written by any input or tool</summary>
      DISABLED,
      /// <summary>
      /// Outputs are toggled - value is not cleared when acknowledged and is immediately reset after sensor output is off
      /// </summary>
      TOGGLE,
		/// <summary>Output indicates whether or not part is present at inspection station</summary>
		PART_DETECT,
      /// <summary>
      /// Outputs are toggled.
      /// Deprecated, and visually now hidden in configurator in favor of SINGLE_TOOL.
      /// Kept around in case this is referenced here and there.
      /// </summary>
      PART_PASS,
		/// <summary>Output indicates whether or not part has failed inspection</summary>
		PART_FAIL,
		/// <summary>Output indicates that the busyReady state of Inspector is changing (ready when true, busy when false)</summary>
		BUSY_READY,
		/// <summary>Output indicates whether or not Inspector has encountered an error</summary>
		ERROR,
      /// <summary>Output is associated with a single-tool, rather than logical process</summary>
      SINGLE_TOOL,
      /// <summary>
      /// Output is tied to inspector's busyReady signal...
      /// Inspector will be "ready" (I.e. value == 1) if a new trigger received within
      /// the given time period before outputting result is satisfied.
      /// </summary>
      TRIGGER_OVERRUN = 12,
      /// <summary>
      /// Output is tied to inspector's busyReady signal...
      /// Inspector will remain in the "busy" state (i.e. with value == 0)
      /// for the given time after triggering before returning to the "ready" state,
      /// and will not accept any new triggers during this period.
      /// </summary>
      DELAY_OVERRUN = 13,
      /// <summary>The same modes under the names the configurator panels use</summary>
      DISABLE_MODE = DISABLED, PART_DETECTION = PART_DETECT, SYSTEM_STATUS_INFO = BUSY_READY, SYSTEM_ERROR = ERROR,
      SIGNAL_CHANGE_WITH_INSPECTION = TOGGLE, SIGNAL_LOC_OK = PART_DETECT, SIGNAL_ALL_TOOLS_OK = PART_PASS,
      SIGNAL_ALL_TOOLS_KO = PART_FAIL, SIGNAL_READY = BUSY_READY, SIGNAL_ERROR = ERROR, SIGNAL_TOOL_POSITION = SINGLE_TOOL,
      SIGNAL_ALWAYS_ON = 8, SIGNAL_BUSY = 9, SIGNAL_STROBE = 10, BYPASS = 11
   }

   /// <summary>
   /// Structure to hold OCR font data
   /// </summary>
   [StructLayout(LayoutKind.Sequential)]
   public struct OCRFontData
   {
      /// <summary>
      /// Font size
      /// </summary>
      public int FontSize;
      /// <summary>
      /// Bytestream which contains the fonts character information.
      /// </summary>
		// NOTE: Do not edit this as ref type
      public byte[] FontBytestream;
   }

   /// <summary>
   /// Enumerates the different distinct model error codes
   /// </summary>
   public enum QR_CODE_TYPES
   {
      /// <summary>QR</summary>
      QR = 1,
      /// <summary>microQR</summary>
      MICROQR = 2
   }
}
