/*
 * Scripted tutorial. Start resets the shared flags and time scale, sets the Oceania textures and
 * spawns the bird. Tcreate then spawns eight floor prefabs from mod at fixed intervals, removes
 * the touch hint, shows the character and the slogan, and finally raises the static compelete flag
 * that TeachBtnMgr watches.
 */
using UnityEngine;
using System.Collections;

public class TeachingMOD : MonoBehaviour {
	int x;
	public Transform myfloor;
	public GameObject Touch;
	public GameObject chara;
	public GameObject slogn;
	public GameObject[] mod;
	public Material[] Mat;
	public Texture2D[] Pic;
	public Texture2D[] slognp;
	public GameObject ocbird;
	public static bool compelete = false;

	// Use this for initialization
	void Start () 
	{
		rotate_Y.move = true;
		RotateAround.myY=24f;
		StartCoroutine("Tcreate");
		Touch.SetActive (true);
		compelete = false;
		// compelete and timeScale are static and global, and TeachBtnMgr freezes time on
		// completion, so both are reset here for a new run.
		Time.timeScale = 1f;
		SceneCount.scenename = "Oceania";
		Mat[0].mainTexture=Pic[0];
		Mat[1].mainTexture=Pic[1];
		Instantiate(ocbird,new Vector3(-5f,8.7f,2.7f),Quaternion.Euler(0f,-70f,180f));
		Mat[2].mainTexture=Pic[2];
		Mat[3].mainTexture=Pic[3];
		for(int i=4; i<7; i++)
		{
			Mat[i].mainTexture=Pic[4];
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void floor(){
		GameObject go = Instantiate(mod[x], transform.position, Quaternion.identity) as GameObject;
		go.transform.parent = myfloor.transform;
	}

	IEnumerator character(){
		yield return new WaitForSeconds (0.5f);
		chara.SetActive (true);
		yield return new WaitForSeconds (1f);
		slogn.SetActive (true);
	}

	IEnumerator Tcreate(){
		// Integer Random.Range excludes its max, so the mod indices drawn are 0–4, 5–6, 7–8 and
		// 9–11, and mod needs at least twelve entries.
		x=Random.Range(0,5);
		floor ();
		yield return new WaitForSeconds (2f);
		x=Random.Range(0,5);
		floor ();
		yield return new WaitForSeconds (2f);

		x=Random.Range(5,7);
		Destroy(Touch);
		StartCoroutine ("character");
		floor ();
		yield return new WaitForSeconds (2.5f);
		x=Random.Range(7,9);
		floor ();
		yield return new WaitForSeconds (2f);
		x=Random.Range(0,5);
		floor ();
		yield return new WaitForSeconds (3f);
		slogn.renderer.material.mainTexture = slognp[0];
		x=Random.Range(9,12);
		floor ();
		yield return new WaitForSeconds (3f);
		x=Random.Range(9,12);
		floor ();
		yield return new WaitForSeconds (3f);
		slogn.renderer.material.mainTexture = slognp[1];
		x=Random.Range(9,12);
		floor ();
		yield return new WaitForSeconds (3f);

		// Raised after 20.5 s of waits in total.
		compelete = true;
	}
}
