// Stand-in for the game engine (namespaces UnityEngine and UnityEngine.UI), which cannot be had here:
// only what the scripts in src/ use, kept plain, plus the engine's own part (GameObject.AddComponent and
// SendMessage, Engine.RunFrame, the host's side of Input) that the example and the tests drive in the
// engine's place. An effect that nothing reads back is printed as one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>
		/// A deep copy, so that writing the copy leaves the original as it was.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return (Object) JsonSerializer.Deserialize(JsonSerializer.Serialize(original, original.GetType(), json), original.GetType(), json);
		}

		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(routine);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new()
		{
			return new T();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		/// <summary>
		/// Runs the component's constructor before it is joined to this object, as the engine does.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Calls the method, public or private, on each component that has it; none having it is an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToList())
			{
				received |= Engine.Call(component, methodName, value);
			}
			if (!received)
			{
				throw new MissingMethodException(name, methodName);
			}
		}
	}

	/// <summary>
	/// The engine's loop, which the example and the tests run in the engine's place.
	/// </summary>
	public static class Engine
	{
		class Routine
		{
			public IEnumerator steps;
			public float wait;
		}

		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<Component> awake = new HashSet<Component>();

		/// <summary>
		/// Starts an empty scene: the objects and coroutines of the last one are gone.
		/// </summary>
		public static void NewScene()
		{
			GameObject.all.Clear();
			routines.Clear();
			awake.Clear();
		}

		/// <summary>
		/// One frame: Awake and then Start of the components new on active objects, FixedUpdate and
		/// Update of every enabled one, then the coroutines whose wait is over.
		/// </summary>
		public static void RunFrame(float seconds)
		{
			Time.deltaTime = seconds;
			List<Component> active = GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();
			List<Component> fresh = active.Where(awake.Add).ToList();
			fresh.ForEach(component => Call(component, "Awake"));
			fresh.ForEach(component => Call(component, "Start"));
			foreach (string method in new[] { "FixedUpdate", "Update" })
			{
				foreach (Component component in active)
				{
					if (component.gameObject.activeSelf && !(component is Behaviour behaviour && !behaviour.enabled))
					{
						Call(component, method);
					}
				}
			}
			foreach (Routine routine in routines.ToList())
			{
				routine.wait -= seconds;
				if (routine.wait <= 0)
				{
					Step(routine);
				}
			}
		}

		internal static bool Call(Component target, string methodName, object value = null)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return false;
			}
			method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			return true;
		}

		internal static void StartCoroutine(IEnumerator steps)
		{
			Step(new Routine { steps = steps });
		}

		static void Step(Routine routine)
		{
			routines.Remove(routine);
			if (routine.steps.MoveNext())
			{
				routine.wait = routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0;
				routines.Add(routine);
			}
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Input
	{
		// The host's side: whether mouse button 0 is down, and where the mouse is on the screen.
		public static bool mouseButton0;
		public static Vector3 mousePosition;

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseButton0;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float value { get { return (float) random.NextDouble(); } }

		public static float Range(float min, float max)
		{
			return min + value * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Console.WriteLine("LoadLevel " + name);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	/// <summary>
	/// Reads src/Resources/path.json beside the built program: "type" names the class, the other keys
	/// are its public fields.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json"));
			Type type = typeof(Object).Assembly.GetType(JsonDocument.Parse(text).RootElement.GetProperty("type").GetString());
			return (Object) JsonSerializer.Deserialize(text, type, Object.json);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y) : this(x, y, 0)
		{
		}

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator *(Vector3 vector, float factor)
		{
			return new Vector3(vector.x * factor, vector.y * factor, vector.z * factor);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static readonly Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
		public static readonly Color green = new Color { g = 1, a = 1 };
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}
	}

	public class RectTransform : Transform
	{
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The camera made last.
		/// </summary>
		public static Camera main;

		public Camera()
		{
			main = this;
		}

		/// <summary>
		/// The screen point offset by the camera's position.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + position;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		string stateName;

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.TryGetValue(name, out bool value) && value;
		}

		public void Play(string stateName)
		{
			this.stateName = stateName;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(stateName);
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string stateName;

		internal AnimatorStateInfo(string stateName)
		{
			this.stateName = stateName;
		}

		public bool IsName(string name)
		{
			return name == stateName;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("PlayOneShot " + clip.name);
		}
	}

	public class Light : Behaviour
	{
	}

	public class SpriteRenderer : Component
	{
		public Color color;
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class CanvasScaler : Behaviour
	{
	}
}
