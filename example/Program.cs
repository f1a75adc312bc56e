// The example: plays the host's part for the game, from the menu and shop into the game.
// Commands come one a line from standard input, or from the file named as the argument.
using System;
using System.IO;

public static class Program
{
	public static void Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Driver driver = new Driver(Console.Out);
		// Lines after a quit are never read, and the end of input also stops the loop.
		string line;
		while (!driver.quit && (line = input.ReadLine()) != null) driver.Command(line);
	}
}
