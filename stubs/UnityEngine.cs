// Stand-in for the Unity engine (namespace UnityEngine): only the members that the game's scripts
// call, plus Player, the frame loop that the host drives. Nothing is drawn or played: objects,
// sprites, sounds and particles only keep their state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	static int count;
	internal readonly int id = ++count;
	internal bool dying;
	public virtual string name { get; set; }

	/// <summary>Takes effect at the end of the frame; null is ignored.</summary>
	public static void Destroy(Object obj) {
		if (obj == null || obj.dying) return;
		obj.dying = true;
		Player.toDestroy.Add(obj);
	}
}

public class GameObject : Object {
	internal readonly List<Component> components = new List<Component>();
	public string tag = "Untagged";
	public Transform transform;

	public GameObject(string name) {
		this.name = name;
		transform = new Transform { gameObject = this };
		Player.objects.Add(this);
	}

	public static GameObject Find(string name) => Player.objects.Find(o => o.name == name);

	public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

	public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

	public Component AddComponent(Type type) {
		foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
			if (!components.Any(need.type.IsInstanceOfType)) AddComponent(need.type);
		Component part = (Component)Activator.CreateInstance(type, true);
		part.gameObject = this;
		components.Add(part);
		if (part is MonoBehaviour script) Player.toStart.Add(script);
		return part;
	}

	/// <summary>Calls the method on every script of the object, whatever its access; a missing receiver is ignored.</summary>
	public void SendMessage(string methodName, object value = null) {
		// A method that no component has is skipped silently here. Unity's SendMessage, with its
		// default option, logs an error when nothing receives the message.
		foreach (Component part in components.ToArray()) Player.Call(part, methodName, value);
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;

	public void Invoke(string methodName, float time) =>
		Player.invokes.Add((this, methodName, Player.frame + (int)Math.Round(time / Time.deltaTime)));

	public static void print(object message) => Debug.Log(message);
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute {
	public readonly Type type;
	public RequireComponent(Type type) { this.type = type; }
}

/// <summary>localPosition is relative to the parent's position; the parent's rotation and scale are ignored.</summary>
public class Transform : Component {
	Transform parentTransform;
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.Euler(0, 0, 0);
	public Vector3 localScale = new Vector3(1, 1, 1);

	public Vector3 position {
		get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
		set => localPosition = parentTransform == null ? value : value - parentTransform.position;
	}

	public Transform parent {
		get => parentTransform;
		set { Vector3 world = position; parentTransform = value; position = world; }
	}

	public void Translate(Vector3 translation) => localPosition = localPosition + translation;

	public void Rotate(Vector3 eulerAngles) => localRotation = Quaternion.Euler(localRotation.eulerAngles.x + eulerAngles.x,
		localRotation.eulerAngles.y + eulerAngles.y, localRotation.eulerAngles.z + eulerAngles.z);
}

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public override string ToString() => FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###})");
}

/// <summary>Kept as Euler angles, unwrapped.</summary>
public struct Quaternion {
	public Vector3 eulerAngles;
	public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public class Collider : Component {
}

public class BoxCollider : Collider {
	public Vector3 size = new Vector3(1, 1, 1);
}

public class AudioSource : Behaviour {
	/// <summary>
	/// isPlaying stays true until Stop, since there is no clip to finish. In Unity it turns false
	/// by itself when a non-looping clip ends.
	/// </summary>
	public bool isPlaying { get; private set; }
	public void Play() => isPlaying = true;
	public void Stop() => isPlaying = false;
}

public class ParticleSystem : Component {
	public bool isPlaying { get; private set; }
	public void Play() => isPlaying = true;
}

/// <summary>100 pixels a world unit, world (0, 0) at the screen's centre.</summary>
public class Camera {
	public static Camera main = new Camera();
	public Vector3 ScreenToWorldPoint(Vector3 position) =>
		new Vector3((position.x - Screen.width / 2f) / 100f, (position.y - Screen.height / 2f) / 100f, position.z);
}

public static class Input {
	/// <summary>Set by the host.</summary>
	public static Vector3 mousePosition;
}

public enum ScreenOrientation { LandscapeLeft }

public static class Screen {
	/// <summary>
	/// Fixed at 1024 × 600 here, whereas Unity reports the real screen or window size.
	/// </summary>
	public static int width = 1024, height = 600;
	public static bool fullScreen;
	public static ScreenOrientation orientation;
}

public static class Cursor {
	public static bool visible = true;
}

public static class Application {
	public static void LoadLevel(int index) => Player.level = index;
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
}

public static class Random {
	static readonly System.Random random = new System.Random();
	public static int Range(int min, int max) => random.Next(min, max);
	public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Time {
	/// <summary>
	/// Every frame is exactly 1/60 s here, so Invoke delays and waits round to whole frames. In
	/// Unity, deltaTime is the measured length of the last frame and varies.
	/// </summary>
	public static float deltaTime => 1 / 60f;
}

public class WaitForSeconds {
	/// <summary>
	/// The duration is ignored. In Unity, yielding this from a coroutine suspends that coroutine
	/// for the given scaled time.
	/// </summary>
	public WaitForSeconds(float seconds) {
	}
}

/// <summary>
/// The frame loop that the host drives: the build list, the loaded level's objects, the pointer
/// (Input.mousePosition and buttonDown) and one frame at a time.
/// </summary>
public static class Player {
	public static Action[] levels;
	public static bool buttonDown;
	internal static int frame;
	internal static int? level;
	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
	internal static readonly List<Object> toDestroy = new List<Object>();
	internal static readonly List<(MonoBehaviour script, string method, int frame)> invokes = new List<(MonoBehaviour, string, int)>();
	static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
	static BoxCollider pressed;
	static bool wasDown;

	/// <summary>One frame of 1/60 s.</summary>
	public static void Frame() {
		frame++;
		foreach (MonoBehaviour script in toStart.ToArray()) {
			toStart.Remove(script);
			script.started = true;
			if (Alive(script)) Call(script, "Start", null);
		}
		Triggers();
		Pointer();
		foreach (MonoBehaviour script in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray())
			if (script.started && script.enabled && Alive(script)) Call(script, "Update", null);
		foreach (var call in invokes.Where(i => i.frame <= frame).ToArray()) {
			invokes.Remove(call);
			if (Alive(call.script)) Call(call.script, call.method, null);
		}
		foreach (Object gone in toDestroy.ToArray()) {
			if (gone is Component part) part.gameObject.components.Remove(part);
			else objects.RemoveAll(o => Under(o.transform, ((GameObject)gone).transform));
		}
		toDestroy.Clear();
		if (level is int index) {
			level = null;
			objects.Clear();
			toStart.Clear();
			invokes.Clear();
			touching.Clear();
			pressed = null;
			levels[index]();
		}
	}

	static void Triggers() {
		BoxCollider[] colliders = objects.SelectMany(o => o.components).OfType<BoxCollider>().ToArray();
		var now = new HashSet<(BoxCollider, BoxCollider)>();
		for (int i = 0; i < colliders.Length; i++)
			for (int j = i + 1; j < colliders.Length; j++)
				if (Overlap(colliders[i], colliders[j])) now.Add((colliders[i], colliders[j]));
		// Every pair of overlapping BoxColliders gets trigger messages here, tested on x and y
		// only. Unity sends OnTrigger messages only when one collider of the pair is a trigger and
		// at least one has a Rigidbody.
		foreach (var (a, b) in now) Both(a, b, touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
		foreach (var (a, b) in touching.Except(now)) Both(a, b, "OnTriggerExit");
		touching = now;
	}

	static void Both(BoxCollider a, BoxCollider b, string message) {
		a.gameObject.SendMessage(message, b);
		b.gameObject.SendMessage(message, a);
	}

	static bool Overlap(BoxCollider a, BoxCollider b) {
		Vector3 pa = a.transform.position, pb = b.transform.position, sa = Extent(a), sb = Extent(b);
		return Math.Abs(pa.x - pb.x) < (sa.x + sb.x) / 2 && Math.Abs(pa.y - pb.y) < (sa.y + sb.y) / 2;
	}

	static Vector3 Extent(BoxCollider box) {
		Vector3 scale = box.transform.localScale;
		return new Vector3(Math.Abs(box.size.x * scale.x), Math.Abs(box.size.y * scale.y), 0);
	}

	static void Pointer() {
		if (buttonDown && !wasDown) {
			Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			pressed = objects.SelectMany(o => o.components).OfType<BoxCollider>()
				.Where(box => Math.Abs(box.transform.position.x - point.x) <= Extent(box).x / 2
					&& Math.Abs(box.transform.position.y - point.y) <= Extent(box).y / 2)
				.OrderBy(box => box.transform.position.z).ThenByDescending(box => box.id).FirstOrDefault();
			pressed?.gameObject.SendMessage("OnMouseDown");
		} else if (pressed != null && !pressed.dying && !pressed.gameObject.dying && objects.Contains(pressed.gameObject)) {
			pressed.gameObject.SendMessage(buttonDown ? "OnMouseDrag" : "OnMouseUp");
		}
		if (!buttonDown) pressed = null;
		wasDown = buttonDown;
	}

	static bool Alive(MonoBehaviour script) =>
		!script.dying && !script.gameObject.dying && objects.Contains(script.gameObject);

	static bool Under(Transform child, Transform ancestor) {
		for (Transform t = child; t != null; t = t.parent)
			if (t == ancestor) return true;
		return false;
	}

	/// <summary>As the engine does, an exception in a script is logged and the frame goes on.</summary>
	internal static void Call(object target, string methodName, object value) {
		const BindingFlags any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type type = target.GetType(); type != null; type = type.BaseType) {
			MethodInfo method = type.GetMethod(methodName, any);
			if (method == null) continue;
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
			return;
		}
	}
}

}
