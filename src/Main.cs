using UnityEngine;

/// <summary>
/// Sits on the main camera and scores the bottles of a level; BottleCollider sends GotHit here.
/// </summary>
public class Main : MonoBehaviour {

	/// <summary>
	/// Set by Bomb; Update turns it into a failed level.
	/// </summary>
	public static bool isBombHit;
	// Points one broken bottle is worth: 2 on a bonus level.
	public static int increment = 1;
	// One slot a bottle, by BottleCollider.myPosition; a set slot keeps its idle animation running.
	public static bool[] bottlesAnimating;
	public int bottleCount = 3;

	void Awake () {
		// BombHit saves isBonus before it loads a bonus level; it counts for that level only.
		increment = PlayerPrefs.GetInt ("isBonus", 0) == 1 ? 2 : 1;
		PlayerPrefs.SetInt ("isBonus", 0);
		setBottles ();
	}

	void setBottles () {
		bottlesAnimating = new bool[bottleCount];
		for (int i = 0; i < bottleCount; i++) {
			bottlesAnimating [i] = true;
		}
	}

	void GotHit (int position) {
		bottlesAnimating [position] = false;
		PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score", 0) + increment);

		// The level is cleared once no slot is left.
		if (System.Array.IndexOf (bottlesAnimating, true) < 0) {
			LevelManager.isLevelCompleted = true;
			// What a retry goes back to.
			PlayerPrefs.SetInt ("LevelEndScore", PlayerPrefs.GetInt ("Score", 0));
			PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level", 1) + 1);
			setBottles ();
		}
	}

	void Update () {
		if (isBombHit) {
			isBombHit = false;
			LevelManager.isLevelFailed = true;
		}
	}
}
