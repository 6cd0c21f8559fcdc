/*
 * Maps a vision tool type to the name of its help file as a bare string. The first GetToolHelpFile
 * overload returns one fixed name per tool type. The second also takes a menu mode and, for most
 * tool types, returns an expert variant whenever the mode is not
 * ToolControlPanelType.STANDARD_MODE_TYPE. Neither overload keeps any state, and both return an
 * empty string, not null, for tool types they do not list, so an empty result means no help name.
 */
namespace VisionToolLibrary5
{
	/// <summary>
	/// Holds the functions required to get the tools help files.
	/// </summary>
	internal static class ToolHelpFiles
	{
		/// <summary>
		/// Gets the help file for the specified tool type. Used to get the help files for the tools that
		/// have a single help file.
		/// </summary>
		/// <param name="toolType"></param>
		/// <returns></returns>
		public static string GetToolHelpFile(WPFResourceLibrary.Shared.ToolType toolType)
		{
			// Several tool types share one name: EdgeLocator and EdgeTool both give Tool_position,
			// and the two Gmc pattern match types, the two SVE pattern match types and the two
			// template match types each share a name.
			switch (toolType)
			{
				case WPFResourceLibrary.Shared.ToolType.Brightness:
					{
						return "Tool_Brightness";
					}
				case WPFResourceLibrary.Shared.ToolType.Contrast:
					{
						return "Tool_Contrast";
					}
				case WPFResourceLibrary.Shared.ToolType.ConTourMatch:
					{
						return "Tool_contour_match";
					}
				case WPFResourceLibrary.Shared.ToolType.EdgeCount:
					{
						return "Tool_Edge_count";
					}
				case WPFResourceLibrary.Shared.ToolType.EdgeLocator:
					{
						return "Tool_position";
					}
				case WPFResourceLibrary.Shared.ToolType.Width:
					{
						return "Tool_Width";
					}
				case WPFResourceLibrary.Shared.ToolType.EdgeTool:
					{
						return "Tool_position";
					}
				case WPFResourceLibrary.Shared.ToolType.PatternMatchLocator:
					{
						return "Tool_Gmc Pattern Match";
					}
				case WPFResourceLibrary.Shared.ToolType.PatternMatch:
					{
						return "Tool_Gmc Pattern Match";
					}
				case WPFResourceLibrary.Shared.ToolType.PatternMatchLocSVE:
					{
						return "Tool_Pattern Match";
					}
				case WPFResourceLibrary.Shared.ToolType.PatternMatchSVE:
					{
						return "Tool_Pattern Match";
					}
				// Reader and locator variants of each code type fall through to a single case and
				// share the help name.
				case WPFResourceLibrary.Shared.ToolType.Barcode:
				case WPFResourceLibrary.Shared.ToolType.BarcodeLocator:
					{
						return "Tool_Barcode";
					}
				case WPFResourceLibrary.Shared.ToolType.DataMatrix:
				case WPFResourceLibrary.Shared.ToolType.DataMatrixLocator:
					{
						return "Tool_Datamatrix";
					}
				case WPFResourceLibrary.Shared.ToolType.QRCode:
				case WPFResourceLibrary.Shared.ToolType.QRCodeLocator:
					{
						return "Tool_QRCode";
					}
				case WPFResourceLibrary.Shared.ToolType.OCV:
					{
						return "Tool_Ocv";
					}
				// Shape match tools use the ACM names with the _Std suffix, the same names the
				// mode overload returns in standard mode.
				case WPFResourceLibrary.Shared.ToolType.ShapeMatchCounter:
					{
						return "Tool_ACM_Count_Std";
					}
				case WPFResourceLibrary.Shared.ToolType.ShapeMatchQuality:
					{
						return "Tool_ACM_DF_Std";
					}
				case WPFResourceLibrary.Shared.ToolType.ShapeMatchLocator:
					{
						return "Tool_ACM_Loc_Std";
					}
				case WPFResourceLibrary.Shared.ToolType.TemplateMatchLocator:
					{
						return "Tool_Template Match";
					}
				case WPFResourceLibrary.Shared.ToolType.TemplateMatch:
					{
						return "Tool_Template Match";
					}
				// Logic gate tools use the LogicalTool_ prefix with the gate name in capitals.
				case WPFResourceLibrary.Shared.ToolType.LogicAnd:
					{
						return "LogicalTool_AND";
					}
				case WPFResourceLibrary.Shared.ToolType.LogicMajority:
					{
						return "LogicalTool_MAJORITY";
					}
				case WPFResourceLibrary.Shared.ToolType.LogicNand:
					{
						return "LogicalTool_NAND";
					}
				case WPFResourceLibrary.Shared.ToolType.LogicNor:
					{
						return "LogicalTool_NOR";
					}
				case WPFResourceLibrary.Shared.ToolType.LogicNot:
					{
						return "LogicalTool_NOT";
					}
				case WPFResourceLibrary.Shared.ToolType.LogicOr:
					{
						return "LogicalTool_OR";
					}
				case WPFResourceLibrary.Shared.ToolType.LogicXNor:
					{
						return "LogicalTool_XNOR";
					}
				case WPFResourceLibrary.Shared.ToolType.LogicXor:
					{
						return "LogicalTool_XOR";
					}
				// Any other ToolType value returns an empty string rather than null.
				default:
					{
						return "";
					}
			}
		}

		/// <summary>
		/// Used to get the help file for the tools that have more than one help files.
		/// </summary>
		/// <param name="toolType"></param>
		/// <param name="menuMode"></param>
		/// <returns></returns>
		public static string GetToolHelpFile(WPFResourceLibrary.Shared.ToolType toolType, int menuMode)
		{
			// For each tool type listed here, passing ToolControlPanelType.STANDARD_MODE_TYPE
			// gives the same name as the single-argument overload; any other menuMode value
			// selects the expert name where one exists.
			switch (toolType)
			{
				case WPFResourceLibrary.Shared.ToolType.Brightness:
					{
						// Only an exact match with STANDARD_MODE_TYPE counts as standard, and
						// every other integer takes the expert branch. Example: Brightness with
						// any non-standard menuMode gives Tool_Brightness_exp.
						if (menuMode == ToolControlPanelType.STANDARD_MODE_TYPE)
						{
							return "Tool_Brightness";
						}
						else
						{
							return "Tool_Brightness_exp";
						}
					}
				// Contrast and contour match have a single name and ignore menuMode.
				case WPFResourceLibrary.Shared.ToolType.Contrast:
					{
						return "Tool_Contrast";
					}
				case WPFResourceLibrary.Shared.ToolType.ConTourMatch:
					{
						return "Tool_contour_match";
					}
				case WPFResourceLibrary.Shared.ToolType.EdgeCount:
					{
						if (menuMode == ToolControlPanelType.STANDARD_MODE_TYPE)
						{
							return "Tool_Edge_count";
						}
						else
						{
							return "Tool_Edge_count_exp";
						}
					}
				case WPFResourceLibrary.Shared.ToolType.EdgeLocator:
					{
						if (menuMode == ToolControlPanelType.STANDARD_MODE_TYPE)
						{
							return "Tool_position";
						}
						else
						{
							return "Tool_position_exp";
						}
					}
				case WPFResourceLibrary.Shared.ToolType.Width:
					{
						if (menuMode == ToolControlPanelType.STANDARD_MODE_TYPE)
						{
							return "Tool_Width";
						}
						else
						{
							return "Tool_Width_exp";
						}
					}
				// EdgeTool shares EdgeLocator's names in both modes.
				case WPFResourceLibrary.Shared.ToolType.EdgeTool:
					{
						if (menuMode == ToolControlPanelType.STANDARD_MODE_TYPE)
						{
							return "Tool_position";
						}
						else
						{
							return "Tool_position_exp";
						}
					}
				case WPFResourceLibrary.Shared.ToolType.PatternMatchLocator:
					{
						if (menuMode == ToolControlPanelType.STANDARD_MODE_TYPE)
						{
							return "Tool_Gmc Pattern Match";
						}
						else
						{
							return "Tool_Gmc Pattern Match_exp";
						}
					}
				case WPFResourceLibrary.Shared.ToolType.PatternMatch:
					{
						if (menuMode == ToolControlPanelType.STANDARD_MODE_TYPE)
						{
							return "Tool_Gmc Pattern Match";
						}
						else
						{
							return "Tool_Gmc Pattern Match_exp";
						}
					}
				case WPFResourceLibrary.Shared.ToolType.PatternMatchLocSVE:
					{
						if (menuMode == ToolControlPanelType.STANDARD_MODE_TYPE)
						{
							return "Tool_Pattern Match";
						}
						else
						{
							return "Tool_Pattern Match_exp";
						}
					}
				case WPFResourceLibrary.Shared.ToolType.PatternMatchSVE:
					{
						if (menuMode == ToolControlPanelType.STANDARD_MODE_TYPE)
						{
							return "Tool_Pattern Match";
						}
						else
						{
							return "Tool_Pattern Match_exp";
						}
					}
				// The barcode, data matrix and QR code pairs each share one name per mode, with
				// _exp appended in the non-standard mode.
				case WPFResourceLibrary.Shared.ToolType.Barcode:
				case WPFResourceLibrary.Shared.ToolType.BarcodeLocator:
					{
						if (menuMode == ToolControlPanelType.STANDARD_MODE_TYPE)
						{
							return "Tool_Barcode";
						}
						else
						{
							return "Tool_Barcode_exp";
						}
					}
				case WPFResourceLibrary.Shared.ToolType.DataMatrix:
				case WPFResourceLibrary.Shared.ToolType.DataMatrixLocator:
					{
						if (menuMode == ToolControlPanelType.STANDARD_MODE_TYPE)
						{
							return "Tool_Datamatrix";
						}
						else
						{
							return "Tool_Datamatrix_exp";
						}
					}
				case WPFResourceLibrary.Shared.ToolType.QRCode:
				case WPFResourceLibrary.Shared.ToolType.QRCodeLocator:
					{
						if (menuMode == ToolControlPanelType.STANDARD_MODE_TYPE)
						{
							return "Tool_QRCode";
						}
						else
						{
							return "Tool_QRCode_exp";
						}
					}
				case WPFResourceLibrary.Shared.ToolType.OCV:
					{
						if (menuMode == ToolControlPanelType.STANDARD_MODE_TYPE)
						{
							return "Tool_Ocv";
						}
						else
						{
							return "Tool_Ocv_exp";
						}
					}
				// The shape match names swap the suffix instead of appending one: _Std becomes
				// _Exp, with a capital E unlike the _exp suffix above. Example: ShapeMatchCounter
				// in non-standard mode gives Tool_ACM_Count_Exp.
				case WPFResourceLibrary.Shared.ToolType.ShapeMatchLocator:
					{
						if (menuMode == ToolControlPanelType.STANDARD_MODE_TYPE)
						{
							return "Tool_ACM_Loc_Std";
						}
						else
						{
							return "Tool_ACM_Loc_Exp";
						}
					}
				case WPFResourceLibrary.Shared.ToolType.ShapeMatchCounter:
					{
						if (menuMode == ToolControlPanelType.STANDARD_MODE_TYPE)
						{
							return "Tool_ACM_Count_Std";
						}
						else
						{
							return "Tool_ACM_Count_Exp";
						}
					}
				case WPFResourceLibrary.Shared.ToolType.ShapeMatchQuality:
					{
						if (menuMode == ToolControlPanelType.STANDARD_MODE_TYPE)
						{
							return "Tool_ACM_DF_Std";
						}
						else
						{
							return "Tool_ACM_DF_Exp";
						}
					}
				// Logic gate names do not depend on menuMode.
				case WPFResourceLibrary.Shared.ToolType.LogicAnd:
					{
						return "LogicalTool_AND";
					}
				case WPFResourceLibrary.Shared.ToolType.LogicMajority:
					{
						return "LogicalTool_MAJORITY";
					}
				case WPFResourceLibrary.Shared.ToolType.LogicNand:
					{
						return "LogicalTool_NAND";
					}
				case WPFResourceLibrary.Shared.ToolType.LogicNor:
					{
						return "LogicalTool_NOR";
					}
				case WPFResourceLibrary.Shared.ToolType.LogicNot:
					{
						return "LogicalTool_NOT";
					}
				case WPFResourceLibrary.Shared.ToolType.LogicOr:
					{
						return "LogicalTool_OR";
					}
				case WPFResourceLibrary.Shared.ToolType.LogicXNor:
					{
						return "LogicalTool_XNOR";
					}
				case WPFResourceLibrary.Shared.ToolType.LogicXor:
					{
						return "LogicalTool_XOR";
					}
				// TemplateMatch and TemplateMatchLocator have no case in this overload, so they
				// end here with an empty string along with any other unlisted type, while the
				// single-argument overload returns Tool_Template Match for them.
				default:
					{
						return "";
					}
			}
		}
	}
}
