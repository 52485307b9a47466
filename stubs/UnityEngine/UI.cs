// Stand-in for Unity's UI and event types: plain values, nothing drawn.
using UnityEngine;

namespace UnityEngine.UI {

	public class Slider : Behaviour {
		/// <summary>
		/// Kept as given; Unity's Slider clamps value to its range.
		/// </summary>
		public float value, maxValue;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.Events {

	public delegate void UnityAction<T0, T1> (T0 arg0, T1 arg1);

	public class UnityEvent<T0, T1> {
		UnityAction<T0, T1> calls;

		public void AddListener (UnityAction<T0, T1> call) {
			calls += call;
		}

		public void RemoveListener (UnityAction<T0, T1> call) {
			calls -= call;
		}

		public void Invoke (T0 arg0, T1 arg1) {
			if (calls != null)
				calls (arg0, arg1);
		}
	}
}
