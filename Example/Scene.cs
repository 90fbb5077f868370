// The host's part: builds the dice scene in code, as Unity's scene file would (objects, components,
// inspector fields, blank placeholder textures), and plays one frame of the player loop a command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the scene's key components, so that Run and Show can drive them and read them back; the
/// constructor wires every reference that a scene file's inspector would hold.
/// </summary>
public class Scene {
	public readonly GameObject menu3;
	public readonly SwitchMode switchMode;
	public readonly JudgeValue judge;
	public readonly OptionMenu2 options;
	public readonly demehyouSC table;
	public readonly menu3Script settings;
	public readonly DicePhysics physics;
	public readonly Transform[] dice = new Transform[3];
	public readonly Transform camera;
	public readonly StanderdSignalScript signal;
	/// <summary>
	/// Each icon that Icon makes, in creation order; GUISizeScript gets a copy as oneGUI, and Show
	/// prints the names of those that are active.
	/// </summary>
	readonly List<GameObject> icons = new List<GameObject> ();

	public Scene () {
		// Runs before any AddComponent call, because each call registers its component with
		// PlayerLoop.components.
		PlayerLoop.Reset ();
		GameObject master = new GameObject ("Master");
		// Fields set here are in place before Awake, because AddComponent wakes nothing until the
		// next frame or until the object is activated.
		switchMode = Fill (master.AddComponent<SwitchMode> ());
		judge = master.AddComponent<JudgeValue> ();
		options = Fill (master.AddComponent<OptionMenu2> ());
		// While a script isn't awake, the enabled setter's Refresh changes nothing; when it wakes,
		// Refresh sees enabled false, so OnEnable is not sent. Show then reports the game screen.
		options.enabled = false;
		table = Fill (master.AddComponent<demehyouSC> ());
		table.enabled = false;
		physics = new GameObject ("Physics").AddComponent<DicePhysics> ();
		physics.switchMode = switchMode;
		// This is the same array that the loop below fills, so DicePhysics sees the dice even
		// though they are made after this line.
		physics.dice = dice;
		physics.cup = new GameObject ("Cup").AddComponent<Collider> ().transform;
		// This makes a 10 by 1 by 10 box centred on the origin; DicePhysics passes the Cup's
		// transform as the collision each die receives.
		physics.cup.GetComponent<Collider> ().size = new Vector3 (10, 1, 10);
		for (int i = 0; i < 3; i++)
			dice [i] = Die (i, master.transform);
		// The chained assignments give OptionMenu2 and JudgeValue the same die transforms.
		options.dice01 = judge.dice1 = dice [0];
		options.dice02 = judge.dice2 = dice [1];
		options.dice03 = judge.dice3 = dice [2];

		judge.SwitchMode = switchMode;
		judge.demeString = Icon ("demeString");
		for (int i = 0; i < 6; i++)
			judge.dDeme [i] = Icon ("dDeme" + (i + 1));
		judge.arashi01 = Icon ("arashi01");
		judge.arashi02 = Icon ("arashi02");
		judge.arashi03 = Icon ("arashi03");
		judge.shigoro01 = Icon ("shigoro01");
		judge.shigoro02 = Icon ("shigoro02");
		judge.shigoro03 = Icon ("shigoro03");
		judge.hihumi01 = Icon ("hihumi01");
		judge.hihumi02 = Icon ("hihumi02");
		judge.hihumi03 = Icon ("hihumi03");
		judge.pinzoro01 = Icon ("pinzoro01");
		judge.pinzoro02 = Icon ("pinzoro02");
		judge.pinzoro03 = Icon ("pinzoro03");
		judge.pinzoro04 = Icon ("pinzoro04");
		GUISizeScript sizes = new GameObject ("GUISize").AddComponent<GUISizeScript> ();
		// ToArray copies the list now; every Icon call comes above, so oneGUI holds all the result
		// icons.
		sizes.oneGUI = icons.ToArray ();
		sizes.demeUI = judge.demeString.gameObject;

		for (int i = 0; i < 3; i++) {
			lightningASc lightning = Fill (new GameObject ("lightning" + (i + 1)).AddComponent<lightningASc> ());
			lightning.pos = dice [i];
			lightning.aniOn = true;
			// Fill runs first, so tex00 is already a blank named texture when it becomes the
			// material's _MainTex.
			lightning.gameObject.AddComponent<Renderer> ().material.SetTexture ("_MainTex", lightning.tex00);
			lightning.gameObject.AddComponent<AudioSource> ();
			// Show reads each lightning object's Renderer enabled flag and _TintColor, which is
			// why every one gets a Renderer.
			judge.lightning [i] = lightning.transform;
			new GameObject ("Shadow" + (i + 1)).AddComponent<ShadowScript> ().sai = dice [i];
		}
		judge.lightningGui01 = new GameObject ("lightningGui01").AddComponent<Renderer> ().transform;
		judge.lightningGui01.gameObject.AddComponent<AudioSource> ();
		judge.DdireLight = new GameObject ("Directional Light").AddComponent<Light> ().transform;

		CenterBox center = new GameObject ("CenterBox").AddComponent<CenterBox> ();
		center.dice01 = dice [0];
		center.dice02 = dice [1];
		center.dice03 = dice [2];
		GameObject main = new GameObject ("Main Camera");
		main.AddComponent<Camera> ();
		camera = main.transform;
		// The camera must be placed before the MenuIcon calls below, because MenuIcon positions
		// each icon relative to camera.position.
		camera.position = new Vector3 (0, 22, -6.5f);
		MotionCamera02 motion = main.AddComponent<MotionCamera02> ();
		motion.MasterObj = master.transform;
		motion.sai01 = dice [0];
		motion.sai02 = dice [1];
		motion.sai03 = dice [2];
		motion.CenterCube = center.transform;
		motion.chirdCamera = new GameObject ("Child Camera").transform;
		// With the default 640 by 960 screen, haguruma's box is centred at (288, 470, 3.5); a
		// click at (608, 928) casts its ray from (288, 470, -6.5) along +z and hits it. Any click
		// with x from 576 to 640 and y from 896 to 960 hits it.
		MenuIcon ("haguruma", Screen.width - 32);
		MenuIcon ("hyou", Screen.width - 96);

		menu3 = new GameObject ("menu3");
		// Deactivating menu3 before adding the script makes Wake return early, so menu3Script gets
		// Awake only when menu3 is set active.
		menu3.SetActive (false);
		settings = menu3.AddComponent<menu3Script> ();
		settings.judgeValueSC = judge;
		settings.switchModeSC = switchMode;
		settings.trueColor = new Color (1, 0.8f, 0.2f, 1);
		settings.falseColor = new Color (0.5f, 0.5f, 0.5f, 1);
		settings.volsliderSC [0] = new GameObject ("DiceVolume").AddComponent<Slider> ();
		settings.volsliderSC [1] = new GameObject ("LightningVolume").AddComponent<Slider> ();
		settings.vibButtonSC [0] = new GameObject ("VibrationOn").AddComponent<Button> ();
		settings.vibButtonSC [1] = new GameObject ("VibrationOff").AddComponent<Button> ();
		settings.ikasamaButtonSC [0] = new GameObject ("IkasamaOn").AddComponent<Button> ();
		settings.ikasamaButtonSC [1] = new GameObject ("IkasamaOff").AddComponent<Button> ();
		settings.sindoUI [0] = new GameObject ("VibrationLabel").transform;
		// The last two entries are the vibration buttons' own transforms, not separate objects.
		settings.sindoUI [1] = settings.vibButtonSC [0].transform;
		settings.sindoUI [2] = settings.vibButtonSC [1].transform;
		switchMode.OptionMenuSC = options;
		switchMode.demehyouSC = table;
		switchMode.JudgeValue = judge;
		switchMode.menu3 = menu3;
		table.JudgeValue = judge;
		table.switchModeSC = switchMode;

		AdService ads = new GameObject ("Ads").AddComponent<AdService> ();
		ads.signal = signal = new GameObject ("Signal").AddComponent<StanderdSignalScript> ();
		judge.signalSC = table.signalSC = settings.signalSC = signal;
	}

	/// <summary>
	/// Places die i at x = 2i - 2 (so -2, 0 and 2) and y = 10. DiceValue and MotionSai start
	/// disabled.
	/// </summary>
	Transform Die (int i, Transform master) {
		GameObject die = new GameObject ("Dice" + (i + 1));
		die.transform.position = new Vector3 (2 * i - 2, 10, 0);
		DownSai down = die.AddComponent<DownSai> ();
		DiceValue value = die.AddComponent<DiceValue> ();
		value.enabled = false;
		die.AddComponent<MotionSai> ().enabled = false;
		Fill (die.AddComponent<SaiTex> ()).obj = master;
		die.AddComponent<Rigidbody> ();
		die.AddComponent<ConstantForce> ();
		die.AddComponent<AudioSource> ();
		die.AddComponent<Renderer> ();
		down.MasterObj = master;
		down.MasterMode = switchMode;
		down.DiceValue = value;
		down.JudgeValueSC = judge;
		Transform[] marks = new Transform[6];
		// The six face markers are named, for example, Dice1Face3. DicePhysics.Land raises or
		// lowers them through tar1 to tar6.
		for (int f = 0; f < 6; f++)
			marks [f] = new GameObject (die.name + "Face" + (f + 1)).transform;
		value.tar1 = marks [0];
		value.tar2 = marks [1];
		value.tar3 = marks [2];
		value.tar4 = marks [3];
		value.tar5 = marks [4];
		value.tar6 = marks [5];
		return die.transform;
	}

	/// <summary>
	/// A result icon, hidden until a result shows it.
	/// </summary>
	Transform Icon (string name) {
		// A GUITexture is not a MonoBehaviour, so deactivating the icon wakes nothing.
		GameObject icon = new GameObject (name);
		icon.AddComponent<GUITexture> ();
		icon.SetActive (false);
		icons.Add (icon);
		return icon.transform;
	}

	/// <summary>
	/// A menu icon on the UI layer, in the top 64 px of the screen in front of the camera.
	/// </summary>
	void MenuIcon (string name, float x) {
		GameObject icon = new GameObject (name);
		icon.layer = LayerMask.NameToLayer ("UI");
		icon.AddComponent<Collider> ().size = new Vector3 (64, 64, 1);
		icon.transform.position = camera.position + new Vector3 (x - Screen.width / 2f, Screen.height / 2f - 32, 10);
	}

	/// <summary>
	/// What the inspector would hold: a blank texture named after each empty texture field or slot,
	/// and plain styles and skins.
	/// </summary>
	static T Fill<T> (T script) {
		// GetFields on the static type T sees only public fields. Every slot of a Texture2D[] is
		// replaced, so a field tex of length 3 gets tex0, tex1 and tex2. Single texture, GUIStyle
		// and GUISkin fields change only when they are null.
		foreach (FieldInfo field in typeof(T).GetFields ()) {
			object value = field.GetValue (script);
			if (value is Texture2D[] textures)
				for (int i = 0; i < textures.Length; i++)
					textures [i] = new Texture2D (64, 64) { name = field.Name + i };
			else if (value == null && typeof(Texture).IsAssignableFrom (field.FieldType))
				field.SetValue (script, new Texture2D (64, 64) { name = field.Name });
			else if (value == null && (field.FieldType == typeof(GUIStyle) || field.FieldType == typeof(GUISkin)))
				field.SetValue (script, Activator.CreateInstance (field.FieldType));
		}
		return script;
	}

	/// <summary>
	/// One command, then one frame (N frames for wait).
	/// </summary>
	public void Run (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// A blank line gives no words, so it acts as a wait of one frame.
		string command = words.Length > 0 ? words [0] : "wait";
		int frames = 1;
		switch (command) {
		case "key":
			// "key LeftShift+A" presses both keys for this one frame. Names must match KeyCode
			// exactly, because Enum.Parse here is case-sensitive.
			foreach (string key in words [1].Split ('+'))
				Input.Press (Enum.Parse<KeyCode> (key));
			break;
		case "click":
			Input.Click (Number (words [1]), Number (words [2]));
			break;
		case "touch":
			// Reads coordinate pairs, and i + 1 < Length drops a trailing odd number: "touch 10 20
			// 30" begins one touch at (10, 20).
			for (int i = 1; i + 1 < words.Length; i += 2)
				Input.BeginTouch (Number (words [i]), Number (words [i + 1]));
			break;
		case "tilt":
			Input.acceleration = new Vector3 (Number (words [1]), Number (words [2]), Number (words [3]));
			break;
		case "wait":
			// "wait 5" steps five frames; "wait 0" steps none.
			frames = words.Length > 1 ? int.Parse (words [1]) : 1;
			break;
		case "faces":
			// DicePhysics reads faces[i] for each of the three dice at the next roll start and
			// then clears the array, so "faces 6 6 6" fixes only one roll.
			physics.faces = words.Skip (1).Select (int.Parse).ToArray ();
			break;
		case "ui":
			Press (words [1], words.Length > 2 ? words [2] : null);
			break;
		case "show":
		// These run after the frames below, so they report the state that the frame leaves.
		case "gui":
			break;
		default:
			Print ("unknown command: " + line);
			break;
		}
		for (int i = 0; i < frames; i++)
			PlayerLoop.Step ();
		if (command == "show")
			Show ();
		if (command == "gui")
			GUI.drawn.ForEach (Print);
	}

	/// <summary>
	/// The settings screen's controls, as its buttons' and sliders' events would call them.
	/// </summary>
	void Press (string control, string value) {
		// Every settings control is ignored unless menu3 is active.
		if (!menu3.activeSelf) {
			Print ("the settings screen is not open");
			return;
		}
		if (control == "dice")
			settings.volsliderSC [0].value = Number (value);
		if (control == "lightning")
			settings.volsliderSC [1].value = Number (value);
		// Vibration is pushed only while its On button is active. "on" maps to 0, and any other
		// value maps to 1, just as ikasama does.
		if (control == "vibration" && settings.vibButtonSC [0].gameObject.activeSelf)
			settings.Push_VibButton (value == "on" ? 0 : 1);
		if (control == "ikasama")
			settings.Push_IkasamaButton (value == "on" ? 0 : 1);
		if (control == "back")
			settings.BuckButton ();
	}

	void Show () {
		// The roll is "shaking" while downMode is off, otherwise "judged" once judgeEnd is set,
		// otherwise "rolling".
		Print ("roll: " + (!switchMode.downMode ? "shaking" : judge.judgeEnd ? "judged" : "rolling"));
		Print ("faces: " + string.Join (" ", dice.Select (d => d.GetComponent<DiceValue> ().diceValue)));
		Print ("icons: " + string.Join (" ", icons.Where (i => i.activeSelf).Select (i => i.name)));
		// Lists the three die lightnings and then lightningGui01; a tint that was never set prints
		// as white, because Material.GetColor falls back to that.
		Print ("lightning: " + string.Join (", ", judge.lightning.Append (judge.lightningGui01).Select (l => l.name + (l.renderer.enabled ? " on " : " off ") + l.renderer.material.GetColor ("_TintColor"))));
		Print ("light: " + judge.DdireLight.light.color);
		Print (FormattableString.Invariant ($"settings: sound {OnOff (judge.SoundOn)}, vibration {OnOff (judge.VibrateOn)}, ikasama {OnOff (judge.IkasamaOn)}, dice volume {judge.diceVol}, lightning volume {judge.lihgtningVol}"));
		// If several screens are flagged at once, options wins over table, and table wins over
		// settings.
		Print ("screen: " + (options.enabled ? "options" : table.enabled ? "table" : menu3.activeSelf ? "settings" : "game"));
		Print ("camera: " + camera.position);
	}

	static string OnOff (bool on) {
		return on ? "on" : "off";
	}

	static float Number (string text) {
		// The invariant culture makes "0.5" parse the same way in any locale.
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static void Print (string text) {
		PlayerLoop.Log.WriteLine (text);
	}
}
