/*
 * Turns the center object about Y by the angle the pointer sweeps around it. A press records the
 * start angle, each drag frame applies the stored total plus the current sweep, and release adds
 * that sweep to the stored total.
 */
using UnityEngine;

public class FingerMove : MonoBehaviour {
 public GameObject center;
	private float angle;
	private float recordAngle,dragAngle,downAngle=0;
	private Quaternion rotation=Quaternion.identity;
	// Use this for initialization
	void Start () {


	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDrag()
	{
		angle = angleCount();
				dragAngle = angle - downAngle;
				// The sum is negated, so a counterclockwise sweep in XZ gives a negative yaw.
				rotation.eulerAngles=new Vector3(0,0-(recordAngle+dragAngle),0);
				center.transform.rotation = rotation;//被控物體之方向
			
	
	}
	void OnMouseDown()
	{
		 downAngle=angleCount();

	}
	void OnMouseUp()
	{
	
		recordAngle =recordAngle+dragAngle;
	}
	float angleCount()
	{
		// Atan2 returns -180..180 degrees of this object around center in the XZ plane. Negative
		// results are shifted up, so -90 becomes 270 and the result stays in 0..360.
		float ang = Mathf.Atan2(transform.position.z-center.transform.position.z,transform.position.x-center.transform.position.x)*Mathf.Rad2Deg;
		float f;
		if(ang<0)
		{
		f = 360+ang;
		}else
		{
		f = ang;
		}
		return f;

	}
}
