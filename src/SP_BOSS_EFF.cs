using UnityEngine;

public class SP_BOSS_EFF : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0f,50f*Time.deltaTime,0f);
	}
}
