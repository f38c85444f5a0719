/*
 * Runs a tutorial, then endlessly spawns rings of floor pieces. Start places teachpre[0] and, 6
 * seconds later, Update places teachpre[1]. Once badfloordead.dead is set, the player is spawned
 * and createTime places twelve random floors every sec seconds. Tpcreate inserts two TP_floor
 * pieces whenever TPcount is 0, and OverScene lowers that count again. Every clone is parented
 * under myfloor. The static movenow is cleared when a tutorial piece appears and set again while
 * the mouse button is held.
 */
using UnityEngine;
using System.Collections;

public class Institate : MonoBehaviour {
	public Transform myfloor;
	public int maxfloor=20;
	public Transform[] CreatePos;
	public Transform[] floor;
	/// <summary>
	/// Holds one random floor index per spawn slot. There are twelve entries, one for each
	/// CreatePos slot.
	/// </summary>
	private int[] num = new int[12];
	public Transform[] TP_floor;
	public Transform[] teachpre;
	public GameObject player;
	public float minsec;
	public float maxsec;
	private int fname;
	public static int floorcount;
	float[] Info;
	float sec;
	int x;
	bool teach=true,badfloor,teachend;
	public static int TPcount;
	public static bool restart;
	public static bool movenow=true;
	void Start()
	{
		teachlevel_good ();

	}
	
	 void teachlevel_good()
	{
		Transform clone = Instantiate(teachpre[0],CreatePos[0].position+new Vector3(0,0,0.4f),Quaternion.Euler(0,CreatePos[0].rotation.y-180,0)) as Transform;
		clone.parent = myfloor.transform;
		StartCoroutine ("time_stop");
	}
	IEnumerator time_stop()
	{
		// The zero-second wait pushes the clearing of movenow to the next frame, so Update's mouse
		// check in this frame does not undo it.
		yield return new WaitForSeconds(0);
		movenow = false;
		yield return new WaitForSeconds(6f);
		badfloor =true;
	}
	void Update () {
		if(Input.GetMouseButton(0))
		{
			movenow = true;
		}
		// badfloor is cleared right away, so the second tutorial piece is placed only once.
		// teachend then arms the step that follows.
		if(badfloor)
		{
			teachend = true;
			badfloor = false;
			Transform clone1 = Instantiate(teachpre[1],CreatePos[7].position-new Vector3(0,0,0.4f),Quaternion.Euler(0,CreatePos[7].rotation.y+30,0)) as Transform;
			clone1.parent = myfloor.transform;
			movenow = false;
		}
		// Clearing teachend makes this branch run once, so only one player is spawned and one
		// createTime loop is started.
		if(teachend &&badfloordead.dead)
		{
			restart = true;
			Instantiate(player,new Vector3(0,-0.1f,3.3f),Quaternion.Euler(0,-180,0));
			StartCoroutine("createTime");
			teachend = false;
		}
		// TPcount goes up inside Tpcreate before the next frame, so this check starts it only once
		// per empty cycle. It needs at least 3 seconds since the level loaded.
		if(!teachend && badfloordead.dead && TPcount == 0 &&Time.timeSinceLevelLoad>=3)
		{
			StartCoroutine("Tpcreate");
		}
		
		// These values are rerolled every frame, so createTime and Tpcreate use the values from
		// the last frame before they run. Range(0,17) gives 0..16, so floor needs at least 17
		// entries. x is 0..11, matching the twelve slots.
		for(int i =0;i<num.Length;i++)
		{
			num[i]= Random.Range(0,17);
		}
		x = Random.Range(0,12);	
		sec = Random.Range (minsec,maxsec);

	}

	IEnumerator createTime()
	{
		yield return new WaitForSeconds (sec);	
		// Slot i is yawed by -180 + 30·i degrees. Slot 0 gets -180, slot 6 gets 0, and slot 11
		// gets +150.
		Transform clone = Instantiate(floor[num[0]],CreatePos[0].position,Quaternion.Euler(0,CreatePos[0].rotation.y-180,0)) as Transform;
		clone.parent = myfloor.transform;
		
		Transform clone2 = Instantiate(floor[num[1]],CreatePos[1].position,Quaternion.Euler(0,CreatePos[1].rotation.y-150,0)) as Transform;
		clone2.parent = myfloor.transform;
		
		Transform clone3 = Instantiate(floor[num[2]],CreatePos[2].position,Quaternion.Euler(0,CreatePos[2].rotation.y-120,0)) as Transform;
		clone3.parent = myfloor.transform;
		
		Transform clone4 = Instantiate(floor[num[3]],CreatePos[3].position,Quaternion.Euler(0,CreatePos[3].rotation.y-90,0)) as Transform;
		clone4.parent = myfloor.transform;
		
		Transform clone5 = Instantiate(floor[num[4]],CreatePos[4].position,Quaternion.Euler(0,CreatePos[4].rotation.y-60,0)) as Transform;
		clone5.parent = myfloor.transform;
		
		Transform clone6 = Instantiate(floor[num[5]],CreatePos[5].position,Quaternion.Euler(0,CreatePos[5].rotation.y-30,0)) as Transform;
		clone6.parent = myfloor.transform;
		
		Transform clone7 = Instantiate(floor[num[6]],CreatePos[6].position,Quaternion.Euler(0,CreatePos[6].rotation.y,0)) as Transform;
		clone7.parent = myfloor.transform;
		
		Transform clone8 = Instantiate(floor[num[7]],CreatePos[7].position,Quaternion.Euler(0,CreatePos[7].rotation.y+30,0)) as Transform;
		clone8.parent = myfloor.transform;
		
		Transform clone9 = Instantiate(floor[num[8]],CreatePos[8].position,Quaternion.Euler(0,CreatePos[8].rotation.y+60,0)) as Transform;
		clone9.parent = myfloor.transform;
		
		Transform clone10 = Instantiate(floor[num[9]],CreatePos[9].position,Quaternion.Euler(0,CreatePos[9].rotation.y+90,0)) as Transform;
		clone10.parent = myfloor.transform;
		
		Transform clone11 = Instantiate(floor[num[10]],CreatePos[10].position,Quaternion.Euler(0,CreatePos[10].rotation.y+120,0)) as Transform;
		clone11.parent = myfloor.transform;
		
		Transform clone12 = Instantiate(floor[num[11]],CreatePos[11].position,Quaternion.Euler(0,CreatePos[11].rotation.y+150,0)) as Transform;
		clone12.parent = myfloor.transform;
		
		// Restarting itself makes the spawning loop endless, with a fresh sec wait each round.
		StartCoroutine("createTime");
	}
	
	IEnumerator Tpcreate()
	{
		StopCoroutine("createTime");
		// -(180 - x·30) uses the same per-slot offset as createTime. For x = 7 that is -(180 -
		// 210) = +30, the same as clone8.
		Transform clone = Instantiate(TP_floor[0],CreatePos[x].position,Quaternion.Euler(0,CreatePos[x].rotation.y-(180-x*30),0)) as Transform;//random.range值
		clone.parent = myfloor.transform;
		// Stopping createTime by name and starting it again restarts its wait, so no ring is
		// placed in the same spot at once.
		TPcount++;
		StartCoroutine("createTime");
		yield return new WaitForSeconds(1f);

		StopCoroutine("createTime");
		Transform clone2 = Instantiate(TP_floor[1],CreatePos[x].position,Quaternion.Euler(0,CreatePos[x].rotation.y-(180-x*30),0)) as Transform;//random.range值
		clone2.parent = myfloor.transform;
		TPcount++;
		StartCoroutine("createTime");
	}
}
