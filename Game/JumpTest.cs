/*
 * On enabling, launches the die once with an upward force of 200 and a torque of 200 about x;
 * Update records the device acceleration.
 */
using UnityEngine;

[System.Serializable]
public class JumpTest : MonoBehaviour
{

	public Vector3 acc;


	void Update() {
		acc = Input.acceleration;
	}	

	void OnEnable ()
		//サイコロ　スクリプト導入後に動作
	{
		// サイコロにずっと降って来る力ではなくて、最初の1回だけ強い力で投げる方がいいみたい。
		rigidbody.AddForce (new Vector3 (0, 200, 0));
		rigidbody.AddTorque (new Vector3 (200, 0, 0));
		
	}
		
}
