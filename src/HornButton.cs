/*
 * Plays the horn while the pointer is held on this object and stops it on release. Pointer events
 * only set a flag, and Update turns it into Play or Stop, restarting the clip whenever it ends
 * while held.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HornButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	private Button hornBtn;
	private AudioSource hornSound;
	private bool playSound;

	// Use this for initialization
	private void OnEnable () {

		// Cleared on each enable so the horn starts silent.
		playSound=false;
		hornSound=GetComponent<AudioSource>();

	}

	public void OnPointerDown (PointerEventData eventData) {

		playSound=true;

	}
	public void OnPointerUp (PointerEventData eventData) {

		playSound=false;

	}
	
	// Update is called once per frame
	void Update () {
		if (playSound)
		{
			if (!hornSound.isPlaying)
				hornSound.Play();

		}else
		{
			hornSound.Stop();
		}
		
	}
}
