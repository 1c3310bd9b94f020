using UnityEngine;

/// <summary>
/// The cargo on a trailer; its health is the cargo bar.
/// </summary>
public class CargoManager : MonoBehaviour {
	public float MaxHp = 100;
	public float currentHP;
	public GControler gameMan;

	void OnCollisionEnter (Collision coll) {
		// A hit costs the cargo its impact speed, as it costs the truck its health.
		currentHP -= coll.relativeVelocity.magnitude;
		gameMan.CargoDamaged ();
	}
}
