/*
 * When enabled, reads the heights of six marker transforms and sets diceValue to the 1-based index
 * of the highest one.
 */
using UnityEngine;

[System.Serializable]
public class DiceValue : MonoBehaviour
{
	public int diceValue;
	public Transform tar1;
	public Transform tar2;
	public Transform tar3;
	public Transform tar4;
	public Transform tar5;
	public Transform tar6;
	
	public void OnEnable()
	{
		float[] tar = new float[10];
		tar[0] = tar1.transform.position.y;
		tar[1] = tar2.transform.position.y;
		tar[2] = tar3.transform.position.y;
		tar[3] = tar4.transform.position.y;
		tar[4] = tar5.transform.position.y;
		tar[5] = tar6.transform.position.y;
		float max = -100;
		for (int i = 0; i < 6; i++)
		{
			max = Mathf.Max(max, tar[i]);
			// On a tie the later marker wins, because the equality test also passes for it.
			if (max == tar[i])
			{
				diceValue = i+1;
			}
		}
	}
}
