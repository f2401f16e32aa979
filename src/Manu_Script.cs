/*
 * Main menu drawn with immediate-mode GUI. Start loads three GUISkins from Resources, and OnGUI
 * draws three buttons each frame, each with its own skin and a size scaled to the screen. The
 * first button loads "levels_Scene" and the second opens a store page through Application.OpenURL.
 * The third button has an empty handler.
 */
using System;
using UnityEngine;

[Serializable]
public class Manu_Script : MonoBehaviour
{
	public GUITexture playButton;

	public GUITexture rateButton;

	public GUITexture soundTurnButton;

	public Texture playButtonchange;

	public Texture rateButtonchange;

	public Texture soundTurnButtonchange;

	public Texture playButtonchange0;

	public Texture rateButtonchange0;

	public Texture soundTurnButtonchange0;

	private GUISkin skin;

	private GUISkin skin1;

	private GUISkin skin2;

	public virtual void Start()
	{
		// The `as` cast yields null if the asset is missing or is not a GUISkin.
		skin = Resources.Load("GUISkin") as GUISkin;
		skin1 = Resources.Load("GUISkin1") as GUISkin;
		skin2 = Resources.Load("GUISkin2") as GUISkin;
	}

	public virtual void OnGUI()
	{
		int width = Screen.width / 7;
		int height = Screen.height / 4;
		// GUI.skin applies to controls drawn after it, so it is switched before each button.
		GUI.skin = skin;
		// Centres the button at three quarters of the width and half the height. On a 1280x720
		// screen it is 182x180 at x = 320 + 640 - 91 = 869, y = 360 - 90 = 270.
		Rect position = new Rect(Screen.width / 4 + Screen.width / 2 - width / 2, Screen.height / 2 - height / 2, width, height);
		if (GUI.Button(position, "a"))
		{
			Application.LoadLevel("levels_Scene");
		}
		int width2 = Screen.width / 8;
		int height2 = Screen.height / 5;
		GUI.skin = skin1;
		// The two smaller buttons sit at three quarters of the height, shifted left and right by
		// an eighth of the width from the same centre.
		Rect position2 = new Rect(Screen.width / 4 + Screen.width / 2 - width2 / 2 - Screen.width / 8, Screen.height / 4 + Screen.height / 2 - height2 / 2, width2, height2);
		if (GUI.Button(position2, "b"))
		{
			Application.OpenURL("market://details?id=com.melrinex.mountainrealracing");
		}
		GUI.skin = skin2;
		Rect position3 = new Rect(Screen.width / 4 + Screen.width / 2 - width2 / 2 + Screen.width / 8, Screen.height / 4 - height2 / 2 + Screen.height / 2, width2, height2);
		if (GUI.Button(position3, string.Empty))
		{
		}
	}
}
