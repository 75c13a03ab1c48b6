using UnityEngine;

public class loadingEnabled : MonoBehaviour {

	public GameObject loadingCube;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Shows the cube each time this object is enabled, not just once at start.
	/// </summary>
	void OnEnable () {

		loadingCube.SetActive (true);
	
	}
}
