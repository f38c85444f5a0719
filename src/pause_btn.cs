using UnityEngine;

public class pause_btn : MonoBehaviour {

	public GameObject pausepanel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick(){
		rotate_Y.move = false;
			Time.timeScale =0f;
			gameObject.SetActive(false);
			pausepanel.SetActive(true);
	}
}
