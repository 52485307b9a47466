/*
 * Publishes itself statically on Awake and carries a character-and-car event.
 */
using UnityEngine;
using UnityEngine.Events;

public class CarEnterBtn : MonoBehaviour {

	public static CarEnterBtn inst;

	public UnityEvent<CharLife, CarLife> OnGetInTheCar = new UnityEvent<CharLife, CarLife> ();

	void Awake () {
		inst = this;
	}
}
