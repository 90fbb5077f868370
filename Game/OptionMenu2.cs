/*
 * Draws a full-screen options page whose sizes scale with screen height, editing sound, vibration
 * and ikasama flags that stay local while the page is shown. Awake caches the dice DownSai
 * components and this object's JudgeValue, SwitchMode and demehyouSC, then loads the flags from
 * PlayerPrefs. The back button or the Menu/Escape key sets saveMenu. The next Update then copies
 * the flags into the dice and JudgeValue, writes opSound, opVibrate and opIkasama, disables this
 * component and turns SwitchMode touch back on. The table button instead hands over to demehyouSC
 * without saving.
 */
using UnityEngine;

[System.Serializable]
public class OptionMenu2 : MonoBehaviour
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
	public Texture ikasama;
	public Texture shindo;
	public Texture tojiru;
	public Texture enter;
	public Texture back;
	public Texture dummyTex;
	public Transform dice01;
	public Transform dice02;
	public Transform dice03;
	public Texture2D hyou;
	/// <summary>
	/// A save-and-close request set by the back button or a key. It is consumed by the next Update.
	/// </summary>
	public bool saveMenu;
	public DownSai dice1DownSAi;
	public DownSai dice2DownSAi;
	public DownSai dice3DownSAi;
	public JudgeValue JudgeValue;
	public SwitchMode SwitchMode;
	public demehyouSC demehyouSC;
	public bool SoundOn=true;
	public bool VibrateOn=true;
	public bool IkasamaOn=true;
	public int counter;
	public virtual void Update ()
	{
		// Update runs only while this component is enabled, so these keys save only while the page
		// is shown.
		if (Input.GetKeyDown (KeyCode.Menu) || Input.GetKeyDown (KeyCode.Escape))
			saveMenu = true;
		if (saveMenu) {
			saveMenu = false;
			//========SoundON
			if (SoundOn == true) {
				dice1DownSAi.SoundOn = true;
				dice2DownSAi.SoundOn = true;
				dice3DownSAi.SoundOn = true;
				this.JudgeValue.SoundOn = true;
				PlayerPrefs.SetInt ("opSound", 1);
			}
			//========SoundOFF
			else  {
				dice1DownSAi.SoundOn = false;
				dice2DownSAi.SoundOn = false;
				dice3DownSAi.SoundOn = false;
				JudgeValue.SoundOn = false;
				PlayerPrefs.SetInt ("opSound", 0);
			}
			//========VibrateON
			if (VibrateOn == true) {
				JudgeValue.VibrateOn = true;
				PlayerPrefs.SetInt ("opVibrate", 1);
			}
			//========VibrateOFF
			else {
				JudgeValue.VibrateOn = false;
				PlayerPrefs.SetInt ("opVibrate", 0);
			}
			//========IkasamaON
			if (IkasamaOn == true) {
				JudgeValue.IkasamaOn=true;
				PlayerPrefs.SetInt ("opIkasama", 1);
			}
			//========IkasamaOFF
			else {
				JudgeValue.IkasamaOn = false;
				PlayerPrefs.SetInt ("opIkasama", 0);
			}
			// Disabling the component stops both Update and OnGUI, which hides the page until
			// enabled is set back to true.
			enabled = false;
			SwitchMode.touchON = true;
		}
	}
	public virtual void OnGUI ()
	{
		
		int w = Screen.width;
		int h = Screen.height;
		var menu_Size = new Vector2 ();
		var step = h / 10.0f;
		GUI.skin = gSkin;
		GUI.Box (new Rect (0, 0, w, h), "");

		//=======
		
		var y = 0;
		// Every size derives from h. With h = 800, the title is 112×56 at y = 40, the icons are
		// 56×56, and the sound label sits at y = 120 with its button row at y = 176.
		menu_Size = new Vector2 (h * 0.14f, h * 0.07f);
		y = (int)(h * 0.05f);
		GUI.DrawTexture (new Rect (w / 2 - menu_Size.x / 2, y, menu_Size.x, menu_Size.y), option);
		menu_Size = new Vector2 (h * 0.07f, h * 0.07f);
		y = (int)(h * 0.15f);
		GUI.DrawTexture (new Rect (w / 2 - menu_Size.x / 2, y, menu_Size.x, menu_Size.y), oto);
		// These GUIStyle objects are changed in place on every call. With w = 480 and an icon of
		// 56, the padding becomes 120 − 28 = 92.
		gStyleON.padding.left = (int)(w/4 - menu_Size.x/2);
		gStyleOFF.padding.left = (int)(w/4 - menu_Size.x/2);
		// Each row splits into a left "on" half and a right "off" half. The active half uses
		// gStyleON and does nothing when clicked, while clicking the other half changes only the
		// local flag.
		if (SoundOn) {
			if (GUI.Button (new Rect (0, y + menu_Size.y, w / 2, menu_Size.y), "",gStyleON)) {
			}
			if (GUI.Button (new Rect (w / 2, y + menu_Size.y, w / 2, menu_Size.y), "",gStyleOFF))
				SoundOn = false;
		} else {
			if (GUI.Button (new Rect (0, y + menu_Size.y, w / 2, menu_Size.y), "",gStyleOFF))
				SoundOn = true;
			if (GUI.Button (new Rect (w / 2, y + menu_Size.y, w / 2, menu_Size.y), "",gStyleON)) {
			}
		}
		// The icons are drawn after the buttons so they appear on top, centred at a quarter and
		// three quarters of the width.
		GUI.DrawTexture (new Rect (w * 0.25f - menu_Size.y / 2, y + menu_Size.y, menu_Size.y, menu_Size.y), ari);
		GUI.DrawTexture (new Rect (w * 0.75f - menu_Size.y / 2, y + menu_Size.y, menu_Size.y, menu_Size.y), nashi);
		
		//=======
		if (this.JudgeValue.iOSmode == false) {
			y = (int)(h * 0.35f);
			GUI.DrawTexture (new Rect (w / 2 - menu_Size.x / 2, y, menu_Size.x, menu_Size.y), shindo);
			if (VibrateOn) {
				if (GUI.Button (new Rect (0, y + menu_Size.y, w / 2, menu_Size.y), "",gStyleON)) {
				}
				if (GUI.Button (new Rect (w / 2, y + menu_Size.y, w / 2, menu_Size.y), "",gStyleOFF))
					VibrateOn = false;
			} else {
				if (GUI.Button (new Rect (0, y + menu_Size.y, w / 2, menu_Size.y), "",gStyleOFF))
					VibrateOn = true;
				if (GUI.Button (new Rect (w / 2, y + menu_Size.y, w / 2, menu_Size.y), "",gStyleON)) {
				}
			}
			GUI.DrawTexture (new Rect (w * 0.25f - menu_Size.y / 2, y + menu_Size.y, menu_Size.y, menu_Size.y), ari);
			GUI.DrawTexture (new Rect (w * 0.75f - menu_Size.y / 2, y + menu_Size.y, menu_Size.y, menu_Size.y), nashi);
		}
		//=======
		y = (int)(h * 0.55f);
		// menu_Size.x was reset to h × 0.07, so this label is 0.28h wide and centred.
		GUI.DrawTexture(new Rect(w/2-menu_Size.x*2,y,menu_Size.x*4,menu_Size.y),ikasama);
		if (IkasamaOn) {
			if (GUI.Button (new Rect (0, y + menu_Size.y, w / 2, menu_Size.y), "",gStyleON)){
			}
			if (GUI.Button (new Rect (w / 2, y + menu_Size.y, w / 2, menu_Size.y), "",gStyleOFF))
				IkasamaOn = false;
		} else {
			if (GUI.Button (new Rect (0, y + menu_Size.y, w / 2, menu_Size.y), "",gStyleOFF))
				IkasamaOn = true;
			if (GUI.Button (new Rect (w / 2, y + menu_Size.y, w / 2, menu_Size.y), "",gStyleON)) {
			}
		}

		GUI.DrawTexture (new Rect (w * 0.25f - menu_Size.y / 2, y + menu_Size.y, menu_Size.y, menu_Size.y), ari);
		GUI.DrawTexture (new Rect (w * 0.75f - menu_Size.y / 2, y + menu_Size.y, menu_Size.y, menu_Size.y), nashi);

		//=======
		y = (int)(h * 0.75f);
		// Switching to the table screen skips the save step, so flag changes made so far are not
		// applied yet.
		if (GUI.Button (new Rect (w / 4, y, w / 2, menu_Size.y), "",gStyle01)){
			this.enabled = false;
			this.demehyouSC.enabled=true;
		}
		
		GUI.DrawTexture (new Rect (w / 2 - menu_Size.y / 2, y, menu_Size.y, menu_Size.y), hyou);

		//=======
		
		if (GUI.Button (new Rect (0, 0, w*0.2f, h*0.07f), dummyTex, gStyle01))
			saveMenu = true;
		GUI.DrawTexture (new Rect (w*0.1f-h*0.035f, 0, h*0.07f, h*0.07f), back);
	}
	public virtual void Awake ()
	{
		// The dice transforms must be assigned before Awake runs.
		this.dice1DownSAi = dice01.GetComponent<DownSai> ();
		this.dice2DownSAi = dice02.GetComponent<DownSai> ();
		this.dice3DownSAi = dice03.GetComponent<DownSai> ();
		// These components are looked up on this same object.
		this.JudgeValue = this.transform.GetComponent<JudgeValue> ();
		this.SwitchMode = this.gameObject.GetComponent<SwitchMode> ();
		this.demehyouSC = this.gameObject.GetComponent<demehyouSC> ();

		//========SOUND
		if (PlayerPrefs.HasKey ("opSound")) {
			if (PlayerPrefs.GetInt ("opSound") != 0) {
				SoundOn = true;
			} else {
				SoundOn = false;
			}
		}
		//========VIBRATE
		if (PlayerPrefs.HasKey ("opVibrate")) {
			if (PlayerPrefs.GetInt ("opVibrate") != 0) {
				VibrateOn = true;
			} else {
				VibrateOn = false;
			}
		}
		//========IKASAMA
		if (PlayerPrefs.HasKey ("opIkasama")) {
			if (PlayerPrefs.GetInt ("opIkasama") != 0) {
				IkasamaOn = true;
			} else {
				IkasamaOn = false;
			}
		}
		// Only sound reaches JudgeValue at load. Vibration, ikasama and the dice flags are applied
		// when the page is saved.
		if (SoundOn == true) {
			this.JudgeValue.SoundOn = true;
		} else {
			this.JudgeValue.SoundOn = false;
		}
	}
}
