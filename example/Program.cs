// Starts the game at its first scene, Menu_TrainSim, as a Unity build does, and runs the commands
// read from standard input, one a line. --prefs FILE names the PlayerPrefs file.
using System;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string prefs = "truckgame.prefs";
			for (int i = 0; i < args.Length; i++) {
				if (args[i] == "--prefs" && i + 1 < args.Length) {
					prefs = args[++i];
				} else {
					Console.WriteLine(args[i] + ": ignored; the game starts at Menu_TrainSim");
				}
			}
			Host host = new Host(prefs);
			host.Load("Menu_TrainSim");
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
