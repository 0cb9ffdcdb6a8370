// Stand-in for the Unity engine: the UI components and the UnityEvent that the scripts call.
using System;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		UnityAction<T0> listeners;

		public void AddListener(UnityAction<T0> call) => listeners += call;

		public void Invoke(T0 arg0) => listeners?.Invoke(arg0);
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text { get; set; }
	}

	public class Image : MonoBehaviour
	{
		public float fillAmount { get; set; }
	}

	public class Slider : MonoBehaviour
	{
		float current;

		/// <summary>
		/// Changing the bounds here leaves value unclamped until it is next set, unlike Unity,
		/// which re-clamps it at once.
		/// </summary>
		public float minValue { get; set; }
		public float maxValue { get; set; }
		public UnityEvent<float> onValueChanged { get; set; } = new UnityEvent<float>();

		// Clamped to minValue..maxValue; raises onValueChanged when it changes.
		public float value
		{
			get { return current; }
			set
			{
				value = Math.Max(minValue, Math.Min(maxValue, value));
				if (value == current)
					return;
				current = value;
				onValueChanged.Invoke(value);
			}
		}

		internal override Component CopyTo(GameObject owner)
		{
			var copy = (Slider)base.CopyTo(owner);
			copy.onValueChanged = new UnityEvent<float>();
			return copy;
		}
	}
}
