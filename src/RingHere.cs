/*
 * Projects a target's world position through the main camera onto the UI camera and moves this
 * ring there. The ring is parked at y -2000, z -1000 when it falls outside the shown depth range
 * or when the target isn't current.
 */
using UnityEngine;

public class RingHere : MonoBehaviour {
	public GameMissonTarget mission;
	public Camera uicamera;
	public AudioSource lockaudio;
	// Use this for initialization
	void Start () {
		uicamera = GameObject.Find("a_FlyUICamera").camera;
	}
	
	// Update is called once per frame
	void Update () {

		if(mission.isNow && !mission.isOver)
		{
			transform.localScale = new Vector3(0.09f,0.09f,0.09f);
		}
		else
		{
			transform.localScale = new Vector3(0,0,0);
		}

		Vector3 endpos = uicamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(mission.transform.position));
		if(endpos.z > 0 && endpos.z < 4000)
		{
			endpos.z= 600;
		}
		else
		{
			endpos.z = -1000;
			endpos.y = -2000;
		}
		if(!mission.isNow)
		{
			endpos.z = -1000;
			endpos.y = -2000;
		}
		transform.rotation = Quaternion.Euler(0,0,0);
		transform.position = endpos;
		// The fixed box around UI x 0, y -1033 to -860 is the lock zone. Inside it the ring turns
		// red, pulses and sets mission.islock. The lock sound plays only on the frame islock first
		// becomes true.
		if(this.transform.position.x > -99 && this.transform.position.x < 99 &&this.transform.position.y > -1033 && this.transform.position.y < -860)
		{
			this.GetComponent<tk2dSprite>().color = Color.red;
			iTween.ScaleTo(gameObject,iTween.Hash("time",0.2f,"scale",new Vector3(0.1f,0.1f,0.1f),"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.spring));
			if(!mission.islock && GameData.isSoundOn)
			{
				SoundEffect.PlayEffect("ps_Lock",1,1,0);
			}
			mission.islock = true;
		}
		else
		{
			iTween.Stop(gameObject);
			transform.localScale = new Vector3(0.09f,0.09f,0.09f);
			this.GetComponent<tk2dSprite>().color = Color.green;
			mission.islock = false;
		}
	}
	void OnTriggerEnter(Collider other) 
	{
		Debug.Log(other.gameObject.name);
	}
}
