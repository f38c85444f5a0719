/*
 * Raises the static dead flag once this object leaves the area |x| ≤ 7, |z| ≤ 4. Nothing here
 * clears it again.
 */
using UnityEngine;

public class badfloordead : MonoBehaviour {

	public static bool dead = false;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(gameObject.transform.position.x >7f
		   ||gameObject.transform.position.x<-7f
		   ||gameObject.transform.position.z >4f
		   ||gameObject.transform.position.z<-4f)
		{
			dead = true;
		}
	}
}
