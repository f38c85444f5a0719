using UnityEngine;

public class FingerMove : MonoBehaviour {
 public GameObject center;
	private float angle;
	private float recordAngle,i,flash=0;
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
				i = angle - flash;
				rotation.eulerAngles=new Vector3(0,0-(recordAngle+i),0);
				center.transform.rotation = rotation;//被控物體之方向
			
	
	}
	void OnMouseDown()
	{
		 flash=angleCount();

	}
	void OnMouseUp()
	{
	
		recordAngle =recordAngle+i;
	}
	float angleCount()
	{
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
