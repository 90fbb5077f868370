/*
 * Reads touch count, mouse position and accelerometer each frame. It turns obj02 one degree per
 * frame per axis toward an angle derived from the tilt, and spawns copies of obj at this position
 * on the "a" key or a single touch. OnGUI prints these readings as labels at fixed pixel
 * positions.
 */
using UnityEngine;

[System.Serializable]
public class SensorScript : MonoBehaviour
{
	public Transform obj;
	public Transform obj02;
	/// <summary>
	/// Stored boxed, so the later comparison goes through object.Equals, which compares two boxed
	/// ints by value.
	/// </summary>
	public object tCount;
	public Vector3 mPos;
	object bullit;
	Vector3 acc;
	Vector3 rot;
	Vector3 objRot;
	public virtual void Update ()
	{
		tCount = Input.touchCount;
		mPos = Input.mousePosition;
		acc = Input.acceleration;
		// Each acceleration axis maps to degrees by scaling by 90, so acc.x = 0.5 gives a target
		// of 45.
		rot.x = 90 * acc.x;
		rot.y = 90 * acc.y;
		rot.z = 90 * acc.z;
		objRot.x = obj02.transform.eulerAngles.x;
		objRot.y = obj02.transform.eulerAngles.y;
		objRot.z = obj02.transform.eulerAngles.z;
		// eulerAngles gives values from 0 to 360, so angles above 180 are shifted down. For
		// example, 350 becomes −10 and can then be compared with a negative target.
		if (!(objRot.x <= 180))
			objRot.x = objRot.x - 360;
		if (!(objRot.x >= -180))
			objRot.x = objRot.x + 360;
		if (!(objRot.z <= 180))
			objRot.z = objRot.z - 360;
		if (!(objRot.z >= -180))
			objRot.z = objRot.z + 360;
		if (Input.GetKeyDown ("a"))
			bullit = Instantiate (obj, this.transform.position, Quaternion.identity);
		// This is true on every frame while exactly one finger touches, so one copy is spawned per
		// frame, not per tap.
		if (object.Equals (tCount, 1))
			bullit = Instantiate (obj, this.transform.position, Quaternion.identity);
		// obj02 steps one degree toward the target: its x angle follows acc.x and its z angle
		// follows acc.y. With objRot.x = −10 and rot.x = 45, it rotates by +1.
		if (!(objRot.x >= rot.x))
			obj02.transform.Rotate (1, 0, 0);
		if (!(objRot.x <= rot.x))
			obj02.transform.Rotate (-1, 0, 0);
		if (!(objRot.z >= rot.y))
			obj02.transform.Rotate (0, 0, 1);
		if (!(objRot.z <= rot.y))
			obj02.transform.Rotate (0, 0, -1);
	}
	public virtual void OnGUI ()
	{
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
}
