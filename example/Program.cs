// Starts the game with the scene named on the command line (Menu_TrainSim when none) and runs the
// commands read from standard input, one a line. --prefs FILE names the PlayerPrefs file.
using System;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string scene = "Menu_TrainSim", prefs = "truckgame.prefs";
			for (int i = 0; i < args.Length; i++) {
				if (args[i] == "--prefs" && i + 1 < args.Length) {
					prefs = args[++i];
				} else {
					scene = args[i];
				}
			}
			Host host = new Host(prefs);
			host.Load(scene);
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
