/*
 * Counts the timer down. Until it reaches zero the active truck shows no steering wheel texture;
 * then gc.steer is restored and this object deactivates itself.
 */
using UnityEngine;

public class loadingTimer : MonoBehaviour {

    public float timer;

    public GControler gc;

	// Use this for initialization
	void Start () {
        gc = GameObject.Find("GameControler").GetComponent<GControler>();
	}
	
	// Update is called once per frame
	void Update () {

        timer -= Time.deltaTime;

        if (timer <= 0)
        {
            gc.truckChanger[gc.idTruck].GetComponent<RCCCarControllerV2>().steeringWheelTexture = gc.steer;
            gameObject.SetActive(false);
        }else
        {
            gc.truckChanger[gc.idTruck].GetComponent<RCCCarControllerV2>().steeringWheelTexture = null;
        }
	}
}
