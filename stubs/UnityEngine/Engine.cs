// Stands in for the Unity engine: input, time, screen, scene loading, the inspector's attributes
// and Host, the engine's frame loop; see README.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum KeyCode { A, D, S, P, R, LeftArrow, RightArrow, DownArrow }

	public static class Input {
		internal static KeyCode[] down = new KeyCode[0];

		/// <summary>
		/// True only in the frame in which the key went down.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) {
			return Array.IndexOf(down, key) >= 0;
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Screen {
		public static int width = 1920, height = 1080;
	}

	public static class Application {
		/// <summary>
		/// The scene is swapped at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) {
			Host.level = name;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) {
		}
	}

	public class RangeAttribute : Attribute {
		public RangeAttribute(float min, float max) {
		}
	}

	public class HideInInspector : Attribute {
	}

	/// <summary>
	/// The host's side of the engine, for which Unity has no public API: frames, contacts, prefabs
	/// and scenes.
	/// </summary>
	public static class Host {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<(MonoBehaviour behaviour, string method, double time)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static double time;
		internal static bool loading;
		internal static string level;

		/// <summary>
		/// Builds a scene's objects by the scene's name.
		/// </summary>
		public static Action<string> sceneBuilder;

		public static IReadOnlyList<GameObject> scene {
			get { return objects; }
		}

		/// <summary>
		/// Runs one frame: Start where due, Update, due Invokes, then destroys and a scene load.
		/// </summary>
		public static void Frame(float deltaTime, params KeyCode[] keys) {
			Time.deltaTime = deltaTime;
			time += deltaTime;
			Input.down = keys;
			MonoBehaviour[] all = objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour b in all) {
				if (Runs(b) && !b.started) {
					b.started = true;
					b.Send("Start");
				}
			}
			foreach (MonoBehaviour b in all) {
				if (Runs(b) && b.started) {
					b.Send("Update");
				}
			}
			Input.down = new KeyCode[0];
			foreach (var call in invokes.Where(i => i.time <= time).ToArray()) {
				invokes.Remove(call);
				if (call.behaviour != null) {
					call.behaviour.Send(call.method);
				}
			}
			EndOfFrame();
		}

		static bool Runs(MonoBehaviour b) {
			return b != null && b.enabled && b.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// A contact found by physics: triggers when either collider is one, else collisions, to both.
		/// </summary>
		public static void Contact(GameObject a, GameObject b) {
			Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
			bool trigger = colliderA.isTrigger || colliderB.isTrigger;
			Touch(a, b, colliderB, trigger);
			Touch(b, a, colliderA, trigger);
			EndOfFrame();
		}

		static void Touch(GameObject self, GameObject other, Collider2D collider, bool trigger) {
			foreach (MonoBehaviour m in self.GetComponents<MonoBehaviour>()) {
				if (trigger) {
					m.Send("OnTriggerEnter2D", collider);
				} else {
					m.Send("OnCollisionEnter2D", new Collision2D { gameObject = other, collider = collider });
				}
			}
		}

		/// <summary>
		/// An object outside the scene, for Instantiate to copy: it never wakes, starts or updates.
		/// </summary>
		public static GameObject Prefab(string name) {
			GameObject g = new GameObject(name);
			objects.Remove(g);
			g.asset = true;
			return g;
		}

		/// <summary>
		/// Clears the scene and builds the named one; Awake runs once all of it is there.
		/// </summary>
		public static void Load(string name) {
			Clear();
			Console.WriteLine("Loaded " + name);
			loading = true;
			sceneBuilder(name);
			loading = false;
			foreach (GameObject g in objects.ToArray()) {
				g.Wake();
			}
		}

		public static void Clear() {
			foreach (GameObject g in objects.ToArray()) {
				Kill(g);
			}
			invokes.Clear();
			destroyQueue.Clear();
			level = null;
		}

		static void EndOfFrame() {
			while (destroyQueue.Count > 0) {
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				Kill(o);
			}
			if (level != null) {
				Load(level);
			}
		}

		static void Kill(Object o) {
			if (o.destroyed) {
				return;
			}
			if (o is GameObject g) {
				foreach (Transform child in g.transform.children.ToArray()) {
					Kill(child.gameObject);
				}
				foreach (Component c in g.components.ToArray()) {
					Kill(c);
				}
				g.transform.parent?.children.Remove(g.transform);
				objects.Remove(g);
			} else if (o is Component c) {
				c.gameObject.components.Remove(c);
			}
			if (o is MonoBehaviour m && m.awoken) {
				m.Send("OnDestroy");
			}
			o.destroyed = true;
		}
	}
}
