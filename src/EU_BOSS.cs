/*
 * Moves the object forward along its local z axis for the first 3 seconds, then sets
 * rotate_Y.sensetive to 5, and 15 seconds later sets it to 10 and destroys the object 2.5 seconds
 * after that.
 */
using UnityEngine;
using System.Collections;

public class EU_BOSS : MonoBehaviour {
	float timer;
	float alpha = 255f;
	bool slowed;
	
	void Start() {
		
	}
	
	void Update () {
		timer += Time.deltaTime;
		if(timer <= 3f)
		{
			transform.Translate (0f, 0f, 0.14f * Time.deltaTime);
		}
		if(timer > 3f && !slowed)
		{
			slowed = true;
			rotate_Y.sensetive = 5f;
			StartCoroutine("disapper");
		}
	}

	IEnumerator disapper()
	{
		yield return new WaitForSeconds (15f);

		rotate_Y.sensetive = 10f;
		Destroy (gameObject, 2.5f);
	}
}
