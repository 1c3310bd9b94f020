/*
 * Mirrors GControler.money into this Text, rewriting the string only when the value changes. It
 * shows 0 until the first Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyText : MonoBehaviour {
	GControler gameMan;
	Text textField;
	int money;
	void Start () 
	{
		gameMan = FindObjectOfType<GControler> ();
		textField = GetComponent<Text> ();
		textField.text = money.ToString ();
	}
	void Update () 
	{
		if (money != gameMan.money) {
			money = gameMan.money;
			textField.text = money.ToString ();
		}
	
	}
}
