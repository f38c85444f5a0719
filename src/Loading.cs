/*
 * Resets the shared speed values and then loads a scene in the background, chosen by the static
 * scenename.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	public static string scenename;
	AsyncOperation async;
	
	void Awake()
	{
		floor_type.runspd = 1f;
		rotate_Y.sensetive = 1f;
	}

	void Start() {
		StartCoroutine(loadScene());
	}

	void Update()
	{
	}

	IEnumerator loadScene()
	{
		// "main" loads build index 1 and "teaching" loads build index 2. Any other value loads
		// nothing.
		if(scenename == "main")
		{
			async = Application.LoadLevelAsync(1);
			yield return async;
		}

		if(scenename == "teaching")
		{
			async = Application.LoadLevelAsync(2);
			yield return async;
		}
	}

	
}
