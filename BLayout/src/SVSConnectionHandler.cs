/*
 * Drives one networked vision sensor through a text command protocol over a single TCP socket.
 * ConnectToSVS opens the socket on a helper thread and then starts a keep-alive thread, which
 * configures the shared watchDog timer and sends RUALIVE every 8 seconds. Each public command
 * takes socketMonitor, starts watchDog, writes its command with a trailing NUL, blocks on the
 * reply, stops watchDog and splits the reply on '&'. Frames, result blocks, inspections and
 * firmware travel as raw bytes on the NetworkStream next to that text. Any exception, and any
 * reply wait longer than the timer interval, ends in ForceDisconnection, which tears the link down
 * and raises GRABBING_ERROR through SVSEvent. SetFrame has to size the frame buffer before live or
 * image reads, and commands work only after ConnectToSVS has created watchDog.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;

using ICSharpCode.SharpZipLib.Zip; 

using VisionToolLibrary5;
using VisionToolLibrary5.Utils;

using InspManagerDLL;
using PelraLor;


namespace BLayout
{
    /// <summary>
    /// Client for the sensor's text command protocol over one TCP connection. Each command is ASCII
    /// text ended by a NUL byte, and each reply is normally text ended by a NUL, with fields split
    /// on '&amp;' (for example "OK&amp;value"). Every exchange holds socketMonitor so that the
    /// keep-alive thread, the live thread and caller threads never interleave bytes on the shared
    /// stream. Any exception during an exchange calls ForceDisconnection.
    /// </summary>
    public class SVSConnectionHandler
    {
        #region Constructor

        /// <summary>
        /// Creates an idle handler. Every stream field is null and _connectedToSVS is false, so
        /// each command returns its failure value without sending anything until ConnectToSVS
        /// succeeds. The frame buffer stays unsized until SetFrame is called.
        /// </summary>
        public SVSConnectionHandler()
        {

        }

        #endregion

        #region Thread di gestione interna
        /// <summary>
        /// Thread running aliveThreadStartMethod. ConnectToSVS replaces it on each successful
        /// connect, aborting a previous one that is still alive. KillAllThread and the worker
        /// overload of DisconnectFromSVS also abort it.
        /// </summary>
        private Thread _aliveThread;
        /// <summary>
        /// Loop condition of the keep-alive thread. The stop paths clear it before they abort the
        /// thread, so the thread's catch block skips its extra 'ALIVETHREAD Exception' log line for
        /// a stop that was asked for.
        /// </summary>
        private bool _aliveThreadEnabled;

        /// <summary>
        /// Holds whichever live loop was started last: LiveThreadStartMethod2 when StartLive
        /// created it, or LiveThreadStartMethod when StartOldLive did. Only StartOldLive looks at
        /// it before creating a new thread.
        /// </summary>
        private Thread _liveThread;
        /// <summary>
        /// Loop condition for both live loops and the value behind IsLiveEnabled. StopLive only
        /// clears it. The loops clear it themselves after an exception, and LiveThreadStartMethod2
        /// also clears it after a SNAP reply it does not know.
        /// </summary>
        private bool _liveThreadEnabled;

        /// <summary>
        /// Runs ConnectionThreadMethod for one connect attempt. ConnectToSVS joins it straight
        /// away, so it lives only while TcpClient.Connect is in progress.
        /// </summary>
        private Thread _connectionThread;
        #endregion

        #region Handler per la comunicazione con la socket
        /// <summary>
        /// Sensor address parsed from the text passed to ConnectToSVS. SetIPAddress overwrites it
        /// once the sensor has accepted both a new address and a new netmask.
        /// </summary>
        private IPAddress _svsIP;
        /// <summary>
        /// Port of the current or last connect attempt. It is stored even when that attempt fails.
        /// </summary>
        private int _svsPort;
        /// <summary>
        /// Null until the first connect attempt. Its Connected property, not _connectedToSVS,
        /// decides whether ConnectToSVS opens a new socket and whether the disconnect paths send
        /// DISCONNECT.
        /// </summary>
        private TcpClient _socketClient;        
        /// <summary>
        /// Raw stream over the socket. Every reply is read from it directly, byte by byte or in
        /// blocks, and binary payloads are written to it only after the text command has been
        /// flushed through _streamWriter.
        /// </summary>
        private NetworkStream _socketStream;
        /// <summary>
        /// Text side of the same stream. StreamWriter encodes as UTF-8 by default, so ASCII command
        /// text goes out byte for byte while a non-ASCII character in a parameter becomes several
        /// bytes. Text is buffered here until Flush, so every command is followed by an explicit
        /// Flush.
        /// </summary>
        private StreamWriter _streamWriter;
        private StreamReader _streamReader;
        /// <summary>
        /// Lock that pairs each command with its own reply. Commands, both live loops and the
        /// keep-alive loop hold it from the write of a command to the last byte of the reply, so
        /// the bytes of two exchanges never mix on the stream.
        /// </summary>
        private object socketMonitor = new object();
        #endregion		
		
		#region Variabili d'istanza
        /// <summary>
        /// Set by ConnectionThreadMethod only after the streams exist, and cleared by every
        /// disconnect path. Each command tests it first. When it is false, the command sends
        /// nothing, leaves watchDog alone and returns its failure value.
        /// </summary>
        private bool _connectedToSVS;
        /// <summary>
        /// Size of the ring of live image files. It is static, so every instance shares it. The
        /// live loops compare _imageCounter with _bufferDim - 1 to decide when to wrap back to 0.
        /// </summary>
        private static int _bufferDim = 19;
        /// <summary>
        /// Index of the next live image file. The live loops keep it between 0 and Buffer - 1 and
        /// step it back when a frame raises no event. The ImageCounter property can set it
        /// directly.
        /// </summary>
        private int _imageCounter;
        /// <summary>
        /// Frames received since the last StartLive or StartOldLive. Both reset it to 0, and each
        /// live loop adds one for every complete frame.
        /// </summary>
        private int _liveImageCounter;        
        /// <summary>
        /// Path.GetFullPath resolves against the current directory once, when the instance is
        /// created, so later changes of the working directory do not move the image folder. The
        /// trailing '/' lets the live loops append file names directly.
        /// </summary>
        private string _imageDir = Path.GetFullPath("Images/");
        /// <summary>
        /// Frame shared by both live loops. SetFrame fixes its size and allocates FramePixel. Every
        /// SNAP overwrites FramePixel in place before the bitmap is written.
        /// </summary>
        private BitmapUtilities.SVSFrame _frame;
        /// <summary>
        /// One-shot timer that bounds every reply wait. ConnectToSVS creates it,
        /// aliveThreadStartMethod sets its interval and Elapsed handler, each exchange starts and
        /// stops it, and the disconnect paths dispose it.
        /// </summary>
        private System.Timers.Timer watchDog;
        /// <summary>
        /// Running count of stray bytes drained after result replies. GetFastDiagnosticResult
        /// resets it before draining, while GetGraphicResult only adds to it.
        /// </summary>
        private int skipCounter = 0;
        private int _defaultExpTime = 5000;
        private int _defaultGain = 16;
        /// <summary>
        /// Starts as "OFF". SetIntIll replaces it with the status string once the sensor answers
        /// OK, and DefaultIntIllStatus can overwrite it without sending any command.
        /// </summary>
        private string _defaultIntIllStatus = "OFF";
        /// <summary>
        /// Starts as "OFF". SetExtIll replaces it after the sensor accepts a new status.
        /// </summary>
        private string _defaultExtIllStatus = "OFF";
        /// <summary>
        /// Starts as "OFF". SetPointer replaces it after an OK reply, and DefaultPointerStatus
        /// reads or overwrites it without contacting the sensor.
        /// </summary>
        private string _defaultPointerStatus = "OFF";
        #endregion
		
        #region Variabili Pubbliche
        /// <summary>
        /// Raised by GetFastDiagnosticResult when the first length byte meets end of stream. No
        /// method of this class resets it, so a caller that polls it has to clear it itself.
        /// </summary>
        public bool AsyncOperationInterrupted;
        #endregion
		
        #region Methods

        /// <summary>
        /// Proprietà per impostare il numero di buffers.
        /// </summary>
        public static int Buffer
        {
            get
            {
                // Reads the static size, so every instance sees the same value.
                return SVSConnectionHandler._bufferDim;
            }
            set
            {
                // A new size takes effect at the next wrap test of a live loop. If the counter
                // already lies beyond the new size, that file name is still used once and the
                // counter then returns to 0. For example, counter 20 with a new size of 10 writes
                // image20 and then image0.
                SVSConnectionHandler._bufferDim = value;
            }
        }
        public string DefaultPointerStatus
        {
            get
            {
                return this._defaultPointerStatus;
            }
            set
            {
                // Stores the text only. No TURNPOINTER command is sent, unlike SetPointer.
                this._defaultPointerStatus = value;
            }
        }

        public string DefaultIntIllStatus
        {
            get
            {
                return this._defaultIntIllStatus;
            }
            set
            {
                // Stores the text only. SetIntIll is the call that sends TURNINTILL to the sensor.
                this._defaultIntIllStatus = value;
            }
        }

        public string ImagesDir
        {
            get
            {
                return this._imageDir;
            }
            set
            {
                // The '/' is appended without normalizing or resolving: "C:/img" gives "C:/img/"
                // and "C:/img/" gives "C:/img//". A relative value stays relative, unlike the
                // default, which is made absolute.
                this._imageDir = value + "/";
            }
        }

        /// <summary>
        /// Proprietà che stabilisce se la connessione con il sensore è stata effetuata con successo o meno.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                // Reports the flag only and does not probe the socket. A sensor that has gone away
                // is noticed only when a read fails or the watchdog fires.
                return this._connectedToSVS;
            }
        }

        /// <summary>
        /// Proprietà per impostare o modificare il contatore delle immagini. Il valore si compreso tra fra 0 e SVSConnectionHandler.Buffer.
        /// </summary>
        public int ImageCounter
        {
            get { return this._imageCounter; }
            // No range check. A value past Buffer - 1 yields one file name outside the ring before
            // the live loop wraps back to 0.
            set { this._imageCounter = value; }
        }

        public int DefaultGain
        {
            get { return this._defaultGain; }
            // Stores the value only. SetGain is what sends a gain, and SetGain does not update
            // this property.
            set { this._defaultGain = value; }
        }

        public int DefaultExpTime
        {
            get { return this._defaultExpTime; }
            // Stores the value only. SetExposureTime sends an exposure without changing it.
            set { this._defaultExpTime = value; }
        }

        public bool IsLiveEnabled
        {
            // Reflects the flag, not the thread. Right after StopLive it reads false while the
            // live thread may still be finishing its current frame.
            get { return this._liveThreadEnabled; }
        }

        /// <summary>
        /// Reads one NUL-terminated reply one byte at a time. Each byte becomes one char, so only
        /// single-byte text comes through unchanged. A reply made of a bare NUL leaves the answer
        /// empty, and the outer loop then reads the next reply.
        /// </summary>
        private string ReadServerAnswer()
        {
            // Stays empty until at least one non-NUL byte arrives, which is exactly what the outer
            // loop tests.
            string answer = "";
            int check = 0;
            try
            {
                while (answer.Equals(""))
                {
                    if (this._connectedToSVS)
                    {
                        check = 0;
                        // Each ReadByte blocks until a byte arrives. The only bound on the wait is
                        // the watchdog that callers start before writing their command. When it
                        // fires, ForceDisconnection closes the stream and the blocked read fails
                        // into the catch below.
                        check = this._socketStream.ReadByte();
                        // ReadByte returns 0 for the terminator and -1 at end of stream. Only -1
                        // leaves the loop with a negative value.
                        while (check > 0)
                        {
                            // Convert.ToChar maps each byte value to the char with the same code,
                            // so "OK&12" arrives byte for byte as those five characters.
                            answer += Convert.ToChar(check);
                            check = this._socketStream.ReadByte();
                        }
                        if (check < 0)
                        {
                            // The connection closed mid-reply. The catch below logs it and returns
                            // whatever text had been gathered so far.
                            throw new EndOfStreamException();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, and the caller receives whatever text was
                // gathered, usually none. With an empty reply cut[0] is empty, so most callers
                // return their failure value. Callers that index cut[1] throw and force a
                // disconnect.
                LogUtilities.PrintLogMessage(e);
                LogUtilities.PrintLogMessage("ReadServerAnswer - Last byte read: " + check);
            }
            return answer;
        }

        /// <summary>
        /// Takes a whole UTF-8 reply from a single Read of up to 16320 bytes, so the reply must
        /// arrive in one segment and fit that size. The last byte received, the NUL terminator, is
        /// left out of the decoded string.
        /// </summary>
        private string ReadUTFServerAnswer()
        {
            string answer = "";
            int check = 0;
            try
            {
                while (answer.Equals(""))
                {
                    if (this._connectedToSVS)
                    {
                        byte[] byteReadBuffer = new byte[16320];
                        // n counts the bytes that arrived in this Read, not the length of the
                        // reply. A one-byte reply holding only the NUL gives n - 1 = 0, an empty
                        // answer, and another pass of the loop.
                        int n = this._socketStream.Read(byteReadBuffer, 0, 16320);
                        // With n = 0 (stream closed) the count becomes -1 and GetString throws,
                        // which ends up in the catch.
                        answer = new System.Text.UTF8Encoding().GetString(byteReadBuffer, 0, n - 1);
                    }
                }
            }
            catch (Exception e)
            {
                // Logged and swallowed like ReadServerAnswer. After a failure the empty string
                // goes back to the caller, so SendMessage returns "" rather than null, and
                // GetInspName reports "ERROR".
                LogUtilities.PrintLogMessage(e);
                LogUtilities.PrintLogMessage("ReadUTFServerAnswer - Last byte read: " + check);
            }
            return answer;
        }

        /// <summary>
        /// Returns a buffer of exactly length bytes whose first bytes are the header already read.
        /// For example, a 4-byte header and length 100 read 96 more bytes from the socket and give
        /// back 100 bytes.
        /// </summary>
        private byte[] ReadPayload(byte[] header, int length)
        {
            // A length shorter than the header can only come from a corrupt length field, so the
            // call stops here before any further read.
            if (length < header.Length)
            {
                // Thrown before anything more is read, so the stream is left just after the length
                // field. The caller's catch then forces a disconnect.
                throw new InvalidDataException("Invalid payload length: " + length);
            }
            // The MemoryStream grows as chunks arrive. ToArray copies the bytes out before the
            // using block disposes the stream.
            using (MemoryStream payload = new MemoryStream())
            {
                // The header goes in first, so callers get the length bytes back at the start of
                // the block.
                payload.Write(header, 0, header.Length);
                // Each Read asks for at most 8192 bytes. With 20000 bytes remaining, the requests
                // are 8192, 8192 and 3616, provided every Read fills its request.
                byte[] chunk = new byte[8192];
                int remaining = length - header.Length;
                while (remaining > 0)
                {
                    // Read may return fewer bytes than asked for, so the loop keeps reading until
                    // the declared length has been consumed.
                    int read = this._socketStream.Read(chunk, 0, Math.Min(chunk.Length, remaining));
                    if (read <= 0)
                    {
                        // A zero-byte Read means the peer closed the connection. The exception
                        // reaches the caller, which forces a disconnect.
                        throw new EndOfStreamException();
                    }
                    payload.Write(chunk, 0, read);
                    remaining -= read;
                }
                return payload.ToArray();
            }
        }

        #region Connect/Disconnect

        /// <summary>
        /// Thread di connessione vero e proprio
        /// </summary>
        /// <param name="obj"></param>
        private void ConnectionThreadMethod(Object obj)
        {
            // parms is shared with ConnectToSVS. Slot 3 carries the result back, because a thread
            // start method cannot return a value.
            object[] parms = (object[])obj;
            // The slots follow the array built in ConnectToSVS: address text, port, worker, then
            // the result slot.
            string address = (string)parms[0];
            int port = (int)parms[1];
            BackgroundWorker bw = (BackgroundWorker)parms[2];

            // Stored before the try, so the field keeps this port even when the connect fails.
            this._svsPort = port;
            try
            {
                LogUtilities.PrintLogMessage("SVSCONNECTIONHANDLER-connect: Tentativo di connessione a sensore...");

                // These reports, 10 to 70, and the 80 to 100 in ConnectToSVS make up one progress
                // bar. BackgroundWorker.ReportProgress throws when WorkerReportsProgress is false,
                // and the catch then treats that as a failed connect.
                bw.ReportProgress(10);
                // IPAddress.Parse accepts address text only, not host names. Other text throws
                // FormatException and the attempt ends as a failure.
                this._svsIP = IPAddress.Parse(address);
                this._socketClient = new TcpClient();
                // Disabilito Nagle algorithm
                this._socketClient.NoDelay = true;                
                // Blocks until the TCP handshake succeeds or fails. Because ConnectToSVS joins
                // this thread, the caller waits the same time.
                this._socketClient.Connect(this._svsIP, this._svsPort);

                // Logged before the flag is set below, so this line shows the state from before
                // the connect.
                LogUtilities.PrintLogMessage("SVSCONNECTIONHANDLER-connect: _connectedToSVS: " + this._connectedToSVS);
                bw.ReportProgress(30);
                // Reader and writer both wrap this one NetworkStream. When a disconnect path
                // closes the writer, the network stream closes with it.
                this._socketStream = _socketClient.GetStream();
                this._streamReader = new StreamReader(this._socketStream);
                this._streamWriter = new StreamWriter(this._socketStream);                
                bw.ReportProgress(40);
                Console.WriteLine("SVSCONNECTIONHANDLER-connect: Stream creati");

                // Set only after the streams exist, because every command method checks this flag
                // before it touches _streamWriter.
                this._connectedToSVS = true;
                bw.ReportProgress(60);
                bw.ReportProgress(70);
            }
            catch (Exception e)
            {
                LogUtilities.PrintLogMessage(e);
                Console.WriteLine("SVSCONNECTIONHANDLER-connect: eccezione connect, _connectedToSVS: " + this._connectedToSVS);
                // Marks the worker as cancelled so the caller can tell the connect failed.
                bw.CancelAsync();
                // ConnectToSVS reads this false from slot 3 after Join.
                parms[3] = false;
                return;
            }
            parms[3] = true;
        }

        /// <summary>
        /// Metodo per poter aprire una socket con il sensore. In questo modo è possibile effettuare eventuali comandi.
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="ipPort"></param>
        /// <returns></returns>
        public bool ConnectToSVS(string ipAddress, int ipPort, BackgroundWorker bw)
        {
            bool connectionOK = false;

            // A socket that is still connected is reused. The address and port are then ignored,
            // and only the keep-alive part below runs again with a fresh timer.
            if (_socketClient == null || !_socketClient.Connected)
            {
                try
                {
                    // A connect thread left over from an earlier call is aborted before a new one
                    // starts, so two threads never assign _socketClient at the same time.
                    if (_connectionThread != null && _connectionThread.IsAlive)
                    {
                        _connectionThread.Abort();
                        // The pause gives the aborted thread time to unwind before a new connect
                        // thread is created.
                        Thread.Sleep(100);
                    }
                }
                catch
                {
                }
                // Slot 3 starts as false, so the cast after Join yields false unless the thread
                // reached its success line.
                object[] parms = new object[4] { ipAddress, ipPort, bw, connectionOK};
                _connectionThread = new Thread(new ParameterizedThreadStart(this.ConnectionThreadMethod));

                //Start another worker thread
                _connectionThread.Start(parms);
                // Join makes the connect synchronous. The calling thread blocks until
                // ConnectionThreadMethod returns, so progress reports and the result arrive in
                // order.
                _connectionThread.Join();

                // Reads back the result written into slot 3 by ConnectionThreadMethod.
                connectionOK = (bool)parms[3];

            }
            else
            {
                connectionOK = true;
            }
            if (connectionOK)
            {
                // The connect thread stopped at 70. These reports carry the bar on to 100 only on
                // success, so a failed connect leaves the bar at the last value reported.
                bw.ReportProgress(80);
                Thread.Sleep(90);
                bw.ReportProgress(90);
                    // Set before the thread is created, so its loop condition is already true when
                    // it starts. Every stop path clears the same flag.
                    this._aliveThreadEnabled = true;
                    // A keep-alive thread from an earlier connection is aborted and its timer
                    // disposed. The new thread below then wires its Elapsed handler to a fresh
                    // timer.
                    if (this._aliveThread != null && this._aliveThread.IsAlive)
                    {
                        this._aliveThread.Abort();
                        Thread.Sleep(100);
                        if (this.watchDog != null)
                        {
                            watchDog.Dispose();
                        }
                    }
                    // Interval, AutoReset and the Elapsed handler are set later, inside
                    // aliveThreadStartMethod.
                    watchDog = new System.Timers.Timer();
                    this._aliveThread = new Thread(new ThreadStart(this.aliveThreadStartMethod));
                    // Start returns at once. ConnectToSVS reports 100 without waiting for the
                    // first RUALIVE reply.
                    this._aliveThread.Start();
                
                LogUtilities.PrintLogMessage("SVSCONNECTIONHANDLER-connect: Fine connessione");
                bw.ReportProgress(100);
            }            
            // true means a socket was open when the method finished, either newly connected or
            // reused.
            return connectionOK;
        }

        /// <summary>
        /// Sizes the frame buffer used by live and image reads at one byte per pixel. For example,
        /// 0 gives 640 x 480 = 307200 bytes, 1 gives 76800 and 2 gives 19200. Any other value falls
        /// back to 640 x 480. Reads take exactly SizeImg bytes, so this must match the resolution
        /// the sensor is sending.
        /// </summary>
        public void SetFrame(int Resolution)
        {
            switch (Resolution)
            {
                case (int)SVSTypes.SVSCAM_640x480:
                    this._frame.FrameWidth = 640;
                    this._frame.FrameHeight = 480;

                    break;
                case (int)SVSTypes.SVSCAM_320x240:
                    this._frame.FrameWidth = 320;
                    this._frame.FrameHeight = 240;
                    break;
                case (int)SVSTypes.SVSCAM_160x120:
                    this._frame.FrameWidth = 160;
                    this._frame.FrameHeight = 120;
                    break;
                default:
                    this._frame.FrameWidth = 640;
                    this._frame.FrameHeight = 480;
                    break;
            }
            // SizeImg below is width times height and ignores FrameBPP, so it is right only for
            // this one byte per pixel.
            this._frame.FrameBPP = 1;
            this._frame.SizeImg = this._frame.FrameWidth * this._frame.FrameHeight;
            // Allocated fresh on every call, so earlier frame contents are dropped. For 320 x 240
            // the array holds 76800 bytes.
            this._frame.FramePixel = new byte[this._frame.SizeImg];
        }

        /// <summary>
        /// Metodo per disconnettere la socket con il sensore. Viene inviato il comando DISCONNECT e, se il comando ha successo, viene chiusa la socket.
        /// In caso di fallimento non viene chiusa la socket.
        /// </summary>
        /// <returns>Ritorna vero se la disconnessione è andata a buon fine.
        /// Ritorna falso, se è stata rilevata un'eccezione che ha provocato il fallimento della richiesta di disconnessione.</returns>
        public bool DisconnectFromSVS()
        {
            Thread.Sleep(5);
            bool disconnectionOK = false;

            // Threads and watchdog are stopped before anything is sent. Neither the keep-alive
            // loop nor a live loop then writes on the stream during the goodbye, and no timeout
            // fires during teardown.
            this.KillAllThread();

            // A handler that never connected skips straight to clearing the flag and disposing the
            // timer.
            if (this._socketClient != null)
            {
                LogUtilities.PrintLogMessage("SVSCONNECTIONHANDLER-disconnect: _socketClient.Connected = " + this._socketClient.Connected);
                LogUtilities.PrintLogMessage("SVSCONNECTIONHANDLER-disconnect: _connectedToSVS = " + this._connectedToSVS);
                if (this._socketClient.Connected)
                {
                    try
                    {
                        if (this._liveThreadEnabled)
                        {
                            this.StopLive();
                        }                        

                        LogUtilities.PrintLogMessage("Invio comando: DISCONNECT" + "\0");
                        // Sent without socketMonitor and without reading a reply. The only wait
                        // for the sensor is the pause below.
                        this._streamWriter.Write("DISCONNECT" + "\0");
                        this._streamWriter.Flush();
                        // Gives the sensor time to read DISCONNECT before the streams are closed.
                        Thread.Sleep(100);
                        // Closing the writer also closes the NetworkStream it wraps. The reader
                        // and stream Close calls then find the stream already closed, and closing
                        // a stream twice is allowed.
                        this._streamWriter.Close();
                        this._streamReader.Close();
                        this._socketStream.Close();

                        this._connectedToSVS = false;                        

                        LogUtilities.PrintLogMessage("SVSCONNECTIONHANDLER-disconnect: _connectedToSVS: " + this._connectedToSVS);
                        LogUtilities.PrintLogMessage("SVSCONNECTIONHANDLER-disconnect: socket chiusa");
                    }
                    catch (Exception e)
                    {
                        // The exception may come from the write or from closing. Either way the
                        // flag is cleared and teardown continues below.
                        LogUtilities.PrintLogMessage(e);
                        this._connectedToSVS = false;
                        LogUtilities.PrintLogMessage("SVSCONNECTIONHANDLER-disconnect:Eccezione disconnect, _connectedToSVS: " + this._connectedToSVS);
                        LogUtilities.PrintLogMessage("Problemi in disconnessione: " + e.Message);
                        disconnectionOK = false;
                    }
                }
            }
            // Cleared on every path, including when there never was a socket.
            this._connectedToSVS = false;
            if (watchDog != null)
            {
                // After disposal every command would fail at watchDog.Enabled until ConnectToSVS
                // creates a new timer. The flag cleared above keeps commands from getting that
                // far.
                watchDog.Dispose();
            }
            // Every path reaches this line, so this overload returns true whatever happened above.
            disconnectionOK = true;
            return disconnectionOK;
        }

        /// <summary>
        /// Variant that reports progress. Unlike the overload without a worker, it aborts only the
        /// keep-alive thread and returns false when the DISCONNECT exchange throws.
        /// </summary>
        public bool DisconnectFromSVS(BackgroundWorker bw)
        {
            // bw is used on every path, including the one without a socket, so it must not be
            // null.
            if (this._socketClient != null)
            {
                bw.ReportProgress(10);
                if (this._socketClient.Connected)
                {
                    bw.ReportProgress(20);
                    try
                    {
                        // Only the keep-alive flag is cleared here before its thread is aborted.
                        // The watchdog is left in whatever state it is in.
                        this._aliveThreadEnabled = false;
                        if (this._aliveThread != null)
                        {
                            try
                            {
                                this._aliveThread.Abort();
                            }
                            catch
                            {
                            }
                        }
                        if (this._liveThreadEnabled)
                        {
                            // StopLive only clears the live flag. The live thread ends after the
                            // frame it is processing.
                            this.StopLive();
                        }
                        bw.ReportProgress(60);

                        LogUtilities.PrintLogMessage("Invio comando: DISCONNECT" + "\0");
                        // Same DISCONNECT write as in the other overload, also without
                        // socketMonitor and without reading a reply.
                        this._streamWriter.Write("DISCONNECT" + "\0");
                        this._streamWriter.Flush();
                        bw.ReportProgress(80);
                        Thread.Sleep(100);
                        this._streamWriter.Close();
                        this._streamReader.Close();
                        this._socketStream.Close();
                        bw.ReportProgress(100);
                        this._connectedToSVS = false;                        
                    }
                    catch (Exception e)
                    {
                        LogUtilities.PrintLogMessage(e);
                        this._connectedToSVS = false;
                        // Returns before the common tail, so on this path the timer is not
                        // disposed and the progress bar stops where it was.
                        return false;
                    }
                }
            }
            bw.ReportProgress(100);
            // Reached when there was no socket, when it was already disconnected, or after a clean
            // DISCONNECT. All three return true.
            this._connectedToSVS = false;
            if (watchDog != null)
            {
                watchDog.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Called from every command's catch block and from the watchdog timer. It tears down the
        /// connection and always raises GRABBING_ERROR, so listeners learn that the link is gone.
        /// </summary>
        private bool ForceDisconnection()
        {
            LogUtilities.PrintLogMessage("FORCE disconnection");
            bool disconnectionOK = false;

            // Stops the keep-alive and live threads and the watchdog first. When this runs from
            // the watchdog's own Elapsed handler, the one-shot timer has already expired, so Stop
            // changes nothing.
            this.KillAllThread();

            // Tests the socket's Connected property rather than the flag, so DISCONNECT is still
            // sent when the flag was already cleared but the socket is open.
            if (this._socketClient != null && this._socketClient.Connected == true)
            {
                try
                {
                    if (this._liveThreadEnabled)
                    {
                        this.StopLive();
                    }                    

                    LogUtilities.PrintLogMessage("Invio comando: DISCONNECT" + "\0");
                    // Written without socketMonitor. When the watchdog fired, the command thread
                    // still holds that lock inside its blocked read. Closing the stream below
                    // makes that read fail, and the waiting command can return.
                    this._streamWriter.Write("DISCONNECT" + "\0");
                    this._streamWriter.Flush();
                    Thread.Sleep(100);
                    this._streamWriter.Close();
                    this._streamReader.Close();
                    this._socketStream.Close();

                    this._connectedToSVS = false;
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this._connectedToSVS = false;
                    disconnectionOK = false;
                }
            }
            this._connectedToSVS = false;
            if (watchDog != null)
            {
                watchDog.Dispose();
            }
            disconnectionOK = true;
            // The event runs on the thread that called ForceDisconnection, which may be the timer
            // thread or the live thread rather than the UI thread.
            this.ActivateSVSEvent(new SVSEventArgs(SVSEventArgs.STATUS.GRABBING_ERROR, null));
            // Every caller in this class discards this value, and every path returns true.
            return disconnectionOK;
        }

        #endregion

        #region MESSAGES

        /// <summary>
        /// The command pattern shared by the methods below is: start the watchdog, write the
        /// command and NUL, block for the reply, then stop the watchdog. A reply that takes longer
        /// than the watchdog interval makes the timer call ForceDisconnection.
        /// </summary>
        public bool GetimagesNum(out int result)
        {
            bool outcome = false;
            // result is 0 whenever the method returns false, including when not connected.
            result = 0;
            string answer = "";
            // When not connected, nothing is sent and watchDog is not touched. This check is what
            // keeps a command from using a timer that ConnectToSVS has not created yet.
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor) {
                        LogUtilities.PrintLogMessage("Invio comando: GETIMAGESNUM" + "\0");
                        // Enabled is false only while no exchange is waiting. Starting the timer
                        // here bounds how long ReadServerAnswer may block.
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        // Command text and its NUL terminator go out in one Write. Flush pushes
                        // them to the socket before the blocking read starts.
                        this._streamWriter.Write("GETIMAGESNUM" + "\0");
                        this._streamWriter.Flush();
                        // Blocks until a non-empty NUL-terminated reply arrives, the stream fails,
                        // or the watchdog forces a disconnect.
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETIMAGESNUM answer: " + answer);
                        if (watchDog != null)
                        {
                            // Stopped inside the lock, so the next exchange, on whatever thread,
                            // starts with a fresh interval.
                            this.watchDog.Stop();
                        }
                    }
                    // '\n' is a separator too, so a reply with a trailing newline still yields a
                    // clean cut[0].
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    // The status test is case-sensitive, so "ok" counts as a refusal here.
                    if (cut[0].Equals("OK"))
                    {
                        // A reply of "OK" with no value makes cut[1] throw IndexOutOfRange, which
                        // leads to ForceDisconnection.
                        result = Int32.Parse(cut[1]);
                        outcome = true;
                    }
                    else
                    {
                        result = 0;
                        // A refusal keeps the connection. Only exceptions lead to
                        // ForceDisconnection.
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    result = 0;
                    // Any failure, a malformed number included, drops the whole connection and
                    // raises GRABBING_ERROR.
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        #region STATIC INFORMATIONS

        /// <summary>
        /// Asks GETSVSNAME and returns the second reply field, so "OK&amp;Line1" gives "Line1". A
        /// refused reply sets "ERROR" and returns false. An exception leaves result empty and
        /// disconnects.
        /// </summary>
        public bool GetSensorName(out string result)
        {
            bool outcome = false;
            result = "";
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("Invio comando: GETSVSNAME" + "\0");
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        this._streamWriter.Write("GETSVSNAME" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETSVSNAME answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    // The name ends at its first '&' or newline, because only cut[1] is used.
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        // A bare "OK" has no cut[1]. The index throws and the connection is
                        // dropped.
                        result = cut[1];
                        outcome = true;
                    }
                    else
                    {
                        result = "ERROR";
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        #region IP Address NetMask DHCP

        /// <summary>
        /// Same exchange shape as GetSensorName, using GETVSMNAME: "OK&amp;x" gives "x", a refused
        /// reply gives "ERROR", and an exception leaves result empty.
        /// </summary>
        public bool GetVSMName(out string result)
        {
            bool outcome = false;
            result = "";
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("Invio comando: GETVSMNAME" + "\0");
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        this._streamWriter.Write("GETVSMNAME" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETVSMNAME answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        result = cut[1];
                        outcome = true;
                    }
                    else
                    {
                        result = "ERROR";
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Sends SETVSMNAME with the name after '&amp;' and returns true only for an OK reply. A
        /// refused reply keeps the connection, while an exception drops it.
        /// </summary>
        public bool SetVSMName(string vsmName)
        {
            bool outcome = false;
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETVSMNAME&" + vsmName + "\0");
                        // vsmName goes out unchanged. Text containing '&' adds fields to the
                        // command, and a NUL inside it ends the command early on the wire.
                        this._streamWriter.Write("SETVSMNAME&" + vsmName + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETVSMNAME answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    LogUtilities.PrintLogMessage("SETVSMNAME Answer: " + answer);
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Returns the sensor's address text from the reply's second field without parsing it. A
        /// refused reply gives "ERROR", and an exception leaves the string empty.
        /// </summary>
        public bool GetVSMIP(out string result)
        {
            bool outcome = false;
            result = "";
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("Invio comando: GETVSMIP" + "\0");
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        // The command sent is GETIPADDR, although the log line names GETVSMIP.
                        this._streamWriter.Write("GETIPADDR" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETVSMIP answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        // No IPAddress.Parse here, so address text in any form is passed on as
                        // received.
                        result = cut[1];
                        outcome = true;
                    }
                    else
                    {
                        result = "ERROR";
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Same pattern for the netmask: the second field comes back as text, "ERROR" when refused,
        /// and empty after an exception.
        /// </summary>
        public bool GetNETMASK(out string result)
        {
            bool outcome = false;
            result = "";
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("Invio comando: GETVSMMASK" + "\0");
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        // The command sent is GETNETMASK, although the log line names GETVSMMASK.
                        this._streamWriter.Write("GETNETMASK" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETVSMMASK answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        result = cut[1];
                        outcome = true;
                    }
                    else
                    {
                        result = "ERROR";
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Reads the clock mode text, which SetClockMode can change. The value is "ERROR" for a
        /// refused reply and empty after an exception.
        /// </summary>
        public bool GetClockMode(out string clockMode)
        {
            bool outcome = false;
            clockMode = "";
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (this.socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("Invio comando: GETCLOCKMODE\0");
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        this._streamWriter.Write("GETCLOCKMODE\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETCLOCKMODE answer: " + answer);
                        if (this.watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[]
				{
					'&',
					'\n'
				});
                    if (cut[0].Equals("OK"))
                    {
                        // clockMode is the text after the first '&', ending at any later '&' or
                        // newline.
                        clockMode = cut[1];
                        outcome = true;
                    }
                    else
                    {
                        clockMode = "ERROR";
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Returns the DHCP status text from the second field. The failure values match
        /// GetClockMode: "ERROR" when refused, empty after an exception.
        /// </summary>
        public bool GetDHCPStatus(out string result)
        {
            bool outcome = false;
            result = "";
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (this.socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("Invio comando: GETDHCPSTATUS\0");
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        this._streamWriter.Write("GETDHCPSTATUS\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETDHCPSTATUS answer: " + answer);
                        if (this.watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[]
				{
					'&',
					'\n'
				});
                    if (cut[0].Equals("OK"))
                    {
                        result = cut[1];
                        outcome = true;
                    }
                    else
                    {
                        result = "ERROR";
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// bw may be null here, because each progress report is guarded, unlike the worker
        /// overloads of SetSensorName and SetCurrentScriptID.
        /// </summary>
        public bool SetDHCPStatus(string status, BackgroundWorker bw)
        {
            bool outcome = false;
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    if (bw != null)
                    {
                        // Progress runs 40, 60, 80, 90 and 100 on a completed exchange. An
                        // exception stops it wherever it was.
                        bw.ReportProgress(40);
                    }
                    lock (this.socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("Inviato comando: SETDHCPSTATUS&" + status.ToUpper());
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        // The status is upper-cased before sending, so "on" and "ON" send the same
                        // command.
                        this._streamWriter.Write("SETDHCPSTATUS&" + status.ToUpper() + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETDHCPSTATUS answer: " + answer);
                        if (this.watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    if (bw != null)
                    {
                        bw.ReportProgress(60);
                    }

                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (bw != null)
                    {
                        bw.ReportProgress(80);
                    }
                    // Only the status field is tested. Anything after '&' in the reply is ignored.
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                    if (bw != null)
                    {
                        bw.ReportProgress(90);
                    }
                    if (bw != null)
                    {
                        bw.ReportProgress(100);
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        #endregion

        /// <summary>
        /// Metodo per ottnere il tipo dello sensore
        /// </summary>        
        /// <returns>Ritorna un interoche rappresenta il tipo di sensore:
        /// -1 Sensor non connesso
        /// 0 Fixed
        /// 1 Autofocus
        /// </returns>
        public int GetModelType()
        {
            // -1 survives only when not connected or after an exception.
            int retVal = -1;            
            string answer = "";

            if (this._connectedToSVS)
            {
                try
                {
                    lock (this.socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("Invio comando: GETMODELTYPE" + "\0");
                        if (!this.watchDog.Enabled)
                        {
                            this.watchDog.Start();
                        }
                        this._streamWriter.Write("GETMODELTYPE" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETMODELTYPE answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        // Convert.ToInt32 throws on non-numeric text. That ends in
                        // ForceDisconnection with -1 returned.
                        retVal = Convert.ToInt32(cut[1]);
                    }
                    else
                    {
                        // A refused reply returns 0, the same number the summary lists for one of
                        // the model types.
                        retVal = 0;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    Console.WriteLine("Errore in GetModelType: " + e.Message);
                    this.ForceDisconnection();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the version text from an OK reply. Every failure, a refused reply or an
        /// exception, yields the empty string, so "" is the only error signal.
        /// </summary>
        public string GetBSVersion()
        {
            string result = "";
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("Invio comando: GETBSVERSION\0");
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        this._streamWriter.Write("GETBSVERSION\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETBSVERSION answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        // Text up to the next '&' or newline.
                        result = cut[1];
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return result;
        }

        /// <summary>
        /// Same empty-on-failure contract as GetBSVersion, for GETSVSFWVER.
        /// </summary>
        public string GetFwVersion()
        {
            string result = "";
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("Invio comando: GETSVSFWVER\0");
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        this._streamWriter.Write("GETSVSFWVER\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETSVSFWVER answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        result = cut[1];
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return result;
        }

        /// <summary>
        /// Same contract with GETCOREAFWVER. On an exception the message is also written to the
        /// console.
        /// </summary>
        public string GetCoreAFwVersion()
        {
            string result = "";
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("Invio comando: GETCOREAFWVER\0");
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        this._streamWriter.Write("GETCOREAFWVER\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETCOREAFWVER answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        result = cut[1];
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    Console.WriteLine("Errore in GetCoreAFwVer: " + e.Message);
                    this.ForceDisconnection();
                }
            }
            return result;
        }


        /// <summary>
        /// Same contract with GETCOREBFWVER. Here the watchdog start is not logged.
        /// </summary>
        public string GetCoreBFwVersion()
        {
            string result = "";
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("Invio comando: GETCOREBFWVER\0");
                        if (!this.watchDog.Enabled)
                        {
                            this.watchDog.Start();
                        }
                        this._streamWriter.Write("GETCOREBFWVER\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETCOREBFWVER answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        result = cut[1];
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the MAC text from the second field of an OK reply, or "" for any failure.
        /// </summary>
        public string GetMacAddress()
        {
            string result = "";
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("Invio comando: GETMAC\0");
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        this._streamWriter.Write("GETMAC\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETMAC answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        result = cut[1];
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    result = "";
                    this.ForceDisconnection();
                }
            }
            return result;
        }

        /// <summary>
        /// Same empty-on-failure contract with GETIMGPROCLIBVER.
        /// </summary>
        public string GetImgProcVersion()
        {
            string result = "";
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("Invio comando: GETIMGPROCLIBVER\0");
                        if (!this.watchDog.Enabled)
                        {
                            this.watchDog.Start();
                        }
                        this._streamWriter.Write("GETIMGPROCLIBVER\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETIMGPROCLIBVER answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        result = cut[1];
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return result;
        }
        
        #endregion

        #region DYNAMIC INFORMATIONS
        /// <summary>
        /// Returns the exposure value parsed from the second reply field. -1 means not connected or
        /// an exception.
        /// </summary>
        public int GetExposureTime()
        {
            int result = -1;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETEXPTIME" + "\0");
                        this._streamWriter.Write("GETEXPTIME" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETEXPTIME answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    // The value is taken whether or not the reply starts with OK. A reply without
                    // a second field throws and forces a disconnect, and the method then returns
                    // -1.
                    result = Convert.ToInt32(cut[1]);
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the second reply field as an int, or -1 when not connected or on error. SetFrame
        /// is not called from here, so the frame buffer keeps its size until a caller changes it.
        /// </summary>
        public int GetResolution()
        {
            int result = -1;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETRESOLUTION" + "\0");
                        this._streamWriter.Write("GETRESOLUTION" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETRESOLUTION answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    // Same as GetExposureTime: the second field is parsed whatever cut[0] holds.
                    result = Convert.ToInt32(cut[1]);
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return result;
        }

        #endregion

        #region Messaggi di scambio immagini
        /// <summary>
        /// The sensor sends the raw pixels straight after GETIMAGE, with no text header. The
        /// caller's frame must already be sized by SetFrame for the current resolution.
        /// </summary>
        public bool LoadImages(ref BitmapUtilities.SVSFrame _imageFrame, int imageNumber, BackgroundWorker bw)
        {
            // true only when the whole frame arrived. false when not connected, or after an error,
            // which also drops the connection.
            bool retVal = false;
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {                        
                        LogUtilities.PrintLogMessage("Invio comando: GETIMAGE&" + imageNumber + "\0");
                        if (!this.watchDog.Enabled)
                        {
                            this.watchDog.Start();
                        }
                        // The image number is sent in decimal after '&', so image 4 sends
                        // "GETIMAGE&4".
                        this._streamWriter.Write("GETIMAGE&" + imageNumber + "\0");
                        this._streamWriter.Flush();
                        int offset = 0;
                        // The length comes from the caller's frame, not from this instance's
                        // _frame, so the two buffers can differ in size.
                        int length = (int)_imageFrame.SizeImg;
                        // Loops until exactly SizeImg bytes have arrived, because one Read can
                        // return only part of the frame.
                        while (offset != length)
                        {
                            // Reads straight into the caller's FramePixel at the running offset.
                            // For 307200 bytes arriving in reads of 65536, the loop runs five
                            // times and the last read returns 45056.
                            int read = this._socketStream.Read(_imageFrame.FramePixel, offset, length - offset);
                            if (read <= 0)
                            {
                                throw new EndOfStreamException();
                            }
                            offset += read;
                        }
                        // EMPTYING READ BUFFER
                        while (this._socketStream.DataAvailable)
                        {
                            // Bytes already buffered after the frame are discarded so the next
                            // reply starts clean. Bytes still in transit are not seen by
                            // DataAvailable.
                            this._socketStream.ReadByte();
                        }
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    // Reached only after the lock is released with the full frame read.
                    retVal = true;
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    retVal = false;
                    this.ForceDisconnection();
                }
            }
            return retVal;
        }

        #endregion

        /// <summary>
        /// Returns 0 when a result and an image were read, 1 for NODATA, 2 for any other reply and
        /// -1 when not connected or on error. After an OK reply the stream holds, in order, a
        /// 4-byte length, a results block and then SizeImg image bytes.
        /// </summary>
        public int GetGraphicResult(ref BitmapUtilities.SVSFrame _imageFrame, out byte [] _results, out string _answer)
        {
            int outcome = -1;
            // Placeholder of 1024 zero bytes, returned whenever no results block was read.
            _results = new byte[1024];
            _answer = "";
            // Declared outside the try so the catch can log the last header byte seen; -1 there
            // means end of stream.
            int lastByte = 0;
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        Console.WriteLine("Invio comando: GETINSPRESULT");
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG FOR GETINSPRESULT");
                            this.watchDog.Start();
                        }
                        
                        this._streamWriter.Write("GETINSPRESULT" + "\0");
                        this._streamWriter.Flush();

                        // The header is read inline rather than through ReadServerAnswer. A bare
                        // NUL reply therefore gives an empty _answer and outcome 2 instead of a
                        // wait for a later reply.
                        lastByte = this._socketStream.ReadByte();
                        while (lastByte > 0)
                        {
                            _answer += Convert.ToChar(lastByte);
                            lastByte = this._socketStream.ReadByte();
                        }
                        string[] cut = _answer.Split(new char[] { '&', '\n' });
                        // _answer keeps only the status field: "OK&7" becomes "OK", and that is
                        // what the caller receives.
                        _answer = cut[0];
                        // ToUpper makes this test case-insensitive, unlike most commands in this
                        // class.
                        if (_answer.ToUpper().Equals("OK"))
                        {
                            byte[] lenghtStream = new byte[4];
                            int lenght = 0;
                            int offset = 0;
                            
                            // A -1 from ReadByte at end of stream becomes 0xFF here. The length
                            // field is read from these four bytes with
                            // ByteStreamUtilities.ReadInt32LI.
                            for (int i = 0; i < 4; i++) lenghtStream[i] = (byte)this._socketStream.ReadByte();
                            ByteStreamUtilities.ReadInt32LI(ref lenght, ref lenghtStream, ref offset);
                            // The length includes the 4 length bytes themselves, so _results
                            // begins with them. For example, a length of 20 means 16 more bytes
                            // are read from the socket.
                            _results = this.ReadPayload(lenghtStream, lenght);
                             
                            // Reset because ReadInt32LI takes offset by reference and the image
                            // loop reuses the same variable.
                            offset = 0;
                            // The image follows the results block with no separator of its own.
                            int imageLength = (int)_imageFrame.SizeImg;
                            while (offset != imageLength)
                            {
                                // The image is written into the caller's frame. Its SizeImg must
                                // match what the sensor sends, or every later byte on the stream
                                // is read out of place.
                                int read = this._socketStream.Read(_imageFrame.FramePixel, offset, imageLength - offset);
                                if (read <= 0)
                                {
                                    throw new EndOfStreamException();
                                }
                                offset += read;
                            }

                            // EMPTING READ BUFFER
                            while (this._socketStream.DataAvailable)
                            {
                                this.skipCounter++;
                                // Each drained byte adds one to skipCounter. This method never
                                // resets the counter.
                                this._socketStream.ReadByte();
                            }

                            if (watchDog != null)
                            {
                                // Stopped only on the OK path. After NODATA or another reply the
                                // timer keeps running until some later exchange stops it.
                                this.watchDog.Stop();
                            }

                            outcome = 0;
                        }
                        else if (_answer.ToUpper().Equals("NODATA"))
                        {
                            Console.WriteLine("GETINSPRESULT: NODATA");
                            // NODATA sends nothing more, so no length or payload is read.
                            outcome = 1;
                        }
                        else
                        {
                            Console.WriteLine("GETINSPRESULT: ERROR");
                            // Any other status returns 2 without disconnecting.
                            outcome = 2;
                        }
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    LogUtilities.PrintLogMessage("GetGraphicResult - Last byte read: " + lastByte);
                    outcome = -1;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Returns the raw NUL-terminated reply without parsing it. 0 means a reply was read; -1
        /// means not connected or an error.
        /// </summary>
        public int GetStringResults(out string _answer)
        {
            // -1 when not connected or after an error. 0 once any reply, even an empty one, has
            // been read.
            int outcome = -1;
            _answer = "";
            int lastByte = 0;
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        Console.WriteLine("Invio comando: GETSTRINGRESULTS");
                        if (!this.watchDog.Enabled)
                        {
                            this.watchDog.Start();
                        }

                        this._streamWriter.Write("GETSTRINGRESULTS" + "\0");
                        this._streamWriter.Flush();

                        // A bare NUL reply ends the loop at once and returns an empty string with
                        // outcome 0.
                        lastByte = this._socketStream.ReadByte();
                        while (lastByte > 0)
                        {
                            _answer += Convert.ToChar(lastByte);
                            lastByte = this._socketStream.ReadByte();
                        }

                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }

                        // The reply is not checked for OK. Callers parse the whole text
                        // themselves.
                        Console.WriteLine("Risposta a GETSTRINGRESULTS: " + _answer);
                    }
                    outcome = 0;
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    LogUtilities.PrintLogMessage("GetGraphicResult - Last byte read: " + lastByte);
                    outcome = -1;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Same framing as GetGraphicResult but with no image after the results block. Returns 0, 1
        /// for NODATA, 2 for any other reply, and -1 on error.
        /// </summary>
        public int GetFastDiagnosticResult(out byte[] _results, out string _answer)
        {
            int outcome = -1;
            // Placeholder returned unless a results block is read.
            _results = new byte[1024];
            _answer = "";
            int lastByte = 0;
            if (this._connectedToSVS)
            {
                try
                {
                    // The length buffer and offset are allocated before the lock so the reads
                    // below can fill them in place.
                    byte[] lenghtStream = new byte[4];
                    int lenght = 0;
                    int offset = 0;
                    lock (socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("Invio comando: GETINSPDIA" + "\0");
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }

                        this._streamWriter.Write("GETINSPDIA" + "\0");
                        this._streamWriter.Flush();

                        // Same inline header read as GetGraphicResult. The full reply is logged
                        // before the status is split off.
                        lastByte = this._socketStream.ReadByte();
                        while (lastByte > 0)
                        {
                            _answer += Convert.ToChar(lastByte);
                            lastByte = this._socketStream.ReadByte();
                        }
                        LogUtilities.PrintLogMessage("GETINSPDIA answer: " + _answer);
                        string[] cut = _answer.Split(new char[] { '&', '\n' });
                        _answer = cut[0];
                        // Case-insensitive status test, as in GetGraphicResult.
                        if (_answer.ToUpper().Equals("OK"))
                        {
                            int firstLengthByte = this._socketStream.ReadByte();
                            // On end of stream the interrupted flag is raised. The following reads
                            // still run, and the outcome set here is overwritten by the path
                            // below.
                            if (firstLengthByte != -1)
                            {
                                lenghtStream[0] = (byte)firstLengthByte;
                            }
                            else
                            {
                                outcome = (int)FastResultCode.Failure;
                                this.AsyncOperationInterrupted = true;
                                LogUtilities.PrintLogMessage("ERROR IN GETINSPDIA");
                            }
                            // The remaining three length bytes fill positions 1 to 3. No
                            // end-of-stream check is made for these.
                            for (int i = 1; i < 4; i++) lenghtStream[i] = (byte)this._socketStream.ReadByte();
                            ByteStreamUtilities.ReadInt32LI(ref lenght, ref lenghtStream, ref offset);
                            // The length counts the four length bytes, so _results starts with
                            // them, exactly as in GetGraphicResult.
                            _results = this.ReadPayload(lenghtStream, lenght);
                            // skipCounter is reset here and counts how many stray bytes were
                            // discarded after this reply.
                            this.skipCounter = 0;

                            while (this._socketStream.DataAvailable)
                            {
                                this.skipCounter++;
                                // Each discarded byte is logged with its value, and skipCounter
                                // holds the total afterwards.
                                LogUtilities.PrintLogMessage("SKIPPING BYTES: " + this._socketStream.ReadByte());
                            }

                            outcome = (int)FastResultCode.Success;
                        }
                        else if (_answer.ToUpper().Equals("NODATA"))
                        {
                            LogUtilities.PrintLogMessage("GETINSPDIA: NODATA");
                            // NODATA maps to FastResultCode.Retry. The stream holds nothing
                            // further for this reply.
                            outcome = (int)FastResultCode.Retry;
                        }
                        else
                        {
                            LogUtilities.PrintLogMessage("GETINSPDIA: ERROR");

                            outcome = (int)FastResultCode.Failure;
                        }

                        // Unlike GetGraphicResult, the watchdog stops here for every status,
                        // whether OK, NODATA or other.
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    LogUtilities.PrintLogMessage("GetFastDiagnosticResult - Last byte read: " + lastByte);
                    // The catch returns the literal -1 rather than a FastResultCode member.
                    outcome = -1;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        #region GESTIONE SLOT

        /// <summary>
        /// Metodo per leggere il nome dell'ispezione da uno specifico slot presso il sensore.
        /// </summary>
        /// <param name="slotNumber">Contiene il numero dello slot da leggere.</param>
        /// <returns>Ritorna una stringa contenente il nome dell'ispezione precedentemente salvata nello slot passato come parametro.
        /// Ritorna una stringa vuota se si è verificata qualche eccezione.</returns>
        public string GetInspName(int slotNumber)
         {
             string sInspName = "";
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("Invio comando: GETINSPNAME&" + slotNumber + "\0");
                        if (!this.watchDog.Enabled)
                        {
                            this.watchDog.Start();
                        }
                        this._streamWriter.Write("GETINSPNAME&" + slotNumber + "\0");
                        this._streamWriter.Flush();
                        // Read as UTF-8 in one Read, so inspection names with non-ASCII characters
                        // decode correctly, unlike replies taken through ReadServerAnswer.
                        answer = this.ReadUTFServerAnswer();
                        LogUtilities.PrintLogMessage("GETINSPNAME answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }                                                
                    }
                    LogUtilities.PrintLogMessage("GETINSPNAME Answer: " + answer + " " + slotNumber);
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        // A reply with only two fields makes cut[2] throw, which forces a
                        // disconnect.
                        sInspName = cut[2];
                    }
                    else
                    {
                        // A refused reply gives "ERROR". An exception instead leaves the empty
                        // string.
                        sInspName = "ERROR";
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    Console.WriteLine("Errore in GetInspName: " + e.Message);                    
                    this.ForceDisconnection();
                }
            }
            return sInspName;
        }

        /// <summary>
        /// The reply header is "OK&amp;size&amp;" followed by a NUL, then exactly size bytes of
        /// inspection data.
        /// </summary>
        public bool LoadInspection(out byte [] _result, int slotNumber, BackgroundWorker bw)
        {
            LogUtilities.PrintLogMessage("Load inspection from slot " + slotNumber);
            bool outcome = false;
            // Placeholder returned when no inspection block is read.
            _result = new byte[1024];

            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETINSP&" + slotNumber + "\0");
                        this._streamWriter.Write("GETINSP&" + slotNumber + "\0");
                        this._streamWriter.Flush();

                        string answer = "";
                        // Counts the '&' separators seen so far. Two marks the end of "OK&size&".
                        int countTOK = 0;
                        // Reads byte by byte up to the second '&', or up to the NUL of a reply
                        // with fewer fields, so the header is split off without taking any payload
                        // bytes. A -1 at end of stream makes Convert.ToChar throw.
                        while (countTOK < 2 && answer.IndexOf('\0') < 0)
                        {
                            int nextByte = this._socketStream.ReadByte();
                            char nextChar = Convert.ToChar(nextByte);
                            if (nextChar.Equals('&')) countTOK++;
                            answer += Convert.ToChar(nextByte);
                        }
                        // A short reply such as "ERR" ends the first loop at its NUL, which stays
                        // in the text. cut[0] is then "ERR" followed by a NUL and never equals OK.
                        LogUtilities.PrintLogMessage("GETINSP answer: " + answer);

                        // Consumes everything up to and including the NUL after the header, so the
                        // payload read below starts at its first byte.
                        while (answer.IndexOf('\0') < 0 && Convert.ToChar(this._socketStream.ReadByte()) != '\0')
                        {
                            // One log line for each byte dropped between the second '&' and the
                            // NUL.
                            LogUtilities.PrintLogMessage("SKIPPING UNEXPECTED BYTES");
                        }

                        // For "OK&5000&" followed by a NUL, the first loop stops after the second
                        // '&' and the second loop consumes the NUL. Split then gives "OK", "5000"
                        // and an empty last field.
                        string[] cut = answer.Split(new char[] { '&', '\n' });
                        if (cut[0].ToUpper().Equals("OK"))
                        {                            
                            // Int32.Parse throws on an empty or non-numeric size, which drops the
                            // connection.
                            int dim = Int32.Parse(cut[1]);

                            // An empty header means dim is the full payload size. For example,
                            // "OK&5000&" reads 5000 bytes.
                            _result = this.ReadPayload(new byte[0], dim);
                            // Set before the drain below, so stray bytes after the payload do not
                            // change the result.
                            outcome = true;

                            // EMPTING READ BUFFER
                            while (this._socketStream.DataAvailable)
                            {
                                this._socketStream.ReadByte();
                            }
                        }
                        else
                        {
                            // A refused reply keeps the connection, and the placeholder stays in
                            // _result.
                            LogUtilities.PrintLogMessage("Unrecognized token: " + cut[0]);
                            outcome = false;
                        }
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Same exchange as the overload that reports progress, without the worker.
        /// </summary>
        public bool LoadInspection(out byte[] _result, int slotNumber)
        {
            LogUtilities.PrintLogMessage("Load inspection from slot " + slotNumber);
            bool outcome = false;
            _result = new byte[1024];

            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETINSP&" + slotNumber + "\0");
                        this._streamWriter.Write("GETINSP&" + slotNumber + "\0");
                        this._streamWriter.Flush();

                        string answer = "";
                        int countTOK = 0;
                        // Header parsing identical to the overload with a worker: read up to the
                        // second '&', then up to the NUL.
                        while (countTOK < 2 && answer.IndexOf('\0') < 0)
                        {
                            int nextByte = this._socketStream.ReadByte();
                            char nextChar = Convert.ToChar(nextByte);
                            if (nextChar.Equals('&')) countTOK++;
                            answer += Convert.ToChar(nextByte);
                        }
                        LogUtilities.PrintLogMessage("GETINSP answer: " + answer);

                        while (answer.IndexOf('\0') < 0 && Convert.ToChar(this._socketStream.ReadByte()) != '\0')
                        {
                            LogUtilities.PrintLogMessage("SKIPPING UNEXPECTED BYTES");
                        }

                        string[] cut = answer.Split(new char[] { '&', '\n' });
                        if (cut[0].ToUpper().Equals("OK"))
                        {                            
                            // Payload size taken from the header and read in full by ReadPayload
                            // below.
                            int dim = Int32.Parse(cut[1]);

                            _result = this.ReadPayload(new byte[0], dim);
                            outcome = true;

                            // EMPTING READ BUFFER
                            while (this._socketStream.DataAvailable)
                            {
                                this._socketStream.ReadByte();
                            }
                        }
                        else
                        {
                            LogUtilities.PrintLogMessage("Unrecognized token: " + cut[0]);
                            outcome = false;
                        }
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }
        #endregion

        #region MESSAGGI DI COMMISSIONE (PROPRIETA GENERALI SENSORE)
       
        /// <summary>
        /// Metodo remoto per cancellare tutti i blocchi di memoria preposti a conservare gli ULTIMI savepoint e le ispezioni
        /// salvate negli slot.
        /// </summary>
        /// <returns></returns>
        public bool EraseMemorySlots(BackgroundWorker bw)
        {
            // Every progress report is guarded, so bw may be null.
            if (bw != null)
            {
                bw.ReportProgress(10);
            }
            bool outcome = false;
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    if (bw != null)
                    {
                        // The bar reads 10, then 30, then 20 just before the loop, so it steps
                        // back once.
                        bw.ReportProgress(30);
                    }
                    lock (socketMonitor)
                    {
                        if (bw != null)
                        {
                            bw.ReportProgress(20);
                        }
                        // Progress climbs from 21 for block 16 to 100 for block 95, one step per
                        // block.
                        int progress = 20;
                        // Erases blocks 16 to 95, 80 commands in a row under one lock. No other
                        // thread can use the socket until all of them have answered or one is
                        // refused.
                        for (int i = 16; i < 96; i++)
                        {
                            if (!watchDog.Enabled)
                            {
                                LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                                // Restarted for each block, since the previous iteration stopped
                                // it, so every erase gets a full interval.
                                watchDog.Start();
                            }

                            LogUtilities.PrintLogMessage("Invio comando: ERASEFLASHBLOCK&" + i + "\0");
                            this._streamWriter.Write("ERASEFLASHBLOCK&" + i + "\0");
                            this._streamWriter.Flush();
                            progress++;
                            if (bw != null)
                            {
                                // The progress for a block is reported before its reply is read.
                                bw.ReportProgress(progress);
                            }
                            answer = this.ReadServerAnswer();
                            LogUtilities.PrintLogMessage("ERASEFLASHBLOCK answer: " + answer);
                            if (watchDog != null)
                            {
                                this.watchDog.Stop();
                            }
                            string[] cut = answer.Split(new char[] { '&', '\n' });
                            // The first refused block stops the loop. Earlier blocks stay erased,
                            // later ones are not touched, and false is returned.
                            if (!cut[0].Equals("OK"))
                            {
                                outcome = false;
                                break;
                            }else{
                                // outcome ends true only if the last block, 95, answered OK, which
                                // with the break above means all 80 did.
                                outcome = true;
                            }
                        }
                    }
                    if (bw != null)
                    {
                        bw.ReportProgress(100);
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            if (bw != null)
            {
                // Reported on every path, so a successful run reports 100 twice.
                bw.ReportProgress(100);
            }
            return outcome;
        }

        /// <summary>
        /// Metodo per eliminare tutti gli slot o un singolo slot.
        /// </summary>
        /// <param name="deleteMode">Contiene l'indicazione se eliminare tutti gli slot o meno. Se pari a <code>0</code> elimina solo lo slot passato come parametro,
        /// altrimenti elimina tutti gli slot.</param>
        /// <param name="slotToDelete">Slot selezionato all'invio del comando in modalità di cancellazione SINGOLO.</param>
        /// <returns>Ritorna true se l'operazione di cancellazione ha avuto esito positivo, ritorna false se c'è stata qualche eccezione durante l'esecuzione.</returns>
        public bool DeleteSlot(int deleteMode, int slotToDelete, BackgroundWorker bw)
        {
            // All progress calls are guarded, so bw may be null.
            if (bw != null)
            {
                bw.ReportProgress(10);
            }
            bool outcome = false;
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    if (bw != null)
                    {
                        bw.ReportProgress(30);
                    }
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        // 0 erases one slot. Every other value, negatives included, sends
                        // ERASEINSP&ALL and ignores slotToDelete.
                        switch (deleteMode)
                        {
                            case 0:
                                LogUtilities.PrintLogMessage("Invio comando: ERASEINSP&" + slotToDelete + "\0");
                                // The slot number goes out in decimal, so slot 3 sends
                                // "ERASEINSP&3".
                                this._streamWriter.Write("ERASEINSP&" + slotToDelete + "\0");
                                this._streamWriter.Flush();
                                if (bw != null)
                                {
                                    bw.ReportProgress(40);
                                }
                                break;
                            default:
                                LogUtilities.PrintLogMessage("Invio comando: ERASEINSP&ALL" + "\0");
                                this._streamWriter.Write("ERASEINSP&ALL" + "\0");
                                this._streamWriter.Flush();
                                if (bw != null)
                                {
                                    bw.ReportProgress(40);
                                }
                                break;
                        }
                        if (bw != null)
                        {
                            bw.ReportProgress(60);
                        }
                        // One reply is read, whichever of the two commands was sent.
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("ERASEINSP answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (bw != null)
                    {
                        bw.ReportProgress(70);
                    }
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                    if (bw != null)
                    {
                        bw.ReportProgress(90);
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            if (bw != null)
            {
                bw.ReportProgress(100);
            }
            return outcome;
        }

        public bool SetSensorName(string sensorName)
        {
            bool retVal = false;
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETSVSNAME&" + sensorName + "\0");
                        // sensorName goes out unchanged. An '&' in it adds a field, and a NUL ends
                        // the command early.
                        this._streamWriter.Write("SETSVSNAME&" + sensorName + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETSVSNAME answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }

                        LogUtilities.PrintLogMessage("SETSVSNAME Answer: " + answer);
                        // Parsed inside the lock here. The result is the same as parsing after the
                        // lock is released.
                        string[] cut = answer.Split(new char[] { '&', '\n' });
                        if (cut[0].Equals("OK"))
                        {
                            retVal = true;
                        }
                        else
                        {
                            retVal = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    retVal = false;
                    this.ForceDisconnection();
                }
            }
            return retVal;
        }

        /// <summary>
        /// bw must not be null here, because ReportProgress is called without a check.
        /// </summary>
        public bool SetSensorName(string sensorName, BackgroundWorker bw)
        {
            bool retVal = false;
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    // This first report runs inside the try but before the lock. A null bw throws
                    // here and ends in ForceDisconnection before any command is sent.
                    bw.ReportProgress(40);

                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETSVSNAME&" + sensorName + "\0");
                        this._streamWriter.Write("SETSVSNAME&" + sensorName + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETSVSNAME answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    bw.ReportProgress(60);

                    LogUtilities.PrintLogMessage("SETSVSNAME Answer: " + answer);
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    bw.ReportProgress(80);
                    if (cut[0].Equals("OK"))
                    {
                        retVal = true;
                    }
                    else
                    {
                        retVal = false;
                    }
                    bw.ReportProgress(90);
                    bw.ReportProgress(100);                    
                }    
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    retVal = false;
                    this.ForceDisconnection();
                }
            }
            return retVal;
        }

        #region IP ADDRESS, NETMASK E DHCP

        public bool SetClockMode(string clockMode)
        {
            bool outcome = false;
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (this.socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETCLOCKMODE&" + clockMode + "\0");
                        // clockMode is sent as given, without the upper-casing that SetDHCPStatus
                        // and SetDiagnosticStatus apply.
                        this._streamWriter.Write("SETCLOCKMODE&" + clockMode + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETCLOCKMODE answer: " + answer);
                        if (this.watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[]
				{
					'&',
					'\n'
				});
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        #endregion

        /// <summary>
        /// mode must be CONTINUOUS, HARDWARE or SOFTWARE. HARDWARE also needs polarity RISING or
        /// FALLING. Matching is case-sensitive. Any other combination leaves snapMode empty, so
        /// nothing is sent and false is returned.
        /// </summary>
        public bool SetTriggerMode(string mode, string polarity)
        {
            bool outcome = false;
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    // Wire code for the requested mode. It stays empty for combinations the
                    // mapping below does not know.
                    string snapMode = "";
                    if (mode.Equals("CONTINUOUS"))
                    {
                        snapMode = "CONT";
                    }
                    else if (mode.Equals("HARDWARE"))
                    {
                        if (polarity.Equals("RISING"))
                        {
                            snapMode = "H_RIS";
                        }
                        else if (polarity.Equals("FALLING"))
                        {
                            snapMode = "H_FAL";
                        }
                    }
                    else if (mode.Equals("SOFTWARE"))
                    {
                        snapMode = "SW_TRIG";
                    }
                    // Nothing is sent for an unknown combination, so the sensor keeps its previous
                    // mode.
                    if (!snapMode.Equals(string.Empty))
                    {
                        lock (socketMonitor)
                        {
                            LogUtilities.PrintLogMessage("Invio comando: SETSNAPMODE&" + snapMode.ToUpper() + "\0");
                            if (!this.watchDog.Enabled)
                            {
                                this.watchDog.Start();
                            }
                            // snapMode already holds upper-case text, so ToUpper leaves it
                            // unchanged.
                            this._streamWriter.Write("SETSNAPMODE&" + snapMode.ToUpper() + "\0");
                            this._streamWriter.Flush();
                            answer = this.ReadServerAnswer();
                            LogUtilities.PrintLogMessage("SETSNAPMODE answer: " + answer);
                            if (watchDog != null)
                            {
                                this.watchDog.Stop();
                            }
                        }
                        string[] cut = answer.Split(new char[] { '&', '\n' });
                        if (cut[0].Equals("OK"))
                        {
                            outcome = true;
                        }
                        else
                        {
                            outcome = false;
                        }
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Sends the delay as decimal text: 250 sends "SETTRIGGERDELAY&amp;250". Returns true only
        /// for an OK reply.
        /// </summary>
        public bool SetTriggerDelay(int delay)
        {
            bool outcome = false;
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETTRIGGERDELAY&" + delay.ToString() + "\0");
                        this._streamWriter.Write("SETTRIGGERDELAY&" + delay.ToString() + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETTRIGGERDELAY answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Same pattern as SetTriggerDelay, with SETTRIGGERDURATION and the duration in decimal.
        /// </summary>
        public bool SetTriggerDuration(int duration)
        {
            bool outcome = false;
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETTRIGGERDURATION&" + duration.ToString() + "\0");
                        this._streamWriter.Write("SETTRIGGERDURATION&" + duration.ToString() + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETTRIGGERDURATION answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Sends TRIGGER and waits for its reply under the lock. A refused reply returns false, and
        /// only an exception drops the link.
        /// </summary>
        public bool SendTrigger()
        {
            bool outcome = false;
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: TRIGGER" + "\0");
                        this._streamWriter.Write("TRIGGER" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("TRIGGER answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    outcome = false;
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Sends any command text and returns the whole UTF-8 reply unparsed. Returns null when not
        /// connected or on error.
        /// </summary>
        public string SendMessage(string message)
        {
            // null marks not connected or an exception. An empty string can still come back when
            // ReadUTFServerAnswer failed internally.
            string result = null;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: " + message + "\0");
                        // Only the NUL is appended. message must already carry any '&' fields, for
                        // example "SETGAIN&16".
                        this._streamWriter.Write(message + "\0");
                        this._streamWriter.Flush();
                        // The UTF-8 reader is used, so the reply must arrive in one Read.
                        answer = this.ReadUTFServerAnswer();
                        LogUtilities.PrintLogMessage(message + " answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    result = answer;
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return result;
        }

        public bool SetIntIll(string status)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: TURNINTILL&" + status + "\0");
                        // status is sent unchanged, so its case reaches the sensor exactly as
                        // given.
                        this._streamWriter.Write("TURNINTILL&" + status + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("TURNINTILL answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        // The stored default changes only after the sensor accepts the new status.
                        this._defaultIntIllStatus = status;
                        outcome = true;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Same pattern as SetIntIll, using TURNEXTILL. _defaultExtIllStatus changes only after an
        /// OK reply.
        /// </summary>
        public bool SetExtIll(string status)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: TURNEXTILL&" + status + "\0");
                        this._streamWriter.Write("TURNEXTILL&" + status + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("TURNEXTILL answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        this._defaultExtIllStatus = status;
                        outcome = true;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Sends TURNPOINTER and records pointerStatus as the default only when the sensor accepts
        /// it.
        /// </summary>
        public bool SetPointer(string pointerStatus)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: TURNPOINTER&" + pointerStatus + "\0");
                        this._streamWriter.Write("TURNPOINTER&" + pointerStatus + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("TURNPOINTER answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        this._defaultPointerStatus = pointerStatus;
                        outcome = true;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Sends the value in decimal after SETSERIALCOM&amp;. Returns true for an OK reply and
        /// false otherwise.
        /// </summary>
        public bool SetSerialCommunication(int commValue)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETSERIALCOM&" + commValue + "\0");
                        this._streamWriter.Write("SETSERIALCOM&" + commValue + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETSERIALCOM answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Sends SETTEACHBTN with the status as a decimal number. Only OK counts as success.
        /// </summary>
        public bool SetTeachButton(int teachButtonStatus)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETTEACHBTN&" + teachButtonStatus + "\0");
                        this._streamWriter.Write("SETTEACHBTN&" + teachButtonStatus + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETTEACHBTN answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// teachButtonStatus stays -1 when not connected, when refused, or on error. An OK reply
        /// with non-numeric text throws and drops the link.
        /// </summary>
        public bool GetTeachButton(out int teachButtonStatus)
        {
            bool outcome = false;
            teachButtonStatus = -1;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETTEACHBTN" + "\0");
                        this._streamWriter.Write("GETTEACHBTN" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETTEACHBTN answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        teachButtonStatus = Convert.ToInt32(cut[1]);
                        outcome = true;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Sends the exposure in decimal. DefaultExpTime is left unchanged.
        /// </summary>
        public bool SetExposureTime(int ExposureTime)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETEXPTIME&" + ExposureTime + "\0");
                        this._streamWriter.Write("SETEXPTIME&" + ExposureTime + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETEXPTIME answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }
        
        /// <summary>
        /// Metodo per effettuare un'acquisizione con il tempo di esposizione gestito automaticamente dal firmware del sensore.
        /// </summary>
        /// <returns>0 in caso l'operazione avvenga correttamente, valore impostato al tempo di esposizione ottimale trovato.
        /// 1 altrimenti. 
        /// </returns>
        public int AutoExposure()
        {
            // -1 when not connected or on error, 0 for OK, 1 for any other reply. The exposure the
            // sensor settles on is not read back here; GetExposureTime can fetch it.
            int result = -1;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: AUTOEXPOSURE" + "\0");
                        this._streamWriter.Write("AUTOEXPOSURE" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("AUTOEXPOSURE answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        result = 0;
                    }
                    else
                    {
                        result = 1;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);                    
                    this.ForceDisconnection();
                }
            }
            return result;
        }
        
        
        /// <summary>
        /// The Resolution text is sent as given. SetFrame is not called, so the frame buffer must
        /// be resized separately before the next image read.
        /// </summary>
        public bool SetResolution(string Resolution)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETRESOLUTION&" + Resolution + "\0");
                        this._streamWriter.Write("SETRESOLUTION&" + Resolution + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETRESOLUTION answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// As in GetExposureTime, the second field is parsed without checking for OK. -1 means not
        /// connected or an exception.
        /// </summary>
        public int GetGain()
        {
            int retVal = -1;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETGAIN" + "\0");
                        this._streamWriter.Write("GETGAIN" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETGAIN answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    retVal = Convert.ToInt32(cut[1]);
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Sends the gain in decimal. An accepted value does not update DefaultGain.
        /// </summary>
        public bool SetGain(int gain)
        {
            bool retVal = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETGAIN&" + gain + "\0");
                        this._streamWriter.Write("SETGAIN&" + gain + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETGAIN answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        retVal = true;
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return retVal;
        }

        /// <summary>
        /// -1 unless an OK reply carries a numeric second field.
        /// </summary>
        public int GetDigitalIOPulses()
        {
            int retVal = -1;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETPULSEDURATION" + "\0");
                        this._streamWriter.Write("GETPULSEDURATION" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETPULSEDURATION answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        retVal = Convert.ToInt32(cut[1]);
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return retVal;
        }

        /// <summary>
        /// bw may be null, because every report is guarded.
        /// </summary>
        public bool SetDigitalIOPulses(int digIO, BackgroundWorker bw)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                if (bw != null)
                {
                    bw.ReportProgress(10);
                }
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETPULSEDURATION&" + digIO + "\0");
                        this._streamWriter.Write("SETPULSEDURATION&" + digIO + "\0");
                        this._streamWriter.Flush();
                        if (bw != null)
                        {
                            bw.ReportProgress(40);
                        }
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETPULSEDURATION answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    // Splits only on '&', so a reply of "OK\n" would not match OK here.
                    string[] cut = answer.Split(new char[] { '&' });
                    if (bw != null)
                    {
                        bw.ReportProgress(70);
                    }
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                    if (bw != null)
                    {
                        bw.ReportProgress(80);
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
                // 100 is reported on every connected path, including after an exception.
                if (bw != null)
                {
                    bw.ReportProgress(100);
                }
            }
            return outcome;
        }

        /// <summary>
        /// The revision text from an OK reply, or the empty string for every failure.
        /// </summary>
        public string GetSiliconRevision()
        {
            string retVal = "";
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETSILICONVER" + "\0");
                        this._streamWriter.Write("GETSILICONVER" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETSILICONVER answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        retVal = cut[1];
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return retVal;
        }

        /// <summary>
        /// The second field has the form baud-databits-parity-stopbits, with an optional fifth
        /// field for the communication mode. With only four fields, Communication is set to 2. Any
        /// other field count returns false.
        /// </summary>
        public bool GetSerialConfiguration(out SerialParam param)
        {
            bool retVal = false;
            // param is a fresh SerialParam even when false is returned, so its fields mean
            // something only after true.
            param = new SerialParam();
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GET_UART_CONFIG" + "\0");
                        this._streamWriter.Write("GET_UART_CONFIG" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GET_UART_CONFIG answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        // A second field of "9600-8-<parity>-1" has four parts and gives BaudRate
                        // 9600, DataBits 8, StopBits 1 and Communication 2. A fifth part of 0
                        // would make Communication 0.
                        string[] parameters = cut[1].Split(new char[] { '-' });
                        switch (parameters.Length)
                        {
                            case 4:
                                param.BaudRate = System.Convert.ToInt32(parameters[0]);
                                param.DataBits = System.Convert.ToInt32(parameters[1]);
                                // The parity text is converted with ParamsTable.GetByte.
                                param.ParityType = ParamsTable.GetByte(parameters[2]);
                                param.StopBits = System.Convert.ToInt32(parameters[3]);
                                param.Communication = 2;
                                retVal = true;
                                break;
                            case 5:
                                param.BaudRate = System.Convert.ToInt32(parameters[0]);
                                param.DataBits = System.Convert.ToInt32(parameters[1]);
                                param.ParityType = ParamsTable.GetByte(parameters[2]);
                                param.StopBits = System.Convert.ToInt32(parameters[3]);
                                param.Communication = System.Convert.ToInt32(parameters[4]);
                                retVal = true;
                                break;
                            default:
                                retVal = false;
                                break;
                        }
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return retVal;
        }

        public bool GetStartStop(out string start, out string stop)
        {
            bool result = false;
            start = "";
            stop = "";
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GET_UART_STARTSTOP" + "\0");
                        this._streamWriter.Write("GET_UART_STARTSTOP" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GET_UART_STARTSTOP answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    // Splits at most once, so the start and stop strings keep any '&' or '\n' they
                    // contain.
                    string[] cut = answer.Split(new char[] { '&', '\n' }, 2);
                    if (cut[0].Equals("OK"))
                    {
                        // A start or stop string that itself contains '-' would be cut at that
                        // dash.
                        string[] startStop = cut[1].Split(new char[] { '-' });
                        // For "OK&AB-CD", start is "AB" and stop is "CD". With "OK&AB-CD-EF", the
                        // third part is ignored.
                        if (startStop.Length < 2)
                        {
                            result = false;
                        }
                        else
                        {
                            start = startStop[0];
                            stop = startStop[1];
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return result;
        }

        public bool GetTriggerString(out string triggerString)
        {
            bool result = false;
            triggerString = "";
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETTRIGGERSTRING" + "\0");
                        this._streamWriter.Write("GETTRIGGERSTRING" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETTRIGGERSTRING answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    // The limit of 2 keeps the whole trigger string, including any '&', in cut[1].
                    string[] cut = answer.Split(new char[] { '&', '\n' }, 2);
                    // cut.Length > 1 lets a bare "OK" return false instead of throwing on cut[1].
                    if (cut.Length > 1 && cut[0].Equals("OK"))
                    {
                        triggerString = cut[1];
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return result;
        }

        /// <summary>
        /// Sends the rate in decimal after SET_UART_BAUDRATE&amp;. GetSerialConfiguration reads the
        /// whole setting back.
        /// </summary>
        public bool SetBaudRate(int BaudRate)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SET_UART_BAUDRATE&" + BaudRate + "\0");
                        this._streamWriter.Write("SET_UART_BAUDRATE&" + BaudRate + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SET_UART_BAUDRATE answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Same pattern with SET_UART_DATABITS, where only an OK reply counts as success.
        /// </summary>
        public bool SetDataBits(int DataBits)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SET_UART_DATABITS&" + DataBits + "\0");
                        this._streamWriter.Write("SET_UART_DATABITS&" + DataBits + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SET_UART_DATABITS answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        #region Metodi relativi alla system configuration di BS

        /// <summary>
        /// The parity text is sent as given. GetSerialConfiguration converts the parity text in its
        /// reply with ParamsTable.GetByte.
        /// </summary>
        public bool SetParity(String Parity)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SET_UART_PARITY&" + Parity + "\0");
                        this._streamWriter.Write("SET_UART_PARITY&" + Parity + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SET_UART_PARITY answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Sends the stop bits in decimal after SET_UART_STOPBITS&amp;.
        /// </summary>
        public bool SetStopBits(int StopBits)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SET_UART_STOPBITS&" + StopBits + "\0");
                        this._streamWriter.Write("SET_UART_STOPBITS&" + StopBits + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SET_UART_STOPBITS answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// start goes out raw after '&amp;'. GetStartStop later splits the stored pair on '-'.
        /// </summary>
        public bool SetStartString(String start)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SET_UART_STARTSTRING&" + start + "\0");
                        this._streamWriter.Write("SET_UART_STARTSTRING&" + start + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SET_UART_STARTSTRING answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Same pattern as SetStartString, using SET_UART_STOPSTRING.
        /// </summary>
        public bool SetStopString(String stop)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SET_UART_STOPSTRING&" + stop + "\0");
                        this._streamWriter.Write("SET_UART_STOPSTRING&" + stop + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SET_UART_STOPSTRING answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// GetTriggerString reads this back with a split limit that keeps any '&amp;' in the text.
        /// </summary>
        public bool SetTriggerString(String triggerString)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETTRIGGERSTRING&" + triggerString + "\0");
                        this._streamWriter.Write("SETTRIGGERSTRING&" + triggerString + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETTRIGGERSTRING answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// mode is sent in decimal. Only an OK reply counts as success, and a refusal keeps the
        /// connection.
        /// </summary>
        public bool ResetStats(int mode)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                string answer = "";
                try
                {
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: RESETSTATS&" + mode + "\0");
                        this._streamWriter.Write("RESETSTATS&" + mode + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("RESETSTATS answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// The imager version text from an OK reply, or the empty string for any failure.
        /// </summary>
        public string GetImagerVersion()
        {
            string result = "";
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETIMAGERVER" + "\0");
                        this._streamWriter.Write("GETIMAGERVER" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETIMAGERVER answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        result = cut[1];
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// The static address text from an OK reply, or the empty string for any failure.
        /// </summary>
        public string GetStaticIP()
        {
            string result = "";
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (this.socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETSTATICIPADDR" + "\0");
                        this._streamWriter.Write("GETSTATICIPADDR" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETSTATICIPADDR answer: " + answer);
                        if (this.watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        result = cut[1];
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return result;
        }

        /// <summary>
        /// Metodo per ottenere il tipo del boot loader
        /// </summary>        
        /// <returns></returns>
        public int GetBootLoaderType()
        {
            // result keeps the reply text for the comparisons below.
            string result = "";
            int retVal = -1;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETBOOTLOADERTYPE" + "\0");
                        this._streamWriter.Write("GETBOOTLOADERTYPE" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETBOOTLOADERTYPE answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        result = cut[1];
                        // Comparisons are case-insensitive through ToUpper. An OK reply with any
                        // other text leaves -1, the same value as not connected.
                        if (result.ToUpper().Equals("UNKNOWN"))
                        {
                            retVal = 2;
                        }
                        else if (result.ToUpper().Equals("1.2SINGLEFREQ"))
                        {
                            retVal = 0;
                        }
                        else if (result.ToUpper().Equals("1.2DUALFREQ"))
                        {
                            retVal = 1;
                        }
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    retVal = -1;
                    this.ForceDisconnection();
                }
            }
            return retVal;
        }

        public int GetHardwareRevision()
        {
            // 0 is both the starting value and the value set on error, so it is also returned when
            // not connected or refused.
            int retVal = 0;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETHARDWAREREV" + "\0");
                        this._streamWriter.Write("GETHARDWAREREV" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETHARDWAREREV answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        retVal = Convert.ToInt32(cut[1]);
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    retVal = 0;
                    this.ForceDisconnection();
                }
            }
            return retVal;
        }

        public string GetInspSelMode()
        {
            string result = "";
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (this.socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETINSPSELMODE" + "\0");
                        this._streamWriter.Write("GETINSPSELMODE" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETINSPSELMODE answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        result = cut[1];
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return result;
        }

        /// <summary>
        /// mode is sent as given, and bw may be null.
        /// </summary>
        public bool SetInspSelMode(String mode, BackgroundWorker bw)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                if (bw != null)
                {
                    bw.ReportProgress(10);
                }
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {                        
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETINSPSELMODE&" + mode + "\0");
                        this._streamWriter.Write("SETINSPSELMODE&" + mode + "\0");
                        this._streamWriter.Flush();
                        if (bw != null)
                        {
                            bw.ReportProgress(40);
                        }
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETINSPSELMODE answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    // Splits only on '&'.
                    string[] cut = answer.Split(new char[] { '&' });
                    if (bw != null)
                    {
                        bw.ReportProgress(70);
                    }
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                    if (bw != null)
                    {
                        bw.ReportProgress(80);
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
                if (bw != null)
                {
                    bw.ReportProgress(100);
                }
            }
            return outcome;
        }

        public int GetCurrentScriptID()
        {
            // -1 when not connected, refused, or on error.
            int retVal = -1;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETCURRENTSCRIPTID" + "\0");
                        this._streamWriter.Write("GETCURRENTSCRIPTID" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETCURRENTSCRIPTID answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    // 'P' is also a separator, so a reply such as "OK&P3" splits into "OK", "" and
                    // "3", and cut[2] holds the number.
                    string[] cut = answer.Split( new char [] {'&', 'P', '\n' } );
                    if (cut[0].Equals("OK"))
                    {
                        // A reply without 'P', such as "OK&3", splits into just "OK" and "3".
                        // cut[2] then throws and the connection is dropped.
                        retVal = System.Convert.ToInt32(cut[2]);
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Tries SETCURRENTSCRIPTID_GUI first. Only the exact reply "ERR&amp;BADCOMMAND" triggers
        /// the fallback to SETCURRENTSCRIPTID. Both exchanges happen under one lock, so no other
        /// command can come between them.
        /// </summary>
        public bool SetCurrentScriptID(int scriptID)
        {
            LogUtilities.PrintLogMessage("Change current inspection: " + scriptID);
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETCURRENTSCRIPTID_GUI&" + scriptID + "\0");
                        this._streamWriter.Write("SETCURRENTSCRIPTID_GUI&" + scriptID + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETCURRENTSCRIPTID_GUI answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                        string[] cut = answer.Split(new char[] { '&', '\n' });
                        if (cut[0].Equals("OK"))
                        {
                            outcome = true;
                        }
                        else if (answer.Equals("ERR&BADCOMMAND"))
                        {
                            // The watchdog was stopped above, so it is started again for the
                            // second command.
                            if (!this.watchDog.Enabled)
                            {
                                LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                                this.watchDog.Start();
                            }
                            // The fallback command is written without a log line of its own.
                            this._streamWriter.Write("SETCURRENTSCRIPTID&" + scriptID + "\0");
                            this._streamWriter.Flush();
                            answer = this.ReadServerAnswer();
                            cut = answer.Split(new char[] { '&', '\n' });
                            if (cut[0].Equals("OK"))
                            {
                                outcome = true;
                            }
                            else
                            {
                                outcome = false;
                            }
                            // Stopped after the fallback reply, still inside the lock, so no other
                            // exchange can be relying on this timer.
                            if (watchDog != null)
                            {
                                this.watchDog.Stop();
                            }
                        }
                        else
                        {
                            outcome = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Same as the overload without a worker, plus progress reports. bw must not be null.
        /// </summary>
        public bool SetCurrentScriptID(int scriptID, BackgroundWorker bw)
        {
            LogUtilities.PrintLogMessage("Change current inspection: " + scriptID);
            bool outcome = false;
            if (this._connectedToSVS)
            {
                // This report comes before the try, so a null bw throws out of this method to the
                // caller.
                bw.ReportProgress(10);
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETCURRENTSCRIPTID_GUI&" + scriptID + "\0");
                        this._streamWriter.Write("SETCURRENTSCRIPTID_GUI&" + scriptID + "\0");
                        this._streamWriter.Flush();
                        bw.ReportProgress(40);
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETCURRENTSCRIPTID_GUI answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                        bw.ReportProgress(80);
                        string[] cut = answer.Split(new char[] { '&', '\n' });
                        if (cut[0].Equals("OK"))
                        {
                            outcome = true;
                        }
                        else if (answer.Equals("ERR&BADCOMMAND"))
                        {
                            if (!this.watchDog.Enabled)
                            {
                                LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                                this.watchDog.Start();
                            }
                            this._streamWriter.Write("SETCURRENTSCRIPTID&" + scriptID + "\0");
                            this._streamWriter.Flush();
                            answer = this.ReadServerAnswer();
                            cut = answer.Split(new char[] { '&', '\n' });
                            if (cut[0].Equals("OK"))
                            {
                                outcome = true;
                            }
                            else
                            {
                                outcome = false;
                            }
                            if (watchDog != null)
                            {
                                this.watchDog.Stop();
                            }
                        }
                        else
                        {
                            outcome = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
                // Reported on every connected path, whatever the outcome.
                bw.ReportProgress(100);
            }
            return outcome;
        }

        /// <summary>
        /// The netmask is sent only after the IP address is accepted. _svsIP is updated only when
        /// both are accepted, and the open socket is not reconnected to the new address.
        /// </summary>
        public bool SetIPAddress(String IP, String mask, BackgroundWorker bw)
        {
            bool outcome = false;
            if (bw != null)
            {
                // Progress 0 and 10 are reported even when not connected.
                bw.ReportProgress(0);
            }
            if (bw != null)
            {
                bw.ReportProgress(10);
            }
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETIPADDR&" + IP + "\0");
                        // The IP text is sent unchecked, and the sensor decides whether it is
                        // valid.
                        this._streamWriter.Write("SETIPADDR&" + IP + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETIPADDR answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    if (bw != null)
                    {
                        bw.ReportProgress(20);
                    }
                    // Split only on '&' and compared after ToUpper, so "ok" counts as OK while a
                    // trailing newline after OK would not.
                    string[] cut = answer.Split(new char[] { '&' });
                    if (cut[0].ToUpper().Equals("OK"))
                    {
                        // The lock is released between SETIPADDR and SETNETMASK, so a keep-alive
                        // or another command can run in between.
                        lock (socketMonitor)
                        {
                            if (!this.watchDog.Enabled)
                            {
                                LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                                this.watchDog.Start();
                            }
                            LogUtilities.PrintLogMessage("Invio comando: SETNETMASK&" + mask + "\0");
                            this._streamWriter.Write("SETNETMASK&" + mask + "\0");
                            this._streamWriter.Flush();
                            answer = this.ReadServerAnswer();
                            LogUtilities.PrintLogMessage("SETNETMASK answer: " + answer);
                            if (watchDog != null)
                            {
                                this.watchDog.Stop();
                            }
                        }
                        if (bw != null)
                        {
                            bw.ReportProgress(50);
                        }
                        cut = answer.Split(new char[] { '&' });
                        if (cut[0].ToUpper().Equals("OK"))
                        {
                            // Parsed only after both replies are OK. If IPAddress.Parse throws,
                            // the catch drops the link and also raises TIMEOUT.
                            this._svsIP = IPAddress.Parse(IP);
                            outcome = true;
                            if (bw != null)
                            {
                                bw.ReportProgress(80);
                            }
                        }
                        else
                        {
                            outcome = false;
                        }
                    }
                    else
                    {
                        outcome = false;
                    }
                    if (bw != null)
                    {
                        bw.ReportProgress(100);
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                    // After the forced disconnect, a TIMEOUT event is also raised, naming
                    // SETIPADDR.
                    this.ActivateSVSEvent(new SVSEventArgs(SVSEventArgs.STATUS.TIMEOUT, "SETIPADDR"));
                }
            }
            return outcome;
        }

        #endregion

        #region MESSAGGI DI COMMISSIONE (PROPRIETA SPECIFICHE ISPEZIONE)

        /// <summary>
        /// Metodo per ottenere lo stato degli slot presso il sensore.
        /// </summary>
        /// <returns>Ritorna un array con una posizione per slot per indicare se le ispezioni, precedentemente salvate negli slot, sono attive.
        /// Ritorna un array più corto se chiamato su un firmware che possiede meno slot.</returns>        
        public object[] GetInspStatus()
        {
            // null when not connected or after an exception, so callers must check for it.
            object[] result = null;
            string answer = "";            
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETINSPSTAT" + "\0");
                        this._streamWriter.Write("GETINSPSTAT" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();                        
                        LogUtilities.PrintLogMessage("GETINSPSTAT answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });                    
                    if (cut[0].ToUpper().Equals("OK"))
                    {
                        // One entry per character of the second field. Each entry is the
                        // character's ASCII code, not its digit: a field "10" yields 49 and 48.
                        result = new object[cut[1].Length];
                        // Encoding.ASCII turns any non-ASCII character into '?', code 63.
                        byte[] statusArray = Encoding.ASCII.GetBytes(cut[1]);
                        for (int i = 0; i < cut[1].Length; i++)
                        {
                            result[i] = System.Convert.ToInt32(statusArray[i]);
                        }
                    }
                    else
                    {
                        // The fallback array always has 8 entries, all 0.
                        result = new object[8];
                        for (int i = 0; i < result.Length; i++)
                        {
                            result[i] = 0;
                        }
                    }                
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return result;
        }
               
        /// <summary>
        /// The size is the 32-bit value stored at byte offset 8, read with
        /// ByteStreamUtilities.ReadInt32LI, plus 8. For example, a stored value of 1000 gives 1008.
        /// </summary>
        public int ReadInspSizeAsInt(byte[] inspectionStream)
        {
            int offset = 8;
            int insSize = 0;
            // The value is taken from the stream's own bytes and is not compared with
            // inspectionStream.Length.
            ByteStreamUtilities.ReadInt32LI(ref insSize, ref inspectionStream, ref offset);
            insSize = insSize + 8;
            return insSize;
        }

        /// <summary>
        /// Three exchanges in order: BSSIZE with the total byte count, BSSLOT with the target slot,
        /// then SAVEBS followed by the raw bytes. Each step runs only if the one before answered
        /// OK. bw must not be null.
        /// </summary>
        public bool SaveInspection(int slot, byte[] inspectionStream, BackgroundWorker bw, byte[] referenceImageRaw)
        {
           LogUtilities.PrintLogMessage("Saving Inspection on slot " + slot);
          bool outcome = false;
          // bw is used before the connection check, so it must not be null on any path.
          bw.ReportProgress(00);
          bw.ReportProgress(10);
          if (this._connectedToSVS)
          {
              try
              {
                  // Widened to long, so the size sums below and the CopyTo index are long values.
                  long insSize = ReadInspSizeAsInt(inspectionStream);
                  string answer = "";
                  lock (socketMonitor)
                  {                      
                      if (!this.watchDog.Enabled)
                      {
                          LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                          this.watchDog.Start();
                      }
                      // The announced size is the inspection size plus the reference image length.
                      // For example, 1008 + 307200 = 308208 bytes.
                      LogUtilities.PrintLogMessage("Invio comando: BSSIZE&" + (insSize + referenceImageRaw.Length) + "\0");
                      // The announced size must equal the byte count written after SAVEBS. Both
                      // come from insSize plus referenceImageRaw.Length.
                      this._streamWriter.Write("BSSIZE&" + (insSize + referenceImageRaw.Length) + "\0");
                      this._streamWriter.Flush();
                      answer = this.ReadServerAnswer();
                      LogUtilities.PrintLogMessage("BSSIZE answer: " + answer); 
                      if (watchDog != null)
                      {
                          this.watchDog.Stop();
                      }
                  }
                  bw.ReportProgress(20);

                  string[] cut = answer.Split(new char[] { '&', '\n' });
                  if (cut[0].Equals("OK"))
                  {
                      // Pause before the next command, kept between each pair of steps.
                      Thread.Sleep(500);
                      string slotAnswer = "";
                      lock (socketMonitor)
                      {                          
                          if (!this.watchDog.Enabled)
                          {
                              LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                              this.watchDog.Start();
                          }
                          LogUtilities.PrintLogMessage("Invio comando: BSSLOT&" + slot + "\0");
                          // The slot number goes out in decimal, so slot 2 sends "BSSLOT&2".
                          this._streamWriter.Write("BSSLOT&" + slot + "\0");
                          this._streamWriter.Flush();
                          slotAnswer = this.ReadServerAnswer();
                          LogUtilities.PrintLogMessage("BSSLOT answer: " + slotAnswer); 
                          if (watchDog != null)
                          {
                              this.watchDog.Stop();
                          }
                      }
                      bw.ReportProgress(40);
                      string[] slotCut = slotAnswer.Split(new char[] { '&', '\n' });
                      if (slotCut[0].Equals("OK"))
                      {
                          Thread.Sleep(500);
                          string saveAnswer = "";
                          lock (socketMonitor)
                          {
                              if (!this.watchDog.Enabled)
                              {
                                  LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                                  this.watchDog.Start();
                              }
                              LogUtilities.PrintLogMessage("Invio comando: SAVEBS" + "\0");
                              this._streamWriter.Write("SAVEBS" + "\0");
                              // The command text is flushed first, so SAVEBS and its NUL reach the
                              // socket ahead of the binary block.
                              this._streamWriter.Flush();
                              // inspectionStream is copied from offset 0, so it must not be longer
                              // than this buffer. The reference image is then written from insSize
                              // onward, over any bytes of inspectionStream that lie beyond
                              // insSize.
                              byte[] inspBytes = new byte[insSize + referenceImageRaw.Length];
                              Console.WriteLine("inspectionSTream.Length = " + inspectionStream.Length);
                              // The inspection bytes start at offset 0 of the block.
                              inspectionStream.CopyTo(inspBytes, 0);
                              bw.ReportProgress(60);
                              // The reference image starts right after the declared inspection
                              // size, for example at byte 1008.
                              referenceImageRaw.CopyTo(inspBytes, insSize);
                              bw.ReportProgress(70);
                              // The binary block goes through the raw stream, after the writer has
                              // been flushed, so the text command arrives before the data.
                              this._socketStream.Write(inspBytes, 0, inspBytes.Length);
                              // One Write sends the whole block. NetworkStream.Write returns once
                              // the bytes have been handed to the socket.
                              this._socketStream.Flush();
                              bw.ReportProgress(80);
                              if (watchDog != null)
                              {
                                  this.watchDog.Stop();
                              }

                              // The watchdog is restarted so that the wait for the SAVEBS reply is
                              // bounded as well.
                              if (!this.watchDog.Enabled)
                              {
                                  LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                                  this.watchDog.Start();
                              }
                              saveAnswer = this.ReadServerAnswer();
                              LogUtilities.PrintLogMessage("SAVEBS answer: " + saveAnswer);
                              if (watchDog != null)
                              {
                                  this.watchDog.Stop();
                              }
                          }
                          string[] saveCut = saveAnswer.Split(new char[] { '&', '\n' });
                          if (saveCut[0].Equals("OK"))
                          {
                              outcome = true;
                              bw.ReportProgress(90);
                          }
                          else
                          {
                              outcome = false;
                          }
                      }
                      else
                      {
                          outcome = false;
                      }
                  }
                  else
                  {
                      outcome = false;
                  }
              }
              catch (Exception e)
              {
                  LogUtilities.PrintLogMessage(e);
                  this.ForceDisconnection();
              }
          }
          if (outcome)
          {
              // 100 is reported only on success. On failure the bar stays at the last step
              // reached.
              bw.ReportProgress(100);
          }
          return outcome;
      }

        /// <summary>
        /// Same sequence as the overload that reports progress, with 1000 ms pauses instead of 500
        /// ms.
        /// </summary>
        public bool SaveInspection(int slot, byte[] inspectionStream, byte[] referenceImageRaw)
        {
            LogUtilities.PrintLogMessage("Saving Inspection on slot " + slot);
            bool outcome = false;

            if (this._connectedToSVS)
            {
                try
                {
                    long insSize = ReadInspSizeAsInt(inspectionStream);
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: BSSIZE&" + (insSize + referenceImageRaw.Length) + "\0");
                        this._streamWriter.Write("BSSIZE&" + (insSize + referenceImageRaw.Length) + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("BSSIZE answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }

                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        // Pause before BSSLOT, twice the 500 ms of the worker overload.
                        Thread.Sleep(1000);
                        string slotAnswer = "";
                        lock (socketMonitor)
                        {
                            if (!this.watchDog.Enabled)
                            {
                                LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                                this.watchDog.Start();
                            }
                            LogUtilities.PrintLogMessage("Invio comando: BSSLOT&" + slot + "\0");
                            this._streamWriter.Write("BSSLOT&" + slot + "\0");
                            this._streamWriter.Flush();
                            slotAnswer = this.ReadServerAnswer();
                            LogUtilities.PrintLogMessage("BSSLOT answer: " + slotAnswer);
                            if (watchDog != null)
                            {
                                this.watchDog.Stop();
                            }
                        }
                        string[] slotCut = slotAnswer.Split(new char[] { '&', '\n' });
                        if (slotCut[0].Equals("OK"))
                        {
                            Thread.Sleep(1000);
                            string saveAnswer = "";
                            lock (socketMonitor)
                            {
                                if (!this.watchDog.Enabled)
                                {
                                    LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                                    this.watchDog.Start();
                                }
                                LogUtilities.PrintLogMessage("Invio comando: SAVEBS" + "\0");
                                this._streamWriter.Write("SAVEBS" + "\0");
                                this._streamWriter.Flush();
                                // The block layout matches the worker overload: inspection bytes
                                // first, then the reference image from insSize onward.
                                byte[] inspBytes = new byte[insSize + referenceImageRaw.Length];
                                inspectionStream.CopyTo(inspBytes, 0);
                                referenceImageRaw.CopyTo(inspBytes, insSize);
                                // Here the watchdog is not restarted between the upload and the
                                // reply, so one interval covers both.
                                this._socketStream.Write(inspBytes, 0, inspBytes.Length);
                                this._socketStream.Flush();
                                saveAnswer = this.ReadServerAnswer();
                                LogUtilities.PrintLogMessage("SAVEBS answer: " + saveAnswer);
                                if (watchDog != null)
                                {
                                    this.watchDog.Stop();
                                }
                            }
                            string[] saveCut = saveAnswer.Split(new char[] { '&', '\n' });
                            if (saveCut[0].Equals("OK"))
                            {
                                outcome = true;
                            }
                            else
                            {
                                outcome = false;
                            }
                        }
                        else
                        {
                            outcome = false;
                        }
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }            

            return outcome;
        }

        #endregion

        #region MESSAGGI DISPATCH MANUALE

        #region METODI DI VALIDAZIONE

        /// <summary>
        /// Metodo per attivare la connessione punto-punto con il sensore. Invio comando SETSTATUS&LIVE.
        /// </summary>
        /// <returns>Tue se l'operazione è andata a buon fine, false altrimenti.</returns>
        public bool SetLiveStatus()
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETSTATUS&LIVE" + "\0");
                        this._streamWriter.Write("SETSTATUS&LIVE" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETSTATUS&LIVE answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// status is upper-cased before sending, so "on" and "ON" send the same command.
        /// </summary>
        public bool SetDiagnosticStatus(String status)
        {
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETINSPDIA&" + status.ToUpper() + "\0");
                        this._streamWriter.Write("SETINSPDIA&" + status.ToUpper() + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETINSPDIA answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Metodo per attivare la connessione punto-punto con il sensore. Invio comando SETSTATUS&RUN.
        /// </summary>
        /// <returns>Tue se l'operazione è andata a buon fine, false altrimenti.</returns>
        public bool SetRunStatus()
        {
            // Sends SETSTATUS&RUN. A running live thread is not stopped by this call.
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETSTATUS&RUN" + "\0");
                        this._streamWriter.Write("SETSTATUS&RUN" + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETSTATUS&RUN answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    if (cut[0].Equals("OK"))
                    {
                        outcome = true;
                    }
                    else
                    {
                        outcome = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        #endregion

        /// <summary>
        /// Sequence: FWSIZE, then ERASEFW, then SAVENEWFW followed by fwSize raw bytes. Returns 0
        /// on success, 1 if the save is refused or on error, 2 if the erase is refused and 3 if the
        /// size is refused.
        /// </summary>
        public int UpdateFirmware(int fwSize, byte[] fwBytes, BackgroundWorker bw)
        {
            LogUtilities.PrintLogMessage("Upadating firmware");
            // bw is used on every path and must not be null.
            bw.ReportProgress(0);

            bw.ReportProgress(5);

            // Starts at 1, so not being connected and an exception return the same code as a
            // refused save.
            int outcome = 1;
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {                        
                        if (!this.watchDog.Enabled)
                        {
                            // This first watchdog start is not logged, unlike the later ones.
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: FWSIZE&" + fwSize + "\0");
                        // fwSize is announced before anything is erased.
                        this._streamWriter.Write("FWSIZE&" + fwSize + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("FWSIZE answer: " + answer);
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    bw.ReportProgress(20);
                    // Case-sensitive test, so "ok" counts as refused and yields 3.
                    if (cut[0].Equals("OK"))
                    {
                        lock (socketMonitor)
                        {                            
                            if (!this.watchDog.Enabled)
                            {
                                this.watchDog.Start();
                            }
                            LogUtilities.PrintLogMessage("Invio comando: ERASEFW" + "\0");
                            // ERASEFW runs only after the size was accepted.
                            this._streamWriter.Write("ERASEFW" + "\0");
                            this._streamWriter.Flush();
                            answer = this.ReadServerAnswer();
                            LogUtilities.PrintLogMessage("ERASEFW answer: " + answer);
                            if (watchDog != null)
                            {
                                this.watchDog.Stop();
                            }
                        }
                        cut = answer.Split(new char[] { '&', '\n' });
                        bw.ReportProgress(50);
                        if (cut[0].Equals("OK"))
                        {
                            lock (socketMonitor)
                            {
                                if (!this.watchDog.Enabled)
                                {
                                    LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                                    this.watchDog.Start();
                                }
                                LogUtilities.PrintLogMessage("Invio comando: SAVENEWFW" + "\0");
                                this._streamWriter.Write("SAVENEWFW" + "\0");
                                this._streamWriter.Flush();
                                // Only the first fwSize bytes of fwBytes are sent, so fwBytes must
                                // hold at least that many.
                                this._socketStream.Write(fwBytes, 0, fwSize);
                                this._socketStream.Flush();
                                // One watchdog interval covers both the upload and the wait for
                                // the SAVENEWFW reply.
                                answer = this.ReadServerAnswer();
                                LogUtilities.PrintLogMessage("SAVENEWFW answer: " + answer);
                                if (watchDog != null)
                                {
                                    this.watchDog.Stop();
                                }
                            }
                            cut = answer.Split(new char[] { '&', '\n' });
                            bw.ReportProgress(70);
                            if (cut[0].Equals("OK"))
                            {
                                outcome = 0;
                            }
                            else
                            {
                                outcome = 1;
                            }
                        }
                        else
                        {
                            outcome = 2;
                        }
                    }
                    else
                    {
                        outcome = 3;
                    }
                    bw.ReportProgress(90);
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            bw.ReportProgress(100);
            return outcome;
        }

        /// <summary>
        /// Returns 0 when the sensor's CRC and saved size match, 1 for a size mismatch, 2 for a
        /// refused or malformed reply, 3 for a CRC mismatch and -1 on error. There is no ERASEFW
        /// step here.
        /// </summary>
        public int UpdateFirmware2(int fwSize, long fwCrc, byte[] fwBytes, BackgroundWorker bw)
        {
            // The interval is raised to 130000 ms during the transfer. It is set to 30000 ms on
            // the way out, not back to the 60000 ms the keep-alive thread set.
            // Both changes hold socketMonitor, as the keep-alive thread does when it starts and
            // stops the timer.
            lock (socketMonitor)
                this.watchDog.Interval = 130000;
            LogUtilities.PrintLogMessage("Upadating firmware");
            bw.ReportProgress(0);

            bw.ReportProgress(5);

            // -1 stays when not connected or after an exception.
            int outcome = -1;
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {                        
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: FWSIZE&" + fwSize + "\0");
                        this._streamWriter.Write("FWSIZE&" + fwSize + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("FWSIZE answer: " + answer);                        
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }

                    string[] cut = answer.Split(new char[] { '&', '\n' });
                    bw.ReportProgress(20);
                    // Case-insensitive here, unlike UpdateFirmware.
                    if (cut[0].ToUpper().Equals("OK"))
                    {
                        lock (socketMonitor)
                        {                            
                            if (!this.watchDog.Enabled)
                            {
                                LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                                this.watchDog.Start();
                            }
                            LogUtilities.PrintLogMessage("Invio comando: SAVENEWFW" + "\0");
                            this._streamWriter.Write("SAVENEWFW" + "\0");
                            this._streamWriter.Flush();
                            // fwBytes must hold at least fwSize bytes, since exactly that many are
                            // sent.
                            this._socketStream.Write(fwBytes, 0, fwSize);
                            this._socketStream.Flush();
                            answer = this.ReadServerAnswer();
                            LogUtilities.PrintLogMessage("SAVENEWFW answer: " + answer);
                            bw.ReportProgress(40);
                            if (watchDog != null)
                            {
                                this.watchDog.Stop();
                            }
                        }
                        cut = answer.Split(new char[] { '&', '\n' });
                        // Needs at least three fields, so "OK&x&1A2B" gives the CRC text "1A2B".
                        if (cut.Length > 2 && cut[0].Equals("OK"))
                        {
                            // The third field of the SAVENEWFW reply is the CRC written in
                            // hexadecimal. It is compared with fwCrc as a 64-bit number.
                            string crcStringReceived = cut[2];
                            // The hex text becomes a 64-bit value. "1A2B" is 6699, which must
                            // equal fwCrc before the sensor is asked to confirm.
                            if (System.Convert.ToInt64(crcStringReceived, 16) == fwCrc)
                            {
                                lock (socketMonitor)
                                {
                                    if (!this.watchDog.Enabled)
                                    {
                                        LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                                        this.watchDog.Start();
                                    }
                                    LogUtilities.PrintLogMessage("Invio comando: CONFIRMFWCHECK" + "\0");
                                    this._streamWriter.Write("CONFIRMFWCHECK" + "\0");
                                    this._streamWriter.Flush();
                                    answer = this.ReadServerAnswer();                                    
                                    LogUtilities.PrintLogMessage("CONFIRMFWCHECK answer: " + answer);
                                    bw.ReportProgress(60);
                                    if (watchDog != null)
                                    {
                                        this.watchDog.Stop();
                                    }
                                }
                                cut = answer.Split(new char[] { '&', '\n' });
                                // The expected confirmation is "OK&NEWFWSAVED&size". The size must
                                // equal fwSize.
                                if (cut.Length > 2 && cut[1].ToUpper().Equals("NEWFWSAVED"))
                                {
                                    // A non-numeric size throws and ends in ForceDisconnection,
                                    // with -1 returned.
                                    int reveicedSize = System.Convert.ToInt32(cut[2]);
                                    if (reveicedSize == fwSize)
                                    {
                                        outcome = 0;
                                    }
                                    else
                                    {
                                        outcome = 1;
                                    }
                                    bw.ReportProgress(80);
                                }
                                else
                                {
                                    outcome = 2;
                                }
                            }
                            else
                            {
                                outcome = 3;
                            }
                        }
                        else
                        {
                            outcome = 2;
                        }
                    }
                    else
                    {
                        outcome = 2;
                    }
                    bw.ReportProgress(90);
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            bw.ReportProgress(100);
            lock (socketMonitor)
                this.watchDog.Interval = 30000;
            return outcome;
        }


        /// <summary>
        /// Returns 0 when saved, 1 if FWSIZE is refused, 2 if the save is refused and -1 when not
        /// connected or on error.
        /// </summary>
        public int UpdateRescueFirmware(int fwSize, byte[] fwBytes, BackgroundWorker bw)
        {
            // bw is used on every path and must not be null.
            bw.ReportProgress(5);

            int outcome = -1;
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("UPDATING RESCUE FIRMWARE");
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }                        
                        // Neither command is logged in this method, only the start marker above.
                        this._streamWriter.Write("FWSIZE&" + fwSize + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();                        
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    // Split only on '&', so "OK\n" would not count as OK here.
                    string[] cut = answer.Split(new char[] { '&' });
                    bw.ReportProgress(20);
                    if (cut[0].Equals("OK"))
                    {
                        lock (socketMonitor)
                        {
                            if (!this.watchDog.Enabled)
                            {
                                LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                                this.watchDog.Start();
                            }                            
                            this._streamWriter.Write("SAVERESCUEFW" + "\0");
                            this._streamWriter.Flush();                            
                            // The firmware bytes go to the raw stream right after SAVERESCUEFW and
                            // its NUL have been flushed.
                            this._socketStream.Write(fwBytes, 0, fwSize);
                            // This flushes the writer, not the raw stream the firmware bytes went
                            // to.
                            this._streamWriter.Flush();
                            answer = this.ReadServerAnswer();                            
                            if (watchDog != null)
                            {
                                this.watchDog.Stop();
                            }
                        }
                        cut = answer.Split(new char[] { '&' });
                        bw.ReportProgress(70);
                        if (cut[0].Equals("OK"))
                        {
                            outcome = 0;
                        }
                        else
                        {
                            outcome = 2;
                        }
                    }
                    else
                    {
                        outcome = 1;
                    }
                    bw.ReportProgress(90);
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            bw.ReportProgress(100);
            return outcome;
        }

        /// <summary>
        /// Same exchange as UpdateRescueFirmware, using SAVEBOOTFW.
        /// </summary>
        public int UpdateBootFirmware(int fwSize, byte[] fwBytes, BackgroundWorker bw)
        {
            // bw is used on every path and must not be null.
            bw.ReportProgress(5);

            int outcome = -1;
            string answer = "";
            if (this._connectedToSVS)
            {
                try
                {
                    lock (socketMonitor)
                    {
                        LogUtilities.PrintLogMessage("UPDATING BOOT FIRMWARE");
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }                        
                        this._streamWriter.Write("FWSIZE&" + fwSize + "\0");
                        this._streamWriter.Flush();
                        answer = this.ReadServerAnswer();                        
                        if (watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                    }
                    string[] cut = answer.Split(new char[] { '&' });
                    bw.ReportProgress(20);
                    if (cut[0].Equals("OK"))
                    {
                        lock (socketMonitor)
                        {
                            if (!this.watchDog.Enabled)
                            {
                                LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                                this.watchDog.Start();
                            }                            
                            // SAVEBOOTFW is the only difference from the rescue update. The codes
                            // 0, 1, 2 and -1 have the same meaning.
                            this._streamWriter.Write("SAVEBOOTFW" + "\0");
                            this._streamWriter.Flush();                            
                            this._socketStream.Write(fwBytes, 0, fwSize);                            
                            this._streamWriter.Flush();
                            answer = this.ReadServerAnswer();                            
                            if (watchDog != null)
                            {
                                this.watchDog.Stop();
                            }
                        }
                        cut = answer.Split(new char[] { '&' });
                        bw.ReportProgress(70);
                        if (cut[0].Equals("OK"))
                        {
                            outcome = 0;
                        }
                        else
                        {
                            outcome = 2;
                        }
                    }
                    else
                    {
                        outcome = 1;
                    }
                    bw.ReportProgress(90);
                }
                catch (Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            bw.ReportProgress(100);
            return outcome;
        }
        #endregion              

        #region Metodi relativi al LIVE
        /// <summary>
        /// Live loop without a reply header: SNAP is followed directly by SizeImg pixel bytes. Each
        /// frame is saved as image&lt;N&gt;.bmp, where N cycles from 0 to Buffer - 1. With the
        /// default of 19 that is image0 to image18.
        /// </summary>
        private void LiveThreadStartMethod()
        {
            // Checked once on entry. After that only _liveThreadEnabled controls the loop.
            if (this._connectedToSVS)
            {
                Console.WriteLine("****************INIZIO LIVE VECCHIO************************");
                while (this._liveThreadEnabled)
                {
                    try
                    {
                        // Stays -1 if the exchange throws before a bitmap is written.
                        int validImage = -1;
                        string imageName = "";
                        lock (socketMonitor)
                        {
                            if (!this.watchDog.Enabled)
                            {
                                // Started without a log line, unlike most exchanges.
                                this.watchDog.Start();
                            }
                            // A short pause between frames, taken while the socket lock is held.
                            Thread.Sleep(100);
                            LogUtilities.PrintLogMessage("Invio comando: SNAP" + "\0");
                            // No reply header is read; the pixels follow SNAP directly on the
                            // stream.
                            this._streamWriter.Write("SNAP" + "\0");
                            this._streamWriter.Flush();

                            int offset = 0;
                            // The frame size comes from _frame, so SetFrame must match the
                            // sensor's resolution before live starts.
                            int length = (int)this._frame.SizeImg;
                            while (offset != length)
                            {
                                int read = this._socketStream.Read(this._frame.FramePixel, offset, length - offset);
                                if (read <= 0)
                                {
                                    throw new EndOfStreamException();
                                }
                                offset += read;
                            }
                            this._liveImageCounter++;

                            // _imageDir already ends in '/', so this gives a path such as
                            // "<dir>/image5.bmp". The name is taken before the counter moves on.
                            imageName = this._imageDir + "image" + this._imageCounter + ".bmp";
                            // The counter wraps after Buffer - 1, so the next file name after
                            // image18 (with Buffer = 19) is image0.
                            if ((this._imageCounter) >= (_bufferDim - 1))
                            {
                                this._imageCounter = 0;
                            }
                            else
                            {
                                this._imageCounter++;
                            }

                            // The log shows only the file name, cut from the full path by the
                            // length of the directory.
                            LogUtilities.PrintLogMessage("SVSConnHand[LiveThread]:\tSAVE IMAGE " + imageName.Substring(this._imageDir.Length));
                            // A return value of 0 counts as a successful write, and anything else
                            // goes to the retry loop below.
                            validImage = BitmapUtilities.FrameToBmpFile(this._frame, imageName);
                            // A failed bitmap write is retried every 200 ms until it succeeds or
                            // live is stopped. The collection is forced between tries.
                            while (validImage != 0 && this._liveThreadEnabled)
                            {
                                System.GC.Collect();
                                Thread.Sleep(200);
                                LogUtilities.PrintLogMessage("SVSConnHand[LiveThread]:\tSAVE IMAGE " + imageName.Substring(this._imageDir.Length));
                                validImage = BitmapUtilities.FrameToBmpFile(this._frame, imageName);
                            }

                            // EMPTING READ BUFFER
                            while (this._socketStream.DataAvailable)
                            {
                                // Drains bytes already received after the frame, so the data of
                                // the next SNAP starts at a frame boundary.
                                this._socketStream.ReadByte();
                            }

                            if (watchDog != null)
                            {
                                this.watchDog.Stop();
                            }
                        }
                        // The event is raised after the lock is released, so a slow handler does
                        // not keep other threads off the socket.
                        if (validImage == 0 && this._liveThreadEnabled)
                        {
                            // CONTROLO_OK carries the full path of the file just written. The next
                            // frames go to other files of the ring until it wraps.
                            this.ActivateSVSEvent(new SVSEventArgs(SVSEventArgs.STATUS.CONTROLO_OK, imageName));
                        }
                        else
                        {
                            // No event was raised for this frame, so the counter is stepped back
                            // and the same file name is used again next time.
                            if (this._imageCounter == 0)
                            {
                                // Stepping back from 0 gives Buffer - 1, the mirror of the forward
                                // wrap: with Buffer 19, 0 goes back to 18.
                                this._imageCounter = _bufferDim - 1;
                            }
                            else
                            {
                                this._imageCounter--;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogUtilities.PrintLogMessage(e);
                        // The error event is raised only if live was not stopped on purpose, so a
                        // stop or an abort stays silent.
                        if (this._liveThreadEnabled)
                        {
                            this.ActivateSVSEvent(new SVSEventArgs(SVSEventArgs.STATUS.GRABBING_ERROR, null));
                        }
                        // Any exception ends the loop, because the stream position can no longer
                        // be trusted.
                        this._liveThreadEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Live loop with a reply header: SNAP returns "OK&amp;...", then a NUL, then the pixels.
        /// NODATA skips the frame and keeps looping. Any other reply stops live and raises
        /// PARSE_ERROR.
        /// </summary>
        private void LiveThreadStartMethod2()
        {
            // Checked once on entry, as in the old live loop.
            if (this._connectedToSVS)
            {
                while (this._liveThreadEnabled)
                {
                    try
                    {
                        // Fresh for each frame, so a NODATA or error reply never reuses an earlier
                        // image name.
                        string answer = "";
                        int validImage = -1;
                        string imageName = "";        
                        lock (socketMonitor)
                        {
                            if (!this.watchDog.Enabled)
                            {
                                LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                                this.watchDog.Start();
                            }     
                            // 100 ms pause between frames, taken while holding the lock, as in the
                            // old loop.
                            Thread.Sleep(100);
                            LogUtilities.PrintLogMessage("Invio comando: SNAP" + "\0");
                            this._streamWriter.Write("SNAP" + "\0");
                            this._streamWriter.Flush();

                            // A -1 at end of stream makes Convert.ToChar throw, which ends the
                            // loop through the catch.
                            char c = Convert.ToChar(this._socketStream.ReadByte());
                            while (c != '\0')
                            {
                                answer += c;
                                // Bytes are appended as chars until the NUL. "OK&..." keeps its
                                // extra fields until the split below.
                                c = Convert.ToChar(this._socketStream.ReadByte());
                            }

                            LogUtilities.PrintLogMessage("SNAP answer: " + answer);
                            // Only '&' separates fields here, so a newline after the status would
                            // stay in the status text.
                            string[] cut = answer.Split(new char[] { '&' });
                            answer = cut[0];
                            Console.WriteLine("SNAP ANSWER: \"" + answer + "\"");
                            // Case-insensitive test. Only OK is followed by pixel data.
                            if (answer.ToUpper().Equals("OK"))
                            {
                                int offset = 0;
                                // The pixel count is SizeImg from _frame, as set by SetFrame.
                                int length = (int)this._frame.SizeImg;

                                while (offset != length)
                                {
                                    int read = this._socketStream.Read(this._frame.FramePixel, offset, length - offset);
                                    if (read <= 0)
                                    {
                                        throw new EndOfStreamException();
                                    }
                                    offset += read;
                                }
                                this._liveImageCounter++;

                                // The name uses the counter before it advances, exactly as in the
                                // old loop.
                                imageName = this._imageDir + "image" + this._imageCounter + ".bmp";
                                if ((this._imageCounter) >= (_bufferDim - 1))
                                {
                                    this._imageCounter = 0;
                                }
                                else
                                {
                                    this._imageCounter++;
                                }


                                // First write attempt. Failures go to the retry loop below.
                                validImage = BitmapUtilities.FrameToBmpFile(this._frame, imageName);
                                int counter = 0;
                                while (validImage != 0 && this._liveThreadEnabled)
                                {
                                    // After three failed writes to the same file name, the next
                                    // name in the ring is tried. This moves the counter forward an
                                    // extra step.
                                    if (counter >= 2)
                                    {
                                        imageName = this._imageDir + "image" + this._imageCounter + ".bmp";
                                        if ((this._imageCounter) >= (_bufferDim - 1))
                                        {
                                            this._imageCounter = 0;
                                        }
                                        else
                                        {
                                            this._imageCounter++;
                                        }
                                        // Forces a collection and waits before the try with the
                                        // new name.
                                        System.GC.Collect();
                                        Thread.Sleep(200);
                                        validImage = BitmapUtilities.FrameToBmpFile(this._frame, imageName);
                                        counter = 0;
                                    }
                                    else
                                    {
                                        System.GC.Collect();
                                        Thread.Sleep(200);
                                        validImage = BitmapUtilities.FrameToBmpFile(this._frame, imageName);
                                        counter++;
                                    }
                                }
                                // EMPTING READ BUFFER
                                while (this._socketStream.DataAvailable)
                                {
                                    // Drains leftover bytes after the pixels so the next SNAP
                                    // header starts clean.
                                    this._socketStream.ReadByte();
                                }
                                Console.WriteLine();
                            }
                            
                            if (watchDog != null)
                            {
                                // Stopped for every reply, NODATA included, before the lock is
                                // released.
                                this.watchDog.Stop();
                            }
                        }
                        // answer holds only the status field here, taken before the lock was
                        // released.
                        if (answer.ToUpper().Equals("OK"))
                        {
                            if (validImage == 0 && this._liveThreadEnabled)
                            {
                                // The event carries the path of the file that was written, which
                                // after repeated failures may be a later slot of the ring.
                                this.ActivateSVSEvent(new SVSEventArgs(SVSEventArgs.STATUS.CONTROLO_OK, imageName));
                            }
                            else
                            {
                                // No event for this frame, so the counter is stepped back and the
                                // next frame reuses the same name.
                                if (this._imageCounter == 0)
                                {
                                    this._imageCounter = _bufferDim - 1;
                                }
                                else
                                {
                                    this._imageCounter--;
                                }
                            }
                        }
                        else if (answer.ToUpper().Equals("NODATA"))
                        {
                            // NODATA only logs. The loop goes on with another SNAP after the 100
                            // ms pause.
                            LogUtilities.PrintLogMessage("NO DATA");
                        }
                        else
                        {
                            // Cleared before the event, so handlers already read IsLiveEnabled as
                            // false.
                            this._liveThreadEnabled = false;
                            this.ActivateSVSEvent(new SVSEventArgs(SVSEventArgs.STATUS.PARSE_ERROR, null));
                        }
                    }
                    catch (Exception e)
                    {
                        LogUtilities.PrintLogMessage(e);
                        if (this._liveThreadEnabled)
                        {
                            this.ActivateSVSEvent(new SVSEventArgs(SVSEventArgs.STATUS.GRABBING_ERROR, null));
                        }
                        this._liveThreadEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Does not check whether a live thread is already running, unlike StartOldLive.
        /// </summary>
        public void StartLive()
        {
            // The frame count restarts for each live session.
            this._liveImageCounter = 0;                    
            // The result of SetLiveStatus is not checked, so the loop starts whatever the sensor
            // answered.
            this.SetLiveStatus();
            // Gives the sensor time to switch to LIVE before the first SNAP.
            Thread.Sleep(200);
            this._liveThreadEnabled = true;
            // Uses the loop that expects an OK header before each frame.
            this._liveThread = new Thread(new ThreadStart(this.LiveThreadStartMethod2));
            // Start returns at once. Frames are reported later through SVSEvent.
            this._liveThread.Start();
        }

        public void StartOldLive()
        {
            // Returns without doing anything while an earlier live thread is still alive, so a
            // second call cannot start a parallel thread here.
            if (this._liveThread != null && this._liveThread.IsAlive) return;
            this._liveImageCounter = 0;

            this.SetLiveStatus();
            Thread.Sleep(200);                    
            this._liveThreadEnabled = true;
            // Uses the loop that reads pixels straight after SNAP, with no header.
            this._liveThread = new Thread(new ThreadStart(this.LiveThreadStartMethod));
            this._liveThread.Start();
        }    

        /// <summary>
        /// Metodo per disattivare il live
        /// </summary>
        public void StopLive()
        {
            // Only clears the flag. The thread finishes its current frame before it leaves the
            // loop.
            this._liveThreadEnabled = false;
        }

        /// <summary>
        /// Metodo per disattivare il live
        /// </summary>
        public void StopAndKillLive()
        {
            LogUtilities.PrintLogMessage("SVSConnectionHandler: StopAndKillLive");
            // The flag is cleared first, so if the abort lands inside the live loop's try, its
            // catch raises no GRABBING_ERROR.
            this._liveThreadEnabled = false;
            try
            {
                // If no live thread was ever created, this throws NullReferenceException, which
                // the empty catch absorbs.
                this._liveThread.Abort();
            }
            catch
            {
            }
        }
        #endregion

        #region Metodi relativi ai threads

        /// <summary>
        /// Metodo per terminare i Threads
        /// </summary>
        public void KillAllThread()
        {
            // Clears the flags before aborting, so a thread that catches ThreadAbortException does
            // not raise an error event.
            LogUtilities.PrintLogMessage("SVSConnectionHandler: KillAllThread");
            this._liveThreadEnabled = false;
            try
            {
                if (this._liveThread != null)
                {
                    // An aborted live thread may hold socketMonitor at that moment. A lock
                    // statement releases it as the abort unwinds through its finally.
                    this._liveThread.Abort();
                }
            }
            catch
            {
            }
            this._aliveThreadEnabled = false;
            try
            {
                if(this._aliveThread != null)
                {
                    // Same abort for the keep-alive thread. If it is in Thread.Sleep between
                    // messages, the abort ends the sleep.
                    this._aliveThread.Abort();
                }                
            }
            catch
            {
            }
            if (watchDog != null)
            {
                // Stop keeps the timer for reuse. The disconnect methods dispose it afterwards.
                watchDog.Stop();
            }         
        }

        #endregion

        #region Definizione dell'evento      
        // Tramite questo evento viene attivato un componente esterno alla classe SVSConnectionHandler che è in ascoto dell'evento corrente
        public delegate void SVSEventHandler(object sender, SVSEventArgs re);
        /// <summary>
        /// This class raises four statuses: CONTROLO_OK with a file path, GRABBING_ERROR,
        /// PARSE_ERROR, and TIMEOUT with the name of a command.
        /// </summary>
        public event SVSEventHandler SVSEvent;
        /// <summary>
        /// Raises the event on the calling thread. Handlers may run on the live thread or on the
        /// timer thread.
        /// </summary>
        public virtual void ActivateSVSEvent(SVSEventArgs evtArgs)
        {
            // The method is virtual, so a subclass can observe or filter every status before
            // handlers are called.
            if (SVSEvent != null)
            {
                SVSEvent(this, evtArgs);
            }
        }
        #endregion

        /// <summary>
        /// Setta il flag interno che stabilisce se settare una stringa come risultato booleano di un singolo controllo
        /// o se settare una stringa ogni volta che ne viene effettuata una.
        /// </summary>
        /// <param name="okResString"></param>
        /// <returns></returns>
        public bool SetOkResString(int okResString)
        {
            // Sends the flag as a decimal number. Only OK counts as success.
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    lock (this.socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETOKRESSTRING&" + okResString + "\0");
                        this._streamWriter.Write("SETOKRESSTRING&" + okResString + "\0");
                        this._streamWriter.Flush();
                        string answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETOKRESSTRING answer: " + answer);
                        if (this.watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                        string[] cut = answer.Split(new char[]
						{
							'&',
							'\n'
						});
                        if (cut[0].Equals("OK"))
                        {
                            outcome = true;
                        }
                    }
                }
                catch (System.Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }
        /// <summary>
        /// Setta il flag interno che stabilisce se settare una stringa di lunghezza variabile contenente
        /// tutti i risultati di tutti i controlli o se settare una stringa di lunghezza fissa
        /// per ogni controllo con la presenza del TAG_BSEND come ultimo carattere.
        /// </summary>
        /// <param name="lenghtResString"></param>
        /// <returns></returns>
        public bool SetLenghtResString(int lenghtResString)
        {
            // Same pattern as SetOkResString, using SETLENGHTRESSTRING.
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    lock (this.socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: SETLENGHTRESSTRING&" + lenghtResString + "\0");
                        this._streamWriter.Write("SETLENGHTRESSTRING&" + lenghtResString + "\0");
                        this._streamWriter.Flush();
                        string answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("SETLENGHTRESSTRING answer: " + answer);
                        if (this.watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                        string[] cut = answer.Split(new char[]
						{
							'&',
							'\n'
						});
                        if (cut[0].Equals("OK"))
                        {
                            outcome = true;
                        }
                    }
                }
                catch (System.Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }
        public bool GetOkResString(out bool okResString)
        {
            bool outcome = false;
            // Defaults to true, so true alone does not prove the sensor answered; check the
            // returned outcome.
            okResString = true;
            if (this._connectedToSVS)
            {
                try
                {
                    lock (this.socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETOKRESSTRING" + "\0");
                        this._streamWriter.Write("GETOKRESSTRING" + "\0");
                        this._streamWriter.Flush();
                        string answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETOKRESSTRING answer: " + answer);
                        if (this.watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                        string[] cut = answer.Split(new char[]
						{
							'&',
							'\n'
						});
                        if (cut[0].Equals("OK"))
                        {
                            // A numeric reply of 0 gives false and any other value gives true. A
                            // non-numeric reply throws and forces a disconnect.
                            okResString = System.Convert.ToBoolean(System.Convert.ToInt16(cut[1]));
                            outcome = true;
                        }
                    }
                }
                catch (System.Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }
        public bool GetLenghtResString(out bool lenghtResString)
        {
            bool outcome = false;
            // Defaults to true, as in GetOkResString.
            lenghtResString = true;
            if (this._connectedToSVS)
            {
                try
                {
                    lock (this.socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: GETLENGHTRESSTRING" + "\0");
                        this._streamWriter.Write("GETLENGHTRESSTRING" + "\0");
                        this._streamWriter.Flush();
                        string answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("GETLENGHTRESSTRING answer: " + answer);
                        if (this.watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                        string[] cut = answer.Split(new char[]
						{
							'&',
							'\n'
						});
                        if (cut[0].Equals("OK"))
                        {
                            // 0 gives false and any other number gives true, as in GetOkResString.
                            lenghtResString = System.Convert.ToBoolean(System.Convert.ToInt16(cut[1]));
                            outcome = true;
                        }
                    }
                }
                catch (System.Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        /// <summary>
        /// Metodo per far auto resettare il sensore.
        /// </summary>
        /// <returns></returns>
        public bool Reboot()
        {
            // Returns true only for the REBOOTING reply. The connection state is not changed here.
            bool outcome = false;
            if (this._connectedToSVS)
            {
                try
                {
                    lock (this.socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: REBOOT" + "\0");
                        this._streamWriter.Write("REBOOT" + "\0");
                        this._streamWriter.Flush();
                        string answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("REBOOT answer: " + answer);
                        if (this.watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                        string[] cut = answer.Split(new char[]
						{
							'&',
							'\n'
						});
                        // Success here is the reply REBOOTING, not OK.
                        if (cut[0].Equals("REBOOTING"))
                        {
                            outcome = true;
                        }
                    }
                }
                catch (System.Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }

        public bool RebootEnabled(out bool rebootEnabled)
        {
            bool outcome = false;
            // Starts false, so false is also what callers see when not connected or on error.
            rebootEnabled = false;
            if (this._connectedToSVS)
            {
                try
                {
                    lock (this.socketMonitor)
                    {
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: FWUPDATE_REBOOT_ENABLED" + "\0");
                        this._streamWriter.Write("FWUPDATE_REBOOT_ENABLED" + "\0");
                        this._streamWriter.Flush();
                        string answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("FWUPDATE_REBOOT_ENABLED answer: " + answer);
                        if (this.watchDog != null)
                        {
                            this.watchDog.Stop();
                        }
                        string[] cut = answer.Split(new char[]
						{
							'&',
							'\n'
						});
                        if (cut[0].Equals("OK"))
                        {
                            // A numeric field: 0 means false and any other number means true.
                            rebootEnabled = System.Convert.ToBoolean(System.Convert.ToInt16(cut[1]));
                            outcome = true;
                        }
                    }
                }
                catch (System.Exception e)
                {
                    LogUtilities.PrintLogMessage(e);
                    this.ForceDisconnection();
                }
            }
            return outcome;
        }                
		#endregion

        /// <summary>
        /// Configures the watchdog once, then sends RUALIVE every 8 s. The timer is stopped only on
        /// an IMALIVE reply. Any other reply leaves it running, and after 60 s without another stop
        /// the Elapsed handler forces a disconnect. The thread ends when the flag is cleared or on
        /// the first exception.
        /// </summary>
        private void aliveThreadStartMethod(){
            LogUtilities.PrintLogMessage("ALIVETHREAD PARTITO");
            try
            {
                // Sixty seconds per exchange. UpdateFirmware2 changes it for the length of a
                // firmware transfer.
                this.watchDog.Interval = 60000;
                // With AutoReset false, the timer fires only once per Start, so every exchange has
                // to restart it.
                this.watchDog.AutoReset = false;
                // The handler is attached once per thread. Each new connection creates a new
                // timer, so the handlers do not pile up on one timer.
                this.watchDog.Elapsed += new ElapsedEventHandler(this.watchDog_Elapsed);
                // Runs until the flag is cleared or an exception escapes the loop, such as an
                // abort.
                while (this._aliveThreadEnabled)
                {
                    string answer = "";
                    lock (socketMonitor)
                    {
                        // Start is skipped if another exchange left the timer running, so that
                        // interval keeps counting.
                        if (!this.watchDog.Enabled)
                        {
                            LogUtilities.PrintLogMessage("STARTING WATCHDOG");
                            this.watchDog.Start();
                        }
                        LogUtilities.PrintLogMessage("Invio comando: RUALIVE" + "\0");
                        this._streamWriter.Write("RUALIVE" + "\0");
                        this._streamWriter.Flush();                        
                        // The lock is held through this blocking read, so a command on another
                        // thread waits for the RUALIVE reply before it can send.
                        answer = this.ReadServerAnswer();
                        LogUtilities.PrintLogMessage("RUALIVE answer: " + answer);
                        string[] cut = answer.Split(new char[] { '&', '\n' });
                        // IMALIVE is the only reply that stops the timer.
                        if (cut[0].Equals("IMALIVE"))
                        {
                            if (this.watchDog != null) this.watchDog.Stop();
                        }
                    }
                    // Sleeps outside the lock so that commands from other threads can run between
                    // keep-alive messages.
                    Thread.Sleep(8000);
                }
            }
            catch (Exception e)
            {
                LogUtilities.PrintLogMessage(e);
                if (this._aliveThreadEnabled)
                {
                    LogUtilities.PrintLogMessage("ALIVETHREAD Exception: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread when an exchange outlasts the interval. It disconnects
        /// without waiting for socketMonitor.
        /// </summary>
        private void watchDog_Elapsed(object sender, ElapsedEventArgs e)
        {
            LogUtilities.PrintLogMessage("ALIVETHREAD TIMEOUT");
            // Runs while the command thread that started the timer may still hold socketMonitor.
            // ForceDisconnection does not take that lock, so this call never waits on it.
            this.ForceDisconnection();            
        }

        #endregion
    }
}
