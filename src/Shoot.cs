/*
 * Fires when the static shootBullet flag is set. On the next physics step it clears the flag,
 * spawns a bullet at this transform's position and rotation, plays the shot sound and starts the
 * shoot animation.
 */
using UnityEngine;

public class Shoot : MonoBehaviour {

		public GameObject bullet;


		public GameObject bulletHole;

		public Animation anim;
		public AnimationClip shootAnimation;

		public static bool shootBullet = false;

		float counter;
		
		public float delayTime = 1f;

		// Use this for initialization
		void Start ()
{
				// The flag is static and can outlive a scene, so it is cleared here to stop a
				// leftover request from firing.
				shootBullet = false;
		}
		
		 void FixedUpdate ()
{
				if (shootBullet) {
			
						// Clearing the flag first means one request produces exactly one shot.
						shootBullet = false;
						Instantiate (bullet, transform.position, transform.rotation);

						GetComponent<AudioSource>().Play ();

						counter = 0f;
						anim.Play (shootAnimation.name);
			

				}

				counter += Time.deltaTime;

		}
}
