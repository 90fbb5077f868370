/*
 * Runs an options menu: on each enable it loads two volume sliders and two on/off button pairs
 * from judgeValueSC and colors the selected button of each pair with trueColor. The button
 * handlers flip the shared flags and recolor. BuckButton copies the sliders back, saves all four
 * settings to PlayerPrefs, returns control to switchModeSC and hides the menu. Banner and
 * interstitial flags on signalSC are raised when the menu opens and closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class menu3Script : MonoBehaviour {
	/// <summary>
	/// Index 0 holds the dice volume and index 1 the lightning volume, in both OnEnable and
	/// BuckButton.
	/// </summary>
	public Slider[] volsliderSC = new Slider[2];
	/// <summary>
	/// Index 0 is the "on" button and index 1 the "off" one; ikasamaButtonSC uses the same pairing.
	/// </summary>
	public Button[] vibButtonSC = new Button[2];
	public Button[] ikasamaButtonSC = new Button[2];
	public Transform[] sindoUI = new Transform[3];

	public JudgeValue judgeValueSC;
	public SwitchMode switchModeSC;

	public Color trueColor,falseColor;

	public StanderdSignalScript signalSC;

	public  void Start(){
				if (judgeValueSC.iOSmode) {
						sindoUI [0].gameObject.SetActive (false);
						sindoUI [1].gameObject.SetActive (false);
						sindoUI [2].gameObject.SetActive (false);
				}
		}

	public  void Update(){
	}

	/// <summary>
	/// ColorBlock is a struct, so it has to be copied, changed and assigned back. Both normal and
	/// highlighted colors are set so the choice still shows under the pointer.
	/// </summary>
	private void SetButtonColor(Button button, Color color){
		ColorBlock block = button.colors;
		block.normalColor = color;
		button.colors = block;
		block = button.colors;
		block.highlightedColor = color;
		button.colors = block;
	}

	public  void OnEnable(){
		volsliderSC [0].value = judgeValueSC.diceVol;
		volsliderSC [1].value = judgeValueSC.lihgtningVol;

		if (judgeValueSC.VibrateOn) {
						SetButtonColor (vibButtonSC [0], trueColor);
						SetButtonColor (vibButtonSC [1], falseColor);
				} else {
						SetButtonColor (vibButtonSC [0], falseColor);
						SetButtonColor (vibButtonSC [1], trueColor);
				}

		if (judgeValueSC.IkasamaOn) {
			SetButtonColor (ikasamaButtonSC [0], trueColor);
			SetButtonColor (ikasamaButtonSC [1], falseColor);
		} else {
			SetButtonColor (ikasamaButtonSC [0], falseColor);
			SetButtonColor (ikasamaButtonSC [1], trueColor);
		}

		//出す
		signalSC.ShowBannerSW = true;
		signalSC.RequestInterstitialSW = true;
	}

	/// <summary>
	/// mode 0 turns the flag on and mode 1 turns it off; pressing the already selected button
	/// changes nothing.
	/// </summary>
	public void Push_VibButton(int mode){
		if (mode == 0 && !judgeValueSC.VibrateOn) {
			judgeValueSC.VibrateOn = true;
			SetButtonColor (vibButtonSC [0], trueColor);
			SetButtonColor (vibButtonSC [1], falseColor);
		}
		if (mode == 1 && judgeValueSC.VibrateOn) {
						judgeValueSC.VibrateOn = false;
						SetButtonColor (vibButtonSC [0], falseColor);
						SetButtonColor (vibButtonSC [1], trueColor);
				}
	}

	public void Push_IkasamaButton(int mode){
				if (mode == 0 && !judgeValueSC.IkasamaOn) {
						judgeValueSC.IkasamaOn = true;
						SetButtonColor (ikasamaButtonSC [0], trueColor);
						SetButtonColor (ikasamaButtonSC [1], falseColor);
				}
				if (mode == 1 && judgeValueSC.IkasamaOn) {
						judgeValueSC.IkasamaOn = false;
						SetButtonColor (ikasamaButtonSC [0], falseColor);
						SetButtonColor (ikasamaButtonSC [1], trueColor);
				}
		}

	public void BuckButton(){
		judgeValueSC.diceVol = volsliderSC [0].value;
		judgeValueSC.lihgtningVol = volsliderSC [1].value;

		int vib = 0;
		if (judgeValueSC.VibrateOn)
			vib = 1;
		int ikasama = 0;
		if (judgeValueSC.IkasamaOn)
			ikasama = 1;
		
		// Volumes are saved as truncated percentages, so 0.756 is stored as 75.
		PlayerPrefs.SetInt ("opDiceVol", (int)(judgeValueSC.diceVol * 100));
		PlayerPrefs.SetInt ("opLightningVol", (int)(judgeValueSC.lihgtningVol * 100));
		PlayerPrefs.SetInt ("opVibrate", vib);
		PlayerPrefs.SetInt ("opIkasama", ikasama);

		switchModeSC.menuOn = false;
		switchModeSC.touchON = true;

		// Deactivating the object does not end this method; the lines below still run.
		this.gameObject.SetActive (false);
		//隠す
		signalSC.HideBannerSW = true;
		
		//広告
		switchModeSC.menuCount = switchModeSC.menuCount + 1;
		// The interstitial flag is raised on every third close, and then the count resets to 0.
		if(switchModeSC.menuCount > 2){
			//フルバナー
			signalSC.ShowInterstitialSW = true;
			switchModeSC.menuCount = 0;
		}
	}
}
