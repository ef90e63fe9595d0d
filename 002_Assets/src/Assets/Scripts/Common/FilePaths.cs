/// <summary>
/// Holds the file name under which save data is stored.
/// </summary>
public static class FilePaths
{
    public const string SAVE_DATA = "SaveData.dat";
}
