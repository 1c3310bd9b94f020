/*
 * Keeps a trigger sphere ahead of the active truck and reports to TrafficManager. Nodes entered
 * more than 50 from the sphere's centre become spawn points, and traffic cars leaving the sphere
 * are removed.
 */
using UnityEngine;

public class TrafficCollider : MonoBehaviour {
	public TrafficManager trafMan;
	public GControler gameMan;

	void Update () {
		// The centre sits 0.8 radius along the truck's forward axis, for example 120 ahead when
		// the radius is 150.
		transform.position = gameMan.truckChanger [gameMan.idTruck].transform.position + gameMan.truckChanger [gameMan.idTruck].transform.forward * GetComponent<SphereCollider>().radius*0.8f;
	}

	void OnTriggerEnter (Collider other) {
		// Events are ignored while the active truck object is disabled.
		if (!gameMan.truckChanger [gameMan.idTruck].activeSelf)
			return;
		if (other.tag == "Node") {
			float dist = Vector3.Distance(transform.position,other.transform.position);
			if(dist>50)
				trafMan.AddCar (other.transform);
		}
	}
	void OnTriggerExit (Collider other) {
		if (!gameMan.truckChanger [gameMan.idTruck].activeSelf)
			return;
		if (other.tag == "TrafficCar")
			trafMan.RemoveCar (other.gameObject);
	}
}
