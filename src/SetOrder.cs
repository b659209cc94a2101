using UnityEngine;

public class SetOrder : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Draws this renderer behind ones at the default sorting order 0.
		renderer.sortingOrder = -1;
	}
}
