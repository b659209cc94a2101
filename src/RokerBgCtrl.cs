/*
 * Tilts this object about z by up to 30 degrees either way, turning at 60 degrees a second toward
 * the sign of the plane's dirVector.y and easing back toward 0 when that value is zero.
 */
using UnityEngine;

public class RokerBgCtrl : MonoBehaviour {
	private plane gamePlane;
	private float angle;
	// Use this for initialization
	void Start () 
	{
		gamePlane = GameObject.Find("GamePlane").GetComponent<plane>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(gamePlane.dirVector.y >0)
		{ 
			angle += Time.deltaTime*60;
			if(angle >30)angle = 30;
		}
		if(gamePlane.dirVector.y < 0)
		{
			angle -= Time.deltaTime*60;
			if(angle <-30)angle = -30;
		}
		if(gamePlane.dirVector.y == 0)
		{
			if(angle > 0)
				angle -= Time.deltaTime*60;
			if(angle < 0)
				angle += Time.deltaTime*60;
		}
		transform.localRotation = Quaternion.Euler(new Vector3(0,0,angle));
	}
}
