/*
 * Spawns obstacle prefabs from mod at this transform every second seconds and parents each one
 * under myfloor. Update switches the level coroutine when SceneCount.scenename moves through
 * Oceania, Antarctica, Africa, Europe and Asia. The start flag flips at each step, so each switch
 * fires once and only in that order. count is never reset, so the thresholds of later levels are
 * compared against the running total from all levels.
 */
using UnityEngine;
using System.Collections;

public class MODcreate : MonoBehaviour {
	public GameObject[] mod;
	public Transform myfloor;
	int x,count;
	/// <summary>
	/// second is a float, so 50/second is float division. With 2, Mathf.Ceil(25) lets spawning go
	/// on while count is at most 25.
	/// </summary>
	public float second = 2f;
	bool start = true;
	int[] myarray = new int[10];

	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;
		SceneCount.scenename = "Oceania";
	}

	void floor()
	{ 
		// Uses whatever x the caller set last, so x must be assigned before each call.
		GameObject clone = Instantiate(mod[x],transform.position,transform.rotation) as GameObject;
		clone.transform.parent = myfloor.transform;
		count++;
	}
	
	void Update () {
		if(SceneCount.scenename == "Oceania" && start)
		{
			StartCoroutine("LV1");
			start = false;
		}

		if(SceneCount.scenename == "Antarctica" && !start)
		{
			StopCoroutine("LV1");
			StartCoroutine("LV2");
			start = true;
		}

		if(SceneCount.scenename == "Africa" && start)
		{
			StopCoroutine("LV2");
			StartCoroutine("LV3");
			start = false;
		}

		if(SceneCount.scenename == "Europe" && !start)
		{
			StopCoroutine("LV3");
			StartCoroutine("LV4");
			start = true;
		}

		if(SceneCount.scenename == "Asia" && start)
		{
			StopCoroutine("LV4");
			StartCoroutine("LV5");
			start = false;
		}
	}

	IEnumerator LV1()
	{
		// Once count passes the threshold, nothing more spawns, but the loop keeps running and
		// waiting.
		if(count<=Mathf.Ceil(50/second))
		{
			x = Random.Range (0,35);
			floor();
		}
		yield return new WaitForSeconds (second);
		StartCoroutine("LV1");
	}

	IEnumerator LV2()
	{
		// With second = 2 the threshold is 20. If LV1 has already pushed count past 20, this goes
		// straight to the else branch.
		if(count<=Mathf.Ceil(40/second))

		{
			x = Random.Range (0,41);
			floor();
			yield return new WaitForSeconds (second);
			
			myarray[0] = 42;
			myarray[1] = 44;
			myarray[2] = 47;
			// Length-7 is 3, so only indices 0..2 are picked: 42, 44 or 47.
			x = myarray [Random.Range (0,myarray.Length-7)];
			floor();
			yield return new WaitForSeconds (second);
		}
		else
		{
			x = Random.Range (48,53);//48~52
			floor();
			yield return new WaitForSeconds (second);
			
			x = Random.Range (0,35);
			floor();
			yield return new WaitForSeconds (second);
		}
		StartCoroutine("LV2");
	}

	IEnumerator LV3()
	{
		if(count<=Mathf.Ceil(50/second))

		{
			x = Random.Range (0,38);
			floor();
			yield return new WaitForSeconds (second);
		}
		else
		{
			x = Random.Range (48,56);
			floor();
			yield return new WaitForSeconds (second);
			
			x = Random.Range (48,56);
			floor();
			yield return new WaitForSeconds (second);
			
			x = Random.Range (48,56);
			floor();
			yield return new WaitForSeconds (second);
			
			x = Random.Range (48,56);
			floor();
			yield return new WaitForSeconds (second);

			myarray[0] = 36;
			myarray[1] = 38;
			myarray[2] = 40;
			myarray[3] = 43;
			myarray[4] = 45;
			// Length-5 is 5, so one of the five values written just above is picked.
			x = myarray [Random.Range (0,myarray.Length-5)];
			floor();
			yield return new WaitForSeconds (second);
		}
		StartCoroutine("LV3");
	}

	IEnumerator LV4()
	{
		if(count<=Mathf.Ceil(80/second))

		{
			x = Random.Range (0,56);
			floor();
			yield return new WaitForSeconds (second);
			
			x = Random.Range (0,56);
			floor();
			yield return new WaitForSeconds (second);
			
			x = Random.Range (0,56);
			floor();
			yield return new WaitForSeconds (second);
			
			x = Random.Range (0,56);
			floor();
			yield return new WaitForSeconds (second);

			myarray[0] = 56;
			myarray[1] = 57;
			myarray[2] = 64;
			myarray[3] = 65;
			myarray[4] = 68;
			myarray[5] = 69;
			myarray[6] = 70;
			myarray[7] = 71;
			// Length-2 is 8, so any of all eight entries, 56 through 71, can be chosen.
			x = myarray [Random.Range (0,myarray.Length-2)];
			floor();
			yield return new WaitForSeconds (second);
		}
		else
		{
			myarray[0] = 58;
			myarray[1] = 59;
			myarray[2] = 62;
			myarray[3] = 63;
			myarray[4] = 64;
			myarray[5] = 65;
			// Length-4 is 6, so indices 0..5 are used, and all of them were just rewritten.
			x = myarray [Random.Range (0,myarray.Length-4)];
			floor();
			yield return new WaitForSeconds (second);
			
			x = Random.Range (68,74);
			floor();
			yield return new WaitForSeconds (second);
		}
		StartCoroutine("LV4");
	}

	IEnumerator LV5()
	{
		// Range(0,74) yields 0..73, so mod must hold at least 74 prefabs.
		x = Random.Range(0,74);
		floor();
		yield return new WaitForSeconds (second);

		StartCoroutine("LV5");
	}
}
