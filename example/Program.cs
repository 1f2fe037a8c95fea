// Starts the game in the console; Host does the engine's part. One command a line, a status line after each.
using System;

var host = new Host();
Console.WriteLine(host.Status());
string line;
while (!host.quit && (line = Console.ReadLine()) != null)
    Console.WriteLine(host.Run(line));
