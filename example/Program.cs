// The host: plays the part of the Unity player for the game's scripts on the Unity engine stand-in.
// It builds scene 0, runs frames of 0.02 s and takes typed commands, one a line, from standard input.
using System;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static void Main()
        {
            Game.Start();
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Game.Run(line);
            Engine.Flush();
        }
    }
}
