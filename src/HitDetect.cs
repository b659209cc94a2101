using UnityEngine;

public class HitDetect : MonoBehaviour {
     
	public bool ishit=false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {

        // Objects on layer 11 neither start nor end a hit.
        if (other.gameObject.layer != 11)
        {
            ishit = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer != 11)
        {
            ishit = false;
        }
    }

}
