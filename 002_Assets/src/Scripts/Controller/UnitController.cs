/*
 * Turns keyboard input into movement, facing, action and pickup requests for the unit each frame,
 * applying some changes locally and sending each one as a command through the network component.
 * Update gates all input on the environment locks, a battle lock and an ongoing move, then runs
 * MoveInput before ActionInput and the pickup check.
 */
using UnityEngine;
using Client;

public class UnitController : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to this instance's unit component, so the most recently awakened controller's
	/// unit is the one reachable statically.
	/// </summary>
	public static UnitComponent UnitComp { get; private set; }
	private UnitComponent m_unitComp = null;

	/// <summary>
	/// Set while the unit is in battle mode and kept until all four direction keys are released, so
	/// a key still held from battle does not start a move.
	/// </summary>
	private bool m_isLock = false;

	protected void Awake()
	{
		m_unitComp = gameObject.GetComponent<UnitComponent>();
		UnitComp = m_unitComp;
		UnitComp.SubStatus = StaticParams.SubStatusView;
	}

	protected void Update()
	{

		if(m_unitComp.IsBattleMode)
		{
			m_isLock = true;
		}

		if(GameEnvironment.IsLockUnit || GameEnvironment.IsShowedDialog || UnitComp.IsLockChat)
		{
			return;
		}

		// Clearing the lock waits for every direction key to be up, and the frame that clears it
		// still returns, so movement resumes from the next frame.
		if(m_isLock)
		{
			if(!Input.GetKey(KeyConfig.UP) && !Input.GetKey(KeyConfig.DOWN)
				&& !Input.GetKey(KeyConfig.LEFT) && !Input.GetKey(KeyConfig.RIGHT))
			{
				m_isLock = false;
			}
			return;
		}

		if(m_unitComp.IsMove)
		{
			return;
		}
		
		MoveInput();
		ActionInput();

		if(Input.GetKeyDown(KeyConfig.PICKUP))
		{
			// A pickup is sent only when the field reports an element at the unit's current
			// position.
			var element = m_unitComp.FieldComp.GetElementByPos(m_unitComp.Position);
			if(element != null)
			{
				NetworkComponent.Instance.SendCommand(new PickupCommand());
			}
		}
	}

	private void ActionInput()
	{
		if(Input.GetKeyDown(KeyConfig.ACTION))
		{
			NetworkComponent.Instance.SendCommand(new ActionForUnitCommand());
		}
	}

	private void MoveInput()
	{
		int moveXCount = 0;
		int moveYCount = 0;
		
		// The else-if chain keeps a single key by priority UP, DOWN, LEFT, RIGHT, so holding UP
		// and LEFT gives moveY 1 and moveX 0, never a diagonal step.
		if(Input.GetKey(KeyConfig.UP))
		{
			moveYCount++;
		}
		else if(Input.GetKey(KeyConfig.DOWN))
		{
			moveYCount--;
		}
		else if(Input.GetKey(KeyConfig.LEFT))
		{
			moveXCount--;
		}
		else if(Input.GetKey(KeyConfig.RIGHT))
		{
			moveXCount++;
		}

		if(moveXCount != 0 || moveYCount != 0)
		{
			int latestX, latestY;
			// The target cell is offset from the latest position rather than the current one.
			m_unitComp.FieldData.GetXY(m_unitComp.GetLatestPosition(), out latestX, out latestY);
			// Holding the DIRECTION key, or pressing toward a colliding cell, only turns the unit;
			// a turn is dropped while fishing, and nothing is sent if the facing already matches.
			if(Input.GetKey(KeyConfig.DIRECTION) || m_unitComp.FieldComp.IsCollision(latestX + moveXCount, latestY + moveYCount))
			{
				Direction dir = Direction.DOWN;
				if(moveYCount < 0)
				{
					dir = Direction.DOWN;
				}
				else if(moveYCount > 0)
				{
					dir = Direction.UP;
				}
				else if(moveXCount < 0)
				{
					dir = Direction.LEFT;
				}
				else if(moveXCount > 0)
				{
					dir = Direction.RIGHT;
				}

				if(m_unitComp.Direction != dir)
				{
					if(m_unitComp.IsFishing)
					{
						return;
					}
					m_unitComp.ChangeDirection(dir);
					NetworkComponent.Instance.SendCommand(new ChangeDirectionCommand(dir));
				}
			}
			else
			{
				// The move is queued locally before the command is sent, both using the same
				// target position.
				m_unitComp.AddMovePosition(m_unitComp.FieldData.GetPosition(latestX + moveXCount, latestY + moveYCount));
				NetworkComponent.Instance.SendCommand(
					new MoveCommand(m_unitComp.FieldData.GetPosition(latestX + moveXCount, latestY + moveYCount)));
			}
		}
		
	}
}
