/*
 * Drives one play session by level time. Update switches the region at 50, 110, 190 and 310
 * seconds: it retextures the shared player, background, earth, center and floor materials,
 * publishes the region in the static scenename and changes the music. Background coroutines are
 * started and stopped at these switches. bosscreate polls the clock on its own to stage bosses
 * with warnings. Once RotateAround.isdead turns true, region changes stop, the death panel is
 * shown and boss polling ends.
 */
using UnityEngine;
using System.Collections;
public class SceneCount : MonoBehaviour 
{
	public GameObject player;
	public GameObject circle;

	public GameObject BGplane;
	public GameObject ocbird;
	public GameObject gamepannel;
	public GameObject paubtn;

	public Material playerMat;
	public Material BGMat;
	public Material EarthMat;
	public Material CenterMat;

	public GameObject warning;
	public Material[] floorMat;
	public GameObject[] deobj;
	public GameObject[] boss;

	public Texture[] playerPic;
	public Texture[] centerPic;
	public Texture[] BGPic;
	public Texture[] floorPic;

	public AudioClip[] FSX;
	
	bool bossstart=true;
	/// <summary>
	/// Flips at each music switch so that musicswitch accepts only one change per one-second
	/// window. It starts true, which is the value the switch to Antarctica expects.
	/// </summary>
	bool music=true;

	/// <summary>
	/// Latches the death handling so the pause button is hidden, the panel shown and deobj[0] and
	/// deobj[1] destroyed once, not on every frame.
	/// </summary>
	bool pau;
	bool afbg;
	bool spbg;

	public static string scenename;

	void Start () 
	{		
		StartCoroutine("bosscreate");
		rotate_Y.move=true;
		scenename = "Oceania";
		playerMat.mainTexture = playerPic[1];
		BGMat.mainTexture = BGPic[8];
		Instantiate(ocbird,new Vector3(-5f,8.7f,2.7f),Quaternion.Euler(0f,-70f,180f));
		StartCoroutine("OCBG");
		EarthMat.mainTexture = BGPic[2];
		CenterMat.mainTexture = centerPic[0];
		// Only the first three floor materials are retextured, here and at each region switch, so
		// floorMat needs at least three entries.
		for(int i = 0; i < 3; i++)
		{
			floorMat[i].mainTexture = floorPic[2];
		}
	}
	
	void Update () 
	{
		if(RotateAround.isdead==true && pau==false)
		{
			paubtn.SetActive(false);
			gamepannel.SetActive(true);
			Destroy(deobj[0]);
			Destroy(deobj[1]);
			pau = true;
		}
		if(RotateAround.isdead == false){
			
			// Each window is one second wide, so this branch runs on every frame inside it. The
			// music and afbg flags keep the music change and the Africa pulse from firing more
			// than once.
			if(Time.timeSinceLevelLoad>=50f && Time.timeSinceLevelLoad <=51f){
				scenename = "Antarctica";
				Destroy(GameObject.FindGameObjectWithTag("ocbird"));
				playerMat.mainTexture = playerPic[0];
				EarthMat.mainTexture = BGPic[1];
				CenterMat.mainTexture = centerPic[1];
				StopCoroutine("OCBG");
				StartCoroutine("SPBG");
				for(int i = 0; i < 3; i++)
				{
					floorMat[i].mainTexture = floorPic[1];
				}
				// StartCoroutine runs musicswitch up to its first yield straight away, so it still
				// sees music == true and picks FSX[2]. Setting music to false afterwards makes
				// later frames in this window fail its Antarctica check. Africa, Europe and Asia
				// repeat this with false, true and false.
				StartCoroutine("musicswitch");
				music=false;
			}
			if(Time.timeSinceLevelLoad>=110f && Time.timeSinceLevelLoad <=111f){
				scenename = "Africa";
				playerMat.mainTexture = playerPic[3];
				BGMat.mainTexture = BGPic[9];
				EarthMat.mainTexture = BGPic[4];
				StopCoroutine("SPBG");
				// afbg stays true after the first frame, so AFBG starts once even though this
				// block runs for the whole second.
				if(afbg==false){
				afbg=true;
				StartCoroutine("AFBG");}
				CenterMat.mainTexture = centerPic[2];
				for(int i = 0; i < 3; i++)
				{
					floorMat[i].mainTexture = floorPic[12];
				}
				StartCoroutine("musicswitch");
				music=true;
			}
			if(Time.timeSinceLevelLoad>=190f && Time.timeSinceLevelLoad <=191f){
				StopCoroutine("AFBG");
				scenename = "Europe";
				playerMat.mainTexture = playerPic[2];
				BGMat.mainTexture = BGPic[10];
				EarthMat.mainTexture = BGPic[0];
				CenterMat.mainTexture = centerPic[3];
				for(int i = 0; i < 3; i++)
				{
					floorMat[i].mainTexture = floorPic[0];
				}
				StartCoroutine("musicswitch");
				music=false;
			}

			if(Time.timeSinceLevelLoad>=310f && Time.timeSinceLevelLoad <=311f){
				scenename = "Asia";
				playerMat.mainTexture = playerPic[4];
				BGMat.mainTexture = BGPic[11];
				EarthMat.mainTexture = BGPic[3];
				CenterMat.mainTexture = centerPic[4];
				for(int i = 0; i < 3; i++)
				{
					floorMat[i].mainTexture = floorPic[3];
				}
				StartCoroutine("musicswitch");
				music=true;
			}
		}
	}

	/// <summary>
	/// While the region is Antarctica, cycles the background through BGPic 5, 6, 7, 6 at 0.5 s
	/// each, a 2 s loop. Update stops it by name at the Africa switch.
	/// </summary>
	IEnumerator SPBG()//배경 프레임
	{
		for(int i =0; i<3 ; i++)
		{
			if(scenename == "Antarctica"){
				BGMat.mainTexture = BGPic[5];
				yield return new WaitForSeconds(0.5f);
				BGMat.mainTexture = BGPic[6];
				yield return new WaitForSeconds(0.5f);
				BGMat.mainTexture = BGPic[7];
				yield return new WaitForSeconds(0.5f);
				BGMat.mainTexture = BGPic[6];
				yield return new WaitForSeconds(0.5f);}
			// This leaves i at 1, so the loop condition always holds and the cycle goes on until
			// the coroutine is stopped.
			i=0;i++;
		}
	}

	/// <summary>
	/// Three steps of +0.008 on each axis, then three of -0.008, 0.3 s apart. Each 1.8 s cycle ends
	/// at the starting scale and then starts a fresh instance by name, which StopCoroutine("OCBG")
	/// can still reach.
	/// </summary>
	IEnumerator OCBG()//배경 확대 축소
	{
		float sec = 0.3f;
		float scale = 0.008f;
		
		BGplane.transform.localScale += new Vector3(scale,scale,scale);
		yield return new WaitForSeconds(sec);
		BGplane.transform.localScale += new Vector3(scale,scale,scale);
		yield return new WaitForSeconds(sec);
		BGplane.transform.localScale += new Vector3(scale,scale,scale);
		yield return new WaitForSeconds(sec);
		
		BGplane.transform.localScale -= new Vector3(scale,scale,scale);
		yield return new WaitForSeconds(sec);
		BGplane.transform.localScale -= new Vector3(scale,scale,scale);
		yield return new WaitForSeconds(sec);
		BGplane.transform.localScale -= new Vector3(scale,scale,scale);
		yield return new WaitForSeconds(sec);
		
		StartCoroutine("OCBG");
	}
	IEnumerator AFBG()//배경 확대 축소
	{
		float sec = 0.3f;
		float scale = 0.008f;
		
		BGplane.transform.localScale += new Vector3(scale,scale,scale);
		yield return new WaitForSeconds(sec);
		BGplane.transform.localScale += new Vector3(scale,scale,scale);
		yield return new WaitForSeconds(sec);
		BGplane.transform.localScale += new Vector3(scale,scale,scale);
		yield return new WaitForSeconds(sec);
		
		BGplane.transform.localScale -= new Vector3(scale,scale,scale);
		yield return new WaitForSeconds(sec);
		BGplane.transform.localScale -= new Vector3(scale,scale,scale);
		yield return new WaitForSeconds(sec);
		BGplane.transform.localScale -= new Vector3(scale,scale,scale);
		yield return new WaitForSeconds(sec);
		
		StartCoroutine("AFBG");
	}

	/// <summary>
	/// Each pass checks the boss windows, waits 0.3 s and starts a new pass, so a poll normally
	/// lands inside each 0.4 s window. The long waits after a hit push the next poll past that
	/// window.
	/// </summary>
	IEnumerator bosscreate()//보스 출현
	{
		if(RotateAround.isdead==false){
			// Boss 0 comes at 25 s: a warning, the boss after 2.5 s, then the circle hidden for 20
			// s.
			if(Time.timeSinceLevelLoad>=25f && Time.timeSinceLevelLoad <=25.4f){
				Instantiate(warning,Vector3.zero,Quaternion.identity);
				yield return new WaitForSeconds(2.5f);
				boss[0].SetActive(true);
				yield return new WaitForSeconds(0.1f);
				circle.SetActive(false);
				yield return new WaitForSeconds(20f);
				circle.SetActive(true);
			}
			
			if(Time.timeSinceLevelLoad>=90f && Time.timeSinceLevelLoad <=90.4f){
				Instantiate(warning,Vector3.zero,Quaternion.identity);
				yield return new WaitForSeconds(3.5f);
				Instantiate(deobj[2],new Vector3(0f,6.5f,0f),Quaternion.identity);
				boss[2].SetActive(true);
				yield return new WaitForSeconds(1f);
				circle.SetActive(false);
				yield return new WaitForSeconds(2f);
				Destroy(GameObject.Find("SP_BOSS(Clone)"));
				yield return new WaitForSeconds(11f);
				Destroy(GameObject.Find("SP_BOSS_2(Clone)"));
				circle.SetActive(true);
			}
			
			if(Time.timeSinceLevelLoad>=165f && Time.timeSinceLevelLoad <=165.4f){
				boss[4].SetActive(true);
			}
			
			if(Time.timeSinceLevelLoad>=280f && Time.timeSinceLevelLoad <=280.4f){
				Instantiate(warning,Vector3.zero,Quaternion.identity);
				yield return new WaitForSeconds(3.5f);
				boss[3].SetActive(true);
				yield return new WaitForSeconds(0.15f);
				circle.SetActive(false);
				yield return new WaitForSeconds(20.5f);
				circle.SetActive(true);			
			}
			
			if(Time.timeSinceLevelLoad>=420f && Time.timeSinceLevelLoad <=420.4f){
				Instantiate(warning,Vector3.zero,Quaternion.identity);
				yield return new WaitForSeconds(3.5f);
				boss[5].SetActive(true);
				yield return new WaitForSeconds(0.15f);
				circle.SetActive(false);
				yield return new WaitForSeconds(20.5f);
				circle.SetActive(true);			
			}
			
			yield return new WaitForSeconds(0.3f);
			
			StartCoroutine("bosscreate");
		}else{StopCoroutine("bosscreate");
			Destroy(GameObject.FindGameObjectWithTag("UI"));
		}
	}
	
	IEnumerator musicswitch()//배경음악
	{
		if(scenename == "Antarctica" && music==true) {
			GetComponent<AudioSource>().enabled=false;
			GetComponent<AudioSource>().clip = FSX[2];
			GetComponent<AudioSource>().enabled=true;
		}if(scenename == "Africa" && music==false) {
			GetComponent<AudioSource>().enabled=false;
			GetComponent<AudioSource>().clip = FSX[3];
			GetComponent<AudioSource>().enabled=true;
		}if(scenename == "Europe" && music==true) {
			GetComponent<AudioSource>().enabled=false;
			GetComponent<AudioSource>().clip = FSX[4];
			GetComponent<AudioSource>().enabled=true;
		}if(scenename == "Asia" && music==false) {
			GetComponent<AudioSource>().enabled=false;
			GetComponent<AudioSource>().clip = FSX[5];
			GetComponent<AudioSource>().enabled=true;
		}
		// The region checks run before this wait, inside the StartCoroutine call itself, which is
		// what lets Update flip music right after starting it.
		yield return new WaitForSeconds(0.1f);
	}
}
