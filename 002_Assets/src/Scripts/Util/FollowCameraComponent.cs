/*
 * Each frame, keeps the camera at the target's position plus a serialized offset, clamped to the
 * current field's width and height. The camera stays put until Initialize supplies a target.
 */
using UnityEngine;

public class FollowCameraComponent : MonoBehaviour
{
	[SerializeField]
	private Vector3 m_offset;
	public Vector3 Offset { get { return m_offset; } }

	private Transform m_tfm;
	private FieldElementComponent targetElem;
	private bool forceRefresh;

	protected void Awake()
	{
		m_tfm = this.transform;
	}

	public void Initialize(FieldElementComponent target)
	{
		targetElem = target;
		forceRefresh = true;
	}

	protected void Update()
	{
		if(targetElem == null)
		{
			return;
		}
		
		UpdateCameraPosition();
	}

	private void UpdateCameraPosition()
	{
		var fieldComp = StateManagerComponent.Instance.GameStateComp.FieldComp;
		var width = fieldComp.Field.Width;
		var height = fieldComp.Field.Height;
		var position = m_tfm.position;
		// Max is applied last, so the lower bound wins on small fields: width 30 with target x 25
		// gives min(21, 25) = 21, while width 12 gives max(8, 3) = 8.
		position.x = Mathf.Max(8.0F, Mathf.Min(width - 9, targetElem.transform.position.x + m_offset.x));
		position.y = Mathf.Max(5.5F, Mathf.Min(height - 6.5F, targetElem.transform.position.y + m_offset.y));
		position.z = targetElem.transform.position.z + m_offset.z;
		m_tfm.position = position;

		forceRefresh = false;
	}
}
