using UnityEngine;

public class PanelBattle1on1Both : MonoBehaviour
{
	public Animation pvpAni;

	public void SetCardOutlook(byte battleType, uint leftID, uint rightID)
	{
		// TODO: Composite, challenges and the battle replay
	}

	public void SetWin(bool leftWin)
	{
		// TODO: Composite, challenges and the battle replay
	}
}
