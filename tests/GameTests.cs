/*
 * Each test builds a new Scene through SceneTest.Start and drives it with text commands for keys,
 * clicks, touches, tilts and waits. It checks the outcome through the labelled lines of the show
 * command, exact-line counts in the printed log, PlayerPrefs values and fields on the scene's
 * objects. Settings put into PlayerPrefs before Start choose how the scene begins. Click and touch
 * positions refer to the 640x960 screen that Fresh sets.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// What the game does through the whole scene: rolls, the cheat, the shake phase, the three screens,
/// saved settings, ad signals and quitting.
/// </summary>
public class GameTests : SceneTest {
	[Fact]
	public void APairShowsThePointAndFlashesTheOddDieUntilTheNextRoll () {
		Start ();
		// Faces 2 2 5 are a pair with 5 as the odd die, so the icons read the point 5, and the
		// third lightning, matching the third die, is the one left on.
		Roll ("2 2 5");
		Assert.Equal ("demeString dDeme5", Show ("icons"));
		Assert.StartsWith ("lightning1 off RGBA(0.5, 0.7, 1, 0.5), lightning2 off RGBA(0.5, 0.7, 1, 0.5), lightning3 on", Show ("lightning"));
		Assert.Equal (1, Count ("sound: lightning1 at volume 0.25"));
		Assert.Contains ("Handheld.Vibrate", log.ToString ());
		// Forty more frames, then a Space press starts the next roll; one frame later the roll is
		// shaking and the icons line is empty, so the icons last only until then.
		Run ("wait 40", "key Space", "wait");
		Assert.Equal ("shaking", Show ("roll"));
		Assert.Equal ("", Show ("icons"));
	}

	[Fact]
	public void APointOfOneFlashesRed () {
		Start ();
		// With 6 1 6 the odd die is the second one, so the second lightning is on, and its colour
		// is RGBA(1, 0.5, 0.5, 0.5) instead of the blue-tinted one the pair test sees.
		Roll ("6 1 6");
		Assert.Equal ("demeString dDeme1", Show ("icons"));
		Assert.StartsWith ("lightning1 off RGBA(1, 0.5, 0.5, 0.5), lightning2 on", Show ("lightning"));
	}

	[Theory]
	[InlineData ("4 5 6", "shigoro01 shigoro02 shigoro03", "RGBA(0.5, 0.5, 1, 1)")]
	[InlineData ("3 3 3", "arashi01 arashi02 arashi03", "RGBA(0.5, 0.5, 1, 1)")]
	[InlineData ("2 3 1", "hihumi01 hihumi02 hihumi03", "RGBA(1, 0.5, 0.5, 1)")]
	[InlineData ("1 1 1", "pinzoro01 pinzoro02 pinzoro03 pinzoro04", "RGBA(0.5, 0.5, 1, 1)")]
	[InlineData ("2 4 6", "", "RGBA(1, 1, 1, 1)")]
	public void EachResultShowsItsIconsAndLight (string faces, string icons, string light) {
		// Four-five-six, triples and one-one-one share the blue light, one-two-three alone gets
		// red, and a roll with no pair or set keeps white with no icons.
		Start ();
		Roll (faces);
		Assert.Equal (icons, Show ("icons"));
		Assert.Equal (light, Show ("light"));
	}

	[Fact]
	public void ASpecialResultRightAfterAClearedOneGetsItsSoundAndLight () {
		Start ();
		Roll ("4 5 6");
		// The 150 frames let the first result play out; the 12 after Space come before the second
		// roll, which Roll itself does not wait for.
		Run ("wait 150", "key Space", "wait 12");
		Roll ("2 2 2");
		Assert.Equal ("arashi01 arashi02 arashi03", Show ("icons"));
		Assert.Equal ("RGBA(0.5, 0.5, 1, 1)", Show ("light"));
		// Two plays mean the 4 5 6 and the 2 2 2 each played the sound, so a special result
		// straight after another is not skipped.
		Assert.Equal (2, Count ("sound: lightningGui01 at volume 1"));
	}

	[Theory]
	[InlineData ("key Space", "rolling")]
	[InlineData ("click 320 400", "rolling")]
	[InlineData ("touch 320 400", "rolling")]
	[InlineData ("click 320 940", "shaking")]
	[InlineData ("touch 320 940", "shaking")]
	public void RollInputsBelowTheTopBarStartARoll (string input, string state) {
		Start ();
		// Clicks and touches at y 940 lie in the bottom row where other tests click x 544 and 608
		// to open screens, so they leave the roll shaking, while y 400 rolls.
		Run (input, "wait");
		Assert.Equal (state, Show ("roll"));
	}

	[Theory]
	[InlineData (RuntimePlatform.Android)]
	[InlineData (RuntimePlatform.IPhonePlayer)]
	public void TurningThePhoneFaceDownThenUpStartsARoll (RuntimePlatform platform) {
		Start (platform);
		// Each tilt is held 12 frames: face down with z −1, then face up with z 1.
		Run ("tilt 0 0 -1", "wait 12", "tilt 0 0 1", "wait 12");
		Assert.Equal ("rolling", Show ("roll"));
	}

	[Theory]
	[InlineData ("key LeftShift+Space", 1, "shigoro01 shigoro02 shigoro03", "sai456")]
	[InlineData ("touch 100 100 200 100", 1, "shigoro01 shigoro02 shigoro03", "sai456")]
	[InlineData ("key LeftShift+LeftControl+Space", 1, "pinzoro01 pinzoro02 pinzoro03 pinzoro04", "sai111")]
	[InlineData ("touch 100 100 200 100 300 100", 1, "pinzoro01 pinzoro02 pinzoro03 pinzoro04", "sai111")]
	[InlineData ("key LeftShift+Space", 0, "hihumi01 hihumi02 hihumi03", "sai123")]
	public void IkasamaForcesTheResultOnlyWhileOn (string input, int ikasama, string icons, string texture) {
		// Saved before Start, the setting is what the new scene reads; at 0 the Shift press leaves
		// faces 1 2 3 as landed.
		PlayerPrefs.SetInt ("opIkasama", ikasama);
		Start ();
		Roll ("1 2 3", input);
		Assert.Equal (icons, Show ("icons"));
		// The first die's texture name follows the forced faces, so the cheat changes what is
		// drawn as well as the judged result.
		Assert.Equal (texture, scene.dice [0].renderer.material.GetTexture ("_MainTex").name);
	}

	[Fact]
	public void BetweenRollsTheDiceReturnSpinAndTurnWithTheTilt () {
		PlayerPrefs.SetInt ("opDiceVol", 60);
		Start ();
		Roll ("2 2 5");
		Assert.Equal (1, Count ("sound: Dice1 at volume 0.3"));
		Assert.Equal (1, scene.dice [0].position.y);
		Rigidbody body = scene.dice [0].rigidbody;
		Run ("wait 40", "key Space");
		Vector3 before = body.torque;
		Run ("tilt 0.25 0.5 0");
		Assert.Equal (10, scene.dice [0].position.y);
		// Subtracting the torque read before the tilt isolates its effect: tilt (0.25, 0.5, 0)
		// adds (−25, 0, 50), that is −100 times x on the torque's x and 100 times y on its z.
		Assert.Equal (new Vector3 (-25, 0, 50), body.torque - before);
	}

	[Theory]
	[InlineData ("key Menu")]
	[InlineData ("click 10 950")]
	public void TheOptionsPanelSavesItsTogglesWhenClosed (string close) {
		Start ();
		Run ("key Menu");
		Assert.Equal ("options", Show ("screen"));
		// Three clicks at x 480 on rows at y 720, 530 and 340 toggle the panel's rows; the
		// settings line and stored ints after closing show sound, vibration and ikasama all off.
		Run ("click 480 720", "click 480 530", "click 480 340", close);
		Assert.Equal ("game", Show ("screen"));
		Assert.Equal ("sound off, vibration off, ikasama off, dice volume 1, lightning volume 1", Show ("settings"));
		Assert.False (scene.dice [2].GetComponent<DownSai> ().SoundOn);
		Assert.Equal (0, PlayerPrefs.GetInt ("opSound") + PlayerPrefs.GetInt ("opVibrate") + PlayerPrefs.GetInt ("opIkasama"));
	}

	[Fact]
	public void TheOptionsPanelHasNoVibrationRowInIOSMode () {
		Start (RuntimePlatform.IPhonePlayer);
		Run ("key Menu", "gui");
		// The leading space matches a label at the start of a word, not letters inside another
		// one.
		Assert.Contains (" ikasama", log.ToString ());
		Assert.DoesNotContain (" shindo", log.ToString ());
	}

	[Fact]
	public void TheOptionsPanelsTableButtonOpensTheTable () {
		Start ();
		Run ("key Menu", "click 320 220");
		Assert.Equal ("table", Show ("screen"));
	}

	[Fact]
	public void TheSettingsScreenSavesVolumesAsPercentages () {
		Start ();
		Run ("click 608 940");
		Assert.Equal ("settings", Show ("screen"));
		// Counts are never negative, so the product is 1 only when the banner was shown once and
		// the interstitial requested once.
		Assert.Equal (1, Count ("ad: banner shown") * Count ("ad: interstitial requested"));
		Run ("ui dice 0.456", "ui lightning 0.5", "ui vibration off", "ui back");
		Assert.Equal ("game", Show ("screen"));
		Assert.Equal (2, Count ("ad: banner hidden"));
		// The slider's 0.456 is stored as 45, so the percentage is cut to a whole number, not
		// rounded to 46.
		Assert.Equal (45, PlayerPrefs.GetInt ("opDiceVol"));
		Assert.Equal (50, PlayerPrefs.GetInt ("opLightningVol"));
		Assert.Equal (0, PlayerPrefs.GetInt ("opVibrate"));
	}

	[Fact]
	public void EveryThirdCloseOfTheTableShowsAnInterstitial () {
		Start ();
		// The check at the top of each pass proves the first two closes showed no interstitial.
		for (int close = 1; close <= 3; close++) {
			Assert.Equal (0, Count ("ad: interstitial shown"));
			Run ("click 544 940");
			Assert.Equal ("table", Show ("screen"));
			Run ("click 10 950", "wait");
		}
		Assert.Equal (1, Count ("ad: interstitial shown"));
		Assert.Equal ("game", Show ("screen"));
	}

	[Fact]
	public void EscapeOnTheTableGoesToTheOptionsWithoutQuitting () {
		Start ();
		Run ("click 544 940", "key Escape");
		Assert.Equal ("options", Show ("screen"));
		Assert.False (Application.quitRequested);
	}

	[Fact]
	public void ClosingTheOptionsPanelOpenedFromTheTableTurnsRollsBackOn () {
		Start ();
		// The table is left by Escape to the options and then the close button; the 12 frames
		// before Roll give rolls time to come back on.
		Run ("click 544 940", "wait 2", "key Escape", "click 10 950", "wait 12");
		Roll ("6 6 3");
		Assert.Equal ("demeString dDeme3", Show ("icons"));
	}

	[Fact]
	public void ASecondStartReadsTheSavedSettings () {
		Start ();
		Run ("click 608 940", "ui dice 0.3", "ui ikasama off", "ui vibration off", "ui back");
		// The second scene uses the same PlayerPrefs file, since Fresh chose its path once, so the
		// values the first scene saved on back are read again.
		Start ();
		Assert.Equal ("sound on, vibration off, ikasama off, dice volume 0.3, lightning volume 1", Show ("settings"));
	}

	[Fact]
	public void IOSModeTurnsVibrationOffAndHidesItsControls () {
		// Vibration is stored as on, yet in iOS mode the settings report it off and the first
		// vibration control is inactive.
		PlayerPrefs.SetInt ("opVibrate", 1);
		Start (RuntimePlatform.IPhonePlayer);
		Run ("click 608 940", "wait");
		Assert.Equal ("sound on, vibration off, ikasama on, dice volume 1, lightning volume 1", Show ("settings"));
		Assert.False (scene.settings.vibButtonSC [0].gameObject.activeSelf);
	}

	[Fact]
	public void AdSignalsReachTheAdServiceForOneFrame () {
		Start ();
		Assert.Equal (1, Count ("ad: banner requested"));
		// Start has already stepped 12 frames, so one logged request with the flag now false shows
		// the signal was raised and lowered again.
		Assert.False (scene.signal.RequestBannerSW);
	}

	[Fact]
	public void EscapeQuits () {
		Start ();
		Run ("key Escape");
		Assert.True (Application.quitRequested);
		// Count matches whole lines, so Quit must be printed as its own line exactly once.
		Assert.Equal (1, Count ("Quit"));
	}
}
