/*
 * Gathers the resource paths of the new UI prefabs as compile-time constants. Each path is built
 * by adding a subfolder and a prefab name to one shared root, so changing the root moves every
 * path at once. Because these are const fields, the finished strings are copied into the
 * assemblies that use them when those assemblies are compiled.
 */
namespace NewUI
{
    public static class PrefabPaths
    {
        /// <summary>
        /// Relative root folder with no trailing slash; every path below adds its own leading
        /// slash. For example, BASE_UI resolves to prefabs/NewUI/BaseUI.
        /// </summary>
        public const string ROOT_PATH = "prefabs/NewUI";

        /// <summary>
        /// These two prefabs sit directly under the root rather than in Contents.
        /// </summary>
        public const string BASE_UI = ROOT_PATH + "/BaseUI";
        public const string WINDOW = ROOT_PATH + "/Window";

        /// <summary>
        /// Contents prefabs for the message, login, lobby and character screens.
        /// DATA_MIGRATION_CONTENTS points at the AssociationAccountContents prefab, so the constant
        /// name and the file name differ.
        /// </summary>
        public const string MESSAGE_CONTENTS = ROOT_PATH + "/Contents/MessageContents";
        public const string YES_NO_MESSAGE_CONTENTS = ROOT_PATH + "/Contents/YesNoMessageContents";
        public const string LOGIN_CONTENTS = ROOT_PATH + "/Contents/LoginContents";
        public const string DATA_MIGRATION_CONTENTS = ROOT_PATH + "/Contents/AssociationAccountContents";
        public const string LOBBY_CONTENTS = ROOT_PATH + "/Contents/LobbyContents";
        public const string CHARA_MENU_CONTENTS = ROOT_PATH + "/Contents/CharaMenuContents";
        public const string CHARA_MAKE_SETTING_CONTENTS = ROOT_PATH + "/Contents/CharaMakeSettingContents";
        public const string TEXT_LIST_CONTENTS = ROOT_PATH + "/Contents/TextListContents";

        /// <summary>
        /// Game main menu pages, all kept in the Contents/GameMainMenu subfolder.
        /// </summary>
        public const string GAME_MENU_INDEX = ROOT_PATH + "/Contents/GameMainMenu/IndexContents";
        public const string GAME_MENU_INVENTORY_INDEX = ROOT_PATH + "/Contents/GameMainMenu/InventoryIndexContents";
        public const string GAME_MENU_INVENTORY = ROOT_PATH + "/Contents/GameMainMenu/InventoryContents";
        public const string GAME_MENU_ABILITY = ROOT_PATH + "/Contents/GameMainMenu/AbilityContents";
        public const string GAME_MENU_TARGET_UNIT_SELECT = ROOT_PATH + "/Contents/GameMainMenu/TargetUnitSelectContents";
        public const string GAME_MENU_FRIEND_LIST = ROOT_PATH + "/Contents/GameMainMenu/FriendListContents";
        public const string GAME_MENU_STATUS = ROOT_PATH + "/Contents/GameMainMenu/StatusContents";
        public const string GAME_MENU_EQUIPS = ROOT_PATH + "/Contents/GameMainMenu/EquipsContents";
        public const string GAME_MENU_STATUS_BONUS = ROOT_PATH + "/Contents/GameMainMenu/StatusBonusContents";

        /// <summary>
        /// Per-row prefabs for selection lists, kept in Contents/SelectListItems.
        /// </summary>
        public const string INVENTORY_SELECT = ROOT_PATH + "/Contents/SelectListItems/InventorySelect";
        public const string TARGET_UNIT_SELECT = ROOT_PATH + "/Contents/SelectListItems/TargetUnitSelect";
        public const string TWEET_SELECT = ROOT_PATH + "/Contents/SelectListItems/TweetSelect";
        public const string TEXT_SELECT = ROOT_PATH + "/Contents/SelectListItems/TextSelect";
        public const string FRIEND_SELECT = ROOT_PATH + "/Contents/SelectListItems/FriendSelect";

        /// <summary>
        /// Detail panels kept in Contents; one of them is specific to inventory entries.
        /// </summary>
        public const string INVENTORY_DETAILS_CONTENTS = ROOT_PATH + "/Contents/InventoryDetailsContents";
        public const string DETAILS_CONTENTS = ROOT_PATH + "/Contents/DetailsContents";

        /// <summary>
        /// Footer help and empty-text prefabs, kept directly in Contents.
        /// </summary>
        public const string FOOTER_HELP_CONTENTS = ROOT_PATH + "/Contents/FooterHelpContents";
        public const string EMPTY_TEXT = ROOT_PATH + "/Contents/EmptyText";

        /// <summary>
        /// More GameMainMenu pages. REGISTER_ACCOUNT_CONTENTS also lives in that subfolder, unlike
        /// the login and data migration contents above.
        /// </summary>
        public const string GAME_MENU_TIMELINE = ROOT_PATH + "/Contents/GameMainMenu/TimeLineContents";
        public const string GAME_MENU_CHAT_LOG = ROOT_PATH + "/Contents/GameMainMenu/ChatLogContents";
        public const string GAME_MENU_OPTION = ROOT_PATH + "/Contents/GameMainMenu/OptionContents";
        public const string GAME_MENU_HELP_DETAILS = ROOT_PATH + "/Contents/GameMainMenu/HelpDetailsContents";
        public const string REGISTER_ACCOUNT_CONTENTS = ROOT_PATH + "/Contents/GameMainMenu/RegisterAccountContents";
    }
}
