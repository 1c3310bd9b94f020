/*
 * Hides its mesh during play. In the editor it draws a green line to each non-null next node so
 * the path graph is visible.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour {

    public Transform[] possibleNodes;
    public Transform[] prev_wps;

    // Use this for initialization
    void Start () {
        GetComponent<MeshRenderer>().enabled=false;
    }
	
	void OnDrawGizmos () {
        foreach(Transform next_wp in possibleNodes){
            if (next_wp!=null){
                Gizmos.color = Color.green;
                Gizmos.DrawLine(transform.position,next_wp.position);
            }
        }
	}
}
