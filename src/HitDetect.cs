using UnityEngine;

public class HitDetect : MonoBehaviour {
     
	public bool ishit=false;
	// Counts the colliders the object is inside, so leaving one of two keeps the hit.
	private int hits=0;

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
            hits++;
            ishit = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer != 11)
        {
            hits--;
            ishit = hits > 0;
        }
    }

}
