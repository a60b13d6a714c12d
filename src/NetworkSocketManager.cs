using System;
using System.Net.Sockets;
using System.Text;
using UnityEngine;

/// <summary>
/// The game's client of the game server: each message goes out as one packet framed by
/// Tools.EncodePacket, carrying the message type (4 bytes) and the UTF-8 text. Host and Port are
/// settings; they point at this machine.
/// </summary>
public class NetworkSocketManager : MonoBehaviour
{
    public string Host = "127.0.0.1";
    public int Port = 6010;
    TcpClient client;

    public void Send(int MsgType, string Msg)
    {
        if (client == null || !client.Connected)
        {
            client = new TcpClient(Host, Port);
        }
        byte[] text = Encoding.UTF8.GetBytes(Msg);
        byte[] data = new byte[4 + text.Length];
        Buffer.BlockCopy(BitConverter.GetBytes(MsgType), 0, data, 0, 4);
        Buffer.BlockCopy(text, 0, data, 4, text.Length);
        byte[] packet = Tools.EncodePacket(data);
        client.GetStream().Write(packet, 0, packet.Length);
    }
    void OnDestroy()
    {
        if (client != null)
        {
            client.Close();
        }
    }
}
