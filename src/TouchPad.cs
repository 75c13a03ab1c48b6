/*
 * Empty component: both Start and Update do nothing.
 */
using UnityEngine;

public class TouchPad : MonoBehaviour {
	
	void Start () {
	
	}

	void Update () {
	
	}
}
