using UnityEngine;
using UnityEngine.UI;

public class fuckOff : MonoBehaviour
{

    public int lvlSusla;
    public Image[] upgradeI = new Image[10];
    public Sprite grade;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        lvlSusla = GetComponent<UpgradeLevel>().lvlSusla;
        // Shows the first lvlSusla icons as upgraded. A value above 10 would go past the end of
        // the array.
        for (int i = 0; i < lvlSusla; i++)
        {
            upgradeI[i].sprite = grade;
        }
    }
}
