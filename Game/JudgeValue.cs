/*
 * Judges a three-dice roll once all three dice report stopped, then drives the matching labels,
 * lightning, light colour, sound and vibration. Update reads the face values and applies the
 * SwitchMode overrides. It then sets demeNum to the odd die's value when exactly two dice match,
 * or sets zorome to a category: 2-6 for a triple, 7 hifumi, 8 shigoro, 9 pinzoro. judgeEnd holds
 * that result until SwitchMode.downMode turns false, and then the else branch hides and resets
 * everything. The effect coroutine flashes one lightning object for a set time and then sets
 * effeEnd to 1, which stops the effect blocks from starting again. Awake loads saved options
 * before Start looks up the dice components.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class JudgeValue : MonoBehaviour
{
		/// <summary>
		/// Stop flags of the three dice. Start replaces whatever is assigned here with the DownSai
		/// components found on dice1-3.
		/// </summary>
		public DownSai dice1Down;
		public DownSai dice2Down;
		public	DownSai dice3Down;

		/// <summary>
		/// Face values, read once per judgement. Start also overwrites these from dice1-3.
		/// </summary>
		public DiceValue dice1Value;
		public DiceValue dice2Value;
		public DiceValue dice3Value;

		/// <summary>
		/// Supplies downMode (false clears the judgement) and the shigoro and pinzoro overrides.
		/// </summary>
		public SwitchMode SwitchMode;

		public StanderdSignalScript signalSC;

		/// <summary>
		/// Set in Awake on any platform other than Android. Start then turns VibrateOn off.
		/// </summary>
		public bool iOSmode;
		public bool SoundOn = true;
		/// <summary>
		/// Volumes in the 0-1 range. Awake loads them from stored percentages.
		/// </summary>
		public float diceVol = 1;
		public	float lihgtningVol = 1;
		public bool VibrateOn = true;
		public bool IkasamaOn = true;

		public Transform dice1;
		public Transform dice2;
		public Transform dice3;
		/// <summary>
		/// Value of the odd die when exactly two dice match, from 1 to 6; 0 means no deme. It
		/// indexes dDeme as demeNum - 1.
		/// </summary>
		public int demeNum;
		public Transform demeString;
		/// <summary>
		/// Deme labels, one per face value: dDeme[0] for a 1 up to dDeme[5] for a 6.
		/// </summary>
		public Transform[] dDeme = new Transform[6];
		public Transform arashi01;
		public Transform arashi02;
		public Transform arashi03;
		public Transform shigoro01;
		public Transform shigoro02;
		public Transform shigoro03;
		public Transform hihumi01;
		public Transform hihumi02;
		public Transform hihumi03;
		public Transform pinzoro01;
		public Transform pinzoro02;
		public Transform pinzoro03;
		public Transform pinzoro04;
		/// <summary>
		/// One lightning object per die, using the same 0-2 index as dValue and passed to effect by
		/// that index.
		/// </summary>
		public Transform[] lightning = new Transform[3];
		public Transform lightningGui01;
		public Transform DdireLight;

		/// <summary>
		/// While this is 0, the effect blocks in Update start their effects. effect sets it to 1
		/// when its wait ends, and the reset branch puts it back to 0.
		/// </summary>
		public int effeEnd;
		/// <summary>
		/// True from the frame a roll is judged until SwitchMode.downMode goes false. It both shows
		/// the result and keeps the same roll from being judged again.
		/// </summary>
		public bool judgeEnd = false;

		public int wid;
		public int hei;

		/// <summary>
		/// Index (0-2) of the die whose face differs in a deme roll. It chooses which lightning
		/// object effect flashes.
		/// </summary>
		private	int lightDice;
		/// <summary>
		/// Roll category: 0 none, 2-6 a triple of that face, 7 hifumi, 8 shigoro, 9 pinzoro. A
		/// triple of ones is first set to 1 but ends as 9.
		/// </summary>
		private	int zorome;

		/// <summary>
		/// RGBA tints written into the lightning materials' _TintColor.
		/// </summary>
		private Vector4 lightningBlue = new Vector4 (0.5f, 0.7f, 1f, 0.5f);
		private	Vector4 lightningRed = new Vector4 (1f, 0.5f, 0.5f, 0.5f);

		private	int mojiW;
		private	int mojiH;

		/// <summary>
		/// Only indices 0-2 are used, one per die.
		/// </summary>
		private	int[] dValue = new int[7];

		/// <summary>
		/// Keeps the judgement sound to one play per roll. The reset branch clears it.
		/// </summary>
		private	bool sound_fg = false;

	/* --------------------------------- */
	void Update ()
	{
				wid = Screen.width;
				hei = Screen.height;

				// Leaving down mode drops the judgement. This frame then falls into the reset
				// branch below, and the next stopped roll can be judged.
				if (!SwitchMode.downMode)
						judgeEnd = false;
		
				// Judging happens once per roll: it needs all three dice stopped and no judgement
				// held.
				if (dice1Down.stop && dice2Down.stop && dice3Down.stop && !judgeEnd) {
						//表示座標設定
						float CenterX = (wid / 16.0f);
						float CenterY = (hei / 30.0f);
						float GuiX = CenterX * 4;
						float GuiY = GuiX;
			
						//サイコロを物理演算をオフにして勝手に動かないように
						dice1.rigidbody.isKinematic = true;
						dice2.rigidbody.isKinematic = true;
						dice3.rigidbody.isKinematic = true;

						//サイコロの目をチェック
						dValue [0] = dice1Value.diceValue;
						dValue [1] = dice2Value.diceValue;
						dValue [2] = dice3Value.diceValue;

						//シゴロ成立の場合目を反転
						if (SwitchMode.shigoro) {
								// The shigoro override maps each low face to its opposite (1→6,
								// 2→5, 3→4), so every die ends on 4-6. For example, 2,4,3 becomes
								// 5,4,4 and is judged as a deme of 5.
								if (dValue [0] <= 3)
										dValue [0] = 7 - dValue [0];
								if (dValue [1] <= 3)
										dValue [1] = 7 - dValue [1];
								if (dValue [2] <= 3)
										dValue [2] = 7 - dValue [2];
						}

						//ピンゾロ成立の場合目を1に
						if (SwitchMode.pinzoro) {
								// This runs after the shigoro override, so pinzoro wins when both
								// are set. All ones is then judged as zorome 9 below.
								dValue [0] = 1;
								dValue [1] = 1;
								dValue [2] = 1;
						}

						//返り値のデシロ数とゾロ目最初に初期化
						demeNum = 0;
						// Both are reset here because every check below only assigns. lightDice is
						// not reset and keeps its last value when no pair is found.
						zorome = 0;

						//デシロ数のカウント
						if (dValue [0] == dValue [1])
								if (dValue [0] == dValue [2]) {	//ゾロ目
										zorome = dValue [2];
								} else {			//１つだけ数字が違う（デシロ）
										demeNum = dValue [2];
										lightDice = 2;
								}
						// Each pair check assigns the value and index of the remaining die. For a
						// triple all three checks match, so demeNum also ends as that face, but
						// the display only shows a deme when zorome is 0. Example: 2,5,2 matches
						// only here, giving demeNum 5 and lightDice 1.
						if (dValue [0] == dValue [2]) {
								demeNum = dValue [1];
								lightDice = 1;
						}
						if (dValue [1] == dValue [2]) {
								demeNum = dValue [0];
								lightDice = 0;
						}

						//ゾロ目値を返す
						//シゴロ
						if (dValue [0] == 4 && dValue [1] == 5 && dValue [2] == 6)
								zorome = 8;
						// The six checks cover every ordering of 4,5,6, so any permutation gives
						// shigoro (8); the hifumi checks below do the same for 1,2,3.
						if (dValue [0] == 4 && dValue [1] == 6 && dValue [2] == 5)
								zorome = 8;
						if (dValue [0] == 5 && dValue [1] == 4 && dValue [2] == 6)
								zorome = 8;
						if (dValue [0] == 5 && dValue [1] == 6 && dValue [2] == 4)
								zorome = 8;
						if (dValue [0] == 6 && dValue [1] == 4 && dValue [2] == 5)
								zorome = 8;
						if (dValue [0] == 6 && dValue [1] == 5 && dValue [2] == 4)
								zorome = 8;
						//ヒフミ
						if (dValue [0] == 1 && dValue [1] == 2 && dValue [2] == 3)
								zorome = 7;
						if (dValue [0] == 1 && dValue [1] == 3 && dValue [2] == 2)
								zorome = 7;
						if (dValue [0] == 2 && dValue [1] == 1 && dValue [2] == 3)
								zorome = 7;
						if (dValue [0] == 2 && dValue [1] == 3 && dValue [2] == 1)
								zorome = 7;
						if (dValue [0] == 3 && dValue [1] == 1 && dValue [2] == 2)
								zorome = 7;
						if (dValue [0] == 3 && dValue [1] == 2 && dValue [2] == 1)
								zorome = 7;

						//ピンゾロ値を返す
						if (dValue [0] == 1 && dValue [1] == 1 && dValue [2] == 1)
								zorome = 9;

						// Set last, so the block below starts showing the result in this same
						// frame.
						judgeEnd = true;
				}

				//デメ成立時
				if (judgeEnd) {
						// Deme display: the odd face's label plus a flash on the odd die, with a
						// red tint for a deme of 1 and blue otherwise.
						if (demeNum != 0 && zorome == 0) {
								demeString.gameObject.SetActive (true);
								// demeNum is 1-6 here, so the index is 0-5.
								dDeme [demeNum - 1].gameObject.SetActive (true);
								// Like every block gated on effeEnd, this runs each frame until an
								// effect coroutine finishes and sets effeEnd to 1. sound_fg keeps
								// the sound to a single play.
								if (effeEnd == 0) {
										if (!sound_fg) {
												playlightningSound (1);
												sound_fg = true;
										}
										if (demeNum == 1) {
												lightning [0].renderer.material.SetColor ("_TintColor", lightningRed);
												lightning [1].renderer.material.SetColor ("_TintColor", lightningRed);
												lightning [2].renderer.material.SetColor ("_TintColor", lightningRed);
												lightningGui01.renderer.material.SetColor ("_TintColor", lightningRed);
										} else {
												lightning [0].renderer.material.SetColor ("_TintColor", lightningBlue);
												lightning [1].renderer.material.SetColor ("_TintColor", lightningBlue);
												lightning [2].renderer.material.SetColor ("_TintColor", lightningBlue);
												lightningGui01.renderer.material.SetColor ("_TintColor", lightningBlue);
										}
										// A 0.5 s flash on the die at index lightDice.
										StartCoroutine (effect (lightDice, 0.5f));
									if(VibrateOn){
										//バイブレーション
										Handheld.Vibrate ();
									}
								}
						} 

						// A roll with no pair and no category still runs a 0.5 s wait without a
						// flash, so that effeEnd becomes 1.
						if (demeNum == 0 && zorome == 0 && effeEnd == 0) {
								//効果テイク終了
								StartCoroutine (effect (-1, 0.5f));
						}

						// Arashi covers any triple from 2 to 6. A triple of ones has become 9 and
						// is handled as pinzoro.
						if (zorome != 0 && zorome != 7 && zorome != 8 && zorome != 9) {	//嵐
								arashi01.gameObject.SetActive (true);
								arashi02.gameObject.SetActive (true);
								arashi03.gameObject.SetActive (true);
								lightningGui01.renderer.enabled = true;
								if (effeEnd == 0) {
										// The directional light turns blue; the reset branch
										// restores white.
										DdireLight.light.color = new Vector4 (0.5f, 0.5f, 1f, 1f);
										if (!sound_fg) {
												playlightningSound (2);
												sound_fg = true;
										}
										lightning [0].renderer.material.SetColor ("_TintColor", lightningBlue);
										lightning [1].renderer.material.SetColor ("_TintColor", lightningBlue);
										lightning [2].renderer.material.SetColor ("_TintColor", lightningBlue);
										lightningGui01.renderer.material.SetColor ("_TintColor", lightningBlue);
										// All three dice flash together for 2 seconds. Whichever
										// coroutine finishes first sets effeEnd.
										StartCoroutine (effect (0, 2));
										StartCoroutine (effect (1, 2));
										StartCoroutine (effect (2, 2));
										if(VibrateOn){
										//バイブレーション
										Handheld.Vibrate ();
										}
								}
						}

						// Same effect as arashi, but with the shigoro labels.
						if (zorome == 8) {	//シゴロ
								shigoro01.gameObject.SetActive (true);
								shigoro02.gameObject.SetActive (true);
								shigoro03.gameObject.SetActive (true);
								lightningGui01.renderer.enabled = true;
								if (effeEnd == 0) {
										DdireLight.light.color = new Vector4 (0.5f, 0.5f, 1f, 1f);
										if (!sound_fg) {
												playlightningSound (2);
												sound_fg = true;
										}
										lightning [0].renderer.material.SetColor ("_TintColor", lightningBlue);
										lightning [1].renderer.material.SetColor ("_TintColor", lightningBlue);
										lightning [2].renderer.material.SetColor ("_TintColor", lightningBlue);
										lightningGui01.renderer.material.SetColor ("_TintColor", lightningBlue);
										StartCoroutine (effect (0, 2));
										StartCoroutine (effect (1, 2));
										StartCoroutine (effect (2, 2));
									if(VibrateOn){
										//バイブレーション
										Handheld.Vibrate ();
									}
								}
						}

						// Hifumi uses red for both the light and the lightning tint, where the
						// other categories use blue.
						if (zorome == 7) {	//ヒフミ
								hihumi01.gameObject.SetActive (true);
								hihumi02.gameObject.SetActive (true);
								hihumi03.gameObject.SetActive (true);
								lightningGui01.renderer.enabled = true;
								if (effeEnd == 0) {
										DdireLight.light.color = new Vector4 (1f, 0.5f, 0.5f, 1f);	//赤に変更
										if (!sound_fg) {
												playlightningSound (2);
												sound_fg = true;
										}
										lightning [0].renderer.material.SetColor ("_TintColor", lightningRed);
										lightning [1].renderer.material.SetColor ("_TintColor", lightningRed);
										lightning [2].renderer.material.SetColor ("_TintColor", lightningRed);
										lightningGui01.renderer.material.SetColor ("_TintColor", lightningRed);
										StartCoroutine (effect (0, 2));
										StartCoroutine (effect (1, 2));
										StartCoroutine (effect (2, 2));
									if(VibrateOn){
										//バイブレーション
										Handheld.Vibrate ();
									}
								}
						}

						//ピンゾロ
						if (zorome == 9) {
								// Pinzoro shows four labels instead of three.
								pinzoro01.gameObject.SetActive (true);
								pinzoro02.gameObject.SetActive (true);
								pinzoro03.gameObject.SetActive (true);
								pinzoro04.gameObject.SetActive (true);
								lightningGui01.renderer.enabled = true;
								if (effeEnd == 0) {
										DdireLight.light.color = new Vector4 (0.5f, 0.5f, 1f, 1f);
										if (!sound_fg) {
												playlightningSound (2);
												sound_fg = true;
										}
										lightning [0].renderer.material.SetColor ("_TintColor", lightningBlue);
										lightning [1].renderer.material.SetColor ("_TintColor", lightningBlue);
										lightning [2].renderer.material.SetColor ("_TintColor", lightningBlue);
										lightningGui01.renderer.material.SetColor ("_TintColor", lightningBlue);
										StartCoroutine (effect (0, 2));
										StartCoroutine (effect (1, 2));
										StartCoroutine (effect (2, 2));
									if(VibrateOn){
										//バイブレーション
										Handheld.Vibrate ();
									}
								}

						}

				} else {
						// Runs every frame while no judgement is held, ending the effect
						// coroutines and resetting the light, the flags and the lightning before
						// the next roll.
						StopAllCoroutines ();
						DdireLight.light.color = new Vector4 (1f, 1f, 1f, 1f);
						effeEnd = 0;
						sound_fg = false;
						lightning [0].renderer.enabled = false;
						lightning [1].renderer.enabled = false;
						lightning [2].renderer.enabled = false;
						lightningGui01.renderer.enabled = false;
			
						//出目隠し
						if (demeString.gameObject.activeSelf) {
								// Each group's first object stands for the whole group, so a group
								// is only deactivated while its first object is active.
								demeString.gameObject.SetActive (false);
								dDeme [0].gameObject.SetActive (false);
								dDeme [1].gameObject.SetActive (false);
								dDeme [2].gameObject.SetActive (false);
								dDeme [3].gameObject.SetActive (false);
								dDeme [4].gameObject.SetActive (false);
								dDeme [5].gameObject.SetActive (false);
								lightningGui01.renderer.enabled = false;
						}
						//嵐隠し
						if (arashi01.gameObject.activeSelf) {
								arashi01.gameObject.SetActive (false);
								arashi02.gameObject.SetActive (false);
								arashi03.gameObject.SetActive (false);
								lightningGui01.renderer.enabled = false;
						}	
			
						//シゴロ隠し
						if (shigoro01.gameObject.activeSelf) {
								shigoro01.gameObject.SetActive (false);
								shigoro02.gameObject.SetActive (false);
								shigoro03.gameObject.SetActive (false);
								lightningGui01.renderer.enabled = false;
						}
			
						//ヒフミ隠し
						if (hihumi01.gameObject.activeSelf) {
								hihumi01.gameObject.SetActive (false);
								hihumi02.gameObject.SetActive (false);
								hihumi03.gameObject.SetActive (false);
								lightningGui01.renderer.enabled = false;
						}
						//ピンゾロ隠し
						if (pinzoro01.gameObject.activeSelf) {
								pinzoro01.gameObject.SetActive (false);
								pinzoro02.gameObject.SetActive (false);
								pinzoro03.gameObject.SetActive (false);
                                pinzoro04.gameObject.SetActive(false);
								lightningGui01.renderer.enabled = false;
						}
				}
	}
	
	/* ----------------------------------------- */
	//判定ライティングエフェクト待機
	public 	IEnumerator effect (int dice, float eTime)
	{
	
				// dice is a lightning index from 0 to 2, or -1 for a plain wait with no flash.
				// Either way, effeEnd becomes 1 after eTime seconds unless StopAllCoroutines in
				// the reset branch ends the coroutine first.
				if (dice != -1) {
						lightning [dice].renderer.enabled = true;
						yield return new	WaitForSeconds (eTime);
						lightning [dice].renderer.enabled = false;
				} else
						yield return new	WaitForSeconds (eTime);

				effeEnd = 1;
	}
		
	/* ------------------------------------------- */
	void Start ()
	{
		// Start runs after Awake has loaded the saved setting, so on non-Android platforms this
		// overrides opVibrate.
		if(iOSmode)
			VibrateOn = false;

				//スクリプトの取得
				dice1Down = dice1.GetComponent<DownSai> ();
				dice2Down = dice2.GetComponent<DownSai> ();
				dice3Down = dice3.GetComponent<DownSai> ();

				dice1Value = dice1.GetComponent<DiceValue> ();
				dice2Value = dice2.GetComponent<DiceValue> ();
				dice3Value = dice3.GetComponent<DiceValue> ();

				signalSC.RequestBannerSW = true;
				signalSC.HideBannerSW = true;

	}

	void	Awake ()
	{
				// Any platform other than Android counts as iOS mode, including the editor.
				if (Application.platform != RuntimePlatform.Android)
						iOSmode = true;

		// Keys are only applied when present, so a missing preference keeps the field's default. A
		// stored 0 for opSound leaves SoundOn true but sets both volumes to zero.
		if(PlayerPrefs.HasKey ("opSound"))
			if (PlayerPrefs.GetInt("opSound") != 0)
			{	SoundOn = true;}
			else{SoundOn = true;lihgtningVol = 0;diceVol = 0;}
		
		if(PlayerPrefs.HasKey ("opVibrate"))
			if (PlayerPrefs.GetInt("opVibrate") != 0)
			{	VibrateOn = true;}
			else{VibrateOn = false;}
		
		if(PlayerPrefs.HasKey ("opIkasama"))
			if (PlayerPrefs.GetInt("opIkasama") != 0)
			{	IkasamaOn = true;}
			else{IkasamaOn = false;}
		
		// Stored as a percentage, so 75 gives 0.75. This is read after opSound, so a stored volume
		// replaces the zero that an opSound of 0 sets.
		if(PlayerPrefs.HasKey ("opDiceVol"))
				diceVol = PlayerPrefs.GetInt ("opDiceVol") / 100f;

		if(PlayerPrefs.HasKey ("opLightningVol"))
				lihgtningVol = PlayerPrefs.GetInt ("opLightningVol") / 100f;
		
	}

		//判定ライティング効果音
		public	void playlightningSound (int mode)
		{
				// Mode 1 plays the deme sound from lightning[0] at a quarter of the lightning
				// volume (0.8 gives 0.2). Mode 2 plays lightningGui01 at the full lightning
				// volume. Any other mode plays nothing. Both volumes are set before either sound
				// plays.
				if (SoundOn) {
						lightning [0].audio.volume = lihgtningVol * 0.25f;
						lightningGui01.audio.volume = lihgtningVol;

						if (mode == 1)
								lightning [0].audio.Play ();
						if (mode == 2)
								lightningGui01.audio.Play ();
				}
		}

}
