// Stand-in for the Unity engine (UnityEngine): objects, components, the hierarchy and the message
// lifecycle (Awake, OnEnable, OnDisable, Start, Update, Invoke, CancelInvoke) that the scripts rely
// on. Nothing is drawn. Engine.cs runs the frames.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return this == other as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		// Destroys a GameObject at once, with its children; the scripts destroy nothing else.
		public static void Destroy(Object obj) {
			GameObject go = obj as GameObject;
			if (go.activeInHierarchy) go.Propagate(false);
			go.transform.Detach();
			go.MarkDestroyed();
		}

		// Clones a GameObject with its components and children.
		public static Object Instantiate(Object original) {
			// The copy keeps the original's name, while Unity appends "(Clone)".
			return ((GameObject)original).Clone(null);
		}

		public static T FindObjectOfType<T>() where T : Object {
			return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public sealed class GameObject : Object {
		readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name = "New Game Object") {
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (value == activeSelf) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Propagate(!was);
		}

		// Runs Awake and OnEnable, or OnDisable, down the part of the hierarchy whose activity changed.
		internal void Propagate(bool active) {
			foreach (Behaviour b in components.OfType<Behaviour>().ToArray()) b.Activate(active);
			foreach (Transform child in transform.children.ToArray()) {
				if (child.gameObject.activeSelf) child.gameObject.Propagate(active);
			}
		}

		internal void MarkDestroyed() {
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			foreach (Transform child in transform.children) child.gameObject.MarkDestroyed();
			Engine.objects.Remove(this);
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(System.Type type) {
			return Attach((Component)System.Activator.CreateInstance(type));
		}

		Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			Behaviour b = c as Behaviour;
			if (b != null && activeInHierarchy) b.Activate(true);
			return c;
		}

		// Calls the method on every script of this object that has it, with the value where it takes one.
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray()) Engine.Send(m, methodName, value);
		}

		internal GameObject Clone(Transform parent) {
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			foreach (Component c in components) copy.Attach(c.Copy());
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		/// <summary>
		/// This is a shallow copy, so fields that point into the original hierarchy still point
		/// there. Unity remaps such references to the clone's own objects.
		/// </summary>
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public sealed class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				bool was = gameObject.activeInHierarchy;
				Detach();
				parentTransform = value;
				if (value != null) value.children.Add(this);
				if (was != gameObject.activeInHierarchy) gameObject.Propagate(!was);
			}
		}

		internal void Detach() {
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = null;
		}

		public Vector3 position {
			// Only offsets are added; the parent's rotation and scale are ignored, unlike Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		bool awoken;
		internal bool started;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled) return;
				isEnabled = value;
				if (gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable", null);
			}
		}

		internal bool Live { get { return !destroyed && isEnabled && gameObject.activeInHierarchy; } }

		internal void Activate(bool active) {
			if (active && !awoken) {
				awoken = true;
				Engine.Send(this, "Awake", null);
			}
			if (isEnabled) Engine.Send(this, active ? "OnEnable" : "OnDisable", null);
		}

		internal override Component Copy() {
			Behaviour copy = (Behaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			Engine.Schedule(this, methodName, time);
		}

		public void CancelInvoke(string methodName) {
			Engine.Cancel(this, methodName);
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}
}
