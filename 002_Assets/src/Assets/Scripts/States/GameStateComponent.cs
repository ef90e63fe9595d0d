/*
 * Runs the in-game state. It builds the game HUD and chat box, handles menu, help, log and
 * name-toggle keys each frame, and shows the averaged ping from NetworkComponent. Its public
 * methods rebuild the field, spawn element views, attach the player controller, start and end
 * battles, and append log lines. CreateField tears down the previous field before creating the
 * next, and AddElement and SetController need a field to exist first. On destroy it releases the
 * field and the UI stacks it may have opened.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using ElementView;
using System;
using System.Linq;
using System.Collections.Generic;
using NewUI;

public class GameStateComponent : StateComponent
{
    private GameObject m_fieldObj;
    private LogListComponent m_logComp;
    private OldBaseUI m_gameUI;
    private OldBaseUI m_battleUI;
    private Text m_imeText;
    private Text pingText;
    private InputField chatInput;
    /// <summary>
    /// Non-null while the main menu is open. The menu's close callback resets it, which re-enables
    /// the hotkeys.
    /// </summary>
    private GameMainMenuIndexUI gameMainMenuUI;

    private IMECompositionMode prevIME = IMECompositionMode.On;
    private string m_chatText = string.Empty;

    private GUIStyle m_style;
    /// <summary>
    /// True while the chat box has focus; it blocks the menu hotkeys and goes with the unit's
    /// IsLockChat flag.
    /// </summary>
    private bool m_isInputChat = false;
    private bool m_isEndInput = false;

    public FieldComponent FieldComp { get; private set; }

    public OldBaseUI GameUI => m_gameUI;

    public OldBaseUI BattleUI => m_battleUI;

    public LogListComponent LogComp => m_logComp;

    /// <summary>
    /// Creates the HUD here, so its child texts and chat input exist before OnStart and OnUpdate
    /// use them. Unit names start shown.
    /// </summary>
    protected override void OnAwake()
    {
        GUI.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
        m_style = new GUIStyle();
        m_style.font = Resources.Load<Font>("Fonts/PixelMplus12-Regular");
        m_style.fontSize = 14;

        GUIStyleState guistyle = new GUIStyleState();
        guistyle.textColor = new Color(1.0f, 1.0f, 1.0f);
        m_style.normal = guistyle;
        m_style.focused = guistyle;

        m_gameUI = new OldBaseUI(GUIPrefabPath.GAME, false);
        m_imeText = m_gameUI.GameObject.GetComponentInNamedChild<Text>("IMEText", false);
        chatInput = m_gameUI.GameObject.GetComponentInNamedChild<InputField>("InputField", false);
        chatInput.onEndEdit.AddListener(onEndChatInput);
        pingText = m_gameUI.GameObject.GetComponentInNamedChild<Text>("PingText", false);

        StaticParams.IsHideUnitName = false;

    }

    protected override void OnStart()
    {
        m_logComp = m_gameUI.GameObject.GetComponentInNamedChild<LogListComponent>("GameLog", false);
        m_logComp.Initialize(15, true);

        // Registers the chat send action with InputManager; OnPreDestroy unregisters it.
        InputManager.Instance.RegisterAction(InputType.CHAT, SendChatMessage);

        //マッチングしてフィールドに行く場合
        Loader.Instance.Refresh();

    }

    protected override void OnUpdate()
    {
        base.OnUpdate();

        // Hotkeys act only when nothing else holds input: no chat typing, no dialog, no battle and
        // no open main menu. Example: pressing Z while typing chat opens nothing.
        if (!m_isInputChat && !GameEnvironment.IsShowedDialog && this.BattleUI == null && gameMainMenuUI == null)
        {
            if (Input.GetKeyDown(KeyConfig.MAIN_MENU))
            {
                CreateMainMenu();
            }
            else if(Input.GetKeyDown(KeyCode.F1))
            {
                UIManager.Instance.CreateStackUI<HelpUI>(new HelpUI());
            }
            else if(Input.GetKeyDown(KeyCode.L))
            {
                UIManager.Instance.CreateStackUI<ChatLogUI>(new ChatLogUI());
            }
        }

        // Toggles on key release and is checked even during chat or battle.
        if (Input.GetKeyUp(KeyConfig.SHOW_NAME))
        {
            StaticParams.IsHideUnitName = !StaticParams.IsHideUnitName;
            if (this.FieldComp != null)
                this.FieldComp.ToggleShowName();
        }

        ChatInput();

        // PingResult is already in milliseconds; the format gives two decimals, so 60 is shown as
        // 60.00.
        pingText.text = "通信: " + string.Format("{0:f2}", NetworkComponent.Instance.PingResult) + "ms";
    }

    private void ChatInput()
    {
        // Chat toggling is ignored while stacked UI or a dialog is up, unless the log menu is open
        // or a battle is running.
        if (StackUI.STACKS.Count > 0 && !GameEnvironment.IsLogMenu && this.BattleUI == null)
            return;
        if (GameEnvironment.IsShowedDialog && !GameEnvironment.IsLogMenu && this.BattleUI == null)
            return;

        // The first Return focuses the input and locks the unit; the second sends any non-empty
        // text and unlocks it.
        if (Input.GetKeyUp(KeyCode.Return))
        {
            if (m_isInputChat)
            {
                if (chatInput.text.Length > 0)
                    SendChatMessage(chatInput.text);
                
                m_isInputChat = false;
                chatInput.text = string.Empty;
                // Requires a controlled unit, since UnitComp is dereferenced without a check.
                UnitController.UnitComp.IsLockChat = false;
            }
            else
            {
                m_isInputChat = true;
                chatInput.ActivateInputField();
                chatInput.Select();
                UnitController.UnitComp.IsLockChat = true;
            }
        }
    }

    public void onEndChatInput(string text)
    {
    }

    private void CloseGameMainUI()
    {
        gameMainMenuUI = null;
    }
    /// <summary>
    /// Tears down in order: the HUD, the stacked UI, the chat action, the remaining UI and effects,
    /// then the field component before its GameObject.
    /// </summary>
    protected override void OnPreDestroy()
    {
        m_gameUI.Destroy();
    
        StackUI.DestroyAll();
        InputManager.Instance.UnregisterAction(InputType.CHAT);

        NewUI.UIManager.Instance.DestroyAllUI();

        EffectComponent.DestroyAll();

        if (this.FieldComp != null)
            this.FieldComp.Release();

        DestroyImmediate(m_fieldObj);
    }

    /// <summary>
    /// Only queues the command; it is sent on NetworkComponent's next Update.
    /// </summary>
    private void SendChatMessage(string text)
    {
        NetworkComponent.Instance.SendCommand(new Client.MessageCommand(text));
    }

    /// <summary>
    /// Clears factory UI and stacked menus before building the battle menu. While m_battleUI is
    /// set, the OnUpdate hotkeys stay off. The controller cannot go back, and its create callback
    /// does nothing.
    /// </summary>
    public void BattleStart()
    {
        UIFactory.Instance.Clear();
        StackUI.DestroyAll();
        m_battleUI = new OldBaseUI(GUIPrefabPath.BATTLE_MENU, false);
        var comp = m_battleUI.GameObject.AddComponent<BattleController>();
        comp.CanBack = false;
        comp.Create(m_battleUI, () =>
        {
        });
        comp.Initialize();
    }

    /// <summary>
    /// Must follow BattleStart, as m_battleUI is destroyed without a null check.
    /// </summary>
    public void BattleEnd()
    {
        m_battleUI.Destroy();
        m_battleUI = null;

        StackUI.DestroyAll();
    }

    public void CreateField(FieldData fieldData)
    {
        // Runs as a coroutine, so the one-second wait before unlocking the unit does not block the
        // frame.
        StartCoroutine(CreateFieldCoroutine(fieldData));
    }

    private IEnumerator CreateFieldCoroutine(FieldData fieldData)
    {
        // Clears UI and effects and releases the old field component before destroying its object.
        NewUI.UIManager.Instance.DestroyAllUI();
        EffectComponent.DestroyAll();

        if (this.FieldComp != null)
            this.FieldComp.Release();

        DestroyImmediate(m_fieldObj);

        //this.BGMIDと同じなら再生し直さないように
        if (fieldData.BGM != null)
        {
            // PlayBGM skips a same-named track that is still playing, so fields sharing music keep
            // it going. A field with no music fades the current track out instead.
            SoundManager.Instance.PlayBGM(fieldData.BGM.Value);
        }
        else
        {
            SoundManager.Instance.StopBGM();
        }

        //フィールド情報の生成。
        m_fieldObj = ResourceLoader.CreateObject(PrefabPath.FIELD, false);
        this.FieldComp = m_fieldObj.AddComponent<FieldComponent>();
        this.FieldComp.Create(fieldData);

        //テロップ
        var ui = new OldBaseUI(GUIPrefabPath.TELOP_UI, false);
        ui.GameObject.GetComponentInChildren<TelopComponent>().Initialize(fieldData.Name);

        // After a one-second pause for the title banner, the unit lock is released and the root
        // canvas fades in.
        yield return new WaitForSeconds(1.0f);
        GameEnvironment.ReleaseLockUnit();
        BaseUI.RootCanvas.FadeIn(() =>
        {
        });
    }

    /// <summary>
    /// Picks the prefab and component from the view's runtime type; the first matching test wins.
    /// Every view must be one of the six types tested, because obj and comp are used
    /// unconditionally afterwards.
    /// </summary>
    public void AddElement(ElementView.Element view)
    {
        int x = 0, y = 0;
        // Converts the element's field position to grid x and y, which are used directly as world
        // coordinates below.
        FieldComp.Field.GetXY(view.Position, out x, out y);

        GameObject obj = null;
        FieldElementComponent comp = null;


        if (view is ElementView.Player)
        {
            obj = ResourceLoader.CreateObject(PrefabPath.UNIT, false);
            comp = obj.GetOrAddComponent<UnitComponent>();
            (comp as UnitComponent).UnitType = UnitType.PLAYER;
        }
        else if (view is ElementView.Enemy)
        {
            obj = ResourceLoader.CreateObject(PrefabPath.UNIT, false);
            comp = obj.GetOrAddComponent<UnitComponent>();
            (comp as UnitComponent).UnitType = UnitType.ENEMY;
        }
        else if (view is ElementView.Npc)
        {
            obj = ResourceLoader.CreateObject(PrefabPath.UNIT, false);
            comp = obj.GetOrAddComponent<UnitComponent>();
            (comp as UnitComponent).UnitType = UnitType.NPC;
        }
        else if (view is ElementView.MapItem)
        {
            obj = ResourceLoader.CreateObject(PrefabPath.MAP_ITEM, false);
            comp = obj.GetOrAddComponent<MapItemComponent>();
        }
        else if (view is ElementView.Object)
        {
            obj = ResourceLoader.CreateObject(PrefabPath.WARP_POINT, false);
            comp = obj.GetOrAddComponent<ObjectComponent>();
        }
        else if (view is ElementView.Seed)
        {
            obj = ResourceLoader.CreateObject(PrefabPath.SEED, false);
            comp = obj.GetOrAddComponent<SeedComponent>();
        }

        // Elements are parented under the field prefab's Elements child.
        obj.SetParent(m_fieldObj.transform.Find("Elements"));
        obj.transform.position = new Vector2(x, y);
        comp.ElementId = view.Id;
        comp.Position = view.Position;
        comp.Name = view.Name;
        comp.FieldComp = this.FieldComp;
        comp.Direction = view.Direction;
        comp.Initialize(view);
    }

    /// <summary>
    /// Attaches a UnitController to the first element with a matching id and points the follow
    /// camera at it; no match does nothing.
    /// </summary>
    public void SetController(long elemId)
    {
        foreach (var elem in m_fieldObj.GetComponentsInChildren<FieldElementComponent>())
        {
            if (elem.ElementId == elemId)
            {
                elem.gameObject.AddComponent<UnitController>();
                Camera.main.GetComponent<FollowCameraComponent>().Initialize(elem);
                return;
            }
        }
    }

    public void AddGameLog(string text, GameLogType logType)
    {
        // Text arriving before OnStart has found the log list is dropped.
        if (m_logComp != null)
        {
            m_logComp.AddText(text, logType);
        }
    }

    private void CancelChatInput()
    {
        m_chatText = string.Empty;
        m_isInputChat = false;
        m_isEndInput = true;
        prevIME = Input.imeCompositionMode;
    }

	private void CreateMainMenu()
    {
        SoundManager.Instance.PlaySE(Sound.SE.SYSTEM_5);
        gameMainMenuUI = UIManager.Instance.CreateStackUI<GameMainMenuIndexUI>(new GameMainMenuIndexUI(CloseGameMainUI));
    }

    public void UpdateOnlineCount(int count)
    {
        // Looks the text up on every call instead of caching it.
        var text = m_gameUI.GameObject.GetComponentInNamedChild<Text>("OnlineUserText", false);
        text.text = "ONLINE: " + count;
    }
}
