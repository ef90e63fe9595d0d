/*
 * Lets the mouse paint field objects while editing is on and the map editor is idle: holding the
 * left button sends the configured object type for the cell under the cursor, and the right button
 * sends NONE to clear it.
 */
using UnityEngine;
using Client;

public class ElementEditor : MonoBehaviour
{
	[SerializeField]
	private bool m_edit = false;
	[SerializeField]
	private FieldObjectType m_elemType;
	[SerializeField]
	private bool m_collider = false;

	public static ElementEditor Instance { get; private set; }

	protected void Start()
	{
		Instance = this;
	}

	private Vector3 m_lastPosition = Vector3.zero;
	protected void Update()
	{
		if(!m_edit || MapEditor.Instance.IsEdit)
		{
			return;
		}

		if(Input.GetMouseButton(0))
		{
			var position = GetPoint();
			if(position == -1)
			{
				return;
			}

			var cmd = new SetFieldObjectCommand(position, m_elemType);
			NetworkComponent.Instance.SendCommand(cmd);
		}
		else if(Input.GetMouseButton(1))
		{
			var position = GetPoint();
			if(position == -1)
			{
				return;
			}

			var cmd = new SetFieldObjectCommand(position, FieldObjectType.NONE);
			NetworkComponent.Instance.SendCommand(cmd);
		}
		else
		{
			// Releasing both buttons forgets the last cell, so the same cell can be painted again
			// on the next press.
			m_lastX = -1;
			m_lastY = -1;
		}
	}

	private int m_lastX = -1;
	private int m_lastY = -1;


	private int GetPoint()
	{
		var worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if(worldPoint.x == m_lastPosition.x && worldPoint.y == m_lastPosition.y)
		{
			return -1;
		}
		// x is rounded and y truncated, so world (3.6, 2.9) maps to cell (4, 2); -1 means a
		// repeated or out-of-range cell.
		var x = (int)(worldPoint.x + 0.5f);
		var y = (int)(worldPoint.y);
		if(x == m_lastX && y == m_lastY)
		{
			return -1;
		}

		var field = StateManagerComponent.Instance.GameStateComp.FieldComp.Field;

		if(x < 0 || y < 0 || x >= field.Width || y >= field.Height)
		{
			return -1;
		}

		m_lastX = x;
		m_lastY = y;
		return field.GetPosition(x, y);
	}
}
