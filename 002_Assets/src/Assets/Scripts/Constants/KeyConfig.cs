using UnityEngine;

/// <summary>
/// Several keys share a code: ACTION and ENTER are both X, CANCEL and MAIN_MENU are both Z, and
/// SELECT and PICKUP are both C. Code that reads one of these must rely on the current context to
/// tell them apart, and changing one binding leaves its pair unchanged.
/// </summary>
public static class KeyConfig
{
    /// <summary>
    /// 上へ移動キー。
    /// </summary>
    public readonly static KeyCode UP = KeyCode.UpArrow;
    /// <summary>
    /// 下へ移動キー。
    /// </summary>
    public readonly static KeyCode DOWN = KeyCode.DownArrow;
    /// <summary>
    /// 右へ移動キー。
    /// </summary>
    public readonly static KeyCode RIGHT = KeyCode.RightArrow;
    /// <summary>
    /// 左へ移動キー。
    /// </summary>
    public readonly static KeyCode LEFT = KeyCode.LeftArrow;
    /// <summary>
    /// 向き変更キー。
    /// </summary>
    public readonly static KeyCode DIRECTION = KeyCode.LeftShift;
    /// <summary>
    /// 行動キー。
    /// </summary>
    public readonly static KeyCode ACTION = KeyCode.X;
    /// <summary>
    /// アイテム拾得キー。
    /// </summary>
    public readonly static KeyCode ENTER = KeyCode.X;
    /// <summary>
    /// キャンセルキー。
    /// </summary>
    public readonly static KeyCode CANCEL = KeyCode.Z;
    /// <summary>
    /// 切り替えキー。
    /// キャンセルと一緒にしていたが安全面が心配なので分離。
    /// </summary>
    public readonly static KeyCode SELECT = KeyCode.C;
    /// <summary>
    /// プレイヤー情報を開くキー。
    /// </summary>
    public readonly static KeyCode OPEN_PLAYER_MENU = KeyCode.V;
    /// <summary>
    /// ユニット名表示キー。
    /// </summary>
    public readonly static KeyCode SHOW_NAME = KeyCode.LeftAlt;
	/// <summary>
	/// メインメニューを開くキー。
	/// </summary>
	public readonly static KeyCode MAIN_MENU = KeyCode.Z;
    /// <summary>
    /// アイテムを拾うキー。
    /// </summary>
    public readonly static KeyCode PICKUP = KeyCode.C;
}
