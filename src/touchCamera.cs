/*
 * Orbits the camera around target using mouse axes. Yaw is kept in x and pitch in y, and the
 * camera is placed distance units behind the target along that rotation. Input only applies while
 * the static isTouch flag is true; Start sets it and a coroutine clears it after 0.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class touchCamera : MonoBehaviour
{

		public static bool	isTouch = false;
		public Transform	target;
		Rigidbody 	rigidbody;

		float x = 0.0f;
		float y = 0.0f;
		public float distance = 1.0f;


		public float	xSpeed = 20.0f;
		public float	ySpeed = 20.0f;

		public float	yAngleMin = -5f;
		public float	yAngleMax = 5f;
		public float	xAngleMin = -120f;
		public float	xAngleMax = 120f;

		
		public float	distanceMin = .5f;
		public float	distanceMax = 1f;

		// Use this for initialization
		void Start ()
{
			isTouch = true;
			StartCoroutine(waitAndDeactivateTouch());
			

				Vector3 angles = transform.eulerAngles;
				// The orbit starts from the camera's current angles: yaw from the y angle and
				// pitch from the x angle.
				x = angles.y;
				y = angles.x;
		
				rigidbody = GetComponent<Rigidbody>();

				// Make the rigid body not change rotation
				if (rigidbody != null)
						rigidbody.freezeRotation = true;
		}

	IEnumerator waitAndDeactivateTouch(){
		yield return new WaitForSeconds(0.1f);
		isTouch = false;
	}
		
		
		void LateUpdate ()
{

				if (target && isTouch) {
						// Horizontal speed is multiplied by distance, so a wider orbit turns
						// faster for the same mouse movement.
						x += Input.GetAxis ("Mouse X") * xSpeed * distance * 0.02f;
						y -= Input.GetAxis ("Mouse Y") * ySpeed * 0.02f;
					
						x = ClampAngle (x, xAngleMin, xAngleMax);
						y = ClampAngle (y, yAngleMin, yAngleMax);


						Quaternion rotation = Quaternion.Euler (y, x, 0);
	
						// The scroll wheel zooms within distanceMin to distanceMax. For example,
						// 1.0 − 0.1 × 5 = 0.5, which is the minimum.
						distance = Mathf.Clamp (distance - Input.GetAxis ("Mouse ScrollWheel") * 5, distanceMin, distanceMax);

						Vector3 negDistance = new Vector3 (0.0f, 0.0f, -distance);
						// Rotating (0, 0, −distance) places the camera behind the target along its
						// view direction.
						Vector3 position = rotation * negDistance + target.position;

						transform.rotation = rotation;
						transform.position = position;
				}
		}

		/// <summary>
		/// Wraps the angle by only one turn, so −370 becomes −10, and then clamps it to the given
		/// range.
		/// </summary>
		public static float ClampAngle (float angle, float min, float max)
		{
				if (angle < -360F)
						angle += 360F;
				if (angle > 360F)
						angle -= 360F;
				return Mathf.Clamp (angle, min, max);
		}
	
}
