// Stand-in for the Unity player (the host program): the start command. Reads typed input lines
// from the file given as the first argument, else from the terminal, and runs them (UnityPlayer).
// Beside it runs the game server stand-in at the address the game's setting names (127.0.0.1:6010),
// printing each packet it receives.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

public static class Program
{
    public static int Main(string[] args)
    {
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        GameServer server = null;
        try { server = new GameServer(6010); } catch (SocketException) { Console.WriteLine("Port 6010 is taken: no game server"); }
        if (server != null) server.OnPacket = p => Console.WriteLine("Server received type " + BitConverter.ToInt32(p, 0) + ": " + Encoding.UTF8.GetString(p, 4, p.Length - 4));
        UnityPlayer.Boot();
        string line;
        while (!UnityPlayer.Quit && (line = input.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            UnityPlayer.Run(line);
        }
        return 0;
    }
}
