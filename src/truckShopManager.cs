/*
 * Shows one truck at a time from an inspector-filled array indexed by i: arrowControl steps and
 * wraps the index, then refreshes the text and sprite, and Update swaps the buy and go buttons
 * each frame depending on whether the price is zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class truckShopManager : MonoBehaviour
{
	[System.Serializable]
	public struct truckId
	{
		public string truckName;
		public int Price;
		public int maxSpeed;
		public int Health;
		public int accel;
		public Sprite truckImage;
	}
	
	public Text truckName;
	public Text Price;
	public Text maxSpeed;
	public Text Health;
	public Text accel;
	public Image truckImage;
	
	public GameObject buyButton;
	public GameObject goButton;
	
	public int i;
	
	public truckId[] truckShop;
	
	void Start ()
	{
		truckImage = GetComponent<Image> ();
		setItemId ();
	}
	
	void Update ()
	{
		if (truckShop [i].Price == 0) 
		{
			buyButton.SetActive(false);
			goButton.SetActive (true);
		}else
		{
			buyButton.SetActive (true);
			goButton.SetActive (false);
		}
	}
	
	
	void setItemId ()
	{
		truckName.text = truckShop [i].truckName;
		Price.text = truckShop [i].Price.ToString ();
		maxSpeed.text = "SPEED: " + truckShop [i].maxSpeed.ToString ();
		Health.text = "HEALTH: " + truckShop [i].Health.ToString ();
		accel.text = "ACCELERATION: " + truckShop [i].accel.ToString ();
		truckImage.sprite = truckShop [i].truckImage;
	}
	
	public void arrowControl (bool right)
	{
		if (right) {
			i++;
		}else{
			i--;
		}

		// With three trucks, stepping right from 2 gives 3, which resets to 0; stepping left from
		// 0 gives -1, which becomes 2.
		if (i >= truckShop.Length) {
			i = 0;
		}
		if (i < 0) {
			i = truckShop.Length - 1;
		}
		setItemId ();
	}
}
