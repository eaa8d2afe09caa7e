// Stand-in for the Unity engine, written from what the game's scripts call: nothing is drawn or
// played, physics is plain boxes, and the host drives frames, taps and scenes through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
#pragma warning disable 660, 661

namespace UnityEngine {

public class Object {
	public string name;
	internal bool destroyed;

	public static bool operator == (Object a, Object b) { return (object)a == (object)b || Gone(a) && Gone(b); }
	public static bool operator != (Object a, Object b) { return !(a == b); }
	static bool Gone (Object o) { return (object)o == null || o.destroyed; }
	/// <summary>
	/// Marks the object and its components destroyed at once, so == null holds straight away,
	/// unlike Unity, where destruction waits until the current frame ends.
	/// </summary>
	public static void Destroy (Object o) {
		o.destroyed = true;
		if (o is GameObject) { foreach (var c in ((GameObject)o).parts) c.destroyed = true; }
	}
	public static void DontDestroyOnLoad (Object o) { ((GameObject)o).keep = true; }
	public static Object FindObjectOfType (Type type) { return Engine.Parts<Component>().FirstOrDefault(c => type.IsInstanceOfType(c) && Engine.Live(c)); }
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		var prefab = (GameObject)original;
		// The copy keeps the prefab's name, starts active and gets its components from the recipe,
		// unlike Unity, which clones the original's components, copies its active state and adds
		// (Clone) to the name.
		var o = new GameObject(prefab.name);
		o.transform.position = position;
		o.transform.rotation = rotation;
		prefab.recipe(o);
		return o;
	}
}

public class GameObject : Object {
	public string tag;
	// For prefabs: adds the components to a new copy and sets their fields.
	public Action<GameObject> recipe;
	internal bool active = true, keep;
	internal List<Component> parts = new List<Component>();
	internal HashSet<GameObject> touching = new HashSet<GameObject>();

	public GameObject (string name) {
		this.name = name;
		AddComponent<Transform>();
		Engine.objects.Add(this);
	}
	public GameObject gameObject { get { return this; } }
	public Transform transform { get { return GetComponent<Transform>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public void SetActive (bool value) { active = value; }
	public T AddComponent<T> () where T : Component, new() {
		var c = new T();
		c.gameObject = this;
		parts.Add(c);
		return c;
	}
	public T GetComponent<T> () where T : Component { return (T)parts.FirstOrDefault(c => c is T && !c.destroyed); }
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public Renderer renderer { get { return gameObject.renderer; } }
	public Rigidbody2D rigidbody2D { get { return gameObject.GetComponent<Rigidbody2D>(); } }
	public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
	public GUIText guiText { get { return gameObject.GetComponent<GUIText>(); } }
	public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
}

public class MonoBehaviour : Component {
	internal HashSet<string> had = new HashSet<string>();

	public void Invoke (string method, float delay) {
		Engine.calls.Add(new Call { owner = this, method = method, due = Engine.frame + (int)Math.Round(delay / Time.deltaTime) });
	}
	public void StartCoroutine (IEnumerator routine) {
		// Runs to the first yield at once, as Unity does; after that the routine resumes every
		// frame whatever it yielded, unlike Unity, which honours waits such as WaitForSeconds.
		if (routine.MoveNext()) Engine.calls.Add(new Call { owner = this, routine = routine, due = Engine.frame });
	}
}

// A pending Invoke (method, due frame) or a running coroutine (routine, frame it began).
class Call { public MonoBehaviour owner; public string method; public IEnumerator routine; public int due; }

public class Transform : Component { public Vector3 position; public Quaternion rotation; }
public class Renderer : Component { public bool enabled = true; }
public class GUITexture : Component { public Texture2D texture; }
public class GUIText : Component { public string text; }
// played stands in for the speaker.
public class AudioSource : Component { public bool played; public void Play () { played = true; } }
public class Rigidbody2D : Component {
	public Vector2 velocity;
	public void AddForce (Vector2 force) {
		velocity.x += force.x * Time.deltaTime;
		velocity.y += force.y * Time.deltaTime;
	}
}
public class BoxCollider2D : Component { public Vector2 size = new Vector2(1f, 1f); }
public class Collision2D { public GameObject gameObject; }

public struct Vector2 {
	public float x, y;
	public Vector2 (float x, float y) { this.x = x; this.y = y; }
	public static Vector2 operator * (Vector2 v, float f) { return new Vector2(v.x * f, v.y * f); }
	public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0f); }
	public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
}
public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 Normalize (Vector3 v) {
		float length = (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
		// A zero vector gives NaN here, unlike Unity, which returns a zero vector.
		return new Vector3(v.x / length, v.y / length, v.z / length);
	}
}
public struct Quaternion { }
public struct Rect { public Rect (float x, float y, float width, float height) { } }
public struct Color {
	public float r, g, b, a;
	public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white = new Color(1f, 1f, 1f, 1f);
}
public enum TextureFormat { RGB24 }
public class Texture2D : Object {
	Color[,] pixels;
	public Texture2D (int width, int height, TextureFormat format, bool mipmap) { pixels = new Color[width, height]; }
	// No screen: the pixels stay.
	public void ReadPixels (Rect source, int x, int y, bool recalculateMipMaps) { }
	public void SetPixel (int x, int y, Color color) { pixels[x, y] = color; }
	public void Apply () { }
}

public static class Random {
	static System.Random random = new System.Random();
	public static int Range (int min, int max) { return random.Next(min, max); }
	public static float Range (float min, float max) { return min + (max - min) * random.Next(0x1000001) / 0x1000000; }
}
public static class Input { public static bool GetMouseButtonDown (int button) { return button == 0 && Engine.tap; } }
/// <summary>
/// Fixed at 0.02 s, unlike Unity, where it varies from frame to frame.
/// </summary>
public static class Time { public const float deltaTime = 0.02f; }
public static class Mathf { public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); } }
public static class Debug { public static void LogError (object message) { Console.Error.WriteLine(message); } }
public static class Screen { public const int width = 960, height = 640; }
public static class Application { public static void LoadLevel (string scene) { Engine.next = scene; } }
public static class GUI {
	public static Color color;
	public static void DrawTexture (Rect position, Texture2D texture) { Engine.overlay = color.a; }
}
public class GUILayoutOption { }
public static class GUILayout {
	public static void Box (string text, params GUILayoutOption[] options) { Engine.box = text; }
	public static GUILayoutOption Width (float width) { return new GUILayoutOption(); }
}

// The frame loop that the host drives.
public static class Engine {
	public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	public static string scene, next, box;
	public static float overlay;
	public static int frame;
	internal static bool tap, mouseUp;
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<Call> calls = new List<Call>();

	public static void Load (string name) {
		foreach (var o in objects) if (!o.keep) Object.Destroy(o);
		objects.RemoveAll(o => o.destroyed);
		scene = name;
		scenes[name]();
		Once("Awake");
	}
	public static List<GameObject> Live () { return objects.Where(On).ToList(); }
	public static void Run (float seconds) { for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Frame(false); }
	public static void Frame (bool tapped) {
		frame++;
		Once("Awake");
		Once("Start");
		var all = Parts<MonoBehaviour>();
		tap = tapped;
		foreach (var c in all) {
			if (tap) Send(c, "OnMouseDown");
			if (mouseUp) Send(c, "OnMouseUp");
			if (c.had.Contains("Start")) Send(c, "Update");
		}
		tap = false;
		mouseUp = tapped;
		foreach (var k in calls.ToArray()) {
			if (!Live(k.owner) || k.routine != null && k.due < frame && !k.routine.MoveNext()) {
				calls.Remove(k);
			} else if (k.routine == null && k.due <= frame) {
				calls.Remove(k);
				Send(k.owner, k.method);
			}
		}
		Physics();
		overlay = 0f;
		box = null;
		foreach (var c in Parts<MonoBehaviour>()) Send(c, "OnGUI");
		objects.RemoveAll(o => o.destroyed);
		foreach (var o in objects) o.parts.RemoveAll(c => c.destroyed);
		if (next != null) {
			var name = next;
			next = null;
			Load(name);
		}
	}

	static void Physics () {
		var all = Live();
		// Bodies move by velocity alone, with no gravity and no push-back on contact, unlike
		// Unity's 2D physics.
		foreach (var o in all) {
			var body = o.GetComponent<Rigidbody2D>();
			if (body != null) {
				o.transform.position.x += body.velocity.x * Time.deltaTime;
				o.transform.position.y += body.velocity.y * Time.deltaTime;
			}
		}
		var boxes = all.Where(o => o.GetComponent<BoxCollider2D>() != null).ToArray();
		// Any two overlapping boxes get OnCollisionEnter2D even with no Rigidbody2D on either,
		// unlike Unity, which needs a body on at least one side.
		for (int i = 0; i < boxes.Length; i++) {
			for (int j = i + 1; j < boxes.Length; j++) {
				GameObject a = boxes[i], b = boxes[j];
				if (!On(a) || !On(b)) continue;
				Vector3 p = a.transform.position, q = b.transform.position;
				Vector2 s = a.GetComponent<BoxCollider2D>().size, t = b.GetComponent<BoxCollider2D>().size;
				if (Math.Abs(p.x - q.x) * 2 >= s.x + t.x || Math.Abs(p.y - q.y) * 2 >= s.y + t.y) {
					a.touching.Remove(b);
				} else if (a.touching.Add(b)) {
					Collide(a, b);
					Collide(b, a);
				}
			}
		}
	}
	static void Collide (GameObject o, GameObject other) {
		foreach (var c in o.parts.OfType<MonoBehaviour>().ToArray()) Send(c, "OnCollisionEnter2D", new Collision2D { gameObject = other });
	}
	static void Once (string message) {
		foreach (var c in Parts<MonoBehaviour>()) if (Live(c) && c.had.Add(message)) Send(c, message);
	}
	// By name, private methods too, to live components of active objects only.
	static void Send (MonoBehaviour c, string message, params object[] args) {
		var m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m != null && Live(c)) m.Invoke(c, args);
	}
	internal static List<T> Parts<T> () { return objects.SelectMany(o => o.parts).OfType<T>().ToList(); }
	internal static bool Live (Component c) { return !c.destroyed && On(c.gameObject); }
	static bool On (GameObject o) { return !o.destroyed && o.active; }
}
}
