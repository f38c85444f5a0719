/*
 * Moves the object back and forth along z between -2.5 and 2.5 at 2 units per second. up and down
 * hold the current direction and flip at each border.
 */
using UnityEngine;

public class Touch_Anime : MonoBehaviour {
	private bool down = false;
	private bool up = true;
	private float border = 2.5f;
	private float spd = 2f;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () 
	{
		if(transform.position.z < border && up)
		{
			transform.Translate(0,0,spd*Time.deltaTime);
		}
		if(transform.position.z >= border){
			up=false;
			down=true;
		}
		if(transform.position.z > -border && down)
		{
			transform.Translate(0,0,-spd*Time.deltaTime);
		}
		if(transform.position.z <= -border){
			down=false;
			up=true;
		}
	}
}
