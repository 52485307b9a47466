/*
 * While enabled, lowers the limits of the traffic, parked-car and pedestrian generators by the set
 * counts, and gives the amounts back on disable. For example, a car limit of 20 with carCount 5
 * stays 15 until disable.
 */
using UnityEngine;

public class QuestGenerator : MonoBehaviour {

	public int carCount = 0;
	TrafficCarsGenerator carGenerator;
	public int parkingCarCount = 0;
	EmptyCarsGenerator parkingCarGenerator;
	public int humanCount = 0;
	FootPassangersGenerator humanGenerator;
	// Use this for initialization
	void OnEnable () {

		carGenerator = FindObjectOfType<TrafficCarsGenerator> ();
		carGenerator.limit -= carCount;

		parkingCarGenerator = FindObjectOfType<EmptyCarsGenerator> ();
		parkingCarGenerator.limit -= parkingCarCount;

		humanGenerator = FindObjectOfType<FootPassangersGenerator> ();
		humanGenerator.limit -= humanCount;

	}

	void OnDisable () {


		carGenerator.limit += carCount;


		parkingCarGenerator.limit += parkingCarCount;


		humanGenerator.limit += humanCount;
	}
}
