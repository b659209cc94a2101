// Stand-ins for 2D Toolkit's tk2dButton, tk2dSprite, tk2dTiledSprite and tk2dTextMesh: their
// state and events only, nothing is drawn. The player's input presses a button through Down and Up.
using System;
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public delegate void ButtonHandlerDelegate(tk2dButton source);
	public event ButtonHandlerDelegate ButtonPressedEvent;
	public event ButtonHandlerDelegate ButtonDownEvent;
	public event ButtonHandlerDelegate ButtonUpEvent;
	/// <summary>The finger holding the button, -1 when none.</summary>
	public int finID = -1;
	public Camera viewCamera;

	public void Down(int finger)
	{
		finID = finger;
		Raise(ButtonDownEvent);
	}

	/// <summary>The release: Up, then Pressed.</summary>
	public void Up()
	{
		Raise(ButtonUpEvent);
		Raise(ButtonPressedEvent);
		finID = -1;
	}

	void Raise(ButtonHandlerDelegate handlers)
	{
		if (handlers == null) return;
		foreach (ButtonHandlerDelegate h in handlers.GetInvocationList())
		{
			try { h(this); }
			catch (Exception e) { Debug.Log(name + ": " + e.GetType().Name + ": " + e.Message); }
		}
	}
}

public class tk2dSprite : MonoBehaviour
{
	/// <summary>The current sprite's name.</summary>
	public string spriteName = "blank";
	public Color color = Color.white;
	public void SetSprite(string name) { spriteName = name; }
	internal override void Added() { if (gameObject.renderer == null) gameObject.AddComponent<Renderer>(); }
}

public class tk2dTiledSprite : tk2dSprite
{
	public Vector2 dimensions;
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	/// <summary>What is shown: the text at the last Commit.</summary>
	public string shownText = "";
	public void Commit() { shownText = text; }
}
