/*
 * Radar marker for one world target. InitPoint must run first to set the sprite, the target and
 * the colour by type. Each Update then pulses the alpha and places the marker by the target's x/z
 * offset from "GamePlane", divided by 200.
 */
using UnityEngine;

public class RaderPoint : MonoBehaviour {
	public string type = "stop";
	private tk2dSprite sprite;
	private GameObject worldObj;
	private int alphaDir = 1;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b,sprite.color.a+Time.deltaTime*2.0f*alphaDir);
		// Alpha moves by 2 per second and reverses at 0 and 1, so one fade in or out takes half a
		// second.
		if(sprite.color.a >= 1 && alphaDir == 1)
			alphaDir = -1;
		if(sprite.color.a <= 0 && alphaDir == -1)
			alphaDir = 1;
		Vector3 pos = new Vector3(0,0,-10);
		pos.x = (worldObj.transform.position.x - GameObject.Find("GamePlane").transform.position.x)/200;

		pos.y = (worldObj.transform.position.z - GameObject.Find("GamePlane").transform.position.z)/200;

		transform.localPosition = pos;
		float dis = Vector2.Distance(new Vector2(0,0),new Vector2(pos.x,pos.y));
		// Markers beyond radius 39 are pulled onto that circle; for example, an offset of (60,80)
		// has length 100 and lands at (23.4,31.2).
		if(dis > 39)
		{
			Debug.Log("fixing");
			Vector2 result = Vector2.Lerp(new Vector2(0,0),new Vector2(pos.x,pos.y),39/dis);
			transform.localPosition = new Vector3(result.x,result.y,-10);
		}
		if(worldObj.GetComponent<GameMissonTarget>().isOver)
		{
			gameObject.active = false;
		}
	}
	public void InitPoint(GameObject nobj,string ntype)
	{
		type = ntype;
		worldObj = nobj;
		sprite = gameObject.GetComponent<tk2dSprite>();
		if(type == "StopPoint")
		{
			sprite.color = new Color(1,0,0,1);
			transform.localRotation = Quaternion.Euler(0,0,-nobj.transform.rotation.eulerAngles.y);
		}
		if(type =="FlyPoint")
		{
			sprite.SetSprite("t_stoppoint");
			sprite.color = new Color(1,1,0,1);
		}
	}
}
