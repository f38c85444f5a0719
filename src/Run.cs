/*
 * Swaps the main texture to match SceneCount.scenename and scrolls its horizontal offset to
 * animate a sprite sheet. Update chooses the texture and applies the offset every frame, while the
 * Action coroutine steps the offset every anispd seconds.
 */
using UnityEngine;
using System.Collections;

public class Run : MonoBehaviour {

	Vector2 spriteSheetOffset;
	public Texture2D[] maintex;
	// Use this for initialization
	void Start () {
		StartCoroutine("Action");
	}
	
	// Update is called once per frame
	void Update () {
		
		if(SceneCount.scenename =="Oceania")
		{
			renderer.material.mainTexture =maintex[0];
		}else if(SceneCount.scenename =="Antarctica")
		{
			renderer.material.mainTexture =maintex[1];
		}else if(SceneCount.scenename =="Africa")
		{
			renderer.material.mainTexture =maintex[2];
		}else if(SceneCount.scenename =="Europe")
		{
			renderer.material.mainTexture =maintex[3];
		}else if(SceneCount.scenename =="Asia")
		{
			renderer.material.mainTexture =maintex[4];
		}


		// If scenename matches none of the five names, the texture is left as it was and only the
		// offset is updated.
		spriteSheetOffset = new Vector2(movement,0);
		
		renderer.material.SetTextureOffset("_MainTex",spriteSheetOffset);
	} 
	float movement;
	public float anispd = 0.8f;
	IEnumerator Action()
	{
		int i = 0;
		// i is reset at 2 before it is increased, so the loop never ends.
		while(i<=2)
		{
			
			// The offset goes 0.25, then 0.5, which resets to 0, then 0.25 again, so two frames
			// alternate.
			movement += 0.25f;
			if(movement >= 0.5f)
			{
				movement =0f;
			}
			if(i==2)
			{i=0;}
			yield return new WaitForSeconds(anispd);
			i++;
		}
	}
}
