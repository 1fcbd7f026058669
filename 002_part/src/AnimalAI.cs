/*
 * Moves a wandering animal: it falls under gravity through a CharacterController, walks forward
 * until a ray finds an obstacle and then turns, and random countdowns switch it between walking
 * and standing and add occasional turns.
 */
using UnityEngine;

[System.Serializable]
public class AnimalAI : MonoBehaviour {

	public float moveSpeed = 5;
	
	public float rotSpeed = 10;
	
	public int moveDir = 1;
	
	int tiempo;
	int tiempo2;
	int tiempo3;
	
	public bool Walk;
	
	public Animator anim;
	
	public Vector3 localScale;
	
	public float randon = 0.1f;
	
	public float gravity = 20.0f;
	Vector3 moveDirection = Vector3.zero;
	
	
	public virtual void  Start (){
			tiempo = Random.Range(0,1000);
			tiempo2 = Random.Range(0,1000);
			tiempo3 = Random.Range(0,1000);
	}
	
	public virtual void  Update (){
		CharacterController controller = GetComponent<CharacterController>();
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
		// An obstacle within 5 units stops forward motion and turns it; a wall within 1 unit on
		// either side picks the turn away from that wall.
		if(!Physics.Raycast(transform.position, transform.forward, 5)){
			transform.Translate(Vector3.forward*moveSpeed*Time.smoothDeltaTime);
		}
		else{
			if(Physics.Raycast(transform.position, -transform.right, 1))
				moveDir = 1;
			else if(Physics.Raycast(transform.position, transform.right, 1))
				moveDir = -1;
			
			transform.Rotate(Vector3.up,90*rotSpeed * Time.smoothDeltaTime * moveDir);
		}
		// The int cast truncates, so with frames under a second each counter drops by one per
		// frame: 500 - 0.016 = 499.984, stored as 499.
		tiempo = (int)(tiempo - Time.deltaTime*1);
		tiempo2 = (int)(tiempo2 - Time.deltaTime*1);
		tiempo3 = (int)(tiempo3 - Time.deltaTime*1);
		
		if(tiempo <=0)//reiniciar
			tiempo = Random.Range(0,1000);
		if(tiempo2 <=0)//reiniciar
			tiempo2 = Random.Range(0,1000);
		if(tiempo3 <=0)//reiniciar
			tiempo3 = Random.Range(0,1000);
		
		if(tiempo>500){		//si tiempo es mayor a 500
			Walk = true;
			moveSpeed = 2;	//velocidad 2
			anim.SetBool("Walk",true);
		}
		// Between 300 and 500 neither branch runs, so the previous walking state is kept.
		if(tiempo<300){	//si tiempo es menor a 300
			Walk = false;
			moveSpeed = 0;
			anim.SetBool("Walk",false);
		}
		if (tiempo2 <75 &&Walk == true){	//segundo es menor a 75
			transform.Rotate(Vector3.up,90*rotSpeed * Time.smoothDeltaTime * moveDir);
		}if (tiempo2 >925 &&Walk == true){//segundo es mayor a 925

			transform.Rotate(Vector3.up,-90*rotSpeed * Time.smoothDeltaTime * moveDir);

		}
	}
}
