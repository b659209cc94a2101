/*
 * Tracks one level's targets. missionList is walked by the index nowMissionID, and each
 * ActivateNextPoint call marks the next target as current and adds a radar marker under the UI
 * radar. Start and ResetMisson call it once per target, so every target ends up marked current
 * with its own marker, and nowMissionID ends at the last index. Update counts elapsed time and
 * each frame checks planecount, the remaining time and the "GamePlane" state to show the win or
 * game-over menus.
 */
using UnityEngine;
using System.Collections;

public class MissionCtrl : MonoBehaviour {
	public ArrayList missonSave = new ArrayList();
	public GameMissonTarget[] missionList;
	public ArrayList missionRadarPoint = new ArrayList();
	/// <summary>
	/// Starts at -1 so the first ActivateNextPoint raises it to 0.
	/// </summary>
	public int nowMissionID = -1;
	public GameMissonTarget nowTarget;
	private FlyUICtrl ui;
	public bool missionOver = true;
	public float time = 100;
	public int jin = 1000;
	public int yin = 100;
	public int tong = 10;
	private float oldtime;
	public float hastime;
	public int planecount = 0;
	void Awake()
	{
		this.name = "a_Mission";
		planecount = missionList.Length;
	}
	// Use this for initialization
	void Start () 
	{
		ui = GameObject.Find("a_FlyUICamera").GetComponent<FlyUICtrl>();
		nowMissionID = -1;
		for(int i = 0;i<missionList.Length;i++)
		{
			ActivateNextPoint();
		}
		oldtime = time;
	}
	
	// Update is called once per frame
	void Update () 
	{
		hastime += Time.deltaTime;
		if(missionOver)
		{
		}
		missionOver = true;
		if(planecount == 0)
		{
			ui.winMenu.Show();
		}
		// Repaints the current FlyPoint target yellow each frame until it is over.
		if(missionList[nowMissionID].targetName == "FlyPoint" && !missionList[nowMissionID].isOver)
		{ 
			missionList[nowMissionID].renderer.material.color = new Color(1,1,0,1);
		}
		// The game-over menu gets code 1 for a destroyed plane whose deatroyTime has run out, 3
		// when time is used up, and 2 for the "landmiss" state.
		if(GameObject.Find("GamePlane").GetComponent<plane>().state == "destroy" && GameObject.Find("GamePlane").GetComponent<plane>().deatroyTime <=0)
		{
			ui.gameoverMenu.Show(1);
		}
		if(time <= 0)
		{
			ui.gameoverMenu.Show(3);
		}
		if(GameObject.Find("GamePlane").GetComponent<plane>().state == "landmiss")
		{
			ui.gameoverMenu.Show(2);
		}
	}

	/// <summary>
	/// Radar points are hidden, destroyed and cleared before ActivateNextPoint recreates them from index 0.
	/// </summary>
	public void ResetMisson()
	{
		planecount = missionList.Length;
		time = oldtime;
		nowMissionID = -1;
		missionOver = true;
		GameMissonTarget.pitch = 1;
		for(int i = 0;i < missionList.Length;i ++)
		{
			missionList[i].Reset();
		}
		foreach(RaderPoint tpoint in missionRadarPoint)
		{
			tpoint.gameObject.active = false;
			GameObject.Destroy(tpoint.gameObject);
		}
		missionRadarPoint.Clear();
		for(int i = 0;i<missionList.Length;i++)
		{
			ActivateNextPoint();
		}
		GameObject.Find("GamePlane").GetComponent<plane>().Reset();
	}
	private void ActivateNextPoint()
	{
		ui.ragder.transform.localRotation = Quaternion.Euler(0,0,0);
		// Bounded by missionList.Length, so a call past the last target changes nothing except the
		// radar rotation reset.
		if(missionList.Length > nowMissionID + 1)
		{
			nowMissionID ++;
			GameObject temppoint = (GameObject)GameObject.Instantiate(Resources.Load("GamePrafeb/targetPoint"));
			temppoint.GetComponent<RaderPoint>().InitPoint(missionList[nowMissionID].gameObject,missionList[nowMissionID].targetName);
			missionList[nowMissionID].isNow = true;
			nowTarget = missionList[nowMissionID];
			temppoint.transform.parent = ui.ragder.transform;
			temppoint.transform.localPosition = new Vector3(0,0,-10);
			missionRadarPoint.Add(temppoint.GetComponent<RaderPoint>());
			if(missionList[nowMissionID].targetName == "FlyPoint")
			{
				missionList[nowMissionID].renderer.material.color = new Color(1,1,0,1);
			}
		}

	}
}
