// Stand-in for the Unity engine's value types, components and static services that the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Only addition, subtraction and scaling by a float exist here, where Unity's Vector3 also has
	/// dot and cross products, length and more.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	/// <summary>Carries Euler angles only; no rotation maths.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public Quaternion(Vector3 eulerAngles)
		{
			this.eulerAngles = eulerAngles;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Material
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string propertyName, Color color)
		{
			colors[propertyName] = color;
		}

		public Color GetColor(string propertyName)
		{
			Color c;
			colors.TryGetValue(propertyName, out c);
			return c;
		}

		internal Material Copy()
		{
			Material m = new Material();
			m.colors = new Dictionary<string, Color>(colors);
			return m;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override void Copied()
		{
			material = material.Copy();
		}
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[3];

		internal override void Copied()
		{
			base.Copied();
			positions = (Vector3[])positions.Clone();
		}

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}
	}

	/// <summary>A blank placeholder picture with a name.</summary>
	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	/// <summary>A blank placeholder sound with a name.</summary>
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool isPlaying;

		public void Play()
		{
			// Nothing is heard and isPlaying never goes back to false, whereas Unity clears it
			// when the clip finishes.
			isPlaying = true;
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	/// <summary>Looks straight down: screen (x, y) is world (x, z).</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					return go.GetComponent<Camera>();
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, transform.position.y, position.y), new Vector3(0, -1, 0));
		}
	}

	public static class Physics
	{
		/// <summary>The nearest active sphere collider under a downward ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				Vector3 d = c.transform.position - ray.origin;
				if (d.x * d.x + d.z * d.z <= c.radius * c.radius && -d.y >= 0 && -d.y < nearest)
				{
					nearest = -d.y;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	/// <summary>The host sets a tap or the back key for one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool mouseDown, escape;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return key == KeyCode.Escape && escape;
		}

		public static void Tap(float x, float y)
		{
			mousePosition = new Vector3(x, y, 0);
			mouseDown = true;
		}

		public static void Back()
		{
			escape = true;
		}

		internal static void Clear()
		{
			mouseDown = escape = false;
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static string loadedLevelName { get { return Engine.level; } }

		public static void LoadLevel(string name)
		{
			Engine.pendingLoad = name;
		}

		public static void Quit()
		{
			Console.WriteLine("[quit]");
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("[url] " + url);
		}
	}

	/// <summary>Kept in a file, named by the PLAYERPREFS environment variable, so settings survive a restart.</summary>
	public static class PlayerPrefs
	{
		static string FileName
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? Path.Combine(Path.GetTempPath(), "playerprefs.txt"); }
		}

		static Dictionary<string, int> Read()
		{
			Dictionary<string, int> prefs = new Dictionary<string, int>();
			if (File.Exists(FileName))
			{
				foreach (string line in File.ReadAllLines(FileName))
				{
					string[] kv = line.Split('=');
					prefs[kv[0]] = int.Parse(kv[1]);
				}
			}
			return prefs;
		}

		public static int GetInt(string key)
		{
			int value;
			Read().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in prefs)
			{
				lines.Add(kv.Key + "=" + kv.Value);
			}
			// Each call rewrites the whole file at once, where Unity holds changes until
			// PlayerPrefs.Save or quit.
			File.WriteAllLines(FileName, lines);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}

		public static int RandomRange(int min, int max)
		{
			return Range(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("[log] " + message);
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

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	/// <summary>Until a platform is activated, sign-in fails.</summary>
	public static class Social
	{
		public static ILocalUser localUser = new NoUser();

		class NoUser : ILocalUser
		{
			public void Authenticate(Action<bool> callback)
			{
				callback(false);
			}
		}

		internal static void Reset()
		{
			localUser = new NoUser();
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>The scripts import this namespace but use none of its types.</summary>
	class Namespace
	{
	}
}
