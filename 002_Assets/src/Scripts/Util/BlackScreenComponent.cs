/*
 * Fades the attached Image in or out by Time.deltaTime times speed per call, returning true once
 * fully opaque or transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlackScreenComponent : MonoBehaviour
{
	private Image image;

	protected void Awake()
	{
		image = this.GetComponent<Image>();
	}

	/// <summary>
	/// At speed 2 and 60 fps, alpha climbs about 0.033 per call and reaches 1 after roughly 30
	/// calls.
	/// </summary>
	public bool Show(float speed)
	{
		var color = image.color;
		color.a += Time.deltaTime * speed;
		image.color = color;
		return color.a >= 1.0F;
	}

	public bool Hide(float speed)
	{
		var color = image.color;
		color.a -= Time.deltaTime * speed;
		image.color = color;
		return color.a <= 0.0F;
	}
}
