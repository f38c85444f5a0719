using UnityEngine;

public class Finger_Partical : MonoBehaviour {
	public GameObject partical;
	private Vector3 myfinger;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit, 1000))
		{
			if(Input.GetMouseButtonDown(0))
			{
				myfinger = new Vector3(hit.point.x,hit.point.y,-0.8f);
				Instantiate (partical,myfinger , Quaternion.identity);
			}
		}
	}
}
