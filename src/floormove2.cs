/*
 * Rises 2 units per second and is destroyed once more than 3 units above RotateAround.myY, or on
 * touching a wall-tagged collider.
 */
using UnityEngine;

public class floormove2 : MonoBehaviour 
{	
	// Use this for initialization
	void Start () 
	{	
	}
	
	void FixedUpdate () 
	{
		if (RotateAround.myY < gameObject.transform.position.y - 3f) {
			Destroy (gameObject);
		}
		transform.Translate (0, 2f * Time.deltaTime, 0);
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "wall") {
			Destroy (gameObject);		
		}
	}
}
