/*
 * Plays background music and sound effects, with volumes saved in PlayerPrefs. Music alternates
 * between two player slots: each new track flips m_useLeft and fades in on the newly selected
 * slot. Whatever that slot held is destroyed, while the previous track stays paused in the other
 * slot so StopAndRevertBGM can resume it. Each sound effect gets its own spawned player object; in
 * 3D mode it is placed relative to the controlled unit, and its volume falls with distance.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    #region Field
    /// <summary>
    /// Multiplied together by SoundPlayerComponent. Awake overwrites these inspector defaults with
    /// any saved PlayerPrefs values, and the Change methods clamp them to 0..1.
    /// </summary>
    [SerializeField]
    private float masterVolume = 1.0f;
    [SerializeField]
    private float bgmVolume = 1.0f;
    [SerializeField]
    private float seVolume = 0.15f;
    /// <summary>
    /// When true, every play and volume update passes 0 as the channel volume.
    /// </summary>
    [SerializeField]
    private bool m_mute = false;

    /// <summary>
    /// The two alternating music slots: t1 is used when m_useLeft is true, t2 otherwise.
    /// </summary>
    private Pair<SoundPlayerComponent, SoundPlayerComponent> m_bgmPlayers;
    /// <summary>
    /// Flipped before each new track and by StopAndRevertBGM; GetCurrentBGMPlayer uses it to pick
    /// the current slot.
    /// </summary>
    private bool m_useLeft = false;
    #endregion

    #region Property

    public static SoundManager Instance { get; private set; }
    
    public bool IsMute => m_mute;

    public float MasterVolume => masterVolume;

    public float BGMVolume => bgmVolume;

    public float SEVolume => seVolume;

    #endregion

    #region Method
    protected void Awake()
    {
        Instance = this;
        m_bgmPlayers = new Pair<SoundPlayerComponent, SoundPlayerComponent>();
        if (PlayerPrefs.HasKey("MasterVolume"))
        {
            masterVolume = PlayerPrefs.GetFloat("MasterVolume");
        }
        if (PlayerPrefs.HasKey("BGMVolume"))
        {
            bgmVolume = PlayerPrefs.GetFloat("BGMVolume");
        }
        if (PlayerPrefs.HasKey("SEVolume"))
        {
            seVolume = PlayerPrefs.GetFloat("SEVolume");
        }
    }
    #endregion
    /// <summary>
    /// BGMを再生
    /// </summary>
    /// <param name="bgm">再生するBGMのファイル名。</param>
    public void PlayBGM(Sound.BGM bgm)
    {
        // A track with the same clip name that is still playing is left alone; a paused or
        // different one fades out first. The comparison relies on the lower-cased enum name
        // equalling the clip asset's name.
        if (this.GetCurrentBGMPlayer() != null)
        {
            // 現在のBGMファイル名と同じならBGMの変更しない
            if (!this.GetCurrentBGMPlayer().IsPause && this.GetCurrentBGMPlayer().GetComponent<AudioSource>().clip.name == bgm.ToString().ToLower())
                return;
            this.StopBGM();
        }

        // 左右判定フラグ
        m_useLeft = !m_useLeft;

        // サウンドプレイヤーのプレハブをもとにオブジェクトを生成。
        var obj = Instantiate(Resources.Load<GameObject>("Prefabs/System/SoundPlayer"));
        obj.SetParent(gameObject);
        obj.name = "BGM_" + bgm.ToString().ToUpper();

        // 再生する音声データを指定
        // Resource/Sounds/BGM フォルダ内のファイル名
        AudioClip audioClip = Resources.Load<AudioClip>("Sounds/BGM/" + bgm.ToString().ToLower());

        // ボリュームを指定
        var player = obj.AddComponent<SoundPlayerComponent>();
        // Looped and fading in; muted music still plays, at volume 0.
        player.Play(audioClip, m_mute ? 0.0f : this.bgmVolume, this.masterVolume, true, true);
        // The new slot's old occupant, from two tracks ago, is destroyed before being overwritten.
        // Only the just-stopped track stays alive in the other slot.
        if (this.GetCurrentBGMPlayer() != null)
            DestroyImmediate(this.GetCurrentBGMPlayer().gameObject);
        if (m_useLeft)
            m_bgmPlayers.t1 = player;
        else
            m_bgmPlayers.t2 = player;
    }

    /// <summary>
    /// 演奏中のBGMを停止し、停止したBGMを再びスロー再生する
    /// </summary>
    public void StopAndRevertBGM()
    {
        this.StopBGM();
        // Flipping selects the other slot, and its player, if any, fades back in. With only one
        // track played so far, this just stops the music.
        this.m_useLeft = !this.m_useLeft;
        if (this.GetCurrentBGMPlayer() != null)
            this.GetCurrentBGMPlayer().Replay();
    }

    /// <summary>
    /// BGMを停止
    /// </summary>
    public void StopBGM()
    {
        if (this.GetCurrentBGMPlayer() != null)
            this.GetCurrentBGMPlayer().SlowPause();
    }

    /// <summary>
    /// 演奏中のBGMプレイヤーを取得
    /// </summary>
    private SoundPlayerComponent GetCurrentBGMPlayer()
    {
        if (m_useLeft)
            return m_bgmPlayers.t1;
        return m_bgmPlayers.t2;
    }

    /// <summary>
    /// SEを再生。
    /// </summary>
    /// <param name="se">再生するSEのファイル名。</param>
    public void PlaySE(Sound.SE se)
    {
        PlaySE(se, gameObject, false);
    }

    /// <summary>
    /// SEを再生。
    /// </summary>
    /// <param name="se">再生するSEのファイル名。</param>
    /// <param name="target">音を鳴らすオブジェクト。</param>
    /// <param name="isUse3D">3Dサウンドで行う場合はtrue。</param>
    public void PlaySE(Sound.SE se, GameObject target, bool isUse3D = true)
    {
        // SEのプレハブをもとにオブジェクトを生成。
        GameObject obj = Instantiate(Resources.Load<GameObject>("Prefabs/System/SEPlayer"));
        obj.SetParent(gameObject);
        obj.name = "SE_" + se.ToString().ToUpper();

        obj.SetParent(gameObject);
        // Without 3D, the effect sits at this manager's position, so the distance below is zero
        // and the volume is full.
        obj.transform.localPosition = Vector3.zero;

        // 3Dサウンド化
        if (isUse3D)
        {
            // 自分を基準点に
            obj.transform.position = target.transform.position;
            // Example: with the target at (15, 5) and the unit at (5, 5), the offset (10, 0) is
            // scaled to (1, 0) and z becomes -1.
            if (UnitController.UnitComp != null)
                obj.transform.position -= UnitController.UnitComp.transform.position;

            // スケールを調整
            obj.transform.position *= 0.1f;

            // AudioSourceは2Dサウンドなので、z座標を -1 にする
            var position = obj.transform.position;
            position.z = -1;
            obj.transform.position = position;
        }

        // 自分から離れれば離れるほど音が小さくなる
        float volumeRate = Mathf.Max(0, 1 - Vector2.Distance(gameObject.transform.position, obj.transform.position) * 0.75f);

        var player = obj.AddComponent<SoundPlayerComponent>();

        // 再生する音声データを指定
        // Resource/Sound/SE フォルダ内のファイル名
        AudioClip audioClip = Resources.Load<AudioClip>("Sounds/SE/" + se.ToString().ToLower());
        // Effects never loop and start at full volume; the player destroys its own object when
        // playback ends.
        player.Play(audioClip, m_mute ? 0.0f : seVolume * volumeRate, masterVolume, false, false);
    }

    /// <summary>
    /// Unlike the check in PlayBGM, this also returns true for a paused track in the current slot.
    /// </summary>
    public bool IsCurrentBGM(Sound.BGM bgm)
    {
        if (this.GetCurrentBGMPlayer() != null && this.GetCurrentBGMPlayer().GetComponent<AudioSource>().clip.name == bgm.ToString().ToLower())
            return true;
        return false;
    }

    /// <summary>
    /// Example: 0.95 plus 0.1 clamps to 1. The playing music is updated at once and the value is
    /// saved.
    /// </summary>
    public void ChangeMasterVolume(float addValue)
    {
        this.masterVolume += addValue;
        if (this.masterVolume < 0)
            this.masterVolume = 0;
        else if (this.masterVolume > 1)
            this.masterVolume = 1;

        if (this.GetCurrentBGMPlayer() != null)
            this.GetCurrentBGMPlayer().UpdateVolume(m_mute ? 0.0f : this.bgmVolume, this.masterVolume);
        PlayerPrefs.SetFloat("MasterVolume", masterVolume);
    }

    public void ChangeBGMVolume(float addValue)
    {
        this.bgmVolume += addValue;
        if (this.bgmVolume < 0)
            this.bgmVolume = 0;
        else if (this.bgmVolume > 1)
            this.bgmVolume = 1;
            
        PlayerPrefs.SetFloat("BGMVolume", bgmVolume);
        if (this.GetCurrentBGMPlayer() != null)
            this.GetCurrentBGMPlayer().UpdateVolume(m_mute ? 0.0f : this.bgmVolume, this.masterVolume);
    }

    /// <summary>
    /// Only effects started later use the new value; ones already playing keep their volume.
    /// </summary>
    public void ChangeSEVolume(float addValue)
    {
        this.seVolume += addValue;
        if (this.seVolume < 0)
            this.seVolume = 0;
        else if (this.seVolume > 1)
            this.seVolume = 1;

        PlayerPrefs.SetFloat("SEVolume", seVolume);
    }
}
