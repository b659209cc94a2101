using UnityEngine;

public class airscrew : MonoBehaviour {
    private plane airplane;
    private float maxSpeed;
    private Rigidbody planeRigibody;//指向飞机刚体
	// Use this for initialization
	void Start () {
        airplane = GameObject.Find("GamePlane").GetComponent<plane>();
        planeRigibody = (Rigidbody)airplane.GetComponent("Rigidbody");
        maxSpeed = 1 / airplane.flySpeedMax;
	}
	
	// Update is called once per frame
	void Update () {
        // Spin follows the speed fraction: 4000 degrees per second at flySpeedMax, 2000 at half.
        transform.Rotate(0,0,planeRigibody.velocity.magnitude * maxSpeed * 4000 * Time.deltaTime);
	}
}
