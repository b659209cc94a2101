using UnityEngine;

/// <summary>
/// Holds inspector references only and has no per-frame behaviour.
/// </summary>
public class Mission : MonoBehaviour {
	public GameObject obj;
	public tk2dSprite targetPoint;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	

	
	}
}
