using UnityEngine;

public class ShootBulletButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShootButton(){

		// Shoot reads and clears this flag, so one press fires once.
		Shoot.shootBullet = true;
	}
}
