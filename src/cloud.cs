using UnityEngine;

public class cloud : MonoBehaviour {

	float timer ;  
	public GameObject ice ; 
    bool stopped;
	private float speed = 0.5f; 
	// Use this for initialization
	void Start () {
		} 
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
	 
         // Moves forward 0.5 units per second for the first 3 s, then stops; ice is removed at 6
         // s.
         if (!stopped) {
            transform.Translate(0, 0, speed * Time.deltaTime);  

            if (timer >= 3) {
                stopped = true;
            }

		} 

        if (timer >= 6) {   
            Destroy(ice);  
        }
		
	} 
	}
