/*
 * Moves this bullet along its local negative Z at 1 unit per second. On tagged floor or trap tiles
 * it destroys itself and the tile. On the player it sets RotateAround.isdead and destroys the
 * player. On a "Limit" object it destroys itself.
 */
using UnityEngine;

public class BulletMove : MonoBehaviour {
	private float speed = 1f;

	// Use this for initialization
	void Start () {
  	
   
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(0, 0,  -speed * Time.deltaTime); 
 
	}


	void OnTriggerStay(Collider other) {
 
		if (other.gameObject.tag == "Floor"  || other.gameObject.tag == "runleft"  || other.gameObject.tag == "runright") {
			if ( Board.boardhp <= 2) {  
 
 			 
				
				Destroy(other.gameObject); 	
				Destroy (gameObject); 
				Board.boardhp = 2 ;
			}
			
		} 
		if (other.gameObject.tag == "trap" && Board.boardhp <= 2 ) { 
			Destroy(other.gameObject); 	
			Destroy (gameObject); 
			Board.boardhp = 2 ;
		}
		// A player hit leaves the bullet alive.
		if (other.gameObject.tag == "Player") {
 			RotateAround.isdead = true;
			Destroy (other.gameObject);   
		}
		if (other.tag == "Limit") {			
			Destroy (gameObject); 
		}
	} 
}
