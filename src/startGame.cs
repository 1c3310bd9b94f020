using UnityEngine;
using UnityEngine.SceneManagement;

public class startGame : MonoBehaviour
{

    public GameObject map;

	public int fromMenu=1;

    // Use this for initialization
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void START()
    {

        // Stores whether the game scene was started from the menu, as 1 or 0, so the next scene
        // can read it. Scene 1 is then loaded by build index.
        if (fromMenu == 1)
        {
            PlayerPrefs.SetInt("FromMenu", 1);
        }
        else
        {
            PlayerPrefs.SetInt("FromMenu", 0);
        }

        Application.LoadLevel(1);
    }

}
