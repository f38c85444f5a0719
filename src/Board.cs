/*
 * Re-tags floor tiles it touches as "FloorPlayer" while AF.AFopen or earthwave.open is set. Each
 * frame it looks up one such tile, and while the trigger stays in contact it either fades that
 * tile out or breaks and destroys it.
 */
using UnityEngine;
using System.Collections;

public class Board : MonoBehaviour {
	public static int boardhp = 2;

	public	GameObject boards;
	public Texture2D t1; 
	public Texture2D t2; 
	public Texture2D t3; 
	public Texture2D t4; 
	private float timerb ; 
	private float alpha = 255;
	private GameObject broken;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () { 	
		boards = GameObject.FindGameObjectWithTag ("FloorPlayer"); 
	}

	void OnTriggerEnter(Collider other) {  
		if (other.gameObject.tag == "Floor" && AF.AFopen) {
			other.gameObject.tag = "FloorPlayer";
		} 
		if (other.gameObject.tag == "Floor" && earthwave.open) {
			other.gameObject.tag = "FloorPlayer";
		}  
	}  
	void OnTriggerStay(Collider other) {
		if (earthwave.open && boards != null) { 
			// Drops 10 per stay callback, so after 25 callbacks alpha is 5/255 and the tile is
			// nearly invisible.
			alpha -= 10;
			boards.renderer.material.color = new Color(1, 1, 1, alpha / 255f);  
			Destroy (boards, 1);
		}
		// broken holds the tile already breaking, so the coroutine starts once per tile instead of
		// on every stay callback.
		if (AF.AFopen && boards != null && boards != broken) { 
			broken = boards;
			StartCoroutine ("af"  );   
			print ("GG");
		} 
	}  
	IEnumerator af() { 
		boards.renderer.material.mainTexture = this.t2;	 
		yield return new WaitForSeconds(0.1f); 
		boards.renderer.material.mainTexture = this.t3;	   
		yield return new WaitForSeconds(0.1f); 
		boards.renderer.material.mainTexture = this.t4;	               
		yield return new WaitForSeconds(0.1f);  
		Destroy (boards, 0.5f); 
	} 
} 
