/*
 * Draws a full-screen table of dice images with IMGUI and animates some of its cells. Enabling it
 * raises ad request flags on signalSC; Update drives a 0.3 s timer that cycles zoromeValue, which
 * OnGUI uses to pick changing faces. The back button returns control to SwitchMode, and the Menu
 * and Escape keys hand it to OptionMenu2; both disable this component.
 */
using UnityEngine;
using System;

[System.Serializable]
public class demehyouSC : MonoBehaviour {
public GUISkin gSkin;
public bool diceCM_Active = true;
/// <summary>
/// Indexed by face 1..6; index 0 is drawn under every right-half cell before the overlays.
/// </summary>
public Texture2D[] saiME = new Texture2D[7];
public Texture2D[] pinzoro = new Texture2D[4];
public Texture2D[] shigoro = new Texture2D[3];
public Texture2D[] hifumi = new Texture2D[3];
public Texture2D[] arashi = new Texture2D[3];
public Texture2D[] deme = new Texture2D[8];
public Texture2D[] zorome = new Texture2D[3];
public Texture2D hyou;
public Texture2D back;
public Texture2D dummyTex;
public Texture2D MultifunctionalDiceMoji;
public Texture2D MultifunctionalDice;
public float counter;
	
public bool tenmetsu;
/// <summary>
/// Cycles 1..5; adding 1 in OnGUI gives faces 2..6 for row 1.
/// </summary>
public int zoromeValue = 1;
public GUIStyle gStyle01;

public JudgeValue JudgeValue;
public SwitchMode switchModeSC;
public StanderdSignalScript signalSC;
private OptionMenu2 OptionMenuSC;

	
	void OnEnable () {
		signalSC.RequestBannerSW = true;
		signalSC.RequestInterstitialSW = true;
		}
	
	// Update is called once per frame
	void Update () {
		// Time.deltaTime accumulates, so the step runs about every 0.3 s whatever the frame rate.
		counter = counter + Time.deltaTime;
		if(counter > 0.3f){
			if(tenmetsu == true){
				tenmetsu = false;
				}else{
				tenmetsu = true;
				}
			counter = 0;	
			zoromeValue = zoromeValue + 1;
				if(zoromeValue > 5){
					zoromeValue = 1;
					}
			}

		// Hands off to the OptionMenu2 on the same GameObject, found in Awake.
		if(Input.GetKeyDown(KeyCode.Menu) == true || Input.GetKeyDown(KeyCode.Escape)){
			OptionMenuSC.enabled = true;
			this.enabled = false;
			}		
		
		}

		
	void OnGUI (){

		int w = Screen.width;
		int h = Screen.height;
	
		// Example: h = 1120 gives 80 px cells.
		int gridSize = h/14;

		Rect[,] gridpos = new Rect[11,10];
		
		GUI.skin = gSkin;
		GUI.Box(new Rect(0,0,w,h),"");
		GUI.DrawTexture(new Rect(w/2 - gridSize/2, 0, gridSize, gridSize), hyou, ScaleMode.StretchToFill);

		for(int j = 0;j < 11;j++){
			for(int i = 0;i < 6;i++){
				// Columns are centred: with w = 800 and gridSize 80, column 0 starts at 160 and
				// column 3 at 400. Row j sits one cell below the header icon. Only columns 0..5
				// are filled.
				gridpos[j,i] = new Rect(w/2 + gridSize * (i-3), gridSize * (j+1), gridSize, gridSize);
				}
			}



		for(int j = 0;j < 10;j++){
			for(int i = 0;i < 6;i++){
				if(i >= 3){
					GUI.Label(gridpos[j,i], saiME[0]);
					}
				}
			}


		// Integer maths: gridSize 80 gives offsets of 100 and 30 px around column 1.
		GUI.Label(new Rect(gridpos[0,1].x - gridSize*10/8,gridpos[0,0].y,gridSize, gridSize), pinzoro[0]);
		GUI.Label(new Rect(gridpos[0,1].x - gridSize*3/8,gridpos[0,1].y,gridSize, gridSize), pinzoro[1]);		
		GUI.Label(new Rect(gridpos[0,1].x + gridSize*3/8,gridpos[0,1].y,gridSize, gridSize), pinzoro[2]);		
		GUI.Label(new Rect(gridpos[0,1].x + gridSize*10 /8 ,gridpos[0,2].y,gridSize, gridSize), pinzoro[3]);

		for(int i = 0;i < 3;i++){
			GUI.Label(gridpos[1,i], arashi[i]);
			GUI.Label(gridpos[2,i], shigoro[i]);
			GUI.Label(gridpos[9,i],hifumi[i]);
			GUI.Label(gridpos[1,i + 3], saiME[zoromeValue + 1]);
			GUI.Label(gridpos[0,i + 3], saiME[1]);
			GUI.Label(gridpos[2,i + 3], saiME[i + 4]);
			GUI.Label(gridpos[9,i + 3], saiME[i + 1]);
			}

		for(int i = 0;i < 6;i++){
			// Rows 3..8 list faces 6 down to 1; deme[0] spans two cells across columns 0 and 1.
			GUI.DrawTexture(new Rect(gridpos[i+3,0].x, gridpos[i+3,0].y, gridpos[i+3,0].width * 2, gridpos[i+3,0].height),deme[0],ScaleMode.StretchToFill);
			GUI.Label(gridpos[i + 3,2], deme[6 - i]);
			GUI.Label(gridpos[i + 3,3], saiME[6 - i]);

			for(int j = 0;j < 2;j++){
				int pairFace = zoromeValue;	
				// Skips this row's own face so the pair differs from it. pairFace runs 1..6 minus face
				// 6-i; for face 3, values 1,2,4,5,6.
				if(pairFace >= (6 - i)){
					pairFace = pairFace + 1;
					}
				GUI.Label(gridpos[i + 3,4 + j], saiME[pairFace]);	
					
				}		
			}


		int keySize = w / 5;
		if(keySize > 128){
			keySize = 128;
			}
		
		// The back button covers the top-left 20% by 7% of the screen; the back icon is drawn
		// centred over it afterwards.
		if(GUI.Button( new Rect(0, 0, w * 0.2f, h * 0.07f), dummyTex))
			BuckButton();
	
			GUI.DrawTexture(new Rect(w * 0.1f - h*0.035f, 0, h * 0.07f, h * 0.07f), back, ScaleMode.StretchToFill);
			}

	void Start () {
		if(JudgeValue.iOSmode == true){
			diceCM_Active = false;
			}
	}

	
	void Awake(){
		OptionMenuSC = transform.GetComponent<OptionMenu2>();
		}
	/// <summary>
	/// Restores SwitchMode input and counts closes in its menuCount; the third close requests an
	/// interstitial and resets the count to 0.
	/// </summary>
	public void BuckButton(){
		switchModeSC.menuOn = false;
		switchModeSC.touchON = true;
		this.enabled = false;
		signalSC.HideBannerSW = true;
		switchModeSC.menuCount = switchModeSC.menuCount + 1;
		if(switchModeSC.menuCount > 2){
			signalSC.ShowInterstitialSW = true;
			switchModeSC.menuCount = 0;
			}
		}
	
}
