/*
 * Removes its own game object as soon as Awake runs.
 */
using UnityEngine;


public class NcDontActive : NcEffectBehaviour 
{
	void Awake () 
	{
		Destroy( gameObject );
	}

	void OnEnable(){}
}
