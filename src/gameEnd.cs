/*
 * Placed on finish objects, whose own object is held in current. A collision from "JEEP_BODY" with
 * a "Finish_1" object loads the "manu" scene. A "Finish_break" object only logs the collision.
 */
using System;
using UnityEngine;

[Serializable]
public class gameEnd : MonoBehaviour
{
	public GameObject current;

	// Use this for initialization
	public virtual void Start()
	{
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(Collision other)
	{
		string name = other.transform.name;
		if (name == "JEEP_BODY" && current.name == "Finish_1")
		{
			Application.LoadLevel("manu");
			Debug.Log("colision Done");
		}
		// This check does not test the other object's name, so any collision logs.
		if (current.name == "Finish_break")
		{
			Debug.Log("colision Done");
		}
	}
}
