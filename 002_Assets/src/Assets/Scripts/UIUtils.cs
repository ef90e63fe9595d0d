/*
 * Helpers that turn game values into display text and colors: 0–255 channels into Unity colors,
 * shop item statuses into labels, "@n" markers into line breaks, and colors into hex rich-text
 * tags; GetColor maps log types to colors.
 */
using UnityEngine;

public static class UIUtils
{
    public static Color warningColor = Color.red;

    public static Color IntToColor(int r, int g, int b)
    {
        // Each channel is divided into Unity's 0–1 range, so 255 gives 1f and 128 about 0.502;
        // alpha stays 1.
        return new Color(r / 255f, g / 255f, b / 255f);
    }

    public static string UserStoreItemStatusToDisplay(UserShopItemStatus status)
    {
        switch (status)
        {
            case UserShopItemStatus.NONE:
            case UserShopItemStatus.SALE:
                {
                    return "";
                }
            case UserShopItemStatus.EXPIRED:
                {
                    return "【期限切】";
                }
            case UserShopItemStatus.SOLD:
            case UserShopItemStatus.PAYMENT:
                {
                    return "【売却済】";
                }
            // Unlisted statuses throw rather than show a blank label.
            default:
                {
                    throw new System.Exception("Unknown user store item status: " + status);
                }
        }
    }

    public static string TextToLines(string text)
    {
        var sb = new System.Text.StringBuilder();

        string[] splitLine = { "@n" };
        // None keeps empty pieces, so "a@n@nb" gives three lines, and AppendLine also ends the
        // last one with a newline.
        var lines = text.Split(splitLine, System.StringSplitOptions.None);
        foreach (var line in lines)
        {
            sb.AppendLine(line);
        }
        return sb.ToString();
    }

    public static string SetTextColor(string text, Color color)
    {
        // Casting truncates, so 0.5f becomes 127; X2 writes two uppercase hex digits, making red
        // #FF0000.
        int col_r = (int)(color.r * 255.0f);
        int col_g = (int)(color.g * 255.0f);
        int col_b = (int)(color.b * 255.0f);
        string color16 = string.Format("#{0:X2}{1:X2}{2:X2}", col_r, col_g, col_b);

        return string.Concat("<color=" + color16 + ">",
                             text,
                             "</color>");
    }

    public static Color GetColor(this GameLogType logType)
    {
        switch (logType)
        {
            case GameLogType.ACHIEVE:
                return Color.green;
            case GameLogType.DROP:
                return Color.white;
            case GameLogType.WARN:
                return Color.yellow;
            case GameLogType.PLAYER_DAMAGE:
                return new Color32( 0xFF,0x6E,0x6E,0xFF);// ff6e6eff
            case GameLogType.PLAYER_EFFECT:
                return new Color32( 0xFF, 0xAE, 0x00, 0xFF);// ffae00ff
			case GameLogType.ENEMY_EFFECT:
				return new Color32(0x00, 0xAA, 0xFF, 0xFF);// 00aaffff
			// Unlisted log types fall back to white.
			default:
                return Color.white;
        }
    }
}
