/*
 * Pulses a UI Image between its starting color and colorFlash while needFlash is set. When the
 * flag is cleared, it restores the original color once. Other scripts toggle needFlash.
 */
using UnityEngine;
using UnityEngine.UI;

public class flashBar : MonoBehaviour
{

    Image thisIm;

    public bool needFlash;

    public Color colorFlash;

    private float timer;

    bool up;

    Color startColor;

    bool colorChanged;

    // Use this for initialization
    void Start()
    {
        thisIm = GetComponent<Image>();

        timer = 0;

        startColor = thisIm.color;
    }

    // Update is called once per frame
    void Update()
    {
        if (needFlash)
        {
            colorChanged = true;


            // The timer ping-pongs between 0 and 0.6 seconds, so one full pulse lasts about 1.2
            // seconds.
            if (up)
            {
                timer += Time.deltaTime;

                thisIm.color = Color.Lerp(startColor, colorFlash, timer / 0.6f);

                if (timer >= 0.6f)
                {
                    up = false;
                }
            }
            else
            {
                timer -= Time.deltaTime;

                thisIm.color = Color.Lerp(startColor, colorFlash, timer / 0.6f);

                if (timer <= 0)
                {
                    up = true;
                }
            }
        }
        else if (colorChanged)
        {
            thisIm.color = startColor;

            colorChanged = false;
        }
    }
}
