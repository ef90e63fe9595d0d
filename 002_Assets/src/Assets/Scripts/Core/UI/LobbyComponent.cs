/*
 * Drives the lobby's main menu, a list whose entries start the game, register a character, delete
 * a character or log out. OnSelect dispatches on the chosen index. The start and delete paths open
 * a character list through ShowCharaMenu, which hands the picked entry back through a callback.
 * The main list and the character list are locked while a dialog or request is pending, and the
 * dialog callbacks unlock them. Initialize must run and Lobby must be set before any selection
 * arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LobbyComponent : StackUI {

    public LobbyView Lobby { get; set; }

    private TextListComponent m_listComp;
    private RegisterCharaComponent m_registerComp;
    /// <summary>
    /// Character list opened by the most recent ShowCharaMenu call; it is kept as a field so the No
    /// branch of the delete confirmation can unlock it.
    /// </summary>
    private TextListComponent m_charaList;
    /// <summary>
    /// Always reports false and ignores assignment, so the lobby cannot be left by going back.
    /// </summary>
    public override bool CanBack {
        get { return false; }
        set { }
    }

    public RegisterCharaComponent RegisterCharaComp {
        get { return m_registerComp; }
    }

    #region function methods
    /// <summary>
    /// 初期化処理.
    /// </summary>
    public void Initialize() {
        m_listComp = this.gameObject.GetComponentInChildren<TextListComponent>();
        m_listComp.IsKeyUp = true;
        // OnSelect receives the selected index and treats 0 to 3 as start, register, delete and
        // logout.
        m_listComp.CreateByDefault(OnSelect);        
    }

    private void OnSelect(int selectIndex) {
        switch(selectIndex) {
            // ゲーム開始
            case 0:
                // Starting needs at least one character. Otherwise the main list is locked while
                // the notice is shown and unlocked when the notice closes.
                if (Lobby.CharaInfos != null && Lobby.CharaInfos.Length > 0) {
                    // The fade completes before the start command is sent with the chosen
                    // character's Id.
                    ShowCharaMenu((info) => {
                        // 読み込み画面を表示
                        Loader.Instance.Fade(true, TimeSpan.Zero, () => {
                            // ゲーム開始コマンド送信
                            NetworkComponent.Instance.SendCommand(new Client.GameStartCommand(info.Id));
                        });
                    });
                } else {
                    m_listComp.IsLock = true;
                    MessageDialogComponent.Create(
                        "キャラクター選択",
                        "作成済みのキャラクターがいません。",
                        () => {
                            m_listComp.IsLock = false;
                        }, true
                        );
                }
                break;
            // キャラ登録
            case 1:
                // Registration opens only while the lobby allows another character. Otherwise the
                // same lock, notice and unlock pattern applies.
                if (Lobby.CanCreateNewChara) {
                    // キャラ登録画面
                    ShowRegisterMenu();
                } else {
                    m_listComp.IsLock = true;
                    MessageDialogComponent.Create(
                        "キャラクター登録",
                        "これ以上キャラクターは登録できません。",
                        () => {
                            m_listComp.IsLock = false;
                        }, true
                        );
                }
                break;
            // キャラ削除
            case 2:
                if (Lobby.CharaInfos != null && Lobby.CharaInfos.Length > 0) {
                    ShowCharaMenu((info) => {
                        // The character list was locked when the character was picked. Yes sends
                        // the removal and leaves the list locked, while No unlocks it so another
                        // character can be chosen.
                        YesNoMessageDialogComponent.Create(
                            "確認",
                            "本当に削除しますか?" 
                            + "\n" + "キャラクター名: " + info.Name,
                            (yes) => {
                                if (yes) {
                                    NetworkComponent.Instance.SendCommand(new Client.RemoveCharaCommand(info.Id));
                                } else {
                                    m_charaList.IsLock = false;
                                }
                            }, true
                            );
                    });
                } else {
                    m_listComp.IsLock = true;
                    MessageDialogComponent.Create(
                        "キャラクター削除",
                        "作成済みのキャラクターがいません。",
                        () => {
                            m_listComp.IsLock = false;
                        }, true
                        );
                }
                break;
            // ログアウト
            case 3:
                // Logout locks the main list, and nothing here unlocks it.
                m_listComp.IsLock = true;
                NetworkComponent.Instance.SendCommand(new Client.LogoutCommand());
                break;
        }
    }

    /// <summary>
    /// Opens the character list prefab and fills it with names in CharaInfos order, so the index
    /// the list returns maps straight back to the same CharaInfos entry; for example, index 1 is
    /// the second character.
    /// </summary>
    private void ShowCharaMenu(Action<LobbyView.CharaInfoView> callback) {
        OldBaseUI uiTemp = new OldBaseUI(GUIPrefabPath.LOBBY_CHARA, true);
        m_charaList = uiTemp.GameObject.GetComponentInChildren<TextListComponent>();
        m_charaList.SetPrefabPath(GUIPrefabPath.LOBBY_SELECT_CHARA_ELEM);
        m_charaList.IsLock = false;

        List<string> names = new List<string>(this.Lobby.CharaInfos.Length);
        this.Lobby.CharaInfos.ForEach(info => names.Add(info.Name));

        m_charaList.Create(names,
            (index) => {
                // Locks the list at once so a second pick cannot fire the callback again before
                // the first is handled.
                m_charaList.IsLock = true;

                // 選択されたキャラ情報
                LobbyView.CharaInfoView info = Lobby.CharaInfos[index];

                callback(info);
            });
    }

    /// <summary>
    /// Opens the registration screen and keeps its component so RegisterCharaComp can expose it;
    /// the lobby data is passed to its Initialize.
    /// </summary>
    private void ShowRegisterMenu() {
        OldBaseUI uiTemp = new OldBaseUI(GUIPrefabPath.REGISTER_CHARA, true);
        m_registerComp = uiTemp.GameObject.GetComponentInChildren<RegisterCharaComponent>();
        m_registerComp.Initialize(Lobby);
    }
    #endregion
}
