/*
 * Fills a slider once per region. Each switch seen in SceneCount.scenename resets the bar,
 * recolors it, changes the ball sprite and sets the per-second increment, which wait adds every
 * second while the player is alive.
 */
using UnityEngine;
using System.Collections;

public class TimeBarManager : MonoBehaviour {

	public UISprite TimeLine;
	public UISprite Ball;

	float time;
	/// <summary>
	/// Alternates with each region so each branch fires once, on the first physics step after the
	/// switch.
	/// </summary>
	bool control;
	/// <summary>
	/// Region lengths in seconds, matching SceneCount's switch gaps. For example, 1/50 = 0.02 per
	/// second fills Oceania's bar in 50 s.
	/// </summary>
	float[] second = new float[5]{50f,60f,80f,120f,150f};

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(wait());
	}
	
	void FixedUpdate () 
	{
		if(SceneCount.scenename == "Oceania"&& control ==false)
		{
			TimeLine.GetComponent<UISprite>().color = new Color(1f,0.6f,0.2f,1f);
			TimeLine.GetComponent<UISlider>().value = 0f;
			Ball.spriteName = "OC_Earth_02";

			time = (1f/second[0]);
			control =true;
		}

		if(SceneCount.scenename == "Antarctica"&& control ==true)
		{
			TimeLine.GetComponent<UISprite>().color = new Color(0f,0.84f,1f,1f);
			TimeLine.GetComponent<UISlider>().value = 0f;
			Ball.spriteName = "AP_earth";

			time = (1f/second[1]);
			control =false;
		}

		if(SceneCount.scenename == "Africa"&& control ==false)
		{
			TimeLine.GetComponent<UISprite>().color = new Color(1f,0f,0f,1f);
			TimeLine.GetComponent<UISlider>().value = 0f;
			Ball.spriteName = "AF_Earth";

			time = (1f/second[2]);
			control =true;
		}

		if(SceneCount.scenename == "Europe"&& control ==true)
		{
			TimeLine.GetComponent<UISprite>().color = new Color(0.48f,0.96f,0f,1f);
			TimeLine.GetComponent<UISlider>().value = 0f;
			Ball.spriteName = "EU_earth1";

			time = (1f/second[3]);
			control =false;
		}

		if(SceneCount.scenename == "Asia"&& control ==false)
		{
			TimeLine.GetComponent<UISprite>().color = new Color(1f,0.42f,0.68f,1f);
			TimeLine.GetComponent<UISlider>().value = 0f;
			Ball.spriteName = "Asia_Ball";

			time = (1f/second[4]);
			control =true;
		}
	}

	IEnumerator wait()
	{
		if(RotateAround.isdead==false)
		{
			TimeLine.GetComponent<UISlider>().value += time;
			yield return new WaitForSeconds(1f);
			StartCoroutine(wait());
		}
	}

}
