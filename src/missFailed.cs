using UnityEngine;

public class missFailed : MonoBehaviour {

    public bool failed;

    float timer;

    // Use this for initialization
    void Start ()
    {
        timer = 1;
    }
	
	// Update is called once per frame
	void Update () {

        // Once the banner has moved up to y 722 it resets itself and hides.
        if(GetComponent<RectTransform>().anchoredPosition.y >= 722)
        {
            failed = false;
            gameObject.SetActive(false);
        }

        if (failed)
        {
            gameObject.SetActive(true);

            // Waits 1 second, then moves up at 200 units per second.
            if (timer <= 0)
            {
                transform.Translate(Vector3.up * 200 * Time.deltaTime);
            }
            else
            {
                timer -= Time.deltaTime;
            }
        }
        else
        {
            timer = 1;
            GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        }
	}
}
