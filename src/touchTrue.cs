/*
 * funStart turns on touch-camera mode and hides the shooting buttons; funEnd turns it off and
 * shows them again.
 */
using UnityEngine;

public class touchTrue : MonoBehaviour {

	public GameObject shootingButtons;


	void Start () {
		shootingButtons.SetActive (true);
	}

	void Update () {

	}

	public void funStart (){
		touchCamera.isTouch = true;
		shootingButtons.SetActive (false);
	}

	public void funEnd (){
		touchCamera.isTouch = false;
		shootingButtons.SetActive (true);
	}
}
