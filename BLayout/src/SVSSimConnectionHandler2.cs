/*
 * Speaks the same loopback simulator protocol of ASCII command tokens ended by '&'. It adds a
 * 4-byte length ahead of request payloads, a size field ahead of result data, a background
 * keep-alive thread, and an event raised whenever the connection closes. Connect performs the
 * CONNECT handshake and, on ACK, starts ManageAliveMessages, which pings every five seconds. Each
 * public command that uses the socket holds socketMonitor around its whole request and reply, so
 * pings cannot land in between. Results larger than the first receive are completed by
 * ReadRemaining. Failures in commands other than Connect call CloseConnection, which stops the
 * pinger, closes the socket and raises SVSEvent with SIMERROR.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace BLayout
{

    public class SVSSimConnectionHandler2
    {
        /// <summary>
        /// The endpoint is parsed once in the constructor, so later changes to these fields do not
        /// reach svsIPEndPoint.
        /// </summary>
        string svsAddressName = "127.0.0.1";
        int svsIPPort = 2045;
        /// <summary>
        /// Caps each chunk that ReadRemaining asks Receive for.
        /// </summary>
        const int BUFFDIM = 1050;

        const string CONNECTCMD = "CONNECT";
        const string DISCONNECTCMD = "EXIT";
        const string SETINSPCMD = "SETINSP";
        const string EXEINSPCMD = "EXEINSP";
        const string TEACHINSPCMD = "TEACHINSP";
        const string RESINSPCMD = "RESINSP";
        /// <summary>
        /// Requests the text result, whose reply carries a decimal size field; GetResultString
        /// parses it.
        /// </summary>
        const string STRINGRESINSPCMD = "GETSTRINGRESULTS";
        const string VERSIONCMD = "VERSION";
        const string ACKCMD = "ACK";
        const string NACKCMD = "NACK";
        const string ALIVECMD = "ALIVE";

        private Socket socket;
        private IPAddress svsIPAddress;
        private IPEndPoint svsIPEndPoint;

        /// <summary>
        /// Set only after an ACKed CONNECT and cleared by CloseConnection, which may run on the
        /// keep-alive thread, so it can turn false with no call from the owner.
        /// </summary>
        private bool connectedToSVS;

        private System.Threading.Thread aliveThread = null;
        /// <summary>
        /// This is the loop condition of ManageAliveMessages, and clearing it ends the loop after
        /// the current sleep. CloseConnection also aborts the thread when it finds this flag set.
        /// </summary>
        private bool aliveThreadEnabled;

        /// <summary>
        /// Guards each request-and-reply exchange; the private send and receive helpers below take
        /// no lock, so callers must already hold it.
        /// </summary>
        object socketMonitor;

        #region CostructionMethods

        public SVSSimConnectionHandler2()
        {
            svsIPAddress = IPAddress.Parse(svsAddressName);
            svsIPEndPoint = new IPEndPoint(svsIPAddress, svsIPPort);

            // Must exist before any command runs, because locking on null throws.
            socketMonitor = new object();
        }

        #endregion

        #region MessagePred

        /// <summary>
        /// Unlocked; every caller holds socketMonitor.
        /// </summary>
        private void Send(byte[] message)
        {
            socket.Send(message);
        }

        /// <summary>
        /// Zeroes the buffer, then fills it with one Receive; the buffer length caps what is read.
        /// </summary>
        private void Read(ref byte[] message)
        {
            ClearMessageBuffer(ref message);
            socket.Receive(message);
        }

        /// <summary>
        /// Like Read, but returns how many bytes arrived, which the result readers need to know
        /// where the first chunk's data ends.
        /// </summary>
        private int ReadInt(ref byte[] message)
        {
            ClearMessageBuffer(ref message);
            return socket.Receive(message);
        }

        /// <summary>
        /// Collects exactly size bytes through repeated Receive calls of at most BUFFDIM bytes; for
        /// example, size 1975 takes a 1050-byte chunk, then at most 925. A size of zero or less
        /// returns an empty array without receiving.
        /// </summary>
        private byte[] ReadRemaining(int size)
        {
            MemoryStream received = new MemoryStream();
            byte[] chunk = new byte[BUFFDIM];
            while (received.Length < size)
            {
                // Never asks for more than is still missing, so bytes of any later reply stay in
                // the socket.
                int toRead = (int)Math.Min(chunk.Length, size - received.Length);
                int dimRead = socket.Receive(chunk, 0, toRead, SocketFlags.None);
                // Receive returns 0 when the peer has shut down, and throwing here sends the
                // caller into its catch, which closes the connection.
                if (dimRead <= 0)
                    throw new SocketException((int)SocketError.ConnectionReset);
                received.Write(chunk, 0, dimRead);
            }
            return received.ToArray();
        }

        /// <summary>
        /// The request buffer doubles as the reply buffer, so its length caps the reply; callers
        /// wrap this in socketMonitor.
        /// </summary>
        private void SendSynchMessage(ref byte[] buffer)
        {
            socket.Send(buffer);
            ClearMessageBuffer(ref buffer); //svuotare buffer prima della ricezione
            socket.Receive(buffer);
        }

        /// <summary>
        /// Clean the message buffer
        /// </summary>
        /// <param name="msgBuffer">message buffer</param>
        private void ClearMessageBuffer(ref byte[] msgBuffer)
        {
            for (int i = 0; i < msgBuffer.Length; i++)
                msgBuffer[i] = 0;
        }

        /// <summary>
        /// Close socket connection
        /// </summary>
        private void CloseConnection()
        {
            VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage("Closing connection with simulator");
            // ManageAliveMessages clears aliveThreadEnabled before calling here, so this branch
            // aborts the keep-alive thread only when another thread closes. Exceptions from Abort
            // are swallowed.
            if (aliveThreadEnabled)
            {
                aliveThreadEnabled = false;
                try
                {
                    aliveThread.Abort();
                }
                catch
                {

                }
            }

            // The socket is closed only if the handshake succeeded, while the flag is reset
            // regardless.
            if (connectedToSVS)
                socket.Close();
            connectedToSVS = false;

            // Fired on every close, including explicit Disconnect and failed keep-alive.
            ActivateSVSEvent(new SVSEventArgs((int)SVSSimEvents.SIMERROR, null));
        }

        #endregion

        #region SvsCommunication Methods

        #region NormalOperations

        /// <summary>
        /// Reads the flag without locking; the keep-alive thread can flip it to false at any time.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return connectedToSVS;
            }
        }

        /// <summary>
        /// Returns false at once if already connected. On an ACK to "CONNECT&amp;", it marks the
        /// connection live and starts a background keep-alive thread that does not keep the process
        /// alive. Exceptions are logged and return false without CloseConnection, so a failed
        /// connect raises no SIMERROR event.
        /// </summary>
        public bool Connect()
        {
            bool retVal = false;
            if (connectedToSVS) return false;
            try
            {
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(svsIPEndPoint);

                byte[] msgBuff = new byte[CONNECTCMD.Length + 1];
                ClearMessageBuffer(ref msgBuff);

                byte[] token = Encoding.ASCII.GetBytes(CONNECTCMD + '&');
                token.CopyTo(msgBuff, 0);

                lock (socketMonitor)
                {
                    SendSynchMessage(ref msgBuff);
                }
                string strRsp = Encoding.ASCII.GetString(msgBuff);

                string[] fields = strRsp.Split('&');
                if (fields[0] == ACKCMD)
                {
                    connectedToSVS = true;
                    retVal = true;

                    // Set before Start so the loop condition already holds when the thread first
                    // checks it.
                    aliveThreadEnabled = true;
                    aliveThread = new System.Threading.Thread(new System.Threading.ThreadStart(ManageAliveMessages));
                    aliveThread.IsBackground = true;
                    aliveThread.Start();
                }
            }
            catch (Exception e)
            {
                VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(e);
                // Connection failed...
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// The reply arrives in the same 25-byte request buffer and is not trimmed, so a short
        /// reply leaves NUL characters in the version: "ACK&amp;1.0" (7 bytes) yields "1.0" plus 18
        /// NULs. Bytes past 25 stay in the socket. Exceptions close the connection.
        /// </summary>
        public bool GetSimulatorVersion(out string version)
        {
            version = "";
            if (!connectedToSVS)
                return false;

            bool retVal = false;

            try
            {
                byte[] msgBuff = new byte[VERSIONCMD.Length + 1 + 17];
                ClearMessageBuffer(ref msgBuff);

                byte[] token = Encoding.ASCII.GetBytes(VERSIONCMD + '&');
                token.CopyTo(msgBuff, 0);
                lock (socketMonitor)
                {
                    SendSynchMessage(ref msgBuff);
                }
                string strRsp = Encoding.ASCII.GetString(msgBuff);

                string[] fields = strRsp.Split('&');
                System.Console.WriteLine("RISPOSTA VERSION: " + fields[0]);
                // Split always yields at least one element, so fields[0] is safe to read before
                // the length check.
                if (fields[0] != ACKCMD || fields.Length < 2)
                {
                    System.Console.WriteLine("Errore VERSION: not ACK");
                    retVal = false;
                }
                else
                {
                    version = fields[1];
                    retVal = true;
                }
            }
            catch (Exception e)
            {
                VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(e);
                // Connection failed...
                CloseConnection();
                version = "";
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Frames the request as "SETINSP&amp;", then a 4-byte length written by WriteInt32LI, then
        /// the stream; a 100-byte stream makes a 112-byte buffer (8 + 4 + 100). The reply lands in
        /// that same buffer and counts only when its first field is ACK.
        /// </summary>
        public bool SetInspection(byte[] inspectionStream)
        {
            if (!connectedToSVS)
                return false;
            bool retVal = false;

            try
            {
                byte[] msgBuff = new byte[inspectionStream.Length + SETINSPCMD.Length + 1 + 4];
                ClearMessageBuffer(ref msgBuff);

                byte[] token = Encoding.ASCII.GetBytes(SETINSPCMD + '&');
                token.CopyTo(msgBuff, 0);

                // WriteInt32LI takes idx by reference, and the payload copy starts at whatever idx
                // it leaves.
                int idx = token.Length;
                InspManagerDLL.ByteStreamUtilities.WriteInt32LI(inspectionStream.Length, ref msgBuff, ref idx);
                inspectionStream.CopyTo(msgBuff, idx);

                lock (socketMonitor)
                {
                    SendSynchMessage(ref msgBuff);
                }
                string strRsp = Encoding.ASCII.GetString(msgBuff);

                string[] fields = strRsp.Split('&');
                System.Console.WriteLine("RISPOSTA SETINSP: " + fields[0]);
                if (fields[0] != ACKCMD)
                {
                    System.Console.WriteLine("Errore SETINSP: not ACK");
                    retVal = false;
                }   
                else
                    retVal = true;
            }
            catch (Exception e)
            {
                // Connection failed...
                VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(e);
                CloseConnection();
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Uses the same framing as SetInspection with "TEACHINSP&amp;", so an n-byte frame is sent
        /// in n + 14 bytes.
        /// </summary>
        public bool Teach(byte[] currentFrame)
        {
            if (!connectedToSVS)
                return false;

            bool retVal = false;
            try
            {
                byte[] msgBuff = new byte[currentFrame.Length + TEACHINSPCMD.Length + 1 + 4];
                ClearMessageBuffer(ref msgBuff);

                byte[] token = Encoding.ASCII.GetBytes(TEACHINSPCMD + '&');
                token.CopyTo(msgBuff, 0);

                int idx = token.Length;
                InspManagerDLL.ByteStreamUtilities.WriteInt32LI(currentFrame.Length, ref msgBuff, ref idx);
                currentFrame.CopyTo(msgBuff, idx);

                lock (socketMonitor)
                {
                    SendSynchMessage(ref msgBuff);
                }
                string strRsp = Encoding.ASCII.GetString(msgBuff);

                string[] fields = strRsp.Split('&');
                if (fields[0] != ACKCMD)
                {
                    retVal = false;
                }
                else
                    retVal = true;
            }
            catch (Exception e)
            {
                // Connection failed...
                VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(e);
                System.Console.WriteLine("Eccezione..");
                CloseConnection();
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Uses the same framing with "EXEINSP&amp;", so an n-byte frame takes n + 12 bytes; only
        /// the ACK is checked and no result data comes back.
        /// </summary>
        public bool Execute(byte[] currentFrame)
        {
            if (!connectedToSVS)
                return false;

            bool retVal = false;

            try
            {
                byte[] msgBuff = new byte[currentFrame.Length + EXEINSPCMD.Length + 1 + 4];
                ClearMessageBuffer(ref msgBuff);

                byte[] token = Encoding.ASCII.GetBytes(EXEINSPCMD + '&');
                token.CopyTo(msgBuff, 0);

                int idx = token.Length;
                InspManagerDLL.ByteStreamUtilities.WriteInt32LI(currentFrame.Length, ref msgBuff, ref idx);

                currentFrame.CopyTo(msgBuff, idx);

                lock (socketMonitor)
                {
                    SendSynchMessage(ref msgBuff);
                }

                string strRsp = Encoding.ASCII.GetString(msgBuff);

                string[] fields = strRsp.Split('&');
                if (fields[0] != ACKCMD)
                {
                    retVal = false;
                }
                else
                    retVal = true;
            }
            catch (Exception e)
            {
                // Connection failed...
                VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(e);
                System.Console.WriteLine("Eccezione..");
                CloseConnection();
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Makes no request: it returns true with a 1024-byte zeroed buffer and ignores the frame
        /// name.
        /// </summary>
        public bool Execute(out byte[] resultStream, string currentFrameName)
        {
            resultStream = new byte[1024];
            ClearMessageBuffer(ref resultStream);
            return true;
        }

        /// <summary>
        /// Sends "RESINSP&amp;" and reads the reply under one lock so a ping cannot split it. An
        /// ACK reply carries a 4-byte size at index 4. If that size exceeds what the first receive
        /// holds past index 4, ReadRemaining fetches the rest and resultStream is replaced by an
        /// array of exactly that size. Otherwise the 1029-byte buffer is shifted left in place.
        /// </summary>
        public bool GetResult(out byte[] resultStream)
        {
            resultStream = new byte[1029];
            ClearMessageBuffer(ref resultStream);
            if (!connectedToSVS)
                return false;

            bool retVal = false;

            try
            {
                byte[] msgBuff = new byte[RESINSPCMD.Length + 1];
                ClearMessageBuffer(ref msgBuff);

                byte[] token = Encoding.ASCII.GetBytes(RESINSPCMD + '&');
                token.CopyTo(msgBuff, 0);

                lock (socketMonitor)
                {
                    //do not modify this! fallisce a causa di lock
                    Send(msgBuff);

                    // dimRead is the real byte count of the first chunk, at most 1029; the buffer
                    // past it is zero.
                    int dimRead = ReadInt(ref resultStream);

                    string strRsp = Encoding.ASCII.GetString(resultStream);

                    string[] fields = strRsp.Split('&');

                    if (fields[0] == ACKCMD)
                    {
                        int index = fields[0].Length + 1; //  index of field containg result stream dim
                        // dataStart stays at 4 even though ReadInt32LI takes index by reference,
                        // and each copy below starts at dataStart, the offset of the size field.
                        int dataStart = index;
                        int tot2Copy;
                        int resStreamSize = 0;
                        InspManagerDLL.ByteStreamUtilities.ReadInt32LI(ref resStreamSize, ref resultStream, ref index);
                        // A negative size throws into the catch, which closes the connection.
                        if (resStreamSize < 0)
                            throw new InvalidDataException("Invalid result stream size: " + resStreamSize);
                        int dataPortion = 0; // dataPortion to copy taken from first read
                        // quella che segue è un'estensione del numero di dati letto
                        if (resStreamSize > dimRead - dataStart)
                        {
                            // allora serve leggere ulteriori dati
                            dataPortion = (dimRead - dataStart);
                            //qui si riallocano solo i dati effettivamente ancora da leggere
                            tot2Copy = resStreamSize - dataPortion;
                            // For example, with dimRead 1029 and size 3000, the first chunk
                            // supplies 1025 bytes (indices 4 to 1028) and ReadRemaining(1975)
                            // supplies the rest, filling finalRes exactly.
                            byte[] remaining = ReadRemaining(tot2Copy);

                            byte[] finalRes = new byte[resStreamSize];
                            int k = 0;
                            for (int i = dataStart; i < dimRead; i++)
                            {
                                finalRes[k++] = resultStream[i];
                            }
                            for (int i = 0; i < remaining.Length; i++)
                                finalRes[k++] = remaining[i];
                            resultStream = finalRes;
                        }
                        else
                        {
                            //copy subsequent elements from index
                            for (int i = dataStart; i < resultStream.Length; i++)
                                resultStream[i - dataStart] = resultStream[i];
                        }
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
                // Connection failed...
                VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(e);
                System.Console.WriteLine("Eccezione..");
                CloseConnection();
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Sends "GETSTRINGRESULTS&amp;" and expects "ACK&amp;" plus a decimal size, '&amp;', then
        /// that many UTF-8 bytes. The header length in bytes comes from the string lengths of the
        /// first two fields, which equal byte counts for ACK and a numeric size. For example,
        /// "ACK&amp;12&amp;hello world!" in 19 bytes gives index 7 and holds all 12 text bytes, so
        /// no further read happens. It returns false with "" when not connected or when there is no
        /// ACK plus size.
        /// </summary>
        public bool GetResultString(out string resultString)
        {
            byte[] resultStream = new byte[1029];
            resultString = "";
            ClearMessageBuffer(ref resultStream);
            if (!connectedToSVS)
                return false;

            bool retVal = false;

            try
            {
                byte[] msgBuff = new byte[STRINGRESINSPCMD.Length + 1];
                ClearMessageBuffer(ref msgBuff);

                byte[] token = Encoding.ASCII.GetBytes(STRINGRESINSPCMD + '&');
                token.CopyTo(msgBuff, 0);

                lock (socketMonitor)
                {
                    //do not modify this! causes failure because of lock
                    Send(msgBuff);

                    int dimRead = ReadInt(ref resultStream);

                    // This decode only serves the split; the text is decoded again from its exact
                    // byte range below.
                    string strRsp = Encoding.UTF8.GetString(resultStream);

                    string[] fields = strRsp.Split('&');

                    if (fields.Length < 2 || fields[0] != ACKCMD)
                    {
                        retVal = false;
                    }
                    else
                    {
                        int index = fields[0].Length + 1 + fields[1].Length + 1; //  index of first result byte
                        int tot2Copy;
                        // A non-numeric size makes Convert.ToInt32 throw, which lands in the catch
                        // and closes the connection.
                        int resStreamSize = Convert.ToInt32( fields[1]);
                        if (resStreamSize < 0)
                            throw new InvalidDataException("Invalid result string size: " + resStreamSize);
                        Console.WriteLine("DIM RES: " + resStreamSize);
                        // quella che segue è un'estensione del numero di dati letto
                        if (resStreamSize > dimRead - (fields[0].Length + 1 + fields[1].Length + 1))
                        {
                            // allora serve leggere ulteriori dati
                            int dataPortion = (dimRead - (fields[0].Length + 1 + fields[1].Length + 1));
                            //qui si riallocano solo i dati effettivamente ancora da leggere
                            tot2Copy = resStreamSize - dataPortion;
                            // For example, with dimRead 1029 and header "ACK&5000&" (index 9),
                            // 1020 bytes are in hand and ReadRemaining(3980) completes the 5000.
                            byte[] remaining = ReadRemaining(tot2Copy);

                            byte[] finalRes = new byte[resStreamSize];
                            int k = 0;
                            for (int i = index; i < dimRead; i++)
                            {
                                finalRes[k++] = resultStream[i];
                            }
                            for (int i = 0; i < remaining.Length; i++)
                                finalRes[k++] = remaining[i];

                            // Decoding the assembled bytes in one pass keeps multi-byte characters
                            // that straddle the chunk boundary intact.
                            resultString = Encoding.UTF8.GetString(finalRes);
                        }
                        else
                        {
                            //copy subsequent elements from index
                            for (int i = index; i < resultStream.Length; i++)
                                resultStream[i - index] = resultStream[i];

                            // The decode covers only the first resStreamSize bytes of the buffer.
                            resultString = Encoding.UTF8.GetString(resultStream, 0, resStreamSize);
                        }
                        // Leftover bytes are only logged, not consumed, so the next receive on
                        // this socket would start with them.
                        if (socket.Available > 0)
                        {
                            VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage("Simulator - GetResult - " + socket.Available + "bytes not read");
                            Console.WriteLine("RIMASTI: " + socket.Available);
                        }
                        retVal = true;
                    }

                }
            }
            catch (Exception e)
            {
                // Connection failed...
                VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(e);
                System.Console.WriteLine("Eccezione..");
                CloseConnection();
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Sends "EXIT&amp;" and, on ACK, closes through CloseConnection, which also raises
        /// SIMERROR; a non-ACK reply leaves the connection open and returns false.
        /// </summary>
        public bool Disconnect()
        {
            if (!connectedToSVS)
                return false;

            bool retVal = false;

            try
            {
                //wait until pc host read alive answer
                System.Threading.Thread.Sleep(100);

                byte[] msgBuff = new byte[DISCONNECTCMD.Length + 1];
                ClearMessageBuffer(ref msgBuff);

                byte[] token = Encoding.ASCII.GetBytes(DISCONNECTCMD + '&');
                token.CopyTo(msgBuff, 0);

                System.Console.WriteLine("Prima di inviare messaggio disconnessione..");
                lock (socketMonitor)
                {
                    SendSynchMessage(ref msgBuff);
                }
                System.Console.WriteLine("Dopo di inviare messaggio disconnessione..");
                string strRsp = Encoding.ASCII.GetString(msgBuff);

                string[] fields = strRsp.Split('&');
                System.Console.WriteLine("token letti: " + fields[0]);
                if (fields[0] == ACKCMD)
                {
                    System.Console.WriteLine("Prima close connection..");
                    CloseConnection();
                    retVal = true;
                }
            }
            catch (Exception e)
            {
                // Connection failed...
                VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(e);
                CloseConnection();
                retVal = false;
            }
            return retVal;
        }
        #endregion


        /// <summary>
        /// Runs on the background thread started by Connect, sending "ALIVE&amp;" every 5 seconds
        /// under socketMonitor until the first non-ACK reply. killSocket defers CloseConnection
        /// until after the loop and is set only together with clearing aliveThreadEnabled, so
        /// CloseConnection skips aborting this thread. An exception after another thread's close,
        /// the abort included, finds the flag cleared and causes no second close.
        /// </summary>
        protected void ManageAliveMessages()
        {
            bool killSocket = false;
            try
            {
                while (aliveThreadEnabled)
                {
                    // The flag is checked only after this sleep, so a stop request can take up to
                    // 5 seconds to end the loop unless the thread is aborted.
                    System.Threading.Thread.Sleep(5000);

                    byte[] msgBuff = new byte[ALIVECMD.Length + 1];
                    ClearMessageBuffer(ref msgBuff);

                    byte[] token = Encoding.ASCII.GetBytes(ALIVECMD + '&');
                    token.CopyTo(msgBuff, 0);
                    lock (socketMonitor)
                    {
                        SendSynchMessage(ref msgBuff);
                    }

                    string strRsp = Encoding.ASCII.GetString(msgBuff);
                    string[] fields = strRsp.Split('&');

                    if (fields[0] != ACKCMD)
                    {
                        aliveThreadEnabled = false;
                        killSocket = true;
                    }
                }
            }
            catch (Exception e)
            {
                VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(e);
                if (aliveThreadEnabled)
                {
                    aliveThreadEnabled = false;
                    killSocket = true;
                }
            }
            if (killSocket)
                CloseConnection();

        }
        #endregion

        #region SVSEvent

        /// <summary>
        /// CloseConnection raises SVSEvent with SIMERROR and null, sometimes on the keep-alive
        /// thread, so handlers may run there.
        /// </summary>
        public delegate void SVSEventHandler(object sender, SVSEventArgs re);
        public event SVSEventHandler SVSEvent;

        /// <summary>
        /// Invokes subscribers synchronously on the calling thread and does nothing when none are
        /// attached; being virtual, a subclass can intercept every close notification.
        /// </summary>
        public virtual void ActivateSVSEvent(SVSEventArgs evtArgs)
        {
            if (SVSEvent != null)
            {
                SVSEvent(this, evtArgs);
            }
        }
        #endregion
    }
}
