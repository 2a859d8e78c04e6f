// The start: builds the game's scenes on the stand-in engine and plays the commands read from
// standard input, one a line, until the input ends or the game quits (see README.md).
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        var session = new Session();
        Console.WriteLine("scene " + Engine.SceneName);
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
            Console.WriteLine(session.Run(line));
        if (Engine.HasQuit) Console.WriteLine("the game quit");
    }
}
