// Stand-in for NGUI's UISprite: holds the sprite's name; colour, alpha and depth come from UIWidget.
using UnityEngine;

public class UISprite : UIWidget
{
	public string spriteName = "";

	// No art, so there is no pixel size to match.
	public void MakePixelPerfect ()
	{
	}
}
