/*
 * Switches the camera between a chase view and a first-person view of the plane. In the chase
 * view, FixedUpdate eases the camera toward a follow point picked by the plane's state string and
 * aims it at looktarget2. ChangeFirst parents the camera to the plane and tweens it to firstCube.
 * ChangeThird unparents it and drops it above followCube. The isfrist flag, also read by
 * lightCtrl, records the active view and drives the PlaneArrow renderer.
 */
using UnityEngine;

public class ThirdCameraCtrl : MonoBehaviour {
	public GameObject followCube;

    public GameObject firstCube;

    public bool isfrist = false;

    public GameObject landingFollowCube;

    public GameObject lookTarget;

    public GameObject looktarget2;

    public float follwSpeed = 10 ;

    public float farclip = 0;
	void Start () {
        if(isfrist)
            GameObject.Find("PlaneArrow").renderer.enabled = true ;
        else
            GameObject.Find("PlaneArrow").renderer.enabled = false ;
        camera.nearClipPlane = 5;
	}
	void Update () {
	}
    public void ChangeFirst()
    {
        isfrist = true;
        GameObject.Find("PlaneArrow").renderer.enabled = true;
        transform.parent = lookTarget.transform;
        // Rotation is reset before the tween so the move starts level with the plane; iTween then
        // turns it to face firstCube.
        transform.localRotation = Quaternion.Euler(0,0,0);
        iTween.MoveTo(this.gameObject, iTween.Hash("position", firstCube.transform.localPosition, "time", 1, "islocal", true,"looktarget", firstCube, "name", "changefirst"));
    }
    public void ChangeThird()
    {
        GameObject.Find("PlaneArrow").renderer.enabled = false;
        transform.parent = lookTarget.transform.parent;
        isfrist = false;
        // Stopping tweens keeps an unfinished ChangeFirst move from pulling the camera away after
        // it is placed here.
        iTween.Stop(this.gameObject);
        Vector3 p = followCube.transform.position ;
        // Placed 20 units above the follow point, so the chase Lerp then eases it down into
        // position.
        p.y += 20;
        transform.position = p;
    }
    
	void FixedUpdate () {
        if (GameData.isStop) return;
        if (!isfrist)
        {
            if (lookTarget.GetComponent<plane>().state == "flight")
            {
                // Lerp with fixedDeltaTime*2 closes that fraction of the gap each step; with a
                // 0.02 s step the camera covers 4% of the remaining distance.
                transform.position = Vector3.Lerp(transform.position, followCube.transform.position, Time.fixedDeltaTime * 2);
                camera.transform.LookAt(looktarget2.transform);
            }
            if (lookTarget.GetComponent<plane>().state == "landing")
            {
                transform.position = Vector3.Lerp(transform.position, landingFollowCube.transform.position, Time.deltaTime * 2);
                camera.transform.LookAt(looktarget2.transform);
            }
        }
        // The destroying and destroy states are handled even in first-person view.
        if (lookTarget.GetComponent<plane>().state == "destroying")
        {
            transform.position = Vector3.Lerp(transform.position, followCube.transform.position, Time.deltaTime * 2);
            camera.transform.LookAt(looktarget2.transform);
        }
        if (lookTarget.GetComponent<plane>().state == "destroy")
        {
            camera.transform.LookAt(looktarget2.transform);
        }
	}
    
}
