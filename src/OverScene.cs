/*
 * Removes TP-tagged objects that leave the x ±8, z ±5 area and lowers Institate.TPcount for each.
 * Any object that enters a Floor-tagged trigger is destroyed.
 */
using UnityEngine;

public class OverScene : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {
		if(gameObject.transform.position.x>8 || gameObject.transform.position.x<-8 ||gameObject.transform.position.z>5 ||gameObject.transform.position.z<-5)
		{
			if(gameObject.tag == "TP")
			{
				Institate.TPcount--;
				Destroy (gameObject);
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Floor")
		{
			Destroy (gameObject);
		}
	}
}
