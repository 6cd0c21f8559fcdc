/*
 * Finds devices on the local IPv4 networks over UDP, or sends them an address-change command, and
 * collects their replies. SendSyncBroadcastRequest sends the command from port-less throwaway
 * sockets to each interface's directed broadcast address and to the limited broadcast on port
 * 5091, then listens on port 5090, putting distinct reply strings into Results. The sockets,
 * endpoints, result list and _continue flag are instance state shared by that method and Stop.
 * Stop, called from another thread, closes the sockets so a blocked receive ends in the catch
 * block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Collections;
using VisionToolLibrary5.Utils;
using PelraLor;
using System.Net.NetworkInformation;
using System.Linq;

namespace BLayout
{
    public class SVSDiscoveryManager
    {
        /// <summary>
        /// The request is sent as ASCII with a trailing null byte.
        /// </summary>
        private const string FINDSVS_CMD = "SVSDISCOVER\0";
        /// <summary>
        /// Sent as "SETIPADDR&amp;" + data + "\0", so data travels exactly as the caller formats
        /// it.
        /// </summary>
        private const string CHANGEIPCONFIG_CMD = "SETIPADDR";

        /// <summary>
        /// A new send socket is created and closed for every target address, so this field only
        /// holds the latest one.
        /// </summary>
        Socket sSocket;
        Socket rSocket;
        IPEndPoint rEp;
        IPEndPoint sEp;
        /// <summary>
        /// Replies are expected on 5090 and requests go to 5091.
        /// </summary>
        int DISCOVERY_PORT_RECEIVE = 5090;
        int DISCOVERY_PORT_SEND = 5091;
        /// <summary>
        /// Holds distinct raw reply strings; it is cleared at the start of each request and Results
        /// returns this same instance, so callers see it change.
        /// </summary>
        ArrayList resultList = new ArrayList();
        bool _continue = true;

        public SVSDiscoveryManager()
        {
            sEp = new IPEndPoint(IPAddress.Broadcast, DISCOVERY_PORT_SEND);
            rEp = new IPEndPoint(IPAddress.Any, DISCOVERY_PORT_RECEIVE);
        }

        public ArrayList Results
        {
            get{return resultList;}
        }

        /// <summary>
        /// Blocks until the listening phase ends and returns true if at least one matching reply
        /// arrived; exceptions are caught and the flag as reached so far is returned. bw must allow
        /// progress reports.
        /// </summary>
        public bool SendSyncBroadcastRequest(DISCOVERY_COMMANDS command, string data, BackgroundWorker bw)
        {
            IPAddress[] ipArray = GetAllUnicastAddress();
            bool replied = false;
            _continue = true;
            
            try
            {
                bw.ReportProgress(0);

                //create socket receive
                rSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                rSocket.EnableBroadcast = true;
                // Each ReceiveFrom waits at most 6000 ms, then throws; in the FINDSVS loop this
                // timeout is the usual way listening ends unless cancellation is seen first.
                rSocket.ReceiveTimeout = 6000;
                // Binding before any request is sent leaves the reply port open when the first
                // replies come back.
                rSocket.Bind(rEp);
                //init results
                resultList.Clear();
                bw.ReportProgress(5);
                switch (command)
                {
                    case DISCOVERY_COMMANDS.FINDSVS:
                        //foreach interface broadcast findsvs
                        foreach (IPAddress ip in ipArray)
                        {
                            string address = ip.ToString();
                            string[] ipSeparate = address.Split('.');

                            if (Convert.ToInt16(ipSeparate[0]) >= 192)
                                ipSeparate[3] = "255";
                            else if (Convert.ToInt16(ipSeparate[0]) >= 127)
                            {
                                ipSeparate[2] = "255";
                                ipSeparate[3] = "255";
                            }
                         else if (Convert.ToInt16(ipSeparate[0]) < 127)
                        {
                            ipSeparate[1] = "255";
                            ipSeparate[2] = "255";
                            ipSeparate[3] = "255";
                        }
                        // The interface's real subnet mask takes precedence over the guess built
                        // above.
                        address = GetDirectedBroadcast(ip, ipSeparate[0] + "." + ipSeparate[1] + "." + ipSeparate[2] + "." + ipSeparate[3]);

                        sEp = new IPEndPoint(IPAddress.Parse(address), DISCOVERY_PORT_SEND);
                        sSocket = new Socket(ip.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
                        // Without the Broadcast option the OS refuses to send to a broadcast
                        // address.
                        sSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                        sSocket.SendTo(Encoding.ASCII.GetBytes(FINDSVS_CMD), sEp);
                        sSocket.Close();
                        }
                        //general broadcast findsvs
                        sEp = new IPEndPoint(IPAddress.Broadcast, DISCOVERY_PORT_SEND);
                        sSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                        sSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                        sSocket.SendTo(Encoding.ASCII.GetBytes(FINDSVS_CMD), sEp);
                        sSocket.Close();
                        break;

                    case DISCOVERY_COMMANDS.CHANGEIPCONFIG:
                        // For example data "x" yields the payload "SETIPADDR&x\0".
                        string chIpCommand = CHANGEIPCONFIG_CMD + "&" + data + "\0";

                        //foreach interface broadcast the change ip command
                        foreach (IPAddress ip in ipArray)
                        {
                            string address = ip.ToString();
                            string[] ipSeparate = address.Split('.');

                            // Same broadcast address guess as in the FINDSVS branch.
                            if (Convert.ToInt16(ipSeparate[0]) >= 192)
                                ipSeparate[3] = "255";
                            else if (Convert.ToInt16(ipSeparate[0]) >= 127)
                            {
                                ipSeparate[2] = "255";
                                ipSeparate[3] = "255";
                            }
                         else if (Convert.ToInt16(ipSeparate[0]) < 127)
                        {
                            ipSeparate[1] = "255";
                            ipSeparate[2] = "255";
                            ipSeparate[3] = "255";
                        }
                        address = GetDirectedBroadcast(ip, ipSeparate[0] + "." + ipSeparate[1] + "." + ipSeparate[2] + "." + ipSeparate[3]);

                        sEp = new IPEndPoint(IPAddress.Parse(address), DISCOVERY_PORT_SEND);
                        sSocket = new Socket(ip.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
                        sSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                        sSocket.SendTo(Encoding.ASCII.GetBytes(chIpCommand), sEp);
                        sSocket.Close();
                        }
                        //general broadcast of the change ip command
                        sEp = new IPEndPoint(IPAddress.Broadcast, DISCOVERY_PORT_SEND);
                        sSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                        sSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                        sSocket.SendTo(Encoding.ASCII.GetBytes(chIpCommand), sEp);
                        sSocket.Close();
                        break;
                }
                
                bw.ReportProgress(30);

                // listen to response
                string responseString = "";
                int bytesReceived = -1;
                // ReceiveFrom overwrites this with the sender's endpoint; it is not read
                // afterwards.
                EndPoint serverEp = rEp;
                // Each reply has to fit in 1024 bytes.
                byte[] receiveBuffer = new byte[1024];

                switch (command)
                {
                    case DISCOVERY_COMMANDS.FINDSVS:
                        // listen to response
                        while (_continue)
                        {
                            // Any datagram sent to port 5090 arrives here, not only replies to
                            // this request.
                            bytesReceived = rSocket.ReceiveFrom(receiveBuffer, ref serverEp);
                            responseString = Encoding.ASCII.GetString(receiveBuffer, 0, bytesReceived);
                            
                            LogUtilities.PrintLogMessage("BROADCAST REPLY: " + responseString);
                            // Fields are separated by '&'; only the first is checked,
                            // case-insensitively, and the whole string is stored.
                            string[] discoverFields = responseString.Split('&');

                            if (discoverFields[0].ToUpper().Equals("SVSDISCOVERREPLY"))
                            {
                                // A device answering both the directed and the limited broadcast
                                // sends identical strings, which are kept once.
                                if (!resultList.Contains(responseString))
                                {
                                    resultList.Add(responseString);
                                }
                                replied = true;
                            }
                            // Cancellation is only checked after a datagram arrives, so a cancel
                            // waits for the next packet or the timeout.
                            if (bw.CancellationPending)
                            {
                                _continue = false;
                            }
                        }
                        break;

                    case DISCOVERY_COMMANDS.CHANGEIPCONFIG:
                       // listen to response

                        bytesReceived = rSocket.ReceiveFrom(receiveBuffer, ref serverEp);
                        responseString = Encoding.ASCII.GetString(receiveBuffer, 0, bytesReceived);

                        LogUtilities.PrintLogMessage("CHANGEIPCONFIGREPLY: " + responseString);
                        string[] changeIpFields = responseString.Split('&');

                        if (changeIpFields[0].ToUpper().Equals("SETIPADDROK"))
                        {
                            if (!resultList.Contains(responseString))
                            {
                                resultList.Add(responseString);
                            }
                            replied = true;
                        }

                        break;
                }
                
                bw.ReportProgress(90);
                // Closing frees port 5090 so the next call can bind it again.
                rSocket.Close();
                bw.ReportProgress(100);

            }
            catch(Exception e)
            {
                // Reached on a receive timeout, on closure by Stop, or on any send error; the
                // worker is then cancelled and replied is returned as it stood.
                if (sSocket != null)
                    sSocket.Close();
                if (rSocket != null)
                    rSocket.Close();
                bw.ReportProgress(100);
                bw.CancelAsync();
                Console.WriteLine("Eccezione in Discovery: " + e.Message);
            }
            return replied;
        }

        public void Stop(BackgroundWorker bw)
        {
            // Closing rSocket while ReceiveFrom is blocked makes it throw, which ends
            // SendSyncBroadcastRequest through its catch block.
            _continue = false;
            if (sSocket != null)
                sSocket.Close();
            if (rSocket != null)
                rSocket.Close();
            bw.ReportProgress(100);
            bw.CancelAsync();
            Console.WriteLine("Discopvery fermato");
        }

        #region eventi

        // Declare the SVSeventHandler delegate.
        public delegate void SVSEventHandler(object sender, SVSEventArgs re);

        // Declare the event.
        public event SVSEventHandler SVSEvent;

        // Declare the virtual method that notifies event subscribers.

        public virtual void ActivateSVSEvent(SVSEventArgs evtArgs)
        {
            // The event is raised only when at least one handler is attached, with this manager as
            // sender.
            if (SVSEvent != null)
            {
                SVSEvent(this, evtArgs);
            }
        }
        #endregion

        /// <summary>
        /// returns a list of all host unicast addresses
        /// </summary>
        public static IPAddress[] GetAllUnicastAddress()
        {
            // Collects the IPv4 unicast addresses of every interface, with no check of interface
            // status.
            List<IPAddress> ips = new List<IPAddress>();
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface netInterface in interfaces)
            {
                IPInterfaceProperties ipProps = netInterface.GetIPProperties();
                foreach (IPAddressInformation addr in ipProps.UnicastAddresses)
                {
                    // Prints every address, including those filtered out next.
                    Console.WriteLine(addr.Address);
                    // IPv6 is excluded because callers split addresses on '.' and parse the first
                    // octet as a number.
                    if (!IPAddress.IsLoopback(addr.Address) && addr.Address.AddressFamily != AddressFamily.InterNetworkV6)
                        ips.Add(addr.Address);
                }
            }

            return ips.ToArray();
        }

        /// <summary>
        /// The directed broadcast address of the interface that holds ip, from its subnet mask;
        /// classAddress, the guess from the first octet, when the mask is not known.
        /// </summary>
        private static string GetDirectedBroadcast(IPAddress ip, string classAddress)
        {
            // Looks up the interface that owns ip again to read its subnet mask.
            foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
                foreach (UnicastIPAddressInformation addr in netInterface.GetIPProperties().UnicastAddresses)
                    if (addr.Address.Equals(ip) && addr.IPv4Mask != null && !addr.IPv4Mask.Equals(IPAddress.Any))
                    {
                        byte[] ipBytes = ip.GetAddressBytes();
                        byte[] maskBytes = addr.IPv4Mask.GetAddressBytes();
                        for (int i = 0; i < ipBytes.Length && i < maskBytes.Length; i++)
                            ipBytes[i] = (byte)(ipBytes[i] | ~maskBytes[i]);
                        return new IPAddress(ipBytes).ToString();
                    }
            return classAddress;
        }

        /// <summary>
        /// Selects both the payload that is sent and the reply prefix that counts as an answer.
        /// </summary>
        public enum DISCOVERY_COMMANDS
        {
            FINDSVS,
            CHANGEIPCONFIG
        }
    }
    
}
