// Stand-in for Unity's UI: labels, images with their alpha, and buttons that the host clicks.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke()
		{
			foreach (UnityAction call in listeners)
				Engine.Invoke(() => call());
		}
	}
}

namespace UnityEngine
{
	public class CanvasRenderer
	{
		float alpha = 1f;
		public float GetAlpha() { return alpha; }
		public void SetAlpha(float alpha) { this.alpha = alpha; }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite, overrideSprite;
		public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

		/// <summary>
		/// ignoreTimeScale is ignored in this stub, and the fade always follows Time.time, unlike
		/// Unity, which uses unscaled time when it is true.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			StartCoroutine(Fade(alpha, duration));
		}

		IEnumerator Fade(float alpha, float duration)
		{
			float from = canvasRenderer.GetAlpha(), start = Time.time;
			while (Time.time < start + duration)
			{
				canvasRenderer.SetAlpha(from + (alpha - from) * (Time.time - start) / duration);
				yield return null;
			}
			canvasRenderer.SetAlpha(alpha);
		}
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick { get; } = new UnityEvent();

		/// <summary>A click reaches the listeners only while the button is enabled and shown.</summary>
		public void Click()
		{
			if (enabled && gameObject.activeInHierarchy)
				onClick.Invoke();
		}
	}
}
