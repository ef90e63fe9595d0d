/*
 * Central table of UI prefab paths, each formed by appending a relative path to ROOT. Callers such
 * as the announce banner and the fade overlay pass these strings when building UI, so a moved
 * prefab needs only its entry changed here.
 */
using UnityEngine;

/// <summary>
/// GUIのプレハブパスを保持しておき、変更があってもここだけ変えれば良いようにする
/// </summary>
public static class GUIPrefabPath
{
    /// <summary>
    /// Static initializers run in textual order, so ROOT must stay above every field that uses it;
    /// if it came later those fields would see null and hold only their suffix. The trailing slash
    /// is required because entries append without a separator, e.g. ROOT + "System/BlackScreen"
    /// gives "Prefabs/UI/System/BlackScreen".
    /// </summary>
    private static readonly string ROOT = @"Prefabs/UI/";

    #region System
    /// <summary>汎用黒塗りパス</summary>
    public static readonly string BLACK_SCREEN = ROOT + "System/BlackScreen";

    /// <summary>
    /// Dialog prefabs sit in the System subfolder alongside the black screen, e.g.
    /// "Prefabs/UI/System/MessageDialogUI".
    /// </summary>
    public static readonly string MESSAGE_DIALOG = ROOT + "System/MessageDialogUI";

    /// <summary>
    /// Same System subfolder as the message dialog, giving "Prefabs/UI/System/YesNoDialogUI".
    /// </summary>
    public static readonly string YESNO_DIALOG = ROOT + "System/YesNoDialogUI";

    /// <summary>
    /// Resolves to "Prefabs/UI/System/InputNumberDialogUI".
    /// </summary>
    public static readonly string INPUT_NUMBER_DIALOG = ROOT + "System/InputNumberDialogUI";
    /// <summary>
    /// Disconnected
    /// </summary>
    public static readonly string DISCONNECT = ROOT + "System/DisconnectUI";
    #endregion

    #region PRE_TITLE
    ////ステートベースパス
    public static readonly string TITLE = ROOT + "Title/TitleUI";
    
    #endregion

    /// <summary>
    /// ロビーUIパス
    /// </summary>
    public static readonly string LOBBY = ROOT + "Lobby/LobbyUI";
    /// <summary>
    ///  キャラロビーUI
    /// </summary>
    public static readonly string LOBBY_CHARA = ROOT + "Lobby/LobbyCharaUI";


    /// <summary>
    /// Lobby prefabs share the "Prefabs/UI/Lobby/" prefix; this one resolves to
    /// "Prefabs/UI/Lobby/SelectCharaElement".
    /// </summary>
    public static readonly string LOBBY_SELECT_CHARA_ELEM = ROOT + "Lobby/SelectCharaElement";

    /// <summary>
    /// Resolves to "Prefabs/UI/Lobby/RegisterCharaUI".
    /// </summary>
    public static readonly string REGISTER_CHARA = ROOT + "Lobby/RegisterCharaUI";

    /// <summary>
    /// ゲームUIパス
    /// </summary>
    public static readonly string GAME = ROOT + "Game/GameUI";
    /// <summary>
    /// プレゼント
    /// </summary>
    public static readonly string GIFT_BOX = ROOT + "Game/GiftBoxUI";
    #region MENU_WINDOW
    #region COMMON
    /// <summary>お知らせ用パス</summary>
    public static readonly string TELOP_UI = ROOT + "Game/TelopUI";

    /// <summary>
    /// Read by AnnounceComponent.Create, which builds one banner from this path and destroys any
    /// earlier one first.
    /// </summary>
    public static readonly string ANNOUNCE_UI = ROOT + "Game/AnnounceUI";
    ///<summary>バトルメニュー</summary>
    public static readonly string BATTLE_MENU = ROOT + "Game/Battle/BattleUI";

    /// <summary>メインメニュー</summary>
    public static readonly string MAIN_MENU = ROOT + "Game/Menu/MainMenuUI";
    /// <summary>ステータスメニュー</summary>
    public static readonly string STATUS_MENU = ROOT + "Game/Menu/StatusMenuUI";
    /// <summary>アイテムメニュー</summary>
    public static readonly string ITEM_MENU = ROOT + "Game/Menu/ItemMenuUI";
    /// <summary>ログメニュー</summary>
    public static readonly string LOG_MENU = ROOT + "Game/Menu/LogMenuUI";
    /// <summary>タイムライン</summary>
    public static readonly string TIME_LINE = ROOT + "Game/Menu/TimtLineUI";
    /// <summary>ログテキスト</summary>
    public static readonly string LOG_TEXT = ROOT + "Game/LogText";
    #endregion


    #region WINDOWS
    /// <summary>能力選択メニュー</summary>
    public static readonly string ABILITY_MENU = ROOT + "Game/Menu/AbilityMenuUI";
    /// <summary>パーティ選択メニュー</summary>
    public static readonly string UNIT_SELECT_MENU = ROOT + "Game/Menu/UnitSelectMenuUI";
    /// <summary>アイテム図鑑メニュー</summary>
    public static readonly string ITEM_BOOK_UI = ROOT + "Game/Menu/ItemBookMenuUI";
    #endregion

    #endregion

    #region NPC
    ///<summary>NPCテキストパス</summary>
    public static readonly string NPC_MESSAGE = ROOT + "Game/Npc/NpcMessageUI";
    /// <summary>ショップ画面パス</summary>
    public static readonly string SHOP = ROOT + "Game/Npc/ShopUI";
    ///<summary>ユーザーショップ画面パス </summary>
    public static readonly string USER_SHOP = ROOT + "Game/Npc/UserShopUI";
    ///<summary>アイテムリスト要素 </summary>
    public static readonly string BUY_ITEM_ELEMENT = ROOT + "Game/Npc/BuyItemListElement";

    /// <summary>クエスト受領所</summary>
    public static readonly string QUEST_COUNTER_UI = ROOT + "Game/Npc/QuestCounterUI";
    /// <summary>クエスト選択</summary>
    public static readonly string QUEST_LIST_UI = ROOT + "Game/Npc/QuestListUI";
    ///<summary>クエスト達成証明書</summary>
    public static readonly string ACCEPTED_QUEST_LIST_UI = ROOT + "Game/Npc/AcceptedQuestListUI";
    #endregion

    #region COMMON_ELEMENT

    /// <summary>
    /// テキストリスト要素
    /// </summary>
    public static readonly string TEXT_LIST_ELEMENT = ROOT + "TextListElement";

    /// <summary>
    /// Common element prefabs sit directly under ROOT with no subfolder, e.g.
    /// "Prefabs/UI/FullTextListElement".
    /// </summary>
    public static readonly string FULL_TEXT_LIST_ELEMENT = ROOT + "FullTextListElement";

    /// <summary>
    /// Resolves to "Prefabs/UI/HelpTextElement".
    /// </summary>
    public static readonly string HELP_TEXT_ELEMENT = ROOT + "HelpTextElement";

    /// <summary>
    /// Resolves to "Prefabs/UI/PopupTextElement".
    /// </summary>
    public static readonly string POPUP_TEXT_ELEMENT = ROOT + "PopupTextElement";

    /// <summary>
    /// Resolves to "Prefabs/UI/EquipListElement".
    /// </summary>
    public static readonly string EQUIP_LIST_ELEMENT = ROOT + "EquipListElement";

    /// <summary>
    /// Resolves to "Prefabs/UI/FriendListElement".
    /// </summary>
    public static readonly string FRIEND_LIST_ELEMENT = ROOT + "FriendListElement";

    /// <summary>
    /// Resolves to "Prefabs/UI/ItemDetailElement".
    /// </summary>
    public static readonly string ITEM_DETAIL_ELEMENT = ROOT + "ItemDetailElement";

    /// <summary>
    /// The field name and file name differ; the path resolves to "Prefabs/UI/PairTextElement".
    /// </summary>
    public static readonly string PAIR_UI_ELEMENT = ROOT + "PairTextElement";

    /// <summary>
    /// Resolves to "Prefabs/UI/ItemBookInfoElement".
    /// </summary>
    public static readonly string ITEM_BOOK_INFO_ELEMENT = ROOT + "ItemBookInfoElement";
    #endregion
}
