// The player: builds the scene from the game's real classes with blank placeholders for what Unity's
// inspector would fill, runs the frame loop (Start once, then Update and OnGUI each frame) and reads
// commands, one a line, from a script file or standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

static class Player
{
	static readonly List<MonoBehaviour> scene = new List<MonoBehaviour>();
	static readonly List<GameObject> prefabs = new List<GameObject>();
	static GUITexts guiTexts;
	static float frameTime = 1f / 30f;
	static bool quit;
	static bool pressed; // the left button kept down by "press" through "wait" and "screen"
	static List<GUIDrawn> lastFrame = new List<GUIDrawn>();

	static int Main(string[] args)
	{
		string prefs = "player.prefs", script = null;
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--prefs": prefs = args[++i]; break;
				case "--data": Application.dataPath = Path.GetFullPath(args[++i]); break;
				case "--seed": UnityEngine.Random.InitState(int.Parse(args[++i])); break;
				case "--frame": frameTime = float.Parse(args[++i], CultureInfo.InvariantCulture); break;
				default: script = args[i]; break;
			}
		}
		PlayerPrefs.filePath = Path.GetFullPath(prefs);
		Application.quitHandler = () => { quit = true; };
		BuildScene();
		foreach (MonoBehaviour component in scene)
		{
			Call(component, "Start");
		}
		Frame();
		TextReader input = script == null ? Console.In : new StreamReader(script);
		string line;
		while (!quit && (line = input.ReadLine()) != null)
		{
			string[] word = line.Trim().Split(' ', 2);
			if (word[0] == "" || word[0].StartsWith("#"))
			{
				continue;
			}
			string[] arg = word.Length > 1 ? word[1].Split(' ') : new string[0];
			if (pressed && word[0] != "wait" && word[0] != "screen")
			{
				pressed = false;
				Input.mouseUp[0] = true;
				Frame();
			}
			switch (word[0])
			{
				case "click": Press(0, arg, 0f); break;
				case "rclick": Press(1, arg, 0f); break;
				case "mclick": Press(2, arg, 0f); break;
				case "hold": Press(0, arg, Number(arg[2])); break;
				case "press": Input.mousePosition = new Vector3(Number(arg[0]), Number(arg[1]), 0f); Input.mouseDown[0] = pressed = true; Frame(); break;
				case "type": GUI.typedText = word.Length > 1 ? word[1] : ""; Frame(); break;
				case "key": Input.keysDown.Add(KeyCode.Escape); Frame(); break;
				case "wait": for (float t = 0f; t < Number(arg[0]) && !quit; t += frameTime) Frame(); break;
				case "screen": PrintScreen(); break;
				case "quit": quit = true; break;
				default: Console.WriteLine("unknown command: " + line); break;
			}
		}
		Console.WriteLine("[player] end");
		return 0;
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	// Press a button at X Y, hold it for some seconds, release it on the next frame.
	static void Press(int button, string[] arg, float seconds)
	{
		Input.mousePosition = new Vector3(Number(arg[0]), Number(arg[1]), 0f);
		Input.mouseDown[button] = true;
		Input.mouseHeld[button] = true;
		Frame();
		for (float t = frameTime; t < seconds && !quit; t += frameTime)
		{
			Input.mouseHeld[button] = true;
			Frame();
		}
		Input.mouseUp[button] = true;
		Frame();
	}

	static void Frame()
	{
		if (quit)
		{
			return;
		}
		Input.mouseHeld[0] |= pressed;
		Time.deltaTime = frameTime;
		Time.time += frameTime;
		Time.frameCount++;
		foreach (MonoBehaviour component in scene)
		{
			Call(component, "Update");
		}
		GUI.drawn.Clear();
		Call(guiTexts, "OnGUI");
		lastFrame = new List<GUIDrawn>(GUI.drawn);
		MonoBehaviour.RunCoroutines();
		Array.Clear(Input.mouseDown, 0, 3);
		Array.Clear(Input.mouseUp, 0, 3);
		Array.Clear(Input.mouseHeld, 0, 3);
		Input.keysDown.Clear();
	}

	static void Call(MonoBehaviour component, string method)
	{
		MethodInfo m = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m != null)
		{
			try
			{
				m.Invoke(component, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("[error] " + component.GetType().Name + "." + method + ": " + e.InnerException);
			}
		}
	}

	static void PrintScreen()
	{
		Console.WriteLine("--- screen");
		foreach (GUIDrawn d in lastFrame)
		{
			string at = "(" + Mathf.RoundToInt(d.rect.x) + "," + Mathf.RoundToInt(d.rect.y) + ")";
			if (d.kind == "texture")
				Console.WriteLine("texture " + at + " " + (d.texture == null || d.texture.name == "" ? "(made by the game)" : d.texture.name));
			else if (d.kind == "slider")
				Console.WriteLine("slider " + at + " " + d.value.ToString("0.##", CultureInfo.InvariantCulture));
			else
				Console.WriteLine(d.kind + " " + at + " " + (d.text ?? "").Replace("\n", "\\n"));
		}
		foreach (GameObject o in GameObject.all)
		{
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
			Vector3 p = o.transform.position;
			if (sprite != null && sprite.color.a > 0.01f && Math.Abs(p.x) <= 3f && Math.Abs(p.y) <= 6f && !prefabs.Contains(o))
				Console.WriteLine("sprite " + o.name + " (" + p.x.ToString("0.##", CultureInfo.InvariantCulture) + "," + p.y.ToString("0.##", CultureInfo.InvariantCulture) + ")");
		}
		Console.WriteLine("---");
	}

	// The scene: one game object a component, every inspector field filled with a named placeholder.
	static void BuildScene()
	{
		Type[] components = { typeof(Maingame), typeof(GUITexts), typeof(SoundManager), typeof(TitleUI), typeof(NightUI),
			typeof(DayConclusion), typeof(EnemyInfoBoard), typeof(EnemyInfoBoard2), typeof(SkillBoard),
			typeof(SkillOrderTopUI), typeof(NightChoosePad) };
		foreach (Type type in components)
		{
			GameObject o = new GameObject(type.Name);
			if (type != typeof(GUITexts) && type != typeof(SoundManager))
				o.AddComponent<SpriteRenderer>();
			MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type);
			MonoBehaviour component = (MonoBehaviour)add.Invoke(o, null);
			scene.Add(component);
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				bool prefab = type == typeof(Maingame) && (field.Name == "preList" || field.Name == "blockList" || field.Name == "markList");
				bool sound = type == typeof(SoundManager);
				if (field.FieldType == typeof(GameObject))
					field.SetValue(component, Placeholder(field.Name, prefab, sound));
				else if (field.FieldType == typeof(Texture2D))
					field.SetValue(component, new Texture2D(1, 1) { name = field.Name });
				else if (field.FieldType == typeof(GameObject[]) || field.FieldType == typeof(Texture2D[]))
				{
					Array array = (Array)field.GetValue(component);
					for (int i = 0; i < array.Length; i++)
					{
						string name = field.Name + "[" + i + "]";
						array.SetValue(field.FieldType == typeof(GameObject[]) ? Placeholder(name, prefab, sound) : new Texture2D(1, 1) { name = name }, i);
					}
				}
			}
			if (type == typeof(GUITexts))
				guiTexts = component as GUITexts;
		}
	}

	static GameObject Placeholder(string name, bool prefab, bool sound)
	{
		GameObject o = new GameObject(name);
		if (sound)
		{
			o.AddComponent<AudioSource>();
			return o;
		}
		o.AddComponent<SpriteRenderer>();
		if (prefab)
		{
			if (name.StartsWith("preList"))
				o.AddComponent<EnergyObject>();
			prefabs.Add(o);
		}
		return o;
	}
}
