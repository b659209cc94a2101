/*
 * Sweeps the object along local x in proportion to the plane's flySpeed, wraps from end to start,
 * and holds it at start outside first-person view.
 */
using UnityEngine;

public class lightCtrl : MonoBehaviour {
	public float start = -609.386f;
	public float end = 570.7488f;
   
	public float Speed = 60;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 pos = transform.localPosition;
        float speed = Time.deltaTime * (Speed * GameObject.Find("GamePlane").GetComponent<plane>().flySpeed);
        // Each frame's step is capped at 2000 units.
        if (speed > 2000) speed = 2000;
        pos.x += speed;
		if (pos.x > end) {
			pos.x = start;
		}
        if (!GameObject.Find("GamePlane").GetComponent<plane>().ThirdCamera.GetComponent<ThirdCameraCtrl>().isfrist)
        {
            pos.x = start;
        }
		transform.localPosition = pos ;

	}
}
