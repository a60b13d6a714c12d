// Stand-in for the game's server (outside code, not rebuilt): it listens on a port of this
// machine, accepts the game's connections and reads the frames (Tools.DecodePackets), keeping each
// packet it received. It answers nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public sealed class GameServer : IDisposable
{
    readonly TcpListener listener;
    readonly List<byte[]> received = new List<byte[]>();
    public readonly int Port;
    /// <summary>Called with each packet as it arrives (on the server's thread).</summary>
    public Action<byte[]> OnPacket;

    /// <summary>Listens on 127.0.0.1 at the port; 0 takes a free one.</summary>
    public GameServer(int port = 0)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        new Thread(Serve) { IsBackground = true }.Start();
    }

    /// <summary>The packets received so far: each one's content, the frame taken off.</summary>
    public byte[][] Packets { get { lock (received) return received.ToArray(); } }

    /// <summary>Waits up to the milliseconds for the count of packets; answers whether they came.</summary>
    public bool WaitFor(int count, int milliseconds)
    {
        lock (received)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (received.Count < count)
            {
                TimeSpan left = end - DateTime.UtcNow;
                if (left <= TimeSpan.Zero || !Monitor.Wait(received, left)) return received.Count >= count;
            }
            return true;
        }
    }

    void Serve()
    {
        try
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Read(client)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
    }

    void Read(TcpClient client)
    {
        var stream = new List<byte>();
        byte[] chunk = new byte[4096];
        try
        {
            using (client)
            {
                int n;
                while ((n = client.GetStream().Read(chunk, 0, chunk.Length)) > 0)
                {
                    for (int i = 0; i < n; i++) stream.Add(chunk[i]);
                    byte[] packet;
                    while ((packet = Tools.DecodePackets(ref stream)) != null)
                    {
                        lock (received) { received.Add(packet); Monitor.PulseAll(received); }
                        OnPacket?.Invoke(packet);
                    }
                }
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
    }

    public void Dispose() { listener.Stop(); }
}
