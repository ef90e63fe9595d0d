/*
 * Saves, loads and checks files of serialized objects by name in the process working directory,
 * with SerializeUtils converting objects to and from bytes.
 */
using System.IO;

public static class FileUtils
{
	public static void SaveFile(string fileName, object data)
	{
		// Each public method builds the same path, so a saved name loads back.
		File.WriteAllBytes(GetCurrentPath() + "/" + GetDecoration() + fileName, SerializeUtils.Serialize(data));
	}

	public static T LoadFile<T>(string fileName)
	{
		return SerializeUtils.Deserialize<T>(File.ReadAllBytes(GetCurrentPath() + "/" + GetDecoration() + fileName));
	}

	public static bool IsExistFile(string fileName)
	{
		return File.Exists(GetCurrentPath() + "/" + GetDecoration() + fileName);
	}

	private static string GetCurrentPath()
	{
		return Directory.GetCurrentDirectory();
	}

	private static string GetDecoration()
	{
		return "";
	}
}
