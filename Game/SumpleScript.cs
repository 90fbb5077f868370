/*
 * For each touch that begins this frame and whose ray from the main camera hits any collider,
 * spawns particle at this object's own position and rotation rather than at the hit point.
 */
using UnityEngine;

[System.Serializable]
public class SumpleScript : MonoBehaviour
{
	public GameObject particle;
	public virtual void Update ()
	{
		for (int i = 0; i < Input.touchCount; i++) {
			if ((Input.GetTouch (i).phase == (TouchPhase.Began))) {
				Ray objRay = Camera.main.ScreenPointToRay (Input.GetTouch (i).position);
				if ((Physics.Raycast (objRay))) {
					Instantiate (particle, transform.position, transform.rotation);
				}
			}
		}
	}
}
