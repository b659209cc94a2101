using UnityEngine;

/// <summary>
/// The player's plane on "GamePlane": flies by the HUD stick, lands or crashes. States are
/// "flight", "landing", "landmiss", "destroying" and "destroy".
/// </summary>
public class plane : MonoBehaviour {
	public string state = "flight";
	public float flySpeedMax = 60;
	public float flySpeed = 60;
	// Speed lost per second on the ground: from 60 it is under 50 after 55 units and stops after 180.
	public float brake = 10;
	public float pitchSpeed = 30;
	public float rollSpeed = 60;
	// Degrees of heading per second for each degree of bank.
	public float turnSpeed = 1;
	public float fallSpeed = 30;
	public float deatroyTime = 3;
	public Vector2 dirVector = new Vector2(0, 0);
	public FlyUICtrl uiCamera;
	public GameObject ThirdCamera;
	private bool isRun = true;
	private Vector3 startPosition;
	private Quaternion startRotation;
	private float startDestroyTime;

	// Use this for initialization
	void Start () {
		startPosition = transform.position;
		startRotation = transform.rotation;
		startDestroyTime = deatroyTime;
		// A new flight is never paused, though a win or a game over leaves the flag set.
		GameData.isStop = false;
		Reset();
	}

	void FixedUpdate () {
		if (!isRun) return;
		Vector3 pos = transform.position;
		Vector3 angles = transform.eulerAngles;
		float pitch = angles.x > 180 ? angles.x - 360 : angles.x;
		float roll = angles.z > 180 ? angles.z - 360 : angles.z;
		if (state == "flight")
		{
			// Stick up raises the nose, sideways banks, and a banked plane turns toward its lower wing.
			dirVector = uiCamera.barState;
			flySpeed = flySpeedMax;
			pitch = Mathf.Clamp(pitch - dirVector.y * pitchSpeed * Time.fixedDeltaTime, -60, 60);
			roll = Mathf.Clamp(roll - dirVector.x * rollSpeed * Time.fixedDeltaTime, -60, 60);
			transform.rotation = Quaternion.Euler(pitch, angles.y - roll * turnSpeed * Time.fixedDeltaTime, roll);
			if (GameObject.Find("landCube").GetComponent<HitDetect>().ishit)
			{
				state = "destroying";
			}
			else if (pos.y <= 0)
			{
				// Touching down within 15 degrees of level is a landing, steeper is a crash.
				state = Mathf.Abs(pitch) <= 15 ? "landing" : "destroying";
				transform.rotation = Quaternion.Euler(0, angles.y, 0);
				transform.position = new Vector3(pos.x, 0, pos.z);
			}
		}
		if (state == "landing")
		{
			flySpeed -= brake * Time.fixedDeltaTime;
			if (flySpeed <= 0)
			{
				flySpeed = 0;
				if (!IsStopPointOver())
				{
					state = "landmiss";
				}
			}
		}
		if (state == "destroying")
		{
			rigidbody.velocity = new Vector3(0, -fallSpeed, 0);
			if (pos.y <= 0)
			{
				transform.position = new Vector3(pos.x, 0, pos.z);
				state = "destroy";
			}
		}
		if (state == "destroy")
		{
			deatroyTime -= Time.fixedDeltaTime;
		}
		if (state != "destroying")
		{
			rigidbody.velocity = state == "flight" || state == "landing" ? transform.forward * flySpeed : new Vector3(0, 0, 0);
		}
	}

	bool IsStopPointOver()
	{
		foreach (GameMissonTarget target in GameObject.Find("a_Mission").GetComponent<MissionCtrl>().missionList)
		{
			if (target.targetName == "StopPoint" && target.isOver)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Freezes the plane until Run.
	/// </summary>
	public void Stop()
	{
		isRun = false;
		rigidbody.velocity = new Vector3(0, 0, 0);
	}

	public void Run()
	{
		isRun = true;
	}

	/// <summary>
	/// Back to the start pose, flying, with speed and the wreck's countdown restored.
	/// </summary>
	public void Reset()
	{
		transform.position = startPosition;
		transform.rotation = startRotation;
		state = "flight";
		flySpeed = flySpeedMax;
		deatroyTime = startDestroyTime;
		// The crash sensor would otherwise still hold the hit that ended the last flight.
		GameObject.Find("landCube").GetComponent<HitDetect>().ishit = false;
		rigidbody.velocity = transform.forward * flySpeed;
		isRun = true;
	}
}
