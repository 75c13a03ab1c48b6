/*
 * Runs the screen shown after a bomb hit. Start reads progress from PlayerPrefs. OnGUI draws the
 * message, the score and a retry button. It also writes the isBomb and isBonus flags depending on
 * the current level. The three button handlers each rewrite PlayerPrefs before loading a scene or
 * quitting. Retry keeps progress, new game keeps only the high score, and quit keeps the level,
 * score, target and time limit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BombHit : MonoBehaviour {
	
	int score = 0;										// Score
	private Texture2D background;
	
	private GUIStyle textStyle;
	private GUIStyle blackStyle;
	
	private int lastLevelScore;
	
	private GUIStyle restartStyle;
	private GUIStyle retryStyle;
	private GUIStyle quitStyle;
	private GUIStyle newgameStyle;
	

	int thighScore = 0;

	float buttonHeight;
	float buttonWidth;
	
	int target;
	public int shieldLevel;
	public int bombLevel;
	public int bonusLevelInterval;
	int level;

	// Use this for initialization
	void Start () {
		lastLevelScore = PlayerPrefs.GetInt ("LevelEndScore", 0);
		score = PlayerPrefs.GetInt ("Score", 0);
		thighScore = PlayerPrefs.GetInt ("thighScore", 0);
		target = PlayerPrefs.GetInt ("Target", 0);
		level = PlayerPrefs.GetInt ("Level", 1);
		
		// Screen.height / 12 is integer division. For a 1080-pixel-high screen that gives 90, and
		// a width of 90 × 3.54 ≈ 319 pixels.
		buttonHeight = Screen.height / 12;
		buttonWidth = buttonHeight * 3.54f;
	}
	
	void OnGUI () {
		
		GUI.DrawTexture( new Rect(0,0,Screen.width, Screen.height), background );
		
		GUI.BeginGroup( new Rect ( Screen.width/2 - buttonWidth/2, Screen.height/5.5f + 40, buttonWidth, Screen.height - Screen.height/5.5f) );
		// Each label is drawn twice, first in the black style and then 3 pixels lower in the text
		// style, so the black copy shows as an edge.
		GUI.Label( new Rect(0,0,buttonWidth, 40), "Booom !!!", blackStyle );
		GUI.Label( new Rect(0,3,buttonWidth, 40), "Booom !!!", textStyle );
		GUI.Label( new Rect(0,40,buttonWidth, 40), "Score " + score.ToString(), blackStyle );
		GUI.Label( new Rect(0,43,buttonWidth, 40), "Score " + score.ToString(), textStyle );
		if( GUI.Button( new Rect(0,100,buttonWidth, buttonHeight), string.Empty, retryStyle ) )
		{
			retryLevelButton ();
		}
		
		// This is checked on every GUI pass. Once isBomb is written it stays at 1 until
		// PlayerPrefs is cleared.
		if (level >= bombLevel) {
			PlayerPrefs.SetInt ("isBomb", 1);
		}
		
		// Runs on every OnGUI pass, so the scene loads as soon as level is a multiple of
		// bonusLevelInterval; with no interval set there is no bonus level.
		if (bonusLevelInterval > 0 && level % bonusLevelInterval == 0) {
			PlayerPrefs.SetInt ("isBonus", 1);
			SceneManager.LoadScene("Main");
		}
		
	}

	public void newGameButton (){
		// Wipes all saved keys, then writes back only the high score so it survives a new game.
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt("thighScore", thighScore);
		SceneManager.LoadScene("Startup");
	}

	
	public void quitGameButton () {

		// These values are read before DeleteAll so they can be written back afterwards. Target
		// uses the value cached in Start.
		int levelTemp = PlayerPrefs.GetInt ("Level", 1);
		int levelEndScore = PlayerPrefs.GetInt ("LevelEndScore", 0);
		
		int timeLimit = PlayerPrefs.GetInt ("TimeLimit", 0);
		
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("Level", levelTemp);
		PlayerPrefs.SetInt ("LevelEndScore", levelEndScore);
		PlayerPrefs.SetInt("thighScore", thighScore);
		PlayerPrefs.SetInt ("Target", target);
		PlayerPrefs.SetInt ("TimeLimit", timeLimit);
		
		Application.Quit();
	}

	public void retryLevelButton (){
		
		// Sets the score back to the LevelEndScore value read in Start, which drops any points
		// from this attempt.
		PlayerPrefs.SetInt ("Score", lastLevelScore);
		
		level = PlayerPrefs.GetInt ("Level", 1);
		
		if(level >= shieldLevel ){
			PlayerPrefs.SetInt ("isShield", 1);
		}
		SceneManager.LoadScene("Main");
	}
	
}
