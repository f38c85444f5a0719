using System;
using UnityEngine;

[Serializable]
public partial class CameraMouse : MonoBehaviour
	{
public Transform ObjectToFollowMouse;
Camera g_camera;
Transform g_camTransform;

public void  Awake (){
	g_camera = Camera.main;   				//Get the camera
	g_camTransform = g_camera.transform; 	//Recover the transform of the camera.
}

public void  Start (){
	
}

public void  Update (){
	if (ObjectToFollowMouse == null)
		return;		//We don't do anything if the ObjectToFollowMouse is null.
	Vector3 mousePos = Input.mousePosition;	//Get the mouse position in screen coordinates.
	//Set the position of our object to the camera position + the mouse position (the mouse coordinates have been transformed to world space).
	Vector3 pos = g_camera.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y, ObjectToFollowMouse.position.z + Mathf.Abs(g_camTransform.position.z)));
	ObjectToFollowMouse.transform.position = pos;
}

public void  Main (){}

}
