/*
 * Title-screen buttons. Start, settings and help each remove the housead object and slide to
 * another page through SceneCtrl, and exit quits the application.
 */
using UnityEngine;

public class GameStartMenuCtrl : MonoBehaviour {

	public tk2dButton startButton;
	public tk2dButton settingButton;
	public tk2dButton helpButton;
	public tk2dButton exitButton;
    public tk2dButton moregamenbutton;

	// Use this for initialization
	void Start () {
	    
		startButton.ButtonPressedEvent+= OnStart;
		settingButton.ButtonPressedEvent+= OnSetting;
		helpButton.ButtonPressedEvent+= OnHelp;
        moregamenbutton.ButtonPressedEvent += OnMore;
        exitButton.ButtonPressedEvent += OnExit;
	}

    void OnExit(tk2dButton evt)
    {
        Application.Quit();
    }

    void OnMore(tk2dButton evt)
    {

    }

	void OnHelp(tk2dButton evt){

        Destroy(GameObject.Find("housead"));
        SceneCtrl.StartChangePage("Help", SceneCtrl.down, iTween.EaseType.linear, 0.5f);

        // The help pager is rewound to its first page and any running slide is stopped, so the
        // pager opens from the start each time.
        GameObject.Find("Help").GetComponent<GameHelp>().Reset();
	}

	void OnSetting(tk2dButton evt){
        Destroy(GameObject.Find("housead"));
        SceneCtrl.StartChangePage("GameSetting", SceneCtrl.right, iTween.EaseType.linear, 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnStart(tk2dButton evt){

        Destroy(GameObject.Find("housead"));
        SceneCtrl.StartChangePage("LevelSelect", SceneCtrl.up, iTween.EaseType.linear, 0.5f);
	}
}
