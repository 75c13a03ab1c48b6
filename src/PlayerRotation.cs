using UnityEngine;

public class PlayerRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Spins 30 degrees per second about each axis, independent of frame rate.
		transform.Rotate( new Vector3 (1, 1, 1) * Time.deltaTime * 30f );
	}
}
