// Stand-in for Unity's UI package (UnityEngine.UI) and UnityEngine.Events: Text, Image, RawImage,
// Button, InputField and UnityEvent. Nothing is drawn; a click is Button.onClick.Invoke().
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[Serializable]
	public class UnityEvent
	{
		/// <summary>
		/// Keeps only listeners added at runtime; Unity's UnityEvent also holds persistent calls
		/// set in the inspector, which its RemoveAllListeners leaves in place.
		/// </summary>
		[NonSerialized] List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void RemoveAllListeners() { calls.Clear(); }
		public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class Graphic : MonoBehaviour
	{
		public virtual Color color { get; set; } = Color.white;
		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public virtual string text { get; set; } = "";
		public TextAnchor alignment { get; set; }
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1f;
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
	}

	[RequireComponent(typeof(RectTransform))]
	public class Selectable : MonoBehaviour { }

	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	/// <summary>Shows its text on its textComponent, as the input box does.</summary>
	public class InputField : Selectable
	{
		string value = "";
		public Text textComponent { get; set; }
		public string text
		{
			get => value;
			set { this.value = value; if (textComponent != null) textComponent.text = value; }
		}
	}
}
