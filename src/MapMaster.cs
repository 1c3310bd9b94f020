/*
 * Places the player marker on the line between the start and finish city marks, at the fraction
 * distLeft/distAll of the way from finish to start.
 */
using UnityEngine;

public class MapMaster : MonoBehaviour {
	public Transform[] cities;
	public Transform playerMark;
	public int startCity;
	public int finishCity;
	public float distAll;
	public float distLeft;
	void Update () {
		if (startCity == finishCity)
			playerMark.localPosition = cities [startCity].localPosition;
		else {
			// For example, 250 left of 1000 puts the marker a quarter of the way from the finish
			// toward the start.
			float proc = distLeft / distAll;
			playerMark.localPosition = (cities[startCity].localPosition-cities[finishCity].localPosition)*proc + cities[finishCity].localPosition; 
		}
	
	}
}
