// Stand-in for the Unity engine's player loop: the driver through which a host (the example, the
// tests) does what the engine and a player would: run frames, tap, drag, make colliders overlap or
// part, press a key, and hear of a level load so that it can build that scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal sealed class Invocation
		{
			public readonly MonoBehaviour owner;
			public readonly string method;
			public float due;
			public readonly float repeat;

			public Invocation(MonoBehaviour owner, string method, float due, float repeat)
			{
				this.owner = owner;
				this.method = method;
				this.due = due;
				this.repeat = repeat;
			}
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static readonly List<KeyValuePair<Collider2D, Collider2D>> touching = new List<KeyValuePair<Collider2D, Collider2D>>();
		static readonly List<KeyValuePair<Collider2D, Collider2D>> entering = new List<KeyValuePair<Collider2D, Collider2D>>();
		const float physicsStep = 0.02f;
		static float physicsTime;
		static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static float realTime;
		internal static string levelToLoad;

		/// <summary>Raised after a level load has ended the old scene, with the new level's name.</summary>
		public static event Action<string> LevelLoaded;
		public static bool QuitCalled { get; internal set; }
		public static readonly List<string> OpenedUrls = new List<string>();

		/// <summary>One frame of the given seconds: Start, a physics step (trigger enters and stays) for each 0.02 s of scaled time,
		/// Update, due Invokes, coroutines, then destroys and a level load. A script's exception is logged and the frame goes on.</summary>
		public static void Frame(float seconds)
		{
			realTime += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			keysDown = new HashSet<KeyCode>(keysPressed);
			keysPressed.Clear();

			foreach (MonoBehaviour b in Running().Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			for (physicsTime += Time.deltaTime; physicsTime >= physicsStep - 1e-5f; physicsTime -= physicsStep)
			{
				foreach (KeyValuePair<Collider2D, Collider2D> pair in touching.ToList())
				{
					if (!Live(pair.Key) || !Live(pair.Value)) continue;
					string message = entering.Remove(pair) ? "OnTriggerEnter2D" : "OnTriggerStay2D";
					Dispatch(pair.Key.gameObject, message, pair.Value);
					Dispatch(pair.Value.gameObject, message, pair.Key);
				}
			}
			foreach (MonoBehaviour b in Running().Where(b => b.started)) b.Call("Update");
			RunInvokes();
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> c in coroutines.ToList())
			{
				if (coroutines.Contains(c) && !Step(c.Value)) coroutines.Remove(c);
			}
			EndOfFrame();
		}

		/// <summary>Runs frames of the given step until the seconds have passed.</summary>
		public static void Run(float seconds, float step = 0.02f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += step) Frame(step);
		}

		public static void Press(GameObject go)
		{
			if (Tappable(go)) Dispatch(go, "OnMouseDown", null);
		}

		public static void Drag(GameObject go, Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			if (go.activeInHierarchy) Dispatch(go, "OnMouseDrag", null);
		}

		public static void Release(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			Dispatch(go, "OnMouseUp", null);
			if (Tappable(go)) Dispatch(go, "OnMouseUpAsButton", null);
		}

		/// <summary>A tap: press, then release.</summary>
		public static void Tap(GameObject go)
		{
			Press(go);
			Release(go);
		}

		/// <summary>Makes the two colliders overlap: OnTriggerEnter2D to both sides now (while paused, at the first physics step),
		/// OnTriggerStay2D each physics step after.</summary>
		public static void Touch(GameObject a, GameObject b)
		{
			Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
			if (!Live(ca) || !Live(cb) || touching.Any(p => p.Key == ca && p.Value == cb)) return;
			KeyValuePair<Collider2D, Collider2D> pair = new KeyValuePair<Collider2D, Collider2D>(ca, cb);
			touching.Add(pair);
			if (Time.timeScale == 0f)
			{
				entering.Add(pair);
				return;
			}
			Dispatch(a, "OnTriggerEnter2D", cb);
			Dispatch(b, "OnTriggerEnter2D", ca);
		}

		public static void Part(GameObject a, GameObject b)
		{
			Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
			Predicate<KeyValuePair<Collider2D, Collider2D>> same = p => (p.Key == ca && p.Value == cb) || (p.Key == cb && p.Value == ca);
			if (touching.RemoveAll(same) == 0) return;
			if (entering.RemoveAll(same) == 0 && Live(ca) && Live(cb))
			{
				Dispatch(a, "OnTriggerExit2D", cb);
				Dispatch(b, "OnTriggerExit2D", ca);
			}
		}

		/// <summary>Input.GetKeyDown answers true for this key during the next frame.</summary>
		public static void PressKey(KeyCode key) { keysPressed.Add(key); }

		/// <summary>For tests: no objects, no prefs, time 0, timeScale 1, nothing recorded.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList()) Remove(go);
			destroyQueue.Clear();
			invokes.Clear();
			coroutines.Clear();
			touching.Clear();
			entering.Clear();
			physicsTime = 0f;
			keysPressed.Clear();
			keysDown.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = realTime = 0f;
			Time.timeScale = 1f;
			AudioListener.pause = false;
			Application.loadedLevelName = null;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			levelToLoad = null;
			LevelLoaded = null;
			QuitCalled = false;
			OpenedUrls.Clear();
			Input.mousePosition = Vector3.zero;
			MyAdsManager.Reset();
		}

		/// <summary>Calls the method on each MonoBehaviour of an active object; true when one had it.</summary>
		internal static bool Dispatch(GameObject go, string method, object value)
		{
			bool received = false;
			if (!go.activeInHierarchy) return false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) received |= b.Call(method, value);
			return received;
		}

		/// <summary>One step of a coroutine; an exception is logged and ends it.</summary>
		internal static bool Step(IEnumerator routine)
		{
			try
			{
				return routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return false;
			}
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList())
				.Where(b => b.enabled && b.gameObject.activeInHierarchy);
		}

		static bool Live(Collider2D c) { return c != null && c.enabled && c.gameObject.activeInHierarchy; }

		static bool Tappable(GameObject go) { return go.activeInHierarchy && Live(go.GetComponent<Collider2D>()); }

		static void RunInvokes()
		{
			Invocation next;
			while ((next = invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).FirstOrDefault()) != null)
			{
				if (next.repeat > 0f) next.due += next.repeat;
				else invokes.Remove(next);
				next.owner.Call(next.method);
			}
		}

		static void EndOfFrame()
		{
			foreach (Object o in destroyQueue.ToList()) Remove(o);
			destroyQueue.Clear();
			string level = levelToLoad;
			levelToLoad = null;
			if (level != null) foreach (GameObject go in objects.Where(o => !o.keepOnLoad).ToList()) Remove(go);
			invokes.RemoveAll(i => i.owner == null);
			coroutines.RemoveAll(k => k.Key == null);
			if (level == null) return;
			touching.Clear();
			entering.Clear();
			Application.loadedLevelName = level;
			if (LevelLoaded != null) LevelLoaded(level);
		}

		static void Remove(Object o)
		{
			o.destroyed = true;
			if (o is GameObject go)
			{
				foreach (Component part in go.components) part.destroyed = true;
				objects.Remove(go);
			}
			else if (o is Component c) c.gameObject.components.Remove(c);
		}
	}
}
