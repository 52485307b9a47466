/*
 * Four scene tests drive car objectives through a frame-stepped scene: each builds a quest prefab
 * with the helpers, accepts it, then fakes car entry, collisions, triggers or motion and runs
 * frames. They cover the hijack and escape chase, crash damage after a race starts, who reaches a
 * race finish first, and a fleeing car stopped near the camera. Results are read from the accepted
 * copies' components, the UI slider, PlayerPrefs and Completed ().
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CarObjectiveTests : SceneTest {

	[Fact]
	public void GettingIntoTheCarStartsChaseAndEscapingCompletes () {
		var button = new GameObject ("CarEnterBtn", typeof (CarEnterBtn)).GetComponent<CarEnterBtn> ();
		var prefab = NewQuest ();
		var hijack = prefab.gameObject.AddComponent<HijackTheCar> ();
		hijack.carToHijeck = Child<CarLife> (prefab.gameObject).transform;
		hijack.carToHijeck.gameObject.AddComponent<IndicateObjOnMap> ();
		var chase = Child<RCC_CarControllerV3> (prefab.gameObject).gameObject;
		chase.AddComponent<RCC_AICarController> ();
		var escape = chase.AddComponent<BreakAwayFromPersecution> ();
		escape.distanceToEscape = 100;
		escape.offset = new Vector3 (0, 0, 50);
		escape.dialogWindow = Child<Slider> (Prefab ("Dialog")).transform.parent;
		hijack.carToEscape = chase.transform;
		var quest = Accept (prefab);
		var car = quest.GetComponent<HijackTheCar> ().carToHijeck;
		var pursuer = quest.GetComponentInChildren<BreakAwayFromPersecution> ();
		// Entering a car other than the hijack target is expected to leave the pursuer inactive.
		button.OnGetInTheCar.Invoke (null, new GameObject ("Other", typeof (CarLife)).GetComponent<CarLife> ());
		Assert.False (pursuer.gameObject.activeSelf);
		button.OnGetInTheCar.Invoke (null, car.GetComponent<CarLife> ());
		Assert.False (car.GetComponent<IndicateObjOnMap> ().enabled);
		Assert.Equal (new Vector3 (0, 0, -50), pursuer.transform.position);
		Assert.True (pursuer.GetComponent<RCC_CarControllerV3> ().engineRunning);
		Run (1);
		var slider = Object.FindObjectOfType<Slider> ();
		// After a frame the pursuer is expected to chase the camera's transform.
		Assert.Same (cam.transform, pursuer.GetComponent<RCC_AICarController> ().target);
		// Max 100 matches distanceToEscape, and value 50 matches the pursuer's 50 units from the
		// origin at (0, 0, -50).
		Assert.Equal (new [] { 100f, 50f }, new [] { slider.maxValue, slider.value });
		// At 101 units the pursuer is past distanceToEscape 100, so the window is expected gone
		// and the quest completed.
		pursuer.transform.position = new Vector3 (0, 0, -101);
		Run (1);
		Assert.True (slider == null);
		Assert.Equal (1, Completed ());
	}

	[Fact]
	public void CollisionsAfterRaceStartDamageTheCarUntilCrushed () {
		var prefab = NewQuest ();
		prefab.gameObject.AddComponent<Quest.Racing.StartRacing> ();
		var body = Child<Rigidbody> (prefab.gameObject);
		var target = body.gameObject.AddComponent<CrushableObject> ();
		target.MaxHealth = 50;
		target.sliderWindow = Child<Slider> (Prefab ("Window")).transform.parent;
		target.sparks = Prefab ("Sparks").transform;
		// target is swapped for the instance in the accepted quest, since the prefab's own
		// component stays inactive.
		target = Accept (prefab).GetComponentInChildren<CrushableObject> ();
		var slider = Object.FindObjectOfType<Slider> ();
		Assert.Equal (50, slider.maxValue);
		var truck = new GameObject ("Truck", typeof (Collider), typeof (Rigidbody));
		truck.GetComponent<Rigidbody> ().mass = 1500;
		truck.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 28);
		var wall = new GameObject ("Wall", typeof (Collider));
		target.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 8);
		Hit (target, wall);
		// A wall hit at speed 8 is expected to make no sparks; GameObject.Find works because
		// instances keep the prefab's name.
		Assert.Null (GameObject.Find ("Sparks"));
		Hit (target, truck);
		Assert.NotNull (GameObject.Find ("Sparks"));
		Run (1);
		// The truck hit (mass 1500, speed 28) is expected to leave 16 of 50 health, to three
		// decimal places, with the sparks gone a frame later.
		Assert.Equal (16, slider.value, 3);
		Assert.Null (GameObject.Find ("Sparks"));
		// A wall hit at speed 40 is expected to use up the remaining 16, closing the window and
		// completing the quest.
		target.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 40);
		Hit (target, wall);
		Run (1);
		Assert.True (slider == null);
		Assert.Equal (1, Completed ());
	}

	/// <summary>
	/// Fakes a collision: OnCollisionEnter reaches every component on the target with one contact,
	/// whose otherCollider is null when other has no Collider.
	/// </summary>
	void Hit (Component target, GameObject other) {
		var contact = new ContactPoint { otherCollider = other.GetComponent<Collider> () };
		target.gameObject.SendMessage ("OnCollisionEnter", new Collision { contacts = new [] { contact } });
	}

	[Fact]
	public void PlayerFirstAtFinishWinsAndRivalFirstFails () {
		var car = new GameObject ("PlayerCar", typeof (Collider));
		cam.GetComponent<RCC_Camera> ().playerCar = car.transform;
		var rival = Prefab ("Rival");
		rival.AddComponent<Collider> ();
		var prefab = NewQuest ();
		prefab.gold = 10;
		Child<QuestRaceStartPoint> (prefab.gameObject).carEnem = rival.transform;
		Child<QuestRaceFinishPoint> (prefab.gameObject);
		var finish = Accept (prefab).GetComponentInChildren<QuestRaceFinishPoint> ();
		var enemy = QuestRaceStartPoint.carEnemInst;
		Touch (finish, "OnTriggerEnter", car);
		Run (1);
		// The player's car is first, so the rival is expected destroyed and the quest's 10 gold
		// paid.
		Assert.True (enemy == null);
		Assert.Equal (10, PlayerPrefs.GetInt ("Gold"));
		// The same prefab is accepted again, giving a new rival in carEnemInst; reaching the
		// finish first ends the quest with no gold, leaving 10.
		finish = Accept (prefab).GetComponentInChildren<QuestRaceFinishPoint> ();
		Touch (finish, "OnTriggerEnter", QuestRaceStartPoint.carEnemInst.gameObject);
		Run (1);
		Assert.True (QuestRaceStartPoint.carEnemInst == null);
		Assert.True (system.CurrentQuest == null);
		Assert.Equal (10, PlayerPrefs.GetInt ("Gold"));
	}

	[Fact]
	public void FleeingCarIsStoppedNearTheCamera () {
		var point = new GameObject ("Point", typeof (CarWayPoint)).GetComponent<CarWayPoint> ();
		var next = new GameObject ("Next", typeof (CarWayPoint)).GetComponent<CarWayPoint> ();
		point.transform.position = new Vector3 (100, 0, 0);
		next.transform.position = new Vector3 (100, 0, 50);
		point.list_otm.Add (next);
		// Only Point is in the scene, so the car starts there.
		next.gameObject.SetActive (false);
		var mark = new GameObject ("Mark", typeof (MiniMapMark)).GetComponent<MiniMapMark> ();
		var car = Prefab ("Car");
		car.AddComponent<Rigidbody> ();
		car.AddComponent<RCC_CarControllerV3> ();
		var prefab = NewQuest ();
		prefab.gameObject.AddComponent<StopTheCarJob> ().car = car.transform;
		Accept (prefab);
		var ai = Object.FindObjectOfType<RCC_AICarController> ();
		var body = ai.GetComponent<Rigidbody> ();
		Assert.Equal (point.transform.position, ai.transform.position);
		// The car is expected placed on the only active waypoint, moving at speed 10 along z with
		// its engine started.
		Assert.Equal (new Vector3 (0, 0, 10), body.velocity);
		Assert.Same (point.transform, ai.target);
		Assert.True (ai.GetComponent<RCC_CarControllerV3> ().engineRunning);
		Assert.Same (ai.transform, mark.target);
		// Stopped at (100, 0, 0), far from the camera, the car does not yet complete the job.
		body.velocity = Vector3.zero;
		Run (1);
		Assert.Equal (0, Completed ());
		// Moved to (20, 0, 0), the stopped car is expected to complete the job, turn off its AI
		// and free the map mark.
		ai.transform.position = new Vector3 (20, 0, 0);
		Run (1);
		Assert.Equal (1, Completed ());
		Assert.False (ai.enabled);
		Assert.Null (mark.target);
		// The car still exists after 5 more seconds and is gone after the sixth.
		Run (5);
		Assert.True (ai);
		Run (1);
		Assert.True (ai == null);
	}
}
