/*
 * Health starts full on Start, restores capped at MaxHealth, and the object is destroyed once
 * damage brings it to zero or below; RestoreHealthPercentage (50) with MaxHealth 100 adds 50.
 */
using UnityEngine;

public class DestroyableObject : MonoBehaviour {

	public float MaxHealth = 100;
	public float CurrentHealth;

	protected virtual void Start () {
		RestoreHealth ();
	}

	public virtual void RestoreHealth () {
		CurrentHealth = MaxHealth;
	}

	public virtual void RestoreHealth (float count) {
		CurrentHealth = System.Math.Min (CurrentHealth + count, MaxHealth);
	}

	public virtual void RestoreHealthPercentage (float p) {
		RestoreHealth (MaxHealth * p / 100f);
	}

	public virtual void TakeDamage (float damage) {
		CurrentHealth -= damage;
		if (CurrentHealth <= 0)
			DestroyObject ();
	}

	public virtual void DestroyObject () {
		Destroy (gameObject);
	}
}
