/*
 * Shows the star count that entry id needs, from GameData.levelkstar, and hides the lock by
 * scaling it to zero once enough stars are saved.
 */
using UnityEngine;

public class LevelK : MonoBehaviour {
	public GameObject levelklock;
	public int id;
	public tk2dTextMesh needstarstext;
	// Use this for initialization
	void Start () {
		needstarstext.text = "" + GameData.levelkstar[id];
		needstarstext.Commit();
		levelklock.transform.localScale = new Vector3(1,1,1);
		// Equal counts also unlock: 12 saved stars against a need of 12 hides the lock.
		if(PlayerPrefs.GetInt("allstars") >= GameData.levelkstar[id])
		{
			Debug.Log(PlayerPrefs.GetInt("allstars"));
			Debug.Log(GameData.levelkstar[id]);
			Debug.Log(id);
			levelklock.transform.localScale = new Vector3(0,0,0);
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
