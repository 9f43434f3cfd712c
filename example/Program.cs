// The program's start: opens the game and reads one typed command a line until input ends.
using System;

Host.Begin();
Console.WriteLine(Host.Screen());
for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
{
    if (line.Trim() != "")
    {
        Host.Command(line);
        Console.WriteLine(Host.Screen());
    }
}
