using UnityEngine;

/// <summary>
/// The ad signals: raised by JudgeValue, demehyouSC and menu3Script, read by the ad service and
/// cleared by Update.
/// </summary>
public partial class StanderdSignalScript : MonoBehaviour
{
	public bool RequestBannerSW;
	public bool ShowBannerSW;
	public bool HideBannerSW;
	public bool DestroyBannerSW;
	public bool RequestInterstitialSW;
	public bool ShowInterstitialSW;
	public bool DestroyInterstitialSW;
}
