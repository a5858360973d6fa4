// A plain stand-in for the Unity engine (not Unity): its objects and components, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Objects, components and transforms that the host loop drives; a new object joins the scene
	/// at once, and destruction waits for the end of the frame.
	/// </summary>
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a GameObject can be cloned here, unlike Unity, which also clones a component
		/// together with its object; any other argument makes this cast throw.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var clone = Host.Clone((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>
		/// A component passed here is ignored, unlike Unity, which removes it from its object.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject g) Host.doomed.Add(g);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelf = true, destroyed;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }
		internal Component Add(Component c) { c.go = this; components.Add(c); return c; }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { activeSelf = value; } }
		public void SetActive(bool value) { activeSelf = value; }
		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public static GameObject Find(string name) { return Host.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public AudioSource audio { get { return go.audio; } }
		public Animation animation { get { return go.animation; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Host.StartRoutine(this, routine); }

		public void StopAllCoroutines() { Host.StopRoutines(this); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { StartCoroutine(Repeat(methodName, time, repeatRate)); }

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Host.Call(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public sealed class Transform : Component
	{
		internal Vector3 local;
		internal Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;

		// a child follows its parent's moves
		public Vector3 position
		{
			// Parent rotation and scale are ignored, unlike Unity, where a child's world position
			// turns and scales with its parent.
			get { return up == null ? local : up.position + local; }
			set { local = up == null ? value : value - up.position; }
		}

		// setting parent keeps the world position
		public Transform parent
		{
			get { return up; }
			set { var p = position; Link(value); position = p; }
		}

		internal void Link(Transform p)
		{
			if (up != null) up.children.Remove(this);
			up = p;
			if (p != null) p.children.Add(this);
		}
	}

	public sealed class Renderer : Component
	{
		public bool enabled = true;
	}

	public sealed class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			Host.Print("sound: " + go.name + " plays " + (clip == null ? "nothing" : clip.name)); // from the start, as Unity restarts a playing clip
			isPlaying = true;
		}

		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { Host.Print("sound: " + clip.name); }
	}

	public sealed class Animation : Component
	{
		public string playing;

		public void Play() { Play("default"); }

		public void Play(string animation)
		{
			if (playing != animation) Host.Print("animation: " + go.name + " " + animation);
			playing = animation;
		}
	}

	public sealed class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(Vector3 force) { velocity = velocity + force * (Time.deltaTime / mass); }
	}

	public sealed class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(Collider o)
		{
			Vector3 d = transform.position + center - o.transform.position - o.center, s = size + o.size;
			return Math.Abs(d.x) * 2 < s.x && Math.Abs(d.y) * 2 < s.y && Math.Abs(d.z) * 2 < s.z;
		}
	}

	public sealed class Camera : Component
	{
		public static Camera main
		{
			get { return Host.scene.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		/// <summary>
		/// The screen point is taken as a world point, unlike Unity, which maps pixels through the
		/// camera's projection.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, position - transform.position); }
	}

	public sealed class AudioClip : Object { }
	public sealed class Texture2D : Object { }

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
