// Stand-in for the ad service: no ad network, it only says that an ad was asked for.
using UnityEngine;

public class AdShow : MonoBehaviour
{
    public void ShowAd()
    {
        Debug.Log("Ad requested");
    }
}
