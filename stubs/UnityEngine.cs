// Stand-in for the Unity 4 engine: the objects, components and values that the game's scripts
// use, run by the frame loop in Host.cs. It draws nothing and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Copies the object with its components' field values into the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and without its children; Unity also accepts a
			// component and copies the whole hierarchy.
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			copy.components.Clear();
			foreach (var component in source.components)
			{
				var clone = component.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			((GameObject)obj).destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake is never called, here or by the frame loop, unlike Unity, which calls it as
			// the component is added.
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			return Host.objects.FirstOrDefault(o => o.tag == tag && !o.destroyed);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal virtual Component Clone()
		{
			return (Component)MemberwiseClone();
		}

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartCoroutine(this, routine);
		}
	}

	public sealed class Transform : Component
	{
		Transform parentTransform;
		Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// Only the parent's position is added; Unity also applies the parent's rotation and
			// scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Keeps the world position, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set { var world = position; parentTransform = value; position = world; }
		}
	}

	public sealed class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { var tagged = GameObject.FindGameObjectWithTag("MainCamera"); return tagged == null ? null : tagged.GetComponent<Camera>(); }
		}

		/// <summary>
		/// Every camera is treated as orthographic, with z only added, unlike Unity, whose cameras
		/// start as perspective and take z as the distance from the camera.
		/// </summary>
		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var at = transform.position;
			return new Vector3(at.x + (position.x / Screen.width * 2 - 1) * halfWidth,
				at.y + (position.y / Screen.height * 2 - 1) * orthographicSize, at.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var at = transform.position;
			return new Vector3(((position.x - at.x) / halfWidth + 1) / 2 * Screen.width,
				((position.y - at.y) / orthographicSize + 1) / 2 * Screen.height, position.z - at.z);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 1920 by 1080, where Unity reports the real window size.
		/// </summary>
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static int frameCount;
		internal static double now;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		internal static int? pending;

		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Host.Levels[loadedLevel].Name; } }

		public static void LoadLevel(int index)
		{
			pending = index;
		}

		public static void LoadLevel(string name)
		{
			// A name not in the list gives index -1, which Host.Load cannot index; Unity instead
			// logs an error and stays in the level.
			pending = Array.FindIndex(Host.Levels, level => level.Name == name);
		}
	}

	public enum KeyCode
	{
		None = 0,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return Host.Keys.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Host.Keys.Contains(key) && !Host.keysLastFrame.Contains(key);
		}
	}

	// Kept in a file under the user's home, one "key<TAB>value" a line.
	public static class PlayerPrefs
	{
		static string file = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs");
		static Dictionary<string, string> values;

		public static string path
		{
			get { return file; }
			set { file = value; values = null; }
		}

		// As in the engine, a script may not use PlayerPrefs while it is being constructed or its
		// fields are being initialised.
		static Dictionary<string, string> Values
		{
			get
			{
				if (new System.Diagnostics.StackTrace().GetFrames().Any(frame => frame.GetMethod() is ConstructorInfo constructor && typeof(MonoBehaviour).IsAssignableFrom(constructor.DeclaringType)))
					throw new InvalidOperationException("PlayerPrefs may not be used from a script's constructor or field initializer; use Start");
				if (values == null)
					values = File.Exists(file) ? File.ReadAllLines(file).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();
				return values;
			}
		}

		public static int GetInt(string key)
		{
			string value;
			int number;
			return Values.TryGetValue(key, out value) && int.TryParse(value, out number) ? number : 0;
		}

		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void Save()
		{
			File.WriteAllLines(file, Values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		// Both ends can come out.
		public static float Range(float min, float max)
		{
			return min + generator.Next(0, 1 << 24) / (float)((1 << 24) - 1) * (max - min);
		}

		// The upper end is left out.
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }

		// Degrees, applied about z, then x, then y, as Unity does.
		public static Quaternion Euler(float x, float y, float z)
		{
			double half = Math.PI / 360;
			double cx = Math.Cos(x * half), sx = Math.Sin(x * half);
			double cy = Math.Cos(y * half), sy = Math.Sin(y * half);
			double cz = Math.Cos(z * half), sz = Math.Sin(z * half);
			return new Quaternion
			{
				x = (float)(cy * sx * cz + sy * cx * sz),
				y = (float)(sy * cx * cz - cy * sx * sz),
				z = (float)(cy * cx * sz - sy * sx * cz),
				w = (float)(cy * cx * cz + sy * sx * sz),
			};
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public sealed class AudioSource : Component
	{
		public float pitch = 1;
		public float time;
		public bool isPlaying;

		public void Play()
		{
			time = 0;
			isPlaying = true;
		}
	}

	public sealed class Animator : Component
	{
		Dictionary<string, int> integers = new Dictionary<string, int>();

		internal override Component Clone()
		{
			var copy = (Animator)base.Clone();
			copy.integers = new Dictionary<string, int>(integers);
			return copy;
		}

		public void SetInteger(string name, int value) { integers[name] = value; }

		public int GetInteger(string name)
		{
			int value;
			return integers.TryGetValue(name, out value) ? value : 0;
		}
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
	}

	public sealed class GUIText : Component
	{
		public string text = "";
	}

	public sealed class GUISkin
	{
	}

	public static class GUI
	{
		internal static GameObject drawing;
		public static GUISkin skin;

		// Recorded for the host to show; the list is cleared each frame.
		public static void Label(Rect position, string text)
		{
			Host.Labels.Add((drawing, position, text));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
