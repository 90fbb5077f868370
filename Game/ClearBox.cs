/*
 * Reads the z axis of device acceleration each frame and counts consecutive frames past -0.5 and
 * 0.5. After more than five frames above 0.5 while the dice sits above y 10, it makes this
 * collider a trigger for two seconds. OnGUI shows the counters and state.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ClearBox : MonoBehaviour
{
	public Transform dice;
	public int upside;

	public int downside;

	public bool sw;
	public void Update()
	{
		Vector3 acc = Input.acceleration;
		// upside counts frames with z below -0.5, capped at 10, and resets once z rises above
		// -0.5. A value of exactly -0.5 leaves it unchanged.
		if ((!(acc.z >= (-0.5f))))
		{
			if ((upside < 10))
			{
				upside++;
			}
		}
		if ((!(acc.z <= (-0.5f))))
		{
			if ((upside != 0))
			{
				upside = 0;
			}
		}
		// downside has no cap and resets once z drops below 0.5.
		if ((!(acc.z <= 0.5f)))
		{
			downside++;
		}
		if ((!(acc.z >= 0.5f)))
		{
			if ((downside != 0))
			{
				downside = 0;
			}
		}
		if ((downside > 5))
		{
			if ((!(dice.transform.position.y <= 10)))
			{
				// A new TriggerOff coroutine starts on every frame this condition holds.
				StartCoroutine(TriggerOff());
			} // end if
		}
	}

	public void OnGUI()
	{
		GUI.Label(new Rect(0, 200, 100, 100), "upside=:");
		GUI.Label(new Rect(100, 200, 100, 100), ("" + upside));
		GUI.Label(new Rect(0, 220, 100, 100), "downside=:");
		GUI.Label(new Rect(100, 220, 100, 100), ("" + downside));
		GUI.Label(new Rect(0, 240, 100, 100), "Trigger=:");
		GUI.Label(new Rect(100, 240, 100, 100), ("" + collider.isTrigger));
		GUI.Label(new Rect(0, 260, 100, 100), "dice.transform.position.y=:");
		GUI.Label(new Rect(100, 260, 100, 100), ("" + dice.transform.position.y));
	}

	public System.Collections.IEnumerator TriggerOff()
	{
		collider.isTrigger = true;
		yield return new WaitForSeconds(2);
		collider.isTrigger = false;
	}
}
