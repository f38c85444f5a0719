using UnityEngine;

public class Modcontrol : MonoBehaviour {
	public GameObject[] wall;
	int count;
	int[] flooroff=new int[6];
	
	// Use this for initialization
	void Start () {
		for (int i =0;i<6;i++)
		{
			flooroff[i] = Random.Range(0,wall.Length-1);
			if(count<2)
			{
				Destroy(wall[flooroff[i]]);
				count++;
			}
		}
		Destroy (this,1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
