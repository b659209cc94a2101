/*
 * Runs the level-complete screen. Show freezes play and grades the run as zero to three stars from
 * the mission time. It keeps the best star count, unlocks the next level and plays a timed pop-in
 * of the menu, stars and title. Tween callbacks play a rising star sound for each earned star, and
 * the last one marks the animation finished. The buttons retry, open level select or advance, and
 * retry does nothing until isShowOver is set by that last callback.
 */
using UnityEngine;

public class WinMenu : MonoBehaviour {
	public GameObject[] stars;
	public GameObject menu ;
	
	public tk2dButton nextLevelButton;
	public tk2dButton retryButton;
	public tk2dButton levelSelectButton;

	public GameObject title ;
	int winlevel = 0;
	bool isShow = false ;
	bool isShowOver = false;
	// Use this for initialization
	void Start () {
		hide();
		retryButton.ButtonPressedEvent += OnRetry;
		levelSelectButton.ButtonPressedEvent += OnLevelSelect;
		nextLevelButton.ButtonPressedEvent += OnNextLevel;
	}

  

	void OnNextLevel(tk2dButton evt)
    {
        // After level 20 this goes to the start scene; below 20 it increments nowLevel and loads
        // the Level scene.
        if (GameData.nowLevel + 1 == 21)
        {
            LoadingCtrl.ChangeScene("GameStart");
        }
        if (GameData.nowLevel < 20) {
			GameData.nowLevel ++;
            LoadingCtrl.ChangeScene("Level");
		}
	}
	
	void OnLevelSelect(tk2dButton evt)
    {
        SceneCtrl.LoadPage("LevelSelect");
	}

	
	void OnRetry(tk2dButton evt)
    {
        if (isShowOver)
        {
            // Unpauses, restarts the mission and restores the joystick, then hides the menu by
            // scaling it to zero.
            GameData.isStop = false;
            GameObject.Find("a_Mission").GetComponent<MissionCtrl>().ResetMisson();
            GameObject.Find("joy").guiTexture.enabled = true;
        transform.localScale = new Vector3 (0,0,0);
			 isShow = false ;
			 isShowOver = false ;
        }
	}
	// Update is called once per frame
	void Update () {
	
	}
	public void hide(){
		transform.localScale = new Vector3 (0,0,0);

        GameObject.Find("joy").guiTexture.enabled = true;
	}
	
	public void Show(){
        GameObject.Find("joy").guiTexture.enabled = false;
		// The joystick is hidden even on a repeated call, but the rest runs only once until retry
		// clears isShow.
		if (isShow == true) {return ;}
        Instantiate(Resources.Load("housead"));
        GameData.isStop = true;
        GameObject.Find("GamePlane").GetComponent<plane>().Stop();
		MissionCtrl mission = GameObject.Find("a_Mission").GetComponent <MissionCtrl>();
		
		// Thresholds are checked from highest down: with jin 60, yin 40, tong 20 and time 45,
		// winlevel is 2.
		if (mission.time >= mission.jin) {
			winlevel = 3;
		} else if (mission.time >= mission.yin) {
			winlevel = 2;
		} else if (mission.time >= mission.tong) {
			winlevel = 1;
		} else {
			winlevel = 0;
		}
		
     
		// Only a better result overwrites the saved count, so replaying never lowers it.
		if ( PlayerPrefs.GetInt("levelstars"+GameData.nowLevel,0) < winlevel)
        {
			PlayerPrefs.SetInt("levelstars"+GameData.nowLevel,winlevel);
		}

		if (GameData.nowLevel < 20) {
			// Any win unlocks the next level, even with zero stars.
			PlayerPrefs.SetInt("level" + (GameData.nowLevel+1),1);
		}

		GameData.SaveData ();

		transform.localScale = new Vector3(1,1,1);

		menu.transform.localScale = new Vector3(0,0,0);
		// Stars start flattened on y so they can grow in; menu and title start at zero scale.
		stars[0].transform.localScale = new Vector3(1,0,1);
		stars[1].transform.localScale = new Vector3(1,0,1);
		stars[2].transform.localScale = new Vector3(1,0,1);
		title.transform.localScale = new Vector3(0,0,0);
		iTween.ScaleTo(menu,iTween.Hash("scale",new Vector3 (1,1,1),"time",0.5f,"easeType",iTween.EaseType.easeOutBack ));

		if (winlevel > 0) {
            iTween.ScaleTo(stars[0], iTween.Hash("delay", 0.5f, "scale", new Vector3(1, 1, 1), "time", 0.3, "easeType", iTween.EaseType.easeOutBack));
            // A zero-length MoveTo with a delay works as a timer whose oncomplete calls Play1 as
            // the star appears; Play2, Play3 and Play4 are fired the same way.
            iTween.MoveTo(this.gameObject, iTween.Hash("delay", 0.5f, "time", 0, "oncomplete", "Play1"));
		} 
		if (winlevel > 1) {
            iTween.ScaleTo(stars[1], iTween.Hash("delay", 1, "scale", new Vector3(1, 1, 1), "time", 0.3, "easeType", iTween.EaseType.easeOutBack));
            iTween.MoveTo(this.gameObject, iTween.Hash("delay", 1, "time", 0, "oncomplete", "Play2"));
		}
		if (winlevel > 2) {
            iTween.ScaleTo(stars[2], iTween.Hash("delay", 1.5f, "scale", new Vector3(1, 1, 1), "time", 0.3, "easeType", iTween.EaseType.easeOutBack));
            iTween.MoveTo(this.gameObject, iTween.Hash("delay", 1.5f, "time", 0, "oncomplete", "Play3"));
		}
		
        // The title snaps to four times its size at 1.8 s, then shrinks to normal in 0.2 s while
        // the menu shakes.
        iTween.ScaleTo(title, iTween.Hash("scale", new Vector3(4, 4, 4), "delay", 1.8f, "time", 0));
        iTween.ScaleTo(title, iTween.Hash("scale", new Vector3(1, 1, 1), "delay", 1.85f, "time", 0.2));
        iTween.ShakePosition(menu, iTween.Hash("x", 10, "y", 10.0, "delay", 1.9f, "time", 0.8f));
        iTween.MoveTo(this.gameObject, iTween.Hash("delay", 1.9f, "time", 0, "oncomplete", "Play4")); 

		isShow = true ;
	}
    void Play1()
    { SoundEffect.PlayEffect("ps_Star", 1, 1); }
    void Play2()
    { SoundEffect.PlayEffect("ps_Star", 1, 1.2f); }
    void Play3()
    { SoundEffect.PlayEffect("ps_Star", 1, 1.6f); }
    void Play4()
    {
        SoundEffect.PlayEffect("ps_HitWindow");
        // Setting this last is what lets OnRetry act.
        isShowOver = true;
    }
}
