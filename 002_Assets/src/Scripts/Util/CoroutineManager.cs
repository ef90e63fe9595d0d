/*
 * Exposes the most recently awakened instance as a global handle for starting coroutines; Instance
 * is null before any Awake runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoroutineManager : MonoBehaviour
{
	private static CoroutineManager instance;
	public static CoroutineManager Instance
	{
		get
		{
			return instance;
		}
	}

	protected void Awake()
	{
		instance = this;
	}

	public void StartGameCoroutine(IEnumerator method)
	{
		StartCoroutine(method);
	}
}
