// The physics stand-in: where Unity's physics would throw the dice into the Cup, this lands each die
// on a face when a roll starts, by setting its face markers' heights, and reports its hit on the Cup.
using UnityEngine;

public class DicePhysics : MonoBehaviour {
	public SwitchMode switchMode;
	public Transform cup;
	public Transform[] dice;
	/// <summary>
	/// The faces the dice land on next; without them they land at random.
	/// </summary>
	public int[] faces;
	readonly System.Random random = new System.Random ();
	bool rolling;

	void Update () {
		if (switchMode.downMode && !rolling) {
			for (int i = 0; i < dice.Length; i++)
				Land (dice [i], faces != null ? faces [i] : random.Next (1, 7));
			faces = null;
		}
		rolling = switchMode.downMode;
	}

	/// <summary>
	/// The die comes to rest on the Cup's floor with the face up and its opposite down.
	/// </summary>
	void Land (Transform die, int face) {
		die.position = die.GetComponent<DownSai> ().firstPos - new Vector3 (0, 9, 0);
		DiceValue value = die.GetComponent<DiceValue> ();
		Transform[] marks = { value.tar1, value.tar2, value.tar3, value.tar4, value.tar5, value.tar6 };
		for (int f = 1; f <= 6; f++)
			marks [f - 1].position = die.position + new Vector3 (0, f == face ? 0.5f : f == 7 - face ? -0.5f : 0, 0);
		die.gameObject.SendMessage ("OnCollisionEnter", new Collision { transform = cup });
	}
}
