/*
 * Gives 30 cash for sharing, saves it, and marks the game shared.
 */
using UnityEngine;

public class Test : MonoBehaviour {
	public void shareGameButton(){
		PlayerInfo.totalCash += 30;
		PlayerInfo.SaveValues ();
		PlayerInfo.isGameShared = true;
	}
}
