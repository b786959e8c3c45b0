// Stand-in for Unity UI (Text, Image, Button, Canvas, CanvasRenderer, Outline), UnityEvent and the
// EventSystems handler interfaces. Buttons keep their onClick listeners; inspector links are
// persistent listeners (target and method name) that Instantiate points at the copied objects.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public abstract class UnityEventBase
	{
		internal class PersistentCall { public Object target; public string method; public object argument; }
		internal readonly List<PersistentCall> persistent = new List<PersistentCall>();
		internal abstract UnityEventBase CloneRemapped(Func<object, object> remap);
		/// <summary>An inspector link: calls the named method on the target.</summary>
		public void AddPersistentListener(Object target, string method, object argument = null) { persistent.Add(new PersistentCall { target = target, method = method, argument = argument }); }
		protected void InvokePersistent()
		{
			foreach (PersistentCall p in persistent.ToArray())
			{
				// Targets that aren't MonoBehaviours are skipped here. Unity's persistent calls
				// also reach methods on other objects, such as GameObject.SetActive.
				MonoBehaviour mb = p.target as MonoBehaviour;
				if (mb != null && !Engine.Call(mb, p.method, p.argument, p.argument != null)) Engine.Error("Missing method " + p.method + " on " + mb);
			}
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction a) { listeners.Add(a); }
		public void Invoke()
		{
			InvokePersistent();
			foreach (UnityAction a in listeners.ToArray()) a();
		}
		internal override UnityEventBase CloneRemapped(Func<object, object> remap)
		{
			UnityEvent e = (UnityEvent)Activator.CreateInstance(GetType());
			foreach (PersistentCall p in persistent) e.persistent.Add(new PersistentCall { target = (Object)remap(p.target), method = p.method, argument = p.argument });
			return e;
		}
	}
}

namespace UnityEngine
{
	public sealed class Canvas : Behaviour
	{
		public int sortingOrder;
		public Camera worldCamera;
	}

	public sealed class CanvasRenderer : Component
	{
		float alpha = 1f;
		public void SetAlpha(float a) { alpha = a; }
		public float GetAlpha() { return alpha; }
	}

}

namespace UnityEngine.UI
{
	public class Graphic : EventSystems.UIBehaviour
	{
		public Color color = Color.white;
		public Material material = new Material { name = "Default UI Material" };
		public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>(); } }
	}
	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
		/// <summary>Half an em a character: the width the text would take on one line.</summary>
		public float preferredWidth { get { return text.Length * fontSize * 0.5f; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public Sprite overrideSprite;
		public Texture mainTexture { get { return sprite == null ? new Texture2D { name = "UnityWhite" } : sprite.texture ?? new Texture2D { name = sprite.name }; } }
	}

	public class Selectable : EventSystems.UIBehaviour
	{
		public bool interactable = true;
		/// <summary>
		/// This gives the button's own Image. Unity's Selectable.image is the target graphic, which
		/// may sit on another object.
		/// </summary>
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Button : Selectable, EventSystems.IPointerClickHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public void OnPointerClick(EventSystems.PointerEventData eventData)
		{
			// Only the interactable field is checked here. Unity's button also refuses clicks when
			// an enclosing CanvasGroup disallows interaction.
			if (interactable && isActiveAndEnabled) onClick.Invoke();
		}
	}

}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { public virtual bool IsActive() { return isActiveAndEnabled; } }

	public class BaseEventData { public GameObject selectedObject; }
	public class PointerEventData : BaseEventData
	{
		public Vector2 position;
		public GameObject pointerPress;
	}

	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
}
