using System;

/// <summary>
/// フレームごとの現在時刻. 1フレームの中では同じ時刻を返します.
/// </summary>
public static class TimeService
{
    /// <summary>現在時刻.</summary>
    public static DateTime Now { get; private set; } = DateTime.Now;

    /// <summary>
    /// 現在時刻を更新します.
    /// </summary>
    public static void UpdateTime()
    {
        Now = DateTime.Now;
    }
}
