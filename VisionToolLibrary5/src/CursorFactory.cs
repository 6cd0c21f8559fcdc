/*
 * Hands out WPF mouse cursors for vision tool types, loading each .cur file from a Resources
 * folder beside this assembly and keeping the result in a static field. The public
 * GetCursor(ToolType) maps a tool type to a relative file name and passes it to the private string
 * overload, which puts DllLocation in front and builds the Cursor. GetRotateCursor follows the
 * same path for one extra cursor. DllLocation is computed once when the class is first used, so
 * every lookup shares that folder. A failed load yields the standard arrow cursor instead of an
 * exception.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using WPFResourceLibrary.Shared;

namespace VisionToolLibrary5
{
	public class CursorFactory
	{
		//Varibles to be used to quickly return a cached cursor
		private static Cursor BrightnessCursor;

		private static Cursor ContrastCursor;
		private static Cursor PatternMatchCursor;
		private static Cursor ConTourMatchCursor;
		private static Cursor EdgeCountCursor;
		private static Cursor OCVCursor;
		private static Cursor EdgeToolCursor;
		private static Cursor WidthCursor;

		/// <summary>
		/// EdgeLocatorCursor and EdgeToolCursor, like the pattern match and template match pairs,
		/// load the same file into separate fields, so each tool type holds its own Cursor
		/// instance.
		/// </summary>
		private static Cursor EdgeLocatorCursor;
		private static Cursor PatternMatchLocatorCursor;
		private static Cursor PatternMatchSVECursor;
		private static Cursor PatternMatchLocSVECursor;

		private static Cursor DataMatrixCursor;
		private static Cursor QRCodeCursor;
		private static Cursor BarcodeCursor;

		private static Cursor ShapeMatchLocatorCursor;
		private static Cursor ShapeMatchCounterCursor;
		private static Cursor ShapeMatchQualityCursor;

		private static Cursor TemplateMatchLocatorCursor;
		private static Cursor TemplateMatchCursor;

		private static Cursor AndCursor;
		private static Cursor OrCursor;
		private static Cursor XorCursor;
		private static Cursor NandCursor;
		private static Cursor NorCursor;
		private static Cursor XNorCursor;
		private static Cursor NotCursor;
		private static Cursor MajorityCursor;

		private static Cursor RotateCursor;

		///stored location of this dll
		private static string DllLocation = GetDllLocation();

		/// <summary>
		/// Returns a Cursor based on the ToolTypeCursorType requested
		/// </summary>
		public static Cursor GetCursor(ToolType toolType)
		{
			string RelativeImagePath = "";

			// Every cursor file sits under Resources; each case appends a backslash and the file
			// name, and the private overload later puts the DLL folder in front.
			RelativeImagePath = "Resources";

			// The argument type decides the overload: the inner GetCursor calls pass a string, so
			// they bind to the private loader rather than recursing into this method.
			switch (toolType)
			{
				case ToolType.Brightness:
					// Each field is null until its first request. A failed load stores
					// Cursors.Arrow rather than null, so after a failure the file is not read
					// again and the arrow is returned from then on.
					if (BrightnessCursor == null)
					{
						BrightnessCursor = GetCursor(RelativeImagePath + "\\brightness.cur");
					}
					return BrightnessCursor;
				case ToolType.ConTourMatch:
					if (ConTourMatchCursor == null)
					{
						ConTourMatchCursor = GetCursor(RelativeImagePath + "\\contourmatch.cur");
					}
					return ConTourMatchCursor;
				case ToolType.Contrast:
					if (ContrastCursor == null)
					{
						ContrastCursor = GetCursor(RelativeImagePath + "\\contrast.cur");
					}
					return ContrastCursor;
				case ToolType.EdgeCount:
					if (EdgeCountCursor == null)
					{
						EdgeCountCursor = GetCursor(RelativeImagePath + "\\edgecount.cur");
					}
					return EdgeCountCursor;
				case ToolType.EdgeLocator:
					if (EdgeLocatorCursor == null)
					{
						EdgeLocatorCursor = GetCursor(RelativeImagePath + "\\position.cur");
					}
					return EdgeLocatorCursor;
				case ToolType.EdgeTool:
					if (EdgeToolCursor == null)
					{
						EdgeToolCursor = GetCursor(RelativeImagePath + "\\position.cur");
					}
					return EdgeToolCursor;
				case ToolType.OCV:
					if (OCVCursor == null)
					{
						OCVCursor = GetCursor(RelativeImagePath + "\\ocv.cur");
					}
					return OCVCursor;
				case ToolType.PatternMatch:
					if (PatternMatchCursor == null)
					{
						PatternMatchCursor = GetCursor(RelativeImagePath + "\\pm360.cur");
					}
					return PatternMatchCursor;
				case ToolType.PatternMatchLocator:
					if (PatternMatchLocatorCursor == null)
					{
						PatternMatchLocatorCursor = GetCursor(RelativeImagePath + "\\pm360.cur");
					}
					return PatternMatchLocatorCursor;
				case ToolType.PatternMatchLocSVE:
					if (PatternMatchLocSVECursor == null)
					{
						PatternMatchLocSVECursor = GetCursor(RelativeImagePath + "\\patternmatch.cur");
					}
					return PatternMatchLocSVECursor;
				case ToolType.PatternMatchSVE:
					if (PatternMatchSVECursor == null)
					{
						PatternMatchSVECursor = GetCursor(RelativeImagePath + "\\patternmatch.cur");
					}
					return PatternMatchSVECursor;
				case ToolType.Width:
					if (WidthCursor == null)
					{
						WidthCursor = GetCursor(RelativeImagePath + "\\width.cur");
					}
					return WidthCursor;
				// The reader and its locator variant share one cached field, so both get the same
				// Cursor object; the same holds for the QR code and barcode pairs below.
				case ToolType.DataMatrix:
				case ToolType.DataMatrixLocator:
					if (DataMatrixCursor == null)
					{
						DataMatrixCursor = GetCursor(RelativeImagePath + "\\datamatrix.cur");
					}
					return DataMatrixCursor;
				case ToolType.QRCode:
				case ToolType.QRCodeLocator:
					if (QRCodeCursor == null)
					{
						QRCodeCursor = GetCursor(RelativeImagePath + "\\qrcode.cur");
					}
					return QRCodeCursor;
				case ToolType.Barcode:
				case ToolType.BarcodeLocator:
					if (BarcodeCursor == null)
					{
						BarcodeCursor = GetCursor(RelativeImagePath + "\\barcode.cur");
					}
					return BarcodeCursor;
				case ToolType.ShapeMatchCounter:
					if (ShapeMatchCounterCursor == null)
					{
						ShapeMatchCounterCursor = GetCursor(RelativeImagePath + "\\contour_counter_trans.cur");
					}
					return ShapeMatchCounterCursor;
				case ToolType.ShapeMatchQuality:
					if (ShapeMatchQualityCursor == null)
					{
						ShapeMatchQualityCursor = GetCursor(RelativeImagePath + "\\defect_finder_trans.cur");
					}
					return ShapeMatchQualityCursor;
				case ToolType.ShapeMatchLocator:
					if (ShapeMatchLocatorCursor == null)
					{
						ShapeMatchLocatorCursor = GetCursor(RelativeImagePath + "\\contour_match_trans.cur");
					}
					return ShapeMatchLocatorCursor;
				case ToolType.TemplateMatch:
					if (TemplateMatchCursor == null)
					{
						TemplateMatchCursor = GetCursor(RelativeImagePath + "\\pm360.cur");
					}
					return TemplateMatchCursor;
				case ToolType.TemplateMatchLocator:
					if (TemplateMatchLocatorCursor == null)
					{
						TemplateMatchLocatorCursor = GetCursor(RelativeImagePath + "\\pm360.cur");
					}
					return TemplateMatchLocatorCursor;
				case ToolType.LogicAnd:
					if (AndCursor == null)
					{
						AndCursor = GetCursor(RelativeImagePath + "\\andGate.cur");
					}
					return AndCursor;
				case ToolType.LogicOr:
					if (OrCursor == null)
					{
						OrCursor = GetCursor(RelativeImagePath + "\\orGate.cur");
					}
					return OrCursor;
				case ToolType.LogicXor:
					if (XorCursor == null)
					{
						XorCursor = GetCursor(RelativeImagePath + "\\XorGate.cur");
					}
					return XorCursor;
				case ToolType.LogicNand:
					if (NandCursor == null)
					{
						NandCursor = GetCursor(RelativeImagePath + "\\NandGate.Cur");
					}
					return NandCursor;
				case ToolType.LogicNor:
					if (NorCursor == null)
					{
						NorCursor = GetCursor(RelativeImagePath + "\\NorGate.cur");
					}
					return NorCursor;
				case ToolType.LogicXNor:
					if (XNorCursor == null)
					{
						XNorCursor = GetCursor(RelativeImagePath + "\\XNorGate.cur");
					}
					return XNorCursor;
				case ToolType.LogicNot:
					if (NotCursor == null)
					{
						NotCursor = GetCursor(RelativeImagePath + "\\NotGate.cur");
					}
					return NotCursor;
				case ToolType.LogicMajority:
					if (MajorityCursor == null)
					{
						MajorityCursor = GetCursor(RelativeImagePath + "\\MajorityGate.cur");
					}
					return MajorityCursor;
				// Tool types without a case get the arrow cursor directly, and nothing is cached
				// for them.
				default:
					return Cursors.Arrow;
			}
		} //GetCursor

		/// <summary>
		/// Returns the rotate cursor from Resources\rotate.cur, cached in RotateCursor like the
		/// tool cursors but not tied to any ToolType.
		/// </summary>
		public static Cursor GetRotateCursor()
		{
			if (RotateCursor == null)
			{
				string RelativeImagePath = @"Resources\rotate.cur";
				RelativeImagePath = @"Resources\rotate.cur";
				RotateCursor = GetCursor(RelativeImagePath);
			}

			return RotateCursor;
		}

		/// <summary>
		/// Construct the cursor with the image relative to the dll location
		/// </summary>
		/// <param name="curRelativeImagePath"></param>
		/// <returns></returns>
		private static Cursor GetCursor(string curRelativeImagePath)
		{
			// Any exception from building the Cursor, such as a missing or unreadable file, is
			// swallowed and the arrow cursor is returned.
			try
			{
				string cursorPath = null;
				// A null path skips loading and also ends at the arrow cursor.
				if (curRelativeImagePath != null)
				{
					// Plain concatenation, so DllLocation must end with a directory separator,
					// which GetDllLocation keeps. Example: C:\bin\ plus Resources\width.cur gives
					// C:\bin\Resources\width.cur.
					cursorPath = DllLocation + curRelativeImagePath;
					return new Cursor(cursorPath);
				}
			}
			catch (Exception)
			{
			}
			return Cursors.Arrow; //default on error
		}

		/// <summary>
		/// Get the location of this dll using the Assembly
		/// </summary>
		/// <returns></returns>
		private static string GetDllLocation()
		{
			// Location is the full file path of the assembly returned by GetCallingAssembly.
			string dllname = Assembly.GetCallingAssembly().Location;
			string localDll = Assembly.GetCallingAssembly().GetName().Name + ".dll";
			// Cuts the assembly's simple name plus ".dll" off the end of the path and keeps the
			// trailing backslash. Example: path C:\bin\Lib.dll (14 characters) with name Lib
			// removes the 7 characters of Lib.dll and leaves C:\bin\. This relies on the file name
			// being exactly the assembly name followed by .dll.
			return dllname.Substring(0, dllname.Length - localDll.Length);
		}
	}//CursorFactory
}
