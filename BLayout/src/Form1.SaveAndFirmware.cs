/*
 * Saves inspections into zipped project files and sends firmware files to the connected sensor.
 * DumpInspection and UpdateInspectionOnSensor both pull a slot's byte stream through
 * svsConnManager, split it into an inspection part and a trailing one-byte-per-pixel reference
 * image, and convert the inspection through LoadSVSInspectionFromStream, which works on the shared
 * _tempInspection. The first zips the result as a BMP plus XML; the second writes it back to the
 * same slot. PreSavingOnPC asks for a target file and format, converts _curInspection to match,
 * then either calls saveOnPC directly while the form is closing or hands the name to
 * saveOnPcWorker. The three firmware methods read a whole file into memory and return
 * svsConnManager's result, or -2 or -1 when an exception occurs.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Xml;
using System . Linq ;
using System . Xml . Linq ;

using InspManagerDLL;
using CustomSteps;
using VisionToolLibrary5.Utils;
using PelraLor;
using ImageComboBox;
using ICSharpCode . SharpZipLib . Checksum ;

using ICSharpCode . SharpZipLib . Zip ;
using System . Resources ;
using System . Diagnostics ;

namespace BLayout
{
	public partial class Form1 : System . Windows . Forms . Form
	{
		#region ProjectManagement

		/// <summary>
		/// Returns false when the sensor is disconnected or in live mode, when the slot cannot be
		/// loaded, or when any exception is thrown. On success the zip at projectName holds
		/// RefImage.bmp followed by an XML entry. _tempInspection is recreated here, and
		/// LoadSVSInspectionFromStream below fills it.
		/// </summary>
		private bool DumpInspection ( int slot , string projectName )
		{
			bool success = true;

			try
			{
				// Creating inspection from the Sensor
				_tempInspection = new SVSInspection ( ) ;

				// Dumping is refused whenever live mode is on, and also whenever there is no
				// connection.
				if ( !svsConnManager.IsConnected || ( svsConnManager.IsConnected && svsConnManager.IsLiveEnabled ) )
				{
					success = false;
				}
				else
				{
					//
					// Get the Inspection
					//
					byte[] data = null;

					if ( !svsConnManager . LoadInspection ( out data, slot ) )
					{
						success = false;
					}
					else
					{
						// The stream stores an Int32 at offset 8. That value plus 8 is the offset
						// where the image bytes begin. For example, a value of 1000 means bytes
						// 0..1007 are the inspection and the image starts at 1008.
						int imgsStreamIdx = 0, idx = 8 ;
						ByteStreamUtilities . ReadInt32LI ( ref imgsStreamIdx , ref data, ref idx );

						imgsStreamIdx += 8 ;

						// Every byte after the inspection part is taken as the reference image.
						int imgLen = data . Length - imgsStreamIdx ;

						// The copy keeps the 8 leading bytes, so the converter gets the stream
						// exactly as the sensor sent it.
						byte[] ispArray = new byte [ imgsStreamIdx ];

						for ( int i = 0 ; i < imgsStreamIdx ; i++ )
						{
							ispArray [ i ] = data [ i ];
						}
						
						
						//Reference image
						
						BitmapUtilities . SVSFrame image = new BitmapUtilities . SVSFrame ( ) ;
						// The frame size is inferred from the byte count at one byte per pixel:
						// 76800 = 320×240 and 19200 = 160×120. Any other length, including 307200
						// = 640×480, is given 640×480.
						switch ( imgLen )
						{
							case 76800 :
								image . FrameWidth = 320 ;
								image . FrameHeight = 240 ;
								break;
							case 19200 :
								image . FrameWidth = 160 ;
								image . FrameHeight = 120 ;
								break;
							default :
								if ( imgLen == 307200)
								{
									image . FrameWidth = 640;
									image . FrameHeight = 480;
								}
								else
								{
									image . FrameWidth = 640;
									image . FrameHeight = 480;
								}
								break;
						}

						int pixelIndex = 0;

						// SizeImg and the pixel buffer follow the real trailing length, not the
						// dimensions chosen above.
						image . SizeImg = imgLen ;
						image . FrameBPP = 1 ;
						image . FramePixel = new byte [ imgLen ] ;

						// Copies the trailing bytes into FramePixel; pixelIndex runs from 0 to
						// imgLen-1.
						for ( int i = imgsStreamIdx ; i < data . Length ; i++ )
						{
							image . FramePixel [ pixelIndex ] = data [ i ];
							pixelIndex++ ;
						}

						// This call loads and converts _tempInspection, which the XML export below
						// then reads. It must therefore come before GetSVSInspectionAsXmlDocument.
						Byte [] inspStream = LoadSVSInspectionFromStream ( ref ispArray );

						// Start the ZIP Process

						FileStream ProjectFile = File . Open ( projectName , FileMode . Create , FileAccess .
						ReadWrite ) ;

						XmlDocument xDoc = GetSVSInspectionAsXmlDocument ( ) ;

						// FileMode.Create above truncates any existing project file before the zip
						// is written.
						ZipOutputStream ProjectFileStream = new ZipOutputStream ( ProjectFile ) ;

						//Overwrite Reference Image

						ZipEntry RefImage = new ZipEntry ( "RefImage.bmp" ) ;
						// Entry order in the zip is the reference image first, then the inspection
						// XML.
						ProjectFileStream . PutNextEntry ( RefImage ) ;

						// Saving Reference Image
						BitmapUtilities . FrameToBmpFile ( image , _tempImgPath ) ;

						FileStream RefImageFileStream = new FileStream ( _tempImgPath , FileMode . Open , FileAccess .
						Read , FileShare . Read ) ;
						BinaryReader RefImageBinZipReader = new BinaryReader ( RefImageFileStream ) ;
						BinaryWriter RefImageBinZipWriter = new BinaryWriter ( ProjectFileStream ) ;

						// The reference BMP is first written to _tempImgPath and then read back
						// through this fixed 309248-byte buffer. The Write after the loop puts the
						// whole buffer into the entry, however many bytes were read.
						byte [] RefImagebuf = new byte [ 309248 ] ;
						int RefImageLen = RefImagebuf . Length ;
						int RefImageR , RefImageOff = 0 ;

						RefImageR = RefImageBinZipReader . Read ( RefImagebuf , RefImageOff , RefImageLen ) ;
						// The loop ends when Read returns 0. That happens at end of file, or when
						// the remaining count has dropped to zero.
						while ( RefImageR != 0 )
						{
							RefImageLen -= RefImageR ;

							RefImageR = RefImageBinZipReader . Read ( RefImagebuf , RefImageOff , RefImageLen ) ;

						}

						RefImageBinZipWriter . Write ( RefImagebuf ) ;

						//Overwrite Inspection File

						XmlTextWriter xmlWriter = new XmlTextWriter ( ProjectFileStream , Encoding . UTF8 ) ;
						xmlWriter . Formatting = Formatting . Indented ;
						ZipEntry entry = new ZipEntry ( projectName + ".xml" ) ;

						ProjectFileStream . PutNextEntry ( entry ) ;

						xDoc . WriteContentTo ( xmlWriter ) ;

						// The writers and streams are closed in sequence on the success path only.
						// The zip stream is closed before the file under it.
						xmlWriter . Close ( ) ;

						RefImageBinZipReader . Close ( ) ;

						RefImageFileStream . Close ( ) ;

						RefImageBinZipWriter . Close ( ) ;

						ProjectFileStream . Close ( ) ;

						ProjectFile . Close ( ) ;
					}
				}
			}
			catch ( Exception ex )
			{
				// Any failure is logged and reported only as false to the caller.
				LogUtilities . PrintLogMessage ( ex ) ;
				success = false;
			}

			return success;
		}

		/// <summary>
		/// When called from a worker thread, this re-enters itself on the form's thread through
		/// Invoke, then exports _tempInspection as XML. LoadSVSInspectionFromStream and
		/// ManageSaveOnPC use the same marshalling pattern.
		/// </summary>
		private XmlDocument GetSVSInspectionAsXmlDocument ( )
		{
			XmlDocument xmlDocument = null ;

			if ( InvokeRequired )
			{
				xmlDocument = ( XmlDocument ) Invoke ( new GetSVSInspectionAsXmlDocumentCallBack ( GetSVSInspectionAsXmlDocument ) ) ;
			}
			else
			{
				xmlDocument = _tempInspection . GetSVSInspectionAsXmlDocument ( ) ;
			}

			return xmlDocument;
		}

		#endregion //ProjectManagement

		/// <summary>
		/// Update Firmware With Progress
		/// </summary>
		/// <param name="fileName"></param>
		private int UpdateFirmware ( string fileName , BackgroundWorker worker , DoWorkEventArgs e )
		{
			// Reads the whole firmware file into memory and chooses the protocol from FW_114. When
			// FW_114 is false, a CRC-32 of the bytes goes to UpdateFirmware2 together with the
			// length; when it is true, the plain UpdateFirmware is used. The wait cursor is
			// restored on every return path.
			try
			{
				int result = -1;
				SetCursor ( Cursors . WaitCursor ) ;

				using ( FileStream fs = File . Open ( fileName , FileMode . Open , FileAccess . Read ) )
				{
					using ( BinaryReader br = new BinaryReader ( fs ) )
					{
						// Convert.ToInt32 throws OverflowException for files of 2 GiB or more. The
						// generic catch turns that into -1.
						int len = Convert . ToInt32 ( fs . Length ) ;
						byte [] buffer = br . ReadBytes ( len ) ;

						if ( !this . FW_114 )
						{
							Crc32 crc32 = new Crc32 ( ) ;
							// The CRC-32 from SharpZipLib covers the entire buffer. Its Value is
							// already a long, so Convert.ToInt64 does not change it.
							crc32 . Update ( buffer ) ;

							result = svsConnManager . UpdateFirmware2 ( len , Convert . ToInt64 ( crc32 . Value ) , buffer , worker);
						}
						else
						{
							result = svsConnManager . UpdateFirmware ( len , buffer, worker );
						}
					}
				}

				SetCursor ( Cursors . Default ) ;
				return result;
			}
			catch ( UnauthorizedAccessException uEx )
			{
				// -2 marks a file that could not be opened for lack of access. Every other
				// exception gives -1, so callers can tell the two apart.
				LogUtilities . PrintLogMessage ( uEx ) ;
				SetCursor ( Cursors . Default ) ;
				return -2;
			}
			catch ( Exception ex )
			{
				Console . WriteLine ( "Problemi in salvataggio firmware: " + ex . Message ) ;
				LogUtilities . PrintLogMessage ( ex ) ;
				SetCursor ( Cursors . Default ) ;
				return -1;
			}
		}

		/// <summary>
		/// Works the same way as UpdateFirmware but sends no checksum, and
		/// svsConnManager.UpdateRescueFirmware is the only path. It returns the same -2 and -1
		/// codes on exceptions.
		/// </summary>
		private int UpdateRescueFirmware ( string fileName , BackgroundWorker worker , DoWorkEventArgs e )
		{
			try
			{
				int result = -1;
				SetCursor ( Cursors . WaitCursor ) ;

				using ( FileStream fs = File . Open ( fileName , FileMode . Open , FileAccess . Read ) )
				{
					using ( BinaryReader br = new BinaryReader ( fs ) )
					{
						int len = Convert . ToInt32 ( fs . Length ) ;
						byte [] buffer = br . ReadBytes ( len ) ;
						result = svsConnManager . UpdateRescueFirmware ( len , buffer, worker );
					}
				}

				SetCursor ( Cursors . Default ) ;
				return result;
			}
			catch ( UnauthorizedAccessException uEx )
			{
				LogUtilities . PrintLogMessage ( uEx ) ;
				SetCursor ( Cursors . Default ) ;
				return -2;
			}
			catch ( Exception ex )
			{
				Console . WriteLine ( "Problemi in salvataggio rescue firmware: " + ex . Message ) ;
				LogUtilities . PrintLogMessage ( ex ) ;
				SetCursor ( Cursors . Default ) ;
				return -1;
			}
		}
		
		/// <summary>
		/// The boot variant of the same read-all-then-send flow, using the same exception codes.
		/// </summary>
		private int UpdateBootFirmware ( string fileName , BackgroundWorker worker , DoWorkEventArgs e )
		{
			try
			{
				int result = -1;
				SetCursor ( Cursors . WaitCursor ) ;

				using ( FileStream fs = File . Open ( fileName , FileMode . Open , FileAccess . Read ) )
				{
					using ( BinaryReader br = new BinaryReader ( fs ) )
					{
						int len = Convert . ToInt32 ( fs . Length ) ;
						byte [] buffer = br . ReadBytes ( len ) ;
						result = svsConnManager . UpdateBootFirmware ( len , buffer, worker );
					}
				}

				SetCursor ( Cursors . Default ) ;
				return result;
			}
			catch ( UnauthorizedAccessException uEx )
			{
				LogUtilities . PrintLogMessage ( uEx ) ;
				SetCursor ( Cursors . Default ) ;
				return -2;
			}
			catch ( Exception ex )
			{
				Console . WriteLine ( "Problemi in salvataggio Boot firmware: " + ex . Message ) ;
				LogUtilities . PrintLogMessage ( ex ) ;
				SetCursor ( Cursors . Default ) ;
				return -1;
			}
		}
		
		//********************
		// METHODS REGARDING MULTIINSPECTIONS
		/// <summary>
		/// Takes inspections from sensor and update them to the latest version
		/// </summary>
		/// <returns></returns>
		private bool UpdateInspectionOnSensor( int currentProgress, SensorSettingsWindow window)
		{
			
			// Walks every slot reported by GetInspStatus. Each usable inspection is converted to
			// the byte stream version implied by _fwVersion and saved back to the same slot with
			// its reference pixels. currentProgress is a by-value copy: it rises by 10 up front
			// and then by 3 for every slot, so 4 slots add 22 in total.
			LogUtilities . PrintLogMessage ("Updating inspection on Sensor" ) ;
			bool success = true ;
			try
			{
				string byteStreamVer = Versions.GetBytestreamVersionFromFwVersion( _fwVersion );
				// _tempInspection is created for the target version here and reused by every
				// LoadSVSInspectionFromStream call in the loop.
				_tempInspection = new SVSInspection( byteStreamVer );
				
				if ( ( !svsConnManager.IsConnected ) || ( svsConnManager.IsLiveEnabled ) )
					success = false;
				else
				{
					object[] slotStatus = svsConnManager.GetInspStatus( );					//get slot status
					
					
					int currSlot = svsConnManager.GetCurrentScriptID( ); 	// current inspection
					
					// Status text builds up in workerWindowMessage; the count of saved slots is
					// appended after the loop.
					workerWindowMessage += "\n" + workerWindow_message32 + "\n";
					window.SetUpdateFWLabel( workerWindowMessage );
					
					currentProgress += 10;
					window.UpdateProgress( currentProgress, SensorSettingsWindow.ProgressType.UPDATE) ;
					
					int succeeded = 0;
					
					for( int slot = 0; slot < slotStatus.Length; slot ++)
					{
						// Only slots whose status converts to 49 or 1 are processed. Every other
						// slot still advances the progress bar.
						if ( Convert . ToInt32 ( slotStatus [ slot ] ) == 49 || Convert . ToInt32 ( slotStatus [ slot ] ) == 1 )
						{
							//Get Inspection Name
							string insName = svsConnManager.GetInspName( slot );
							Console . WriteLine ( "Nome ISPE: " + insName ) ;
							// The name is compared in upper case, so a slot named "error" in any
							// casing is skipped.
							if( !insName.ToUpper().Equals("ERROR") )
							{
								//Get Inspection from sensor
								byte[] data = null;
								
								// A load failure stops the whole loop and returns false. The saved
								// count is still appended afterwards.
								if ( ! svsConnManager.LoadInspection( out data, slot ) )
								{
									success = false;
									break;
								}
								
								int bytesLength = 0;
								int idx = 8 ;
								
								// Uses the same stream layout as DumpInspection: the Int32 at
								// offset 8 plus 8 gives the start of the image bytes.
								ByteStreamUtilities . ReadInt32LI ( ref bytesLength , ref data , ref idx );
								
								bytesLength += 8 ;

								int imgLen = data . Length - bytesLength ;
								
								byte[] ispArray = new byte[ bytesLength ];
								
								for ( int i = 0 ; i < bytesLength ; i++ )
									ispArray[ i ] = data[ i ];
							
								//Reference image
								BitmapUtilities . SVSFrame image = new BitmapUtilities . SVSFrame ( ) ;
								
								// Uses the same size table as DumpInspection. Only FramePixel is
								// sent back to the sensor; the width and height set here are not.
								switch ( imgLen )
								{
									case 76800 :
										image.FrameWidth = 320 ;
										image.FrameHeight = 240 ;
										break ;
									
									case 19200:
										image.FrameWidth = 160 ;
										image.FrameHeight = 120 ;
										break ;
									
									default :
										if ( imgLen == 307200 )
										{
											image.FrameWidth = 640;
											image.FrameHeight = 480;
										}
										else
										{
											image.FrameWidth = 640;
											image.FrameHeight = 480;
										}
										
										break ;
								}

								int pixelIndex = 0;
								
								image . SizeImg = imgLen ;
								image . FrameBPP = 1 ;
								image . FramePixel = new byte [ imgLen ] ;

								for ( int i = bytesLength ; i < data . Length ; i++ )
								{
									image.FramePixel [ pixelIndex ] = data [ i ];
									pixelIndex++ ;
								}

								//Update Inspection
								Byte [] inspStream = LoadSVSInspectionFromStream ( ref ispArray );

								//Saving on sensor
								if ( ! svsConnManager.SaveInspection( slot, inspStream, image.FramePixel ) )
								{
									// A failed save is only logged. The slot is not counted,
									// success stays true, and the loop moves on after the progress
									// step.
									LogUtilities.PrintLogMessage("Fallito aggiornamento ispezione: " + slot);
									continue;
								}
								else
									succeeded ++;
							}
						}
						
						// Advances the progress by 3 per slot, whether or not the slot was
						// processed.
						currentProgress += 3;
						window.UpdateProgress( currentProgress, SensorSettingsWindow.ProgressType.UPDATE) ;
					}
					workerWindowMessage += workerWindow_message33 + " " + succeeded + "\n";
				}
			}
			catch( Exception ex )
			{
				// Exceptions are logged and give false. The closing log line still runs either
				// way.
				LogUtilities . PrintLogMessage ( ex ) ;
				Console . WriteLine ( "ECCEZIONE IN UPDATINGISPECTION: " + ex.StackTrace );
				success = false;
			}
			
			LogUtilities . PrintLogMessage ( "End Updating inspections." ) ;
			return success ;
		}
		

		/// <summary>
		/// Loads the inspection to manage
		/// </summary>
		/// <param name="inspectionStream"></param>
		/// <returns></returns>
		private byte[] LoadSVSInspectionFromStream( ref byte[] inspectionStream)
		{
			// Fills the caller's _tempInspection from the stream, forces PreRunMode to PRE_RUN,
			// converts the inspection to the version derived from _fwVersion, and returns it
			// serialized in that version. _tempInspection must already exist, as both callers
			// ensure. Through Invoke the array travels inside an object[], so the ref is not
			// carried back, but the array is never reassigned here.
			byte[] outStream = null;
			if (InvokeRequired)
			{
                outStream = (byte[])Invoke(new LoadSVSInspectionFromStreamCallBack(LoadSVSInspectionFromStream), new object[] { inspectionStream });
			}
			else
			{
				// Convert to bytestream version
				/* Per prima cosa devo capire a quale versione corrisponde il firmware collegato.
				 * Dato che non posso fare affidamento sulla versione scritta nel file di configurazione
				 * dell'ispe, devo comunicare con il sensore e chiedergli la versione.
				 */
				string ver = Versions.GetBytestreamVersionFromFwVersion( _fwVersion );
				//la chiave di registri viene settata in loadfromstream.
				_tempInspection.LoadSVSInspectionFromStream( inspectionStream );
				// PreRunMode is set before the conversion and the export, so the returned stream
				// carries PRE_RUN.
				_tempInspection.PreRunMode = InspManagerDLL.DefaultSettings.PRE_RUN;
				_tempInspection.ConvertVersion( ver );
				
				//Return the new inspection's byte stream
				outStream = _tempInspection.GetSVSInspectionAsStream( ver );
			}

			return outStream;
		}
		#region Saving Files
		/// <summary>
		/// Returns true only when the user confirms the dialog and a save has been started. It
		/// returns false when saveOnPcWorker is busy or the dialog is cancelled. The menus are
		/// disabled before the dialog opens and are re-enabled here only on cancel.
		/// </summary>
		private bool PreSavingOnPC ( )
		{
			bool success = false ;

			// A busy worker shows an error and returns before touching the menus or opening a
			// dialog.
			if ( saveOnPcWorker . IsBusy )
			{
				// Impedisci quindi un nuovo salvataggio
				DisplayMessage((int)DisplayType.ERROR, workerWindow_message32);
				
				LogUtilities . PrintLogMessage ( "Save inspection on PC: saveOnPcWorker is Busy. " ) ;

				return false;
			}
			else
			{
				//Nel caso di salvataggio dell'ispezione su PC blocco l'accesso ai form di menu
				menuStrip1 . Enabled = false ;
				toolStrip1 . Enabled = false ;
				stepsPanel1 . SetStepEnabled ( CONFIGURE_STEP , false ) ;
			}

			// Bring up the savefile dialog so they can choose where to save the file.
			SaveFileDialog sf = new SaveFileDialog ( ) ;
			sf . InitialDirectory = _projectDir;

			string filter = "" ;
			// The order of the filter entries matters, because FilterIndex 1..5 is mapped to
			// versions below. Model 0 gets five entries, 1 gets four, 2 gets three and 255 gets
			// two. Any other model type leaves the filter empty. Entries 2 and 3 share
			// _13Extension and differ only by index.
			if ( _currentModelType == 0 )
			{
				filter = "BVS5 (1.5) Files (*." + _15Extension + ")|*." + _15Extension +
						 "|BVS3 (1.4) Files (*." + _13Extension + ")|*." + _13Extension +
						 "|BVS3 (1.3) Files (*." + _13Extension + ")|*." + _13Extension +
						 "|BVS2 (1.2) Files (*." + _12Extension + ")|*." + _12Extension +
						 "|BVS2 (1.1) Files (*." + _114Extension + ")|*." + _114Extension;
			}
			else if ( _currentModelType == 1 )
			{
				filter = "BVS5 (1.5) Files (*." + _15Extension + ")|*." + _15Extension +
						 "|BVS3 (1.4) Files (*." + _13Extension + ")|*." + _13Extension +
						 "|BVS3 (1.3) Files (*." + _13Extension + ")|*." + _13Extension +
						 "|BVS2 (1.2) Files (*." + _12Extension + ")|*." + _12Extension;
			}
			else if ( _currentModelType == 2 )
			{
				filter = "BVS5 (1.5) Files (*." + _15Extension + ")|*." + _15Extension +
						 "|BVS3 (1.4) Files (*." + _13Extension + ")|*." + _13Extension +
						 "|BVS3 (1.3) Files (*." + _13Extension + ")|*." + _13Extension;
			}
			else if ( _currentModelType == 255 )
			{
				filter = "BVS3 (1.5) Files (*." + _15Extension + ")|*." + _15Extension +
						 "|BVS3 (1.4) Files (*." + _13Extension + ")|*." + _13Extension;
			}

			sf . Filter = filter ;

			// An empty name box is filled with _defaultInspName before it seeds the dialog's file
			// name.
			if ( toolStripNameTextBox . TextLength == 0 )
				{ toolStripNameTextBox . Text = _defaultInspName ; }
			_curInspection . InspectionName = toolStripNameTextBox . Text ;

			// set the name in the saveFileDialog
			sf . FileName = _curInspection . InspectionName;

			if ( sf . ShowDialog ( ) == DialogResult . OK )
			{
				// Get the new projectname
				string projectName = sf . FileName ;

				// The directory is taken by removing the last backslash segment, so the trailing
				// separator stays. For example, C:\proj\a.ext has the 5-character last part a.ext,
				// giving _projectDir = C:\proj\, which saveOnPC then joins directly with the name.
				string[] pathParts = projectName . Split ( '\\' ) ;
				_projectDir = projectName . Remove ( projectName . Length - pathParts [ pathParts . Length - 1 ] . Length ) ;

				// FilterIndex is 1-based and picks both the extension and the target version:
				// 1→VSTR_5_0, 2→VSTR_4_0, 3→"3.0", 4→"2.1", 5→"1.2". Conversion happens only when
				// the current version differs. Any other index keeps the previous
				// _inspSavingExtension.
				switch ( sf . FilterIndex )
				{
					case 1 :
						_inspSavingExtension = _15Extension;
						// check + conversion
						if ( InspVersion . CompareVersions ( _curInspection . InspectionVersion . ToString ( ) , VersionStrings . VSTR_5_0 ) != 0 )
						{ ConvertInspectionAndRefreshView ( VersionStrings . VSTR_5_0 ) ; }
						break;
					case 2 :
						_inspSavingExtension = _13Extension;
						// check + conversion
						if ( InspVersion . CompareVersions ( _curInspection . InspectionVersion . ToString ( ) , VersionStrings . VSTR_4_0 ) != 0 )
						{ ConvertInspectionAndRefreshView ( VersionStrings . VSTR_4_0 ) ; }
						break;
					case 3 :
						_inspSavingExtension = _13Extension;
						// check + conversion
						if ( InspVersion . CompareVersions ( _curInspection . InspectionVersion . ToString ( ) , "3.0" ) != 0 )
						{ ConvertInspectionAndRefreshView ( "3.0" ) ; }
						break;
					case 4 :
						_inspSavingExtension = _12Extension;
						// check + conversion
						if ( InspVersion . CompareVersions ( _curInspection . InspectionVersion . ToString ( ) , "2.1" ) != 0 )
						{ ConvertInspectionAndRefreshView ( "2.1" ) ; }
						break;
					case 5 :
						_inspSavingExtension = _114Extension;
						// check + conversion
						if ( InspVersion . CompareVersions ( _curInspection . InspectionVersion . ToString ( ) , "1.2" ) != 0 )
						{ ConvertInspectionAndRefreshView ( "1.2" ) ; }
						break;
				}

				// prepare filename without extension
				projectName = pathParts [ pathParts . Length - 1 ];
				// The extension is stripped only when the last dot-separated part, lowercased,
				// equals _inspSavingExtension. For example, with extension ext, line.ext becomes
				// line, while line.txt stays unchanged.
				string[] spl = projectName . Split ( '.' ) ;
				if ( spl [ spl . Length - 1 ] . ToLower ( ) . Equals ( _inspSavingExtension ) )
					{ projectName = projectName . Remove ( projectName . Length - spl [ spl . Length - 1 ] . Length - 1)  ; }

				_curInspection . InspectionName = projectName ;
				toolStripNameTextBox . Text = _curInspection . InspectionName ;

				bool hasSpecialChar = false ;
				string tempName = _curInspection . InspectionName ;

				// Characters above 127 are removed one at a time at their first occurrence. For
				// example, Pézzo becomes Pzzo. The stripped name is applied only when the
				// inspection version is 1.2 or lower.
				foreach ( char c in _curInspection . InspectionName . ToCharArray ( ) )
				{
					if ( c > 127 )
					{
						hasSpecialChar = true;
						tempName = tempName . Remove ( tempName . IndexOf ( c ) , 1 ) ;
					}
				}

				if ( InspVersion . CompareVersions ( _curInspection . InspectionVersion . ToString ( ) , "1.2" ) <= 0 )
				{
					if ( hasSpecialChar )
					{
						toolStripNameTextBox . Text = tempName ;
						_curInspection . InspectionName = toolStripNameTextBox . Text ;
					}
				}

				// Start save on pc in a separated thread
				if ( IsClosing )
				{
					// While the form is closing, the save runs synchronously on this thread, and
					// _saveFilmStrip decides whether film-strip images are included. Otherwise the
					// name goes to saveOnPcWorker.
					if ( _saveFilmStrip )
					{
						saveOnPC ( projectName , true ) ;
					}
					else
					{
						saveOnPC ( projectName , false ) ;
					}
				}
				else
				{
					saveOnPcWorker . RunWorkerAsync ( projectName ) ;
				}
				success = true;
			}
			else
			{
				// Cancelling marks the save as aborted and gives the menus back.
				savingOnPCAborted = true;
				//Consentiti NUOVAMENTE gli accessi alla toolbar
				menuStrip1 . Enabled = true ;
				toolStrip1 . Enabled = true ;
				stepsPanel1 . SetStepEnabled ( CONFIGURE_STEP , true ) ;
				//cancel button
				success = false;
			}
			// The dialog is disposed on both the OK path and the cancel path.
			sf . Dispose ( ) ;

			return success;
		}

		private void saveOnPCToolStripMenuItem_Click ( object sender , System . EventArgs e )
		{
			// Both save menu items share this entry point; the returned flag is not used.
			PreSavingOnPC ( ) ;
		}

		private void saveOnPCToolStripMenuItem1_Click ( object sender , EventArgs e )
		{
			PreSavingOnPC ( ) ;
		}

		/// <summary>
		/// Return inspection xml document for saving purpose
		/// </summary>
		/// <returns>inspection as xml document</returns>
		private XmlDocument ManageSaveOnPC ( )
		{
			// When called from a worker thread, this runs itself on the form's thread through
			// Invoke. PreRunMode is switched to PRE_RUN only for the export and then restored, so
			// the saved XML carries PRE_RUN while the live inspection keeps its own mode. Results
			// are then refreshed, and ROIs are hidden in the configure step.
			XmlDocument xmlDocument = null ;

			if ( InvokeRequired )
			{
				xmlDocument = ( XmlDocument ) Invoke ( new ManageSaveOnPCCallBack ( ManageSaveOnPC ) ) ;
			}
			else
			{
				int savedPreRunMode = _curInspection . PreRunMode;
				_curInspection . PreRunMode = InspManagerDLL . DefaultSettings . PRE_RUN ;

				xmlDocument = _curInspection . GetSVSInspectionAsXmlDocument ( ) ;

				_curInspection . PreRunMode = savedPreRunMode ;
				UpdateInspectionResults ( ) ;
				if ( _step == CONFIGURE_STEP )
					SetROIVisible ( false ) ;
			}
			return xmlDocument;
		}

		/// <summary>
		/// The worker-thread save reports progress as 1, 3, then up to 80 across the film strip,
		/// then 90 and finally 100. There is no catch, so any exception leaves _savedOnPC unchanged
		/// and reaches the worker.
		/// </summary>
		private void saveOnPC ( string projectName , bool saveImages , BackgroundWorker bkw )
		{
			LogUtilities . PrintLogMessage ( "Save inspection on PC" ) ;

			bkw . ReportProgress ( 1 ) ;

			// The file path is _projectDir + projectName + "." + _inspSavingExtension.
			// FileMode.Create truncates any existing file.
			FileStream ProjectFile = File . Open ( _projectDir + projectName + "." + _inspSavingExtension , FileMode . Create , FileAccess . ReadWrite ) ;

			// The XML is exported before any zipping begins, capturing the inspection as it stands
			// at that moment.
			XmlDocument xDoc = ManageSaveOnPC ( ) ;

			ZipOutputStream ProjectFileStream = new ZipOutputStream ( ProjectFile ) ;

			bkw . ReportProgress ( 3 ) ;
			int zipProgress = 3;
			// Saving Filmstrip
			if ( saveImages )
			{
				// One temporary BMP file is reused for every film-strip image.
				string curFsImageFile = Path . Combine ( _initialDir , @"curFsImage.bmp" ) ;

				Image [ ] images = filmStripContainer1 . FilmStrip . ImageArray ;

				if ( images != null )
				{
					for ( int i = 0 ; i < images . Length ; i ++ )
					{
						// Spreads the images over 3..80 with integer division. For example, with
						// 10 images, i = 5 gives 3 + 385/10 = 41.
						zipProgress = 3 + ( i * 77 ) / images . Length ;
						
						bkw . ReportProgress ( zipProgress ) ;
						
						// The image at the reference index is skipped here; the reference goes in
						// separately as RefImage.bmp.
						if ( i != filmStripContainer1 . FilmStrip . ReferenceImageIndex )
						{
							// A null slot skips the write but still gets its own fsImage entry,
							// filled from the temp file's current contents.
							if ( images [ i ] != null )
							{
								using ( FileStream curImgfFs = File . Open ( curFsImageFile , FileMode . OpenOrCreate , FileAccess . Write , FileShare . ReadWrite ) )
								{
									try
									{
										images [ i ] . Save ( curImgfFs , System . Drawing . Imaging . ImageFormat . Bmp ) ;
									}
									catch
									{
										// If saving one image fails, the loop moves to the next
										// image. That image then gets no zip entry and is not
										// disposed.
										continue;
									}
								}
								
								// Each image is disposed as soon as it has been written to the
								// temp file.
								images [ i ] . Dispose ( ) ;
							}
							
							//Overwrite Inspection Image
							
							ZipEntry ImageStreamEntry = new ZipEntry ( "fsImage" + ( i ) + ".bmp" ) ;
							// Entries are named by array index, so the reference index leaves a
							// gap in the fsImage numbering.
							ProjectFileStream . PutNextEntry ( ImageStreamEntry ) ;

							FileStream FsImageFileStream = new FileStream ( curFsImageFile , FileMode . Open , FileAccess . Read , FileShare . Read ) ;
							BinaryReader FsImageBinZipReader = new BinaryReader ( FsImageFileStream ) ;
							BinaryWriter FsImageBinZipWriter = new BinaryWriter ( ProjectFileStream ) ;

							// Uses the same fixed-buffer copy as the reference image: the whole
							// 309248-byte buffer is written into the entry.
							byte [] FsImagebuf = new byte [ 309248 ] ;
							
							
							
							int FsImageLen = FsImagebuf . Length ;
							int FsImageR, FsImageOff = 0 ;

							FsImageR = FsImageBinZipReader . Read ( FsImagebuf , FsImageOff , FsImageLen ) ;

							while ( FsImageR != 0 )
							{
								FsImageLen -= FsImageR ;

								FsImageR = FsImageBinZipReader . Read ( FsImagebuf , FsImageOff , FsImageLen ) ;

							}

							FsImageBinZipWriter . Write ( FsImagebuf ) ;

							FsImageBinZipReader . Close ( ) ;

							FsImageFileStream . Close ( ) ;
						}
					}
				}
			}
			
			bkw . ReportProgress ( 80 ) ;

			//Overwrite Reference Image

			ZipEntry RefImage = new ZipEntry ( "RefImage.bmp" ) ;
			ProjectFileStream . PutNextEntry ( RefImage ) ;

			// The reference image is read from _curRefImageName, not from the film strip.
			FileStream RefImageFileStream = new FileStream ( _curRefImageName , FileMode . Open , FileAccess . Read , FileShare . Read ) ;
			BinaryReader RefImageBinZipReader = new BinaryReader ( RefImageFileStream ) ;
			BinaryWriter RefImageBinZipWriter = new BinaryWriter ( ProjectFileStream ) ;

			byte [] RefImagebuf = new byte [ 309248 ] ;
			int RefImageLen = RefImagebuf . Length ;
			int RefImageR , RefImageOff = 0 ;

			RefImageR = RefImageBinZipReader . Read ( RefImagebuf , RefImageOff , RefImageLen ) ;

			while ( RefImageR != 0 )
			{
				RefImageLen -= RefImageR ;

				RefImageR = RefImageBinZipReader . Read ( RefImagebuf , RefImageOff , RefImageLen ) ;

			}

			RefImageBinZipWriter . Write ( RefImagebuf ) ;
			
			bkw . ReportProgress ( 90);
			//Overwrite Inspection File

			XmlTextWriter xmlWriter = new XmlTextWriter ( ProjectFileStream , Encoding . UTF8 ) ;
			xmlWriter . Formatting = Formatting . Indented ;
			// The XML entry is named after the bare project name, without the directory or
			// extension.
			ZipEntry entry = new ZipEntry ( projectName + ".xml" ) ;
			
			ProjectFileStream . PutNextEntry ( entry ) ;

			xDoc . WriteContentTo ( xmlWriter ) ;

			xmlWriter . Close ( ) ;

			RefImageBinZipReader . Close ( ) ;

			RefImageFileStream . Close ( ) ;

			RefImageBinZipWriter . Close ( ) ;

			ProjectFileStream . Close ( ) ;

			ProjectFile . Close ( );
			
			bkw.ReportProgress(100);

			// Set only after every entry and stream has been written and closed.
			_savedOnPC = true;
		}

		/// <summary>
		/// The synchronous overload builds the same zip layout without progress reports. It does
		/// the XML export inline rather than through ManageSaveOnPC, which matches its caller,
		/// PreSavingOnPC, running on the form's thread.
		/// </summary>
		private void saveOnPC ( string projectName , bool saveImages )
		{
			LogUtilities . PrintLogMessage ( "Save inspection on PC" ) ;

			FileStream ProjectFile = File . Open ( _projectDir + projectName + "." + _inspSavingExtension , FileMode . Create , FileAccess . ReadWrite ) ;

			// PreRunMode is forced to PRE_RUN only for the export, exactly as in ManageSaveOnPC.
			int savedPreRunMode = _curInspection . PreRunMode;
			_curInspection . PreRunMode = InspManagerDLL . DefaultSettings . PRE_RUN ;

			XmlDocument xDoc = _curInspection . GetSVSInspectionAsXmlDocument ( ) ;

			_curInspection . PreRunMode = savedPreRunMode ;
			UpdateInspectionResults ( ) ;

			if ( _step == CONFIGURE_STEP )
				SetROIVisible ( false ) ;

			ZipOutputStream ProjectFileStream = new ZipOutputStream ( ProjectFile ) ;

			// Saving Filmstrip
			if ( saveImages )
			{
				string curFsImageFile = Path . Combine ( _initialDir , @"curFsImage.bmp" ) ;

				Image [ ] images = filmStripContainer1 . FilmStrip . ImageArray ;

				if ( images != null )
				{
					for ( int i = 0 ; i < images . Length ; i ++ )
					{
						// Skips the reference index, as the worker version does.
						if ( i != filmStripContainer1 . FilmStrip . ReferenceImageIndex )
						{
							if ( images [ i ] != null )
							{
								using ( FileStream curImgfFs = File . Open ( curFsImageFile , FileMode . OpenOrCreate , FileAccess . Write , FileShare . ReadWrite ) )
								{
									try
									{
										images [ i ] . Save ( curImgfFs , System . Drawing . Imaging . ImageFormat . Bmp ) ;
									}
									catch
									{
										continue;
									}
								}

								images [ i ] . Dispose ( ) ;
							}

							//Overwrite Inspection Image

							ZipEntry ImageStreamEntry = new ZipEntry ( "fsImage" + ( i ) + ".bmp" ) ;
							ProjectFileStream . PutNextEntry ( ImageStreamEntry ) ;

							FileStream FsImageFileStream = new FileStream ( curFsImageFile , FileMode . Open , FileAccess . Read , FileShare . Read ) ;
							BinaryReader FsImageBinZipReader = new BinaryReader ( FsImageFileStream ) ;
							BinaryWriter FsImageBinZipWriter = new BinaryWriter ( ProjectFileStream ) ;

							byte [] FsImagebuf = new byte [ 309248 ] ;
							int FsImageLen = FsImagebuf . Length ;
							int FsImageR , FsImageOff = 0 ;

							FsImageR = FsImageBinZipReader . Read ( FsImagebuf , FsImageOff , FsImageLen ) ;

							while ( FsImageR != 0 )
							{
								FsImageLen -= FsImageR ;

								FsImageR = FsImageBinZipReader . Read ( FsImagebuf , FsImageOff , FsImageLen ) ;

							}

							// Writes the full fixed buffer into each fsImage entry.
							FsImageBinZipWriter . Write ( FsImagebuf ) ;

							FsImageBinZipReader . Close ( ) ;

							FsImageFileStream . Close ( ) ;
						}
					}
				}
			}

			//Overwrite Reference Image

			ZipEntry RefImage = new ZipEntry ( "RefImage.bmp" ) ;
			ProjectFileStream . PutNextEntry ( RefImage ) ;

			FileStream RefImageFileStream = new FileStream ( _curRefImageName , FileMode . Open , FileAccess . Read , FileShare . Read ) ;
			BinaryReader RefImageBinZipReader = new BinaryReader ( RefImageFileStream ) ;
			BinaryWriter RefImageBinZipWriter = new BinaryWriter ( ProjectFileStream ) ;

			byte [] RefImagebuf = new byte [ 309248 ] ;
			int RefImageLen = RefImagebuf . Length ;
			int RefImageR , RefImageOff = 0 ;

			RefImageR = RefImageBinZipReader . Read ( RefImagebuf , RefImageOff , RefImageLen ) ;

			while ( RefImageR != 0 )
			{
				RefImageLen -= RefImageR ;

				RefImageR = RefImageBinZipReader . Read ( RefImagebuf , RefImageOff , RefImageLen ) ;

			}

			// Writes the full fixed buffer into RefImage.bmp.
			RefImageBinZipWriter . Write ( RefImagebuf ) ;

			//Overwrite Inspection File

			XmlTextWriter xmlWriter = new XmlTextWriter ( ProjectFileStream , Encoding . UTF8 ) ;
			xmlWriter . Formatting = Formatting . Indented ;
			ZipEntry entry = new ZipEntry ( projectName + ".xml" ) ;

			ProjectFileStream . PutNextEntry ( entry ) ;

			xDoc . WriteContentTo ( xmlWriter ) ;

			xmlWriter . Close ( ) ;

			RefImageBinZipReader . Close ( ) ;

			RefImageFileStream . Close ( ) ;

			RefImageBinZipWriter . Close ( ) ;

			ProjectFileStream . Close ( ) ;

			ProjectFile . Close ( );

			// As in the worker version, this is reached only when no exception was thrown.
			_savedOnPC = true;
		}
		/// <summary>
		/// Forwards the worker's reported percentage to workerWindow. BackgroundWorker raises
		/// ProgressChanged on the thread that started it.
		/// </summary>
		private void saveOnPcWorker_ProgressChanged ( object sender , ProgressChangedEventArgs e )
		{
			workerWindow.ProgressValue = e.ProgressPercentage;
		}
		#endregion // Saving Files
	}
}
