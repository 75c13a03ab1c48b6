/*
 * Drives the level scene. It shows the level selection screen, runs a timed loading bar, and then
 * activates the chosen level object. It also handles the pause, completed and failed screens, the
 * sound and music button states, and a toggle between two control layouts. A choice goes through
 * levelButton, then replayLevel, then the resetLevel coroutine. After that, Update fills the bar
 * and, once it is full, activates Levels[level_Id]. Wins and losses arrive as the static flags
 * isLevelCompleted and isLevelFailed, which Update polls and clears in the frame it handles them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {
	
	public GameObject[] Levels;
	public GameObject[] vehicles;
	public Transform[] playerInitialLevelPositions;
	/// <summary>
	/// Once set, this is consumed in the next Update: the completed screen appears, the next level
	/// unlocks if there is one, and progress is saved.
	/// </summary>
	public static bool isLevelCompleted = false;

	public Transform vehiclePosition;
	public GameObject loadingScreen;

	public GameObject levelCompletedScreen;
	public GameObject levelFailedScreen;
	public GameObject pauseScreen;
	public Transform level_reset_vehicle_pos;
	public static bool isLevelFailed;

	public GameObject levelSelectionScreen;

	GameObject PlayerVehicle;
	public static int level_Id;
	
	public static bool isLevelSelected;


	public GameObject[] controlsType;
	/// <summary>
	/// Starts as true so the changeControls call in Awake shows layout 0 first.
	/// </summary>
	bool isCurrentControlTypeChanged = true;


	
	bool startLoadingCheck;
	bool stopLoadingCheck= false;

	public UnityEngine.UI.Image loadingBarSlider;
	public UnityEngine.UI.Text loadingPercentageText;
	public UnityEngine.UI.Text levelRewardText;
	public UnityEngine.UI.Text totalCashText;


	public GameObject[] musicButtons;
	public GameObject[] soundButtons;






	void Awake () {

		changeControls ();
	


		totalCashText.text = "$" + PlayerInfo.totalCash.ToString ();

		// For both settings, button 0 is shown when the setting is on and button 1 when it is off.
		if (PlayerInfo.soundOnOffState == 1) {
				
			soundButtons [0].SetActive (true);
			soundButtons [1].SetActive (false);
				
		} else {

				soundButtons [0].SetActive (false);
			soundButtons [1].SetActive (true);
		}

		if (PlayerInfo.musicOnOffState == 1) {

			musicButtons [0].SetActive (true);
			musicButtons [1].SetActive (false);
				
		} else {
				
			musicButtons [0].SetActive (false);
			musicButtons [1].SetActive (true);
		}
	}
	
	// Use this for initialization
	void Start () {
		// Resets time to normal speed in case the scene was entered while paused.
		Time.timeScale = 1;
	
		for (int i=0; i<Levels.Length; i++) {
			Levels [i].SetActive (false);
		}
		
		loadingScreen.SetActive (false);
		levelSelectionScreen.SetActive (true);
	}
	
	void loadVehicle(){
		
	}
	
	public void replayLevel(){
		Time.timeScale = 1;
		loadingScreen.SetActive (true);
		levelCompletedScreen.SetActive (false);
		levelFailedScreen.SetActive (false);
		pauseScreen.SetActive (false);
		StartCoroutine (resetLevel ());
	}

	IEnumerator resetLevel(){
		
		// DestroyImmediate removes the vehicle straight away. The bar is then reset after a
		// 0.1-second wait, and Update starts filling it.
		DestroyImmediate (PlayerVehicle);
		yield return new WaitForSeconds(0.1f);
		startLoadingCheck = true;
		
		loadingBarSlider.fillAmount = 0;
		loadingPercentageText.text = "0%";
		
	}

	public void levelButton(int levelId){
		// The id is static, so it is still set when Update activates the level after loading.
		level_Id = levelId;
		levelSelectionScreen.SetActive (false);
		replayLevel ();
	}

	public void main_Menu(){
		Time.timeScale = 1;
		SceneManager.LoadScene (0);
	}

	public void pauseGameButton(){
		pauseScreen.SetActive (true);
		// With timeScale at 0, Time.deltaTime is 0 and the loading bar stops. resumeGame,
		// replayLevel and main_Menu set the scale back to 1.
		Time.timeScale = 0;
	}

	public void resumeGame(){
		Time.timeScale = 1;
		pauseScreen.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		
		if (startLoadingCheck == true) {
			
			if (loadingBarSlider.fillAmount < 1) {
				// The bar fills by a quarter per second, so it goes from empty to full in about
				// four seconds.
				loadingBarSlider.fillAmount += Time.deltaTime * 0.25f;
				if (loadingBarSlider.fillAmount % 2 == 0) {
						loadingBarSlider.fillAmount += 0.3f;
				}
			}

			// stopLoadingCheck is set and used in the same frame, so the loading screen hides and
			// the level activates in this pass.
			if (loadingBarSlider.fillAmount >= 1) {
				startLoadingCheck = false;	
				stopLoadingCheck = true;
			}

			if (stopLoadingCheck==true) {
				stopLoadingCheck = false;
				isLevelSelected = true;
				
				loadingScreen.SetActive (false);
			}
			
			// The "00" format pads to two digits, so a fill of 0.05 shows "05%".
			loadingPercentageText.text = (loadingBarSlider.fillAmount * 100).ToString("00") + "%";
		}

		
		if (isLevelSelected) {
			isLevelSelected = false;
			// An id past the end is clamped to the last level instead of indexing out of range.
			if(level_Id >= Levels.Length){
				level_Id = Levels.Length - 1;
			}
			Levels[level_Id].SetActive(true);
			
			loadVehicle();
		}
		
		if (isLevelCompleted) {
			isLevelCompleted = false;
			
			levelCompletedScreen.SetActive (true);

			
			levelCompleted_Failed_Fun();
			// Unlocks the next level only if the unlockedLevels array has a slot for it.
			if(level_Id+1 < PlayerInfo.unlockedLevels.Length){
				PlayerInfo.unlockedLevels[level_Id+1] = 1;
			} 
			PlayerInfo.SaveValues();
			totalCashText.text = "$" + PlayerInfo.totalCash.ToString ();
		}
		
		
		if (isLevelFailed) {
			isLevelFailed = false;
			levelFailedScreen.SetActive (true);
			
			
			levelCompleted_Failed_Fun();
		
		}
	}
	
	void levelCompleted_Failed_Fun(){
		
		DestroyImmediate (PlayerVehicle);
	}
	
	public void nextLevelButton(){

		// Hides every level first so only the new one is active once loading ends.
		for(int i=0; i<Levels.Length; i++){
			Levels[i].SetActive(false);
		}
		level_Id = level_Id + 1;
		
		// Example: with 5 levels and level_Id 4, the id becomes 5 and is clamped back to 4, so the
		// last level replays.
		if(level_Id >= Levels.Length){
			level_Id = Levels.Length - 1;
		}
		
		replayLevel();

	}

	/// <summary>
	/// Each call switches to the other layout and flips the flag, so calls alternate between layout
	/// 0 and layout 1.
	/// </summary>
	public void changeControls(){
		if (isCurrentControlTypeChanged == true) {
			isCurrentControlTypeChanged = false;
			controlsType [0].SetActive (true);
			controlsType [1].SetActive (false);
				
		} else {
				isCurrentControlTypeChanged = true;
			controlsType [0].SetActive (false);
			controlsType [1].SetActive (true);
		}
	}
	
}
