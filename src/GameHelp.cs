using UnityEngine;

public class GameHelp : MonoBehaviour {

    public tk2dSprite title;
    public GameObject page;
    public GameObject[] pages;
    public int current=0;
    private float delayTime;
    private bool isTouch;
    private Vector3 oldPosition;
    private float oldx;
    public bool isMoving;
    public Camera camre;

    public tk2dButton leftButton;
    public tk2dButton rightButton;
    public tk2dButton backButton;
    public tk2dButton playButton;
	// Use this for initialization
	void Start () {

        leftButton.ButtonPressedEvent += OnLeft;
        rightButton.ButtonPressedEvent += OnRight;
        backButton.ButtonPressedEvent += OnBack;
        playButton.ButtonPressedEvent += OnPlay;
        camre = GameObject.Find("MainPageCtrl").camera;
	}

    void OnPlay(tk2dButton evt)
    {
        SceneCtrl.StartChangePage("LevelSelect", SceneCtrl.down, iTween.EaseType.linear,0.5f);
    }

    void OnBack(tk2dButton evt)
    {
        SceneCtrl.StartChangePage("GameStart", SceneCtrl.up, iTween.EaseType.linear, 0.5f);
    }

    public void Reset()
    {
        iTween.StopByName(page, "movepage");
        page.transform.localPosition = new Vector3(0, -20, 0);
        current = 0;
    }
	// Update is called once per frame
	void Update () {

        if (current == 3)
        {
            title.SetSprite("t_gamerules");
        }
        else
        {
            title.SetSprite("t_howtoplaybig");
        }

        if (current == 0)
        {
            leftButton.gameObject.transform.localScale=new Vector3(0,0,0);
        }
        else
        {
            leftButton.gameObject.transform.localScale = new Vector3(1, 1, 1);
        }
        if (current == pages.Length - 1)
        {
            rightButton.gameObject.transform.localScale = new Vector3(0, 0, 0);
        }
        else
        {
            rightButton.gameObject.transform.localScale = new Vector3(1, 1, 1);
        }

        if (page.transform.localPosition.y != 0)
        {
            page.transform.localPosition = new Vector3(page.transform.localPosition.x, -20, page.transform.localPosition.z);
        }

        if (transform.position.y == 0)
        {
            TouchDeal();
        }
	}

    void OnRight(tk2dButton evt)
    {


        if (current < pages.Length-1)
        {
            current++;
            iTween.MoveTo(page, iTween.Hash("time", 1, "name", "movepage", "x", -pages[current].transform.localPosition.x));
        }
    }


    void OnLeft(tk2dButton evt)
    {
        if (current > 0)
        {
            current--;
            iTween.MoveTo(page, iTween.Hash("time", 1, "name", "movepage", "x", -pages[current].transform.localPosition.x));
        }
    }


    void ActivateNearestPage()
    {

        GameObject go = null;
        int i = 0;
        foreach (GameObject obj in pages)
        {
            if (i == 0)
            {
                go = obj;
                current = 0;
            }
            else
            {
                if (Mathf.Abs(go.transform.position.x) > Mathf.Abs(obj.transform.position.x))
                {
                    go = obj;
                    current = i;
                }
            }
            i++;
        }

        if (go != null)
        {
            delayTime = 0.5f;
            iTween.MoveTo(page, iTween.Hash("time", 1, "name", "movepage", "islocal", true, "x", -go.transform.localPosition.x));
        }
    }

    void TouchDeal()
    {
#if UNITY_ANDROID
        if (Input.GetMouseButtonDown(0))
        {
            isTouch = true;
            oldPosition = page.transform.position;
            oldx = camre.ScreenToWorldPoint(Input.mousePosition).x;

            iTween.StopByName(page, "movepage");
        }

        if (isTouch)
        {
            float leng = -oldx + camre.ScreenToWorldPoint(Input.mousePosition).x ;

            if (Mathf.Abs(leng) > 10)
            {
                isMoving = true;
            }

            if (isMoving)
            {
                page.transform.position = new Vector3(oldPosition.x - oldx + camre.ScreenToWorldPoint(Input.mousePosition).x, oldPosition.y, oldPosition.z);
            }

        }

        if (Input.GetMouseButtonUp(0))
        {
            isTouch = false;
            isMoving = false;
            delayTime = 0.2f;

            ActivateNearestPage();
        }
#else
        if (Input.GetMouseButtonDown(0))
        {
            isTouch = true;
            oldPosition = page.transform.position;
            oldx = camre.ScreenToWorldPoint(Input.mousePosition).x;

            iTween.StopByName(page, "movepage");
        }

        if (isTouch)
        {
            float leng = -oldx + camre.ScreenToWorldPoint(Input.mousePosition).x;

            if (Mathf.Abs(leng) > 10)
            {
                isMoving = true;
            }

            if (isMoving)
            {
                page.transform.position = new Vector3(oldPosition.x - oldx + camre.ScreenToWorldPoint(Input.mousePosition).x, oldPosition.y, oldPosition.z);
            }

        }

        if (Input.GetMouseButtonUp(0))
        {
            isTouch = false;
            isMoving = false;
            delayTime = 0.2f;

            ActivateNearestPage();
        }
#endif

        Debug.Log(current);
    }
}
