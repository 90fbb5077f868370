/*
 * Detects a flip gesture from the accelerometer and then hands the die over to DownSai. Once more
 * than 20 counted frames have z below -0.5, more than 10 frames without z dropping below 0.5 (or
 * sw1 being set) enable DownSai, clear the counters and disable this script. OnGUI shows the
 * counters.
 */
using UnityEngine;

[System.Serializable]
public class MotionSai : MonoBehaviour {

public Vector3 acc;
public int upside;
public int downside;
public bool sw1;

void Update() {
	acc = Input.acceleration;

	if(acc.z < -0.5f ){
		if(upside < 30){
			upside ++;
		}
	}
	if(acc.z < 0.5f ){
		if(downside != 0){
			downside = 0 ;
		}
	}
	if(acc.z >0.5f ){
		if(upside  > 20){
			downside ++;
		}
	}

		if(downside > 10 || sw1 == true){
		
			DownSai ds = this.GetComponent<DownSai>();
		
			ds.enabled = true;
			sw1 = false;
			upside = 0;
			downside = 0;
			this.enabled = false;
		}
	}

// ガイド表示
void OnGUI() {
					GUI.Label (new Rect (0, 0, 100, 100), "acc.z:" );
					GUI.Label (new Rect (100, 0, 100, 100), "" + acc.z );
					GUI.Label (new Rect (0, 20, 100, 100), "downside" );
					GUI.Label (new Rect (100, 20, 100, 100), "" + downside );
					GUI.Label (new Rect (0, 40, 100, 100), "upside" );
					GUI.Label (new Rect (100, 40, 100, 100), "" + upside );
}

void OnEnable ()
		//サイコロ　スクリプト導入後に動作
	{
		// サイコロにずっと降って来る力ではなくて、最初の1回だけ強い力で投げる方がいいみたい。
		rigidbody.AddTorque (new Vector3 (100, 0, 0));

	}


}
