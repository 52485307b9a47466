/*
 * Raises OnStarted once, from Start, reaching only handlers subscribed by then.
 */
using UnityEngine;

namespace Quest.Racing {

	public class StartRacing : MonoBehaviour {

		public event System.Action OnStarted;

		void Start () {
			if (OnStarted != null)
				OnStarted ();
		}
	}
}
