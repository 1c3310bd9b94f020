/*
 * Shows one upgrade's next level and price and locks its button from level 10 on. lvlSusla is
 * written from outside, and the labels are rebuilt only when it changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeLevel : MonoBehaviour {

    public int lvlSusla;
    public Text priceText;
    public Text levelText;
    public Button upgButton;

    private int currentLvl;

    private GControler gameMan;

    void Start()
    {
        gameMan = FindObjectOfType<GControler>();
    }

    /// <summary>
    /// The button stays off once the level is 10 or more.
    /// </summary>
    void Update()
    {
        upgButton.interactable = lvlSusla < 10;

        if (lvlSusla != currentLvl)
        {
            currentLvl = lvlSusla;

            if (currentLvl >= 10)
            {
                levelText.text = "MAX";
                priceText.text = "-----";
                upgButton.interactable = false;
            }
            else
            {
                // The label is one ahead of the stored level: lvlSusla 3 shows LEVEL 4 and
                // upgradePrices[3].
                levelText.text = "LEVEL " + (currentLvl + 1);
                priceText.text = gameMan.upgradePrices[currentLvl].ToString();
            }

        }

        // currentLvl starts at 0, so a level of 0 never enters the change branch. This block fills
        // the labels for that case every frame.
        if (currentLvl == 0)
        {
            levelText.text = "LEVEL 1";
            priceText.text = gameMan.upgradePrices[currentLvl].ToString();
        }
    }
}
