/*
 * On start, the title state loads help data, plays the title BGM, pushes the login UI and fades
 * the root canvas in.
 */
using UnityEngine;

public class TitleStateComponent : StateComponent
{
    /// <summary>
    /// Start
    /// </summary>
    protected override void OnStart()
    {
        HelpManager.Instance.LoadHelp();

        SoundManager.Instance.PlayBGM(Sound.BGM.TITLE);
        NewUI.UIManager.Instance.CreateStackUI(new NewUI.LoginUI());

        // The fade-in has an empty completion callback.
        NewUI.BaseUI.RootCanvas.FadeIn(
            () =>
            {
            });
    }

    /// <summary>
    /// Update
    /// </summary>
    protected override void OnUpdate()
    {
        base.OnUpdate();
    }

    /// <summary>
    /// Destroyの前処理
    /// </summary>
    protected override void OnPreDestroy()
    {
    }
}
