/*
 * Each test steers the game by text commands that Host.Do runs one line at a time, such as "frames
 * N", "click Object member", "axis", "key" and "gui". It then checks which objects are live, what
 * PlayerPrefs holds and the state of components. The constructor resets the game's static flags
 * and saved prefs, then loads scene 0. The helpers below build the common scripts: entering scene
 * 1, opening a level, aiming and firing. Most frame counts are chosen to land just before or just
 * after a timed change.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One test a job of the game, played through the example's scenes as the host plays them, then
/// the rules that the jobs rest on. The game keeps static state, so each test starts clean at
/// scene 0.
/// </summary>
public class JobTests {

	/// <summary>
	/// Twenty-five frames gives a fired ball time to reach the bottles, bombs or shields in these
	/// scenes; the shield test finds the ball already turned back after nine.
	/// </summary>
	const string fire = "click ShootButtons ShootButton\nframes 25";

	public JobTests () {
		// Prefs are cleared first so that saved cash, unlocks, sound and high scores from an
		// earlier test cannot change startup.
		PlayerPrefs.DeleteAll ();
		PlayerInfo.isGameStartedForFirstTime = PlayerInfo.isGameLoadingForFirstTime = true;
		PlayerInfo.isGameShared = PlayerInfo.updateStatus = false;
		LevelManager.isLevelCompleted = LevelManager.isLevelFailed = LevelManager.isLevelSelected = false;
		ScreenManager.processLoadingLevel = Main.isBombHit = false;
		// A Mouse X value left set by Aim would keep turning the camera in the next test.
		Input.axes.Clear ();
		GUI.click = null;
		Application.quitRequested = false;
		// Scenes must be registered before Engine.Load can resolve scene 0.
		Scenes.Register ();
		Engine.Load (0);
	}

	static void Do (string commands) {
		// Every line is handed to Host.Do separately, so a script runs in order with its frame
		// waits between clicks.
		foreach (string line in commands.Split ('\n')) {
			Host.Do (line);
		}
	}

	static bool Live (string name) {
		return Host.Find (name) != null;
	}

	static T Get<T> (string name) {
		// First throws if no object has the name, and when several match, the earliest in
		// Engine.Objects wins.
		return Engine.Objects.First (o => o.name == name).GetComponent<T> ();
	}

	static void InMain () {
		// Loading scene 1 directly skips the menu; the single frame lets its objects start before
		// any checks.
		Engine.Load (1);
		Do ("frames 1");
	}

	/// <summary>The level's button on the level-selection screen, then the loading bar.</summary>
	static void Open (int levelId) {
		// 250 frames covers the loading bar: the selection test still sees Loading at 200 frames
		// and the level at 250.
		Do ("click LevelManager levelButton " + levelId + "\nframes 250");
	}

	static void Aim (string axis, int frames) {
		// The axis is set back to 0 before funEnd, so turning stops exactly after the given
		// frames. The frame count decides how far the aim moves, and aiming -1 for twice the
		// frames ends up on the other side of the start.
		Do ("click TouchPad funStart\naxis Mouse X " + axis + "\nframes " + frames + "\naxis Mouse X 0\nclick TouchPad funEnd");
	}

	/// <summary>A ball of the gun's prefab just in front of a bottle's face, at x.</summary>
	static void Hit (float x) {
		// z 9.5 puts the ball just short of the bottle, and the single frame lets the contact be
		// handled before the caller checks.
		Object.Instantiate (Get<Shoot> ("Gun").bullet, new Vector3 (x, 1f, 9.5f), Quaternion.identity);
		Do ("frames 1");
	}

	[Fact]
	public void StartupFillsTheBarThenShowsTheMenuFasterOnLaterVisits () {
		Do ("frames 1");
		Assert.True (Live ("Loading") && Live ("LoadingCube") && Live ("ShareScreen"));
		// The !prefab filter counts only spawned GameManager objects, not the template.
		Assert.Single (Engine.Objects, o => o.name == "GameManager" && !o.prefab);
		// The menu is still absent at 171 frames and present by 186, so the bar takes close to
		// three seconds.
		Do ("frames 170");
		Assert.False (Live ("MainMenu"));
		Do ("frames 15");
		Assert.True (Live ("MainMenu") && !Live ("Loading") && !Live ("LoadingCube"));
		Assert.Equal ("100%", Get<Text> ("LoadingText").text);
		Assert.Equal ("$0", Get<Text> ("CashText").text);
		Engine.Load (0);
		// On a second load 62 frames is enough and no new GameManager is spawned.
		Do ("frames 62");
		Assert.True (Live ("MainMenu"));
		Assert.DoesNotContain (Engine.Objects, o => o.name == "GameManager" && !o.prefab);
	}

	[Fact]
	public void MenuButtonsSwitchScreensAndTheQuitDialogToggles () {
		// 190 frames passes the startup bar before any menu button is pressed.
		Do ("frames 190\nclick ScreenManager playGameButton");
		Assert.True (Live ("LevelSelection") && !Live ("MainMenu"));
		Do ("click ScreenManager levelSelectionBackButton\nclick ScreenManager shopButton");
		Assert.True (Live ("BallSelection") && !Live ("MainMenu") && !Live ("LevelSelection"));
		// Set by hand so the next check proves that leaving the shop clears it.
		PlayerInfo.updateStatus = true;
		Do ("click ScreenManager shopBackButton");
		Assert.True (Live ("MainMenu") && !Live ("BallSelection") && !PlayerInfo.updateStatus);
		// Escape opens the quit dialog from the menu, and a second Escape closes it.
		Do ("key Escape\nframes 1");
		Assert.True (Live ("QuitDialog") && !Live ("MainMenu"));
		Do ("key Escape\nframes 1");
		Assert.True (Live ("MainMenu") && !Live ("QuitDialog"));
		Do ("click ScreenManager quitGameButton\nclick ScreenManager buttonNo");
		Assert.True (Live ("MainMenu") && !Live ("QuitDialog"));
		Do ("click ScreenManager moreGamesButton");
		Assert.Contains ("developer?id=", Application.openedURL);
		Do ("click ScreenManager buttonRate");
		Assert.EndsWith ("details?id=" + Application.identifier, Application.openedURL);
		Do ("click ScreenManager buttonYes");
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void TheSoundButtonSavesTheStateThatTheGameShowsAndObeys () {
		Do ("frames 190\nclick ScreenManager soundOnOffButton");
		// The default of 1 means a 0 can only come from the button having saved it.
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundOnOff", 1));
		Assert.True (Live ("SoundOff") && !Live ("SoundOn"));
		InMain ();
		Assert.True (Live ("SoundOff") && !Live ("SoundOn") && Live ("MusicOn") && !Live ("MusicOff"));
		Open (2);
		// In level 2 a fired ball fails the level through a bomb. With sound off, neither the
		// shield nor the bomb plays a clip, and a breaking bottle stays silent too.
		Do (fire);
		Assert.True (Live ("LevelFailed"));
		Assert.Null (Get<AudioSource> ("Shield").lastPlayed);
		Assert.Null (Get<AudioSource> ("Bomb").lastPlayed);
		Hit (2f);
		Assert.True (Get<BottleCollider> ("Level2Bottle2").isBroken);
		Assert.Null (Get<AudioSource> ("Level2Bottle2").lastPlayed);
	}

	[Fact]
	public void TheShopSellsABallOnlyForEnoughCashAndUsesOwnedBalls () {
		PlayerInfo.totalCash = 60;
		// 60 cash buys Ball1 for 50, leaving 10.
		Do ("frames 1\nclick ScreenManager shopButton\nclick Ball1 buySelectedBall\nframes 1");
		Assert.Equal (10, PlayerPrefs.GetInt ("TotalCash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedBall1"));
		Assert.True (!Live ("BuyButton1") && Live ("UseButton1"));
		Assert.Equal ("Free", Get<Text> ("Price1").text);
		// Ball2 costs 100, more than the 10 left, so nothing is taken, and pressing buy again on
		// the owned Ball1 costs nothing.
		Do ("click Ball2 buySelectedBall\nclick Ball1 buySelectedBall\nframes 1");
		Assert.Equal (10, PlayerInfo.totalCash);
		Assert.Equal (0, PlayerInfo.unlockedBalls [2]);
		Assert.True (Live ("BuyButton2"));
		Assert.Equal ("$100", Get<Text> ("Price2").text);
		Do ("click Ball1 useThisBall\nframes 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentBall"));
		Assert.True (Live ("InUse1") && !Live ("InUse0") && Live ("UseButton0"));
	}

	[Fact]
	public void SharingPaysThirtySavedAndHidesTheShareScreenAtTheNextStart () {
		Do ("frames 1\nclick ShareButton shareGameButton");
		Assert.Equal (30, PlayerPrefs.GetInt ("TotalCash"));
		// In-memory cash is zeroed so that "$30" can only come from the saved prefs.
		PlayerInfo.totalCash = 0;
		Engine.Load (0);
		Do ("frames 1");
		Assert.Equal ("$30", Get<Text> ("CashText").text);
		Assert.False (Live ("ShareScreen"));
	}

	[Fact]
	public void ALevelButtonOnTheMenuLoadsSceneMain () {
		Do ("frames 190\nclick ScreenManager playGameButton\nclick ScreenManager levelButton 1");
		Assert.Equal (1, LevelManager.level_Id);
		// Clicking a level sets the flag and shows the bar at once; the next frame has scene main
		// running.
		Assert.True (Live ("Loading") && !Live ("LevelSelection") && ScreenManager.processLoadingLevel);
		Do ("frames 1");
		Assert.True (Live ("LevelManager"));
	}

	[Fact]
	public void LevelSelectionInMainOpensTheChosenLevelAfterTheBar () {
		InMain ();
		Assert.True (Live ("LevelSelection") && !Live ("Level0") && !Live ("Loading"));
		// Loading is still up at 200 frames and the level appears by 250.
		Do ("click LevelManager levelButton 1\nframes 200");
		Assert.True (Live ("Loading") && !Live ("Level1") && !Live ("LevelSelection"));
		Do ("frames 50");
		Assert.True (Live ("Level1") && !Live ("Loading") && !Live ("Level0"));
		// changeControls swaps the Controls0 and Controls1 sets.
		Assert.True (Live ("Controls0") && !Live ("Controls1"));
		Do ("click LevelManager changeControls");
		Assert.True (Live ("Controls1") && !Live ("Controls0"));
	}

	[Fact]
	public void PauseStopsTimeResumeRestartsItAndMainMenuLoadsSceneZero () {
		InMain ();
		Do ("click LevelManager pauseGameButton");
		float t = Time.time;
		Do ("frames 5");
		// Time.time stays fixed over five paused frames and moves again after resume.
		Assert.True (Live ("Pause") && Time.time == t);
		Do ("click LevelManager resumeGame\nframes 1");
		Assert.True (!Live ("Pause") && Time.time > t);
		Do ("click LevelManager main_Menu\nframes 1");
		Assert.True (Live ("ScreenManager"));
	}

	[Fact]
	public void ClearingALevelUnlocksTheNextThatNextOpensAndAFailedOneReplays () {
		InMain ();
		Open (0);
		// The first shot breaks the centre bottle. Aiming right for 31 frames lines up a second
		// bottle, and aiming left for 62 frames reaches the same distance on the other side. After
		// three bottles the level records LevelEndScore 3, unlocks level 1 and saves Level as 2.
		Do (fire);
		Aim ("1", 31);
		Do (fire);
		Assert.False (Live ("LevelCompleted"));
		Aim ("-1", 62);
		Do (fire);
		Assert.True (Live ("LevelCompleted"));
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevel1"));
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelEndScore"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
		Do ("click LevelManager nextLevelButton\nframes 250");
		Assert.True (Live ("Level1") && !Live ("Level0") && !Live ("LevelCompleted"));
		// Setting the flag by hand fails the level without having to fire at a bomb.
		Main.isBombHit = true;
		Do ("frames 2");
		Assert.True (Live ("LevelFailed"));
		// After replay the bar is showing at 10 frames and the level is back after 250 more.
		Do ("click LevelManager replayLevel\nframes 10");
		Assert.True (Live ("Loading") && !Live ("LevelFailed"));
		Do ("frames 240");
		Assert.True (Live ("Level1") && !Live ("Loading"));
	}

	[Fact]
	public void LevelIdsPastTheEndStayOnTheLastLevel () {
		InMain ();
		// Level id 7 opens Level2, and next keeps level_Id at 2.
		Open (7);
		Assert.True (Live ("Level2"));
		Do ("click LevelManager nextLevelButton\nframes 250");
		Assert.True (Live ("Level2") && LevelManager.level_Id == 2);
	}

	[Fact]
	public void TheShootButtonFiresOneBallForwardThatIsGoneAfterFiveSeconds () {
		InMain ();
		Do ("click ShootButtons ShootButton\nframes 2");
		GameObject ball = Assert.Single (Engine.Objects, o => o.name == "Bullet(Clone)");
		Assert.Equal ("ShootSound", Get<AudioSource> ("Gun").lastPlayed);
		Assert.Equal ("ShootAnimation", Get<Animation> ("Gun").lastPlayed);
		float z = ball.transform.position.z;
		Do ("frames 10");
		// A move of 5 units in 10 frames, together with the shield test's -30 speed, implies
		// frames of one sixtieth of a second. The ball is still alive at 292 frames and gone by
		// 307, which brackets 300 frames, or five seconds.
		Assert.Equal (z + 5f, ball.transform.position.z, 3);
		Do ("frames 280");
		Assert.True (ball);
		Do ("frames 15");
		Assert.False (ball);
	}

	[Fact]
	public void ACentredBallBreaksTheBottleOnceAndScores () {
		InMain ();
		Open (0);
		Do (fire);
		Assert.True (Get<BottleCollider> ("Level0Bottle1").isBroken);
		Assert.Equal ("BreakSound", Get<AudioSource> ("Level0Bottle1").lastPlayed);
		Assert.False (Get<Animation> ("Level0Bottle1").isPlaying);
		// The ball is marked as having hit; a second shot leaves Score at 1, so the broken bottle
		// does not score again.
		Assert.True (Get<Player> ("Bullet(Clone)").isHit);
		Assert.False (Main.bottlesAnimating [1]);
		Assert.Equal ("1", Get<TextMesh> ("ScorePop(Clone)").text);
		Assert.True (Live ("YesPop(Clone)") && !Live ("BravoPop(Clone)"));
		Do (fire);
		Assert.Equal (1, PlayerPrefs.GetInt ("Score"));
	}

	[Fact]
	public void TheHitWindowIsHalfAUnitEachSideAndAWobbleLeansAwayFromTheBall () {
		InMain ();
		Open (0);
		// x 0.5 still breaks the centre bottle, while x -1.4 and 1.4 only make the side bottles
		// wobble, to the left and to the right respectively.
		Hit (0.5f);
		Assert.True (Get<BottleCollider> ("Level0Bottle1").isBroken);
		Hit (-1.4f);
		Assert.False (Get<BottleCollider> ("Level0Bottle0").isBroken);
		Assert.Equal ("LeftAnimate", Get<Animation> ("Level0Bottle0").lastPlayed);
		Assert.Equal ("HitSound", Get<AudioSource> ("Level0Bottle0").lastPlayed);
		Hit (1.4f);
		Assert.Equal ("RightAnimate", Get<Animation> ("Level0Bottle2").lastPlayed);
	}

	[Fact]
	public void TheIdleAnimationRestartsASecondAfterItStopsWhileTheSlotIsSet () {
		InMain ();
		// With slot 2 cleared before the level opens, Level0Bottle2 never starts its idle
		// animation. Level0Bottle0 has not played one after 50 frames and is playing by 65.
		Main.bottlesAnimating [2] = false;
		Open (0);
		Do ("frames 50");
		Assert.Null (Get<Animation> ("Level0Bottle0").lastPlayed);
		Do ("frames 15");
		Assert.True (Get<Animation> ("Level0Bottle0").isPlaying);
		Assert.Null (Get<Animation> ("Level0Bottle2").lastPlayed);
	}

	[Fact]
	public void ABombHitFailsTheLevelWithAnExplosion () {
		InMain ();
		Open (2);
		Do ("click ShootButtons ShootButton\nframes 20");
		// The ball hitting the bomb removes the ball, spawns an explosion and fails the level, and
		// the bomb flag is cleared again afterwards.
		Assert.True (Live ("LevelFailed") && Live ("Explosion(Clone)") && !Live ("Bullet(Clone)"));
		Assert.Equal ("ExplosionSound", Get<AudioSource> ("Bomb").lastPlayed);
		Assert.False (Main.isBombHit);
	}

	[Fact]
	public void AShieldReversesTheZSpeedOfABodyEnteringIt () {
		InMain ();
		Open (2);
		Do ("click ShootButtons ShootButton\nframes 9");
		// Nine frames after firing, the ball has entered the shield and its z speed of 30 has been
		// reversed to -30.
		Assert.Equal (-30f, Get<Rigidbody> ("Bullet(Clone)").velocity.z);
		Assert.Equal ("ReflectSound", Get<AudioSource> ("Shield").lastPlayed);
	}

	[Fact]
	public void BombsLiveThreeToSevenWholeSecondsAndShieldsFourToSeven () {
		InMain ();
		Open (2);
		// Counted after Open's 250 frames: the bomb is alive at 170 frames, under three seconds,
		// and the shield at 230, under four. Both are gone by 490 frames, past seven seconds.
		Do ("frames 170");
		Assert.True (Live ("Bomb"));
		Do ("frames 60");
		Assert.True (Live ("Shield"));
		Do ("frames 260");
		Assert.False (Live ("Bomb") || Live ("Shield"));
	}

	[Fact]
	public void TheBooomScreenShowsTheScoreAndRetryRestoresItAndRestarts () {
		// The level-end score 4 differs from the score 7, so the retry check can tell that Score
		// was restored rather than left as it was.
		PlayerPrefs.SetInt ("Score", 7);
		PlayerPrefs.SetInt ("LevelEndScore", 4);
		PlayerPrefs.SetInt ("Level", 2);
		InMain ();
		GameObject before = Host.Find ("LevelManager");
		Main.isBombHit = true;
		Do ("frames 2");
		Assert.Contains (GUI.drawn, d => d.what == "label \"Booom !!!\"");
		Assert.Contains (GUI.drawn, d => d.what == "label \"Score 7\"");
		// After retry Score is 4, isShield is set, and the scene is reloaded, because LevelManager
		// is a new object.
		Do ("gui LevelFailed\nframes 1");
		Assert.Equal (4, PlayerPrefs.GetInt ("Score"));
		Assert.Equal (1, PlayerPrefs.GetInt ("isShield"));
		Assert.NotSame (before, Host.Find ("LevelManager"));
	}

	[Fact]
	public void ABonusLevelReloadsMainWorthTwoABottleAndBombLevelsAreFlagged () {
		// Saved Level 5 is a bonus level. A bomb hit on it saves isBomb 1 and sets increment to 2,
		// so one bottle scores 2 and shows BravoPop instead of YesPop.
		PlayerPrefs.SetInt ("Level", 5);
		InMain ();
		Main.isBombHit = true;
		Do ("frames 2");
		Assert.Equal (1, PlayerPrefs.GetInt ("isBomb"));
		Assert.Equal (2, Main.increment);
		Do ("frames 1");
		Open (0);
		Do (fire);
		Assert.Equal (2, PlayerPrefs.GetInt ("Score"));
		Assert.True (Live ("BravoPop(Clone)") && !Live ("YesPop(Clone)"));
	}

	[Fact]
	public void QuitKeepsTheLevelScoresAndTargetAndNewGameOnlyTheHighScore () {
		foreach (string key in new [] { "Level", "LevelEndScore", "thighScore", "Target", "TimeLimit", "Score", "TotalCash" }) {
			// Each value is its key's length plus one, so every stored value shows which key it
			// came from; thighScore, with ten letters, holds 11.
			PlayerPrefs.SetInt (key, key.Length + 1);
		}
		InMain ();
		Main.isBombHit = true;
		Do ("frames 2\nclick LevelFailed quitGameButton");
		// Quit removes Score and TotalCash and keeps the other five keys unchanged. Assert.Equal
		// also checks order, and the expected order is ordinal, so capitals sort before lower
		// case.
		Assert.Equal (new [] { "Level", "LevelEndScore", "Target", "TimeLimit", "thighScore" }, PlayerPrefs.values.Keys);
		Assert.True (PlayerPrefs.values.All (kv => kv.Value == (kv.Key.Length + 1).ToString ()));
		Assert.True (Application.quitRequested);
		Application.quitRequested = false;
		Do ("click LevelFailed newGameButton");
		// New game leaves a single entry, the 11 stored for thighScore.
		Assert.Equal ("11", Assert.Single (PlayerPrefs.values, kv => true).Value);
		Do ("frames 1");
		Assert.True (Live ("ScreenManager"));
	}

	[Fact]
	public void HighScorePrintsTheStoredEntriesInTheirOrderUpToAGap () {
		// Slot 3 is left empty, so printing stops after Bob and Dan in slot 4 never appears.
		foreach (var (slot, name, score) in new [] { (1, "Ann", 30), (2, "Bob", 20), (4, "Dan", 5) }) {
			PlayerPrefs.SetString ("HighScore" + slot + "name", name);
			PlayerPrefs.SetInt ("HighScore" + slot + "score", score);
		}
		var output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try {
			Do ("frames 1");
		} finally {
			// Console output is restored in finally, so a failing frame does not leave later tests
			// writing into this buffer.
			Console.SetOut (console);
		}
		string[] lines = output.ToString ().Split ('\n').Where (l => l.StartsWith ("Name: ")).ToArray ();
		Assert.Equal (2, lines.Length);
		Assert.Matches ("^Name: Ann +Score: 30", lines [0]);
		Assert.Matches ("^Name: Bob +Score: 20", lines [1]);
	}

	[Fact]
	public void TheTouchPadLetsTheCameraOrbitWithinItsLimitsAndTheOtherAimsTurn () {
		Do ("frames 1");
		// After one frame LoadingCube has turned 0.5 degrees about y.
		Assert.Equal (0.5f, Get<Transform> ("LoadingCube").eulerAngles.y, 2);
		InMain ();
		Assert.Contains (GUI.drawn, d => d.what == "texture CrossHairTexture (486, 906, 108, 108)");
		Do ("frames 10\nclick TouchPad funStart");
		// While the pad is held, the shoot buttons are hidden.
		Assert.False (Live ("ShootButtons"));
		Do ("axis Mouse X 1\naxis Mouse Y 1\nframes 25");
		Transform camera = Get<Transform> ("MainCamera");
		Assert.Equal (10f, camera.eulerAngles.y, 2);
		// Unity reports euler angles in the range 0 to 360, so 355 here is a pitch of -5 and
		// MouseLook's 300 is -60.
		Assert.Equal (355f, camera.eulerAngles.x, 2);
		Vector3 offset = camera.position - Get<Transform> ("CameraTarget").position;
		// The camera stays at distance 1 from CameraTarget while it orbits.
		Assert.Equal (1f, (float)Math.Sqrt (offset.x * offset.x + offset.y * offset.y + offset.z * offset.z), 3);
		Assert.Equal (300f, Get<Transform> ("MouseLook").localEulerAngles.x, 2);
		Assert.Equal (15f, Get<Transform> ("MouseLook").localEulerAngles.y, 2);
		Do ("click TouchPad funEnd\nframes 5");
		Assert.True (Live ("ShootButtons"));
		// Yaw holds at 10 after the touch ends.
		Assert.Equal (10f, camera.eulerAngles.y, 2);
	}

	[Fact]
	public void ClampAngleWrapsOneTurnThenClamps () {
		// ±370 is brought within one turn to ±10. 200 is already within one turn and is clamped to
		// 120, and -30 is clamped to -5.
		Assert.Equal (10f, touchCamera.ClampAngle (370f, -120f, 120f));
		Assert.Equal (-10f, touchCamera.ClampAngle (-370f, -120f, 120f));
		Assert.Equal (120f, touchCamera.ClampAngle (200f, -120f, 120f));
		Assert.Equal (-5f, touchCamera.ClampAngle (-30f, -5f, 5f));
	}

	[Fact]
	public void EffectsFadeDriftAndRemoveThemselves () {
		Do ("frames 190");
		Assert.False (Live ("LoadingCube"));
		// Reactivating the hidden loading object shows its cube again.
		Get<Transform> ("Loading").gameObject.SetActive (true);
		Assert.True (Live ("LoadingCube"));
		InMain ();
		BottleCollider bottle = Get<BottleCollider> ("Level0Bottle0");
		GameObject yes = Object.Instantiate (bottle.yesPop, new Vector3 (), Quaternion.identity).gameObject;
		GameObject bravo = Object.Instantiate (bottle.bravoPop, new Vector3 (), Quaternion.identity).gameObject;
		GameObject score = Object.Instantiate (bottle.scorePop, new Vector3 (), Quaternion.identity).gameObject;
		Do ("frames 10");
		// After 10 frames BravoPop has drifted to z -0.5 and faded to alpha 0.5.
		Assert.Equal (-0.5f, bravo.transform.position.z, 3);
		Assert.Equal (0.5f, bravo.GetComponent<Renderer> ().material.color.a, 3);
		Do ("frames 55");
		// YesPop is gone by 65 frames and BravoPop by 125.
		Assert.True (!yes && bravo);
		Do ("frames 60");
		Assert.False (bravo);
		Do ("frames 300");
		// At 425 frames ScoreFade is part way through its fade, and the score pop is gone by 490.
		Assert.InRange (Host.Find ("ScoreFade").GetComponent<Renderer> ().material.color.a, 0.2f, 0.5f);
		Do ("frames 65");
		Assert.False (score);
	}
}
