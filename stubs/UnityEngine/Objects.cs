// A stand-in for the Unity engine: game objects, components, coroutines, sprites, textures and sound.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";

		// The object leaves the scene (a game object takes its children with it).
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				GameObject.all.Remove(go);
				foreach (GameObject child in GameObject.all.ToArray())
					if (child.transform.parent == go.transform)
						Destroy(child);
			}
			else if (obj is Component c && c.gameObject != null)
				c.gameObject.components.Remove(c);
		}

		// A clone of the original: a new game object with its own transform and copies of the other components.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
		{
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
			{
				if (c is Transform)
					continue;
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.transform.parent = parent;
			clone.transform.position = position;
			return clone;
		}
	}

	public class GameObject : Object
	{
		// For the player: every game object in the scene (a destroyed one leaves it).
		public static readonly List<GameObject> all = new List<GameObject>();

		// For the player: this object's components, its Transform first.
		public readonly List<Component> components = new List<Component>();

		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		class Running
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
		}
		static readonly List<Running> running = new List<Running>();

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		// Runs the routine up to its first yield now; RunCoroutines goes on with it.
		public void StartCoroutine(IEnumerator routine)
		{
			Running r = new Running { owner = this, routine = routine };
			if (Step(r))
				running.Add(r);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			running.RemoveAll(r => r.routine == routine);
		}

		// For the player, once a frame: each running coroutine goes on to its next yield (any yielded value
		// waits one frame; a yielded IEnumerator is run to its end at once). Those of destroyed objects stop.
		public static void RunCoroutines()
		{
			foreach (Running r in running.ToArray())
				if ((r.owner.gameObject != null && !GameObject.all.Contains(r.owner.gameObject)) || !Step(r))
					running.Remove(r);
		}

		// One step; false when the routine has ended.
		static bool Step(Running r)
		{
			if (!r.routine.MoveNext())
				return false;
			if (r.routine.Current is IEnumerator nested)
				while (nested.MoveNext())
				{
				}
			return true;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		// Setting the parent keeps the world position, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform = value;
				position = world;
			}
		}

		// The world position: the parents' positions and scales applied (rotation is not kept).
		public Vector3 position
		{
			get
			{
				if (parentTransform == null)
					return localPosition;
				Vector3 s = parentTransform.worldScale;
				Vector3 p = parentTransform.position;
				return new Vector3(p.x + localPosition.x * s.x, p.y + localPosition.y * s.y, p.z + localPosition.z * s.z);
			}
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 s = parentTransform.worldScale;
				Vector3 p = parentTransform.position;
				localPosition = new Vector3((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
			}
		}

		Vector3 worldScale
		{
			get
			{
				if (parentTransform == null)
					return localScale;
				Vector3 s = parentTransform.worldScale;
				return new Vector3(localScale.x * s.x, localScale.y * s.y, localScale.z * s.z);
			}
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Sprite sprite;
		public int sortingOrder;
	}

	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { name = texture.name };
		}
	}

	public class Texture2D : Object
	{
		readonly Color[] pixels;

		public int width { get; }
		public int height { get; }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && x < width && y >= 0 && y < height)
				pixels[y * width + x] = color;
		}

		// Unity uploads the pixels to the graphics card here; there is none.
		public void Apply()
		{
		}
	}

	public class AudioSource : Component
	{
		public float volume = 1f;

		public void Play()
		{
			Console.WriteLine("[sound] " + gameObject.name);
		}

		// No sound is heard, so there is nothing to stop.
		public void Stop()
		{
		}
	}
}
