/*
 * Each frame, finds the axis-aligned bounding box of three dice transforms, moves this object to
 * the box's midpoint and stores the box size in disDice. The bounds are rebuilt from scratch on
 * every Update, so nothing carries over between frames.
 */
using UnityEngine;

[System.Serializable]
public class CenterBox : MonoBehaviour
{
	public Vector3 DefPos;
	public Transform dice01;
	public Transform dice02;
	public Transform dice03;
	public Vector3 centerPos;
	public Vector3 disDice;

	public Vector3 pos;

	private Vector3 maxPos;
	private Vector3 minPos;
	public CenterBox()
	{
		maxPos = new Vector3((-100), (-100), (-100));
		minPos = new Vector3(100, 100, 100);
	}

	public void Update()
	{
		// The bounds start from sentinels: max is -100 and min is 100 on every axis. A dice
		// coordinate outside that range is not captured, because the sentinel wins the comparison.
		maxPos = new Vector3((-100), (-100), (-100));
		minPos = new Vector3(100, 100, 100);
		maxPos.x = (Mathf.Max(maxPos.x, dice01.transform.position.x));
		maxPos.x = (Mathf.Max(maxPos.x, dice02.transform.position.x));
		maxPos.x = (Mathf.Max(maxPos.x, dice03.transform.position.x));
		maxPos.y = (Mathf.Max(maxPos.y, dice01.transform.position.y));
		maxPos.y = (Mathf.Max(maxPos.y, dice02.transform.position.y));
		maxPos.y = (Mathf.Max(maxPos.y, dice03.transform.position.y));
		maxPos.z = (Mathf.Max(maxPos.z, dice01.transform.position.z));
		maxPos.z = (Mathf.Max(maxPos.z, dice02.transform.position.z));
		maxPos.z = (Mathf.Max(maxPos.z, dice03.transform.position.z));
		minPos.x = (Mathf.Min(minPos.x, dice01.transform.position.x));
		minPos.x = (Mathf.Min(minPos.x, dice02.transform.position.x));
		minPos.x = (Mathf.Min(minPos.x, dice03.transform.position.x));
		minPos.y = (Mathf.Min(minPos.y, dice01.transform.position.y));
		minPos.y = (Mathf.Min(minPos.y, dice02.transform.position.y));
		minPos.y = (Mathf.Min(minPos.y, dice03.transform.position.y));
		minPos.z = (Mathf.Min(minPos.z, dice01.transform.position.z));
		minPos.z = (Mathf.Min(minPos.z, dice02.transform.position.z));
		minPos.z = (Mathf.Min(minPos.z, dice03.transform.position.z));
		// For dice x of 1, 3 and 5, max.x is 5 and min.x is 1, so centerPos.x is 3 and disDice.x
		// is 4.
		centerPos = ((maxPos + minPos) / 2);
		this.transform.position = centerPos;
		disDice = (maxPos - minPos);
	}

	public void Awake()
	{
		// Records the position this object had before the first Update moves it to the dice
		// centre.
		DefPos = this.transform.position;
	}
}
