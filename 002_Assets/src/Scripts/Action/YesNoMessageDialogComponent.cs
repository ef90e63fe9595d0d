/*
 * Shows a modal yes/no dialog: Create plays a sound, builds the prefab UI, fills in the title and
 * message, and can hide the back screen. Picking the first list entry reports true, and the cancel
 * key reports false. Either path then destroys the UI. While the dialog exists, the last STACKS
 * entry has CanBack switched off, and OnDestroy switches it back on.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class YesNoMessageDialogComponent : StackUI
{
	private Action<bool> m_callback;
	/// <summary>
	/// Stays false until one Update sees the enter key not held, so a key still down from opening
	/// the dialog cannot pick an entry.
	/// </summary>
	private bool m_keyUped;
	public static void Create(string title, string message, Action<bool> callback, bool backScreen = true)
	{
		SoundManager.Instance.PlaySE(Sound.SE.COMMAND_ENTER_SELECT);
		var ui = new OldBaseUI(GUIPrefabPath.YESNO_DIALOG, true);
		var component = ui.GameObject.GetComponentInChildren<YesNoMessageDialogComponent>();
		component.UI = ui;
		component.Initialize(title, message, callback);
		if (!backScreen)
		{
			component.HideBackScreen();
		}
	}
	public OldBaseUI UI { get; private set; }
	protected void Start()
	{
		gameObject.GetComponentInChildren<TextListComponent>().CreateByDefault(OnSelect);
		if (STACKS.Count > 0)
		{
			STACKS.Last().CanBack = false;
		}
	}
	protected void Update()
	{
		if (!m_keyUped && !Input.GetKey(KeyConfig.ENTER))
		{
			m_keyUped = true;
		}
		if (Input.GetKeyDown(KeyConfig.CANCEL))
		{
			SoundManager.Instance.PlaySE(Sound.SE.COMMAND_CANCEL);
			m_callback(false);
			UI.Destroy();
		}
	}
	private void OnSelect(int index)
	{
		if (!m_keyUped)
		{
			return;
		}
		m_callback(index == 0);
		UI.Destroy();
	}
	public void Initialize(string title, string message, Action<bool> callback)
	{
		m_callback = callback;
		m_keyUped = false;
		var titleText = gameObject.GetComponentInNamedChild<Text>("TitleText");
		var messageText = gameObject.GetComponentInNamedChild<Text>("MessageText");
		titleText.text = title;
		messageText.text = message;
	}
	public void HideBackScreen()
	{
		gameObject.GetComponentInNamedChild<Image>("BackScreenImage").gameObject.SetActive(false);
	}
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (STACKS.Count > 0)
		{
			STACKS.Last().CanBack = true;
		}
	}
}
