using UnityEngine;

public class TeachBtnMgr : MonoBehaviour {
	public GameObject[] btn;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("done") == 1) {
			btn[0].SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (TeachingMOD.compelete) {
			rotate_Y.move = false;
			btn[0].SetActive(true);
			PlayerPrefs.SetInt("done",1);
			Time.timeScale=0f;
		}
	}
}
