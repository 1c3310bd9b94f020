/*
 * Spins this wheel about its local x axis at a fixed 500 degrees per second (50 times the
 * multiplier of 10), reversed for right-side wheels.
 */
using UnityEngine;

public class TrafficWheelRotator : MonoBehaviour {
	
	public bool isRightWheel;
	float _multiplier = 10;
	Vector3 wheelRotation = Vector3.zero;
	
	void Update () {
		
		SpinWheel (50);
		
	}
	
	public void SpinWheel(float rotationSpeed){
		// This is scaled by frame time, so the rate does not depend on frame rate.
		float rotX = rotationSpeed * Time.deltaTime* _multiplier;
		if (isRightWheel)
			wheelRotation.x = -rotX;
		else 
			wheelRotation.x = rotX;

		transform.Rotate(wheelRotation,Space.Self);
		
	}
	
	
}
