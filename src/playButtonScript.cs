using System;
using UnityEngine;

/// <summary>
/// This component has no behaviour; adding it to an object changes nothing.
/// </summary>
[Serializable]
public class playButtonScript : MonoBehaviour
{
	// Use this for initialization
	public virtual void Start()
	{
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}
}
