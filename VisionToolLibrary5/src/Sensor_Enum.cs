/*
 * Two barcode type enumerations with the same member names and different numbering; TC_ANY is -1
 * in both.
 */
namespace VisionToolLibrary5
{
	/// <summary>
	/// This enum contains values to setup encodings for Bar/2D-Code-Detection
	/// </summary>
	public enum BC_CODE_TYPES
	{
        TC_ANY = -1,
        TC_TCODE128 = 1,
        TC_TCODE39,
        TC_TCODABAR,
        TC_TINTERLEAVED,
        TC_TEAN13,
        TC_TEAN8,
        TC_TUPCE,
        TC_TPOSTNET,
        TC_TIMB,
        TC_TPHARMACODE,
        TC_TPDF417,
        TC_TUPCA,
        TC_TEAN128,
        TC_TCODE93
    };
    public enum BC_CODE_TYPES_15
    {
        TC_ANY = -1,
        /// <summary>
        /// Named types here start at 0, one below BC_CODE_TYPES, so TC_TCODE93 is 13 here and 14
        /// there; casting an int between the two enums shifts the type by one.
        /// </summary>
        TC_TCODE128 = 0,
        TC_TCODE39,
        TC_TCODABAR,
        TC_TINTERLEAVED,
        TC_TEAN13,
        TC_TEAN8,
        TC_TUPCE,
        TC_TPOSTNET,
        TC_TIMB,
        TC_TPHARMACODE,
        TC_TPDF417,
        TC_TUPCA,
        TC_TEAN128,
        TC_TCODE93
    };
}
