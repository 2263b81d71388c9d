using UnityEngine;

/// <summary>
/// Fills the level-up box with the account's level and food limit, plus a position-unlock line when
/// unit counts differ, then plays its scale tween.
/// </summary>
public class PanelLevelUp : MonoBehaviour {

    public UILabel      levelupText;
    public UILabel      limitBreakText;
    public TweenScale   tScale;
	public UILabel labelConfirmButton;
	public UILabel labelShareButton;

	void Start () {
		// Button captions come from the string table once, at start.
		labelShareButton.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SHARE_BUTTON") ;
		labelConfirmButton.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CONFIRM_BUTTON") ;
	}
	
	// Update is called once per frame
	void Update () {
	}

	// A tap closes the box.
	void OnClick()
	{
		gameObject.SetActive(false);
	}

    public void RefreshMenu()
    {
		// The [00DD00]…[-] markup colours only the level number green.
		levelupText.text	= Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_LEVEL_UP_TEXT") + " [00DD00]" + Main.gPlayer.gAccount.LV.ToString() + "[-]";
		limitBreakText.text	= Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_LEVEL_UP_RECOVERY")+"\n" + Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_LEVEL_UP_FOOD_LIMIT") + "[00DD00]" + Main.gPlayer.gAccount.maxActionPointFood.ToString() + "[-]";
        // Appends the unlock line only when the current battle unit count differs from the
        // account's.
        if(Main.gPlayer.curBattleUnitCount != Main.gGlobal.gPlayer.gAccount.battleUnitCount)
        {
            // The key is built from the account count, so a count of 3 looks up "MSG_POSITION_3".
            string positionText = "[00DD00]" + Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_POSITION_" + Main.gGlobal.gPlayer.gAccount.battleUnitCount.ToString()) + "[-]";
            string format = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_POSITION_OPEN");
            limitBreakText.text += "\n" + string.Format(format, positionText) ;
        }
        // Plays the tween forward.
        tScale.Play(true);
    }
}
