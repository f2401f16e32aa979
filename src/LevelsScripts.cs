/*
 * Level select screen driven by PlayerPrefs flags "level2" to "level10". Start shows each of
 * levels 2–10 with its own texture when its flag is 1 and with the locking texture otherwise.
 * Update loads a level's scene when a stationary touch lies over its button and that flag is 1.
 * Level 1 has no flag and is always selectable. The flags are set elsewhere when a level's finish
 * is reached.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelsScripts : MonoBehaviour
{
	public GUITexture level1;

	public GUITexture level2;

	public GUITexture level3;

	public GUITexture level4;

	public GUITexture level5;

	public GUITexture level6;

	public GUITexture level7;

	public GUITexture level8;

	public GUITexture level9;

	public GUITexture level10;

	/// <summary>
	/// Hidden at Start and activated just before any scene load, as a loading indicator.
	/// </summary>
	public GameObject loading;

	public Texture level1texture;

	public Texture level2texture;

	public Texture level3texture;

	public Texture level4texture;

	public Texture level5texture;

	public Texture level6texture;

	public Texture level7texture;

	public Texture level8texture;

	public Texture level9texture;

	public Texture level10texture;

	public Texture locking;

	public virtual void Start()
	{
		loading.SetActive(false);
		// GetInt returns 0 for a key that was never set, so levels start locked until their flag
		// is written as 1.
		if (PlayerPrefs.GetInt("level2") != 1)
		{
			level2.texture = locking;
		}
		else
		{
			level2.texture = level2texture;
		}
		if (PlayerPrefs.GetInt("level3") != 1)
		{
			level3.texture = locking;
		}
		else
		{
			level3.texture = level3texture;
		}
		if (PlayerPrefs.GetInt("level4") != 1)
		{
			level4.texture = locking;
		}
		else
		{
			level4.texture = level4texture;
		}
		if (PlayerPrefs.GetInt("level5") != 1)
		{
			level5.texture = locking;
		}
		else
		{
			level5.texture = level5texture;
		}
		if (PlayerPrefs.GetInt("level6") != 1)
		{
			level6.texture = locking;
		}
		else
		{
			level6.texture = level6texture;
		}
		if (PlayerPrefs.GetInt("level7") != 1)
		{
			level7.texture = locking;
		}
		else
		{
			level7.texture = level7texture;
		}
		if (PlayerPrefs.GetInt("level8") != 1)
		{
			level8.texture = locking;
		}
		else
		{
			level8.texture = level8texture;
		}
		if (PlayerPrefs.GetInt("level9") != 1)
		{
			level9.texture = locking;
		}
		else
		{
			level9.texture = level9texture;
		}
		if (PlayerPrefs.GetInt("level10") != 1)
		{
			level10.texture = locking;
		}
		else
		{
			level10.texture = level10texture;
		}
	}

	public virtual void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			// Level 1 needs no flag check.
			if (touch.phase == TouchPhase.Stationary && level1.HitTest(touch.position))
			{
				loading.SetActive(true);
				Application.LoadLevel("Level1");
			}
			// The flag is read again on each touch rather than cached, so selection follows the
			// same rule as the textures set in Start.
			if (touch.phase == TouchPhase.Stationary && level2.HitTest(touch.position) && PlayerPrefs.GetInt("level2") == 1)
			{
				loading.SetActive(true);
				Application.LoadLevel("Level2");
			}
			if (touch.phase == TouchPhase.Stationary && level3.HitTest(touch.position) && PlayerPrefs.GetInt("level3") == 1)
			{
				loading.SetActive(true);
				Application.LoadLevel("Level3");
			}
			if (touch.phase == TouchPhase.Stationary && level4.HitTest(touch.position) && PlayerPrefs.GetInt("level4") == 1)
			{
				loading.SetActive(true);
				Application.LoadLevel("Level4");
			}
			if (touch.phase == TouchPhase.Stationary && level5.HitTest(touch.position) && PlayerPrefs.GetInt("level5") == 1)
			{
				loading.SetActive(true);
				Application.LoadLevel("Level5");
			}
			if (touch.phase == TouchPhase.Stationary && level6.HitTest(touch.position) && PlayerPrefs.GetInt("level6") == 1)
			{
				loading.SetActive(true);
				Application.LoadLevel("Level6");
			}
			// Each check is separate, so one touch over overlapping buttons would issue more than
			// one LoadLevel; level 8 is checked before level 7.
			if (touch.phase == TouchPhase.Stationary && level8.HitTest(touch.position) && PlayerPrefs.GetInt("level8") == 1)
			{
				loading.SetActive(true);
				Application.LoadLevel("Level8");
			}
			if (touch.phase == TouchPhase.Stationary && level7.HitTest(touch.position) && PlayerPrefs.GetInt("level7") == 1)
			{
				loading.SetActive(true);
				Application.LoadLevel("Level7");
			}
			if (touch.phase == TouchPhase.Stationary && level9.HitTest(touch.position) && PlayerPrefs.GetInt("level9") == 1)
			{
				loading.SetActive(true);
				Application.LoadLevel("Level9");
			}
			if (touch.phase == TouchPhase.Stationary && level10.HitTest(touch.position) && PlayerPrefs.GetInt("level10") == 1)
			{
				loading.SetActive(true);
				Application.LoadLevel("Level10");
			}
		}
	}
}
