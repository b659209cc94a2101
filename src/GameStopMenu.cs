/*
 * Pause panel that is shown and hidden by scale, and which also sets Time.timeScale to 0 or 1.
 * Start hides it, so a scene begins at normal speed.
 */
using UnityEngine;

public class GameStopMenu : MonoBehaviour {

    public tk2dButton continueButton;
    public tk2dButton retryButton;
    public tk2dButton settingButton;
    public tk2dButton levelButton;

    public GameObject menu;

	// Use this for initialization
	void Start () {

        Hide();
        continueButton.ButtonPressedEvent += OnContinue;
        retryButton.ButtonPressedEvent += OnRetry;
        settingButton.ButtonPressedEvent += OnSetting;
        levelButton.ButtonPressedEvent += OnLevelSelect;
	}


    void OnLevelSelect(tk2dButton evt)
    {
        SceneCtrl.LoadPage("LevelSelect");

    }

    void OnSetting(tk2dButton evt)
    {
        SceneCtrl.LoadPage("GameSetting");
    }

    void OnRetry(tk2dButton evt)
    {
        GameObject.Find("a_Mission").GetComponent<MissionCtrl>().ResetMisson();
        // OnMenu toggles, so these handlers rely on the game being paused while this panel is
        // visible. The call then clears GameData.isStop, restarts the plane and hides the panel.
        GameObject.Find("a_FlyUICamera").GetComponent<FlyUICtrl>().OnMenu(null);

    }

    void OnContinue(tk2dButton evt)
    {
        GameObject.Find("a_FlyUICamera").GetComponent<FlyUICtrl>().OnMenu(null);
    }

	// Update is called once per frame
	void Update () {
	
	}

    public void Hide()
    {
        Time.timeScale = 1;
        transform.localScale = new Vector3(0, 0, 0);
    }

    public void Show()
    {
        Time.timeScale = 0;
       transform.localScale = new Vector3(1, 1, 1);
    }
}
