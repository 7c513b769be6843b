// Starts the game at its start menu and reads the host's commands from standard input, one a line.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Host.Echo = true;
        Host.Start("StartMenu");
        string line;
        while (!PlayerLoop.HasQuit && (line = Console.ReadLine()) != null)
        {
            Host.Run(line);
        }
    }
}
