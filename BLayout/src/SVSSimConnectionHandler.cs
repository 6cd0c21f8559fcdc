/*
 * Drives a TCP conversation with a simulator at a fixed loopback endpoint. Every request is an
 * ASCII command token followed by '&' and optional raw payload bytes. A reply counts as success
 * when its first '&'-separated field equals ACK. Connect must succeed first, because the other
 * socket commands return false while connectedToSVS is false. Sends and receives happen under
 * socketMonitor. Exceptions in most commands end in CloseConnection, which resets the connected
 * flag and aborts a running keep-alive thread other than the caller.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Text;

namespace BLayout
{
	/// <summary>
	/// Holds one socket at a time; Connect refuses to run while connectedToSVS is set, so a second
	/// handshake needs a close first.
	/// </summary>
	public class SVSSimConnectionHandler
	{
        /// <summary>
        /// The endpoint is parsed once in the constructor, so changing these fields later has no
        /// effect on svsIPEndPoint.
        /// </summary>
        string svsAddressName = "127.0.0.1";
        int svsIPPort = 2045;

        /// <summary>
        /// Reply buffer size for the version request; other reply sizes come from each request
        /// buffer's length.
        /// </summary>
        const int BUFFDIM = 1050;

		/// <summary>
		/// Each token is sent followed by '&amp;', so a bare command needs Length + 1 bytes; for
		/// example "EXIT&amp;" is 5 bytes.
		/// </summary>
		const string CONNECTCMD = "CONNECT";
		const string DISCONNECTCMD = "EXIT";
		const string SETINSPCMD = "SETINSP";
		const string EXEINSPCMD = "EXEINSP";
        const string TEACHINSPCMD = "TEACHINSP";
		const string RESINSPCMD = "RESINSP";

        const string VERSIONCMD = "VERSION";

		/// <summary>
		/// Only ACKCMD is compared against replies, so any other first field, NACK included, counts
		/// as failure.
		/// </summary>
		const string ACKCMD = "ACK";
		const string NACKCMD = "NACK";
		const string ALIVECMD = "ALIVE";
		
		private Socket socket;
		private IPAddress svsIPAddress;
		private IPEndPoint svsIPEndPoint;

		/// <summary>
		/// True only between an acknowledged CONNECT and the next CloseConnection; each command
		/// that uses the socket checks it first.
		/// </summary>
		private bool connectedToSVS = false;
		
		private System.Threading.Thread aliveThread = null;
		/// <summary>
		/// ManageAliveMessages sets this when its loop starts and CloseConnection clears it;
		/// CloseConnection aborts aliveThread only while it is set.
		/// </summary>
		private bool aliveRunning;
		  
	    #region CostructionMethods
		
		public SVSSimConnectionHandler()
		{
			svsIPAddress = IPAddress.Parse(svsAddressName);
			svsIPEndPoint = new IPEndPoint(svsIPAddress, svsIPPort);

            // This object must exist before any send or receive, because locking on null throws
            // and would turn every command into a caught failure.
            socketMonitor = new object(); 
		}

        #endregion

        #region MessagePred


        object socketMonitor;

        /// <summary>
        /// The lock covers only this single send, not a following receive.
        /// </summary>
        private void Send(byte[] message)
        {
        lock (socketMonitor)
            {
            socket.Send(message);
            }
        }

        /// <summary>
        /// Zeroes the buffer, then fills it with one Receive call, so bytes past what arrived stay
        /// zero and the buffer length caps the reply.
        /// </summary>
        private void Read(ref byte[] message)
        {
            ClearMessageBuffer(ref message);
        lock (socketMonitor)
            {
            socket.Receive(message);
            }
        }

        /// <summary>
        /// The request buffer doubles as the reply buffer under one lock, so the reply is cut to
        /// the request's length. For example, CONNECT's 8-byte buffer holds "ACK&amp;" plus four
        /// zero bytes.
        /// </summary>
        private void SendSynchMessage(ref byte[] buffer)
        {
        lock (socketMonitor)
            {
            socket.Send(buffer);
            ClearMessageBuffer(ref buffer); //svuotare buffer prima della ricezione
            socket.Receive(buffer);
            }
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
			// The socket is closed only after a successful handshake, but the flag is reset either
			// way.
			if (connectedToSVS)
				socket.Close();
			connectedToSVS=false;


			// The current-thread check matters because ManageAliveMessages calls this method
			// itself. Aborting there would raise ThreadAbortException at once and skip the reset
			// of aliveRunning.
			if (aliveRunning && aliveThread != null && aliveThread != System.Threading.Thread.CurrentThread) 
				aliveThread.Abort();
			aliveRunning=false;
		}
		
		#endregion
		
		#region SvsCommunication Methods

        #region NormalOperations

        /// <summary>
        /// Returns false at once if already connected. Opens a new socket, sends "CONNECT&amp;" and
        /// marks the connection live only on ACK. A reply without the separator, such as "ACK"
        /// followed by zero padding, does not match ACKCMD and gives false.
        /// </summary>
        public bool Connect()
        {
            bool retVal = false;
            if (connectedToSVS) return false;
            try
            {
                socket  = new Socket(AddressFamily.InterNetwork, SocketType.Stream,  ProtocolType.Tcp);
                socket.Connect(svsIPEndPoint);
                
                byte[] msgBuff = new byte[CONNECTCMD.Length + 1]; 
                ClearMessageBuffer(ref msgBuff);

                byte[] token = Encoding.ASCII.GetBytes(CONNECTCMD + '&');
                token.CopyTo(msgBuff, 0);

                SendSynchMessage(ref msgBuff);
                string strRsp = Encoding.ASCII.GetString(msgBuff);

                string[] fields = strRsp.Split('&');
                if (fields[0] == ACKCMD)
                {
                    connectedToSVS = true;
                    retVal = true;
                }
            }
            catch (Exception)
            {
                // Connection failed...
                CloseConnection();
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the text after "ACK&amp;" only when the trimmed reply has exactly two fields:
        /// "ACK&amp;2.1" gives "2.1", while "ACK&amp;2.1&amp;" splits into three fields and gives
        /// "". Exceptions return "" but, unlike the other commands, leave the connection open.
        /// </summary>
        public string GetSimulatorVersion()
        {
            string version="";

            if (!connectedToSVS)
                return "";

            try
            {
                // The reply is read into a BUFFDIM-byte buffer and trailing zero padding is
                // removed before splitting.
                byte[] msgBuff = new byte[BUFFDIM]; 
                ClearMessageBuffer(ref msgBuff);

                byte[] token = Encoding.ASCII.GetBytes(VERSIONCMD + '&'); 
                lock (socketMonitor)
                {
                    socket.Send(token);
                    socket.Receive(msgBuff);
                }
                string strRsp = Encoding.ASCII.GetString(msgBuff).TrimEnd('\0');

                string[] fields = strRsp.Split('&');
                if (fields.Length==2 && fields[0] == ACKCMD)
                {
                    return fields[1];
                 }
            }
            catch (Exception)
            {
                version= "";
            }
            return version;
        }

        /// <summary>
        /// Sends "SETINSP&amp;" directly followed by the raw stream, with no length field. The
        /// reply lands in the same buffer, so a 100-byte stream gives a 108-byte reply window.
        /// </summary>
        public bool SetInspection(byte[] inspectionStream)
        {
            if (!connectedToSVS) 
                return false;
            bool retVal = false;
            
            try 
            {
                byte[] msgBuff = new byte[inspectionStream.Length + SETINSPCMD.Length + 1];
                ClearMessageBuffer(ref msgBuff);

                byte[] token = Encoding.ASCII.GetBytes(SETINSPCMD + '&'); 
                token.CopyTo(msgBuff, 0);

                inspectionStream.CopyTo(msgBuff, token.Length);
                
                SendSynchMessage(ref msgBuff);
                string strRsp = Encoding.ASCII.GetString(msgBuff);

                string[] fields = strRsp.Split('&');
                if (fields[0] == ACKCMD)
                    retVal = true;
            }
            catch (Exception)
            {
               CloseConnection();
               retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Uses the same framing as SetInspection, with the 10-byte "TEACHINSP&amp;" token. A null
        /// frame throws inside the try and closes the connection.
        /// </summary>
        public bool Teach(byte[] currentFrame)
        {
            if (!connectedToSVS) 
                return false;

            bool retVal = false;
            try 
            {
                byte[] msgBuff = new byte[currentFrame.Length + TEACHINSPCMD.Length + 1];
                ClearMessageBuffer(ref msgBuff);

                byte[] token = Encoding.ASCII.GetBytes(TEACHINSPCMD + '&'); 
                token.CopyTo(msgBuff, 0);

                currentFrame.CopyTo(msgBuff, token.Length);

                SendSynchMessage(ref msgBuff);
                string strRsp = Encoding.ASCII.GetString(msgBuff);

                string[] fields = strRsp.Split('&');
                if (fields[0] == ACKCMD)
                    retVal = true;
            }
            catch (Exception)
            {
                // Connection failed...
                System.Console.WriteLine("Eccezione..");
                CloseConnection();
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Uses the same framing with "EXEINSP&amp;". The reply is only checked for ACK, and no
        /// result data comes back from this call.
        /// </summary>
        public bool Execute(byte[] currentFrame)
        {
            if (!connectedToSVS) 
                return false;

            bool retVal = false;

            try 
            {
                byte[] msgBuff = new byte[currentFrame.Length + EXEINSPCMD.Length + 1];
                ClearMessageBuffer(ref msgBuff);

                byte[] token = Encoding.ASCII.GetBytes(EXEINSPCMD + '&'); 
                token.CopyTo(msgBuff, 0);

                currentFrame.CopyTo(msgBuff, token.Length);
                
                SendSynchMessage(ref msgBuff);
                string strRsp = Encoding.ASCII.GetString(msgBuff);

                string[] fields = strRsp.Split('&');
                if (fields[0] == ACKCMD)
                    retVal = true;
            }
            catch (Exception)
            {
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
        /// Sends "RESINSP&amp;" and reads one reply of at most 1029 bytes into resultStream. When
        /// not connected, it returns false with the buffer all zero. On a non-ACK reply, the raw
        /// bytes stay in place and false is returned.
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

                Send(msgBuff);

                Read(ref resultStream);

                string strRsp = Encoding.ASCII.GetString(resultStream);

                string[] fields = strRsp.Split('&');

                if (fields[0] == ACKCMD)
                {
                    // Shifts the payload left by the 4 bytes of "ACK&" so it starts at index 0;
                    // for example "ACK&abc" leaves "abc" at indices 0 to 2. The last 4 bytes keep
                    // their previous values.
                    int DesiredCopyDimension = fields[0].Length + 1; 
                    for (int i = DesiredCopyDimension; i < resultStream.Length; i++)
                        resultStream[i - DesiredCopyDimension] = resultStream[i];
                    System.Console.WriteLine("Ricevuto stream");
                    retVal = true;
                }
            }
            catch (Exception)
            {
                // Connection failed...
                System.Console.WriteLine("Eccezione..");
                CloseConnection();
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Sends "EXIT&amp;" and closes only on ACK; a non-ACK reply returns false and leaves the
        /// connection marked open.
        /// </summary>
        public bool Disconnect()
        {
            if (!connectedToSVS) 
                return false;
            
            bool retVal = false;

            try 
            {
                byte[] msgBuff = new byte[DISCONNECTCMD.Length + 1];
                ClearMessageBuffer(ref msgBuff);

                byte[] token = Encoding.ASCII.GetBytes(DISCONNECTCMD + '&'); 
                token.CopyTo(msgBuff, 0);

                System.Console.WriteLine("Prima di inviare messaggio disconnessione..");
                SendSynchMessage(ref msgBuff);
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
            catch (Exception)
            {
                // Connection failed...
                CloseConnection();
                retVal = false;
            }
            return retVal;
        }
        #endregion 

        /// <summary>
        /// Sends "ALIVE&amp;" every 300 ms and expects ACK; the first non-ACK reply or exception
        /// ends the loop and closes the connection. No lock is held during the sleep, so other
        /// commands run between pings.
        /// </summary>
        protected void ManageAliveMessages()
        {
            bool keepRunning = true;
            aliveRunning = true;

            try
            {
                while (keepRunning)
                {
                    System.Threading.Thread.Sleep(300); // if < 300 ms problems!
                    
                    byte[] msgBuff = new byte[ALIVECMD.Length + 1];
                    ClearMessageBuffer(ref msgBuff);

                    byte[] token = Encoding.ASCII.GetBytes(ALIVECMD + '&');
                    token.CopyTo(msgBuff, 0);
                    SendSynchMessage(ref msgBuff);

                    string strRsp = Encoding.ASCII.GetString(msgBuff);
                    string[] fields = strRsp.Split('&');

                    if (fields[0] != ACKCMD)
                    {
                        keepRunning =false;
                        CloseConnection();
                    }
                }   
            }
            catch (Exception)
            {
                CloseConnection();
            }
        }
        #endregion
	}
}
