// Stand-in for UnityEngine, the engine host that the game's scripts run in: a plain engine with
// only the members that the scripts and the other stand-ins call. Engine does the host's part
// (frames, scene loads through a builder that the start program registers, one frame's input).
// There is no rendering: objects, components, coroutines, a box-collider raycast and a falling
// Rigidbody are all it keeps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> All = new List<GameObject>();
		public static Action<string> Builder;
		public static bool Quit;
		internal static KeyCode Key;
		internal static Vector3? Tap;
		static string nextLevel;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		class Routine { public MonoBehaviour Owner; public IEnumerator It; public float Since, Wake; }

		public static void Reset()
		{
			foreach (GameObject g in All.ToList()) Remove(g);
			routines.Clear();
			nextLevel = null;
			Quit = false;
			Time.time = 0;
		}

		/// <summary>One frame: Start where due, Update, coroutines, then destroys and a pending load (true if one ran).</summary>
		public static bool Frame(float step, KeyCode key = KeyCode.None, Vector3? tap = null)
		{
			Key = key;
			Tap = tap;
			Time.deltaTime = step;
			Time.time += step;
			List<Component> live = All.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
			foreach (Component c in live.Where(c => !c.started && !c.removed))
			{
				c.started = true;
				Call(c, "Start", null);
			}
			foreach (Component c in live.Where(c => !c.removed)) Call(c, "Update", null);
			foreach (Routine r in routines.ToList())
				if (r.Owner.removed) routines.Remove(r);
				else if (r.Owner.gameObject.activeInHierarchy && Time.time > r.Since && Time.time + 1e-4f >= r.Wake) Step(r);
			foreach (GameObject g in All.ToList())
			{
				if (g.dieAt <= Time.time) Remove(g);
				else
				{
					foreach (Component c in g.components.Where(c => c.dieAt <= Time.time)) c.removed = true;
					g.components.RemoveAll(c => c.removed);
				}
			}
			Key = KeyCode.None;
			Tap = null;
			if (nextLevel == null) return false;
			string level = nextLevel;
			nextLevel = null;
			foreach (GameObject g in All.Where(g => g.transform.parent == null && !g.kept).ToList()) Remove(g);
			Application.loadedLevelName = level;
			Builder(level);
			return true;
		}

		internal static void Load(string level) { nextLevel = level; }

		internal static void Run(MonoBehaviour owner, IEnumerator it)
		{
			Step(new Routine { Owner = owner, It = it });
		}

		static void Step(Routine r)
		{
			routines.Remove(r);
			if (r.It == null || !r.It.MoveNext()) return;
			r.Since = Time.time;
			r.Wake = Time.time + ((r.It.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add(r);
		}

		/// <summary>Calls a method of any visibility by name, as Unity calls Start or SendMessage does.</summary>
		internal static object Call(Component c, string name, object arg)
		{
			if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
			{
				for (Type t = c.GetType(); t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(c.GetType(), name)] = m;
			}
			if (m == null) return null;
			return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
		}

		internal static void Remove(GameObject g)
		{
			g.removed = true;
			All.Remove(g);
			foreach (Component c in g.components) c.removed = true;
			foreach (Transform child in g.transform.ToList()) Remove(child.gameObject);
			g.transform.parent = null;
		}
	}

	public class Object
	{
		public virtual string name { get; set; }
		internal float dieAt = float.MaxValue;
		internal bool removed;

		/// <summary>
		/// Only the object's own components are copied, each one shallowly, so reference fields are
		/// shared with the original. Its children are not copied, unlike Unity, which copies the
		/// whole hierarchy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.active = source.active;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component k = (Component)c.MemberwiseClone();
				k.started = false;
				copy.Attach(k);
			}
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		public static void Destroy(Object obj, float t) { obj.dieAt = Math.Min(obj.dieAt, Time.time + t); }

		/// <summary>
		/// Only a GameObject is accepted, and a component argument fails the cast, unlike Unity,
		/// which keeps the component's object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.All.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// No OnEnable or OnDisable is called here, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : Component { return (T)components.FirstOrDefault(c => c is T); }

		public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }

		public Component AddComponent(Type type) { return Attach((Component)Activator.CreateInstance(type)); }

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			// Awake runs as soon as a component is attached, even on an inactive object, unlike
			// Unity, which waits until the object is active.
			Engine.Call(c, "Awake", null);
			return c;
		}

		/// <summary>
		/// A method that no component has is skipped silently, unlike Unity's default, which logs
		/// an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToList()) Engine.Call(c, methodName, value);
		}

		/// <summary>An active object by name, or by a path of names from a root object ("a/b/c").</summary>
		public static GameObject Find(string name)
		{
			IEnumerable<GameObject> scope = Engine.All.Where(g => !name.Contains('/') || g.transform.parent == null);
			GameObject found = null;
			foreach (string part in name.Split('/'))
			{
				found = scope.FirstOrDefault(g => g.name == part && g.activeInHierarchy);
				if (found == null) return null;
				scope = found.transform.Select(t => t.gameObject);
			}
			return found;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.All.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine); }
		public void StartCoroutine(string methodName) { Engine.Run(this, (IEnumerator)Engine.Call(this, methodName, null)); }
	}

	/// <summary>Position is the parent's position plus the local one; rotation and scale are the object's own.</summary>
	public class Transform : Component, IEnumerable<Transform>
	{
		Transform up;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return up; }
			set { up?.children.Remove(this); up = value; value?.children.Add(this); }
		}

		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public IEnumerator<Transform> GetEnumerator() { return children.ToList().GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		internal float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Degrees about z, then x, then y, as Unity turns them.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			Func<float, float> s = d => (float)Math.Sin(d * Math.PI / 360), c = d => (float)Math.Cos(d * Math.PI / 360);
			return new Quaternion(0, s(y), 0, c(y)) * new Quaternion(s(x), 0, 0, c(x)) * new Quaternion(0, 0, s(z), c(z));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	/// <summary>A box, axis-aligned, at the object's position plus center; size is scaled.</summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		internal Vector3 Min { get { return transform.position + center - Half; } }
		internal Vector3 Max { get { return transform.position + center + Half; } }
		Vector3 Half { get { return new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, size.z * transform.localScale.z) * 0.5f; } }
		internal static IEnumerable<Collider> Active { get { return Engine.All.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>(); } }
	}

	/// <summary>Falls under gravity onto the highest collider below it, so stacked objects rest on each other.</summary>
	public class Rigidbody : Component
	{
		float speed;

		void Update()
		{
			Collider own = GetComponent<Collider>();
			float bottom = own.Min.y, middle = (own.Min.y + own.Max.y) / 2, floor = float.MinValue;
			foreach (Collider c in Collider.Active.Where(c => c != own))
				if (c.Min.x < own.Max.x && c.Max.x > own.Min.x && c.Min.z < own.Max.z && c.Max.z > own.Min.z && (c.Min.y + c.Max.y) / 2 < middle)
					floor = Math.Max(floor, c.Max.y);
			speed += 9.81f * Time.deltaTime;
			float drop = Math.Min(speed * Time.deltaTime, bottom - floor);
			transform.position -= new Vector3(0, drop, 0);
			if (drop < speed * Time.deltaTime) speed = 0;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>The nearest box on the ray within distance; a box that holds the origin is skipped.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider c in Collider.Active)
			{
				Vector3 min = c.Min, max = c.Max;
				float near = 0, far = distance;
				bool inside = true;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					inside &= origin[i] > min[i] && origin[i] < max[i];
					if (Math.Abs(direction[i]) < 1e-6f) { if (origin[i] < min[i] || origin[i] > max[i]) far = -1; continue; }
					float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if (!inside && near <= far && near < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = near };
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>A screen point is a world x, y; the ray runs along the camera's forward.</summary>
	public class Camera : Component
	{
		public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), transform.TransformDirection(Vector3.forward));
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Texture2D mainTexture;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Texture2D : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// Prints the object's name instead of playing audio.
		/// </summary>
		public void Play() { Console.WriteLine("sound: " + name); }
	}

	public class GUIText : Component
	{
		public string text = "";
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && Engine.Key == key; }
		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && Engine.Tap != null; }
		public static Vector3 mousePosition { get { return Engine.Tap ?? new Vector3(); } }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public static class Mathf
	{
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static string dataPath = AppContext.BaseDirectory.TrimEnd('/', '\\');
		public static string loadedLevelName = "";
		public static void LoadLevel(string name) { Engine.Load(name); }
		/// <summary>
		/// Only sets Engine.Quit, which the start program's input loop checks.
		/// </summary>
		public static void Quit() { Engine.Quit = true; }
	}

	/// <summary>Int settings kept in a file ("key=value" lines) whose path the start program sets.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		public static string Path
		{
			get { return file; }
			set
			{
				file = value;
				values = File.Exists(value) ? File.ReadAllLines(value).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			}
		}

		public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }

		/// <summary>
		/// Every set rewrites the whole file at once, unlike Unity, which writes on Save or on
		/// quit.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>Load: assets that the start program adds under a path; LoadAll: text files under dataPath/Resources.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static void Add(string path, Object asset)
		{
			if (asset is GameObject g) Engine.All.Remove(g);
			assets[path] = asset;
		}

		public static Object Load(string path)
		{
			return assets.TryGetValue(path, out Object a) ? a : null;
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			// The type argument is ignored: every file in the folder comes back as a TextAsset
			// holding its text, unlike Unity, which loads assets of the given type.
			string folder = System.IO.Path.Combine(Application.dataPath, "Resources", path);
			if (!Directory.Exists(folder)) return new Object[0];
			return Directory.GetFiles(folder).OrderBy(f => f)
				.Select(f => new TextAsset { name = System.IO.Path.GetFileNameWithoutExtension(f), text = File.ReadAllText(f) }).ToArray();
		}
	}
}
