/*
 * On each enable, shows the current-mission panel if the active truck has taken a mission,
 * otherwise the mission chooser.
 */
using UnityEngine;

public class MissionScreen : MonoBehaviour {
	public GControler gameMan;
	public GameObject chooseScreen, currMisScreen;
	void OnEnable () {
		if (gameMan.truckChanger [gameMan.idTruck].GetComponent<TruckManager> ().truckContainer.missionTaked) {
			chooseScreen.SetActive (false);
			currMisScreen.SetActive (true);
		} else {
			chooseScreen.SetActive (true);
			currMisScreen.SetActive (false);
		}
	}
}
