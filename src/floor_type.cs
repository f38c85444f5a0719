/*
 * Sets the static runspd from the tag of any collider staying in this trigger: 0.2 for runleft, 3
 * for runright, 1 otherwise.
 */
using UnityEngine;

public class floor_type : MonoBehaviour {

	public static float runspd = 1f;
	public static bool trigger;

	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnTriggerStay(Collider other){
		if (other.tag == "runleft") {
			runspd = 0.2f;
		}else if (other.tag == "runright") {
			runspd = 3f;
		} else {
			runspd = 1f;		
		}
	}
}
