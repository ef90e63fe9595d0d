/*
 * Base for screen states. It creates a TaskScheduler in Awake and forwards Awake, Start and Update
 * to the virtual OnAwake, OnStart and OnUpdate hooks, and OnDestroy to the required OnPreDestroy.
 * Update does nothing while NetworkComponent.Instance is null. While it reports a disconnect, the
 * scheduler and OnUpdate are paused and a disconnect UI is opened.
 */
using UnityEngine;
using NewUI;

public abstract class StateComponent : MonoBehaviour
{
    /// <summary>
    /// Awake
    /// </summary>
    protected virtual void OnAwake() { }

    /// <summary>
    /// Start
    /// </summary>
    protected virtual void OnStart() { }

    /// <summary>
    /// Update
    /// </summary>
    protected virtual void OnUpdate() { }

    /// <summary>
    /// タスクスケジューラ
    /// </summary>
    public TaskScheduler TaskScheduler { get; private set; }

    /// <summary>
    /// Awake
    /// </summary>
    protected void Awake()
    {
        // Created before OnAwake so that subclasses can already use TaskScheduler in their hook.
        this.TaskScheduler = new TaskScheduler();

        this.OnAwake();
    }

    /// <summary>
    /// Start
    /// </summary>
    protected void Start()
    {
        this.OnStart();
    }

    private OldBaseUI m_disconnectUI;

    /// <summary>
    /// Update
    /// </summary>
    protected void Update()
    {
        if (NetworkComponent.Instance == null) return;

        if (NetworkComponent.Instance.Disconnected)
        {
            // The null check keeps one disconnect UI across frames instead of opening one per
            // frame.
            if (m_disconnectUI == null)
            {
                m_disconnectUI = new OldBaseUI(GUIPrefabPath.DISCONNECT);
            }
        }
        else
        {
            this.TaskScheduler.LogicUpdate();

            this.OnUpdate();
        }
    }

    /// <summary>
    /// OnDestroy  
    /// </summary>
    protected void OnDestroy()
    {
        this.OnPreDestroy();
    }

    /// <summary>
    /// Destroyの前処理
    /// </summary>
    protected abstract void OnPreDestroy();
}
