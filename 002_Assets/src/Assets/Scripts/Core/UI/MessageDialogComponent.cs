/*
 * Creates modal message dialogs from prefabs, fills in their title and message, and calls back
 * when Enter or Cancel is released. While a dialog exists, the topmost stacked UI cannot go back.
 * That flag is cleared in Start and set again in OnDestroy.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MessageDialogComponent : StackUI {

    public static void Create(string title, string message, Action callback, bool backScreen = true) {

        OldBaseUI ui = new OldBaseUI(GUIPrefabPath.MESSAGE_DIALOG, false);
        var comp = ui.GameObject.GetComponentInChildren<MessageDialogComponent>();
        comp.UI = ui;
        // Standard dialogs destroy themselves after the callback. The NPC variant leaves this off
        // and destroys its UI inside the wrapped callback instead.
        comp.IsAutoClose = true;
        comp.Initialize(title, message, callback);

        if (!backScreen) {
            comp.HideBackScreen();
        }
    }

    public static void CreateNpcMessage(string title, string message, Action callback) {
        OldBaseUI ui = new OldBaseUI(GUIPrefabPath.NPC_MESSAGE, false);
        var comp = ui.GameObject.GetComponentInChildren<MessageDialogComponent>();
        comp.UI = ui;
        comp.Initialize(title, message, () => {
            callback();
            ui.Destroy();
        });
    }

    public OldBaseUI UI { get; private set; }
    public bool IsAutoClose { get; set; }

    private Action m_callback;

    /// <summary>
    /// Set once Enter is seen not held, so an Enter press that opened the dialog does not also
    /// close it.
    /// </summary>
    private bool m_keyUped;

    #region MonoBehaviour methods
    protected void Start() {
        if (StackUI.STACKS.Count > 0) {
            StackUI.STACKS.Last().CanBack = false;
        }
    }
    #endregion

    #region functions methods
    public void Initialize(string title, string message, Action callback) {

        m_callback = callback;

        m_keyUped = false;

        Text titleText = gameObject.GetComponentInNamedChild<Text>("TitleText");
        Text messageText = gameObject.GetComponentInNamedChild<Text>("MessageText");
        
        titleText.text = title;
        messageText.text = message;
    }

    protected void Update() {
        // A key-up is only accepted after m_keyUped was set on an earlier frame, because this
        // check runs before the flag is updated.
        if (m_keyUped && (Input.GetKeyUp(KeyConfig.ENTER) || Input.GetKeyUp(KeyConfig.CANCEL))) {
            m_callback();
            if (IsAutoClose) {
                this.UI.Destroy();
            }
        }

        if (!m_keyUped && !Input.GetKey(KeyConfig.ENTER)) {
            m_keyUped = true;
        }
    }

    public void HideBackScreen() {
        this.gameObject.GetComponentInNamedChild<Image>("BackScreenImage").gameObject.SetActive(false);
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        if (StackUI.STACKS.Count > 0) {
            StackUI.STACKS.Last().CanBack = true;
        }
    }
    #endregion
}
