using System;

/// <summary>
/// The start: loads the main menu and plays the commands read from standard input, one a line.
/// </summary>
class Program {
	static void Main () {
		Game game = new Game ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			game.Command (line, Console.Out);
	}
}
