// Stand-in for the game engine (see README.md): the engine's own components and services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	/// <summary>
	/// A blank placeholder for a picture: only its name.
	/// </summary>
	public sealed class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Runtime.Live<Camera>().FirstOrDefault(); }
		}

		/// <summary>
		/// One screen pixel is one world unit, and the screen's middle is the camera's position; the
		/// ray looks along +z.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Ray(new Vector3(eye.x + position.x - EngineHost.ScreenWidth / 2, eye.y + position.y - EngineHost.ScreenHeight / 2, eye.z), new Vector3(0, 0, 1));
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size;
	}

	public struct RaycastHit2D
	{
		internal RaycastHit2D(Collider2D collider)
		{
			this.collider = collider;
		}

		public Collider2D collider { get; }
	}

	public static class Physics2D
	{
		/// <summary>
		/// The front-most collider, the one of smallest z, under the ray.
		/// </summary>
		public static RaycastHit2D GetRayIntersection(Ray ray)
		{
			Collider2D hit = Runtime.Live<Collider2D>()
				.Where(collider => collider.transform.position.z >= ray.origin.z && Runtime.Contains(collider, ray.origin))
				.OrderBy(collider => collider.transform.position.z).FirstOrDefault();
			return new RaycastHit2D(hit);
		}
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase { get; }

		public Vector2 position { get; }
	}

	/// <summary>
	/// There is no touch screen here: a tap or a press is the mouse button going down for one frame.
	/// </summary>
	public static class Input
	{
		static bool pressed;
		static Vector3 pressPosition;

		public static Touch[] touches
		{
			get { return new Touch[0]; }
		}

		public static Vector3 mousePosition
		{
			get { return pressPosition; }
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && pressed;
		}

		internal static void Press(Vector2 point)
		{
			pressed = true;
			pressPosition = point;
		}

		internal static void Release()
		{
			pressed = false;
			EventSystem.pointerOverUI = false;
		}
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Says which sound plays, unless the listener is muted.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
			if (AudioListener.volume > 0)
			{
				Console.WriteLine("sound: " + name);
			}
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	/// <summary>
	/// Plays no pictures: it keeps its parameters and sends each clip's event that long after the
	/// clip's trigger is set (the entry clip's, after the object starts). A new trigger leaves the
	/// clip that was playing, so its event is not sent.
	/// </summary>
	public class Animator : Behaviour
	{
		[SerializeField]
		List<(string trigger, float length, string method)> clips = new List<(string, float, string)>();
		Dictionary<string, int> integers = new Dictionary<string, int>();

		/// <summary>
		/// A clip that a trigger starts (null for the entry clip) and that sends its method at its end.
		/// </summary>
		public void AddClip(string trigger, float length, string method)
		{
			clips.Add((trigger, length, method));
		}

		public void SetTrigger(string name)
		{
			if (isActiveAndEnabled)
			{
				Runtime.Cancel(this);
				Play(name);
			}
		}

		public void SetInteger(string name, int value)
		{
			integers[name] = value;
		}

		internal override void Begin()
		{
			Play(null);
		}

		void Play(string trigger)
		{
			foreach (var clip in clips.Where(clip => clip.trigger == trigger))
			{
				Runtime.Schedule(this, clip.length, clip.method);
			}
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Runtime.prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
		}
	}

	/// <summary>
	/// Kept in playerprefs.txt in the working directory, one key=value a line: read at first use,
	/// written by Save.
	/// </summary>
	public static class PlayerPrefs
	{
		const string Path = "playerprefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(Path))
					{
						foreach (string line in File.ReadAllLines(Path).Where(line => line.Contains('=')))
						{
							values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
						}
					}
				}
				return values;
			}
		}

		internal static void Forget()
		{
			values = null;
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out string text) && int.TryParse(text, out int value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			return Values.TryGetValue(key, out string text) ? text : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(Path, Values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Forwards to the active social platform, which a plug-in sets.
	/// </summary>
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportScore(long score, string board, Action<bool> callback);

		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}

	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}
}
