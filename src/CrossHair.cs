/*
 * Draws a crosshair texture in the centre of the screen as a square one tenth of the screen width,
 * for example 192 pixels on a 1920-pixel-wide screen.
 */
using UnityEngine;

public class CrossHair : MonoBehaviour
{
		
		public Rect crosshairRect;
		public Texture crosshairTexture;

	

		// Use this for initialization
		void Start ()
{
				float tempHeight = Screen.width * 0.1f;
				crosshairRect = new Rect ((Screen.width / 2) - (tempHeight / 2), (Screen.height / 2) - (tempHeight / 2), tempHeight, tempHeight);

		}

		void OnGUI ()
{
				GUI.DrawTexture (crosshairRect, crosshairTexture);
		}
}
