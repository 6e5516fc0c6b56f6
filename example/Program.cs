using System;
using UnityEngine;

// Starts the game at scene 0 and plays it from the commands typed, one a line, until the input
// ends or the game quits.
public static class Program
{
	public static void Main()
	{
		var host = new Host();
		Console.WriteLine(host.Show());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
				continue;
			if (Console.IsInputRedirected)
				Console.WriteLine("> " + line);
			Console.WriteLine(host.Do(line));
		}
	}
}
