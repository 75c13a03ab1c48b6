/*
 * Handles one ball's selection controls. A locked ball shows neither control. An unlocked ball
 * shows the in-use badge if it is the current ball, or the use button if it is not.
 */
using UnityEngine;

public class BallUseButton : MonoBehaviour {

	public GameObject ballInUseImage,ballUseButton;
	public int ballId;

	void Start () {
		updateStatus ();
	}

	void Update () {
		if (PlayerInfo.updateStatus) {
			updateStatus();
		}
	}

	void updateStatus(){
		if (PlayerInfo.unlockedBalls[ballId] == 1) {
			if(PlayerInfo.currentBall == ballId){
				ballInUseImage.SetActive(true);
				ballUseButton.SetActive(false);
			}else{
				ballInUseImage.SetActive(false);
				ballUseButton.SetActive(true);
			}
		} else {
			ballInUseImage.SetActive(false);
			ballUseButton.SetActive(false);
		}
	}

	/// <summary>
	/// Makes this ball current, saves, and raises PlayerInfo.updateStatus so every use button
	/// repaints and the previous ball loses its badge.
	/// </summary>
	public void useThisBall(){

		PlayerInfo.currentBall = ballId;
		PlayerInfo.SaveValues ();
		updateStatus ();
		PlayerInfo.updateStatus = true;
	}
}
