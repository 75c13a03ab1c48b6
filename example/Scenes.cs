// The host's part: lays out the scenes Startup (scene 0) and Main in code, as the scene files would
// hold them. Art, clips and sounds are blank placeholders with a name.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	const int levelCount = 3;
	static bool registered;

	public static void Register () {
		Screen.width = 1080;
		Screen.height = 1920;
		Application.identifier = "com.example.bottles";
		if (!registered) {
			registered = true;
			Engine.AddScene ("Startup", BuildStartup);
			Engine.AddScene ("Main", BuildGame);
		}
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		var go = new GameObject (name);
		go.transform.parent = parent?.transform;
		go.SetActive (active);
		return go;
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new() {
		return Make (name, parent, active).AddComponent<T> ();
	}

	static GameObject At (this GameObject go, float x, float y, float z) {
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	static T Asset<T> (string name) where T : Object, new() {
		return new T { name = name };
	}

	static GameObject Prefab (string name) {
		return new GameObject (name) { prefab = true };
	}

	static GameObject[] Pair (string name, GameObject parent) {
		return new [] { Make (name + "On", parent), Make (name + "Off", parent) };
	}

	static void LevelButtons (GameObject screen) {
		for (int i = 0; i < levelCount; i++) {
			Make ("LevelButton" + i, screen);
		}
	}

	static void BuildStartup () {
		var menu = Add<ScreenManager> ("ScreenManager");
		var canvas = Make ("Canvas");
		menu.mainMenuScreen = Make ("MainMenu", canvas);
		var loading = Add<loadingEnabled> ("Loading", canvas);
		menu.loadingScreen = loading.gameObject;
		menu.loadingCube = loading.loadingCube = Add<PlayerRotation> ("LoadingCube").gameObject;
		menu.loadingBarSlider = Add<Image> ("LoadingBar", menu.loadingScreen);
		menu.loadingPercentageText = Add<Text> ("LoadingText", menu.loadingScreen);
		menu.levelSelectionScreen = Make ("LevelSelection", canvas);
		LevelButtons (menu.levelSelectionScreen);
		menu.ballSelectionScreen = Make ("BallSelection", canvas);
		for (int i = 0; i < PlayerInfo.ballsPrice.Length; i++) {
			var ball = Make ("Ball" + i, menu.ballSelectionScreen);
			var icon = ball.AddComponent<BallIcon> ();
			icon.ballId = i;
			icon.ballPriceText = Add<Text> ("Price" + i, ball);
			var buy = ball.AddComponent<BallBuyButton> ();
			buy.ballId = i;
			buy.ballBuyButton = Make ("BuyButton" + i, ball);
			var use = ball.AddComponent<BallUseButton> ();
			use.ballId = i;
			use.ballInUseImage = Make ("InUse" + i, ball);
			use.ballUseButton = Make ("UseButton" + i, ball);
		}
		menu.windowPreClose = Make ("QuitDialog", canvas);
		menu.shareGameScreen = Make ("ShareScreen", canvas);
		Add<Test> ("ShareButton", menu.shareGameScreen);
		menu.totalCashText = Add<Text> ("CashText", canvas);
		menu.soundButtons = Pair ("Sound", canvas);
		menu.gameManagerPrefab = Prefab ("GameManager");
		Add<HighScore> ("HighScore");
	}

	static void BuildGame () {
		var levels = Add<LevelManager> ("LevelManager");
		var canvas = Make ("Canvas");
		levels.loadingScreen = Make ("Loading", canvas);
		levels.loadingBarSlider = Add<Image> ("LoadingBar", levels.loadingScreen);
		levels.loadingPercentageText = Add<Text> ("LoadingText", levels.loadingScreen);
		levels.levelRewardText = Add<Text> ("RewardText", canvas);
		levels.totalCashText = Add<Text> ("CashText", canvas);
		levels.levelCompletedScreen = Make ("LevelCompleted", canvas, false);
		var booom = Add<BombHit> ("LevelFailed", canvas, false);
		booom.shieldLevel = 2;
		booom.bombLevel = 3;
		booom.bonusLevelInterval = 5;
		levels.levelFailedScreen = booom.gameObject;
		levels.pauseScreen = Make ("Pause", canvas, false);
		levels.levelSelectionScreen = Make ("LevelSelection", canvas);
		LevelButtons (levels.levelSelectionScreen);
		levels.controlsType = new [] { Make ("Controls0", canvas), Make ("Controls1", canvas) };
		var pad = Add<touchTrue> ("TouchPad", levels.controlsType [0]);
		pad.gameObject.AddComponent<TouchPad> ();
		pad.shootingButtons = Add<ShootBulletButton> ("ShootButtons", levels.controlsType [0]).gameObject;
		levels.soundButtons = Pair ("Sound", canvas);
		levels.musicButtons = Pair ("Music", canvas);
		levels.vehicles = new GameObject[0];
		levels.playerInitialLevelPositions = new Transform[0];

		var camera = Make ("MainCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<Main> ().bottleCount = 3;
		camera.AddComponent<touchCamera> ().target = Make ("CameraTarget").At (0f, 1f, 1f).transform;
		camera.AddComponent<CrossHair> ().crosshairTexture = Asset<Texture2D> ("CrossHairTexture");
		var gun = Add<Shoot> ("Gun", camera);
		gun.gameObject.At (0f, -0.2f, 0.5f);
		gun.anim = gun.gameObject.AddComponent<Animation> ();
		gun.shootAnimation = Asset<AnimationClip> ("ShootAnimation");
		gun.anim.AddClip (gun.shootAnimation, gun.shootAnimation.name);
		gun.gameObject.AddComponent<AudioSource> ().clip = Asset<AudioClip> ("ShootSound");
		gun.bullet = Prefab ("Bullet");
		gun.bullet.AddComponent<MoveBullet> ().speed = 0.5f;
		gun.bullet.AddComponent<Player> ();
		gun.bullet.AddComponent<Collider> ().size = new Vector3 (0.3f, 0.3f, 0.3f);
		gun.bullet.AddComponent<Rigidbody> ().velocity = new Vector3 (0f, 0f, 30f);
		Add<MouseLook> ("MouseLook");

		var scorePop = Prefab ("ScorePop").AddComponent<TextMesh> ();
		var fade = Add<Disappear> ("ScoreFade", scorePop.gameObject);
		fade.gameObject.AddComponent<Renderer> ();
		var yesPop = Prefab ("YesPop").AddComponent<TextMesh> ();
		yesPop.text = "Yes!";
		yesPop.gameObject.AddComponent<DestroyEffect> ();
		var bravoPop = Prefab ("BravoPop").AddComponent<TextMesh> ();
		bravoPop.text = "Bravo!";
		bravoPop.gameObject.AddComponent<TimeUP> ();
		bravoPop.gameObject.AddComponent<Renderer> ();

		levels.Levels = new GameObject[levelCount];
		for (int l = 0; l < levelCount; l++) {
			levels.Levels [l] = Make ("Level" + l);
			for (int j = 0; j < 3; j++) {
				var bottle = Add<BottleCollider> ("Level" + l + "Bottle" + j, levels.Levels [l]);
				bottle.gameObject.At (2f * (j - 1), 1f, 10f);
				bottle.myPosition = j;
				bottle.BreakSound = Asset<AudioClip> ("BreakSound");
				bottle.HitSound = Asset<AudioClip> ("HitSound");
				bottle.scorePop = scorePop;
				bottle.yesPop = yesPop;
				bottle.bravoPop = bravoPop;
				bottle.yesPos = Make ("YesPos", bottle.gameObject).At (0f, 1.5f, 0f).transform;
				bottle.bravoPos = Make ("BravoPos", bottle.gameObject).At (0f, 2f, 0f).transform;
				bottle.bottleAnimation = Asset<AnimationClip> ("Idle");
				var anim = bottle.gameObject.AddComponent<Animation> ();
				foreach (var clip in new [] { bottle.bottleAnimation, Asset<AnimationClip> ("LeftAnimate"), Asset<AnimationClip> ("RightAnimate") }) {
					anim.AddClip (clip, clip.name);
				}
				bottle.gameObject.AddComponent<AudioSource> ();
				bottle.gameObject.AddComponent<Collider> ().size = new Vector3 (1.4f, 2f, 1f);
			}
		}
		// The last level holds a shield and then a bomb in the ball's lane.
		var shield = Add<Shield> ("Shield", levels.Levels [levelCount - 1]);
		shield.gameObject.At (0f, 1f, 4f).AddComponent<Collider> ();
		shield.gameObject.AddComponent<AudioSource> ();
		shield.reflectSound = Asset<AudioClip> ("ReflectSound");
		var bomb = Add<Bomb> ("Bomb", levels.Levels [levelCount - 1]);
		bomb.gameObject.At (0f, 1f, 7f).AddComponent<Collider> ();
		bomb.gameObject.AddComponent<AudioSource> ();
		bomb.exploisionSound = Asset<AudioClip> ("ExplosionSound");
		bomb.bombAnimation = Prefab ("Explosion");
		bomb.bombAnimation.AddComponent<DestroyEffect> ();
	}
}
