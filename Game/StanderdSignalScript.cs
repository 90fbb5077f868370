/*
 * Resets seven boolean switches of this partial component every frame, so a switch set true stays
 * true only until this object's next Update.
 */
using UnityEngine;

[System.Serializable]
public partial class StanderdSignalScript : MonoBehaviour
{

    // Use this for initialization
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Each line has the same effect as assigning false outright, and no line depends on
        // another, so these seven resets can run in any order.
        if (RequestBannerSW == true) RequestBannerSW = false;
        if (ShowBannerSW == true) ShowBannerSW = false;
        if (HideBannerSW == true) HideBannerSW = false;
        if (DestroyBannerSW == true) DestroyBannerSW = false;
        if (RequestInterstitialSW == true) RequestInterstitialSW = false;
        if (ShowInterstitialSW == true) ShowInterstitialSW = false;
        if (DestroyInterstitialSW == true) DestroyInterstitialSW = false;
    }

    public virtual void Main()
    {
    }
}
