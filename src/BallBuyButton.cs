/*
 * Shows the buy button for one ball only while that ball is locked. It unlocks the ball when the
 * player has enough cash, and it refreshes the button on start and whenever the object is enabled
 * again.
 */
using UnityEngine;

public class BallBuyButton : MonoBehaviour {

	public GameObject ballBuyButton;
	public int ballId;

	void Start () {
		updateStatus ();
	}

	void Update () {

	}

	void updateStatus(){
		if (PlayerInfo.unlockedBalls[ballId] == 1) {
			ballBuyButton.SetActive(false);
		} else {		
			ballBuyButton.SetActive (true);
		}
	}
	
	/// <summary>
	/// Does nothing if cash is below the price. Otherwise it deducts the price, marks the ball
	/// unlocked, saves, hides this button and raises PlayerInfo.updateStatus so the other ball
	/// widgets refresh.
	/// </summary>
	public void buySelectedBall(){
		if (PlayerInfo.totalCash >= PlayerInfo.ballsPrice[ballId]) {
			PlayerInfo.totalCash -= PlayerInfo.ballsPrice[ballId];
			PlayerInfo.unlockedBalls[ballId] = 1;
			PlayerInfo.SaveValues ();
			updateStatus ();
			PlayerInfo.updateStatus = true;
		}
	}
	
	void OnEnable(){
		updateStatus ();
	}
}
