/*
 * Pulses the object's y scale with a fast ping-pong tween and caches the plane, its rigidbody and
 * the reciprocal of its top speed.
 */
using UnityEngine;

public class Weiyan : MonoBehaviour {
	public Material fire ;
	public LensFlare flare ;
    private plane airplane;
    private float maxSpeed;
    private Rigidbody planeRigibody;//指向飞机刚体
	// Use this for initialization
	void Start () {
        iTween.ScaleTo(gameObject,iTween.Hash("time",0.05f,"loopType" ,iTween.LoopType.pingPong,"y",0.15f,"easeType",iTween.EaseType.linear));

        airplane = GameObject.Find("GamePlane").GetComponent<plane>();
        planeRigibody = (Rigidbody)airplane.GetComponent("Rigidbody");
        // Multiplying a speed by this reciprocal gives its fraction of flySpeedMax.
        maxSpeed = 1 / airplane.flySpeedMax;
	}
	
	// Update is called once per frame
	void Update () {
        
    }

   
}
