/*
 * Manages page switching within the scene. Start instantiates every prefab in list, parks each
 * copy at y 10000 and moves the page named fristPageName to the origin. ChangePage slides the
 * target page in from one side while pushing nowPage out the other. After the tween time,
 * ChangeIsOver parks the old page back at y 10000, and changeOver blocks further switches until
 * then. StartChangePage finds this component on "MainPageCtrl" so other screens can call it
 * statically.
 */
using UnityEngine;

public class SceneCtrl : MonoBehaviour {
	public GameObject[] list;
	public GameObject nowPage;
	public GameObject oldPage;
	public AudioSource music;
	public static string left = "left";
	public static string right = "right";
	public static string up = "up";
	public static string down = "down";
	
	public bool changeOver = true;
	
	public static string fristPageName = "GameStart";
	// Use this for initialization
	void Start () {
		for(int i = 0;i<list.Length;i ++)
		{
			GameObject temppage = (GameObject)GameObject.Instantiate(list[i]);
			// Copies keep the prefab's name so GameObject.Find can locate them by page name.
			temppage.name = list[i].name;
			temppage.transform.position = new Vector3(0,10000,0);
			iTween.Init(temppage);
		}
		if(GameObject.Find(fristPageName))
		{
			nowPage = GameObject.Find(fristPageName);
			nowPage.transform.position = new Vector3(0,0,0);
		}else
		{
			Debug.Log("this page no extis");
		}

	}
	/// <summary>
	/// Sets which page Start shows, then reloads the "GameStart" scene through the loading scene.
	/// </summary>
	public static void LoadPage(string fristPage)
	{
		SceneCtrl.fristPageName = fristPage;
		LoadingCtrl.ChangeScene("GameStart");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ChangePage(string page,string type,iTween.EaseType easetype = iTween.EaseType.spring,float time = 0.5f)
	{
		if(!changeOver)
		{
			return ;
		}
		if(!GameObject.Find(page))
		{
			Debug.Log("page no instantiate");
			return ;
		}
		GameObject p = GameObject.Find(page);
		iTween.Init(p);
		if(type == "up")
		{
			p.transform.position = new Vector3(0,480,0);
			iTween.MoveTo(nowPage,iTween.Hash("position",new Vector3(0,-480,0),"time",time,"easeType",easetype));
		}
		if(type == "down")
		{
			p.transform.position = new Vector3(0,-480,0);
			iTween.MoveTo(nowPage,iTween.Hash("position",new Vector3(0,480,0),"time",time,"easeType",easetype));
		}
		if(type == "left")
		{
			p.transform.position = new Vector3(-800,0,0);
			iTween.MoveTo(nowPage,iTween.Hash("position",new Vector3(800,0,0),"time",time,"easeType",easetype));
		}
		if(type == "right")
		{
			p.transform.position = new Vector3(800,0,0);
			iTween.MoveTo(nowPage,iTween.Hash("position",new Vector3(-800,0,0),"time",time,"easeType",easetype));
		}
		iTween.MoveTo(p,iTween.Hash("position",new Vector3(0,0,0),"time",time,"easeType",easetype));
		// A zero-time tween on this object, delayed by the slide time, acts as a timer that calls
		// ChangeIsOver when the slide ends.
		iTween.MoveTo(gameObject,iTween.Hash("delay",time,"time",0,"oncomplete","ChangeIsOver"));
		oldPage = nowPage;
		nowPage = p;
		changeOver = false;
	}
	private void ChangeIsOver()
	{
		oldPage.transform.position = new Vector3(0,10000,0);
		changeOver = true;
	}
	public static void StartChangePage(string page,string type,iTween.EaseType easetype = iTween.EaseType.spring,float time = 0.5f)
	{
		if(GameObject.Find("MainPageCtrl"))
		{
			GameObject.Find("MainPageCtrl").GetComponent<SceneCtrl>().ChangePage(page,type,easetype,time);
		}
		else
		{
			Debug.Log("can't find  MainPageCtrl");
		}
	}
}
