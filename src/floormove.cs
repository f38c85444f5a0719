/*
 * Each floor adds itself to Institate.floorcount, then moves along its local -z while
 * Institate.movenow is true and grows through Scale. Clearing movenow zeroes its speeds and stops
 * both coroutines, and Institate.restart starts them again.
 */
using UnityEngine;
using System.Collections;

public class floormove : MonoBehaviour 
{	
	public float speedX = 1f;
	public float speedY = 1f;
	public float spdXY;
	public float maxscale = 1f;
	public float spd = 0.002f;
	public float spdT = 0.1f;


	// Use this for initialization
	void Start () 
	{	
		Institate.floorcount++;
		spdXY =Mathf.Sqrt(speedX*speedX + speedY*speedY);
		StartCoroutine("Scale");
		StartCoroutine("Speedup");
	}
	
	void FixedUpdate () 
	{
		if (Institate.movenow == false) {
			spdXY = 0f;
			spd = 0f;
			StopCoroutine ("Scale");
			StopCoroutine ("Speedup");
				} 
		else if (Institate.movenow == true) {
			transform.Translate (0, 0, -0.8f * Time.deltaTime);
				}
		// The first floor that sees restart clears it, so the other floors do not restart from
		// that same signal.
		if (Institate.restart == true) {
			StartCoroutine ("Scale");
			StartCoroutine ("Speedup");
			Institate.restart = false;
				}
	}

	IEnumerator Scale()
	{
		// Grows while any axis is at or below maxscale. The defaults add 0.002 every 0.1 s, which
		// is 0.02 per second.
		if (gameObject.transform.localScale.x <= maxscale ||
		    gameObject.transform.localScale.y <= maxscale ||
		    	gameObject.transform.localScale.z <= maxscale) {
				gameObject.transform.localScale += new Vector3 (spd, spd, spd);
			
		}
		yield return new WaitForSeconds (spdT);
		StartCoroutine ("Scale");
	}

	IEnumerator Speedup()
	{	
		spdXY = 0.3f;
		transform.Translate (0, 0, -spdXY * Time.deltaTime);
		yield return new WaitForSeconds (0.1f);
		StartCoroutine ("Speedup");
	}
	
}
