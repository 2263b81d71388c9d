using UnityEngine;

/// <summary>
/// Static helpers that build directory paths, each ending in a slash so a file name can be appended
/// directly.
/// </summary>
public class DiversePlatformPath
{

	public DiversePlatformPath()
	{
	}
	
	/// <summary>
	/// Gets the path of the custom face dir.
	/// </summary>
	/// <returns>
	/// The custom face dir path.
	/// </returns>
	public static string GetCustomFacePath()
	{
		// Uses the application data folder, the same one as GetPhotoPath.
		string path = Application.dataPath;
		return path + "/";
	}
	
	/// <summary>
	/// Gets the path of the photo dir.
	/// </summary>
	/// <returns>
	/// The photo dir path.
	/// </returns>
	public static string GetPhotoPath()
	{
		string path = Application.dataPath;
		return path + "/";
	}
	
	/// <summary>
	/// Gets the path of the local data dir.
	/// </summary>
	/// <returns>
	/// The local data dir path.
	/// </returns>
	public static string GetLocalDataPath()
	{
		// Persistent data is the writable folder that DealWithLocal uses for its table files.
		string path = Application.persistentDataPath;
		return path + "/";
	}
}
