/*
 * While the button is held and the player is alive, places finger at the camera ray's hit x and z
 * times sensitivity, at y 0, and turns obj to face it.
 */
using UnityEngine;

public class rotate : MonoBehaviour {
	public Transform finger;
	public Transform obj;

	public float sensitivity;
	private float axisX = 0;
	private float axisY = 0;
	
	private float cXY = 0;
	
	
	private Vector3 lastPos;

	private float distanceX = 0;

	public GameObject plane;

	private bool mousepress=false;
	private bool mousemove=false;
	
	void Update ()
	{
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;

		if (Physics.Raycast(ray,out hit,1000f)){
			if (Input.GetMouseButton (0) && RotateAround.isdead==false) {				
				finger.position = new Vector3(hit.point.x*sensitivity, 0, hit.point.z*sensitivity);
				obj.LookAt (finger.position);
			}
		}
}
}
