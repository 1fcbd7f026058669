/*
 * Destroys the parent object about three seconds after time runs out, so the default of 5 gives
 * roughly 8 seconds.
 */
using UnityEngine;

public class Disappear : MonoBehaviour {

		public float time = 5;

		private float a = 1;

		void Update () {
				time -= Time.deltaTime;

				if (time < 0) {
						a -= Time.deltaTime/3;

						if (a < 0) {
								Destroy (transform.parent.gameObject);
						}
				}
		}

}
