// Drives the example's host with typed commands, as a player would, each game with its own PLAYERPREFS file.
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	public static string prefsPath;

	public static string start(string prefs = null)
	{
		// Each game gets a fresh file, so no test sees another's records.
		prefsPath = Path.Combine(Path.GetTempPath(), "mronions-" + Guid.NewGuid() + ".prefs");
		File.WriteAllText(prefsPath, prefs ?? "");
		return again();
	}

	// a new run of the program on the same PLAYERPREFS file
	public static string again()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefsPath);
		return Host.start();
	}

	public static string run(params string[] commands)
	{
		return string.Concat(commands.Select(Host.command));
	}

	// from the title, through the level list, to the moment input is allowed
	public static string play(int row)
	{
		// Rows are 35 apart, so row 1 is clicked at y 15 and row 4 at 120. The 1.3 s wait lets
		// get-ready pass.
		return run("click 200 100", "click 100 " + (row * 35 - 20), "wait 1.3");
	}

	public static string show(string name)
	{
		return run("show " + name).Split('\n').First(line => line.StartsWith(name + ":"));
	}

	public static string prefs()
	{
		return File.ReadAllText(prefsPath);
	}
}
