/*
 * Once Vida reaches zero, destroys DestruirOtro and disables itself so that this happens once, or
 * destroys its own object.
 */
using UnityEngine;

public class Salud : MonoBehaviour {
		public GameObject DestruirOtro;

		public int Vida = 100;

		void Start () {
			
		}

		void Update () {
			if(Vida <= 0){
				if(DestruirOtro != null){
					Destroy (DestruirOtro);
					enabled = false;
				}else{
					Destroy (gameObject);
				}
			}
		}
}
