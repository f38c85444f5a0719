/*
 * Holds the static open flag that Board reads, true from 6 to 20 seconds of this object's life.
 * While it is open and within 10 units of the "Distance"-tagged object, it gives every "Floor",
 * "runleft" and "runright" tile the wave texture.
 */
using UnityEngine;

public class earthwave : MonoBehaviour {
	public GameObject floor_2dis;  
	public GameObject[] floor2 ;  
	public GameObject[] floor3 ;  
	public GameObject[] floor4 ;  
	public Texture2D wave; 
	private float timer ; 
	public static bool open = false;
	
	// Use this for initialization
	void Start () {
		floor_2dis = GameObject.FindGameObjectWithTag ("Distance"); 
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		
		if (Vector3.Distance (floor_2dis.transform.position, transform.position) <10 && open) {
			floor2 = GameObject.FindGameObjectsWithTag("Floor");
			for (int i = 0; i < floor2.Length; i++) { 
				floor2 [i].renderer.material.mainTexture = wave;  
			}
			floor3 = GameObject.FindGameObjectsWithTag("runleft");
			for (int i = 0; i < floor3.Length; i++) { 
				floor3 [i].renderer.material.mainTexture = wave;  
			}
			floor4 = GameObject.FindGameObjectsWithTag("runright");
			for (int i = 0; i < floor4.Length; i++) { 
				floor4 [i].renderer.material.mainTexture = wave;  
			}
		}
		// The flag is updated after the distance check, so a change first affects textures on the
		// next frame.
		if (timer >= 6f && timer < 20f) {
			open = true;
		} else {
			open = false;
		}
    }
} 
