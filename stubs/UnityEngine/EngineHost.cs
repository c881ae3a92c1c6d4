// Stand-in of the Unity engine: the engine's own part, which holds the scene and the Resources and runs the fixed steps.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class EngineHost {
		internal static List<GameObject> objects = new List<GameObject>(), joining = new List<GameObject>(), destroying = new List<GameObject>();
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static List<(float time, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		internal static int steps;

		/// <summary>Registers an asset under a Resources path; a registered prefab is not in the scene.</summary>
		public static void Register(string path, Object asset){
			assets[path] = asset;
			if (asset is GameObject) {
				leave((GameObject)asset, false);
			}
		}

		public static void Clear(){
			objects.Clear();
			joining.Clear();
			destroying.Clear();
			assets.Clear();
			invokes.Clear();
			contacts.Clear();
			steps = 0;
		}

		/// <summary>One fixed step: the new objects join, then Awake, Start, FixedUpdate, the rigidbodies, the triggers, the Invokes, Update, the clock and the Destroys.</summary>
		public static void Step(){
			objects.AddRange(joining);
			joining.Clear();
			// Awake runs here on the first Step after an object joins, not when it is
			// instantiated, as in Unity, which calls Awake at once.
			List<MonoBehaviour> fresh = All<MonoBehaviour>().FindAll(b => !b.started);
			foreach (MonoBehaviour b in fresh) {
				send(b, "Awake");
			}
			foreach (MonoBehaviour b in fresh) {
				b.started = true;
				send(b, "Start");
			}
			sendAll("FixedUpdate");
			// Rigidbodies only move by their velocity in this stub, with no gravity and no
			// collisions, unlike Unity, where a dynamic body falls under gravity and is stopped by
			// solid colliders.
			foreach (Rigidbody2D r in All<Rigidbody2D>()) {
				r.transform.position += (Vector3)r.velocity * Time.fixedDeltaTime;
			}
			List<Collider2D> colliders = All<Collider2D>();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			foreach (Collider2D a in colliders) {
				foreach (Collider2D b in colliders) {
					// Trigger messages need no Rigidbody2D on either object in this stub, while
					// Unity sends them only when at least one of the pair has one.
					if (a != b && (a.isTrigger || b.isTrigger) && a.Overlaps(b)) {
						now.Add((a, b));
					}
				}
			}
			foreach ((Collider2D self, Collider2D other) in now) {
				if (!contacts.Contains((self, other))) {
					sendAll(self.gameObject, "OnTriggerEnter2D", other);
				}
			}
			foreach ((Collider2D self, Collider2D other) in contacts) {
				if (!now.Contains((self, other))) {
					sendAll(self.gameObject, "OnTriggerExit2D", other);
				}
			}
			contacts = now;
			foreach (var invoke in invokes.FindAll(i => i.time <= Time.time + 0.001f)) {
				invokes.Remove(invoke);
				if (invoke.target != null) {
					send(invoke.target, invoke.method);
				}
			}
			sendAll("Update");
			steps++;
			foreach (GameObject g in destroying) {
				leave(g, true);
				g.transform.SetParent(null);
			}
			destroying.Clear();
		}

		internal static List<GameObject> Live(){
			return objects.FindAll(g => g.activeInHierarchy);
		}
		internal static List<T> All<T>() where T : Component {
			List<T> list = new List<T>();
			foreach (GameObject g in Live()) {
				list.AddRange(g.components.FindAll(c => c is T).ConvertAll(c => (T)c));
			}
			return list;
		}

		internal static GameObject Clone(GameObject original, Transform parent){
			GameObject g = new GameObject(original.name);
			g.tag = original.tag;
			g.layer = original.layer;
			g.active = original.active;
			foreach (Component c in original.components) {
				Component copy = g.transform;
				if (!(c is Transform)) {
					copy = (Component)Activator.CreateInstance(c.GetType());
					copy.gameObject = g;
					g.components.Add(copy);
				}
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					f.SetValue(copy, f.GetValue(c));
				}
			}
			if (parent != null) {
				g.transform.parentTransform = parent;
				parent.children.Add(g.transform);
			}
			foreach (Transform child in original.transform) {
				Clone(child.gameObject, g.transform);
			}
			return g;
		}

		// takes an object and its children out of the scene; a Destroyed one is seen as null from then on
		static void leave(GameObject g, bool destroy){
			g.destroyed = destroy;
			g.components.ForEach(c => c.destroyed = destroy);
			joining.Remove(g);
			objects.Remove(g);
			foreach (Transform child in g.transform) {
				leave(child.gameObject, destroy);
			}
		}

		static void sendAll(string message){
			foreach (MonoBehaviour b in All<MonoBehaviour>()) {
				if (b.started) {
					send(b, message);
				}
			}
		}
		static void sendAll(GameObject g, string message, Collider2D other){
			if (g.activeInHierarchy && !g.destroyed) {
				g.components.FindAll(c => c is MonoBehaviour).ForEach(b => send((MonoBehaviour)b, message, other));
			}
		}
		// messages are found by name, private ones included, as the engine does
		static void send(MonoBehaviour b, string message, params object[] args){
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
			}
		}
	}
}
