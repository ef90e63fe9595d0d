/*
 * Shows the character lobby over the title background, with a selectable box per character slot
 * and an entry that logs out. Choosing a slot opens that character's menu if the slot is filled,
 * otherwise the character-creation screen. All of this reads the lobby view passed to the
 * constructor, and slot names are written once, on creation.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class CharaLobbyUI : BaseUI
    {
        private readonly LobbyView lobby;
        private GameObject contents;
        
        public CharaLobbyUI(LobbyView lobby)
        {
            this.lobby = lobby;
            IsLockBack = true;
        }
        
        protected override void OnCreate()
        {
            var bg = ResourceLoader.Load<Sprite>("Sprites/Background/title");
            RootCanvas.SetBackGroundImage(bg);

            var window = AddWindow<NormalWindow>("キャラクターロビー", Window.Position.TOP_LEFT, new NormalWindow());
            contents = window.CreateContents("prefabs/NewUI/Contents/LobbyContents");

            var selector = window.AddItemSelector(OnSelectItem);
            RegisterSelector(selector);

            Refresh();
        }

        private void OnSelectItem(SelectElementComponent elem)
        {
            // Ids 1 to MaxSlot are slots, and filled slots come first in CharaInfos. For example,
            // with 3 characters, id 2 opens CharaInfos[1], while id 4 (if within MaxSlot) opens
            // creation.
            if (elem.Id >= 1 && elem.Id <= lobby.MaxSlot)
            {
                if (lobby.CharaInfos != null && lobby.CharaInfos.Length >= elem.Id)
                {
                    var charaInfo = lobby.CharaInfos[elem.Id - 1];
                    UIManager.Instance.CreateStackUI<CharaMenuUI>(new CharaMenuUI(charaInfo));
                }
                else
                {
                    UIManager.Instance.CreateStackUI<CharaMakeUI>(new CharaMakeUI(lobby));
                }
                return;
            }

            switch (elem.Id)
            {
                case 11: // モード選択へ戻る
                    // The logout loading state begins before the logout request is sent.
                    LoadingComponent.Instance.BeginLoad(LoadType.LOGOUT);
                    NetworkComponent.Instance.SendCommand(new Client.LogoutCommand());
                    break;
            }
        }

        protected override void OnReturn()
        {
        }

        private void Refresh()
        {
            // キャラクター名反映
            int i = 0;
            if (lobby.CharaInfos != null)
            {
                // Box names are 1-based, so the first character fills CharaBox_1. Boxes past the
                // last character keep the text from the prefab.
                foreach (var chara in lobby.CharaInfos)
                {
                    contents.GetComponentInNamedChild<Text>("CharaBox_" + (i + 1)).text = chara.Name;
                    i++;
                }
            }
        }
    }
}
