// Stand-in for the game engine (see README.md): the scene, its frames and the messages sent to scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	internal static class Runtime
	{
		/// <summary>
		/// Every component in the order it was added; the scene's are those not under a prefab.
		/// </summary>
		internal static List<Component> components = new List<Component>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static bool loaded;
		internal static double time;
		internal static Button pendingClick;
		static double fixedTime;
		static int frame;
		static int cloning;
		static List<Coroutine> routines = new List<Coroutine>();
		static List<(Animator animator, double due, string method)> events = new List<(Animator, double, string)>();
		static List<Object> doomed = new List<Object>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		internal static void Reset()
		{
			components.Clear();
			prefabs.Clear();
			routines.Clear();
			events.Clear();
			doomed.Clear();
			touching.Clear();
			loaded = false;
			time = fixedTime = 0;
			frame = 0;
			pendingClick = null;
			Input.Release();
			AudioListener.volume = 1;
			Social.Active = null;
			PlayerPrefs.Forget();
		}

		internal static bool Live(Component component)
		{
			return !component.doomed && !component.gameObject.prefab && component.gameObject.activeInHierarchy
				&& (!(component is Behaviour behaviour) || behaviour.enabled);
		}

		internal static List<T> Live<T>() where T : Component
		{
			return components.OfType<T>().Where(Live).ToList();
		}

		#region OBJECTS
		internal static void Added(Component component)
		{
			components.Add(component);
			if (loaded && cloning == 0 && Live(component))
			{
				Awaken(component);
			}
		}

		static void Awaken(Component component)
		{
			component.awakened = true;
			component.Awaken();
		}

		internal static void Load()
		{
			loaded = true;
			foreach (Component component in components.ToList())
			{
				if (!component.awakened && Live(component))
				{
					Awaken(component);
				}
			}
		}

		internal static void Destroy(Object obj)
		{
			obj.doomed = true;
			doomed.Add(obj);
		}

		/// <summary>
		/// Clones the tree with each component's public and [SerializeField] fields, puts the clone
		/// in the scene and awakes it at once.
		/// </summary>
		internal static GameObject Instantiate(GameObject original)
		{
			List<Component> made = new List<Component>();
			cloning++;
			GameObject clone = Clone(original, null, made);
			cloning--;
			foreach (Component component in made)
			{
				if (Live(component))
				{
					Awaken(component);
				}
			}
			return clone;
		}

		static GameObject Clone(GameObject source, Transform parent, List<Component> made)
		{
			GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			copy.activeSelf = source.activeSelf;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.parent = parent;
			foreach (Component component in source.components)
			{
				if (!(component is Transform))
				{
					Component twin = copy.AddComponent(component.GetType());
					for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
					{
						foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly)
							{
								field.SetValue(twin, field.GetValue(component));
							}
						}
					}
					made.Add(twin);
				}
			}
			foreach (Transform child in source.transform.children)
			{
				Clone(child.gameObject, copy.transform, made);
			}
			return copy;
		}

		static void Remove(GameObject gameObject)
		{
			gameObject.doomed = true;
			components.RemoveAll(component => component.gameObject == gameObject);
			foreach (Transform child in gameObject.transform.children.ToList())
			{
				Remove(child.gameObject);
			}
		}
		#endregion

		#region MESSAGES
		static MethodInfo Method(Type type, string name, bool withValue)
		{
			if (!methods.TryGetValue((type, name, withValue), out MethodInfo found))
			{
				List<MethodInfo> candidates = new List<MethodInfo>();
				for (Type level = type; level != typeof(MonoBehaviour); level = level.BaseType)
				{
					candidates.AddRange(level.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(method => method.Name == name && method.GetParameters().Length <= 1));
				}
				found = candidates.OrderBy(method => method.GetParameters().Length == (withValue ? 1 : 0) ? 0 : 1).FirstOrDefault();
				methods[(type, name, withValue)] = found;
			}
			return found;
		}

		static bool Call(MonoBehaviour target, string name, object value, bool withValue)
		{
			MethodInfo method = Method(target.GetType(), name, withValue);
			if (method == null)
			{
				return false;
			}
			try
			{
				method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		internal static void Send(MonoBehaviour target, string name)
		{
			Call(target, name, null, false);
		}

		/// <summary>
		/// Calls the method of that name on each of the object's scripts; with required set, says so
		/// when none has it.
		/// </summary>
		internal static void Send(GameObject target, string name, object value, bool withValue, bool required)
		{
			bool received = false;
			foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
			{
				if (!script.doomed)
				{
					received |= Call(script, name, value, withValue);
				}
			}
			if (!received && required)
			{
				Console.WriteLine("Error: SendMessage " + name + " has no receiver on " + target.name);
			}
		}

		static void Broadcast(string name)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				if (script.started && Live(script))
				{
					Send(script, name);
				}
			}
		}
		#endregion

		#region COROUTINES AND ANIMATION EVENTS
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Coroutine routine = new Coroutine { owner = owner, body = body };
			Step(routine);
			return routine;
		}

		static void Step(Coroutine routine)
		{
			if (routine.body.MoveNext())
			{
				routine.frame = frame;
				routine.due = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
				routines.Add(routine);
			}
		}

		internal static void Schedule(Animator animator, float length, string method)
		{
			events.Add((animator, time + length, method));
		}

		internal static void Cancel(Animator animator)
		{
			events.RemoveAll(entry => entry.animator == animator);
		}

		static void RunDue()
		{
			routines.RemoveAll(routine => routine.owner.doomed || !routine.owner.gameObject.activeInHierarchy);
			foreach (Coroutine routine in routines.Where(routine => routine.frame < frame && routine.due <= time + 1e-9).ToList())
			{
				routines.Remove(routine);
				if (!routine.owner.doomed)
				{
					Step(routine);
				}
			}
			foreach (var entry in events.Where(entry => entry.due <= time + 1e-9).ToList())
			{
				events.Remove(entry);
				if (Live(entry.animator))
				{
					entry.animator.gameObject.SendMessage(entry.method);
				}
			}
		}
		#endregion

		#region PHYSICS
		internal static bool Contains(Collider2D collider, Vector2 point)
		{
			Vector2 size = ((BoxCollider2D)collider).size;
			Vector3 centre = collider.transform.position;
			return Math.Abs(point.x - centre.x) * 2 <= size.x && Math.Abs(point.y - centre.y) * 2 <= size.y;
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector2 sizeA = ((BoxCollider2D)a).size;
			Vector2 sizeB = ((BoxCollider2D)b).size;
			Vector3 centreA = a.transform.position;
			Vector3 centreB = b.transform.position;
			return Math.Abs(centreA.x - centreB.x) * 2 < sizeA.x + sizeB.x && Math.Abs(centreA.y - centreB.y) * 2 < sizeA.y + sizeB.y;
		}

		/// <summary>
		/// Each pair of colliders that begins to overlap sends OnTriggerEnter2D to both objects.
		/// </summary>
		static void Triggers()
		{
			List<Collider2D> colliders = Live<Collider2D>();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			List<(Collider2D a, Collider2D b)> entering = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					if (Overlap(colliders[i], colliders[j]))
					{
						now.Add((colliders[i], colliders[j]));
						if (!touching.Contains((colliders[i], colliders[j])))
						{
							entering.Add((colliders[i], colliders[j]));
						}
					}
				}
			}
			touching = now;
			foreach (var pair in entering)
			{
				if (Live(pair.a) && Live(pair.b))
				{
					Send(pair.a.gameObject, "OnTriggerEnter2D", pair.b, true, false);
				}
				if (Live(pair.a) && Live(pair.b))
				{
					Send(pair.b.gameObject, "OnTriggerEnter2D", pair.a, true, false);
				}
			}
		}
		#endregion

		#region FRAME
		/// <summary>
		/// One frame: pending Awakes and Starts, fixed steps each with its trigger check, a pending
		/// button click, Update, due coroutines and animation events, then pending Destroys.
		/// </summary>
		internal static void Frame()
		{
			frame++;
			foreach (Component component in components.ToList())
			{
				if (!component.started && Live(component))
				{
					if (!component.awakened)
					{
						Awaken(component);
					}
					component.started = true;
					component.Begin();
				}
			}

			time += Time.deltaTime;
			while (fixedTime + Time.fixedDeltaTime <= time + 1e-9)
			{
				fixedTime += Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				Triggers();
			}

			if (pendingClick != null)
			{
				pendingClick.onClick.Invoke();
				pendingClick = null;
			}
			Broadcast("Update");
			RunDue();

			foreach (Object obj in doomed.ToList())
			{
				if (obj is GameObject gameObject)
				{
					gameObject.transform.parent = null;
					Remove(gameObject);
				}
				else if (obj is Component component)
				{
					component.gameObject.components.Remove(component);
					components.Remove(component);
				}
			}
			doomed.Clear();
			Input.Release();
		}
		#endregion
	}

	/// <summary>
	/// The host part of the engine, which no script uses: it holds a scene built in code, loads it
	/// and runs its frames on a user's taps and presses.
	/// </summary>
	public sealed class EngineHost
	{
		public const int ScreenWidth = 720;
		public const int ScreenHeight = 1280;

		/// <summary>
		/// Starts anew, as the app does: an empty scene that the objects built from now on form, and
		/// saved preferences read again at their first use.
		/// </summary>
		public EngineHost()
		{
			Runtime.Reset();
		}

		/// <summary>
		/// Takes the object out of the scene and serves it to Resources.Load by its name.
		/// </summary>
		public void StorePrefab(GameObject prefab)
		{
			foreach (Transform node in prefab.transform.GetComponentsInChildren<Transform>())
			{
				node.gameObject.prefab = true;
			}
			Runtime.prefabs[prefab.name] = prefab;
		}

		/// <summary>
		/// Awakes the scene's components in the order they were added.
		/// </summary>
		public void Load()
		{
			Runtime.Load();
		}

		public void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0; frames--)
			{
				Runtime.Frame();
			}
		}

		/// <summary>
		/// A tap at a point of the screen, for one frame.
		/// </summary>
		public void Tap(Vector2 point)
		{
			Input.Press(point);
			Runtime.Frame();
		}

		/// <summary>
		/// A press of the button of that name that is on the screen: its click, and a press over UI
		/// at the middle of the screen for that frame. False when there is no such button.
		/// </summary>
		public bool Press(string buttonName)
		{
			foreach (Button button in Runtime.Live<Button>())
			{
				Vector3 position = button.transform.position;
				if (button.name == buttonName && Math.Abs(position.x) <= ScreenWidth / 2 && Math.Abs(position.y) <= ScreenHeight / 2)
				{
					Input.Press(new Vector2(ScreenWidth / 2, ScreenHeight / 2));
					EventSystem.pointerOverUI = true;
					Runtime.pendingClick = button;
					Runtime.Frame();
					return true;
				}
			}
			return false;
		}
	}
}
