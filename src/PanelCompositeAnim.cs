using UnityEngine;

/// <summary>
/// The composite result: the new card's name and picture; a tap closes it.
/// </summary>
public class PanelCompositeAnim : MonoBehaviour
{
	public UILabel labelHeader;
	public UILabel labelName;
	public UITexture resultOutlook;
	public Animation compositeAnim;

	// resultType is a Common.CardType; resultID the new item's or partner's table id.
	public void Play(uint resultType, uint resultID)
	{
		CSVManager csv = Main.gGlobal.gCSVManager;
		labelHeader.text = csv.m_stringTableData.Get("MSG_MIX_ITEM_RESULT_0");
		labelName.text = string.Empty;
		if (resultType == (uint)Common.CardType.CARD_TYPE_PARTNER)
		{
			RTPPartnerCSV partner = csv.m_rtpPartnerData.GetRTPPartnerData(resultID);
			if (partner != null)
			{
				labelName.text = partner.Char_Name;
				Main.gImgManager.LoadPic(ImageManager.imagePath, partner.Char_PicID + ".png", resultOutlook);
			}
		}
		else
		{
			RTPItemCSV item = csv.m_rtpItemData.GetRTPItemData(resultID);
			if (item != null)
			{
				labelName.text = item.Name;
				Main.gImgManager.LoadPic(ImageManager.imagePathItem, item.Item_icon + ".png", resultOutlook);
			}
		}
		compositeAnim.Play();
	}

	void OnClick()
	{
		gameObject.SetActive(false);
		Main.gUIManager.canShowPopup = true;
	}
}
