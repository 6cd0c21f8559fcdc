using System;
using System.IO;
using System.Management;

namespace VisionToolLibrary5.Utils
{
    /// <summary>
    /// Static logger and network helpers. The log path is taken at type initialization from the
    /// current directory, so a later change of working directory does not move the log unless
    /// LogFileName is set.
    /// </summary>
    public static class LogUtilities
    {
        /// <summary>
        /// Only the exact value 1 enables writing. Any other value, not just 0, silences the log.
        /// </summary>
        private static int _debugMODE = 1;

        // Enumerativo per IP_CLASS
        enum IP_CLASSES { A, B, C, D, NONE };

        /// <summary>
        /// Directory iniziale di esecuzione dell'interprete LAVA
        /// </summary>
        private static string _initialDir = System.Environment.CurrentDirectory;

        /// <summary>
        /// Percorso completo del file di log
        /// </summary>
        private static string _logFileName = Path.Combine(_initialDir, "LogFile.txt");


        #region PROPERTIES
        /// <summary>
        /// Nome del file di log
        /// </summary>
        public static string LogFileName
        {
            get { return _logFileName; }
            set { _logFileName = value; }
        }

        /// <summary>
        /// Successione dei messaggi sul file di LOG.
        /// - 1:  Attivo.
        /// - 0:  Disattivo.
        /// </summary>
        public static int DebugMODE
        {
            get { return _debugMODE; }
            set { _debugMODE = value; }
        }
        #endregion

        /// <summary>
        /// Gestisce la scrittura su file di log di una riga vuota
        /// </summary>
        public static void PrintLogMessage()
        {
            PrintLogMessage("");
        }

        /// <summary>
        /// Gestisce la scrittura su file di log
        /// </summary>
        /// <param name="message">Stringa da scrivere su file di log</param>
        public static void PrintLogMessage(string message)
        {
            try
            {
                // Every call opens and closes the file, so nothing is buffered between messages
                // and each line is on disk once the call returns.
                if (_debugMODE == 1)
                {
                    FileInfo logFile = new FileInfo(_logFileName);

                    // An existing file is opened for append with FileShare.ReadWrite, so another
                    // process can keep the log open while lines are added.
                    if (!logFile.Exists)
                    {
                        using (FileStream logStream = logFile.Create())
                        {
                            using (StreamWriter logWriter = new StreamWriter(logStream))
                            {
                                DateTime actualTime = System.DateTime.Now;
                                // The timestamp is DateTime's default text for the current
                                // culture, then "." and the milliseconds with no padding. For
                                // example 7 ms gives ".7", not ".007".
                                logWriter.WriteLine("[" + actualTime + "." + actualTime.Millisecond + "]:\t" + message);
                            }
                        }
                    }
                    else
                    {
                        using (FileStream logStream = logFile.Open(FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                        {
                            using (StreamWriter logWriter = new StreamWriter(logStream))
                            {
                                DateTime actualTime = System.DateTime.Now;
                                logWriter.WriteLine("[" + actualTime + "." + actualTime.Millisecond + "]:\t" + message);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure is swallowed and only echoed to the console, so a bad path or
                // locked file never reaches the caller.
                System.Console.WriteLine("Eccezione nella scrittura del log file: " + e.Message);
            }
        }

        /// <summary>
        /// Gestisce la scrittura su file di log a partire da un'eccezione
        /// </summary>
        /// <param name="e">Eccezione</param>
        public static void PrintLogMessage(Exception e)
        {
            PrintLogMessage(e.Message + "\nsource: " + e.Source + "\n" + e.StackTrace);
        }

        /// <summary>
        /// Scrive nel file di log il messaggio di nodo per il parser xml non trovato
        /// </summary>
        /// <param name="toolType">il ruolo/funzione dello strumento</param>
        /// <param name="xmlNode">il nodo dell'xml riferito allo strumento di cui sopra</param>
        public static void NodeNotFoundMessage(string toolType, string xmlNode)
        {
            PrintLogMessage("XmlParser - " + toolType + ": NODE " + xmlNode + " NOT FOUND!");
        }

        /// <summary>
        /// Scrive nel file di log il messaggio di nodo per il parser xml non trovato
        /// </summary>
        /// <param name="toolType">il ruolo/funzione dello strumento</param>
        /// <param name="parserVersion">la versione dello strumento</param>
        /// <param name="xmlNode">il nodo dell'xml riferito allo strumento di cui sopra</param>
        public static void UnknownNodeFoundMessage(string toolType, string parserVersion, string xmlNode)
        {
            PrintLogMessage("XmlParser - " + toolType + " - " + parserVersion + " - FOUND UNKNOWN NODE: " + xmlNode);
        }

        /// <summary>
        /// Trova l'indirizzo IP da suggerire per la scelta indirizzo IP in visuale telecamera
        /// </summary>
        /// <param name="currentIP">IP visualizzato correntemente</param>
        /// <returns></returns>
        public static string CalculateSuggestedIP(string currentIP)
        {
            char[] delimiters = new char[] { '.' };
            string[] address = currentIP.Split(delimiters);
            int lastByte = Convert.ToInt32(address[3]);
            if (lastByte < 255)
                lastByte += 1;
            else
                lastByte -= 1;
            return address[0] + "." + address[1] + "." + address[2] + "." + lastByte;
        }

        /// <summary>
        /// Classifies by the first octet only. Every value from 224 up falls into D, and NONE is
        /// never returned. A non-numeric first part throws FormatException.
        /// </summary>
        private static IP_CLASSES GetIPClass(string ipAddress)
        {
            IP_CLASSES ipCLASS = IP_CLASSES.NONE;

            char[] delimiters = new char[] { '.' };
            string[] tempArray = ipAddress.Split(delimiters);

            int firstByte = Int32.Parse(tempArray[0]);

            if (firstByte < 128)
            {
                // Classe A: 0.0.0.0 - 127.255.255.255
                ipCLASS = IP_CLASSES.A;
            }
            else if (firstByte > 127 && firstByte < 192)
            {
                // Classe B: 128.0.0.0 - 191.255.255.255
                ipCLASS = IP_CLASSES.B;
            }
            else if (firstByte > 191 && firstByte < 224)
            {
                // Classe C: 192.0.0.0 - 223.255.255.255
                ipCLASS = IP_CLASSES.C;
            }
            else
            {
                // Classe D: 224.0.0.0 - 239.255.255.255
                ipCLASS = IP_CLASSES.D;
            }

            return ipCLASS;
        }

        /// <summary>
        /// Returns "MAC&amp;IP&amp;mask". It picks the first IP-enabled adapter whose first default
        /// gateway has the same class as its first address.
        /// </summary>
        public static string GetMyAddresses()
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = searcher.Get();

            string MACAddress = "";
            string IPAddress = "0.0.0.0";
            string SubnetMask = "0.0.0.0";

            string MACplusIP = MACAddress + "&" + IPAddress + "&" + SubnetMask;

            IP_CLASSES myIpClass = IP_CLASSES.NONE;

            bool foundIP = false;

            foreach (ManagementObject mo in moc)
            {
                string index = mo["Index"].ToString();
                int iIndex = Int32.Parse(index);

                if ((bool)mo["IPEnabled"] == true)
                {
                    MACAddress = (string)mo["MacAddress"];

                    string[] IPAddresses = (string[])mo["IPAddress"];
                    // Only the first address and the first subnet mask of each adapter are
                    // considered.
                    IPAddress = IPAddresses[0];

                    myIpClass = GetIPClass(IPAddress);

                    string[] SubnetMasks = (string[])mo["IPSubnet"];
                    SubnetMask = SubnetMasks[0];

                    // An adapter without a gateway keeps gatewayIpClass at NONE. Because
                    // GetIPClass never returns NONE, such an adapter can never match.
                    if (!IPAddress.Equals("") && !SubnetMask.Equals("") && !IPAddress.Equals("0.0.0.0"))
                    {
                        IP_CLASSES gatewayIpClass = IP_CLASSES.NONE;

                        string[] DefaultGateways = (string[])mo["DefaultIPGateway"];
                        if (DefaultGateways != null)
                            if (!DefaultGateways[0].Equals(""))
                                gatewayIpClass = GetIPClass(DefaultGateways[0]);

                        if (gatewayIpClass.Equals(myIpClass))
                        {
                            MACplusIP = MACAddress + "&" + IPAddress + "&" + SubnetMask;
                            foundIP = true;
                            break;
                        }
                    }
                }
            }

            if (!foundIP)
            {
                MACplusIP = MACAddress + "&" + IPAddress + "&" + SubnetMask;
            }

            return MACplusIP;
        }

    }
}
