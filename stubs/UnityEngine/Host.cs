// Stand-in for the game engine: the host's side that the scripts never call. Scenes by name, frames and input.
namespace UnityEngine
{
	public static class Host
	{
		public const float Step = 1f / 60;
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static string Scene { get; private set; }
		internal static string pending;
		internal static List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static int frames;

		public static List<T> Components<T>() => GameObject.all.SelectMany(g => g.components).OfType<T>().ToList();

		// A new run: time from zero, saved values from the file (none kept when it is null), and the first scene.
		public static void Start(string scene, string prefsFile)
		{
			frames = 0;
			Time.time = 0;
			PlayerPrefs.Open(prefsFile);
			Load(scene);
		}

		public static void Load(string scene)
		{
			GameObject.all.Clear();
			invokes.Clear();
			touching.Clear();
			pending = null;
			Scene = scene;
			Scenes[scene]();
			StartNew();
		}

		// Every new behaviour gets Start, all of a new scene's before any Update.
		static void StartNew()
		{
			foreach (var b in Components<MonoBehaviour>())
				if (!b.started) { b.started = true; b.Call("Start"); }
		}

		// One frame's input: a mouse press at a screen point, and keys held and pressed.
		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseDown = true;
		}

		public static void Press(params string[] keys) => Input.keys.UnionWith(keys);

		public static void Frame()
		{
			Time.deltaTime = Step;
			Time.time = ++frames * Step;
			StartNew();
			foreach (var b in Components<MonoBehaviour>())
				b.Call("Update");
			foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
			{
				invokes.Remove(i);
				i.target.Call(i.method);
			}
			foreach (var body in Components<Rigidbody2D>())
				body.transform.Translate(body.velocity * Step);
			var colliders = Components<Collider2D>();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].Overlaps(colliders[j]) && now.Add((colliders[i], colliders[j])) && !touching.Contains((colliders[i], colliders[j])))
					{
						Trigger(colliders[i], colliders[j]);
						Trigger(colliders[j], colliders[i]);
					}
			touching = now;
			Input.mouseDown = false;
			Input.keys.Clear();
			if (pending != null)
				Load(pending);
		}

		static void Trigger(Collider2D self, Collider2D other)
		{
			foreach (var b in self.gameObject.components.OfType<MonoBehaviour>())
				b.Call("OnTriggerEnter2D", other);
		}
	}
}
