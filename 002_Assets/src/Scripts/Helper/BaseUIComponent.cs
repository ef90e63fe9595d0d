/*
 * Runs one registered callback every frame; a new registration replaces the previous one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class BaseUIComponent : MonoBehaviour {

	private Action updateCallback;

	public void RegisterUpdateCallback(Action callback)
	{
		updateCallback = callback;
	}

	protected void Update()
	{
		updateCallback();
	}
}
