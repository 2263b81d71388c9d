using Dradenia.Network;
using UnityEngine;

/// <summary>
/// The album (tab panelCardListRewardGO): how many partner and item cards the player has collected,
/// and one row for each card-list reward group the server synced, built again after each sync; a tap
/// on a row claims its reward.
/// </summary>
public class PanelAlbum : MonoBehaviour
{
	public UILabel labelCollection;
	public UIGrid gridGroups;

	NetGroup m_Shown;

	void Update()
	{
		labelCollection.text = string.Format(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ALBUM_COLLECTION"), Main.gPlayer.partnerCardCollectNum, Main.gPlayer.itemCardCollectNum);
		if (m_Shown == Main.gPlayer.cardListRewardGrp)
			return;
		m_Shown = Main.gPlayer.cardListRewardGrp;
		Common.DestroyChildren(gridGroups.transform);
		gridGroups.transform.DetachChildren();
		for (int i = 0; m_Shown != null && i < m_Shown.GetCount(); ++i)
		{
			GameObject row = (GameObject)Instantiate(Resources.Load("Prefab/UI/OneCardListReward"), Vector3.zero, Quaternion.identity);
			row.transform.parent = gridGroups.transform;
			row.GetComponent<OneCardListReward>().SetData((RTPCardListReward)m_Shown.GetChild(i));
		}
		gridGroups.Reposition();
	}
}
