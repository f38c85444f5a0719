/*
 * Subclass of NcEffectBehaviour whose Unity callbacks are all empty.
 */
using UnityEngine;
 
public class EffectScriptSample : NcEffectBehaviour 
{
	void Awake()
	{
	}
	
	void Start ()
	{	
	}
	
	void Update ()
	{
	}
		
	void FixedUpdate()
	{	
	}
	
	public void LateUpdate ()
	{
	}
	
	// 에디터 전용. 
	void OnDrawGizmos()
	{
	}
}
