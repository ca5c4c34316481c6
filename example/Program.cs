// Mr Onions in a console: one typed command a line (see README), "quit" or the end of input stops.
using System;

Console.Write(Host.start());
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
	if (line.Trim().Length > 0)
	{
		Console.Write(Host.command(line));
	}
}
