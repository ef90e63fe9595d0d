/*
 * Owns the single active screen state. Awake stores the static instance and switches to TITLE.
 * ChangeState tears down every UI and the current state's GameObject, then builds a new one from
 * the Prefabs/System/State resource. The typed accessors cast the current state and return null
 * when it is of another kind.
 */
using UnityEngine;
using NewUI;

public class StateManagerComponent : MonoBehaviour
{
    private static StateManagerComponent instance;    
    private StateMode m_stateMode = StateMode.GAME;
    private StateComponent m_stateComp;
    
    public static StateManagerComponent Instance
    {
        get { return instance; }
    }

    public StateComponent StateComp
    {
        get { return m_stateComp; }
    }

    public GameStateComponent GameStateComp
    {
        get { return m_stateComp as GameStateComponent; }
    }

    public TitleStateComponent TitleStateComp
    {
        get { return m_stateComp as TitleStateComponent; }
    }

    public LobbyStateComponent LobbyStateComp
    {
        get { return m_stateComp as LobbyStateComponent; }
    }

    /// <summary>
    /// Awake
    /// </summary>
    protected void Awake()
    {
        instance = this;

        this.ChangeState(StateMode.TITLE);
    }


    /// <summary>
    /// ステートを変更
    /// </summary>
    /// <param name="mode">メイン状態</param>
    public void ChangeState(StateMode mode)
    {
        //すべてのUIを削除
        NewUI.UIManager.Instance.DestroyAllUI();

        //ステート削除
        if (m_stateComp != null)
            GameObject.DestroyImmediate(m_stateComp.gameObject);

        this.m_stateMode = mode;

        // A fresh root per state means nothing from the previous state's object survives. The name
        // becomes, for example, TITLE_STATE.
        var root = Instantiate(Resources.Load("Prefabs/System/State")) as GameObject;
        root.name = this.m_stateMode.ToString() + "_STATE";

        switch (mode)
        {
            case StateMode.TITLE:
                this.m_stateComp = root.AddComponent<TitleStateComponent>();
                break;

            case StateMode.LOBBY:
                this.m_stateComp = root.AddComponent<LobbyStateComponent>();
                break;

            case StateMode.GAME:
                this.m_stateComp = root.AddComponent<GameStateComponent>();
                break;

            // For any other mode no state component is added, and m_stateComp still points at the
            // destroyed previous component, which Unity compares as equal to null.
            default:
                break;
        }
    }
}
