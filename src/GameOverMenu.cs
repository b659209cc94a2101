/*
 * Game-over panel kept at zero scale until Show is called. Its buttons go to level select or
 * reload the Level scene through LoadingCtrl.
 */
using UnityEngine;

public class GameOverMenu   : MonoBehaviour {

    public GameObject menu;
    public tk2dButton levelSelectButton;
    public tk2dButton reTryButton;
    public tk2dSprite tip;
    private bool isShow = false;
	// Use this for initialization
	void Start () {

        transform.localScale = new Vector3(0, 0, 0);
        reTryButton.ButtonPressedEvent += OnRetry;
        levelSelectButton.ButtonPressedEvent += OnLevelSelect;
	}

    void OnLevelSelect(tk2dButton evt)
    {
        SceneCtrl.LoadPage("LevelSelect");

    }

    void OnRetry(tk2dButton evt)
    {
        LoadingCtrl.ChangeScene("Level");
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Show(int i)
    {
        // Only the first Show on an instance has any effect, because isShow is never cleared here.
        if (isShow)
        {
            return;
        }


        Instantiate(Resources.Load("housead"));

        SoundEffect.PlayEffect("ps_Lose",1,1,0);
        // Pauses play through the shared flag and the plane. The reason code i picks tip sprite
        // t_go1, t_go2 or t_go3, and any other value leaves the tip unchanged.
        GameData.isStop = true;

        GameObject.Find("GamePlane").GetComponent<plane>().Stop();

        if (i == 1)
        {
            tip.SetSprite("t_go1");
        }

        if (i == 2)
        {
            tip.SetSprite("t_go2");
        }

        if (i == 3)
        {
            tip.SetSprite("t_go3");
        }
        transform.localScale = new Vector3(1, 1, 1);

        // The menu starts from zero scale and pops to full size over half a second with an
        // overshooting ease.
        menu.transform.localScale= new Vector3(0, 0, 0);
        iTween.ScaleTo(menu, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5, "easeType", iTween.EaseType.easeOutBack));

        isShow = true;
    }
}
