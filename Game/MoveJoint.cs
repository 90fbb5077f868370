/*
 * Slides the object each frame by the device tilt along its local x and z, and nudges it back by
 * 0.1 once its world x or z reaches ±1.
 */
using UnityEngine;

[System.Serializable]
public class MoveJoint : MonoBehaviour {
		
		void Update() {
		Vector3 acc = Input.acceleration;

		float x = acc.y * -1f;
		float z = acc.x  * 1f;

		if(transform.position.x <= -1)
			x=0.1f * 1f;
		if(transform.position.x >= 1)
			x=-0.1f* 1f;
		if(transform.position.z <= -1)
			z=0.1f* 1f;
		if(transform.position.z >= 1)
			z=-0.1f* 1f;
		
		transform.Translate(new Vector3(x,0 , z));

		}	
}
