/*
 * One level tile on the level-select page. Start reads PlayerPrefs to decide whether the level is
 * unlocked and how many stars to light, and the button's down, up and press events animate the
 * tile and open the level. An unlocked tile sets GameData.nowLevel and loads the Level scene, and
 * a locked tile ignores presses.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {

    public int level;
    public tk2dButton button;
    public tk2dSprite sprite;
    public tk2dSprite number;

    public tk2dSprite[] stars;

    private bool Down;
    public tk2dSprite suo;
    private bool isunlock=false;

    public int levelkId = 0;
    // Use this for initialization
    void Start()
    {
        GameObject obj=(GameObject)Instantiate(Resources.Load("levelnumber"));
        Vector3 p=obj.transform.position;
        // The prefab's own position becomes its local offset under this button. After it is
        // reparented to number it keeps that world position, and number's renderer is turned off
        // so only this font text shows the level.
        obj.transform.parent = this.transform;
        obj.transform.localPosition = p;
        obj.GetComponent<EasyFontTextMesh>().Text = "" + level;
        obj.transform.parent = number.transform;
        number.renderer.enabled = false;

        suo.color = new Color(1, 1, 1, 0.5f);

        // Unlocked levels show suo. A levelstars value of 1 to 3 lights that many stars at full
        // opacity, and 0 or any other value lights none.
        if (PlayerPrefs.GetInt("level" + level, 0) == 1)
        {
            suo.gameObject.transform.localScale = new Vector3(1, 1, 1);
            switch (PlayerPrefs.GetInt("levelstars" + level, 0))
            {

                case 1:
                    stars[0].color = new Color(1, 1, 1, 1);
                    break;

                case 2:
                    stars[0].color = new Color(1, 1, 1, 1);
                    stars[1].color = new Color(1, 1, 1, 1);
                    break;

                case 3:
                    stars[0].color = new Color(1, 1, 1, 1);
                    stars[1].color = new Color(1, 1, 1, 1);
                    stars[2].color = new Color(1, 1, 1, 1);
                    break;
            }

            isunlock = true;
        }
        else
        {
            // Locked tiles hide suo, the number and all three stars by zero scale, so stars must
            // hold at least three entries.
            suo.gameObject.transform.localScale = new Vector3(0, 0, 0);
            number.gameObject.transform.localScale = new Vector3(0, 0, 0);
            stars[0].gameObject.transform.localScale = new Vector3(0, 0, 0);
            stars[1].gameObject.transform.localScale = new Vector3(0, 0, 0);
            stars[2].gameObject.transform.localScale = new Vector3(0, 0, 0);
        }

        button.ButtonPressedEvent += OnLevel;
        button.ButtonDownEvent += OnDown;
        button.ButtonUpEvent += OnUp;
    }

    void OnLevel(tk2dButton evt)
    {
        if (!isunlock)
        {
            return;
        }
        GameData.nowLevel = level;
        LoadingCtrl.ChangeScene("Level");
    }

    void OnDown(tk2dButton evt)
    {
        sprite.color = new Color(0.75f, 0.75f, 1, 1);
        // Pressing tints the tile and moves it 3 units down z. OnUp undoes both, so each down
        // needs a matching up for the tile to return to its place.
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 3);
        Down = true;
    }

    void OnUp(tk2dButton evt)
    {
        sprite.color = new Color(1, 1, 1, 1);
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + 3);
        Down = false;
    }

	// Update is called once per frame
	void Update () {
	 
	}
}
