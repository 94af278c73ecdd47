// Stand-in for the game engine: objects, components and behaviours, only as far as the scripts use them.
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name, tag;
		public Transform transform = new Transform();

		public GameObject(string name, string tag = "Untagged") { this.name = name; this.tag = tag; all.Add(this); }

		public static GameObject Find(string name) => all.Find(g => g.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => all.FindAll(g => g.tag == tag).ToArray();
		public bool CompareTag(string tag) => this.tag == tag;
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
	}

	public class Transform
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// The offset is added in world axes with rotation ignored, unlike Unity, where
		/// Translate(Vector3) moves along the object's own axes by default.
		/// </summary>
		public void Translate(Vector3 by) => position = position + by;
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public GUIText guiText => GetComponent<GUIText>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

		public static void print(object message) => Debug.Log(message);
		public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));

		internal void Call(string method, params object[] args) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}
}
