/*
 * Moves the bullet speed units along its local z axis every frame and destroys it after five
 * seconds.
 */
using UnityEngine;

public class MoveBullet : MonoBehaviour {

		public float speed = 1f;

		void Start ()
{
				Destroy (gameObject, 5f);
		}

		void Update ()
{
				transform.Translate (0f, 0f, speed);
		}
}
