// Stand-in for the Unity engine (UnityEngine.dll), which cannot be had here: only the members that the game's
// scripts, the example and the tests call. It keeps a level's objects, sends them messages, runs coroutines on a
// game clock that the example advances, and keeps PlayerPrefs in memory. It draws nothing and plays nothing:
// sounds, logs and addresses are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Texture : Object
	{
	}

	// Art is a placeholder: a texture is only its name.
	public class Texture2D : Texture
	{
		public Texture2D(string name)
		{
			this.name = name;
		}
	}

	// Sound is a placeholder: a clip is only its name.
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = new List<GameObject>();

		public GameObject parent;

		public bool active = true;

		public List<Component> components = new List<Component>();

		public GameObject(string name, GameObject parent = null)
		{
			this.name = name;
			this.parent = parent;
			all.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return active && (parent == null || parent.activeInHierarchy); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		// By name, or by a "parent/child" path; active objects only.
		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			return all.FirstOrDefault(go => go.activeInHierarchy && go.Named(names, names.Length - 1));
		}

		bool Named(string[] names, int last)
		{
			return name == names[last] && (last == 0 || parent != null && parent.Named(names, last - 1));
		}

		// Clears the level: its objects and their coroutines.
		public static void DestroyAll()
		{
			all.Clear();
			MonoBehaviour.coroutines.Clear();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Calls the method on every script of the object, whatever its access; one that returns IEnumerator runs as a coroutine.
		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// This stub sends the message even when the object is inactive, unlike Unity, which
			// sends no messages to inactive objects.
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				if (method != null)
				{
					received = true;
					IEnumerator routine = method.Invoke(script, null) as IEnumerator;
					if (routine != null)
					{
						script.StartCoroutine(routine);
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public AudioSource audio
		{
			get { return gameObject.GetComponent<AudioSource>(); }
		}

		public bool active
		{
			get { return gameObject.active; }
			set { gameObject.active = value; }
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

	public class MonoBehaviour : Component
	{
		internal static List<KeyValuePair<float, IEnumerator>> coroutines = new List<KeyValuePair<float, IEnumerator>>();

		// Runs the routine up to its first yield; a WaitForSeconds holds it for that much game time.
		public void StartCoroutine(IEnumerator routine)
		{
			Step(routine);
		}

		static void Step(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				coroutines.Add(new KeyValuePair<float, IEnumerator>(Time.time + (wait == null ? 0f : wait.seconds), routine));
			}
		}

		public static void ResumeCoroutines()
		{
			foreach (KeyValuePair<float, IEnumerator> due in coroutines.Where(c => c.Key <= Time.time).ToList())
			{
				coroutines.Remove(due);
				Step(due.Value);
			}
		}
	}

	public static class Time
	{
		public static float time;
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

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 center
		{
			get { return new Vector2(x + width / 2, y + height / 2); }
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class GUITexture : Component
	{
		public Texture texture;

		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition)
		{
			return pixelInset.Contains(screenPosition);
		}
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("music: " + gameObject.name + " plays");
		}

		public void Stop()
		{
			if (isPlaying)
			{
				Console.WriteLine("music: " + gameObject.name + " stops");
			}
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name);
		}
	}

	// A clip plays for a set stretch of game time.
	public class Animation : Component
	{
		/// <summary>
		/// Every clip lasts this long here, whatever its name; Unity plays a clip for that clip's
		/// own length.
		/// </summary>
		const float clipLength = 0.3f;

		string clip;

		float end;

		public void Play(string animation)
		{
			clip = animation;
			end = Time.time + clipLength;
		}

		public bool IsPlaying(string animation)
		{
			return clip == animation && Time.time < end;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static bool HasKey(string key)
		{
			return ints.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// min inclusive, max exclusive
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("error: " + message);
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		IPhonePlayer,
		Android
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		// The level that the example loads at the end of the frame; "0" and "1" stand for levels 0 and 1.
		public static string levelToLoad;

		public static bool quit;

		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static void LoadLevel(int index)
		{
			levelToLoad = index.ToString();
		}

		// No browser or store here: the address is printed.
		public static void OpenURL(string url)
		{
			Console.WriteLine("open: " + url);
		}

		public static void Quit()
		{
			quit = true;
			Console.WriteLine("quit");
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Ended
	}

	public struct Touch
	{
		public TouchPhase phase;

		public Vector2 position;
	}

	// Fed by the example for one frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static KeyCode keyUp;

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keyUp == key;
		}
	}
}
