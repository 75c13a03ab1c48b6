/*
 * Sets one ball's price label: "Free" once the ball is unlocked, otherwise "$" followed by its
 * price. It repaints at start and on every frame in which PlayerInfo.updateStatus is set.
 */
using UnityEngine;

public class BallIcon : MonoBehaviour {

	public UnityEngine.UI.Text ballPriceText;
	public int ballId;

	void Awake(){
	}

	void Start () {
		updateStatus ();
	}

	void Update () {
		if (PlayerInfo.updateStatus) {
			updateStatus ();
		}
	}

	void updateStatus(){
		if (PlayerInfo.unlockedBalls [ballId] == 1) {
			ballPriceText.text = "Free";
			ballPriceText.color = Color.yellow;
		
		} else {		
			ballPriceText.text = "$"+ PlayerInfo.ballsPrice [ballId];
			ballPriceText.color = Color.yellow;
		}
	}
}
