/*
 * Five tests of on-foot objectives, each building a quest prefab, accepting it and sending trigger
 * messages by hand. They cover pickups that fill the inventory and chain to the next, a hold
 * countdown that blanks on leaving, leaving an area on foot or in the player's car, a minimap mark
 * claimed only while its indicator is enabled, and traffic limits lowered during a quest. Success
 * is read through Completed () and the changed fields.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class FootObjectiveTests : SceneTest {

	[Fact]
	public void PickupsSetItemsShowNextAndLastCompletes () {
		var prefab = NewQuest ();
		var first = Child<FindItemJob> (prefab.gameObject);
		first.typeItem = FindItemJob.TYPE_ITEM.GRENADES;
		first.itemCount = 5;
		var last = Child<FindItemJob> (prefab.gameObject);
		last.typeItem = FindItemJob.TYPE_ITEM.MOLOTOV;
		last.itemCount = 3;
		// The second pickup starts inactive; the first is expected to activate it through
		// next_obj.
		last.gameObject.SetActive (false);
		first.next_obj = last.gameObject;
		// The first pickup is found because it was added as a child before the second.
		var pickup = Accept (prefab).GetComponentInChildren<FindItemJob> ();
		// A collider without the player's components is expected to give nothing.
		Touch (pickup, "OnTriggerEnter", new GameObject ("Stranger", typeof (Collider)));
		Assert.Equal (0, CharParameters.inst.InventarGrenades);
		Touch (pickup, "OnTriggerEnter", player);
		Assert.Equal (5, CharParameters.inst.InventarGrenades);
		Assert.False (pickup.gameObject.activeSelf);
		Assert.True (pickup.next_obj.activeSelf);
		Assert.Equal (0, Completed ());
		Touch (pickup.next_obj.transform, "OnTriggerEnter", player);
		Assert.Equal (3, CharParameters.inst.InventarMolotov);
		Assert.Equal (1, Completed ());
	}

	[Fact]
	public void HoldingCountsDownResetsOnLeavingAndCompletes () {
		var prefab = NewQuest ();
		Child<HoldThePos> (prefab.gameObject).time = 2;
		Child<TextMesh> (prefab.gameObject);
		var quest = Accept (prefab);
		var hold = quest.GetComponentInChildren<HoldThePos> ();
		var text = quest.GetComponentInChildren<TextMesh> ();
		Touch (hold, "OnTriggerEnter", player);
		Run (1);
		// With time 2, one second inside is expected to leave 1 shown.
		Assert.Equal ("1", text.text);
		// Leaving is expected to blank the countdown text.
		Touch (hold, "OnTriggerExit", player);
		Assert.Equal ("", text.text);
		Run (4);
		Touch (hold, "OnTriggerEnter", player);
		Run (4);
		Assert.Equal (0, Completed ());
		Run (1);
		Assert.Equal (1, Completed ());
	}

	[Fact]
	public void LeavingOnFootOrInPlayersCarCompletes () {
		// With startCenterInPlayerPos set, the area is expected to be centred on the camera at (3,
		// 0, 4).
		cam.transform.position = new Vector3 (3, 0, 4);
		var prefab = NewQuest ();
		Child<LiveAreaJob> (prefab.gameObject).startCenterInPlayerPos = true;
		var area = Accept (prefab).GetComponentInChildren<LiveAreaJob> ();
		Assert.Equal (cam.transform.position, area.transform.position);
		Touch (area, "OnTriggerExit", player);
		Assert.Equal (1, Completed ());
		Run (1);
		area = Accept (prefab).GetComponentInChildren<LiveAreaJob> ();
		var car = new GameObject ("Car", typeof (Collider));
		// With the on-foot control disabled, neither the player leaving nor an unregistered car
		// counts; only the car set as playerCar on RCC_Camera completes the quest.
		player.GetComponent<ThirdPersonUserControl> ().enabled = false;
		Touch (area, "OnTriggerExit", player);
		Touch (area, "OnTriggerExit", car);
		Assert.Equal (1, Completed ());
		cam.GetComponent<RCC_Camera> ().playerCar = car.transform;
		Touch (area, "OnTriggerExit", car);
		Assert.Equal (2, Completed ());
	}

	[Fact]
	public void MarkIsClaimedWhileEnabledAndFreedAfter () {
		var mark = new GameObject ("Mark", typeof (MiniMapMark)).GetComponent<MiniMapMark> ();
		var prefab = NewQuest ();
		Child<IndicateObjOnMap> (prefab.gameObject);
		var quest = Accept (prefab);
		var indicator = quest.GetComponentInChildren<IndicateObjOnMap> ();
		Assert.Same (indicator.transform, mark.target);
		// A second indicator gets no mark while the first one holds it.
		Assert.Null (new GameObject ("Other").AddComponent<IndicateObjOnMap> ().Mark);
		indicator.enabled = false;
		Assert.Null (mark.target);
		indicator.enabled = true;
		Assert.Same (indicator.transform, mark.target);
		quest.Completed (true);
		Run (1);
		// Completing the quest and running a frame is expected to free the mark.
		Assert.Null (mark.target);
	}

	[Fact]
	public void TrafficLimitsAreLoweredWhileQuestRuns () {
		var cars = new GameObject ("Traffic", typeof (TrafficCarsGenerator)).GetComponent<TrafficCarsGenerator> ();
		var parked = new GameObject ("Parked", typeof (EmptyCarsGenerator)).GetComponent<EmptyCarsGenerator> ();
		var people = new GameObject ("People", typeof (FootPassangersGenerator)).GetComponent<FootPassangersGenerator> ();
		cars.limit = parked.limit = people.limit = 10;
		var prefab = NewQuest ();
		var generator = prefab.gameObject.AddComponent<QuestGenerator> ();
		generator.carCount = 1;
		generator.parkingCarCount = 2;
		generator.humanCount = 3;
		Accept (prefab).Completed (true);
		// Right after completion the limits read 9, 8, 7 (10 minus 1, 2, 3); a frame later all are
		// back at 10.
		Assert.Equal (new [] { 9, 8, 7 }, new [] { cars.limit, parked.limit, people.limit });
		Run (1);
		Assert.Equal (new [] { 10, 10, 10 }, new [] { cars.limit, parked.limit, people.limit });
	}
}
