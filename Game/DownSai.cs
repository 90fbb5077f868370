/*
 * Drives one die in two modes chosen by MasterMode.downMode. In down mode, a y force of -50 pulls
 * the die down and stillness is sampled every ten frames. DiceValue is enabled only while the die
 * is still, so its OnEnable reads the face. Otherwise, the die is reset to its start once, given a
 * spin, then rolled by torque from device tilt.
 */
using UnityEngine;

[System.Serializable]
public class DownSai : MonoBehaviour
{
	public bool SoundOn = true;

	private bool iOSmode = false;

	public Transform MasterObj;
	public int diceValue=1;

	private bool judge = false;

	public int upside;
	public int downside;
	public Vector3 firstPos;
	public Vector3 acc;
	public bool sw;

	public bool stop;
	public Vector3 rotA;
	public Vector3 rotB;
	public int count = 0;
	public bool OnePlay = false;
	public SwitchMode MasterMode;
	public DiceValue DiceValue;
	public JudgeValue JudgeValueSC;
	public void Update()
	{
		if (MasterMode.downMode)
		{
			if (this.constantForce.force.y != -50)
			{
				Vector3 force = constantForce.force;
				force.y = -50;
				this.constantForce.force = force;
			}
			if (downside > 10 || sw)
			{
				Vector3 force = constantForce.force;
				force.y = 0;
				this.constantForce.force = force;
				this.rigidbody.AddForce(new Vector3(0, 0, 0));
				this.GetComponent<MotionSai>().enabled = true;
				this.transform.position = firstPos;
				stop = false;
			}

			count++;
			rotA = this.transform.position;
			// If position changed by less than 0.02 on every axis since rotB was taken, the die
			// counts as stopped. OnePlay is then cleared, so the next non-down frame restarts the
			// roll; otherwise rotB moves to the current position.
			if (count >= 10)
			{
				if (!(rotA.x >= (rotB.x + 0.02f) || 
					rotA.x <= (rotB.x - 0.02f) ||
					rotA.y >= (rotB.y + 0.02f) ||
					rotA.y <= (rotB.y - 0.02f) ||
					rotA.z >= (rotB.z + 0.02f) ||
					rotA.z <= (rotB.z - 0.02f))){
					stop = true;
					OnePlay = false;
				}
				else{
					stop = false;
					rotB = rotA;
				}
				count = 0;
			}
			
			if (stop)
			{
				this.DiceValue.enabled = true;
			}
			else
			{
				this.DiceValue.enabled = false;
			}
		}
		else
		{
			if (!OnePlay)
			{
				this.transform.position = firstPos;
				Vector3 force = constantForce.force;
				force.y = 0;
				this.constantForce.force = force;
				this.rigidbody.isKinematic = false;
				stop = false;
				this.rigidbody.AddForce(new Vector3(0, 0, 0));
				this.rigidbody.AddTorque(new Vector3(-50, 0, 0));
				OnePlay = true;
			}
			Vector3 accel = Input.acceleration;
			// In iOS mode the tilt axes are swapped, with x taken from the sensor's y and y from
			// its negated x.
			if (iOSmode)
			{
				acc.x = accel.y;
				acc.y = -accel.x;
			}
			else
			{
				acc = accel;
			}
			this.rigidbody.AddTorque(new Vector3(acc.x * 100, 0, acc.y * 100));
			// Exactly zero tilt on both axes adds a fixed torque instead.
			if (acc.x == 0 && acc.y == 0)
			{
				this.rigidbody.AddTorque(new Vector3(-10, 0, 5));
			}
		}
	}

	public void Start()
	{
		if (JudgeValueSC.iOSmode)
			iOSmode = true;
	}

	public void Awake()
	{
		firstPos = this.transform.position;
	}

	public void OnCollisionEnter(Collision other)
	{
		if (other.transform.name.StartsWith("Cup"))
		{
			if (SoundOn)
			{
				this.audio.volume = JudgeValueSC.diceVol * 0.5f;
				this.audio.Play();
			}
		}
	}
}
