// Stand-in for Unity's UI (UnityEngine.UI), its events (UnityEngine.Events) and the drag-and-drop
// interfaces of UnityEngine.EventSystems. Nothing is drawn: the components keep what the scripts set,
// and the host reads it as the screen. Adding a Graphic turns the Transform into a RectTransform.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> oyentes = new List<UnityAction>();
		public void AddListener(UnityAction call) => oyentes.Add(call);
		public void Invoke() { foreach (UnityAction a in oyentes.ToArray()) a(); }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IEventSystemHandler { }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		[SerializeField] float m_FillAmount = 1;
		/// <summary>Kept within 0..1.</summary>
		public float fillAmount { get => m_FillAmount; set => m_FillAmount = Math.Clamp(value, 0, 1); }
	}

	public class Text : Graphic
	{
		public string text = "";
		public Font font;
		public TextAnchor alignment;
		public HorizontalWrapMode horizontalOverflow;
		public int fontSize = 14;
	}

	public class Outline : MonoBehaviour { }

	public class Selectable : MonoBehaviour
	{
		public enum Transition { None }
		public Transition transition;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		[NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class CanvasScaler : MonoBehaviour
	{
		public enum ScaleMode { ScaleWithScreenSize }
		public ScaleMode uiScaleMode;
		public Vector2 referenceResolution;
		public float matchWidthOrHeight;
	}

	public class GraphicRaycaster : MonoBehaviour { }
}
