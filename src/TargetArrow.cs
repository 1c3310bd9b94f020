using UnityEngine;

public class TargetArrow : MonoBehaviour {
	public Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (target == null)
			return;
		
		// Faces from the target toward the arrow, with down as up. Zeroing x and z keeps only the
		// yaw part.
		Quaternion q = Quaternion.LookRotation(transform.position-target.position,Vector3.down );
		q.x = 0;
		q.z = 0;
		transform.rotation = q;
	}
}
