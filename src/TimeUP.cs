using UnityEngine;

public class TimeUP : MonoBehaviour {

	private float life = 2f;
	private float BirthTime ;
	// Use this for initialization
	void Start () {
		
		BirthTime = Time.time;
		// Starts fully transparent and fades in while drifting toward negative z.
		GetComponent<Renderer> ().material.color = new Color (1f,1f,1f,0f);

	}
	
	// Update is called once per frame
	void Update () {

		if (Time.time - BirthTime > life) {
			Destroy (gameObject);
		}

		gameObject.transform.position -= new Vector3(0f,0f,0.05f);
		// Alpha rises 0.05 per frame, so it is fully opaque after 20 frames, well before the
		// two-second life ends.
		GetComponent<Renderer> ().material.color += new Color (0f,0f,0f,0.05f);
	}
}
