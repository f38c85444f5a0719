/*
 * Spins plane about y by the first touch's vertical drag while the static move flag is set.
 */
using UnityEngine;

public class rotate_Y : MonoBehaviour {

	public GameObject plane;
	public static float sensetive = 1f;
	public static bool move = true;

	// Use this for initialization
	void Start () {
	
	}

	int count = 0;
	private Vector3 touchposition;
	private float spd = 1.7f;

	void Update () {
		if (Input.touchCount > 0) {
			count += Input.touchCount;
				}

		if (move==true && Input.touchCount > 0 ) {
				if (Input.GetTouch(0).phase == TouchPhase.Moved) { // 회전하기
					touchposition=(Input.GetTouch (0).deltaPosition);
					// With sensetive at 1, a 10-pixel upward drag turns it by -17 degrees.
					plane.transform.Rotate(0f, -touchposition.y * sensetive * spd, 0f);
				}
		}
	}
}
