/*
 * Drives a wheel-collider car from on-screen touch buttons and moves the player through the
 * levels. Each frame, Update turns stationary and ended touches into a motor input sign, a rear
 * brake value, a front steer angle and button textures. It then derives engine RPM from the front
 * wheels and the current gear ratio, shows a clamped speed, lets ShiftGears pick a gear from that
 * RPM, sets the audio pitch and applies front motor torque and rear brake torque. Hitting an
 * object named "Terrain" reloads the scene. Entering the "Finish_1" trigger stores a "levelN"
 * PlayerPrefs flag for the next level and loads that level.
 */
using System;
using UnityEngine;

[Serializable]
public class CarController : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;

	public WheelCollider FrontRightWheel;

	public WheelCollider BackLeftWheel;

	public WheelCollider BackRightWheel;

	public GUITexture gasButton;

	public GUITexture brakeButton;

	public GUITexture leftTurnButton;

	public GUITexture rightTurnButton;

	public GUITexture reverseButton;

	public GUIText speedtext;

	public Texture gasButtonchange;

	public Texture breakButtonchange;

	public Texture gasButtonchange0;

	public Texture breakButtonchange0;

	public AudioClip raceAudio;

	public AudioClip breakAudio;

	/// <summary>
	/// Set to 0 while gas or brake is held and to 1 when a touch ends in the gas block; the brake
	/// release branch reads it to decide whether to clear brakePower.
	/// </summary>
	public int break1 = 1;

	/// <summary>
	/// Sign multiplied into motor torque: 1 forward (gas), -1 reverse, 0 no drive.
	/// </summary>
	public int motorInputTouch;

	public float brakePower = 200;

	/// <summary>
	/// Indexed by CurrentGear every frame, so it must be non-empty and CurrentGear must stay in
	/// range; the torque formula divides by the entry.
	/// </summary>
	public float[] GearRatio;

	public int CurrentGear;

	private int play1;

	public float EngineTorque = 230f;

	public float MaxEngineRPM = 3000f;

	public float MinEngineRPM = 1000f;

	/// <summary>
	/// Written in Update just before ShiftGears reads it, so ShiftGears always sees this frame's
	/// value.
	/// </summary>
	private float EngineRPM;

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		// Adds to the body's local center of mass: 0.75 down and 0.25 forward. A lower center of
		// mass makes the body less prone to tipping in turns.
		rigidbody.centerOfMass = rigidbody.centerOfMass + new Vector3(0, -0.75f, 0.25f);
	}

	public virtual void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			#region gas
			// A button counts as pressed only on a Stationary touch over it. The Ended branch
			// tests only that the button exists, so a touch ending anywhere on screen runs each
			// release branch.
			if (touch.phase == TouchPhase.Stationary && gasButton.HitTest(touch.position))
			{
				motorInputTouch = 1;
				break1 = 0;
				gasButton.texture = gasButtonchange0;
				// A held button keeps the sound playing on; it starts only when not already playing.
				if (!audio.isPlaying)
				{
					audio.clip = raceAudio;
					audio.Play();
				}
			}
			else if (touch.phase == TouchPhase.Ended && gasButton != null)
			{
				motorInputTouch = 0;
				// Releasing gas leaves a light rear brake of 30 rather than none.
				brakePower = 30;
				break1 = 1;
				gasButton.texture = gasButtonchange;
				audio.Stop();
			}
			#endregion
			#region brake
			if (touch.phase == TouchPhase.Stationary && brakeButton.HitTest(touch.position))
			{
				brakePower = 180;
				brakeButton.texture = breakButtonchange0;
				break1 = 0;
			}
			else if (touch.phase == TouchPhase.Ended && brakeButton != null)
			{
				brakeButton.texture = breakButtonchange;
				// The gas block has already handled this same ended touch and set break1, so the
				// value seen here comes from that block.
				if (break1 == 0)
				{
					brakePower = 0;
				}
			}
			#endregion
			#region steer left
			if (touch.phase == TouchPhase.Stationary && leftTurnButton.HitTest(touch.position))
			{
				// Steer angles are in degrees; -4 turns left and 4 turns right.
				FrontLeftWheel.steerAngle = -4;
				FrontRightWheel.steerAngle = -4;
			}
			else if (touch.phase == TouchPhase.Ended && leftTurnButton != null)
			{
				// Any ended touch centres the wheels, including a lifted gas finger. A turn button
				// still being held sets the angle again on the next frame it reports Stationary.
				FrontLeftWheel.steerAngle = 0;
				FrontRightWheel.steerAngle = 0;
			}
			#endregion
			#region steer right
			if (touch.phase == TouchPhase.Stationary && rightTurnButton.HitTest(touch.position))
			{
				FrontLeftWheel.steerAngle = 4;
				FrontRightWheel.steerAngle = 4;
			}
			else if (touch.phase == TouchPhase.Ended && rightTurnButton != null)
			{
				FrontLeftWheel.steerAngle = 0;
				FrontRightWheel.steerAngle = 0;
			}
			#endregion
			#region reverse
			if (touch.phase == TouchPhase.Stationary && reverseButton.HitTest(touch.position))
			{
				motorInputTouch = -1;
			}
			else if (touch.phase == TouchPhase.Ended && reverseButton != null)
			{
				motorInputTouch = 0;
			}
			#endregion
		}
		// Averages the front wheels' rpm and scales by the gear ratio. For example, 500 and 700
		// rpm with ratio 4 gives 2400.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
		// 2400 / 20 shows 120. Values below 1, including the negative values seen when reversing,
		// show 0, and anything above 180 shows 180.
		int speed = (int)(EngineRPM / 20);
		if (speed < 1)
		{
			speed = 0;
		}
		if (speed > 180)
		{
			speed = 180;
		}
		speedtext.text = "Speed " + speed;
		ShiftGears();
		// Pitch is 1 at standstill, 1.5 at 1500 of a 3000 maximum, and is capped at 2. Abs makes
		// reversing raise pitch as well.
		audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1;
		if (audio.pitch > 2)
		{
			audio.pitch = 2;
		}
		// Higher ratios give less torque: 230 / 4 = 57.5, times motorInputTouch. Only the front
		// wheels are driven, and only the rear wheels are braked.
		FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * motorInputTouch;
		FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * motorInputTouch;
		BackRightWheel.brakeTorque = brakePower;
		BackLeftWheel.brakeTorque = brakePower;
	}

	/// <summary>
	/// Picks a gear using the left front wheel rpm alone. At or above MaxEngineRPM it scans from
	/// index 0 for the first ratio giving rpm below max. At or below MinEngineRPM it scans from the
	/// last index for the first ratio giving rpm above min. If no gear fits, the current gear is
	/// kept. For example, ratios {4,3,2} at 800 wheel rpm and EngineRPM 3200: index 0 gives 3200,
	/// not below 3000, and index 1 gives 2400, so gear 1 is chosen.
	/// </summary>
	public virtual void ShiftGears()
	{
		int AppropriateGear;
		if (EngineRPM >= MaxEngineRPM)
		{
			AppropriateGear = CurrentGear;
			for (int i = 0; i < GearRatio.Length; i++)
			{
				if ((FrontLeftWheel.rpm * GearRatio[i]) < MaxEngineRPM)
				{
					AppropriateGear = i;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
		if (EngineRPM <= MinEngineRPM)
		{
			AppropriateGear = CurrentGear;
			for (int j = GearRatio.Length - 1; j >= 0; j--)
			{
				if ((FrontLeftWheel.rpm * GearRatio[j]) > MinEngineRPM)
				{
					AppropriateGear = j;
					break;
				}
			}
			CurrentGear = AppropriateGear;
		}
	}

	public virtual void OnCollisionEnter(Collision other)
	{
		string name = other.transform.name;
		// Matched against the exact object name; any collision with it restarts the current scene.
		if (name == "Terrain")
		{
			Application.LoadLevel(Application.loadedLevelName);
			Debug.Log("colision Done");
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		string name = other.transform.name;
		// The scene name decides the next level. From Level10 or any other scene, Finish_1 only
		// continues to the Finish_Break check.
		if (name == "Finish_1")
		{
			if (Application.loadedLevelName == "Level1")
			{
				// Sets the PlayerPrefs flag that the level select screen reads to show the next
				// level as open.
				PlayerPrefs.SetInt("level2", 1);
				Application.LoadLevel("Level2");
				Debug.Log(" Finish Done");
			}
			else if (Application.loadedLevelName == "Level2")
			{
				PlayerPrefs.SetInt("level3", 1);
				Application.LoadLevel("Level3");
				Debug.Log(" Finish Done");
			}
			else if (Application.loadedLevelName == "Level3")
			{
				PlayerPrefs.SetInt("level4", 1);
				Application.LoadLevel("Level4");
				Debug.Log(" Finish Done");
			}
			else if (Application.loadedLevelName == "Level4")
			{
				PlayerPrefs.SetInt("level5", 1);
				Application.LoadLevel("Level5");
				Debug.Log(" Finish Done");
			}
			else if (Application.loadedLevelName == "Level5")
			{
				PlayerPrefs.SetInt("level6", 1);
				Application.LoadLevel("Level6");
				Debug.Log(" Finish Done");
			}
			else if (Application.loadedLevelName == "Level6")
			{
				PlayerPrefs.SetInt("level7", 1);
				Application.LoadLevel("Level7");
				Debug.Log(" Finish Done");
			}
			else if (Application.loadedLevelName == "Level7")
			{
				PlayerPrefs.SetInt("level8", 1);
				Application.LoadLevel("Level8");
				Debug.Log(" Finish Done");
			}
			else if (Application.loadedLevelName == "Level8")
			{
				PlayerPrefs.SetInt("level9", 1);
				Application.LoadLevel("Level9");
				Debug.Log(" Finish Done");
			}
			else if (Application.loadedLevelName == "Level9")
			{
				PlayerPrefs.SetInt("level10", 1);
				Application.LoadLevel("Level10");
				Debug.Log(" Finish Done");
			}
		}
		if (name == "Finish_Break")
		{
			// Applies a fixed rear brake; the next gas or brake touch overwrites it.
			brakePower = 50;
			Debug.Log("Break Done");
		}
	}
}
