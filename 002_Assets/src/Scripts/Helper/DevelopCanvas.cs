/*
 * Deactivates its own GameObject as soon as it wakes, hiding it.
 */
using UnityEngine;

public class DevelopCanvas : MonoBehaviour
{
	protected void Awake()
	{
		gameObject.SetActive(false);
	}
}
