using System;
using UnityEngine;

/// <summary>
/// Starts the game on the engine stand-in: lays out the first scene, then runs one typed command a line
/// until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene("start");
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Host.Run(line);
        }
    }
}
