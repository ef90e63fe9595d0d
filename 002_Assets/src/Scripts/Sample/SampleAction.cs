/*
 * Holds empty MonoBehaviour placeholders and a Page that maps string ids to Container objects.
 */
using UnityEngine;
using System.Collections.Generic;


public class SampleAction : MonoBehaviour
{
	void Start()
	{
		
	}

	void Update()
	{
		
	}
}
public class Container
{
}
public class Page
{
	/// <summary>
	/// Dictionary.Add throws if the id already exists, and GetWindow throws for an unknown id.
	/// </summary>
	public void AddWindow(string id)
	{
		windows.Add(id, new Container());
	}
	
	public Container GetWindow(string id)
	{
		return windows[id];
	}

	private Dictionary<string, Container> windows = new Dictionary<string, Container>();
}

public class SampleView : MonoBehaviour
{
	void Start()
	{
		
	}

	void Update()
	{
		
	}
}
