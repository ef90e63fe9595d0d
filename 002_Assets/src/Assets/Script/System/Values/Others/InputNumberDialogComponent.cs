/*
 * Runs a modal number picker. Create instantiates the dialog prefab through OldBaseUI, links the
 * component to it and calls Initialize with the start value, limit and callback. While the list
 * cursor is on row 0, left and right change the number with wrap-around and hold-to-repeat. Cancel
 * reports (false, 0), and rows 1 and 2 report a flag plus the number; each of these paths then
 * destroys the UI.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class InputNumberDialogComponent : MonoBehaviour
{
    private TextListComponent m_listComp;

    public OldBaseUI UI { get; private set; }

    private Action<bool, int> m_callback;

    /// <summary>
    /// Stays false until a frame sees Enter not held, and OnSelect ignores choices until then, so
    /// an Enter still held when the dialog opens cannot confirm it at once.
    /// </summary>
    private bool m_keyUped;

    /// <summary>
    /// Inclusive upper limit; the value wraps between 0 and this.
    /// </summary>
    private int m_max;

    private InputField m_numberInputComp;
    private Text m_numberText;

    public static void Create(string title, string message, string labelName, int max, Action<bool, int> callback, bool backScreen = true)
    {
        Create(title, message, labelName, 0, max, callback, backScreen);
    }

    public static void Create(string title, string message, string labelName, int num, int max, Action<bool, int> callback, bool backScreen = true)
    {
        OldBaseUI ui = new OldBaseUI(GUIPrefabPath.INPUT_NUMBER_DIALOG);

        var component = ui.GameObject.GetComponentInChildren<InputNumberDialogComponent>();
        component.UI = ui;

        component.Initialize(title, message, labelName, num, max, callback);

        if (backScreen == false)
        {
            //背景画像を非表示にする
            component.HideBackScreen();
        }
    }

    /// <summary>
    /// Initialize writes m_numberText, so it depends on Awake having run first. The dialog count
    /// raised here is lowered again in OnDestroy.
    /// </summary>
    protected void Awake()
    {
        m_numberText = this.gameObject.GetComponentInNamedChild<Text>("NumText");
        m_numberText.text = "" + 0;
        GameEnvironment.ShowDialogCount++;
        Debug.LogWarning("ADD " + GameEnvironment.ShowDialogCount);
        
    }


    /// <summary>
    /// False during the 250 ms delay after the first step of a press, and true once auto-repeat has
    /// begun.
    /// </summary>
    private bool m_isHold;

    /// <summary>
    /// ボタンの長押し判定用
    /// </summary>
    private DateTime? m_holdTime;

    protected void Start()
    {
        m_listComp = this.gameObject.GetComponentInChildren<TextListComponent>();
        m_listComp.CreateByDefault(OnSelect);

        // Going back is blocked on the topmost stacked UI while this dialog lives; OnDestroy turns
        // it back on.
        if (StackUI.STACKS.Count > 0)
        {
            StackUI.STACKS.Last().CanBack = false;
        }
    }

    protected void Update()
    {
        if (m_keyUped == false && Input.GetKey(KeyConfig.ENTER) == false)
        {
            this.m_keyUped = true;
        }

        // Cancel works from any row, even before m_keyUped is set.
        if (Input.GetKeyDown(KeyConfig.CANCEL))
        {
            SoundManager.Instance.PlaySE(Sound.SE.SYS_NO);
            m_callback(false, 0);
            this.UI.Destroy();
            return;
        }

        //数値入力がフォーカスされていたら
        if (m_listComp.Index == 0)
        {
            // The shown text is the only copy of the current value; every write to it in this
            // class comes from an int, so Parse succeeds.
            int value = int.Parse(m_numberText.text);
            int oldValue = value;

            bool isLeft = Input.GetKey(KeyConfig.LEFT);
            bool isRight = Input.GetKey(KeyConfig.RIGHT);

            // A press steps once immediately, pauses 250 ms, then steps every 50 ms. Held for 400
            // ms, that is about 1 + 3 steps (at 0, 300, 350 and 400 ms). With both keys held, left
            // wins.
            if (isLeft || isRight)
            {
                if (m_holdTime == null)
                {
                    m_holdTime = TimeService.Now;
                    value += isLeft ? -1 : 1;
                }
                else
                {
                    if (!m_isHold)
                    {
                        //上は許容時間
                        if (TimeService.Now - m_holdTime >= TimeSpan.FromMilliseconds(250))
                        {
                            m_holdTime = TimeService.Now;
                            m_isHold = true;
                        }
                    }
                    else if (m_isHold)
                    {
                        //上は加速時間
                        if (TimeService.Now - m_holdTime >= TimeSpan.FromMilliseconds(50))
                        {
                            m_holdTime = TimeService.Now;
                            value += isLeft ? -1 : 1;
                        }
                    }
                }
            }
            else
            {
                // Releasing both keys resets the repeat, so the next press steps immediately.
                m_isHold = false;
                m_holdTime = null;
            }

            // With max 5, stepping down from 0 gives 5 and stepping up from 5 gives 0. Only a
            // changed value plays the select sound.
            if (value != oldValue)
            {
                if (value < 0)
                {
                    value = m_max;
                }
                else if (value > m_max)
                {
                    value = 0;
                }

                SoundManager.Instance.PlaySE(Sound.SE.SYS_SEL);
            }
            m_numberText.text = "" + value;
        }
    }

    private void OnSelect(int index)
    {
        if (!m_keyUped) return;

        // Selecting row 0 does nothing, and only row 1 passes true to the callback.
        switch (index)
        {
            case 0:
                break;
            case 1:
            case 2:
                m_callback(index == 1, int.Parse(m_numberText.text));
                this.UI.Destroy();
                break;
        }
    }

    public void Initialize(string title, string message, string labelName, int num, int max, Action<bool, int> callback)
    {
        this.m_callback = callback;
        this.m_keyUped = false;

        this.m_max = max;

        m_numberText.text = "" + num;

        Text title_text = this.gameObject.GetComponentInNamedChild<Text>("TitleText");
        Text message_text = this.gameObject.GetComponentInNamedChild<Text>("MessageText");

        title_text.text = title;
        message_text.text = message;

        Text num_text = this.gameObject.GetComponentInNamedChild<Text>("Num");
        num_text.text = labelName + "(←→)";
    }

    void StartInput()
    {
        m_numberInputComp.ActivateInputField();

        m_listComp.IsLock = true;
    }

    public void OnEndEdit()
    {
        m_listComp.IsLock = false;
    }

    public void HideBackScreen()
    {
        var box = gameObject.GetComponentInNamedChild<Image>("BackScreenImage");
        box.gameObject.SetActive(false);
    }

    protected void OnDestroy()
    {
        if (StackUI.STACKS.Count > 0)
        {
            StackUI.STACKS.Last().CanBack = true;
        }
        GameEnvironment.ShowDialogCount--;
        Debug.LogWarning("DEL " + GameEnvironment.ShowDialogCount);
    }
}
