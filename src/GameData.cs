/*
 * Keeps game-wide settings in static fields and saves them with PlayerPrefs. Awake loads them, and
 * SaveData writes them back together with a total star count.
 */
using UnityEngine;

public class GameData : MonoBehaviour {

    public static bool isMusicOn = true;
    public static bool isSoundOn = true;

    public static bool isStop = false;

    public static int[] levelkstar = { 0, 10, 25, 40};
    public static int nowLevel=1;
	// Use this for initialization
	void Awake () {

        LoadData();
	}
	
	void Start () {
	
	}

    void Update()
    {
    }

    public static void LoadData()
    {
        // Level 1 is marked unlocked on every load, before the settings are read.
        PlayerPrefs.SetInt("level" + 1, 1);
        // Stored values are the bool.ToString() text written by SaveData. A missing key defaults
        // to "True", and any other text turns the option off.
        string m = PlayerPrefs.GetString("GameMusic","True");
        string s = PlayerPrefs.GetString("GameSound","True");

        if (m == "True")
        {
            isMusicOn = true;
        }
        else
        {
            isMusicOn = false;
        }

        if (s == "True")
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }

   
    }

    public static void SaveData()
    {
 
        Debug.Log(isMusicOn.ToString());
        PlayerPrefs.SetString("GameMusic", isMusicOn.ToString());
        PlayerPrefs.SetString("GameSound", isSoundOn.ToString());

        int count = 0;
        // Sums levelstars1 through levelstars20 into allstars and counts a missing level as 0.
        for(int i=1;i<21;i++){
            count += PlayerPrefs.GetInt("levelstars" + i, 0);
        }

        PlayerPrefs.SetInt("allstars", count);
      
    }
}
