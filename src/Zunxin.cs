using UnityEngine;

/// <summary>
/// Both hooks are empty, so attaching it has no effect.
/// </summary>
public class Zunxin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
