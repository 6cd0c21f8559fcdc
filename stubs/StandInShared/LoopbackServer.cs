// Shared by the sensor stand-in and the simulator stand-in (SVSSocketManager), both standing in for
// programs this machine lacks: the TCP serving both do on 127.0.0.1, and the reading and reply
// writing their protocols have in common.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIns
{
    public static class LoopbackServer
    {
        /// <summary>
        /// Listens on 127.0.0.1:port and never on another interface, prints banner, and serves each
        /// client on its own background thread until it closes or breaks the connection.
        /// </summary>
        public static void Listen(int port, string banner, Action<Stream> serve)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine(banner);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client, serve)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client, Action<Stream> serve)
        {
            using (client)
            {
                try
                {
                    serve(client.GetStream());
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>count bytes; IOException when the connection closes before them.</summary>
        public static byte[] ReadExactly(Stream stream, long count)
        {
            if (count < 0) throw new IOException("negative length");
            byte[] data = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(data, offset, (int)Math.Min(count - offset, 65536));
                if (read <= 0) throw new IOException("connection closed in a binary block");
                offset += read;
            }
            return data;
        }

        /// <summary>The text in UTF-8 followed by the binary parts, as one buffer, so that a reply goes in one write.</summary>
        public static byte[] Reply(string text, params byte[][] binary)
        {
            MemoryStream reply = new MemoryStream();
            byte[] head = Encoding.UTF8.GetBytes(text);
            reply.Write(head, 0, head.Length);
            foreach (byte[] part in binary) reply.Write(part, 0, part.Length);
            return reply.ToArray();
        }
    }
}
