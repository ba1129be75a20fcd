using System;
using System.IO;

/// <summary>
/// What the game prints, for the tests whose job's effect is a print.
/// </summary>
static class Captured
{
	public static string Output(Action run)
	{
		TextWriter old = Console.Out;
		StringWriter s = new StringWriter();
		Console.SetOut(s);
		try {
			run();
		} finally {
			Console.SetOut(old);
		}
		return s.ToString();
	}
}
