/*
 * Waits three seconds, then instantiates the Resources prefab named "Level" plus GameData.nowLevel
 * and names the copy "a_Mission".
 */
using UnityEngine;
using System.Collections;

public class LoadLevel : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine(loadbanner());
	}

	IEnumerator loadbanner()
	{
		yield return new WaitForSeconds(3);
		GameObject level = (GameObject)GameObject.Instantiate(Resources.Load("Level"+GameData.nowLevel));
		level.name = "a_Mission";
	}
}
