/*
 * Drives the title screen. Start finds the child option list and sets IsKeyUp on it. It builds the
 * list's default entries with OnSelect as the selection callback, finds the ID and password input
 * fields by name, and fills the ID field with the account ID last saved in PlayerPrefs. Login
 * reads both fields, sends a LoginCommand through the NetworkComponent instance, locks the list
 * and saves the ID. That saved ID is what the next Start reads back.
 */
using Client;
using UnityEngine;
using UnityEngine.UI;

public class TitleComponent : MonoBehaviour
{
    // 選択肢用リスト
    private TextListComponent m_listComp;
    public TextListComponent ListComp { get { return m_listComp; } }

    /// <summary>
    /// IDテキスト用InputField
    /// </summary>
    private InputField m_idInputComp;


    /// <summary>
    /// パスワードテキスト用InputField
    /// </summary>
    private InputField m_passInputComp;

    /// <summary>
    /// 現在のInputComp
    /// </summary>
    private InputField m_currentInputComp;

    protected void Start()
    {
        m_listComp = gameObject.GetComponentInChildren<TextListComponent>();
        m_listComp.IsKeyUp = true;
        // IsKeyUp is set before the entries are created, so the list is built with that setting
        // already in place.
        m_listComp.CreateByDefault(OnSelect);
        m_idInputComp = gameObject.GetComponentInNamedChild<InputField>("IdInputField", false);
        m_passInputComp = gameObject.GetComponentInNamedChild<InputField>("PassInputField", false);

        // This reads the same "AccountId" key that Login writes, so the ID typed at the last login
        // attempt reappears.
        m_idInputComp.text = PlayerPrefs.GetString("AccountId");
    }

    /// <summary>
    /// 編集完了時に呼び出す関数。
    /// </summary>
    public void OnEndEdit()
    {
    }

    /// <summary>
    /// 指定された番号で分岐
    /// </summary>
    /// <param name="selectIndex">指定された番号</param>
    private void OnSelect(int selectIndex)
    {
        switch (selectIndex)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;
        }
    }

    private void StartInput(int selectIndex)
    {
    }

    private void Login()
    {
        var id = m_idInputComp.text;
        var pass = m_passInputComp.text;

        NetworkComponent.Instance.SendCommand(new LoginCommand(id, pass));

        m_listComp.IsLock = true;

        // The ID is stored right after the command is sent, without waiting for a reply, so a
        // failed login still replaces the saved ID.
        PlayerPrefs.SetString("AccountId", id);
    }

    private void RegisterAccount()
    {
        var id = m_idInputComp.text;
        var pass = m_passInputComp.text;

        m_listComp.IsLock = true;
    }
}
