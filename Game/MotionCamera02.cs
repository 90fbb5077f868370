/*
 * Moves the camera toward CenterCube after all three dice stop, tilts it, and sets a child
 * camera's height from CenterBox.disDice.x. While SwitchMode.downMode is false, it holds the
 * starting position, a 345-degree pitch and a child height of 8. All components are looked up
 * again every frame.
 */
using UnityEngine;

[System.Serializable]
public class MotionCamera02 : MonoBehaviour {
	
    public Transform MasterObj;

    public Vector3 DefPos;
    public Vector3 DefRot;

    public Transform sai01;
    public Transform sai02;
    public Transform sai03;

    public Transform CenterCube;

    public Transform chirdCamera;

    private Vector3 transSpeed;
	
	void Update () {
	   
	   
	   DownSai down1 = sai01.GetComponent<DownSai>();
       DownSai down2 = sai02.GetComponent<DownSai>();
       DownSai down3 = sai03.GetComponent<DownSai>();
	  
	   CenterBox cb = CenterCube.GetComponent<CenterBox>();

	   SwitchMode sm = MasterObj.GetComponent<SwitchMode>();
	   
	   if(down1.stop == true && down2.stop == true && down3.stop == true){
	     // Each axis moves 1 unit per frame until it is within 1 unit of the cube. Because the x/z
	     // zone is 2 wide, the step cannot jump past it: x at cube+1.5 moves to cube+0.5 and is
	     // then snapped. y only ever moves down and is not snapped.
	     if(transform.position.y > CenterCube.transform.position.y+1)transform.Translate(0,-1*transSpeed.y,0,Space.World);   
	     if(transform.position.x > CenterCube.transform.position.x+1)transform.Translate(-1*transSpeed.x,0,0,Space.World);
	     if(transform.position.x < CenterCube.transform.position.x-1)transform.Translate(1*transSpeed.x,0,0,Space.World);
		 if(transform.position.z > CenterCube.transform.position.z+1) transform.Translate(0,0,-1*transSpeed.z,Space.World);
		 if(transform.position.z < CenterCube.transform.position.z-1)transform.Translate(0,0,1*transSpeed.z,Space.World);
		 
		 // Once inside the dead zone, z is snapped onto the cube. The x check below works the same way.
		 if(transform.position.z < CenterCube.transform.position.z+1 && transform.position.z > CenterCube.transform.position.z-1){
		 	Vector3 posZ = transform.position;
		 	posZ.z = CenterCube.transform.position.z;
		 	transform.position = posZ;
		 }
		 
		 		 if(transform.position.x < CenterCube.transform.position.x+1 && transform.position.x > CenterCube.transform.position.x-1){
		 	Vector3 posX = transform.position;
		 	posX.x = CenterCube.transform.position.x;
		 	transform.position = posX;
		 }
		 
		 
		 // Pitch drops 3 degrees per frame while it is above 320. From the reset value of 345,
		 // that takes 9 frames and ends at 318.
		 if(transform.localEulerAngles.x > 320)transform.Rotate(-3,0,0);
		 
	   	 Vector3 chirdPos = chirdCamera.transform.localPosition;
	   	 // The child's height follows disDice.x, so a value of 2 gives a local y of 7.
	   	 chirdPos.y = 5 + cb.disDice.x;
	   	 chirdCamera.transform.localPosition = chirdPos;
	   	 
	   	}
	   
	   //起動していなかったら初期位置と設定データを設定
	   if(sm.downMode == false){
	   	 transform.position = DefPos;
	   	 Vector3 angles = transform.localEulerAngles;
	   	 angles.x = 345;
	   	 transform.localEulerAngles = angles;
	   	 Vector3 defChirdPos = chirdCamera.transform.localPosition;
	   	 defChirdPos.y = 8;
	   	 chirdCamera.transform.localPosition = defChirdPos;
	   }
	   
	  
	}

 void Awake ()
	{
		DefPos = transform.position;
		DefRot = transform.localEulerAngles;
		
		transSpeed.x = 1;
		transSpeed.y = 1;
		transSpeed.z = 1;
		
	}
}
