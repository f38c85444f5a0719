/*
 * Blinks the skip icon between two sprites every 0.3 s. Switch sets Loading.scenename to
 * "teaching" and loads build index 3.
 */
using UnityEngine;
using System.Collections;

public class TeachingBtn : MonoBehaviour {


	// Use this for initialization
	void Start () 
	{
		StartCoroutine (pic ());
	}
	
	// Update is called once per frame
	void Update () 
	{
	}


	void Switch(){
		Loading.scenename = "teaching";
		Application.LoadLevel (3);
	}


	IEnumerator pic(){
		GetComponent<UISprite> ().spriteName = "icon_skip001";
		yield return new WaitForSeconds (0.3f);
		GetComponent<UISprite> ().spriteName = "icon_skip000";
		yield return new WaitForSeconds (0.3f);
		StartCoroutine (pic ());
		}
}
