// Stand-in for the Unity player (the host program): the start command. Reads typed input lines
// from the file given as the first argument, else from the terminal, and runs them (UnityPlayer).
using System;
using System.IO;

public static class Program
{
    public static int Main(string[] args)
    {
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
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
