/*
 * Runs a bottle target that reacts to bullets entering its trigger. A bullet within half a unit of
 * the bottle's x breaks it once: it plays the break sound, marks the bullet hit, sends GotHit with
 * this slot to the main camera, and spawns score and praise pop-ups. A bullet outside that band
 * only plays a wobble toward one side. While Main.bottlesAnimating is true for this slot and the
 * bottle is unbroken and idle, its idle clip replays after a one-second delay.
 */
using UnityEngine;
using System.Collections;

public class BottleCollider : MonoBehaviour {

	public int myPosition;

	public bool isBroken;

	public AudioClip BreakSound;
	public AudioClip HitSound;
	

	public TextMesh scorePop;
	public TextMesh yesPop;
	public TextMesh bravoPop;
	

	public Transform yesPos;
	public Transform bravoPos;

	bool animPlaying;


	public AnimationClip bottleAnimation;

	// Use this for initialization
	void Start () {
		
		isBroken = false;
	}
	
	void OnTriggerEnter(Collider other){

		// Bullets are matched by their clone name, and the isBroken check stops a broken bottle
		// from reacting again.
		if (other.gameObject.name == "Bullet(Clone)" && isBroken == false) {
		
			Debug.Log("i am in");

				// For example, a bottle at x = 2 breaks for bullets from x = 1.5 to x = 2.5
				// inclusive.
				if (other.transform.position.x >= transform.position.x - 0.5f && other.transform.position.x <= transform.position.x + 0.5f) {

						isBroken = true;
						if(PlayerInfo.soundOnOffState == 1){
							GetComponent<AudioSource>().PlayOneShot (BreakSound);
						}
						other.GetComponent<Player> ().isHit = true;

						Camera.main.SendMessage ("GotHit", myPosition);
		
						scorePop.text = Main.increment.ToString ();
						Instantiate (scorePop, transform.position, Quaternion.identity);

						// An increment below 2 spawns the yes pop-up; 2 or more spawns the bravo
						// pop-up.
						if (Main.increment < 2) {
								Instantiate (yesPop, yesPos.position, Quaternion.identity);
						} else {
								Instantiate (bravoPop, bravoPos.position, Quaternion.identity);
						}

						// Stopping the animation matters because Update only restarts the idle
						// clip for unbroken bottles.
						GetComponent<Animation>().Stop ();
				} else {
						// The bullet is already known to be outside the band, so passing this test
						// means it went past the right side of the bottle.
						if (other.transform.position.x >= transform.position.x - 0.5f) {
								if(PlayerInfo.soundOnOffState == 1){
									GetComponent<AudioSource>().PlayOneShot (HitSound);
								}
								
								GetComponent<Animation>().Play ("LeftAnimate");
			
						} else {
								if(PlayerInfo.soundOnOffState == 1){
									GetComponent<AudioSource>().PlayOneShot (HitSound);
								}
								GetComponent<Animation>().Play ("RightAnimate");
			
						}
				}
		}
	}
	
	IEnumerator playAnimation(){

			yield return new WaitForSeconds(1f);
			GetComponent<Animation>().Play (bottleAnimation.name);
		
		}

	
	// Update is called once per frame
	void Update () {
		// Starts the delayed idle replay only when no clip is playing, this slot is flagged in
		// Main.bottlesAnimating, and the bottle is still whole.
		if (GetComponent<Animation>().isPlaying == false && Main.bottlesAnimating [myPosition] == true && isBroken == false) {
				StartCoroutine(playAnimation());
		}		
	}
}
