/*
 * Turns the object from mouse movement in one of three modes: yaw and pitch together, yaw only, or
 * pitch only. Pitch is accumulated in rotationY and clamped between minimumY and maximumY. In the
 * combined mode, yaw is read back from the transform's current local angle each frame rather than
 * kept in a field.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
		public enum RotationAxes
		{
				MouseXAndY = 0,
				MouseX = 1,
				MouseY = 2
		}

		public RotationAxes axes = RotationAxes.MouseXAndY;

		//The speed at which the cameras rotates
		public float sensitivityX = 15f;
		public float sensitivityY = 15f;

		public float minimumX = -360f;
		public float maximumX = 360f;

		public float minimumY = -60f;
		public float maximumY = 60f;

		float rotationY = 0f;

		void Update ()
{
				if (axes == RotationAxes.MouseXAndY) {
						// Yaw is built by adding this frame's mouse delta to the current local y
						// angle, so it is never clamped here.
						float rotationX = transform.localEulerAngles.y + Input.GetAxis ("Mouse X") * sensitivityX;

						rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
						// With the default limits, pitch stops at ±60 degrees however far the
						// mouse moves.
						rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);

						// Pitch is negated so that moving the mouse up tilts the object upward.
						transform.localEulerAngles = new Vector3 (-rotationY, rotationX, 0);
				} else if (axes == RotationAxes.MouseX) {
						// Yaw-only mode rotates by the delta directly, leaving pitch and the
						// stored rotationY untouched.
						transform.Rotate (0, Input.GetAxis ("Mouse X") * sensitivityX, 0);
				} else {
						rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
						rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);

						// Pitch-only mode keeps whatever yaw the transform already has.
						transform.localEulerAngles = new Vector3 (-rotationY, transform.localEulerAngles.y, 0);
				}
		}

		void Start ()
{
				// Make the rigid body not change rotation
				if (GetComponent<Rigidbody>())
						GetComponent<Rigidbody>().freezeRotation = true;
		}
}
