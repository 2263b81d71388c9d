// Stand-in for NGUI's UILabel: holds its text (colour tags and all) and colour.
using UnityEngine;

public class UILabel : UIWidget
{
	public string text = "";
}
