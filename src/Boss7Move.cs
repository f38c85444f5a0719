/*
 * Shows spboss and moves it forward 0.125 units per second for 3 seconds, unless spopen is set,
 * and switches it to the burning texture from 3.5 seconds. Start spawns one cloud at (0, 6.5, 0)
 * after 3 seconds. At 14 seconds it sets startap, after which spboss is deactivated every frame.
 */
using UnityEngine;
using System.Collections; 

public class Boss7Move : MonoBehaviour {
	public GameObject _clound ; 
	public GameObject bossspawn; 
	public Texture2D burning; 
	private float timer ;  
	public bool spopen;  
	public bool startap; 
	public GameObject spboss; 
	float alpha = 255; 
		
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		
		if (timer <= 3 && !spopen) {
			spboss.SetActive(true);	  
			spboss.transform.Translate(0, 0, 0.125f*Time.deltaTime);
		}
		if (timer >= 3.5)
			spboss.renderer.material.mainTexture = burning;	  
		if (startap) {  
		 
			spboss.SetActive(false);			 
		}
	}
	
	IEnumerator Start () 		
	{  
		StartCoroutine (activeBoss (5.0f));   
		yield return new WaitForSeconds (3);  
		StartCoroutine (Cloudspawn (2.0f)); 
		yield return new WaitForSeconds(9); 	 
		yield return new WaitForSeconds(2);		
		StartCoroutine (startdis (2.0f)); 		
	}
	
	IEnumerator activeBoss(float waitTime) {  
		yield return new WaitForSeconds(5);			
	}  
	
	IEnumerator Cloudspawn(float waitTime) {  
		Instantiate (_clound,new Vector3(0, 6.5f, 0), Quaternion.Euler (new Vector3 (0,0, 0f))); 
		 
		yield return new WaitForSeconds(3);		
	}  

	IEnumerator startdis(float waitTime) { 
		startap = true; 
		yield return new WaitForSeconds(0);		
	}
	
}
