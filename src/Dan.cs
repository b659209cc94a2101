using UnityEngine;

/// <summary>
/// The bullet: flies to a point and removes itself there; shot at a FlyPoint, it finishes it.
/// </summary>
public class Dan : MonoBehaviour {
	public float flyTime = 0.5f;
	private GameMissonTarget target;

	public void Init(Vector3 point, GameMissonTarget ntarget)
	{
		target = ntarget;
		Init2(point);
	}

	public void Init2(Vector3 point)
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", point, "time", flyTime, "oncomplete", "OnArrive"));
	}

	void OnArrive()
	{
		// A StopPoint is landed on, not shot.
		if (target && target.targetName == "FlyPoint" && !target.isOver)
		{
			target.isOver = true;
			GameObject.Find("a_Mission").GetComponent<MissionCtrl>().planecount--;
		}
		Destroy(gameObject);
	}
}
