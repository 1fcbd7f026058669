using UnityEngine;

[System.Serializable]
public class generar_animales : MonoBehaviour {
	
	public Transform animal;
	public int max_animals = 1;
	int animals;
	float timer;
	public int timer_spawnear;
	
	
	// Usar este para inicializar
	public void  Start (){
		
	}
	
	// Llamar cada frame
	public void  Update (){
		
		// Only children are counted, so each clone must be parented below this object or spawning
		// never stops.
		animals = transform.childCount; //contador
		if (animals < max_animals && timer<30){//mientras haya menos animales que el maximo y el timer sea menor a 30
			timer+=Time.deltaTime; 
			if(timer>timer_spawnear) { //cuando gaste el valor en time spawnea uno nuevo
				Transform cloneAnimals = (Transform)Instantiate(animal, transform.position, Quaternion.identity);
				//la identidad significa que no tiene modificaciones de su estado original
				//lo hace de manera hijo
				cloneAnimals.transform.parent = gameObject.transform;
				// Resetting makes the next spawn wait another timer_spawnear seconds.
				timer =0;
				
				
				
			}
			
		}
	}
}
