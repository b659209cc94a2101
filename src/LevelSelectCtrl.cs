/*
 * Runs a paged level-select screen. A parent object, page, holds the child pages, and moving it to
 * the negative local x of pages[current] brings that page into view. It moves either by tweening
 * after an arrow button is pressed or by following a mouse drag that snaps to the nearest page on
 * release. current is the shared index that the buttons, the drag clamping and the arrow
 * visibility all read. Start wires the button events and shows the saved star total. Update hides
 * the arrows at the ends, pins page's y to 0, and handles drags only while this object sits at
 * world y 0.
 */
using UnityEngine;

public class LevelSelectCtrl : MonoBehaviour {
	public GameObject page;
	public GameObject[] pages;
	public int current;
	private float delayTime;
	private bool isTouch;
	private Vector3 oldPosition;
	private float oldx;
	public bool isMoving;
	public Camera camre;
	/// <summary>
	/// Static so another screen can set it before this one starts; Start copies it into current.
	/// </summary>
	public static int firstpage = 0;
	public tk2dButton backbutton;
	public tk2dTextMesh hasStarstext;
	public tk2dButton leftButton;
	public tk2dButton rightButton;
	// Use this for initialization
	void Start () {
		current = firstpage;
		if(GameObject.Find("MainPageCtrl") != null)
		{
			camre = GameObject.Find("MainPageCtrl").camera;
		}
		else
		{
			Debug.Log("haven't MainPageCtrl");
		}
		backbutton.ButtonPressedEvent += OnBack;
		leftButton.ButtonPressedEvent+= OnLeft;
		rightButton.ButtonPressedEvent+= OnRight;
		hasStarstext.text = PlayerPrefs.GetInt("allstars")+"/60";
		hasStarstext.Commit();
		// Naming every page tween "movepage" lets TouchDeal stop a running slide by name as soon
		// as a new press begins.
		iTween.MoveTo(page,iTween.Hash("time",1,"name","movepage","x",-pages[current].transform.localPosition.x));
	}

	void OnRight(tk2dButton evt)
	{
		if(current < pages.Length - 1)
		{
			current ++;
			iTween.MoveTo(page,iTween.Hash("time",1,"name","movepage","x",-pages[current].transform.localPosition.x));
		}
	}

	void OnLeft(tk2dButton evt)
	{
		if(current > 0)
		{
			current --;
			iTween.MoveTo(page,iTween.Hash("time",1,"name","movepage","x",-pages[current].transform.localPosition.x));
		}
	}

	void OnBack(tk2dButton evt)
	{
		SceneCtrl.StartChangePage("GameStart",SceneCtrl.down,iTween.EaseType.spring,0.5f);
	}

	// Update is called once per frame
	void Update () {
		if(current == 0)
		{
			leftButton.gameObject.transform.localScale = new Vector3(0,0,0);
		}
		else
		{
			leftButton.gameObject.transform.localScale = new Vector3(1,1,1);
		}
		if(current == pages.Length -1)
		{
			rightButton.gameObject.transform.localScale = new Vector3(0,0,0);
		}
		else
		{
			rightButton.gameObject.transform.localScale = new Vector3(1,1,1);
		}
		if(page.transform.localPosition.y != 0)
		{
			page.transform.localPosition = new Vector3(page.transform.localPosition.x,0,page.transform.localPosition.z);
		}
		if(transform.position.y == 0)
		{
			TouchDeal();
		}
	}
	/// <summary>
	/// Picks the page whose world x is closest to 0 and sets current as it goes, with ties keeping
	/// the earlier page. It then tweens page so that page's local x lands at 0.
	/// </summary>
	void ActivateNearestPage()
	{
		GameObject nearestPage = null;
		int i = 0;
		foreach(GameObject temppage in pages)
		{
			if(i == 0)
			{
				nearestPage = temppage;
				current = 0;
			}
			else
			{
				if(Mathf.Abs(nearestPage.transform.position.x) > Mathf.Abs(temppage.transform.position.x))
				{
					nearestPage = temppage;
					current = i;
				}
				
			}
			i ++;
		}
		if(nearestPage != null)
		{
			delayTime = 0.5f;
			iTween.MoveTo(page,iTween.Hash("time",1,"name","movepage","islocal",true,"x",-nearestPage.transform.localPosition.x));
		}
	}

	void TouchDeal()
	{
		if(Input.GetMouseButtonDown(0))
		{
			isTouch = true;
			oldPosition = page.transform.position;
			oldx = camre.ScreenToWorldPoint(Input.mousePosition).x;
			iTween.StopByName(page,"movepage");
		}
		if(isTouch)
		{
			float dis = -oldx+camre.ScreenToWorldPoint(Input.mousePosition).x;
			// A press turns into a drag only after more than 10 world units of horizontal travel;
			// smaller moves leave page where it was.
			if(Mathf.Abs(dis) >10)
			{
				isMoving = true;
			}
			if(isMoving)
			{
				// Keeps page's offset from the press start equal to the pointer's x offset; for
				// example, page at 100 with the pointer moving from 50 to 80 puts page at 130.
				page.transform.position = new Vector3(oldPosition.x-oldx + camre.ScreenToWorldPoint(Input.mousePosition).x,oldPosition.y,oldPosition.z);
				if(current == 0)
				{
					if(page.transform.localPosition.x > 0)
					{
						page.transform.localPosition = new Vector3(0,0,0);
					}
				}
				// The clamps use fixed bounds, 0 at the first page and -2400 when current is 3.
				// current changes only on release, so the limits apply to the page the drag
				// started from.
				if(current == 3)
				{
					if(page.transform.localPosition.x < -2400)
					{
						page.transform.localPosition = new Vector3(-2400,0,0);
					}
				}
			}
		}
	
		if(Input.GetMouseButtonUp(0))
		{
			isTouch = false;
			isMoving = false;
			delayTime = 0.2f;
			ActivateNearestPage();
		}
		Debug.Log(current);
	}
}
