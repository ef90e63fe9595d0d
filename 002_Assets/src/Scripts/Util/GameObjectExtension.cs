/*
 * Extension helpers for GameObject that gather components or descendants, reparent objects, merge
 * box collider bounds, look up children by name and build a dotted hierarchy path. The
 * descendant-set methods share one recursive collector that adds each object and then walks its
 * transform's children depth first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GameObjectExtension
{
	public static IEnumerable<T> GetAllComponents<T>(this GameObject go, bool includeInactive = false) where T : Component
	{
		IEnumerable<T> result = Enumerable.Empty<T>();
		try
		{
			// GetComponentsInChildren also returns the object's own components, so Distinct drops
			// the duplicates; any exception leaves the empty result.
			result = go.GetComponents<T>().Concat(go.GetComponentsInChildren<T>(includeInactive)).Distinct();
		}
		catch(Exception){}
		return result;
	}

	public static HashSet<GameObject> GetAllChildrenAndMyself(this GameObject go)
	{
		var children = new HashSet<GameObject>();
		GetAllChildrenInternal(children, go);
		return children;
	}

	public static HashSet<GameObject> GetAllChildrenWithoutMyself(this GameObject go)
	{
		var children = new HashSet<GameObject>();
		GetAllChildrenInternal(children, go);
		// The collector always adds the starting object, so it is removed here.
		children.Remove(go);
		return children;
	}

	private static void GetAllChildrenInternal(ICollection<GameObject> collection, GameObject go)
	{
		collection.Add(go);
		foreach(Transform child in go.transform)
		{
			GetAllChildrenInternal(collection, child.gameObject);
		}
	}

	public static GameObject SetParent(this GameObject children, Transform parent)
	{
		return SetParent(children, parent.gameObject);
	}

	public static GameObject SetParent(this GameObject children, GameObject parent)
	{
		// Uses the one-argument Transform.SetParent, which keeps the world position.
		children.transform.SetParent(parent.transform);
		return children;
	}

	public static Bounds GetOverallBoundsBoxCollider(this GameObject go)
	{
		var colliders = go.GetComponentsInChildren<BoxCollider>();
		Bounds bounds;

		if(go.GetComponent<BoxCollider>() != null)
		{
			var bc = go.GetComponent<BoxCollider>().bounds;
			bounds = new Bounds(bc.center, bc.size);
		}
		else
		{
			// Without its own collider the box starts at zero size on the object's position, so
			// that point stays inside: a child box spanning x 2 to 4 on an object at 0 gives x 0
			// to 4.
			bounds = new Bounds(go.transform.position, Vector3.zero);
		}

		foreach(var c in colliders)
		{
			bounds.Encapsulate(c.bounds);
		}

		return bounds;
	}

	public static T GetComponentInNamedChild<T>(this GameObject go, string name, bool includeInactive = false) where T : Component
	{
		foreach(var c in go.GetComponentsInChildren<T>(includeInactive))
		{
			if(c.gameObject.name == name)
			{
				return c;
			}
		}
		// Returns null when no component sits on an object with that name; the object itself can
		// match.
		return default(T);
	}

	public static T GetOrAddComponent<T>(this GameObject go) where T : Component
	{
		var component = go.GetComponent<T>();

		if(component == null)
		{
			component = go.AddComponent<T>();
		}

		return component;
	}

	public static string GetFullName(this GameObject go)
	{
		string path = go.name;
		// Prepends each ancestor, so a Button under Panel under Root yields Root.Panel.Button.
		for(var trans = go.transform.parent; trans != null; trans = trans.parent)
			path = trans.name + "." + path;
		return path;
	}

	public static GameObject FindChild(this GameObject go, string name)
	{
		// Searches descendants only; with duplicate names, which match is returned depends on
		// HashSet order.
		foreach(var obj in go.GetAllChildrenWithoutMyself())
		{
			if(obj.name == name)
				return obj;
		}
		return null;
	}
}
