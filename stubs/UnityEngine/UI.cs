// Stand-in for Unity's UI, event and pointer types: plain state that the game's scripts set and the
// host reads back.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	/// <summary>
	/// UI classes reduced to settable properties, an event with a plain listener list, and pointer
	/// interfaces that nothing here calls.
	/// </summary>
	public class Graphic : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class Text : Graphic
	{
		public string text { get; set; } = string.Empty;
	}

	public class Button : MonoBehaviour
	{
	}

	public class Scrollbar : MonoBehaviour
	{
		public float value { get; set; }
	}

	public class ScrollRect : MonoBehaviour
	{
		public bool horizontal { get; set; } = true;
	}

	public class LayoutElement : MonoBehaviour
	{
		public float preferredWidth { get; set; }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call)
		{
			listeners.Add (call);
		}

		public void Invoke ()
		{
			foreach (UnityAction call in listeners)
				call ();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}

	public interface IPointerExitHandler
	{
		void OnPointerExit (PointerEventData eventData);
	}
}
