/*
 * Stages a boss entrance. For 5 seconds it shows bossAsia, slides it forward and starts camMove
 * every frame. Copy spawns the earthwave prefab at this position after 6 seconds. At 20 seconds
 * both bossAsia and ex are destroyed.
 */
using UnityEngine;
using System.Collections;

public class example : MonoBehaviour {
	public Transform A;
	public Transform B;
	bool open ; 
	float timer ;  
	public GameObject bossAsia;
	public GameObject ex;
	public GameObject earthwave; 
	public GameObject cam;  
	public float smooth = 10f;
    private float speed = 1.0f; 


    IEnumerator Start() {

       StartCoroutine(Copy(6));
       yield return new WaitForSeconds(6);
    }
	
	void Update () { 
        timer += Time.deltaTime;

        if (timer < 5 && !open) {
			bossAsia.SetActive (true);	
			bossAsia.transform.Translate(0, 0, 0.125f * Time.deltaTime);
			StartCoroutine ("camMove" ); 
		} 
        if (timer >= 20) {			 
			Destroy(bossAsia); 
			Destroy(ex); 
		} 
    } 


     IEnumerator Copy( float w)
    {
        yield return new WaitForSeconds(6);
         Instantiate(earthwave, transform.position, Quaternion.identity);
     } 

     /// <summary>
     /// Shakes the camera between x = 0.02 and x = -0.02 at height 24, one step every 0.1 seconds.
     /// </summary>
     IEnumerator camMove() {
         yield return new WaitForSeconds(0.1f);
         cam.transform.position = new Vector3 (0.02f, 24, 0);
         yield return new WaitForSeconds(0.1f);
         cam.transform.position = new Vector3 (-0.02f, 24, 0);
         // Restarting itself keeps each started shake looping indefinitely, even after the
         // 5-second window ends.
         StartCoroutine ("camMove" ); 
         
    }

}
