// Stand-in for the third-party vehicle asset that the scripts drive: its car controller, camera and
// on-screen pedal. Called members only; the car moves by its Rigidbody.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public float maxspeed;
    public float engineTorque;
    public Texture2D steeringWheelTexture;
    public bool useAccelerometerForSteer;
    public bool steeringWheelControl;

    /// <summary>Speed in km/h, from the Rigidbody's velocity.</summary>
    public float speed => GetComponent<Rigidbody>().velocity.magnitude * 3.6f;

    /// <summary>Stops the car and sets it upright, keeping its heading.</summary>
    public void ResetCar()
    {
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
    }
}

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
    public float distance;
    public float height;
    public float heightOffset;
}

public class RCCUIController : MonoBehaviour
{
    public float input;
}
