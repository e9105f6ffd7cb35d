// The player: boots the game's first scene, then reads one command a line from standard input (see README.md).
using System;
using UnityEngine;

Commands.RealTime = true;
Game.Boot();
string line;
while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
{
    if (line.Trim() == "quit") break;
    Commands.Run(line);
}
