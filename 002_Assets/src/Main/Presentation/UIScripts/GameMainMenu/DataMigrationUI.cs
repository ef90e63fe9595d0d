/*
 * Account data transfer screen with an id field and a password field. The id is pre-filled from
 * PlayerPrefs, and on confirmation both values are sent to the server while the id is saved.
 * Choosing a field locks back navigation and the selector until editing ends, so the menu cannot
 * move or close while a field is being edited.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
    /// <summary>
    /// データの引継ぎ
    /// </summary>
    public class DataMigrationUI : BaseUI
    {
        public const string MIGRATION_LABEL = "データの引継ぎ";

        private InputField idInput;
        private InputField passwordInput;

        protected override void OnCreate()
        {
            var window = AddWindow<NormalWindow>(MIGRATION_LABEL, Window.Position.TOP_LEFT, new NormalWindow());
            var contents = window.CreateContents("prefabs/NewUI/Contents/AssociationAccountContents");
            RegisterSelector(window.AddItemSelector(OnSelectItem));
            this.idInput = contents.GetComponentInNamedChild<InputField>("IdInput", false);
            this.passwordInput = contents.GetComponentInNamedChild<InputField>("PasswordInput", false);
            this.idInput.onEndEdit.AddListener(OnEndEditInput);
            this.passwordInput.onEndEdit.AddListener(OnEndEditInput);
            // Only the id is restored; the password is not.
            idInput.text = PlayerPrefs.GetString("AccountId");
        }

        private void OnSelectItem(SelectElementComponent elem)
        {
            // Any id other than 1 to 4 does nothing.
            switch (elem.Id)
            {
                case 1:
                    ActivateInput(idInput);
                    break;
                case 2:
                    ActivateInput(passwordInput);
                    break;
                case 3:
                    TryDataMigration();
                    break;
                case 4:
                    this.Back();
                    break;
            }
        }

        private void TryDataMigration()
        {
            // Only the yes callback is given, so nothing runs here when the player declines.
            UIManager.Instance.CreateStackUI(new YesNoMessageUI(MIGRATION_LABEL, "データの引継ぎを行いますか?", 
                () =>
                {
                    LoadingComponent.Instance.BeginLoad(LoadType.DATA_MIGRATION, null);
                    // The id is saved before the command is sent, whatever the server answers.
                    PlayerPrefs.SetString("AccountId", this.idInput.text);
                    NetworkComponent.Instance.SendCommand(new Client.DataMigrationCommand(this.idInput.text, this.passwordInput.text));
                }, null));
        }

        /// <summary>
        /// Both fields are deactivated first, so only the chosen field ends up active.
        /// </summary>
        private void ActivateInput(InputField inputField)
        {
            IsLockBack = true;
            LockSelector();
            DeactivateInputs();
            inputField.ActivateInputField();
        }

        /// <summary>
        /// Runs when editing ends in either field and undoes ActivateInput in reverse order.
        /// </summary>
        private void OnEndEditInput(string text)
        {
            DeactivateInputs();
            UnlockSelector();
            IsLockBack = false;
        }

        private void DeactivateInputs()
        {
            this.idInput.DeactivateInputField();
            this.passwordInput.DeactivateInputField();
        }

        protected override void OnReturn() {}
    }
}
