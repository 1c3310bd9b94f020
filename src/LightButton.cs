/*
 * Shows only the image at the given index and hides all the others.
 */
using UnityEngine;

public class LightButton : MonoBehaviour {
	public GameObject[] images;
	public void ChangeLight(int active)
	{
		foreach(GameObject g in images){
			g.SetActive(false);
		}
		images[active].SetActive(true);
	}
}
