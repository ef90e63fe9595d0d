/// <summary>
/// ログ出力です. 出力先は <see cref="Logger"/> で差し替えます.
/// </summary>
public static class LogService
{
    /// <summary>ログの出力先. 無い時は何もしません.</summary>
    public static ILogger Logger
    {
        // Null by default, which turns every Log method into a no-op until a logger is assigned.
        get;
        set;
    }

    /// <summary>ログ.</summary>
    public static void Log(string msg)
    {
        // The property is read once into a local, so a concurrent reset to null between the check
        // and the call cannot cause a null dereference.
        var logger = Logger;
        if (logger != null)
        {
            logger.Log(msg);
        }
    }

    /// <summary>警告ログ.</summary>
    public static void LogWarning(string msg)
    {
        // Same single-read pattern as Log.
        var logger = Logger;
        if (logger != null)
        {
            logger.LogWarning(msg);
        }
    }

    /// <summary>エラーログ.</summary>
    public static void LogError(string msg)
    {
        var logger = Logger;
        if (logger != null)
        {
            logger.LogError(msg);
        }
    }
}
