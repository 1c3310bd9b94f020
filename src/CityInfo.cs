using UnityEngine;

/// <summary>
/// Names the city of a mission cube. startPos is the cube's home, set in the scene, since cubes stay
/// inactive until a mission shows one.
/// </summary>
public class CityInfo : MonoBehaviour {
	public string cityName;
	public int cityId;
	public int bigCityId;
	public Vector3 startPos;
}
