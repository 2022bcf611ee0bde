// Stand-in for the game engine (see README.md): objects, components and their hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Marks a private field of a component as part of what Instantiate copies, as public fields are.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public class Object
	{
		/// <summary>
		/// Set by Destroy: the object gets no more messages and goes at the end of the frame.
		/// </summary>
		internal bool doomed;

		public virtual string name { get; set; }

		public static void Destroy(Object obj)
		{
			Runtime.Destroy(obj);
		}

		public static Object Instantiate(Object original)
		{
			return Runtime.Instantiate((GameObject)original);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		/// <summary>
		/// Prefabs stay outside the scene and get no messages.
		/// </summary>
		internal bool prefab;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
			transform = (Transform)AddComponent(rect ? typeof(RectTransform) : typeof(Transform));
			foreach (Type type in components)
			{
				if (type != typeof(RectTransform))
				{
					AddComponent(type);
				}
			}
		}

		public Transform transform { get; private set; }

		internal bool activeInHierarchy
		{
			get { return activeSelf && !doomed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			Runtime.Added(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found && !component.doomed)
				{
					return found;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T match && !component.doomed)
				{
					found.Add(match);
				}
			}
			return found.ToArray();
		}

		public void SendMessage(string methodName)
		{
			Runtime.Send(this, methodName, null, false, true);
		}

		public void SendMessage(string methodName, object value)
		{
			Runtime.Send(this, methodName, value, true, true);
		}
	}

	public class Component : Object
	{
		/// <summary>
		/// Set when Awake has run, and when the first frame that finds it active has started it.
		/// </summary>
		internal bool awakened;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// This object's and its active descendants' components of type T.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform node, List<T> found)
		{
			if (node.gameObject.activeInHierarchy)
			{
				found.AddRange(node.gameObject.GetComponents<T>());
				foreach (Transform child in node.children)
				{
					Collect(child, found);
				}
			}
		}

		internal virtual void Awaken()
		{
		}

		internal virtual void Begin()
		{
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;

		public bool isActiveAndEnabled
		{
			get { return enabled && !doomed && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Runtime.StartCoroutine(this, routine);
		}

		internal override void Awaken()
		{
			Runtime.Send(this, "Awake");
		}

		internal override void Begin()
		{
			Runtime.Send(this, "Start");
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		/// <summary>
		/// Sum of the local positions up the parents; scale and rotation play no part here.
		/// </summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
		}

		/// <summary>
		/// Setting the parent keeps the local position.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Transform Find(string name)
		{
			foreach (Transform child in children)
			{
				if (child.name == name && !child.gameObject.doomed)
				{
					return child;
				}
			}
			return null;
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// The x and y of the local position: every anchor sits at the parent's centre.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal double due;
		internal int frame;
	}
}
