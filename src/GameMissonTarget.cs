/*
 * Marks one mission target, either a StopPoint landing spot or a moving FlyPoint, with the isNow,
 * isOver and islock flags that the shot and mission code read. Start records the original
 * transform so Reset can put the target back. A FlyPoint is also lifted to y 8, greyed and held
 * still for delayStart seconds before its FollowSpline starts. A StopPoint is finished by a slow
 * landing on its trigger.
 */
using UnityEngine;
using FluffyUnderware.Curvy;


public class GameMissonTarget : MonoBehaviour {

    public bool isOver = false;
    public bool isNow=false;
    public bool islock=false;
    public LensFlare flare;
    public string targetName = "StopPoint";
    private Vector3 oldRotation;
    private Vector3 oldPosition;
    private Vector3 oldScale;

    private Color oldColor;

    public float delayStart = 0;
	// Use this for initialization
	void Start () {

        oldPosition = transform.position;
        oldRotation = transform.rotation.eulerAngles;
        oldScale = transform.localScale;

        if (targetName == "FlyPoint")
        {
            Vector3 p=transform.position;
            p.y = 8;
            transform.position = p;

            // The original color is saved before greying so Reset can restore it.
            oldColor = renderer.material.color;

            renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1);

            GetComponent<FollowSpline>().enabled = false;
            // FollowSpline stays off until StartSpine runs delayStart seconds later.
            Invoke("StartSpine", delayStart);
        }
	}

    void StartSpine()
    {
        GetComponent<FollowSpline>().enabled = true;
    }

    public static float pitch=1;
	// Update is called once per frame
	void Update () {

        if (targetName == "FlyPoint" && isNow)
        {

            if (Vector3.Distance(GameObject.Find("GamePlane").transform.position, transform.position) > 30)
            {
            }
        }
	}

    public void Reset()
    {
        if (targetName == "FlyPoint")
        {
            // oldPosition was taken before the lift to y 8, so a reset FlyPoint returns to its
            // pre-lift height.
            transform.position = oldPosition;
            transform.rotation = Quaternion.Euler(oldRotation);
            transform.localScale = oldScale;
            renderer.material.color = oldColor;

            isOver = false;
            isNow = false;
        }

        if (targetName == "StopPoint")
        {
            transform.position = oldPosition;
            transform.rotation = Quaternion.Euler(oldRotation);
            // A StopPoint's color was never changed, so only its transform and flags are restored.
            transform.localScale = oldScale;

            isNow = false;
            isOver = false;
        }
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (isNow)
        {
            if (targetName == "StopPoint")
            {
                if (other.gameObject.name == "landCube" && GameObject.Find("GamePlane").GetComponent<plane>().state == "landing")
                {
                    // The plane must be in the landing state, touch the trigger with its landCube
                    // and move below 50 units per second. isOver lets planecount drop only once
                    // per target.
                    if (GameObject.Find("GamePlane").rigidbody.velocity.magnitude < 50 && !isOver)
                    {
                        isOver = true;
                        GameObject.Find("a_Mission").GetComponent<MissionCtrl>().planecount--;
                    }
                }
            }
            if (targetName == "FlyPoint")
            {
                if (!isOver)
                {
                    if (other.gameObject.name == "landCube")
                    {
                    }
                }
            }
        }
            
    }
}
