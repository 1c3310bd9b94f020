using UnityEngine;

/// <summary>
/// Holds no logic; it may serve as a marker component.
/// </summary>
public class cubeMission : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
