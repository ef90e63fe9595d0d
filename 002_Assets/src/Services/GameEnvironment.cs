/// <summary>
/// Global flags for input locking. Units count as locked while any LockUnit call still lacks its
/// release or while a dialog is shown. Releases stop at zero, so two locks need two releases and an
/// extra release does nothing.
/// </summary>
public static class GameEnvironment
{
    public static bool IsLockUnit { get { return LockUnitCount > 0 || IsShowedDialog; } }
    public static bool IsShowedDialog { get { return ShowDialogCount > 0 || NewUI.UIManager.Instance.IsShow; } }

    public static int LockUnitCount { get; private set; }
    public static int ShowDialogCount { get; set; }

    public static void LockUnit()
    {
        LockUnitCount++;
    }

    public static void ReleaseLockUnit()
    {
        LockUnitCount--;
        if (LockUnitCount < 0)
            LockUnitCount = 0;
    }

    public static bool IsLogMenu { get; set; }
    public static bool IsInput { get; set; }
}
