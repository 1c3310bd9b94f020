using UnityEngine;

/// <summary>
/// Drives a traffic car from node to node.
/// </summary>
public class AI : MonoBehaviour {
	public Transform curNode;
	float speed;

	public void UpdateSpeeds (bool inCity) {
		// 40 km/h in the city, under the 61 fine limit, and 80 km/h on the highway.
		speed = inCity ? 11 : 22;
	}

	void Update () {
		transform.rotation = Quaternion.LookRotation (curNode.position - transform.position, Vector3.up);
		GetComponent<Rigidbody> ().velocity = transform.forward * speed;
		// On reaching the node, goes on to one of the nodes it leads to.
		if (Vector3.Distance (transform.position, curNode.position) < 5) {
			Transform[] next = curNode.GetComponent<Waypoint> ().possibleNodes;
			curNode = next [Random.Range (0, next.Length)];
		}
	}
}
