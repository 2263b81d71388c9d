using UnityEngine;

/// <summary>
/// Loads card and item pictures into UITextures, reached as Main.gImgManager.
/// </summary>
public class ImageManager
{
	public static string imagePath = "RTP/charImg/";
	public static string imagePathItem = "RTP/itemImg/";

	public void LoadPic(string folder, string fileName, UITexture target)
	{
		// TODO: Composite, challenges and the battle replay
	}
}
