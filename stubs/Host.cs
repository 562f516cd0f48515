// The Unity player's side of the engine stand-in: the scene and its frame loop, with what the host
// program feeds in (the level list, held keys, a click) and reads out (the objects, the labels).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		sealed class Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public int frame;
			public double resumeAt;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static HashSet<KeyCode> keysLastFrame = new HashSet<KeyCode>();
		static Vector3? click;

		// The levels in build order, each with the code that builds its objects.
		public static (string Name, Action Build)[] Levels;
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		public static readonly List<(GameObject drawer, Rect position, string text)> Labels = new List<(GameObject, Rect, string)>();

		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

		// Keeps an object out of the scene, for Instantiate to copy.
		public static GameObject Prefab(GameObject original)
		{
			objects.Remove(original);
			return original;
		}

		public static void Load(int index)
		{
			objects.Clear();
			coroutines.Clear();
			Physics2D.contacts.Clear();
			Application.loadedLevel = index;
			Levels[index].Build();
		}

		// Clicks at this screen point in the next frame.
		public static void Click(float x, float y)
		{
			click = new Vector3(x, y, 0);
		}

		// One frame: 1/60 s of game time, scaled by Time.timeScale.
		public static void Frame()
		{
			Time.frameCount++;
			float deltaTime = Time.timeScale / 60;
			Time.now += deltaTime;
			foreach (var behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			if (click.HasValue)
				Press(Camera.main.ScreenToWorldPoint(click.Value));
			click = null;
			if (deltaTime > 0)
				Physics2D.Step(deltaTime);
			foreach (var behaviour in Behaviours().Where(b => b.started))
				Call(behaviour, "Update");
			foreach (var coroutine in coroutines.ToList())
				if (coroutine.frame < Time.frameCount && Time.now >= coroutine.resumeAt - 1e-6 && !coroutine.owner.gameObject.destroyed)
					Run(coroutine);
			Labels.Clear();
			foreach (var behaviour in Behaviours().Where(b => b.started))
			{
				GUI.drawing = behaviour.gameObject;
				Call(behaviour, "OnGUI");
			}
			foreach (var source in objects.SelectMany(o => o.components.OfType<AudioSource>()).Where(s => s.isPlaying))
				source.time += 1f / 60;
			objects.RemoveAll(o => o.destroyed);
			coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
			keysLastFrame = new HashSet<KeyCode>(Keys);
			if (Application.pending.HasValue)
				Load(Application.pending.Value);
			Application.pending = null;
		}

		// As Unity does on quitting: OnApplicationQuit on every behaviour, then PlayerPrefs saved.
		public static void Quit()
		{
			foreach (var o in Objects.ToList())
				Send(o, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Press(Vector3 point)
		{
			var hit = Objects.FirstOrDefault(o => o.components.OfType<BoxCollider2D>().Any(collider =>
			{
				var box = collider.Box();
				return Math.Abs(point.x - box.x) <= box.halfWidth && Math.Abs(point.y - box.y) <= box.halfHeight;
			}));
			if (hit != null)
				Send(hit, "OnMouseDown");
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Run(coroutine);
		}

		// Runs to the next yield; WaitForSeconds waits game time, anything else a frame.
		static void Run(Coroutine coroutine)
		{
			bool more;
			try
			{
				more = coroutine.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e);
				more = false;
			}
			if (!more)
			{
				coroutines.Remove(coroutine);
				return;
			}
			var wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.frame = Time.frameCount;
			coroutine.resumeAt = Time.now + (wait == null ? 0 : wait.seconds);
		}

		internal static void Send(GameObject target, string message, params object[] args)
		{
			foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
				Call(behaviour, message, args);
		}

		// Script methods are found by name, as Unity does; a Start that returns IEnumerator runs as a coroutine.
		static void Call(MonoBehaviour behaviour, string message, params object[] args)
		{
			var key = (behaviour.GetType(), message);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				var routine = method.Invoke(behaviour, args) as IEnumerator;
				if (routine != null)
					behaviour.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}
	}
}
