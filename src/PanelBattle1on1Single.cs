using UnityEngine;

/// <summary>
/// A duel window with one card: its name, picture and the duel's outcome; it closes when its
/// animation ends.
/// </summary>
public class PanelBattle1on1Single : MonoBehaviour
{
	public UILabel labelLeftName;
	public UILabel labelRightName;
	public UILabel labelResult;
	public UITexture leftPic;
	public UITexture rightPic;
	public Animation duelAni;

	public void SetCardOutlook(byte battleType, uint leftID, uint rightID)
	{
		ShowCard(battleType, leftID, false, labelLeftName, leftPic);
		ShowCard(battleType, rightID, true, labelRightName, rightPic);
	}

	public void SetWin(bool leftWin)
	{
		labelResult.text = Main.gGlobal.gCSVManager.m_stringTableData.Get(leftWin ? "MSG_BATTLE_DUEL_WIN" : "MSG_BATTLE_DUEL_LOSE");
		duelAni.Play();
	}

	void Update()
	{
		if (!duelAni.isPlaying)
			gameObject.SetActive(false);
	}

	// Id 0 is an empty side; the right side of any battle but PVP is an enemy-table character.
	public static void ShowCard(byte battleType, uint id, bool right, UILabel name, UITexture pic)
	{
		name.text = string.Empty;
		CSVManager csv = Main.gGlobal.gCSVManager;
		RTPEnemyCharCSV enemy = right && battleType != 0 ? csv.m_rtpEnemyCharData.GetRTPEnemyCharData(id) : null;
		RTPPartnerCSV partner = right && battleType != 0 ? null : csv.m_rtpPartnerData.GetRTPPartnerData(id);
		if (enemy != null)
		{
			name.text = enemy.enemy_Name;
			Main.gImgManager.LoadPic(ImageManager.imagePath, enemy.enemy_Pic + ".png", pic);
		}
		else if (partner != null)
		{
			name.text = partner.Char_Name;
			Main.gImgManager.LoadPic(ImageManager.imagePath, partner.Char_PicID + ".png", pic);
		}
	}
}
