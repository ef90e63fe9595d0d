/*
 * Account registration screen. Rows 1 and 2 focus the id and password fields, row 3 asks for
 * confirmation and then sends both values with the saved login data, and row 4 goes back. While a
 * field is being edited, the selector and the back action stay locked until editing ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace NewUI
{
	/// <summary>
	/// アカウント登録
	/// </summary>
	public class RegisterAccountUI : BaseUI
	{
		public const string REGISTER_LABEL = "アカウント登録";

		InputField idInput;
		InputField passwordInput;

		protected override void OnCreate()
		{
			var window = AddWindow(REGISTER_LABEL, Window.Position.TOP_LEFT, new NormalWindow());
			var gameObject = window.CreateContents("prefabs/NewUI/Contents/GameMainMenu/RegisterAccountContents");

			RegisterSelector(window.AddItemSelector(OnSelectItem));

			idInput = gameObject.GetComponentInNamedChild<InputField>("IdInput");
			passwordInput = gameObject.GetComponentInNamedChild<InputField>("PasswordInput");

			// Both fields share one end-edit handler, so finishing either one releases the locks.
			idInput.onEndEdit.AddListener(OnEndEditInput);
			passwordInput.onEndEdit.AddListener(OnEndEditInput);
		}

		void OnSelectItem(SelectElementComponent elem)
		{
			switch (elem.Id)
			{
				case 1: ActivateInput(idInput); break;
				case 2: ActivateInput(passwordInput); break;
				case 3: TryRegisterAccount(); break;
				case 4: Back(); break;
			}
		}

		// 登録実行の確認
		void TryRegisterAccount()
		{
			UIManager.Instance.CreateStackUI(new YesNoMessageUI(
				"データの引継ぎ",
				"アカウント登録を行いますか?",
				() =>
				{
					// This runs only on the yes answer, because the no callback is null.
					LoadingComponent.Instance.BeginLoad(LoadType.ASSOCIATION_ACCOUNT);
					NetworkComponent.Instance.SendCommand(
						new Client.AssociationAccountCommand(
							idInput.text,
							passwordInput.text,
							FileUtils.LoadFile<LoginData>("SaveData.dat")
						)
					);
				},
				null
			));
		}

		void ActivateInput(InputField inputField)
		{
			// 入力中は操作を抑制
			IsLockBack = true;
			LockSelector();

			// Takes focus away from both fields before focusing the chosen one, so only one field
			// is active.
			DeactivateInputs();

			inputField.ActivateInputField();
		}

		void OnEndEditInput(string text)
		{
			// 文字列の入力完了に合わせてフラグ操作
			DeactivateInputs();
			UnlockSelector();
			IsLockBack = false;
		}

		void DeactivateInputs()
		{
			idInput.DeactivateInputField();
			passwordInput.DeactivateInputField();
		}
	
		protected override void OnReturn()
		{

		}
	}
}
