// A stand-in for the Unity engine: the application, the system, the screen, WWW and Debug.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsPlayer,
		Android
	}

	public enum OperatingSystemFamily
	{
		Other,
		Windows
	}

	public static class Application
	{
		// Set by the player: the game's Assets folder.
		public static string dataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "src", "Assets");

		public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

		// This build stands for the Windows player.
		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }

		// For the player: what Quit does; with none set, Quit ends the process.
		public static Action quitHandler;

		public static void Quit()
		{
			if (quitHandler != null)
				quitHandler();
			else
				Environment.Exit(0);
		}

		public static void OpenURL(string url)
		{
			// Only prints the URL, where Unity opens it in the browser.
			Console.WriteLine("[url] " + url);
		}
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Fixed to Windows, where Unity reports the running system.
		/// </summary>
		public static OperatingSystemFamily operatingSystemFamily { get { return OperatingSystemFamily.Windows; } }
	}

	public static class Screen
	{
		// The window's size: nothing to do.
		public static void SetResolution(int width, int height, bool fullscreen)
		{
		}
	}

	// Reads a file:// URL at once; anything else, or a file that cannot be read, sets error.
	public class WWW
	{
		public string text { get; } = "";
		public string error { get; }

		public WWW(string url)
		{
			if (!url.StartsWith("file://"))
			{
				error = "cannot read " + url;
				return;
			}
			try
			{
				text = File.ReadAllText(url.Substring("file://".Length));
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		// The file was read whole at once: nothing is left open.
		public void Dispose()
		{
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
