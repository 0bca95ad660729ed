// Starts the game in scene Menu and runs it from typed commands, one a line (see README.md).
using System;
using System.IO;

public static class Program
{
	public static void Main()
	{
		string data = Environment.GetEnvironmentVariable("GAME_DATA");
		if (string.IsNullOrEmpty(data))
		{
			data = Path.Combine(Directory.GetCurrentDirectory(), "data");
		}
		Host host = new Host(data, Environment.GetEnvironmentVariable("STATEMENT_LINK"), Environment.GetEnvironmentVariable("NOUN_LINK"));
		Console.Write(host.Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() != string.Empty)
			{
				Console.Write(host.Run(line.Trim()));
			}
		}
	}
}
