using UnityEngine;

public class SpeedCtrl : MonoBehaviour {

    public float bi=0.5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        float speed = GameObject.Find("GamePlane").rigidbody.velocity.magnitude * bi;
        // Caps the needle at 72; e.g. speed 200 times bi 0.5 is 100, shown as 72.
        if (speed > 72) speed = 72;
        transform.localPosition = new Vector3(transform.localPosition.x, speed, transform.localPosition.z);
	}
}
