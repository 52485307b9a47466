// Stand-in for the Standard Assets third-person controller: the player on foot, no movement here.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson {

	public class ThirdPersonUserControl : MonoBehaviour {
	}
}
