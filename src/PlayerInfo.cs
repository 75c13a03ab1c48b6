using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs, and the flags of the running game, which are not
/// saved.
/// </summary>
public static class PlayerInfo {

	public static int totalCash;
	// A value of 1 means the ball or level is owned.
	public static int[] unlockedBalls = new int[4];
	public static int currentBall;
	public static int[] unlockedLevels = new int[3];
	public static int soundOnOffState = 1;
	public static int musicOnOffState = 1;
	// The first ball is free.
	public static int[] ballsPrice = { 0, 50, 100, 200 };

	public static bool updateStatus;
	public static bool isGameShared;
	public static bool isGameStartedForFirstTime = true;
	public static bool isGameLoadingForFirstTime = true;

	public static void Init () {
		totalCash = PlayerPrefs.GetInt ("TotalCash", 0);
		currentBall = PlayerPrefs.GetInt ("CurrentBall", 0);
		soundOnOffState = PlayerPrefs.GetInt ("SoundOnOff", 1);
		musicOnOffState = PlayerPrefs.GetInt ("MusicOnOff", 1);
		// Ball 0 and level 0 are owned from the start.
		for (int i = 0; i < unlockedBalls.Length; i++) {
			unlockedBalls [i] = PlayerPrefs.GetInt ("UnlockedBall" + i, i == 0 ? 1 : 0);
		}
		for (int i = 0; i < unlockedLevels.Length; i++) {
			unlockedLevels [i] = PlayerPrefs.GetInt ("UnlockedLevel" + i, i == 0 ? 1 : 0);
		}
	}

	public static void SaveValues () {
		PlayerPrefs.SetInt ("TotalCash", totalCash);
		PlayerPrefs.SetInt ("CurrentBall", currentBall);
		PlayerPrefs.SetInt ("SoundOnOff", soundOnOffState);
		PlayerPrefs.SetInt ("MusicOnOff", musicOnOffState);
		for (int i = 0; i < unlockedBalls.Length; i++) {
			PlayerPrefs.SetInt ("UnlockedBall" + i, unlockedBalls [i]);
		}
		for (int i = 0; i < unlockedLevels.Length; i++) {
			PlayerPrefs.SetInt ("UnlockedLevel" + i, unlockedLevels [i]);
		}
	}
}
