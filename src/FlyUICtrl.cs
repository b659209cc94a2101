/*
 * Drives the in-flight HUD. Its tk2d buttons fire shots, pause the game, switch the camera view
 * and level the plane. Each unpaused frame it turns the drag stick's offset into barState, turns
 * the radar with the plane's heading and counts down the mission clock. Start must run first,
 * because it records the stick's rest position in barZero and barXZero, and every stick
 * calculation measures from those two values. The pause state is shared through the static
 * GameData.isStop, and GameStopMenu changes it back by calling OnMenu.
 */
using UnityEngine;

public class FlyUICtrl : MonoBehaviour {

    public GameObject dan;
    public tk2dButton shotbutton;
    public tk2dSprite menuButtonSprite;
    public GameStopMenu stopMenu;
    public WinMenu winMenu;
    public GameOverMenu gameoverMenu;
    public tk2dButton viewButton;
    public tk2dButton menuButton;
    public tk2dButton planeResetButton;
    public tk2dButton ctrlBar;
    public tk2dSprite cabin1;
    public tk2dSprite cabin2;
    public GameObject ragder;
    public plane gamePlane;
    public Vector2 barState = new Vector2(0, 0);
    public bool isBarCtrling;

    public int zidan=10;
    private float barZero;
    private float barXZero;

    public bool istest=false;

    public tk2dTextMesh timetext;
    public tk2dTextMesh dantext;
    void Start()
    {
        // Sets the starting round count and replaces any inspector value of zidan. The label is
        // written from this value at the end of Start.
        zidan = 15;


        gamePlane = GameObject.Find("GamePlane").GetComponent<plane>();
		
		// Rest position of the stick, taken before any drag can happen.
		barZero = ctrlBar.gameObject.transform.position.y;
        barXZero = ctrlBar.gameObject.transform.position.x;

		ctrlBar.ButtonDownEvent+= OnBarDown;
		ctrlBar.ButtonUpEvent+= OnBarUp;

        if (istest)
        {
            GameObject.Destroy(this.gameObject);
        }

        viewButton.ButtonPressedEvent+= OnViewChange;
		menuButton.ButtonPressedEvent+= OnMenu;
		planeResetButton.ButtonPressedEvent+= OnResetPlane;
        shotbutton.ButtonPressedEvent += OnShot;
       
        dantext.text=""+zidan;
        dantext.Commit();
    }

    public void OnShot(tk2dButton evt)
    {
        // With no rounds left the press does nothing, so the count never goes below zero here.
        if (zidan <= 0)
        {
            return;
        }

        MissionCtrl mission = GameObject.Find("a_Mission").GetComponent<MissionCtrl>();
        
        zidan--;

        dantext.text = "" + zidan;
        dantext.Commit();

        // The first target that is not finished and is locked decides the mode; the bullet homes
        // on that target's position.
        bool ishave = false;
        GameMissonTarget target=new GameMissonTarget();
        for (int i = 0; i < mission.missionList.Length; i++)
        {
            if (!mission.missionList[i].isOver && mission.missionList[i].islock)
            {
                target = mission.missionList[i];
                ishave = true;
               break;
            }
        }

        if (ishave)
        {
            // A homing round gets the locked target's current world position and the target
            // itself, and it stays unparented at the fire point.
            GameObject obj = (GameObject)Instantiate(dan);
            obj.transform.position = GameObject.Find("FirePoint").transform.position;
            obj.GetComponent<Dan>().Init(target.gameObject.transform.position,target);
        }
        else
        {
            GameObject obj = (GameObject)Instantiate(dan);
            // Parenting under the plane first lets a zero local rotation line the round up with
            // the plane's heading.
            obj.transform.parent = GameObject.Find("GamePlane").transform;
            obj.transform.position = GameObject.Find("FirePoint").transform.position;
            obj.transform.localRotation = Quaternion.Euler(0, 0, 0);

            // Moving it to the plane's parent keeps its world pose, but it no longer follows the
            // plane after launch.
            obj.transform.parent = GameObject.Find("GamePlane").transform.parent;
            // The aim point is 800 units ahead along the plane's local z axis, flattened to y = 0.
            // For example, an unscaled plane at the origin facing world +x gives (800, 0, 0).
            Vector3 p=gamePlane.gameObject.transform.TransformPoint(new Vector3(0, 0, 800));
            p.y = 0;
            obj.GetComponent<Dan>().Init2(p);
        }
    }

    public void OnMenu(tk2dButton evt)
    {
        // Each press toggles pause. The sprite shows the action the next press will take, so it
        // reads t_play while paused. GameStopMenu.Show and Hide also set Time.timeScale to 0 and
        // 1.
        if (GameData.isStop)
        {
            GameData.isStop = false;
            gamePlane.Run();
            stopMenu.Hide();
            menuButtonSprite.SetSprite("t_stop");
        }
        else
        {
            GameData.isStop = true;
            gamePlane.Stop();
            stopMenu.Show();
            menuButtonSprite.SetSprite("t_play");
        }

    }

    void OnResetPlane(tk2dButton evt)
    {
        // Ignored while paused or while the plane is in either destroy state. Otherwise the
        // plane's z rotation eases back to 0 over half a second.
        if (GameData.isStop||gamePlane.state == "destroy" || gamePlane.state == "destroying")
        {
            return;
        }
        iTween.RotateTo(gamePlane.gameObject, iTween.Hash("Z", 0, "time", 0.5, "easeType", iTween.EaseType.linear));
    }

    void OnViewChange(tk2dButton evt)
    {
        if (GameData.isStop||gamePlane.state == "destroy" || gamePlane.state == "destroying")
        {
            return;
        }
        ChangeView();
    }

	// Update is called once per frame
	void Update () {

        if (!GameData.isStop)
        {
            BarCtrlDeal();
            RadarUpdate();
            TimeCtrl();
            // When the round counter read through the plane's uiCamera reaches 0, IsDanOver is
            // scheduled 5 seconds later. Setting the counter to -1 keeps this from being scheduled
            // again on later frames.
            if (GameObject.Find("GamePlane").GetComponent<plane>().uiCamera.zidan == 0)
            {
                Invoke("IsDanOver", 5);
                GameObject.Find("GamePlane").GetComponent<plane>().uiCamera.zidan = -1;
            }
        }
	}

    void IsDanOver()
    {
        Debug.Log("dfgfdg");
        // The game ends only if the current target is a FlyPoint that is still not finished.
        // Show(0) matches none of GameOverMenu's tip cases, so the tip sprite is left as it is.
        if (!GameObject.Find("a_Mission").GetComponent<MissionCtrl>().nowTarget.isOver && GameObject.Find("a_Mission").GetComponent<MissionCtrl>().nowTarget.targetName == "FlyPoint")
        {
            GameObject.Find("GamePlane").GetComponent<plane>().uiCamera.gameoverMenu.Show(0);
        }
    }

    void TimeCtrl()
    {
        // The mission clock loses this frame's deltaTime. The label truncates toward zero, so 12.9
        // shows 12s and -0.5 shows 0s.
        GameObject.Find("a_Mission").GetComponent<MissionCtrl>().time -= Time.deltaTime;
        timetext.text = "" + (int)(GameObject.Find("a_Mission").GetComponent<MissionCtrl>().time)+"s";
        timetext.Commit();
    }

    public void ChangeView()
    {
        // The camera's isfrist decides the direction. Switching to first person slides cabin2 to
        // local y 0, and switching to third person slides it to -482.3, each over one second.
        if (!gamePlane.ThirdCamera.GetComponent<ThirdCameraCtrl>().isfrist)
        {
            gamePlane.ThirdCamera.GetComponent<ThirdCameraCtrl>().ChangeFirst();

            iTween.MoveTo(cabin2.gameObject, iTween.Hash("y", 0, "time", 1, "islocal", true));
        }
        else
        {
            gamePlane.ThirdCamera.GetComponent<ThirdCameraCtrl>().ChangeThird();
            iTween.MoveTo(cabin2.gameObject, iTween.Hash("y", -482.3f, "time",  1, "islocal", true));
        }
    }

    void RadarUpdate()
    {
        Vector3 eulerAngles = new Vector3(0,0,0);
        // The radar turns about its own z axis by the plane's yaw, so a plane heading 90 degrees
        // turns the radar 90 degrees.
        eulerAngles.z = gamePlane.gameObject.transform.eulerAngles.y;

        ragder.gameObject.transform.rotation = Quaternion.Euler(eulerAngles);

        if (Input.GetKeyDown(KeyCode.A))
        {
            ChangeView();
        }
    }

    void BarCtrlDeal()
    {
        if (isBarCtrling)
        {
            // Dead zones around the rest point: y beyond ±20 or x beyond ±19 gives ±1, and
            // anything inside gives 0. With barZero at 100, a stick at y 125 gives barState.y 1,
            // and at 115 it gives 0.
            if (ctrlBar.gameObject.transform.position.y > barZero+20)
            {
                barState.y = 1;
            }
            else if (ctrlBar.gameObject.transform.position.y < barZero-20)
            {
                barState.y = -1;
            }
            else
            {
                barState.y = 0;
            }

            if (ctrlBar.gameObject.transform.position.x > barXZero + 19)
            {
                barState.x = 1;
            }
            else if (ctrlBar.gameObject.transform.position.x < barXZero -19)
            {
                barState.x = -1;
            }
            else
            {
                barState.x = 0;
            }

            //拖拉中
            if (ctrlBar.finID != -1)
            {
                bool ishave = false;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);

                    if (touch.fingerId == ctrlBar.finID)
                    {
                        
						// A lifting or cancelled finger stops tracking for this frame and leaves
						// the stick where it was.
						if(touch.phase== TouchPhase.Ended || touch.phase==TouchPhase.Canceled){
							break;
						}

                        Vector3 pos = ctrlBar.gameObject.transform.position;
                        pos.y = ctrlBar.viewCamera.ScreenToWorldPoint(touch.position).y;
                        pos.x = ctrlBar.viewCamera.ScreenToWorldPoint(touch.position).x;
                        ctrlBar.gameObject.transform.position = pos;

                        // The stick follows the finger but is clamped to ±40 on y and ±20 on x
                        // around its rest point, so both dead zones above can still be crossed.
                        if (ctrlBar.gameObject.transform.position.y > barZero + 40)
                        {
                            Vector3 pos2 = ctrlBar.gameObject.transform.position;

                            pos2.y = barZero + 40;

                            ctrlBar.gameObject.transform.position = pos2;
                        }

                        if (ctrlBar.gameObject.transform.position.y < barZero - 40)
                        {
                            Vector3 pos2 = ctrlBar.gameObject.transform.position;

                            pos2.y = barZero - 40;

                            ctrlBar.gameObject.transform.position = pos2;
                        }

                        if (ctrlBar.gameObject.transform.position.x > barXZero + 20)
                        {
                            Vector3 pos2 = ctrlBar.gameObject.transform.position;

                            pos2.x = barXZero + 20;

                            ctrlBar.gameObject.transform.position = pos2;
                        }

                        if (ctrlBar.gameObject.transform.position.x < barXZero - 20)
                        {
                            Vector3 pos2 = ctrlBar.gameObject.transform.position;

                            pos2.x = barXZero - 20;

                            ctrlBar.gameObject.transform.position = pos2;
                        }

                    }
                }

               

            }
           
        }
        //归位
        else
        {
            // On release the output is zeroed at once, while the stick springs back at 200 units
            // per second on each axis.
            barState.x = 0;
            barState.y = 0;

            Vector3 pos = ctrlBar.gameObject.transform.position;
            // The return runs only while y is off barZero, and x is stepped in the same pass.
            if (pos.y != barZero)
            {
                if (pos.y > barZero)
                {
                    pos.y -= Time.deltaTime*200 ;
                }

                if (pos.y < barZero)
                {
                    pos.y += Time.deltaTime*200;
                }

                if (pos.x > barXZero)
                {
                    pos.x -= Time.deltaTime * 200;
                }

                if (pos.x < barXZero)
                {
                    pos.x += Time.deltaTime * 200;
                }

				ctrlBar.gameObject.transform.position=pos;
            }
        }
    }

	/// <summary>
	/// Grabbing the stick snaps its y to the rest height, keeps x, and starts control. OnBarUp ends
	/// control, which hands the stick to the spring-back branch.
	/// </summary>
	void OnBarDown(tk2dButton evt){
		Vector3 pos = ctrlBar.gameObject.transform.position;
		pos.y = barZero;
		ctrlBar.gameObject.transform.position=pos;
		isBarCtrling = true;
	}

	void OnBarUp(tk2dButton evt){
		isBarCtrling = false;
	}
}
