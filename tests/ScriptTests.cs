/*
 * Each test builds only the objects one script reads: Make for positioned components and bare
 * GameObjects for plain transforms. It sets Input and Screen directly and steps PlayerLoop a fixed
 * number of frames. Then it checks transforms, rigidbody forces, collider flags, textures,
 * PlayerPrefs and spawned clones found by name. Die and Rig build the shared camera setup: three
 * inactive, stopped dice, the CenterBox pointed at them, a disabled SwitchMode whose downMode the
 * test flips by hand, and a camera wired to all of them.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The scripts that need only a few objects of their own: the cameras, the effects, the older
/// options menu and the debug and sample scripts.
/// </summary>
public class ScriptTests : Fresh {
	/// <summary>
	/// A stopped die: only its DownSai's flags are read.
	/// </summary>
	static DownSai Die (float x) {
		DownSai down = Make<DownSai> ("Dice", x);
		down.stop = true;
		// Inactive, so PlayerLoop never wakes its DownSai and stop stays as set for the scripts
		// that read it.
		down.gameObject.SetActive (false);
		return down;
	}

	/// <summary>
	/// Three stopped dice at x 1, 3 and 5, the cube that centres on them and the camera rig.
	/// </summary>
	static MotionCamera02 Rig (float x, float y, float z) {
		SwitchMode mode = Make<SwitchMode> ("Master");
		// Disabled so downMode stays whatever the test sets; the camera reaches it through
		// MasterObj.
		mode.enabled = false;
		mode.downMode = true;
		CenterBox box = Make<CenterBox> ("CenterBox");
		box.dice01 = Die (1).transform;
		box.dice02 = Die (3).transform;
		box.dice03 = Die (5).transform;
		MotionCamera02 camera = Make<MotionCamera02> ("Main Camera", x, y, z);
		camera.MasterObj = mode.transform;
		camera.sai01 = box.dice01;
		camera.sai02 = box.dice02;
		camera.sai03 = box.dice03;
		camera.CenterCube = box.transform;
		camera.chirdCamera = new GameObject ("Child Camera").transform;
		return camera;
	}

	[Fact]
	public void MotionCamera02RaisesItsChildWithTheSpreadAndReturnsAfterTheRoll () {
		MotionCamera02 camera = Rig (3, 3, 0);
		Steps (1);
		// With downMode on and the dice spread from x 1 to 5, one frame drops the camera from
		// height 3 to 2 and puts the child at local height 9.
		Assert.Equal (new Vector3 (3, 2, 0), camera.transform.position);
		Assert.Equal (9, camera.chirdCamera.localPosition.y);
		camera.MasterObj.GetComponent<SwitchMode> ().downMode = false;
		Steps (1);
		// With downMode off the camera returns to height 3, tilts to 345 degrees on x and lowers
		// the child to 8.
		Assert.Equal (new Vector3 (3, 3, 0), camera.transform.position);
		Assert.Equal (345, camera.transform.localEulerAngles.x);
		Assert.Equal (8, camera.chirdCamera.localPosition.y);
	}

	[Fact]
	public void MotionCamera02ClosesInOneUnitAFrameThenLandsOnTheCube () {
		MotionCamera02 camera = Rig (7.5f, 3, -4.5f);
		Steps (1);
		// The first frame closes one unit on each axis: 7.5 to 6.5, 3 to 2, −4.5 to −3.5.
		Assert.Equal (new Vector3 (6.5f, 2, -3.5f), camera.transform.position);
		Steps (3);
		// Three more frames cover the 3.5 units still left on x and z, more than one unit a frame
		// allows, so the approach ends by landing on (3, 1, 0).
		Assert.Equal (new Vector3 (3, 1, 0), camera.transform.position);
	}

	[Fact]
	public void MotionCameraLooksAtTheCubeStepsDownAndSnapsBack () {
		MotionCamera camera = Make<MotionCamera> ("Main Camera", 0, 22, 4);
		camera.CenterCube = new GameObject ("CenterBox").transform;
		camera.sai01 = Die (0).transform;
		camera.sai02 = Die (0).transform;
		camera.sai03 = Die (0).transform;
		Steps (1);
		// With every die stopped the camera steps one unit down on y and z, from (0, 22, 4) to (0,
		// 21, 3).
		Assert.Equal (new Vector3 (0, 21, 3), camera.transform.position);
		Assert.Equal (180, camera.transform.eulerAngles.y);
		// The angles fit looking from the start (0, 22, 4) at the cube at the origin: facing −z
		// gives 180 on y, and atan(22 / 4) is about 79.7 degrees down, where (0, 21, 3) would give
		// about 81.9.
		Assert.Equal (79.7, camera.transform.eulerAngles.x, 1);
		camera.sai01.GetComponent<DownSai> ().enabled = false;
		Steps (1);
		// Disabling one die's DownSai is enough to snap the camera back to its start.
		Assert.Equal (new Vector3 (0, 22, 4), camera.transform.position);
	}

	[Fact]
	public void LightningAndShadowFollowTheirDie () {
		Transform die = new GameObject ("Dice").transform;
		die.position = new Vector3 (1, 2, 3);
		lightningASc lightning = Make<lightningASc> ("lightning1");
		lightning.pos = die;
		lightning.aniOn = true;
		lightning.tex00 = new Texture2D (1, 1);
		lightning.tex01 = new Texture2D (1, 1);
		lightning.tex02 = new Texture2D (1, 1);
		Material material = lightning.gameObject.AddComponent<Renderer> ().material;
		material.SetTexture ("_MainTex", lightning.tex00);
		Make<ShadowScript> ("Shadow").sai = die;
		Steps (1);
		// The lightning sits 8.3 − 2.32 above its die; the shadow keeps the die's x and z but a
		// height of 12 instead of the die's 2.
		Assert.Equal (new Vector3 (1, 2 + 8.3f - 2.32f, 3), lightning.transform.position);
		Assert.Equal (new Vector3 (1, 12, 3), GameObject.Find ("Shadow").transform.position);
		Assert.Same (lightning.tex01, material.GetTexture ("_MainTex"));
		Steps (2);
		// Two frames after tex01 the material is back on tex00, so the texture keeps changing
		// while aniOn is set.
		Assert.Same (lightning.tex00, material.GetTexture ("_MainTex"));
	}

	[Fact]
	public void ResultIconsAreSizedToTheScreenWidth () {
		Screen.width = 1000;
		GUISizeScript sizes = Make<GUISizeScript> ("GUISize");
		for (int i = 0; i < 20; i++)
			sizes.oneGUI [i] = Make<GUITexture> ("icon" + i).gameObject;
		sizes.demeUI = sizes.oneGUI [0];
		Steps (1);
		// On a 1000 px wide screen each icon is 200 px, a fifth of the width, centred by an inset
		// of −100; demeUI, which is also the first icon, gets double width, 400, centred at −200.
		Assert.Equal (new Rect (-100, -100, 200, 200), sizes.oneGUI [19].guiTexture.pixelInset);
		Assert.Equal (new Rect (-200, -100, 400, 200), sizes.demeUI.guiTexture.pixelInset);
	}

	[Fact]
	public void OldOptionMenuTogglesOnMenuAndItsNashiButtonTurnsSoundOff () {
		GameObject master = new GameObject ("Master");
		JudgeValue judge = master.AddComponent<JudgeValue> ();
		judge.enabled = false;
		master.AddComponent<SwitchMode> ().enabled = false;
		OptionMenu menu = master.AddComponent<OptionMenu> ();
		DownSai[] dice = { Die (0), Die (0), Die (0) };
		menu.dice01 = dice [0].transform;
		menu.dice02 = dice [1].transform;
		menu.dice03 = dice [2].transform;
		// Every public Texture field of the menu gets a 64x64 texture, so the menu has images to
		// draw.
		foreach (FieldInfo field in typeof(OptionMenu).GetFields ())
			if (field.FieldType == typeof(Texture))
				field.SetValue (menu, new Texture2D (64, 64));
		menu.gStyleON = menu.gStyleOFF = new GUIStyle ();
		// Eleven frames pass before the first Menu press, and eleven more between the click and
		// the second press.
		Steps (11);
		Input.Press (KeyCode.Menu);
		Steps (1);
		Assert.True (menu.menuOn);
		// The layout puts the sound row's "nashi" button at (64, 128), 64 px square.
		Input.Click (96, 800);
		Steps (2);
		Assert.Equal (0, PlayerPrefs.GetInt ("opSound"));
		// One button clears sound in PlayerPrefs, on JudgeValue and on each of the three dice.
		Assert.False (judge.SoundOn);
		Assert.All (dice, d => Assert.False (d.SoundOn));
		Steps (9);
		Input.Press (KeyCode.Menu);
		Steps (1);
		Assert.False (menu.menuOn);
	}

	[Fact]
	public void SensorScriptTurnsItsObjectTowardTheTiltAndSpawnsOnA () {
		SensorScript sensor = Make<SensorScript> ("Sensor", 1, 2, 3);
		sensor.obj = new GameObject ("Bullet").transform;
		sensor.obj02 = new GameObject ("Board").transform;
		Input.acceleration = new Vector3 (0.5f, -0.5f, 0);
		Input.Press (KeyCode.A);
		Steps (3);
		// After three frames x is 3 and z is 357, that is −3 wrapped into 0 to 360, while y stays
		// 0.
		Assert.Equal (new Vector3 (3, 0, 357), sensor.obj02.eulerAngles);
		// The A press spawns one Bullet clone at the sensor's own position, (1, 2, 3).
		Assert.Equal (new Vector3 (1, 2, 3), GameObject.Find ("Bullet(Clone)").transform.position);
	}

	[Fact]
	public void TestScriptStopsTwoDegreesShortOfTheTilt () {
		TestScript script = Make<TestScript> ("Test");
		script.obj02 = new GameObject ("Board").transform;
		Input.acceleration = new Vector3 (0.5f, 0, 0);
		Steps (50);
		Assert.Equal (43, script.obj02.eulerAngles.x);
	}

	[Fact]
	public void SumpleScriptSpawnsAParticleForATouchOnACollider () {
		Make<Camera> ("Main Camera", 0, 0, -10);
		Make<Collider> ("Target", 100, 0, 0);
		SumpleScript sample = Make<SumpleScript> ("Sample", 5, 5, 5);
		sample.particle = new GameObject ("Particle");
		Input.BeginTouch (0, 0);
		Steps (1);
		// A touch at the screen's corner hits nothing; the touch at (420, 480) reaches the
		// collider at x 100 and spawns a clone at the sample's own position.
		Assert.Null (GameObject.Find ("Particle(Clone)"));
		Input.BeginTouch (420, 480);
		Steps (1);
		Assert.Equal (new Vector3 (5, 5, 5), GameObject.Find ("Particle(Clone)").transform.position);
	}

	[Fact]
	public void MoveJointFollowsTheTiltAndIsPushedBackAtTheEdge () {
		MoveJoint joint = Make<MoveJoint> ("Joint");
		Input.acceleration = new Vector3 (0, 1, 0);
		Steps (1);
		Assert.Equal (-1, joint.transform.position.x);
		Steps (1);
		// Tilt y 1 put the joint at x −1; the next frame pushes it back to −0.9, compared to five
		// digits.
		Assert.Equal (-0.9, joint.transform.position.x, 5);
	}

	[Fact]
	public void MotionSaiHandsTheDieToDownSaiAfterAFlip () {
		MotionSai motion = Make<MotionSai> ("Dice");
		Rigidbody body = motion.gameObject.AddComponent<Rigidbody> ();
		DownSai down = motion.gameObject.AddComponent<DownSai> ();
		down.enabled = false;
		Input.acceleration = new Vector3 (0, 0, -1);
		Steps (21);
		Input.acceleration = new Vector3 (0, 0, 1);
		// The die lies face down for 21 frames, then face up; after 10 frames face up MotionSai is
		// still on, and on the 11th it hands over.
		Steps (10);
		Assert.True (motion.enabled);
		Steps (1);
		Assert.True (down.enabled);
		Assert.False (motion.enabled);
		// At the hand-over the die gets a torque of 100 on x, DownSai is enabled and MotionSai
		// turns itself off.
		Assert.Equal (new Vector3 (100, 0, 0), body.torque);
	}

	[Fact]
	public void JumpTestThrowsTheDieWhenEnabled () {
		JumpTest jump = Make<JumpTest> ("Dice");
		Rigidbody body = jump.gameObject.AddComponent<Rigidbody> ();
		Steps (1);
		// JumpTest acts in the first frame: 200 up as force and 200 about x as torque.
		Assert.Equal (new Vector3 (0, 200, 0), body.force);
		Assert.Equal (new Vector3 (200, 0, 0), body.torque);
	}

	[Fact]
	public void ClearBoxLetsTheDieThroughForTwoSecondsAfterTheFlip () {
		ClearBox box = Make<ClearBox> ("ClearBox");
		Collider collider = box.gameObject.AddComponent<Collider> ();
		box.dice = new GameObject ("Dice").transform;
		box.dice.position = new Vector3 (0, 11, 0);
		Input.acceleration = new Vector3 (0, 0, 1);
		// With the die at height 11 and face up, the collider stays solid for five frames and
		// becomes a trigger on the sixth.
		Steps (5);
		Assert.False (collider.isTrigger);
		Steps (1);
		Assert.True (collider.isTrigger);
		Input.acceleration = new Vector3 ();
		// After the tilt is cleared the trigger holds for 110 more frames and is solid again
		// within another 20.
		Steps (110);
		Assert.True (collider.isTrigger);
		Steps (20);
		Assert.False (collider.isTrigger);
	}
}
