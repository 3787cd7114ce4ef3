// Stand-in for the Unity engine's player loop, driven by the host: scene loading, frames, coroutines and deferred Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Frames and time advance only when the host calls Frame or Run, in fixed steps of a thirtieth
	/// of a second. The only messages ever sent are Awake, Start and Update, so OnEnable,
	/// LateUpdate, OnDestroy and the rest never run as they would in Unity.
	/// </summary>
	public static class Engine
	{
		public const double frameTime = 1.0 / 30;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static string level = string.Empty;
		public static double time;
		public static int frame;
		public static bool quit;
		internal static bool building;
		internal static string pendingLoad;
		static List<Object> pendingDestroy = new List<Object>();
		static List<Routine> routines = new List<Routine>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double due;
		}

		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			pendingDestroy.Clear();
			pendingLoad = null;
			level = string.Empty;
			time = 0;
			frame = 0;
			quit = false;
			Input.Clear();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Social.Reset();
		}

		/// <summary>Loads a scene at once: drops what is not kept, runs the scene's builder, then wakes the new objects in order.</summary>
		public static void Load(string name)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && !go.keep)
				{
					Remove(go);
				}
			}
			level = name;
			building = true;
			scenes[name]();
			building = false;
			foreach (GameObject go in Active())
			{
				AwakeAll(go, false);
			}
		}

		public static void Run(double seconds)
		{
			for (int i = 0; i < Math.Round(seconds / frameTime) && !quit; i++)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			frame++;
			time += frameTime;
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Active())
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
					{
						list.Add((MonoBehaviour)c);
					}
				}
			}
			foreach (MonoBehaviour b in list)
			{
				if (!b.started && !b.destroyed)
				{
					Awake(b);
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (MonoBehaviour b in list)
			{
				if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
				{
					Send(b, "Update");
				}
			}
			foreach (Routine r in routines.ToArray())
			{
				// A coroutine stops here only when its owner is destroyed; Unity also stops it
				// when the owner's GameObject is deactivated.
				if (r.owner.destroyed)
				{
					routines.Remove(r);
				}
				else if (frame >= r.frame && time >= r.due - 1e-6 && !Step(r))
				{
					routines.Remove(r);
				}
			}
			foreach (Object o in pendingDestroy.ToArray())
			{
				if (o is GameObject)
				{
					Remove((GameObject)o);
				}
				else
				{
					o.destroyed = true;
					((Component)o).gameObject.components.Remove((Component)o);
				}
			}
			pendingDestroy.Clear();
			Input.Clear();
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				pendingLoad = null;
				Load(name);
			}
		}

		/// <summary>Scene objects that are active in the hierarchy, in the order they were made.</summary>
		public static List<GameObject> Active()
		{
			return objects.FindAll(go => go.activeInHierarchy);
		}

		/// <summary>Takes an object and its children out of the scene, so only its copies are in it.</summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			go.inScene = false;
			foreach (Transform child in go.transform.children)
			{
				Prefab(child.gameObject);
			}
			return go;
		}

		internal static GameObject Instantiate(GameObject original)
		{
			GameObject go = Copy(original);
			go.name = original.name + "(Clone)";
			AwakeAll(go, true);
			return go;
		}

		static GameObject Copy(GameObject original)
		{
			GameObject go = new GameObject(original.name);
			go.tag = original.tag;
			go.SetActive(original.activeSelf);
			go.transform.localPosition = original.transform.localPosition;
			go.transform.eulerAngles = original.transform.eulerAngles;
			go.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
			{
				if (!(c is Transform))
				{
					Component copy = (Component)c.Clone();
					copy.gameObject = go;
					copy.Copied();
					go.components.Add(copy);
				}
			}
			foreach (Transform child in original.transform.children)
			{
				Transform t = Copy(child.gameObject).transform;
				t.up = go.transform;
				go.transform.children.Add(t);
			}
			return go;
		}

		static void AwakeAll(GameObject go, bool children)
		{
			if (!go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour)
				{
					Awake((MonoBehaviour)c);
				}
			}
			if (children)
			{
				foreach (Transform child in go.transform.children.ToArray())
				{
					AwakeAll(child.gameObject, true);
				}
			}
		}

		internal static void Awake(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
		}

		internal static void Destroy(Object obj)
		{
			if (!pendingDestroy.Contains(obj))
			{
				pendingDestroy.Add(obj);
			}
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
			{
				c.destroyed = true;
			}
			objects.Remove(go);
			if (go.transform.up != null)
			{
				go.transform.up.children.Remove(go.transform);
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				Remove(child.gameObject);
			}
		}

		/// <summary>Finds a message such as Awake or a coroutine by name, private too, up the class hierarchy.</summary>
		internal static MethodInfo Method(Type type, string name)
		{
			for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					return m;
				}
			}
			return null;
		}

		static void Send(MonoBehaviour b, string message)
		{
			MethodInfo m = Method(b.GetType(), message);
			if (m == null)
			{
				return;
			}
			try
			{
				// A message written as an IEnumerator, such as a coroutine Start, only builds its
				// enumerator here, so its body never runs; Unity would run it as a coroutine.
				m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Error(e.InnerException);
			}
		}

		public static void Error(Exception e)
		{
			Console.WriteLine("[error] " + e.GetType().Name + ": " + e.Message);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine();
			r.owner = owner;
			r.body = body;
			if (Step(r))
			{
				routines.Add(r);
			}
		}

		/// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits game time.</summary>
		static bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
				{
					return false;
				}
			}
			catch (Exception e)
			{
				Error(e);
				return false;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frame + 1;
			r.due = wait == null ? 0 : time + wait.seconds;
			return true;
		}
	}
}
