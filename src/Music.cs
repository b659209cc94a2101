using UnityEngine;

public class Music : MonoBehaviour {
	public AudioSource music;
	// Use this for initialization
	void Start () {
	
		// Plays only if music is switched on when the scene starts.
		if(GameData.isMusicOn)
		{
			music.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
