using System;
using System.Diagnostics;
using System.IO;

// Runs the player as a process of its own (GameStatus is static), with a fresh or given prefs file and a fixed seed.
public static class PlayerRun
{
	public static string Root
	{
		get
		{
			string dir = AppContext.BaseDirectory;
			// Walks up from the build output to the folder holding Program.slnx. With no such
			// folder up the tree, dir becomes null and Path.Combine throws.
			while (!File.Exists(Path.Combine(dir, "Program.slnx")))
				dir = Path.GetDirectoryName(dir);
			return dir;
		}
	}

	public static string NewPrefs()
	{
		return Path.Combine(Path.GetTempPath(), "test-" + Guid.NewGuid().ToString("N") + ".prefs");
	}

	public static string Run(string script, string prefs = null, int seed = 1)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet");
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Player.dll"));
		foreach (string arg in new[] { "--prefs", prefs ?? NewPrefs(), "--seed", seed.ToString(), "--data", Path.Combine(Root, "src", "Assets") })
			start.ArgumentList.Add(arg);
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		start.StandardOutputEncoding = System.Text.Encoding.UTF8;
		using (Process p = Process.Start(start))
		{
			p.StandardInput.Write(script);
			// Closing stdin marks the end of the script for the player. Reading all of stdout
			// before WaitForExit keeps a full pipe from blocking both processes.
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}

	// The last screen printed by the run.
	public static string LastScreen(string output)
	{
		int at = output.LastIndexOf("--- screen", StringComparison.Ordinal);
		return at < 0 ? "" : output.Substring(at);
	}
}
