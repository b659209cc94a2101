using UnityEngine;

public class HeightCtrl : MonoBehaviour {

    public float bi = 0.5f;
	// Use this for initialization
	void Start () {
	   
	}
	
	// Update is called once per frame
	void Update () {
        float h=GameObject.Find("GamePlane").transform.position.y*bi;

        // The marker height is the plane's altitude times bi, capped at 72; e.g. altitude 200 at
        // 0.5 gives 100, shown as 72.
        if (h > 72)
        {
            h = 72;
        }
        transform.localPosition = new Vector3(transform.localPosition.x, h, transform.localPosition.z);
	}
}
