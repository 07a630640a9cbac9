// Replacement for the maker's Daldelor.Interproc, which can't be had: the same channel over TCP on
// loopback, with only what the Daldelor Dashboard Viewer uses (see README.md for the frame format).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Daldelor.Interproc
{
    public enum ArMessageType { Connected, Disconnected, Data }

    public class ArMessageEventArgs : EventArgs
    {
        public ArMessageType Type { get; }
        public int Cmd { get; }
        public byte[] Buffer { get; }

        internal ArMessageEventArgs(ArMessageType type, int cmd, byte[] buffer)
        {
            Type = type;
            Cmd = cmd;
            Buffer = buffer;
        }
    }

    public delegate int ArMessageEventHandler(object sender, ArMessageEventArgs e);

    /// <summary>
    /// Listens on 127.0.0.1 for one host at a time and writes its port to &lt;name&gt;.port in the
    /// temp folder. Each frame (int32 command, int32 length, bytes) reaches the handler on the
    /// creating thread, and the handler's result goes back as an int32.
    /// </summary>
    public class InterProc
    {
        readonly ArMessageEventHandler handler;
        readonly SynchronizationContext context = SynchronizationContext.Current;
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public InterProc(string name, ArMessageEventHandler handler)
        {
            this.handler = handler;
            listener.Start();
            File.WriteAllText(Path.Combine(Path.GetTempPath(), name + ".port"),
                ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            new Thread(Listen) { IsBackground = true }.Start();
        }

        void Listen()
        {
            while (true)
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    var reader = new BinaryReader(client.GetStream());
                    var writer = new BinaryWriter(client.GetStream());
                    Raise(ArMessageType.Connected, 0, null);
                    try
                    {
                        while (true)
                        {
                            int cmd = reader.ReadInt32();
                            byte[] buffer = reader.ReadBytes(reader.ReadInt32());
                            writer.Write(Raise(ArMessageType.Data, cmd, buffer));
                        }
                    }
                    catch (IOException) { }
                    Raise(ArMessageType.Disconnected, 0, null);
                }
        }

        int Raise(ArMessageType type, int cmd, byte[] buffer)
        {
            var e = new ArMessageEventArgs(type, cmd, buffer);
            if (context == null) return handler(this, e);
            int result = 0;
            context.Send(state => result = handler(this, e), null);
            return result;
        }
    }
}
