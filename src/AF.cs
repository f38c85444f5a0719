/*
 * Runs a timed attack and shares its state through the static AFopen flag, which Board reads. It
 * spawns a warning object at start and flips the center material through frames between 4 and 5
 * seconds. From 5.5 to 20 seconds it holds AFopen true, and while near floor_2dis it retextures
 * every "Floor"-tagged object. It restores the usual texture from 20 to 22 seconds.
 */
using UnityEngine;

public class AF : MonoBehaviour {
	public GameObject floor_2dis; 
	
	public GameObject[] floor1 ;  
	public GameObject[] floor2 ;
	public GameObject[] floor3 ;  

	public Texture2D AFt2d; 
	public Texture2D AFBurning; 
	public Texture2D AFusual; 
	public GameObject warn; 
	public Texture[] frames; 
	
	private float timer ; 
	private bool bossact; 
	public Material center;
	public static bool AFopen = false;

	void Start () {  
		Instantiate( warn, Vector3.zero, Quaternion.identity ); 
	} 
	
	
	public int framesPerSecond = 10;
	
	void Update () {
		if (timer > 4f) {
			bossact = true;
		}
		if (timer > 4f && timer <= 5f) {
			// Example at 10 fps: timer 4.35 gives 43, which with 8 frames picks index 3; the
			// modulo wraps the index so it stays inside the array.
			int index = (int) (timer * framesPerSecond) % frames.Length;
			center.mainTexture = frames[index];
		}
		if (timer >= 5.5f && timer < 20f) {
			AFopen = true;
		} else {
			AFopen = false;
		}
		
		if (timer >= 20f && timer < 22f) {
			center.mainTexture = AFusual;
		}
		timer += Time.deltaTime;
		
		if (Vector3.Distance (floor_2dis.transform.position, transform.position) < 2.8f && AFopen && timer >= 5.5f) {
			floor1 = GameObject.FindGameObjectsWithTag("Floor");
			
			for (int i = 0; i < floor1.Length; i++) { 
				floor1 [i].renderer.material.mainTexture = AFt2d;  
			}
		}
	 
	}
}
