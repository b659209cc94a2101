using UnityEngine;

public class LoadingCtrl : MonoBehaviour {
	public static string sceneName;
	public tk2dTiledSprite lights;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Width grows 300 per second; from zero it passes 250 after about 0.83 s and loads the
		// target scene.
		lights.dimensions = new Vector2(lights.dimensions.x + Time.deltaTime*300,29.9f);
		if(lights.dimensions.x > 250)
		{
			Application.LoadLevel(sceneName);
		}
	}

	public static void ChangeScene(string name)
	{
		// Restores timeScale so a paused game still animates the loading bar.
		Time.timeScale =1;
		LoadingCtrl.sceneName = name;
		Application.LoadLevel("Loading");
	}
}
