using UnityEngine;

public class cloud : MonoBehaviour {

	float timer ;  
	public GameObject ice ; 
    bool clound;
	private float y = 0.5f; 
	// Use this for initialization
	void Start () {
		} 
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
	 
         // Moves forward 0.5 units per second for the first 3 s, then stops; ice is removed at 6
         // s.
         if (!clound) {
            transform.Translate(0, 0, y * Time.deltaTime);  

            if (timer >= 3) {
                clound = true;
            }

		} 

        if (timer >= 6) {   
            Destroy(ice);  
        }
		
	} 
	}
