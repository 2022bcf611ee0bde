// Stand-in for the game engine (see README.md): UI elements, events and the event system.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void Invoke()
		{
			foreach (UnityAction listener in listeners.ToArray())
			{
				listener();
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		/// <summary>
		/// True on the frame of a press on a UI button.
		/// </summary>
		internal static bool pointerOverUI;

		public bool IsPointerOverGameObject()
		{
			return pointerOverUI;
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>
	/// Says its object's name and new text each time the text changes.
	/// </summary>
	public class Text : Component
	{
		[SerializeField]
		string shown;
		public Color color = Color.white;

		public string text
		{
			get { return shown; }
			set
			{
				if (shown != value)
				{
					shown = value;
					Console.WriteLine(name + ": " + value);
				}
			}
		}
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public struct SpriteState
	{
		public Sprite highlightedSprite;
		public Sprite pressedSprite;
		public Sprite disabledSprite;
	}

	public class Button : Component
	{
		public class ButtonClickedEvent : Events.UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

		public SpriteState spriteState { get; set; }
	}
}
