/*
 * Menu for one existing character, titled with its name, with three actions: start the game with
 * it, delete it after two confirmations, or go back. Starting fades the canvas out first, and only
 * then begins loading and sends the start command with the character's id.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class CharaMenuUI : BaseUI
    {
        private LobbyView.CharaInfoView charaInfo;
        private GameObject contents;

        public CharaMenuUI(LobbyView.CharaInfoView charaInfo)
        {
            this.charaInfo = charaInfo;
        }

        protected override void OnCreate()
        {
            RootCanvas.SetBackGroundImage(ResourceLoader.Load<Sprite>("Sprites/Background/title"));

            var window = AddWindow(charaInfo.Name, Window.Position.TOP_LEFT, new NormalWindow());
            contents = window.CreateContents("prefabs/NewUI/Contents/CharaMenuContents");

            RegisterSelector(window.AddItemSelector(OnSelectItem));
        }

        private void OnSelectItem(SelectElementComponent elem)
        {
            switch (elem.Id)
            {
                // ゲーム開始
                case 1:
                    {
                        // The loading screen, the background clearing and the start command all
                        // wait until the fade finishes.
                        RootCanvas.FadeOut(() =>
                        {
                            LoadingComponent.Instance.BeginLoad(LoadType.GAME_IN);
                            RootCanvas.ClearBackGroundImage();
                            NetworkComponent.Instance.SendCommand(new Client.GameStartCommand(charaInfo.Id));
                        });
                        break;
                    }
                // キャラ削除
                case 2:
                    {
                        // The first dialog shows the name in the warning color; answering yes
                        // opens ConfirmDelete, a second dialog.
                        UIManager.Instance.CreateStackUI<YesNoMessageUI>(new YesNoMessageUI("キャラクター削除",
                            UIUtils.SetTextColor(charaInfo.Name, UIUtils.warningColor) + "を削除しますか?",
                            ConfirmDelete));
                        break;
                    }
                case 3:
                    {
                        Back();
                        break;
                    }
            }
        }

        protected override void OnReturn()
        {
        }

        /// <summary>
        /// 削除確認UIを表示
        /// </summary>
        private void ConfirmDelete()
        {
            UIManager.Instance.CreateStackUI<YesNoMessageUI>(new YesNoMessageUI("キャラクター削除",
                                                                                "削除すると復旧できません。\nよろしいですか?",
                                                                                () =>
                                                                                {
                                                                                    // After the second yes, loading begins and the
                                                                                    // delete request with the character id is sent, and
                                                                                    // Back is called right after the send, returning to
                                                                                    // the previous screen.
                                                                                    LoadingComponent.Instance.BeginLoad(LoadType.DELETE_CHARA);
                                                                                    NetworkComponent.Instance.SendCommand(new Client.RemoveCharaCommand(charaInfo.Id));
                                                                                    Back();
                                                                                }));
        }
    }
}
