using UnityEngine;

public class rotateearth : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (0,1f*Time.deltaTime,0);
	}
}
