/*
 * Waits until time counts down below zero, then fades the renderer's alpha from 1 to 0 over about
 * three seconds and destroys the parent object.
 */
using UnityEngine;

public class Disappear : MonoBehaviour
{

		public float	time = 5f;

		float		a = 1f;

		
		// Update is called once per frame
		void Update ()
{
			time -= Time.deltaTime;
				
			if(time < 0){
				a -= Time.deltaTime/3;

				Color c = GetComponent<Renderer>().material.color;
				c.a = a;
				GetComponent<Renderer>().material.color = c;

				if(a < 0)
					Destroy(transform.parent.gameObject);

		

}

}
}
