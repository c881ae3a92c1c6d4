// Stand-in of the Unity engine: objects, game objects, components, behaviours and transforms.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
#pragma warning disable 660, 661
	public class Object {
		public string name;
		internal bool destroyed;

		// a destroyed object is seen as null, as the engine does
		public static bool operator ==(Object a, Object b){
			return alive(a) ? (object)a == (object)b : !alive(b);
		}
		public static bool operator !=(Object a, Object b){
			return !(a == b);
		}
		static bool alive(Object o){
			return (object)o != null && !o.destroyed;
		}

		/// <summary>
		/// Takes only GameObjects, where Unity clones any Object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject clone = EngineHost.Clone((GameObject)original, null);
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
		/// <summary>
		/// Only GameObjects can be destroyed here: a component fails the cast, where Unity removes
		/// just that component.
		/// </summary>
		public static void Destroy(Object obj){
			EngineHost.destroying.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name){
			this.name = name;
			AddComponent<Transform>();
			EngineHost.joining.Add(this);
		}
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only sets the flag; Unity's SetActive also calls OnEnable or OnDisable at once.
		/// </summary>
		public void SetActive(bool value){
			active = value;
		}
		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}
		public T AddComponent<T>() where T : Component, new(){
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public static GameObject Find(string name){
			return EngineHost.Live().Find(g => g.name == name);
		}
		public static GameObject FindGameObjectWithTag(string tag){
			return EngineHost.Live().Find(g => g.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void Invoke(string methodName, float time){
			EngineHost.invokes.Add((Time.time + time, this, methodName));
		}
		public void CancelInvoke(string methodName){
			EngineHost.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}
	}

	/// <summary>Positions follow the parent; rotation is kept but moves nothing.</summary>
	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Quaternion rotation;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Transform parent { get { return parentTransform; } }
		public void SetParent(Transform newParent){
			Vector3 world = position;
			if (parentTransform != null) {
				parentTransform.children.Remove(this);
			}
			parentTransform = newParent;
			if (newParent != null) {
				newParent.children.Add(this);
			}
			position = world;
		}
		public Transform FindChild(string name){
			return children.Find(c => c.gameObject.name == name);
		}
		public IEnumerator GetEnumerator(){
			return new List<Transform>(children).GetEnumerator();
		}
	}
}
