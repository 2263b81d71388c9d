using UnityEngine;

/// <summary>
/// The battle's starting panel: shows both leaders, then opens the battle in place of the main
/// panels once its animation ends.
/// </summary>
public class PanelBattleLoadingAni : MonoBehaviour
{
	public Animation loadingAni;
	public UITexture leftPic;
	public UITexture rightPic;

	public void SetPartnerPic(string leftPicID, string rightPicID)
	{
		Main.gImgManager.LoadPic(ImageManager.imagePath, leftPicID + ".png", leftPic);
		Main.gImgManager.LoadPic(ImageManager.imagePath, rightPicID + ".png", rightPic);
	}

	void OnEnable()
	{
		loadingAni.Play();
	}

	void Update()
	{
		if (loadingAni.isPlaying)
			return;
		Main.gUIManager.panelAllMainGO.SetActive(false);
		Main.gUIManager.battleSceneGO.SetActive(true);
		gameObject.SetActive(false);
	}
}
