/*
 * On start, the lobby state plays the title BGM, pushes the character lobby UI built from Lobby
 * and fades the root canvas in.
 */
using UnityEngine;

public class LobbyStateComponent : StateComponent
{
    public LobbyView Lobby { get; set; }

    /// <summary>
    /// Start
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();

        SoundManager.Instance.PlayBGM(Sound.BGM.TITLE);

        NewUI.UIManager.Instance.CreateStackUI(new NewUI.CharaLobbyUI(Lobby));

        NewUI.BaseUI.RootCanvas.FadeIn(
            () =>
            {
                // The lobby loading is marked finished only after the fade-in completes.
                LoadingComponent.Instance.EndLoad(LoadType.GET_LOBBY);
            });
    }

    /// <summary>
    /// Update
    /// </summary>
    protected override void OnUpdate()
    {
        base.OnUpdate();
    }

    protected override void OnPreDestroy()
    {
    }
}
