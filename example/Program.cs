// Starts the game at its first scene, Menu_TrainSim, as a Unity build does, and runs the commands
// read from standard input, one a line. --prefs FILE names the PlayerPrefs file. `helpers URL`
// runs the example of the library parts (Helpers.cs) instead of the game.
using System;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string prefs = "truckgame.prefs", url = null;
			for (int i = 0; i < args.Length; i++) {
				if (args[i] == "--prefs" && i + 1 < args.Length) {
					prefs = args[++i];
				} else if (args[i] == "helpers" && i + 1 < args.Length) {
					url = args[++i];
				} else {
					Console.WriteLine(args[i] + ": ignored; the game starts at Menu_TrainSim");
				}
			}
			Host host = new Host(prefs);
			if (url != null) {
				Helpers.Run(host, url);
			} else {
				host.Load("Menu_TrainSim");
			}
			string line;
			while ((line = Console.ReadLine()) != null) {
				try {
					if (!host.Run(line)) {
						return 0;
					}
				} catch (Exception e) {
					Console.WriteLine("exception: " + e);
				}
			}
			host.Run("quit");
			return 0;
		}
	}
}
