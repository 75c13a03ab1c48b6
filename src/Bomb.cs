/*
 * Runs a bomb that removes itself after a random lifetime. On any trigger contact it sets
 * Main.isBombHit, spawns the explosion effect, plays the sound if sound is on, and destroys the
 * object that touched it.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {
	
	private float life;
	private float BirthTime;
	public GameObject bombAnimation;
	public AudioClip exploisionSound;
	

	// Use this for initialization
	void Start () {
		// Random.Range with int arguments excludes the upper bound, so the lifetime is a whole
		// number from 3 to 7 seconds.
		life = Random.Range (3, 8);
		BirthTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time - BirthTime > life) {
			Destroy(this.gameObject);
		}
	}

	void OnTriggerEnter(Collider other){
		Main.isBombHit = true;
		Instantiate(bombAnimation, transform.position, Quaternion.identity);
		if(PlayerInfo.soundOnOffState == 1){
			GetComponent<AudioSource>().PlayOneShot(exploisionSound);
		}
		Destroy(other.gameObject);
	}


}
