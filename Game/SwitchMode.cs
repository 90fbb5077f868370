/*
 * Turns device tilt and taps into a toggle of downMode, and opens menus from taps on UI objects.
 * Each Update first raycasts a new tap or click against the UI layer to open a menu. It then reads
 * the accelerometer, counting frames held with z below -0.5 and then above 0.5, and toggles
 * downMode on such a flip or on a pending touchSw. Last, it handles keys and taps that set
 * touchSw, shigoro and pinzoro, so a tap toggles downMode on the following frame. menuOpen clears
 * touchON, which stops the menu raycast and tap handling until another script sets it back.
 */
using UnityEngine;

[System.Serializable]
public class SwitchMode : MonoBehaviour {
	public bool touchSw;
	private bool iOSmode;
	public bool downMode;
	public Vector3 acc;
	public bool touchON = true;

	/// <summary>
	/// Frames with acc.z below -0.5, capped at 20; more than 10 arms the flip count.
	/// </summary>
	private  int upside;
	/// <summary>
	/// Consecutive frames with acc.z above 0.5 after arming; reset whenever acc.z is below 0.5.
	/// </summary>
	private  int downside;
	/// <summary>
	/// Frames since the last accepted tap, counting up to 11; taps are read only above 10, so
	/// accepted taps are at least 11 frames apart.
	/// </summary>
	public int counter;
	public GUISkin gSkin;
	public GUIStyle gStyleON;
	public Texture  option;
	public Texture2D dummyTex;

	public OptionMenu2 OptionMenuSC;
	public demehyouSC demehyouSC;
	public JudgeValue JudgeValue;

	public bool shigoro;
	public bool pinzoro;

	public bool menuOn;	//dememenuを開いているとき
	public GameObject menu3;
	public int menuCount;

	private float wid;
	private float hei;

	void Start(){
		if (this.JudgeValue.iOSmode) {
					iOSmode = true;
				}
		wid = Screen.width;
		hei = Screen.height;
	}

	void Awake(){
		Component StandarDButton = GetComponent ("tesScript");
	}
	void Update () {

		//-------ここからタッチメニュー用
		int screenWidth = Screen.width;
		int screenHeight = Screen.height;

		if(touchON == true && downMode !=true){
		Vector3 pos = new Vector3();
		bool isGetNewPos = false;
		
		if( Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began ) {
		   pos = Input.GetTouch(0).position;
		   isGetNewPos = true;
		}
		if( Input.GetMouseButtonDown(0) ) {
		   pos = Input.mousePosition;
		   isGetNewPos = true;
		}

		if(isGetNewPos) {
		   Ray ray = Camera.main.ScreenPointToRay(pos);
		   RaycastHit hit = new RaycastHit();
		   // Only colliders on the UI layer within 100 units count; on a miss hit keeps a null
		   // transform.
		   Physics.Raycast(ray, out hit, 100f, 1 << LayerMask.NameToLayer("UI"));
		   if(hit.transform != null) {
				print( hit.transform.name );	
				if(hit.transform.name == "haguruma"){
					menuOpen(1);
				}
				if(hit.transform.name == "hyou"){
					menuOpen(2);
				}
			}
		}

		}


		//---------ここまでメニュー用


		if( JudgeValue.effeEnd == 1 && downMode == true || downMode != true) {
		Vector3 acceleration = Input.acceleration;
		// In iOSmode the x and y axes are swapped before use.
		if(iOSmode == true){
		acc.x = acceleration.y;
		acc.y = acceleration.x;	
		acc.z = acceleration.z;
		}else{
		acc = acceleration;

		}

		if(acc.z >= -0.5f == false){
			upside = upside + 1;
				if(upside > 20){
					upside = 20;
					}
				}
		if(acc.z >= 0.5f == false && downside != 0){
			downside = 0;
			}
		// Example: 11 frames at z = -1 bring upside to 11; then 11 frames at z = 1 bring downside
		// to 11 and toggle downMode.
		if(acc.z <= 0.5f == false && upside > 10){
			downside = downside + 1;
			}

		if(downside > 10 || touchSw == true){
			touchSw = false;
				// Leaving downMode clears shigoro, pinzoro and JudgeValue.judgeEnd; both branches
				// reset the tilt counts.
				if(downMode != true){
					downMode = true;
					}else{
						
					downMode = false;
					shigoro = false;
					pinzoro = false;
					JudgeValue.judgeEnd = false;
					}
				downside = 0;
				upside = 0;	
			}

	}
	if(touchON == true){
		
		if(Input.GetKeyDown(KeyCode.Menu) == true){
			OptionMenuSC.enabled = true;
			}

		if(Input.GetKeyDown(KeyCode.Escape) == true){
			Application.Quit();
			print ("Quit");
			}

		if(JudgeValue.effeEnd == 1 && downMode == true || downMode != true){
			if(counter > 10){

				if(Input.touchCount >= 1) {
					if(Input.GetTouch(0).phase == TouchPhase.Began){
						// Unity screen y grows upward, so touches in the top 64 pixels are
						// skipped.
						if(Input.GetTouch(0).position.y >= screenHeight-64 == false){
							if(JudgeValue.IkasamaOn == true){
								// Two fingers set shigoro; three or more set pinzoro.
								if(Input.touchCount == 2){
									shigoro = true;
									}
								if(Input.touchCount >= 3){
									pinzoro = true;
									}
								}
						touchSw = true;
						counter = 0;
							
							}
						}
					}else{
						touchSw = false;
						
						}
				
				if((Input.GetMouseButtonDown(0) == true && Input.mousePosition.y < screenHeight-64) || Input.GetKeyDown(KeyCode.Space) == true){
				if(JudgeValue.IkasamaOn == true){
					// Shift sets shigoro; Shift with Control sets pinzoro instead.
					if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) == true){
						shigoro = true;
						if(Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl) == true){
							shigoro = false;
							pinzoro = true;
									}
						}
					}
				
					touchSw = true;
					counter = 0;
					}
					
				}

		
			}
		}
		if(counter <= 10){
			counter = counter + 1;
			}
		}

	/// <summary>
	/// Mode 1 shows menu3 and mode 2 enables demehyouSC; any mode value still sets menuOn and
	/// clears touchON.
	/// </summary>
	public void menuOpen(int mode){
		if(mode == 1){
			menu3.SetActive(true);
			}
		if(mode == 2){
			demehyouSC.enabled = true;
			}

		menuOn = true;
		touchON = false;
		}
	}
