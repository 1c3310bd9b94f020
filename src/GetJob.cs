/*
 * Holds a city id and a game controller reference, with no behaviour of its own.
 */
using UnityEngine;

public class GetJob : MonoBehaviour {
	public int cityId;
	public GControler gameMan;
}
