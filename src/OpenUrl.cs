/*
 * Opens the address held in link with the platform's URL handler.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour {
	public string link;
	public void OpenLink()
	{
		Application.OpenURL (link);
	}
}
