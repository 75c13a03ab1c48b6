/*
 * Runs the menu scene. Start shows an intro loading bar that fills over time and then swaps to the
 * main menu, and the button handlers switch which panel is active. A level button stores the
 * chosen level and raises the static processLoadingLevel flag; Update picks it up on the next
 * frame, starts loading the "Main" scene and runs a second bar. Sound, cash and share state are
 * read from and saved through PlayerInfo.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScreenManager : MonoBehaviour {

	public GameObject mainMenuScreen;
	public GameObject loadingScreen;
	public GameObject levelSelectionScreen;
	public GameObject ballSelectionScreen;
	public GameObject gameManagerPrefab;
	public GameObject[] soundButtons;
	public Text totalCashText;
	/// <summary>
	/// Set by levelButton to start loading the "Main" scene; cleared on the next frame so the load
	/// starts once.
	/// </summary>
	public static bool processLoadingLevel = false;


	public GameObject loadingCube;

	public GameObject windowPreClose;
	private bool winPreCloseActive;

	private bool startLoadingCheck;
	private bool stopLoadingCheck;
	public Image loadingBarSlider;
	public Text loadingPercentageText;
	private int level;
	private int target;
	private int shieldLevel;
	private int bombLevel;
	private int bonusLevelInterval;
	private int levelEndScore;
	private int thighScore;
	private int incFactor = 20;

	private bool startLevelLoadingCheck;
	private bool stopLevelLoadingCheck;
	private float loadingMultiplier = 0.25f;
	private AsyncOperation async;

	public GameObject shareGameScreen;

	void Awake () {

		// The loading bars advance by Time.deltaTime, so a time scale left at 0 would stop them
		// from ever filling.
		Time.timeScale = 1f;

		PlayerInfo.Init();
		// The flag is cleared before the prefab is created, so a later Awake that finds it false
		// does not spawn a second GameManager.
		if (PlayerInfo.isGameStartedForFirstTime == true) {
			PlayerInfo.isGameStartedForFirstTime = false;
			GameObject gameManager = Instantiate (gameManagerPrefab, transform.position, Quaternion.identity);
			gameManager.name = "GameManager";
		}
	}


	void Start () {
		
		// The share panel stays up until Test.shareGameButton marks the game as shared.
		if (PlayerInfo.isGameShared == false) {
			shareGameScreen.SetActive (true);
		} else {
			shareGameScreen.SetActive (false);
		}


		windowPreClose.SetActive (false);

		// Both branches overwrite the field's initial 0.25. A rate of 0.33 fills the intro bar in
		// about 3 seconds; a rate of 1 fills it in about 1 second.
		if (PlayerInfo.isGameLoadingForFirstTime == true) {
			PlayerInfo.isGameLoadingForFirstTime = false;
			loadingMultiplier = 0.33f;
		}else{
			loadingMultiplier=1f;
		}

		startLoadingCheck = true;
		loadingBarSlider.fillAmount = 0f;
		loadingPercentageText.text = "0%";
		loadingScreen.SetActive (true);
		loadingCube.SetActive (true);
		ballSelectionScreen.SetActive (false);
		mainMenuScreen.SetActive (false);
		levelSelectionScreen.SetActive (false);

		// Index 0 is the "sound on" button and index 1 the "sound off" button, so the array needs
		// at least two entries.
		if (PlayerInfo.soundOnOffState == 1) {
			soundButtons [0].SetActive (true);
			soundButtons [1].SetActive (false);
		} else {
			soundButtons [0].SetActive (false);
			soundButtons [1].SetActive (true);
		}
	}

	void Update () {
		
		// The intro bar is already full at this point, so it is reset before the level bar reuses
		// it.
		if (processLoadingLevel == true) {
			processLoadingLevel = false;
			startLevelLoadingCheck = true;
			loadingBarSlider.fillAmount = 0f;
			loadingPercentageText.text = "0%";

			// The operation is kept so the level bar can wait for isDone before hiding the loading
			// screen.
			async = SceneManager.LoadSceneAsync("Main");
		}

		if(startLoadingCheck == true){
			if(loadingBarSlider.fillAmount < 1f){ 
				// For example, at 60 fps with a rate of 0.33, each frame adds about 0.0055.
				loadingBarSlider.fillAmount += Time.deltaTime * loadingMultiplier;
				if(loadingBarSlider.fillAmount%2 ==0){
					loadingBarSlider.fillAmount += 0.2f;
				}
			}
			// Setting stopLoadingCheck lets the block below swap to the main menu in the same
			// frame the bar fills.
			if(loadingBarSlider.fillAmount >= 1f){
				startLoadingCheck = false;
				stopLoadingCheck = true;
			}
			if(stopLoadingCheck == true){
				stopLoadingCheck = false;
				loadingScreen.SetActive(false);
				loadingCube.SetActive(false);
				mainMenuScreen.SetActive (true);
			}
			// The "00" format gives 0.5 → "50%" and 1 → "100%".
			loadingPercentageText.text = (loadingBarSlider.fillAmount * 100).ToString ("00") + "%";
		}

		if(startLevelLoadingCheck == true){
			if(loadingBarSlider.fillAmount <= 1f){ 
				// No multiplier is applied here, so the level bar fills in about one second.
				loadingBarSlider.fillAmount += Time.deltaTime;
				if(loadingBarSlider.fillAmount%2 ==0){
					loadingBarSlider.fillAmount += 0.2f;
				}
			}
				
			// The loading screen is hidden only when the bar has passed full and the scene load
			// reports done.
			if(loadingBarSlider.fillAmount > 1f && async.isDone){
				startLevelLoadingCheck = false;
				stopLevelLoadingCheck = true;
			}
			if(stopLevelLoadingCheck == true){
				stopLevelLoadingCheck = false;
				loadingScreen.SetActive(false);
				loadingCube.SetActive(false);
			}
			loadingPercentageText.text = (loadingBarSlider.fillAmount * 100).ToString ("00") + "%";
		}

		// Refreshed every frame so that cash changes such as the share reward show at once.
		totalCashText.text = "$" + PlayerInfo.totalCash.ToString ();

		// Escape, which is also the Android back key, opens or closes the quit dialog.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			quitGameButton ();
		}
				
	}

	public void playGameButton(){

		mainMenuScreen.SetActive (false);
		levelSelectionScreen.SetActive (true);
	}

	public void levelSelectionBackButton(){
		levelSelectionScreen.SetActive (false);
		mainMenuScreen.SetActive (true);
	}

	public void shopButton(){
		ballSelectionScreen.SetActive (true);
		mainMenuScreen.SetActive (false);
	}

	public void shopBackButton(){
		ballSelectionScreen.SetActive (false);
		mainMenuScreen.SetActive (true);
		PlayerInfo.updateStatus = false;

	}

	/// <summary>
	/// Flips between 1 and 0 and saves at once, so the choice is kept for the next Start.
	/// </summary>
	public void soundOnOffButton(){
		if (PlayerInfo.soundOnOffState == 1) {
			soundButtons [0].SetActive (false);
			soundButtons [1].SetActive (true);
			PlayerInfo.soundOnOffState = 0;
			PlayerInfo.SaveValues ();
		} else {
			soundButtons [0].SetActive (true);
			soundButtons [1].SetActive (false);
			PlayerInfo.soundOnOffState = 1;
			PlayerInfo.SaveValues ();
		}
	}
   
	public void moreGamesButton(){
	    Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Dev+House");
	}

	/// <summary>
	/// winPreCloseActive tracks whether the dialog is open, so each press toggles it; buttonNo
	/// always closes it.
	/// </summary>
	public void quitGameButton(){
		
		if (winPreCloseActive == false) {
			winPreCloseActive = true;
			windowPreClose.SetActive (true);
			mainMenuScreen.SetActive (false);
		} else {
			winPreCloseActive = false;
			windowPreClose.SetActive (false);
			mainMenuScreen.SetActive (true);
		}
	}

	public void buttonNo(){
		winPreCloseActive = false;
		windowPreClose.SetActive (false);
		mainMenuScreen.SetActive (true);
	}

	public void buttonYes(){
		Application.Quit ();
	}

	public void buttonRate(){
		// The store page is built from the app's own bundle identifier.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}

	/// <summary>
	/// The level id is left in LevelManager for the loaded scene. The load itself waits for Update
	/// to see processLoadingLevel.
	/// </summary>
	public void levelButton(int levelId){
		LevelManager.level_Id = levelId;
		levelSelectionScreen.SetActive (false);
		loadingScreen.SetActive (true);
		processLoadingLevel = true;
	}
}
