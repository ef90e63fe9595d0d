/*
 * Base behaviour for anything placed on the field, such as units and seeds. It holds a cell
 * Position, a facing Direction and a queue of cells to walk through. AddMovePosition turns each
 * target into single-cell steps. Update animates the head of the queue over MoveSpan, commits
 * Position when the step ends, and calls the OnMoveStart, OnMove and OnUpdate hooks that
 * subclasses override. FieldComp must be set before Initialize, since coordinates come from its
 * FieldData and Initialize registers the element there; Destroy unregisters it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
public abstract class FieldElementComponent : MonoBehaviour
{
    public Direction Direction
    {
        get;
        set;
    }

    public int ElementId
    {
        get;
        set;
    }

    public bool IsMove { get; private set; }


    /// <summary>
    /// Time the current step began, shifted back by any time carried over from the previous step.
    /// </summary>
    private DateTime? m_moveStartTime;

    /// <summary>
    /// Cells still to visit, each one cell away from the previous; index 0 is the step in progress.
    /// </summary>
    private List<int> m_movePositions;

    private Transform m_tfm;

    protected DateTime m_lastActionTime = DateTime.Now;
	
    public FieldData FieldData
    {
        get
        {
            return FieldComp.Field;
        }
    }

    public FieldComponent FieldComp { get; set; }

    public int Position { get; set; }

    public TimeSpan MoveSpan
    {
        get
        {
            // Each single-cell step takes 200 ms.
            return TimeSpan.FromMilliseconds(200);
        }
    }

    public string Name { get; set;}

    public ElementView.Element View
    {
        get;
        private set;
    }

    /// <summary>
    /// X and Y are the committed cell, which changes only when a step completes, not during the
    /// animation.
    /// </summary>
    public int X
    {
        get
        {
            int x = 0;
            int y = 0;
            FieldData.GetXY(Position, out x, out y);
            return x;
        }
    }

    public int Y
    {
        get
        {
            int x = 0;
            int y = 0;
            FieldData.GetXY(Position, out x, out y);
            return y;
        }
    }

    /// <summary>
    /// NextX and NextY give the cell being walked to, or the current cell when idle.
    /// </summary>
    public int NextX
    {
        get
        {
            if (m_movePositions.Count > 0)
            {
                int x = 0;
                int y = 0;
                FieldData.GetXY(m_movePositions[0], out x, out y);
                return x;
            }
            return X;
        }
    }

    public int NextY
    {
        get
        {
            if (m_movePositions.Count > 0)
            {
                int x = 0;
                int y = 0;
                FieldData.GetXY(m_movePositions[0], out x, out y);
                return y;
            }
            return Y;
        }
    }

    public virtual float SpriteHeight
    {
        get { return 0; }
    }

    protected virtual void OnAwake()
    {
    }

    protected virtual void OnUpdate()
    {
    }

    protected virtual void OnMoveStart(int nextPosition)
    {
    }

    protected virtual void OnMove(float progress)
    {
    }
    /// <summary>
    /// Time by which a step overran MoveSpan, credited to the next step's start so a chain of steps
    /// keeps pace with the clock. Example: a frame at 230 ms ends a step 30 ms late, so the next
    /// step starts as if 30 ms had already passed and begins at progress 0.15.
    /// </summary>
    private TimeSpan remainMove = TimeSpan.Zero;

    virtual protected int GetBaseSpriteIndex()
    {
        return 0;
    }

    virtual public void ChangeDirection(Direction direction)
    { }

    virtual public void OnDestroy()
    {

    }


    protected void Awake()
    {
        m_tfm = this.transform;

        m_movePositions = new List<int>();
        IsMove = false;
        Direction = Direction.DOWN;

        OnAwake();
    }

    /// <summary>
    /// Requires FieldComp and Position already set, because X and Y read FieldData through
    /// FieldComp; the object snaps to its cell before registering.
    /// </summary>
    virtual public void Initialize(ElementView.Element view)
    {
        View = view;
        m_tfm.position = new Vector2(X * 1, Y * 1);
        FieldComp.AddElement(this);
    }

    /// <summary>
    /// Unregisters first so field lookups stop returning it, then destroys the object and runs the
    /// OnDestroy hook.
    /// </summary>
    public void Destroy()
    {
        FieldComp.RemoveElement(this);
        GameObject.DestroyImmediate(gameObject);
        OnDestroy();
    }

    protected void Update()
    {
        // Movement timing follows TimeService.Now rather than Unity frame time.
        DateTime now = TimeService.Now;
        
        if (m_movePositions.Count > 0)
        {
            // A new step starts on the first frame the queue holds a cell, and the hook receives
            // the target cell.
            if (IsMove == false)
            {
                IsMove = true;
               
                m_moveStartTime = now - remainMove;
                remainMove = TimeSpan.Zero;
                m_lastActionTime = now;
                OnMoveStart(m_movePositions[0]);
            }

            int nextX = 0;
            int nextY = 0;
            FieldData.GetXY(m_movePositions[0], out nextX, out nextY);
            // Elapsed share of MoveSpan, capped at 1. For example, 100 ms in gives 0.5, and the
            // sprite sits halfway between X,Y and the next cell.
            float progress = Math.Min(1.0f, (float)(now - m_moveStartTime.Value).Ticks / MoveSpan.Ticks);
            float offsetX = (nextX - X) * progress;
            float offsetY = (nextY - Y) * progress;
            m_tfm.position = new Vector2(X + offsetX, Y + offsetY);

            // Once the span has passed, the overrun is banked, Position moves to the target and
            // the step is dropped, so the next frame starts the following step.
            if (now - m_moveStartTime >= MoveSpan)
            {
                remainMove += (now - m_moveStartTime.Value) - MoveSpan;
                Position = m_movePositions[0];
                IsMove = false;
                m_movePositions.RemoveAt(0);
            }
            // On the frame a step ends, OnMove receives a progress of 1.
            OnMove(progress);
        }
        OnUpdate();
    }

    /// <summary>
    /// Splits a jump into single-cell steps starting from the last queued cell, moving along y
    /// first, then x. Example: from 2,2 to 4,5 it queues 2,3, 2,4, 2,5, 3,5 and 4,5. A target one
    /// cell away is queued as is, and a target equal to the start queues nothing.
    /// </summary>
    public void AddMovePosition(int addPosition)
    {
        int currentX = 0, currentY = 0;
        int latestPosition = GetLatestPosition();
        FieldData.GetXY(latestPosition, out currentX, out currentY);

        int addX = 0, addY = 0;
        FieldData.GetXY(addPosition, out addX, out addY);

        int difX = addX - currentX;
        int difY = addY - currentY;

        int dist = Math.Abs(difX) + Math.Abs(difY);

        if (dist == 1)
        {
            m_movePositions.Add(addPosition);
            return; 
        }
        else
        {
            for (int i = 0; i < dist; ++i)
            {
                if (difY > 0)
                {
                    ++currentY;
                }
                else if (difY < 0)
                {
                    --currentY;
                }
                else if (difX < 0)
                {
                    --currentX;
                }
                else if (difX > 0)
                {
                    ++currentX;
                }

                int p = FieldData.GetPosition(currentX, currentY);
                m_movePositions.Add(p);
                
                difX = addX - currentX;
                difY = addY - currentY;
            }
        }
    }

    public int GetLatestPosition()
    {
        if (m_movePositions.Count > 0)
        {
            return m_movePositions.Last();
        }
        return Position;
    }

    // バブル表示関係
    ChatPopupComponent m_chatComp;

    /// <summary>
    /// Creates the popup once as a child at the element's origin and reuses it afterward.
    /// SpriteHeight, which subclasses override, is passed to Show.
    /// </summary>
    public void AddChatPopup(string text , bool isAutoHide  = true)
    {
        if (m_chatComp == null)
        {
            var popupObject = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Field/ChatPopup"));
            m_chatComp = popupObject.AddComponent<ChatPopupComponent>();
            var tfm = m_chatComp.transform;
            tfm.SetParent(transform);
            tfm.localPosition = Vector2.zero;
        }
        m_chatComp.Show(text, SpriteHeight, isAutoHide);
    }

    /// <summary>
    /// Non-empty text replaces any popup with one that does not hide itself. Empty text removes the
    /// popup only if it is such a persistent one, leaving auto-hiding popups alone.
    /// </summary>
    public void UpdatePopupMessage(string text)
    {
        if (text.Length > 0)
        {
            if (m_chatComp != null)
            {
                // After DestroyImmediate, the field compares equal to null under Unity's equality,
                // so AddChatPopup builds a fresh popup.
                GameObject.DestroyImmediate(m_chatComp.gameObject);
            }
            AddChatPopup(text, isAutoHide: false);
        }
        else
        {
            if (m_chatComp != null && m_chatComp.IsAutoHide == false)
            {
                GameObject.DestroyImmediate(m_chatComp.gameObject);
            }
        }
    }


    /// <summary>
    /// Vertical difference wins, so a destination up and to the left gives UP. A destination equal
    /// to the element's own cell keeps the current Direction.
    /// </summary>
    public Direction GetDirection(int destPosition)
    {
        int x = 0;
        int y = 0;
        FieldData.GetXY(destPosition, out x, out y);

        int xdif = x - this.X;
        int ydif = y - this.Y;

        if (ydif > 0)
        {
            return Direction.UP;
        }
        else if (ydif < 0)
        {
            return Direction.DOWN;
        }
        else if (xdif < 0)
        {
            return Direction.LEFT;
        }
        else if (xdif > 0)
        {
            return Direction.RIGHT;
        }
        else
        {
            return Direction;
        }
    }

    /// <summary>
    /// The adjacent cell in the facing direction, with UP meaning y plus one.
    /// </summary>
    public int GetFrontPosition()
    {
        int x = X;
        int y = Y;
        switch (Direction)
        {
            case Direction.UP: ++y; break;
            case Direction.DOWN: --y; break;
            case Direction.LEFT: --x; break;
            case Direction.RIGHT: ++x; break;
        }

        return FieldData.GetPosition(x, y);
    }
}
