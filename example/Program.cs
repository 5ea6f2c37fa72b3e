using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Engine.Echo = Console.WriteLine;
        Host.Start(args.Length > 0 ? string.Join(" ", args) : "01 - Load", "player.prefs");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Host.Run(line);
        Application.Quit();
    }
}
