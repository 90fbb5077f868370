/*
 * Keeps the camera aimed at CenterCube with its roll zeroed. Once all three dice stop, it lowers
 * the camera toward height 12 and moves it back to z -3. While sai01's DownSai is disabled, the
 * camera is returned to its starting position.
 */
using UnityEngine;

 
[System.Serializable]
public class MotionCamera : MonoBehaviour {
	
    public Vector3 DefPos;
    public Vector3 DefRot;

    public Transform sai01;
    public Transform sai02;
    public Transform sai03;

    public Transform CenterCube;

    private Vector3 transSpeed;
	void Update () {
	   transform.LookAt(CenterCube);
	   Vector3 angles = transform.localEulerAngles;
	   angles.z = 0;
	   transform.localEulerAngles = angles;
	   
	   DownSai down1 = sai01.GetComponent<DownSai>();
       DownSai down2 = sai02.GetComponent<DownSai>();
       DownSai down3 = sai03.GetComponent<DownSai>();
	   
	   if(down1.stop == true && down2.stop == true && down3.stop == true){
	     if(transform.position.y > 12)transform.Translate(0,-1*transSpeed.y,0,Space.World); 
		 if(transform.position.z > -3) transform.Translate(0,0,-1*transSpeed.z,Space.World);
	   	}
	   	
	   if(down1.enabled == false)transform.position = DefPos;
	   
	}

 void Awake ()
	{
		DefPos = transform.position;
		DefRot = transform.localEulerAngles;
		
		// Steps per frame: the y step covers the drop from the start height to 12 in ten frames,
		// so a start at y 22 moves 1 per frame. A start at z 4 gives a z step of 1 and stops after
		// 7 frames.
		transSpeed.y = (DefPos.y - 12)/10;
		transSpeed.z = (DefPos.z + 6)/10;
		
	}
}
