/*
 * On its first Update, destroys the spikes if the player is dead. It activates five spikes when
 * the UTC second leaves remainder 1 when divided by 3 and more than 3 s of level time have passed.
 * Either way it then removes itself.
 */
using UnityEngine;

public class trap_control : MonoBehaviour {
	public GameObject[] spiked;
	float Systemtime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (RotateAround.isdead==true) 
		{
			for (int i = 0; i < spiked.Length; i++) {
				Destroy (spiked [i]);
			}
		} 
		Systemtime = System.DateTime.UtcNow.Second;
		if (Systemtime%3==1 && Time.timeSinceLevelLoad > 3f) {
						spiked [0].SetActive (true);
						spiked [1].SetActive (true);
						spiked [2].SetActive (true);
						spiked [3].SetActive (true);
						spiked [4].SetActive (true);
						Destroy (this);
				} else {
					Destroy (this);
				}
	}
}
