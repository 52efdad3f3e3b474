// The start: reads one command a line from standard input, runs it in the game and prints what it printed.
using System;

public static class Program
{
    public static void Main()
    {
        HostSession session = new HostSession(UnityEngine.EngineHost.PersistentDataPath);
        string line;
        while (!session.Ended && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.Write(session.Run(line));
        }
    }
}
