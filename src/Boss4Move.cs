/*
 * Scripts a boss phase on a fixed timeline. For its first 3 seconds, unless syopen is set, it
 * shows syboss and drifts it up and slightly back in local space. Start fires bullet volleys from
 * bulletSpawn, each bullet given a random Y rotation. It then sets startap, which fades this
 * object's material and schedules syboss for destruction.
 */
using UnityEngine;
using System.Collections; 

public class Boss4Move : MonoBehaviour {
	public GameObject bullet ;  
	public GameObject bulletSpawn ;   
	public GameObject syboss;  
	float timer ;   
	public bool syopen;   
	public bool startap; 
	float alpha = 255; 
		
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		
		if (timer <= 3 && !syopen) {
			syboss.SetActive(true);	  
			syboss.transform.Translate(0, 0.25f * Time.deltaTime, -0.0125f*Time.deltaTime);
		}
		if (startap) {   
			// One unit per frame, so at 60 fps the fade from 255 to 0 takes about 4.25 seconds.
			alpha -= 1; 
			renderer.material.color = new Color(1, 1, 1, alpha / 255f);  
			Destroy(syboss, 2 ); 
		}
	}
	IEnumerator Start () 		
	{  
		// Timeline from start: activeBoss at 0 s, then volleys of 2 bullets at 3 s, 3 at 6 s, 3 at
		// 9 s, 2 at 11 s and 3 at 13 s, and the fade at 15 s.
		StartCoroutine (activeBoss (2.0f));   
		yield return new WaitForSeconds (3);  
		StartCoroutine (Bulletshoot (2.0f)); 
		yield return new WaitForSeconds(3);	
		StartCoroutine (Bulletshoot2 (5.0f));   
		yield return new WaitForSeconds(3);		
		StartCoroutine (Bulletshoot3 (5.0f));  
		yield return new WaitForSeconds(2);	
		StartCoroutine (Bulletshoot4 (5.0f));  
		yield return new WaitForSeconds(2);		
		StartCoroutine (Bulletshoot5 (5.0f));  
		yield return new WaitForSeconds(2);		
		StartCoroutine (startdis (5.0f)); 		
	}
	
	IEnumerator activeBoss(float waitTime) {  
		yield return new WaitForSeconds(3);			
	}  
	
	IEnumerator Bulletshoot(float waitTime) {  
		// The integer overload of Random.Range excludes the maximum, so the yaw is a whole number
		// from 0 to 359 degrees.
		Instantiate (bullet, bulletSpawn.transform.position, Quaternion.Euler (new Vector3 (0,Random.Range(0, 360), 0f))); 
		Instantiate (bullet, bulletSpawn.transform.position, Quaternion.Euler (new Vector3 (0,Random.Range(0, 360), 0f))); 
		
		yield return new WaitForSeconds(3);		
	} 
	IEnumerator Bulletshoot2(float waitTime) {   
		bullet.SetActive(true);
		Instantiate (bullet, bulletSpawn.transform.position, Quaternion.Euler (new Vector3 (0,Random.Range(0, 360), 0f))); 
		Instantiate (bullet, bulletSpawn.transform.position, Quaternion.Euler (new Vector3 (0,Random.Range(0, 360), 0f))); 
		Instantiate (bullet, bulletSpawn.transform.position, Quaternion.Euler (new Vector3 (0,Random.Range(0, 360), 0f))); 
		yield return new WaitForSeconds(3);	
	}
	IEnumerator Bulletshoot3(float waitTime) {
		bullet.SetActive(true);
		Instantiate (bullet, bulletSpawn.transform.position, Quaternion.Euler (new Vector3 (0,Random.Range(0, 360), 0f))); 
		Instantiate (bullet, bulletSpawn.transform.position, Quaternion.Euler (new Vector3 (0,Random.Range(0, 360), 0f))); 
		Instantiate (bullet, bulletSpawn.transform.position, Quaternion.Euler (new Vector3 (0,Random.Range(0, 360), 0f))); 
		yield return new WaitForSeconds(2);		
	} 
	
	IEnumerator Bulletshoot4(float waitTime) { 
		bullet.SetActive(true);
		Instantiate (bullet, bulletSpawn.transform.position, Quaternion.Euler (new Vector3 (0,Random.Range(0, 360), 0f))); 
		Instantiate (bullet, bulletSpawn.transform.position, Quaternion.Euler (new Vector3 (0,Random.Range(0, 360), 0f))); 
		yield return new WaitForSeconds(2);		
	}  
	
	IEnumerator Bulletshoot5(float waitTime) { 
		bullet.SetActive(true);
		Instantiate (bullet, bulletSpawn.transform.position, Quaternion.Euler (new Vector3 (0,Random.Range(0, 360), 0f))); 
		Instantiate (bullet, bulletSpawn.transform.position, Quaternion.Euler (new Vector3 (0,Random.Range(0, 360), 0f))); 
		Instantiate (bullet, bulletSpawn.transform.position, Quaternion.Euler (new Vector3 (0,Random.Range(0, 360), 0f))); 
		yield return new WaitForSeconds(2);			
	} 
	IEnumerator startdis(float waitTime) { 
		startap = true; 
		yield return new WaitForSeconds(2);		
	}
	
}
