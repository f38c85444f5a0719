/*
 * Orbits the object around the world origin, shows the elapsed seconds, and reacts to what it
 * touches.
 */
using UnityEngine;
using System.Collections;

public class RotateAround : MonoBehaviour {
	public GameObject Player;
	public GameObject Die_partical;
	public GameObject Down_partical;
	public UILabel timeshow;
	public AudioClip[] fsx;
	float timer;
	public static bool isdead = false;
	public static int footcount;
	public static float myY;
	// Use this for initialization
	void Start () {
		isdead = false;
	}
	
	void FixedUpdate () {
		// Rounds up, so 2.3 seconds shows "3S".
		footcount = Mathf.CeilToInt(Time.timeSinceLevelLoad);
		timeshow.text = footcount.ToString()+"S";
		myY = gameObject.transform.position.y;
		// At a runspd of 1 this is 30 degrees per second around the world Y axis.
		transform.RotateAround(Vector3.zero,Vector3.up,30*Time.deltaTime*floor_type.runspd);
	}

	void OnTriggerEnter(Collider other)
	{
		// These tags stop rotate_Y.move, spawn the death effect, and through wait set isdead and
		// destroy the object half a second later.
		if(other.tag =="center" || other.tag =="trap" || other.tag =="wall"|| other.tag =="Ttrap")
		{
			rotate_Y.move = false;
			StartCoroutine ("wait");
			Instantiate (Die_partical,transform.position , Quaternion.identity);
		}
		// Ttrap matches this check and the one before it, so it also reloads level 1 at once.
		if(other.tag =="Twall" ||other.tag =="Ttrap")
		{
			Application.LoadLevel(1);
		}
		if(other.tag =="Floor" ||other.tag =="runleft" || other.tag =="runright")
		{
			// The dust and landing sound play only when the upward speed is below 1, so touching a
			// floor while rising fast makes no effect.
			if(gameObject.rigidbody.velocity.y < 1)
			{ 
				Instantiate (Down_partical,transform.position , Quaternion.identity);
				gameObject.audio.clip = fsx[0];
				gameObject.audio.Play();
			}
		}
		if(other.tag =="trap")
		{
			gameObject.audio.clip = fsx[1];
			gameObject.audio.Play();
		}
	}
	IEnumerator wait()
	{
		yield return new WaitForSeconds (0.5f);
		isdead = true;
		Destroy (gameObject);
	}
}
