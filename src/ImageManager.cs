using System.IO;
using UnityEngine;

/// <summary>
/// Loads card and item pictures into UITextures, reached as Main.gImgManager.
/// </summary>
public class ImageManager
{
	public static string imagePath = "RTP/charImg/";
	public static string imagePathItem = "RTP/itemImg/";

	// The picture is a Resources texture under folder, named as the file without its extension.
	public void LoadPic(string folder, string fileName, UITexture target)
	{
		if (target == null || string.IsNullOrEmpty(fileName))
			return;
		target.mainTexture = Resources.Load(folder + Path.GetFileNameWithoutExtension(fileName), typeof(Texture2D)) as Texture2D;
	}
}
