using UnityEngine;
using UnityEngine.UI;

public class hideme : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
        // Hides this button's image and turns off its clicks when the scene starts.
        GetComponent<Image>().enabled = false;
        GetComponent<Button>().enabled = false;
    }

	// Update is called once per frame
	void Update ()
    {
		
	}
}
