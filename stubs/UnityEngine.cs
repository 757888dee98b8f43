// Stand-in for the Unity engine (UnityEngine, with UnityEngine.UI's Text and the Android activity): not Unity, only the
// members that src/ calls and the frame loop that the example drives, as shared/DESIGN.md lays them out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(Dot(this, this));
		public Vector3 normalized => magnitude == 0 ? this : this * (1 / magnitude);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// The engine's loop: the objects of the scene, one fixed time step a frame.
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static int frame;
		internal static string pending;

		internal static List<T> Live<T>() where T : Behaviour
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).Where(b => b.enabled).ToList();
		}

		public static void Frame()
		{
			frame++;
			var live = Live<MonoBehaviour>();
			// Awake runs here just before Start, on the first frame the behaviour is active and
			// enabled, whereas Unity calls Awake when the object loads or the component is added,
			// even if the behaviour is disabled.
			foreach (var m in live.Where(m => !m.started))
			{
				m.started = true;
				m.Message("Awake");
				m.Message("Start");
			}
			foreach (var m in live)
			{
				m.Message("Update");
			}
			foreach (var r in routines.Where(r => r.frame < frame && r.until <= Time.timeSinceLevelLoad).ToList())
			{
				Step(r);
			}
			Collide();
			Input.buttonDown = Input.buttonUp = false;
			Input.touches = new Touch[0];
			LoadPending();
		}

		// Application.LoadLevel's part: the old scene gets OnDestroy and goes, the registered one is built.
		public static void LoadPending()
		{
			if (pending == null)
			{
				return;
			}
			foreach (var g in objects.ToList())
			{
				g.SendMessage("OnDestroy");
			}
			objects.Clear();
			routines.Clear();
			contacts.Clear();
			frame = 0;
			var build = scenes[pending];
			pending = null;
			build();
		}

		internal static void Step(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.until = r.body.Current is WaitForSeconds w ? Time.timeSinceLevelLoad + w.seconds : 0;
		}

		/// <summary>
		/// Any two overlapping enabled spheres get OnCollisionEnter here with no Rigidbody, whereas
		/// Unity sends collision messages only when one of the pair has a non-kinematic Rigidbody;
		/// no Stay or Exit message is sent.
		/// </summary>
		static void Collide()
		{
			var all = Live<Collider>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					var pair = (all[i], all[j]);
					if (Vector3.Distance(all[i].transform.position, all[j].transform.position) >= all[i].radius + all[j].radius)
					{
						contacts.Remove(pair);
					}
					else if (contacts.Add(pair))
					{
						all[i].gameObject.SendMessage("OnCollisionEnter", new Collision { collider = all[j] });
						all[j].gameObject.SendMessage("OnCollisionEnter", new Collision { collider = all[i] });
					}
				}
			}
		}
	}

	internal class Routine
	{
		public MonoBehaviour owner;
		public string name;
		public IEnumerator body;
		public int frame;
		public float until;
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		public readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public Component AddComponent(Type componentType)
		{
			var c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// A message that no behaviour answers is dropped silently here, whereas Unity's
		/// SendMessage logs an error by default when there is no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var m in components.OfType<MonoBehaviour>().ToList())
			{
				m.Message(methodName, value);
			}
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) => Debug.Log(message);
		public void StartCoroutine(IEnumerator routine) => Start(null, routine);
		public void StartCoroutine(string methodName) => Start(methodName, (IEnumerator)Method(methodName).Invoke(this, null));
		public void StopCoroutine(string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);

		void Start(string name, IEnumerator body)
		{
			var r = new Routine { owner = this, name = name, body = body };
			Engine.routines.Add(r);
			Engine.Step(r);
		}

		MethodInfo Method(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		// A message by name, as Unity sends Start, Update, OnClick...: an exception is printed and the loop goes on.
		internal void Message(string name, object value = null)
		{
			var method = Method(name);
			try
			{
				method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 forward = Vector3.forward;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void LookAt(Transform target) => forward = (target.position - position).normalized;

		public void Translate(float x, float y, float z)
		{
			var right = Vector3.Cross(Vector3.up, forward).normalized;
			position += right * x + Vector3.Cross(forward, right) * y + forward * z;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		// A screen point is a world point; the ray starts at the camera's z and runs along +z.
		public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
	}

	// Colliders are spheres around their transform's position.
	public class Collider : Behaviour
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float nearest = float.MaxValue;
			foreach (var c in Engine.Live<Collider>())
			{
				var to = c.transform.position - ray.origin;
				float along = Vector3.Dot(to, ray.direction);
				if (along >= 0 && along < nearest && (to - ray.direction * along).magnitude <= c.radius)
				{
					nearest = along;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	// Set for one frame by the example.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool buttonDown, buttonUp;
		public static Touch[] touches = new Touch[0];

		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		/// <summary>
		/// The button number is ignored: one flag stands for every mouse button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => buttonDown;
		public static bool GetMouseButtonUp(int button) => buttonUp;
	}

	public static class Time
	{
		/// <summary>
		/// Both times come from the frame count rather than a clock, unlike Unity: at 50 frames a
		/// second a frame is 0.02 s, and timeSinceLevelLoad restarts from 0 when LoadPending resets
		/// the frame.
		/// </summary>
		public static float deltaTime => 1f / Application.targetFrameRate;
		public static float timeSinceLevelLoad => Engine.frame / (float)Application.targetFrameRate;
	}

	public static class Mathf
	{
		public static float Min(float a, float b) => Math.Min(a, b);
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed width whatever the display, unlike Unity's Screen.width.
		/// </summary>
		public const int width = 800;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only and never written out, unlike Unity's PlayerPrefs, which persist
		/// between runs.
		/// </summary>
		public static readonly SortedDictionary<string, object> all = new SortedDictionary<string, object>();

		public static int GetInt(string key) => all.TryGetValue(key, out var value) && value is int i ? i : 0;
		public static void SetInt(string key, int value) => all[key] = value;
		public static void SetFloat(string key, float value) => all[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		// The frames a second that the stand-in's fixed time step gives.
		public static int targetFrameRate = 50;

		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

		public static void LoadLevel(string name)
		{
			Debug.Log("LoadLevel " + name);
			if (Engine.scenes.ContainsKey(name))
			{
				Engine.pending = name;
			}
			else
			{
				Debug.Log("Scene '" + name + "' is not in this build");
			}
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	// A real HTTP GET, done when constructed (the standard http_proxy setting applies).
	public class WWW
	{
		public readonly byte[] bytes;

		public WWW(string url)
		{
			using var http = new HttpClient();
			bytes = http.GetByteArrayAsync(url).GetAwaiter().GetResult();
		}

		public string text => Encoding.UTF8.GetString(bytes);
		public void LoadImageIntoTexture(Texture2D tex) => tex.bytes = bytes;
	}

	public enum TextureFormat { RGB24 }

	// Holds the bytes it was loaded with; nothing is decoded or drawn.
	public class Texture2D
	{
		public byte[] bytes;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) { }
	}

	public class Material
	{
		public Texture2D mainTexture;
	}

	public class Shader { }

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;

		public void PlayOneShot(AudioClip clip) => Debug.Log("PlayOneShot " + clip?.name);
	}

	public class TextMesh : Component
	{
		public string text;
	}

	// The Android activity: each call printed. AddCoin and AddCoin2 buy coins; the billing stand-in answers unpaid.
	public class AndroidJavaObject : IDisposable
	{
		public void Call(string methodName, params object[] args)
		{
			Debug.Log("currentActivity." + methodName + (methodName.StartsWith("AddCoin") ? ": unpaid, no coins added" : string.Empty));
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		/// <summary>
		/// The class and field names are ignored: any static comes back as a fresh object whose
		/// calls are only printed.
		/// </summary>
		public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject();
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
