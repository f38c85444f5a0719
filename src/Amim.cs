/*
 * Keeps four menu objects active every frame; after five seconds it also spins the round object 10
 * degrees per second.
 */
using UnityEngine;

public class Amim : MonoBehaviour {
	public GameObject round; 
	public GameObject Logo; 
	public GameObject button; 
	public GameObject play; 
	private float timer ; 

	// Use this for initialization
	void Start () { 	 
	} 
	 
	void Update () { 
		timer += Time.deltaTime;


		round.SetActive (true);    
		Logo.SetActive (true);    
		button.SetActive (true);    
		play.SetActive (true); 
		if (timer > 5f) 
			round.transform.Rotate(0, 0, Time.deltaTime * 10); 

	} 

 
}
