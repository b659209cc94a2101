/*
 * Settings screen. Start wires the three buttons and shows each toggle's "t_on" or "t_off" sprite
 * from GameData. The music and sound handlers flip their GameData flag, swap the sprite and save
 * through GameData.SaveData. The music toggle also stops or plays the AudioSource on "Music" if
 * that object exists. Back slides to "GameStart" from the left.
 */
using UnityEngine;

public class SettingCtrl : MonoBehaviour {
	public tk2dButton backbutton;
	public tk2dButton soundbutton;
	public tk2dButton musicbutton;
	
	// Use this for initialization
	void Start () { 
		musicbutton.ButtonPressedEvent += OnMusic;
		soundbutton.ButtonPressedEvent+= OnSound;
		backbutton.ButtonPressedEvent+= OnBack;
		if(GameData.isMusicOn)
		{
			musicbutton.gameObject.GetComponent<tk2dSprite>().SetSprite("t_on");
		}
		else
		{
			musicbutton.gameObject.GetComponent<tk2dSprite>().SetSprite("t_off");
		}
		if(GameData.isSoundOn)
		{
			soundbutton.gameObject.GetComponent<tk2dSprite>().SetSprite("t_on");
		}
		else
		{
			soundbutton.gameObject.GetComponent<tk2dSprite>().SetSprite("t_off");
		}
	}
	void OnBack(tk2dButton evt)
	{
		SceneCtrl.StartChangePage("GameStart",SceneCtrl.left,iTween.EaseType.spring,0.5f);
	}
	void OnMusic(tk2dButton evt)
	{
		if(GameData.isMusicOn)
		{
			musicbutton.gameObject.GetComponent<tk2dSprite>().SetSprite("t_off");
			GameData.isMusicOn = false;
			if(GameObject.Find("Music"))
			{
				GameObject.Find("Music").GetComponent<AudioSource>().Stop();
			}
			else
			{
				Debug.Log("haven't Music");
			}
		}
		else
		{
			musicbutton.gameObject.GetComponent<tk2dSprite>().SetSprite("t_on");
			GameData.isMusicOn = true;
			if(GameObject.Find("Music"))
			{
				GameObject.Find("Music").GetComponent<AudioSource>().Play();
			}
			else
			{
				Debug.Log("haven't Music");
			}
		}
		GameData.SaveData();
	}
	
	void OnSound(tk2dButton evt)
	{
		// Only the flag and the sprite change here; RingHere checks GameData.isSoundOn before each
		// lock sound.
		if(GameData.isSoundOn)
		{
			soundbutton.gameObject.GetComponent<tk2dSprite>().SetSprite("t_off");
			GameData.isSoundOn = false;
		}
		else
		{
			soundbutton.gameObject.GetComponent<tk2dSprite>().SetSprite("t_on");
			GameData.isSoundOn = true;
		}
		GameData.SaveData();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
