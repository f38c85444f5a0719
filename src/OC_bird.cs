/*
 * Moves the object back and forth along local z: forward for 2 seconds, backward for 2 seconds,
 * repeating.
 */
using UnityEngine;
using System.Collections;

public class OC_bird : MonoBehaviour {
	bool go;
	public float z = 0.1f;

	// Use this for initialization
	void Start () {
		StartCoroutine("time");
	}

	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the distance per cycle does
	/// not depend on frame rate.
	/// </summary>
	void FixedUpdate()
	{
		if(go)
		{
			transform.Translate(0,0,z*Time.deltaTime);
		}
		else
		{
			transform.Translate(0,0,-z*Time.deltaTime);
		}
	}

	IEnumerator time()
	{
		go = true;
		yield return new WaitForSeconds(2f);
		go = false;
		yield return new WaitForSeconds(2f);
		StartCoroutine("time");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
