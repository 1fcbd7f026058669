/*
 * Moves its object speed units along local z each frame, and removes it after five seconds.
 */
using UnityEngine;

public class MoveBullet : MonoBehaviour {
		
		public float speed = 1;
		
		void Start(){
				Destroy(gameObject, 5);
		}

		void Update () {
				this.transform.Translate (0, 0, speed);
		}
}
