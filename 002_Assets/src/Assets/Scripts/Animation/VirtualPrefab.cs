/*
 * Keeps itself only on objects whose names carry the expected prefix.
 */
using UnityEngine;

namespace PrefabInPrefabAsset
{
	[ExecuteInEditMode]
	public class VirtualPrefab : MonoBehaviour
	{
		private void Awake ()
		{
			if (!name.StartsWith (">PrefabInPrefab"))
			{
				Debug.LogError ("This is dummy script.");
				DestroyImmediate (this);
				return;
			}

			if (Application.isPlaying)
			{
				// Play mode removes the whole object, not only this component.
				Destroy (gameObject);
			}
		}
	}
}
