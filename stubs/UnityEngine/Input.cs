// A stand-in for the Unity engine: the frame's time and input, both set by the player each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		// Set by the player: seconds since the start, this frame's length, frames so far.
		public static float time { get; set; }
		public static float deltaTime { get; set; }
		public static int frameCount { get; set; }
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		// Set by the player: the pointer in screen coordinates (origin bottom-left, y up).
		public static Vector3 mousePosition { get; set; }

		// Set by the player, indexed by button (0 left, 1 right, 2 middle): held this frame, pressed this frame, released this frame.
		public static readonly bool[] mouseHeld = new bool[3];
		public static readonly bool[] mouseDown = new bool[3];
		public static readonly bool[] mouseUp = new bool[3];

		// Set by the player: the keys pressed this frame.
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		// Set by the player: the fingers on the screen.
		public static int touchCount { get; set; }

		public static bool GetMouseButton(int button) { return mouseHeld[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}
}
