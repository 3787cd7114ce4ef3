// Stand-in for the Unity engine: objects, components and the scene, as far as the game's scripts call them.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// No equality operator is overloaded here, so a destroyed object still compares unequal to
	/// null, unlike Unity, where a destroyed object equals null.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal Object Clone()
		{
			return (Object)MemberwiseClone();
		}

		public static Object Instantiate(Object original)
		{
			// Only GameObjects can be copied here; passing a component fails the cast, where Unity
			// copies the component's GameObject and returns the copied component.
			return Engine.Instantiate((GameObject)original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = Engine.Instantiate((GameObject)original);
			go.transform.position = position;
			go.transform.rotation = rotation;
			return go;
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keep = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.Active())
			{
				foreach (Component c in go.components)
				{
					if (c is T)
					{
						found.Add(c as T);
					}
				}
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool keep, inScene = true;
		bool self = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return self; } }

		public bool activeInHierarchy
		{
			get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active { get { return activeInHierarchy; } }

		public void SetActive(bool value)
		{
			self = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && !Engine.building && inScene && activeInHierarchy)
			{
				Engine.Awake(c as MonoBehaviour);
			}
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
				{
					return c as T;
				}
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Active())
			{
				if (go.name == name)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Active().FindAll(go => go.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual void Copied()
		{
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override void Copied()
		{
			awoken = started = false;
		}

		public void StartCoroutine(System.Collections.IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			System.Reflection.MethodInfo m = Engine.Method(GetType(), methodName);
			if (m == null)
			{
				System.Console.WriteLine("[error] Coroutine '" + methodName + "' couldn't be started!");
				return;
			}
			StartCoroutine((System.Collections.IEnumerator)m.Invoke(this, null));
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition, eulerAngles;
		public Vector3 localScale = Vector3.one;
		internal Transform up;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// Only the parent's position is added; Unity also applies the parent's rotation and
			// scale.
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public Quaternion rotation
		{
			get { return new Quaternion(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 p = position;
				if (up != null)
				{
					up.children.Remove(this);
				}
				up = value;
				if (up != null)
				{
					up.children.Add(this);
				}
				position = p;
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}
}
