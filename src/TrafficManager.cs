/*
 * Recycles a fixed pool of traffic cars around the active truck. TrafficCollider supplies spawn
 * points and car exits. Update spawns from a random stored point once the timer runs out, and
 * despawns cars that drift too far vertically or horizontally. activeCount tracks active pool
 * cars, and _spawnTimer spaces successful spawns by spawnTime seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TrafficManager : MonoBehaviour {
	public GameObject[] carPool;
	public float spawnTime=3;
	/// <summary>
	/// Raised in SpawnCar and lowered by RemoveCar and by the distance despawn in Update.
	/// </summary>
	private int activeCount = 0;
	public SphereCollider trafficCollider;
	 Transform _lastSP;
	List<Transform> lastSP = new List<Transform> ();
	/// <summary>
	/// The first spawn can happen only after 2 seconds.
	/// </summary>
	float _spawnTimer = 2;
	public GControler gameMan;
	bool inCity = true;
	void Update () {
		_spawnTimer -= Time.deltaTime;
		if (activeCount < carPool.Length && lastSP.Count>0 && _spawnTimer < 0) {
			SpawnCar (lastSP[Random.Range(0,lastSP.Count)]);
			
		}
		foreach (GameObject g in carPool) {
			// Active cars more than 10 above or below the truck are removed.
			if(g.activeSelf && Mathf.Abs(g.transform.position.y-gameMan.truckChanger [gameMan.idTruck].transform.position.y)>10)
				RemoveCar(g);
		}
		if (activeCount > 0) {
			foreach (GameObject g in carPool) {
				// Active cars beyond 1.2 times the radius are despawned: 180 in the city, 300 on the
				// highway.
				if (g.activeSelf && Vector3.Distance (g.transform.position, gameMan.truckChanger [gameMan.idTruck].transform.position) > trafficCollider.radius*1.2f) {
					activeCount--;
					g.SetActive (false);
				}
			}
		}
	}
	Transform FindClosestSP () {
		// Picks the nearest stored point that is more than 40 from the truck and is not the
		// previous pick, and records it. When none qualifies, it returns this object's transform.
		// Points 10000 or more away are never chosen.
		float minDist = 10000;
		
		Transform closestWP = transform;
		foreach (Transform tr in lastSP) {
			float curDist = Vector3.Distance (tr.position, gameMan.truckChanger [gameMan.idTruck].transform.position);
			if (curDist > 40 && curDist < minDist && tr!=_lastSP) {
				closestWP = tr;
				minDist = curDist;
			}
		}
		_lastSP = closestWP;

		return closestWP;
	}

	public void ClearTraffic()
	{
		activeCount = 0;
		foreach (GameObject g in carPool)
			g.SetActive (false);
		
	}

	public void AddCar (Transform tr) {
		lastSP.Add (tr);
		// Keeps at most three points: the fourth add drops the oldest.
		if (lastSP.Count >= 4) {
			lastSP.Remove (lastSP [0]);
		}
		SpawnCar (tr);
	}

	public void UpdateSpeeds (bool inCityNow) {
		inCity = inCityNow;
		foreach (GameObject g in carPool)
			g.GetComponent<AI> ().UpdateSpeeds (inCityNow);
		// The radius also sets how far ahead TrafficCollider sits and the despawn distance in
		// Update.
		trafficCollider.radius = inCity ? 150 : 250;
	}

	void SpawnCar (Transform tr)
	{
		// Spawning is refused when the pool is full, the timer is still running, the point is
		// within 150 of the truck, or another car is within 10 of it. A refusal leaves the timer
		// unchanged.
		if (activeCount >= carPool.Length)
			return;
		if (_spawnTimer > 0)
			return;
		if (Vector3.Distance (tr.position, gameMan.truckChanger [gameMan.idTruck].transform.position) < 150)
			return;
		bool hittedSmth = Physics.CheckSphere (tr.position, 10, 1 << LayerMask.NameToLayer ("TrafficCar"));
		if (hittedSmth)
			return;
		
		foreach (GameObject g in carPool) {
			if (!g.activeSelf) {
				
				g.transform.position = new Vector3(tr.position.x,tr.position.y+2,tr.position.z);
				g.transform.rotation = tr.rotation;
				// The car starts toward the first of the waypoint's possible nodes.
				g.GetComponent<AI>().curNode=tr.GetComponent<Waypoint>().possibleNodes[0];
				// Meshes on the car and its children stay off for 1.5 seconds after activation,
				// then UnhideCar turns them back on.
				HideCar(g);
				g.SetActive(true);
				StartCoroutine(UnhideCar(g));
				g.GetComponent<AI> ().UpdateSpeeds(inCity);
				activeCount++;
				// The timer restarts only after a successful spawn, and the break limits each call
				// to one car.
				_spawnTimer=spawnTime;
				break;
			}
		}
		
	}
	void HideCar(GameObject car)
	{
		foreach(MeshRenderer mr in car.GetComponentsInChildren<MeshRenderer>()){
			mr.enabled=false;
		}
		car.GetComponent<MeshRenderer> ().enabled = false;
	}
	IEnumerator UnhideCar(GameObject car)
	{
		yield return new WaitForSeconds(1.5f);
		car.GetComponent<MeshRenderer> ().enabled = true;
		foreach(MeshRenderer mr in car.GetComponentsInChildren<MeshRenderer>()){
			mr.enabled=true;
		}
	}
	public void RemoveCar (GameObject car) {
		car.SetActive(false);
		activeCount--;
	}
}
