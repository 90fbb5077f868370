/*
 * Shows raw touch, mouse and accelerometer readings on screen and steers obj02 to follow the tilt.
 * Update maps acceleration to target angles, brings obj02's Euler angles into -180..180 and
 * rotates it one degree per frame toward the target; OnGUI prints the values read in Update.
 */
using UnityEngine;

[System.Serializable]
public class TestScript : MonoBehaviour {
	public Transform obj;
	public Transform obj02;
	public object tCount;
	public Vector3 mPos;
	private object bullit;
	private Vector3 acc;
	private Vector3 rot;
	private Vector3 objRot;
	// Update is called once per frame
	void Update () {
		tCount = Input.touchCount;
		mPos = Input.mousePosition;
		acc = Input.acceleration;
		// Scales acceleration by 90, so a reading of 0.5 targets 45 degrees.
		rot.x = 90 * acc.x;
		rot.y = 90 * acc.y;
		rot.z = 90 * acc.z;

		objRot.x = obj02.transform.eulerAngles.x;
		objRot.y = obj02.transform.eulerAngles.y;
		objRot.z = obj02.transform.eulerAngles.z;

		// eulerAngles lie in 0..360; values above 180 shift by -360, so 350 becomes -10.
		if(objRot.x <= 180 == false){
			objRot.x = objRot.x - 360;
			}
		if(objRot.x >= -180 == false){
			objRot.x = objRot.x + 360;
			}
		if(objRot.z <= 180 == false){
			objRot.z = objRot.z - 360;
			}
		if(objRot.z >= -180 == false){
			objRot.z = objRot.z + 360;
			}


		if(Input.GetKeyDown("a") == true){

			// Pressing a spawns a copy of obj at this object's position.
			bullit = Instantiate(obj, transform.position, Quaternion.identity);
			}
		// Steps 1 degree per frame with a 2 degree dead zone; with objRot.x = 10 and rot.x = 45
		// only the +1 step runs. The z axis follows rot.y.
		if(objRot.x + 2 >= rot.x == false){
			obj02.transform.Rotate(1,0,0);
			}
		if(objRot.x - 2 <= rot.x == false){
			obj02.transform.Rotate(-1,0,0);
			}
		if(objRot.z + 2 >= rot.y == false){
			obj02.transform.Rotate(0,0,1);
			}
		if(objRot.z - 2 <= rot.y == false){
			obj02.transform.Rotate(0,0,-1);
			}
	}

	void OnGUI () {
		GUI.Label (new Rect (0, 0, 100, 100), "touchCount:");
		GUI.Label (new Rect (100, 0, 100, 100), "" + tCount);
		
		GUI.Label (new Rect (0, 30, 100, 100), "mousePosition:");
		GUI.Label (new Rect (100, 30, 100, 100), "" + mPos.x);
		GUI.Label (new Rect (200, 30, 100, 100), "" + mPos.y);
		GUI.Label (new Rect (300, 30, 100, 100), "" + mPos.z);
		
		GUI.Label (new Rect (0, 50, 100, 100), "acceleration: ");
		GUI.Label (new Rect (100, 50, 100, 100), "" + acc.x);
		GUI.Label (new Rect (200, 50, 100, 100), "" + acc.y);
		GUI.Label (new Rect (300, 50, 100, 100), "" + acc.z);

		GUI.Label (new Rect (0, 70, 100, 100), "angle: ");
		GUI.Label (new Rect (100, 70, 100, 100), "" + rot.x);
		GUI.Label (new Rect (200, 70, 100, 100), "" + rot.y);
		GUI.Label (new Rect (300, 70, 100, 100), "" + rot.z);
	}

	void OnEnable(){
		string hoge = "abcde,eeeee";
		}
}
