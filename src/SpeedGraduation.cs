/*
 * Shows the plane's speed as a whole number on a 2D text mesh, taking the sign from whether the
 * plane moves forward or backward relative to its nose.
 */
using UnityEngine;
using System.Collections;
public class SpeedGraduation : MonoBehaviour {
   
    public tk2dTextMesh speedValueText ;

    public GameObject numberParent;
    public GameObject numberMesh;

    ArrayList numers = new ArrayList();

    Vector3 targetPoint;
    public float gameToWorldScale = 1;
    public float showValueScale = 1f;

   public float changeSpeed = 100;
   public float upRage = 130;
   public float downRage = -109;

   public float upMax = 137;
   public float downMax = -109;
	// Use this for initialization
	void Start () {
        
	}
	
	void Update () {
        // While paused nothing updates, so the last value stays on screen.
        if (GameData.isStop) return;

        // An angle under 90 degrees between velocity and facing means forward motion, which gives
        // a negative y; backward motion gives a positive y.
        if (Mathf.Abs(Vector3.Angle(GameObject.Find("GamePlane").rigidbody.velocity, GameObject.Find("GamePlane").transform.forward)) < 90)
        { 
        targetPoint.y = -gameToWorldScale * GameObject.Find("GamePlane").rigidbody.velocity.magnitude; }
        else
        {
            targetPoint.y = gameToWorldScale * GameObject.Find("GamePlane").rigidbody.velocity.magnitude;
        }

     // Mathf.Abs drops the sign and the cast truncates: with speed 30.7 and both scales at 1, y is
     // -30.7 and the text is "30".
     speedValueText.text = (int)(Mathf.Abs(targetPoint.y * showValueScale)) + "";
     speedValueText.Commit();
	}
    tk2dTextMesh ReturnNumber(string num, Vector3 localpoint)
    {
        // Clones numberMesh under numberParent, sets its text and local position and returns it;
        // int.Parse throws if num is not an integer string.
        tk2dTextMesh number = ((GameObject)Instantiate(numberMesh)).GetComponent<tk2dTextMesh>();
        number.gameObject.transform.parent = numberParent.transform;
        if (int.Parse(num) >= 0)
        {
        }
        number.text = num;
        number.Commit();
        number.gameObject.transform.localPosition = localpoint;
        return number;
    }
}
