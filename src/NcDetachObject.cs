/*
 * Create attaches this component to a parent and records a linked object; runtime speed changes
 * are forwarded to that linked object.
 */
using UnityEngine;

public class NcDetachObject : NcEffectBehaviour 
{ 
	public GameObject m_LinkGameObject = null;
	public static NcDetachObject Create( GameObject parentObj, GameObject linkObject ) 
	{
		NcDetachObject script = parentObj.AddComponent< NcDetachObject >();
		script.m_LinkGameObject = linkObject;
		return script;
	} 

	public override void OnUpdateEffectSpeed( float fSpeedRate, bool bRuntime )
	{
		if( bRuntime )
			NcEffectBehaviour.AdjustSpeedRuntime( m_LinkGameObject, fSpeedRate );
	} 
}
