using UnityEngine;
using System.Collections;

public class DestroyEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (waitAndDestroyEffect ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator waitAndDestroyEffect(){
		// The effect lives for 1 second.
		yield return new WaitForSeconds(1f);
		Destroy(this.gameObject);
	}
}
