/*
 * Fades the material alpha from 255 by 6 per physics step, about 43 steps, then resets it to
 * opaque.
 */
using UnityEngine;

public class shinney : MonoBehaviour
{

	float alpha = 255f;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	void FixedUpdate ()
	{
		if (alpha >= 0f) {
						alpha -= 6f;} else
						alpha = 255f;
		
		renderer.material.color = new Color (1f, 1f, 1f, alpha / 255);
	}
}
