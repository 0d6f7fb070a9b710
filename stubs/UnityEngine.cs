// Stands in for the Unity engine: the members that src/ and example/ call, no rendering or physics.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b) => (a is null || a.destroyed) ? (b is null || b.destroyed) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
			new GameObject(original.name + "(Clone)") { tag = original.tag, transform = { position = position, rotation = rotation } };

		/// <summary>
		/// The object leaves the scene at once and its children stay, unlike Unity, which destroys
		/// children too and only at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			obj.destroyed = true;
			if (obj is GameObject g) {
				g.components.ForEach(c => c.destroyed = true);
				Engine.scene.Remove(g);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => destroyed ? throw new System.Exception(name + " is destroyed") : components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName, object value) {
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(m, methodName, value);
		}

		public static GameObject Find(string path) {
			string[] names = path.Split('/');
			GameObject found = Engine.scene.FirstOrDefault(g => g.activeSelf && g.name == names[0]);
			foreach (string n in names.Skip(1))
				found = found?.transform.FindChild(n)?.gameObject;
			return found;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Transform FindChild(string childName) => Engine.scene.FirstOrDefault(g => g.transform.parent == this && g.name == childName)?.transform;
	}

	public static class Engine {
		internal static List<GameObject> scene = new();

		public static void NewScene() => scene.Clear();

		internal static void Call(MonoBehaviour script, string methodName, params object[] args) {
			if (script != null)
				script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
		}

		internal static List<T> All<T>() => scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();

		/// <summary>
		/// Awake and Start run here on the next Frame for scripts that haven't started, unlike
		/// Unity, which calls Awake as soon as an active object gets the component.
		/// </summary>
		public static void Frame(bool physics = true) {
			List<MonoBehaviour> fresh = All<MonoBehaviour>().Where(s => !s.started).ToList();
			fresh.ForEach(s => { s.started = true; Call(s, "Awake"); });
			fresh.ForEach(s => Call(s, "Start"));
			All<Rigidbody>().ForEach(r => r.force = Vector3.zero);
			foreach (string message in new[] { "FixedUpdate", "Update", "LateUpdate" }.Skip(physics ? 0 : 1))
				foreach (MonoBehaviour s in All<MonoBehaviour>())
					if (s.enabled)
						Call(s, message);
			Input.down.Clear();
			Input.up.Clear();
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static float Distance(Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
		public override string ToString() => System.FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
		/// <summary>
		/// This interpolates Euler angles component by component, unlike Unity, which interpolates
		/// the rotation itself.
		/// </summary>
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => Euler(Vector3.Lerp(a.eulerAngles, b.eulerAngles, t));
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0f, 1f);
		public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color red = new Color(1f, 0f, 0f, 1f), green = new Color(0f, 1f, 0f, 1f);
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public enum KeyCode { Space }

	public static class Input {
		public static Vector3 acceleration;
		public static HashSet<KeyCode> down = new(), up = new();
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
	}

	public static class Time {
		public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
	}

	public static class Debug {
		public static void Log(object message) => System.Console.Error.WriteLine(message);
	}

	public class Camera : Behaviour {
		public static Camera main => Engine.All<Camera>().FirstOrDefault();
	}

	public class Rigidbody : Component {
		public Vector3 force;
		public void AddRelativeForce(float x, float y, float z) => force = force + new Vector3(x, y, z);
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Collider : Component { }

	public class ParticleSystem : Component {
		public bool enableEmission;
	}

	public class ParticleEmitter : Component {
		public bool emit;
		public float minEmission, maxEmission;
	}

	public class GUIText : Behaviour { }

	public struct RaycastHit { }
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
		public Color color;
	}

	public class Image : Behaviour {
		public Color color;
	}

	public class Slider : Behaviour {
		public float maxValue = 1f;
		public float value { get; set => field = Mathf.Clamp(value, 0f, maxValue); }
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData {
		public Vector2 position;
	}

	public interface IPointerDownHandler {
		void OnPointerDown(PointerEventData data);
	}

	public interface IPointerUpHandler {
		void OnPointerUp(PointerEventData data);
	}

	public interface IDragHandler {
		void OnDrag(PointerEventData data);
	}
}
