/*
 * Each frame spins this object about y at 100 degrees a second with x fixed at 90, turns stoptext
 * toward "GamePlane", and shows stoptext only while stoppoint is current.
 */
using UnityEngine;

public class ParticalCtrl : MonoBehaviour {
	public GameObject stoptext;
	public GameMissonTarget stoppoint;
	private int dir = 1;
	private float avalue = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.rotation = Quaternion.Euler(90,transform.rotation.eulerAngles.y+Time.deltaTime*100,0);
		stoptext.transform.LookAt(GameObject.Find("GamePlane").transform);
		if(stoppoint.isNow)
		{
			stoptext.transform.localScale = new Vector3(1,1,1);
		}
		else
		{
			stoptext.transform.localScale = new Vector3(0,0,0);
		}
	}
}
