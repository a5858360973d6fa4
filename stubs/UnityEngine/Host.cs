// A plain stand-in for the Unity engine (not Unity): the frame loop, scenes, prefabs, physics and input that a host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float step = 0.02f;
		// the scenes that Application.LoadLevel builds, by name
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		// what the stand-in printed: scenes loaded, links opened, sounds, animations, logs
		public static readonly List<string> lines = new List<string>();
		public static readonly List<GameObject> scene = new List<GameObject>();
		public static float tilt;
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static GameObject touched;
		internal static bool down, up;
		internal static string pending;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int frame;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double until; }

		static double time { get { return frame * (double)step; } }

		public static void Print(string line)
		{
			lines.Add(line);
			Console.WriteLine(line);
		}

		// an asset that a scene only references: out of the scene, it does not run
		public static GameObject Prefab(GameObject g)
		{
			scene.Remove(g);
			foreach (var c in g.transform.children) Prefab(c.gameObject);
			return g;
		}

		// the touch goes down on an object for one frame, and stays on it until it lifts
		public static void Touch(GameObject g) { touched = g; down = true; }
		public static void Lift() { up = true; }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0; i--) Frame();
		}

		public static void Load(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Print("scene " + name + " couldn't be loaded: no scene of that name");
				return;
			}
			foreach (var g in scene) g.destroyed = true;
			scene.Clear();
			routines.Clear();
			touching.Clear();
			Application.loadedLevelName = name;
			Print("scene loaded: " + name);
			build();
		}

		public static void Frame()
		{
			var live = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in live.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in live) Call(b, "FixedUpdate");
			Physics();
			foreach (var b in live) Call(b, "Update");
			foreach (var r in routines.ToList())
			{
				if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.frame < frame && r.until <= time + 1e-4 && !Advance(r)) routines.Remove(r);
			}
			GUI.drawn.Clear();
			foreach (var b in live) Call(b, "OnGUI");
			foreach (var g in doomed) Remove(g);
			doomed.Clear();
			if (up) touched = null;
			down = up = false;
			frame++;
			if (pending != null) Load(pending);
			pending = null;
		}

		// bodies move by their velocity; a body's box that starts to overlap a trigger's box sends OnTriggerEnter to both
		static void Physics()
		{
			var colliders = scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToList();
			foreach (var body in colliders.Where(c => c.rigidbody != null))
			{
				// Bodies move by their velocity alone, with no gravity and no collision response,
				// unlike Unity, where a Rigidbody falls under gravity by default.
				body.transform.position = body.transform.position + body.rigidbody.velocity * step;
				foreach (var trigger in colliders.Where(c => c.isTrigger && c != body))
				{
					if (!body.Overlaps(trigger)) touching.Remove((body, trigger));
					else if (touching.Add((body, trigger)))
					{
						foreach (var b in trigger.gameObject.components.OfType<MonoBehaviour>()) Call(b, "OnTriggerEnter", body);
						foreach (var b in body.gameObject.components.OfType<MonoBehaviour>()) Call(b, "OnTriggerEnter", trigger);
					}
				}
			}
		}

		// found by name, as Unity does, private ones too
		internal static void Call(MonoBehaviour b, string method, params object[] args)
		{
			if (!b.gameObject.activeInHierarchy) return;
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (Advance(r)) routines.Add(r);
		}

		internal static void StopRoutines(MonoBehaviour owner) { routines.RemoveAll(r => r.owner == owner); }

		static bool Advance(Routine r)
		{
			if (!r.body.MoveNext()) return false;
			var wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.until = time + (wait == null ? 0 : wait.seconds);
			return true;
		}

		static void Remove(GameObject g)
		{
			if (g.destroyed) return;
			g.destroyed = true;
			scene.Remove(g);
			foreach (var c in g.transform.children.ToList()) Remove(c.gameObject);
			g.transform.Link(null);
		}

		// a clone of the object with its children and components; fields that point into the original's hierarchy point at the clone's parts
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<object, object>();
			var clone = Copy(original, null, map);
			clone.name = original.name + "(Clone)";
			// Only public fields are carried over to the clone, while Unity's Instantiate also
			// copies private fields marked SerializeField.
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				foreach (var f in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					object v = f.GetValue(pair.Key), mapped;
					f.SetValue(pair.Value, v != null && map.TryGetValue(v, out mapped) ? mapped : v);
				}
			return clone;
		}

		static GameObject Copy(GameObject o, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(o.name) { tag = o.tag, activeSelf = o.activeSelf };
			g.transform.Link(parent);
			g.transform.local = o.transform.local;
			g.transform.rotation = o.transform.rotation;
			map[o] = g;
			map[o.transform] = g.transform;
			foreach (var c in o.components.Skip(1)) map[c] = g.Add((Component)Activator.CreateInstance(c.GetType()));
			foreach (var c in o.transform.children) Copy(c.gameObject, g.transform, map);
			return g;
		}
	}
}
