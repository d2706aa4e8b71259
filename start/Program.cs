using System;

// The start: plays the engine's part. It boots the game, then reads one command a line from
// standard input (see GameStart.Run); at the end of input the game quits.
public static class Program
{
	public static int Main(string[] args)
	{
		GameStart.Boot();
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) {
				continue;
			}
			Console.WriteLine("> " + line.Trim());
			string output = GameStart.Run(line);
			if (output.Length > 0) {
				Console.WriteLine(output);
			}
		}
		GameStart.Quit();
		return 0;
	}
}
