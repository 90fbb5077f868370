/*
 * Each frame, moves this object to sai's x and z, 10 units above sai.
 */
using UnityEngine;

[System.Serializable]
public class ShadowScript : MonoBehaviour
{
	public Transform sai;
	public virtual void  Update ()
	{
		transform.position = sai.position;
		Vector3 tP = transform.position;
		tP.y = sai.position.y + 10;
		transform.position = tP;
	}
}
