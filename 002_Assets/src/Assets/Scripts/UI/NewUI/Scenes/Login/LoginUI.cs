/*
 * Shows the title login screen, whose first option depends on whether a local save file exists.
 * With a save, starting logs in using the stored login data. Without one, a yes/no prompt offers
 * to create a new account and tells existing players to migrate their data first. The second
 * option opens the data-migration screen. The texts are refreshed whenever this screen is returned
 * to, so the start label follows the save file's current state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    public class LoginUI : BaseUI
    {
        private GameObject contents;

        public LoginUI()
        {
            IsLockBack = true;
        }

        protected override void OnCreate()
        {
            var bg = ResourceLoader.Load<Sprite>("Sprites/Background/title");
            RootCanvas.SetBackGroundImage(bg);

            var window = AddWindow<NormalWindow>("", Window.Position.TOP_LEFT, new NormalWindow());
            contents = window.CreateContents("prefabs/NewUI/Contents/LoginContents");

            var selector = window.AddItemSelector(OnSelectItem);
            RegisterSelector(selector);

            RefreshTexts();
        }

        private void RefreshTexts()
        {
            // The same file check decides both this label and the action in TryGameStart, which
            // keeps them consistent.
            var startText = FileUtils.IsExistFile("SaveData.dat") ? "冒険をはじめる" : "新しく冒険の書を作成する";
            contents.GetComponentInNamedChild<Text>("GameStartSelect").text = startText;
            contents.GetComponentInNamedChild<Text>("AssociationAccountSelect").text = "データの引継ぎ";
        }

        private void OnSelectItem(SelectElementComponent elem)
        {
            switch(elem.Id)
            {
                case 1: // ゲーム開始
                    TryGameStart();
                    break;
                
                case 2: // データの引継ぎ
                    UIManager.Instance.CreateStackUI<DataMigrationUI>(new DataMigrationUI());
                    break;
            }
        }

        private void TryGameStart()
        {
            if(FileUtils.IsExistFile("SaveData.dat"))
            {
                // セーブデータからログイン
                LoadingComponent.Instance.BeginLoad(LoadType.LOGIN);
                // The loading state begins before the request, and the save file is read as
                // LoginData to build the login command.
                NetworkComponent.Instance.SendCommand(new Client.LoginCommand(FileUtils.LoadFile<LoginData>("SaveData.dat")));
                return;
            }

            // Only the yes answer registers an account. The no callback is null, so that choice
            // just closes the prompt.
            UIManager.Instance.CreateStackUI<YesNoMessageUI>(new YesNoMessageUI("ゲーム開始", "新しい冒険の書を作成しますか?\n\n※すでにアカウントを保有している場合、\n先に" + UIUtils.SetTextColor("「データの引継ぎ」", UIUtils.warningColor) + "を行ってください。", TryRegisterAccount, null));
        }

        private void TryRegisterAccount()
        {
            // アカウント新規作成
            LoadingComponent.Instance.BeginLoad(LoadType.CREATE_ACCOUNT);
            NetworkComponent.Instance.SendCommand(new Client.TryCreateAccountCommand());
        }

        protected override void OnReturn()
        {
            RefreshTexts();
        }
    }
}
