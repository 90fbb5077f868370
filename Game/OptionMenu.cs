/*
 * Runs an options overlay that the Menu or Space key opens and closes, while Escape closes it or,
 * when it is already closed, quits the app. OnGUI copies the sound and vibration flags into the
 * three dice DownSai components and into JudgeValue whenever they differ. It also turns SwitchMode
 * touch input off while the menu is open and back on when it closes. Toggling a choice writes it
 * at once to the PlayerPrefs keys opSound and opVibrate, and Start reads them back.
 */
using UnityEngine;

[System.Serializable]
public class OptionMenu : MonoBehaviour
{
	public GUISkin gSkin;
	public bool menuOn;
	public int menuNo=1;
	public GUIStyle gStyleON;
	public GUIStyle gStyleOFF;
	public GUIStyle gStyle01;
	public Texture option;
	public Texture ari;
	public Texture nashi;
	public Texture oto;
	public Texture shindo;
	public Texture tojiru;
	public Transform dice01;
	public Transform dice02;
	public Transform dice03;
	public bool SoundOn=true;
	public bool VibrateOn=true;
	/// <summary>
	/// Debounce counter: each toggle needs counter &gt; 10 and then resets it to 0. OnGUI raises it
	/// by one per call, up to 30. OnGUI runs once per GUI event, so this counts events rather than
	/// frames.
	/// </summary>
	public int counter;
	public virtual void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Menu) && (counter > 10)) {
			if (menuOn) {
				menuOn = false;
				counter = 0;
			} else {
				menuOn = true;
				counter = 0;
			}
		}
		// Resetting counter here also stops OnGUI's Escape-to-quit check from firing in the same
		// frame. Two OnGUI calls only bring counter from 0 to 2, far short of the needed 11.
		if (menuOn == true && Input.GetKeyDown (KeyCode.Escape) && (counter > 10)) {
			menuOn = false;
			counter = 0;
		}
	}
	public virtual void OnGUI ()
	{
		// All five components are fetched on every OnGUI call, so each dice transform must carry a
		// DownSai, and this object must carry JudgeValue and SwitchMode.
		DownSai dice1Down = dice01.GetComponent<DownSai> ();
		DownSai dice2Down = dice02.GetComponent<DownSai> ();
		DownSai dice3Down = dice03.GetComponent<DownSai> ();
		JudgeValue judgeValue = GetComponent<JudgeValue> ();
		SwitchMode sMode=GetComponent<SwitchMode>();
		GUI.skin = gSkin;
		if (menuOn == false && sMode.touchON==false) {
			sMode.touchON = true;
		}
		//========SoundON
		if (SoundOn == true && dice1Down.SoundOn == false) {
			dice1Down.SoundOn = true;
			dice2Down.SoundOn = true;
			dice3Down.SoundOn = true;
			judgeValue.SoundOn = true;
		}
		//========SoundOFF
		if (SoundOn == false && dice1Down.SoundOn == true) {
			dice1Down.SoundOn = false;
			dice2Down.SoundOn = false;
			dice3Down.SoundOn = false;
			judgeValue.SoundOn = false;
		}
		//========VibrateON
		if (VibrateOn == true && judgeValue.VibrateOn == false) {
			judgeValue.VibrateOn = true;
		}
		//========VibrateOFF
		if (VibrateOn == false && judgeValue.VibrateOn == true) {
			judgeValue.VibrateOn = false;
		}
		// Space toggles from inside OnGUI. Because GetKeyDown stays true for the whole frame, the
		// counter reset keeps a second GUI event in that frame from toggling the menu back.
		if (Input.GetKeyDown (KeyCode.Space)&& (counter > 10)) {
			GUILayout.Label ("Menu");
			if (menuOn) {
				menuOn = false;
				print ("menu=false");
				counter = 0;
			} else {
				menuOn = true;
				print ("menu=true");
				counter = 0;
			}
		}
		if (menuOn) {
			// While the menu is open, SwitchMode touch is kept off so taps on the menu do not
			// reach the game. Closing the menu lets the check near the top of OnGUI turn it back
			// on.
			if (sMode.touchON==true) sMode.touchON=false;
			if (menuNo == 1) {
				GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height));
				GUILayout.BeginVertical ("box");

				GUILayout.BeginHorizontal ();
				GUILayout.FlexibleSpace ();
				GUILayout.Label (option);
				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal ();
				GUILayout.FlexibleSpace ();

				GUILayout.BeginHorizontal ();
				GUILayout.FlexibleSpace ();
				GUILayout.Label (oto);
				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal ();

				GUILayout.BeginHorizontal ();
				// The current choice is drawn in gStyleON and clicking it does nothing. Clicking
				// the other choice flips the flag and saves 0 or 1 at once.
				if (SoundOn) {
					GUILayout.Button (ari, gStyleON);
					if (GUILayout.Button (nashi, gStyleOFF)) {
						SoundOn = false;
						PlayerPrefs.SetInt ("opSound", 0);

					}
				} else {
					if (GUILayout.Button (ari,gStyleOFF)) {
						SoundOn = true;
						PlayerPrefs.SetInt ("opSound", 1);

					}
					GUILayout.Button (nashi,gStyleON);
				}
				GUILayout.EndHorizontal ();
				GUILayout.FlexibleSpace ();

				GUILayout.BeginHorizontal ();
				GUILayout.FlexibleSpace ();
				GUILayout.Label (shindo);
				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal ();

				GUILayout.BeginHorizontal ();
				if (VibrateOn) {
					GUILayout.Button (ari, gStyleON);
					if (GUILayout.Button (nashi,gStyleOFF)) {
						VibrateOn = false;
						PlayerPrefs.SetInt ("opVibrate", 0);
					}
				} else {
					if (GUILayout.Button (ari,gStyleOFF)) {
						VibrateOn = true;
						PlayerPrefs.SetInt ("opVibrate", 1);
					}
					GUILayout.Button (nashi,gStyleON);
				}
				GUILayout.EndHorizontal ();

				GUILayout.FlexibleSpace ();

				GUILayout.FlexibleSpace ();
				GUILayout.EndVertical ();

				GUILayout.EndArea ();
			}
			if (menuNo == 2) {
				if (GUI.Button (new Rect (100, 100, 100, 100), "")) {
				}
			}
		}
		if (menuOn == false && Input.GetKeyDown (KeyCode.Escape) && (counter > 10)) {
			Application.Quit ();
		}
		// The cap at 30 keeps counter bounded while staying above the threshold of 10.
		if (counter < 30) counter++;
	}
	public virtual void Start ()
	{
		// A missing key leaves the inspector default (true). Any stored nonzero value means on.
		if (PlayerPrefs.HasKey ("opSound")) {
			if (PlayerPrefs.GetInt ("opSound") != 0) {
				SoundOn = true;
			} else {
				SoundOn = false;
			}
		}
		if (PlayerPrefs.HasKey ("opVibrate")) {
			if (PlayerPrefs.GetInt ("opVibrate") != 0) {
				VibrateOn = true;
			} else {
				VibrateOn = false;
			}
		}
		// Only sound is pushed here, and only to JudgeValue. The dice and vibration flags are
		// synced on the first OnGUI call.
		JudgeValue judgeValue = GetComponent<JudgeValue> ();
		if (SoundOn == true) {
			judgeValue.SoundOn = true;
		} else {
			judgeValue.SoundOn = false;
		}
	}
}
