// The start: runs the game's scenes on the engine stand-in and reads the player's input as typed commands,
// one a line from stdin (blank lines and lines starting with # are skipped).
//   wait SECONDS | tap NAME | swipe NAME DX DY | click X Y | type NAME TEXT | slide NAME VALUE | scene NAME | show | quit
// The first argument names the scene to start with (default "Main Menu").
using System;

namespace Example
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			var player = new Player(Console.Out);
			player.Start(args.Length > 0 ? args[0] : "Main Menu");
			string line;
			while ((line = Console.ReadLine()) != null)
				if (!player.Execute(line)) break;
		}
	}
}
