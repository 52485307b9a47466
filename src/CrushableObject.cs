/*
 * A destroyable quest target. When the race's StartRacing raises OnStarted, it opens a slider
 * window that tracks its health. Collisions deal damage, and when health reaches zero the scene's
 * BaseQuest is completed as a success and the window is removed.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrushableObject : DestroyableObject 
{

	public Transform explosion;
	public Transform sparks;

	public Transform sliderWindow;

	Quest.Racing.StartRacing start;

	Transform dialogWin;
	Slider brakeSlider;

	protected override void Start ()
	{
		base.Start ();
	}

	public override void RestoreHealth ()
	{
		base.RestoreHealth ();
	}

	public override void RestoreHealth (float count)
	{
		base.RestoreHealth (count);
	}

	public override void RestoreHealthPercentage (float p)
	{
		base.RestoreHealthPercentage (p);
	}

	public override void TakeDamage (float damage)
	{
		base.TakeDamage (damage);
	}

	public override void DestroyObject ()
	{
		base.DestroyObject ();
	}

	void OnCollisionEnter(Collision c)
	{
		foreach (var contact in c.contacts) {
			float damagePower = 0;
			if (contact.otherCollider.GetComponent<Rigidbody> ()) {
				// Damage is relative speed times the other body's mass divided by 1000, e.g. a
				// 1500 kg car at 20 relative speed deals 30. If the other collider has no
				// Rigidbody, damage is half this object's own speed.
				damagePower = (contact.otherCollider.GetComponent<Rigidbody>().velocity - GetComponent<Rigidbody>().velocity).magnitude * contact.otherCollider.GetComponent<Rigidbody > ().mass / 1000f;
			} else
				damagePower = GetComponent<Rigidbody>().velocity.magnitude/2f;
			TakeDamage (damagePower );
			if (damagePower > 5 && sparks)
				Destroy (Instantiate (sparks, contact.point, sparks.rotation).gameObject, 0.5f);
			if (CurrentHealth <= 0) {
				 FindObjectOfType<BaseQuest> ().Completed (true);
				if (dialogWin != null) Destroy (dialogWin.gameObject);
			}
			// Only the first contact point of each collision is used.
			break;
		}
	}

	public void StartRace()
	{
		dialogWin = Instantiate (sliderWindow);
		brakeSlider = dialogWin.GetComponentInChildren<Slider> ();
		brakeSlider.maxValue = MaxHealth;
	}

	void Update()
	{
		UpdateSlider ();
	}

	void UpdateSlider()
	{
		if(brakeSlider)brakeSlider.value = CurrentHealth;
	}

	void OnDestroy(){
		if (dialogWin != null) {
			Destroy (dialogWin.gameObject);
		}
	}

	void OnEnable()
	{
		if (start == null) {
			start = transform.root.GetComponentInChildren<Quest.Racing.StartRacing> ();
		}
		// Pairing this with the removal in OnDisable leaves a single subscription after the object
		// is disabled and enabled again.
		start.OnStarted += StartRace;
	}
	void OnDisable()
	{
		if (start != null)
			start.OnStarted -= StartRace;
	}
}
