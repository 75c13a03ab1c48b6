/*
 * A shield that destroys itself after a random lifetime and reverses the z velocity of each body
 * entering its trigger.
 */
using UnityEngine;

public class Shield : MonoBehaviour {

	private float life ;
	private float BirthTime;
	public AudioClip reflectSound;
	// Use this for initialization
	void Start () {
		// This is the integer overload, so life is 4, 5, 6 or 7 seconds.
		life = Random.Range (4, 8);
		BirthTime = Time.time;


	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time - BirthTime > life) {
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter(Collider other){

		Rigidbody rb = other.GetComponent<Rigidbody> ();
		rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, rb.velocity.z * -1);
		if (PlayerInfo.soundOnOffState == 1) {
			GetComponent<AudioSource>().PlayOneShot (reflectSound);
		}
	}

}
