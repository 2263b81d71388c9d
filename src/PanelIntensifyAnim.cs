/*
 * Drives the result animation shown after a card is upgraded, in one of three layouts: level up,
 * star up or awake. Play fills the chosen layout with before and after values, then starts a
 * composite animation. Coroutines move it through the exp bar fill for level ups and then an info
 * animation. Clicks handled by OnClick skip ahead through the same states. A final click reports
 * completion to the intensify panel. The states are held as an int in animState and are shared by
 * every method here.
 */
using UnityEngine;
using System.Collections;

public class PanelIntensifyAnim : MonoBehaviour
{
    // const
    const int MAX_SKILL_NUM = 5;

    // variables
	public GameObject selfGO;
    public SingleCard mainCard;
    /// <summary>
    /// Selects both the active layout in setGOs and the branches in Play, the coroutines and
    /// OnClick; it is set only through ActiveSetGrp.
    /// </summary>
    public int animType; // 0: level up, 1: star up, 2: awake
    /// <summary>
    /// Holds an IntensifyAnimState value cast to int; every transition writes it, and the
    /// coroutines read it after waiting so they can tell whether a click already moved the flow on.
    /// </summary>
    public int animState;
    public Animation intensifyAnimation;
    public BoxCollider selfBC;
    public UISlider expSlider;
    public GameObject expSliderGO;
    public GameObject levelUpGO;

    // type 0
    public UILabel set1PartnerOldLV;
    public UILabel set1PartnerOldSTR;
    public UILabel set1PartnerOldINT;
    public UILabel set1PartnerOldArmySize;
    public UILabel set1PartnerNewLV;
    public UILabel set1PartnerNewSTR;
    public UILabel set1PartnerNewINT;
    public UILabel set1PartnerNewArmySize;
    public UISprite spriteSuccess;
    public GameObject set1LevelMaxGO;
    // type 1
    public UILabel set2PartnerOldGrade;
    public UILabel set2PartnerOldSTR;
    public UILabel set2PartnerOldINT;
    public UILabel set2PartnerOldArmySize;
    public UILabel set2PartnerOldSkill1;
    public UILabel set2PartnerOldSkill2;
    public UILabel set2PartnerOldSkill3;
    public UILabel set2PartnerNewGrade;
    public UILabel set2PartnerNewSTR;
    public UILabel set2PartnerNewINT;
    public UILabel set2PartnerNewArmySize;
    public UILabel set2PartnerNewSkill1;
    public UILabel set2PartnerNewSkill2;
    public UILabel set2PartnerNewSkill3;
    // type 2
    public UILabel[] set3PartnerOldSkills = new UILabel[MAX_SKILL_NUM];
    public UILabel[] set3PartnerNewSkills = new UILabel[MAX_SKILL_NUM];

	/// <summary>
	/// Entry i is the layout for animType i; ActiveSetGrp shows exactly one of them.
	/// </summary>
	public GameObject[] setGOs = new GameObject[3];
    public GameObject shareButtonGO;
    public GameObject tabContinueGO;

    // headers
    public UILabel labelRebornSkill1Header;
    public UILabel labelRebornSkill2Header;
    public UILabel labelRebornSkill3Header;
    public UILabel labelRebornSTRHeader;
    public UILabel labelRebornINTHeader;
    public UILabel labelRebornArmySizeHeader;
    public UILabel labelRebornRareHeader;
    public UILabel labelUpgradeSTRHeader;
    public UILabel labelUpgradeINTHeader;
    public UILabel labelUpgradeArmySizeHeader;
    public UILabel labelUpgradeLevelHeader;
    public UILabel labelClickToContinue;
    public UILabel labelShareButton;
    public UILabel[] set3AwakeSkillHeaders = new UILabel[MAX_SKILL_NUM];

	public buttonOpenShare shareScript;
    /// <summary>
    /// Percent of exp bar still to animate, where 100 is one full bar; ExpProgressUpdate runs while
    /// it is above zero, and setting it to zero ends that loop at its next check.
    /// </summary>
    public float increasedPercent = 0;

    /// <summary>
    /// Set once the exp fill has finished or been skipped, so a later ExpProgressUpdate exits at
    /// once.
    /// </summary>
    bool isProcessCompleted;

    /// <summary>
    /// Slider position for the final exp, from 0 to 1, used when the fill ends or is skipped so the
    /// bar always lands on the true value.
    /// </summary>
    float lastExpValue;

    // other variables
    private enum IntensifyAnimState
    {
        COMPOSITE_CARD = 0,
        SHOW_LEVEL_UP = 1,
        SHOW_INFO = 2,
        WAIT_SIGNAL = 3,
        COMPLETED = 4,
    };

    /// <summary>
    /// Indexed by the rare value, so rare must be in 0 to 5 or the lookup throws.
    /// </summary>
    string[] GradeStr = { "E", "D", "C", "B", "A", "S" };
    string COMPOSITE_CARD_ANIM = "intensify_ani_step1";
    string SHOW_INFO_ANIM = "intensify_ani_step2";
  
	/// <summary>
	/// Fills every header label from the string table once, before any Play result is shown.
	/// </summary>
	void Start()
	{
        labelRebornSkill1Header.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_INTENSIFY_RESULT_SKILL_3_HEADER");
        labelRebornSkill2Header.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_INTENSIFY_RESULT_SKILL_2_HEADER");
        labelRebornSkill3Header.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_INTENSIFY_RESULT_SKILL_1_HEADER");
        labelRebornSTRHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_INTENSIFY_RESULT_STR_HEADER");
        labelRebornINTHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_INTENSIFY_RESULT_INT_HEADER");
        labelRebornArmySizeHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_INTENSIFY_RESULT_ARMY_SIZE_HEADER");
        labelRebornRareHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_INTENSIFY_RESULT_RARE_HEADER");
        labelUpgradeSTRHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_INTENSIFY_RESULT_STR_HEADER");
        labelUpgradeINTHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_INTENSIFY_RESULT_INT_HEADER");
        labelUpgradeArmySizeHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_INTENSIFY_RESULT_ARMY_SIZE_HEADER");
        labelUpgradeLevelHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_INTENSIFY_RESULT_LEVEL_HEADER");
        labelClickToContinue.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CLICK_TO_CONTINUE");
        labelShareButton.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SHARE_BUTTON");
        // The awake layout reuses the three skill header strings: index 0 gets the SKILL_3 key,
        // index 1 the SKILL_2 key, and indices 2 through 4 all get the SKILL_1 key.
        for (int i = 0; i < MAX_SKILL_NUM; ++i)
        {
            string headerStr = string.Empty;
            if (i == 0)
            {
                headerStr = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_INTENSIFY_RESULT_SKILL_3_HEADER");
            }
            else if (i == 1)
            {
                headerStr = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_INTENSIFY_RESULT_SKILL_2_HEADER");
            }
            else
            {
                headerStr = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_INTENSIFY_RESULT_SKILL_1_HEADER");
            }

            set3AwakeSkillHeaders[i].text = headerStr;
        }
    }

    void Update()
    {
       
    }

    /// <summary>
    /// Each click moves one step: composite or exp fill jumps to the info animation, the info
    /// animation jumps to its last frame, and waiting finishes the sequence.
    /// </summary>
    void OnClick()
    {
        if (animState == (int)IntensifyAnimState.COMPOSITE_CARD ||
            animState == (int)IntensifyAnimState.SHOW_LEVEL_UP)
        {
            // to go info step directly
            intensifyAnimation.Stop(COMPOSITE_CARD_ANIM);
            // The card is flagged for update here, as WaitCompositeCardComplete does before
            // showing info, so skipping still refreshes it.
            mainCard.needUpdate = true;
            if(animState == (int)IntensifyAnimState.COMPOSITE_CARD)
            {
                StopCoroutine("WaitCompositeCardComplete");
            }
            // Zeroing increasedPercent also ends the ExpProgressUpdate while loop on its next
            // frame, whichever way that coroutine was started.
            if (animState == (int)IntensifyAnimState.SHOW_LEVEL_UP)
            {
                isProcessCompleted = true;
                increasedPercent = 0;
                StopCoroutine("ExpProgressUpdate");
            }
            
            PlayShowInfoAnim();

            // PlayShowInfoAnim already snaps the slider for level ups; this also covers any case
            // where the exp bar is visible.
            if (expSliderGO.activeSelf)
            {
                expSlider.sliderValue = lastExpValue;
            }
        }
        else if (animState == (int)IntensifyAnimState.SHOW_INFO)
        {
            // to go info step directly
            intensifyAnimation[SHOW_INFO_ANIM].time = intensifyAnimation[SHOW_INFO_ANIM].length;
            intensifyAnimation[SHOW_INFO_ANIM].speed = 0;

            animState = (int)IntensifyAnimState.WAIT_SIGNAL;

            // The share button appears only for star up and awake, which are the types that set a
            // rewardID in Play.
            if(animType != 0)
            {
                shareButtonGO.SetActive(true);
            }

            tabContinueGO.SetActive(true);
        }
        else if (animState == (int)IntensifyAnimState.WAIT_SIGNAL)
        {
            // Marking COMPLETED first means a late WaitShowUpgradeInfoComplete exits without
            // touching the level max marker.
            animState = (int)IntensifyAnimState.COMPLETED;
            Main.gUIManager.panelIntensity.AnimationCompleted();
        }
    }

    /// <summary>
    /// Entry point for each result; type picks the layout, and the two UpgradeInfo packs are the
    /// values before and after the upgrade.
    /// </summary>
    public void Play(int type, SingleCard card, UpgradeInfo orgInfoPack, UpgradeInfo lastInfoPack, bool isGreatSuccess)
	{
        // Must run before the type branches below, since it sets the animType they test.
        ActiveSetGrp(type);
        animState = (int)IntensifyAnimState.COMPOSITE_CARD;
        intensifyAnimation[SHOW_INFO_ANIM].speed = 1;

        // The shown card takes the given card's partner and item data, so the display follows
        // whichever one is set.
        mainCard.partnerInfo = card.partnerInfo;
        mainCard.ItemInfo = card.ItemInfo;
        mainCard.SetCheckBoxEnable(false);
        mainCard.showOutlook();

        shareButtonGO.SetActive(false);
        tabContinueGO.SetActive(false);
        intensifyAnimation.Play(COMPOSITE_CARD_ANIM);

        if (animType == 0)
        {
            SetupLevelUpSet(orgInfoPack, lastInfoPack, isGreatSuccess);
        }
        else if(animType == 1)
        {
            // Level ups leave rewardID untouched, and their share button is never shown.
            shareScript.rewardID = 4;
            SetupStarUpSet(orgInfoPack, lastInfoPack);
        }
        else if(animType == 2)
        {
            shareScript.rewardID = 5;
            SetupAwakeSet(orgInfoPack, lastInfoPack);
        }

        // The wait lasts one length of the composite clip; a click may change state first, which
        // the coroutine checks.
        StartCoroutine(WaitCompositeCardComplete(intensifyAnimation[COMPOSITE_CARD_ANIM].length));
    }

    /// <summary>
    /// After the composite clip, level ups go to the exp fill and other types go straight to the
    /// info animation.
    /// </summary>
    IEnumerator WaitCompositeCardComplete(float time)
    {
        yield return new WaitForSeconds(time);

        // If a click has already advanced the state, this run does nothing.
        if(animState != (int)IntensifyAnimState.COMPOSITE_CARD)
        {
            yield break;
        }

        if(animType == 0)
        {
            animState = (int)IntensifyAnimState.SHOW_LEVEL_UP;
            isProcessCompleted = false;

            StartCoroutine(ExpProgressUpdate());
        }
        else
        {
            mainCard.needUpdate = true;
            PlayShowInfoAnim();
        }
    }

    /// <summary>
    /// Shows the level max marker once the info clip ends, for level ups where the partner or item
    /// has reached its maximum level.
    /// </summary>
    IEnumerator WaitShowUpgradeInfoComplete(float time)
    {
        yield return new WaitForSeconds(time);

        if(animState == (int)IntensifyAnimState.COMPLETED)
        {
            yield break;
        }

        if (animType == 0)
        {
            if (mainCard.partnerInfo != null && mainCard.partnerInfo.partnerCsvInfo.Char_MaxLV == mainCard.partnerInfo.LV)
            {
                set1LevelMaxGO.SetActive(true);
            }

            if (mainCard.ItemInfo != null && mainCard.ItemInfo.itemCsvInfo.Item_MaxLV == mainCard.ItemInfo.LV)
            {
                set1LevelMaxGO.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Fills the exp bar at one full bar per second, and plays the level-up tween each time the bar
    /// wraps past 1. With increasedPercent 205 and a start of 0.25, it wraps twice and stops near
    /// 0.30 after about 2.05 seconds.
    /// </summary>
    IEnumerator ExpProgressUpdate()
    {
        if(isProcessCompleted)
        {
            yield break;
        }

        while (increasedPercent > 0)
        {
            // slider speed is 1.0 / sec
            float upValue = 1f * Time.deltaTime;

            // current slider value => [0, 1]
            float curValue = expSlider.sliderValue;
            // next slider value => [0, 1]
            float nextValue = curValue + upValue;
            // The overflow carries into the next bar, so a frame that reaches 1.02 leaves the
            // slider at 0.02.
            if (nextValue >= 1)
            {
                // do animation
                levelUpGO.SetActive(true);
                // Resetting both tweens first lets the level-up effect replay from the start on
                // every wrap.
                levelUpGO.GetComponent<TweenPosition>().Reset();
                levelUpGO.GetComponent<TweenAlpha>().Reset();
                levelUpGO.GetComponent<TweenPosition>().Play(true);
                levelUpGO.GetComponent<TweenAlpha>().Play(true);

                expSlider.sliderValue = nextValue - 1;
            }
            else
            {
                expSlider.sliderValue = nextValue;
            }

            increasedPercent -= upValue * 100; // convert [0, 1] => [0, 100]
            if (increasedPercent <= 0)
            {
                increasedPercent = 0;
                isProcessCompleted = true;

                // Switches to the info animation the same frame the fill runs out; the loop then
                // ends because increasedPercent is zero.
                PlayShowInfoAnim();
            }
                       
            yield return null;
        }
    }

	/// <summary>
	/// Shows only setGOs[type]; a type outside 0 to 2 leaves all three hidden.
	/// </summary>
	void ActiveSetGrp(int type)
	{
		this.animType = type;
		for(int i=0; i<3; i++)
		{
			setGOs[i].SetActive(animType == i);
		}
	}

    /// <summary>
    /// Shared by OnClick, WaitCompositeCardComplete and ExpProgressUpdate; it leaves any earlier
    /// state, starts the info clip, and schedules the level max check.
    /// </summary>
    void PlayShowInfoAnim()
    {
        if(animState == (int)IntensifyAnimState.COMPOSITE_CARD)
        {
            StopCoroutine("WaitCompositeCardComplete");
        }

        // Leaving the exp fill zeroes the remaining percent so its loop stops, and marks the fill
        // as done.
        if (animState == (int)IntensifyAnimState.SHOW_LEVEL_UP)
        {
            increasedPercent = 0f;
            isProcessCompleted = true;
            StopCoroutine("ExpProgressUpdate");
        }

        animState = (int)IntensifyAnimState.SHOW_INFO;
        intensifyAnimation.Play(SHOW_INFO_ANIM);
        // Hidden at the start of each info animation; WaitShowUpgradeInfoComplete shows it again
        // only when the card is at its maximum level.
        set1LevelMaxGO.SetActive(false);

        StartCoroutine(WaitShowUpgradeInfoComplete(intensifyAnimation[SHOW_INFO_ANIM].length));

        if (animType == 0)
        {
            expSlider.sliderValue = lastExpValue;
        }
    }

    /// <summary>
    /// Turns levels and exp into one distance in percent. Example: level 3 with 50 of 200 exp is 25
    /// percent, and level 5 with 30 of 100 is 30 percent; so 200 + 30 - 25 = 205, the slider starts
    /// at 0.25 and lastExpValue is 0.3.
    /// </summary>
    void SetupProcessBar(UpgradeInfo orgInfoPack, UpgradeInfo lastInfoPack)
    {
        // prepare parameter for upgrade
        float levelPercent = (lastInfoPack.LV - orgInfoPack.LV) * 100.0f;
        float originExpPercent = (float)(orgInfoPack.exp) / orgInfoPack.nextExp * 100;   // the percent of current exp to max exp
        float lastExpPercent = (float)(lastInfoPack.exp) / lastInfoPack.nextExp * 100;   // the percent of current exp to max exp
        increasedPercent = levelPercent + lastExpPercent - originExpPercent; // the advanced percent of origin LV to last LV
        lastExpValue = lastExpPercent / 100f;

        // Setup animation
        expSlider.sliderValue = originExpPercent / 100f;
    }

    /// <summary>
    /// Values that changed are shown in the yellow highlight and unchanged ones in white; stats of
    /// zero or less show as "--".
    /// </summary>
    void SetupLevelUpSet(UpgradeInfo orgInfoPack, UpgradeInfo lastInfoPack, bool isGreatSuccess)
	{
        set1PartnerNewLV.color = (orgInfoPack.LV == lastInfoPack.LV ? Color.white : new Color(1, 0.83f, 0, 1));

        set1PartnerNewSTR.color = (orgInfoPack.base_STR == lastInfoPack.base_STR ? Color.white : new Color(1, 0.83f, 0, 1));

        set1PartnerNewINT.color = (orgInfoPack.base_INT == lastInfoPack.base_INT ? Color.white : new Color(1, 0.83f, 0, 1));

        set1PartnerNewArmySize.color = (orgInfoPack.base_ARMS == lastInfoPack.base_ARMS ? Color.white : new Color(1, 0.83f, 0, 1));

        // partner
		set1PartnerOldLV.text = orgInfoPack.LV.ToString();
        set1PartnerOldSTR.text = orgInfoPack.base_STR > 0 ? orgInfoPack.base_STR.ToString() : "--";
        set1PartnerOldINT.text = orgInfoPack.base_INT > 0 ? orgInfoPack.base_INT.ToString() : "--";
        set1PartnerOldArmySize.text = orgInfoPack.base_ARMS > 0 ? orgInfoPack.base_ARMS.ToString() : "--";

		// new
		set1PartnerNewLV.text = lastInfoPack.LV.ToString();
        set1PartnerNewSTR.text = lastInfoPack.base_STR > 0 ? lastInfoPack.base_STR.ToString() : "--";
        set1PartnerNewINT.text = lastInfoPack.base_INT > 0 ? lastInfoPack.base_INT.ToString() : "--";
        set1PartnerNewArmySize.text = lastInfoPack.base_ARMS > 0 ? lastInfoPack.base_ARMS.ToString() : "--";

        // The success sprite is chosen by isGreatSuccess alone.
        spriteSuccess.spriteName = (isGreatSuccess ? "noUp_b" : "noUp_a");

        // setup process bar
        SetupProcessBar(orgInfoPack, lastInfoPack);
        // Only level ups show the exp bar; the other setups reset it to zero and hide it.
        expSliderGO.SetActive(true);
	}

    /// <summary>
    /// Shows grade letters, plain stats and up to three skill names from the partner tables, for
    /// the old and new partner ids.
    /// </summary>
    void SetupStarUpSet(UpgradeInfo orgInfoPack, UpgradeInfo lastInfoPack)
	{
        set2PartnerNewGrade.color = (orgInfoPack.rare == lastInfoPack.rare ? Color.white : new Color(1, 0.83f, 0, 1));

        set2PartnerNewSTR.color = (orgInfoPack.base_STR == lastInfoPack.base_STR ? Color.white : new Color(1, 0.83f, 0, 1));

        set2PartnerNewINT.color = (orgInfoPack.base_INT == lastInfoPack.base_INT ? Color.white : new Color(1, 0.83f, 0, 1));

        set2PartnerNewArmySize.color = (orgInfoPack.base_ARMS == lastInfoPack.base_ARMS ? Color.white : new Color(1, 0.83f, 0, 1));

        // old
        set2PartnerOldGrade.text = GradeStr[(int)orgInfoPack.rare];
		set2PartnerOldSTR.text = orgInfoPack.base_STR.ToString();
		set2PartnerOldINT.text = orgInfoPack.base_INT.ToString();
		set2PartnerOldArmySize.text = orgInfoPack.base_ARMS.ToString();

        // new
        set2PartnerNewGrade.text = GradeStr[(int)lastInfoPack.rare];
        set2PartnerNewSTR.text = lastInfoPack.base_STR.ToString();
        set2PartnerNewINT.text = lastInfoPack.base_INT.ToString();
        set2PartnerNewArmySize.text = lastInfoPack.base_ARMS.ToString();

        // Each skill keeps "--" when its partner record or skill record is missing.
        set2PartnerOldSkill1.text = "--";
        set2PartnerOldSkill2.text = "--";
        set2PartnerOldSkill3.text = "--";

		RTPPartnerCSV data = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(orgInfoPack.partner_id);
		if(data != null)
		{
            RTPSkillCSV skillCSV = Main.gGlobal.gCSVManager.m_rtpSkillData.GetRTPSkillData(data.Char_skill1ID);
            if(skillCSV != null)
            {
                set2PartnerOldSkill1.text = skillCSV.Skill_Name;
            }

            skillCSV = Main.gGlobal.gCSVManager.m_rtpSkillData.GetRTPSkillData(data.Char_skill2ID);
            if(skillCSV != null)
            {
                set2PartnerOldSkill2.text = skillCSV.Skill_Name;
            }

            skillCSV = Main.gGlobal.gCSVManager.m_rtpSkillData.GetRTPSkillData(data.Char_skill3ID);
            if(skillCSV != null)
            {
                set2PartnerOldSkill3.text = skillCSV.Skill_Name;
            }
        }

        set2PartnerNewSkill1.text = "--";
        set2PartnerNewSkill2.text = "--";
        set2PartnerNewSkill3.text = "--";

        RTPPartnerCSV newData = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(lastInfoPack.partner_id);
        if (newData != null)
        {
            RTPSkillCSV skillCSV = Main.gGlobal.gCSVManager.m_rtpSkillData.GetRTPSkillData(newData.Char_skill1ID);
            // A skill id of 0 keeps "--" even when the skill table returns a record for it.
            if(newData.Char_skill1ID != 0 && skillCSV != null)
            {
                set2PartnerNewSkill1.text = skillCSV.Skill_Name;
            }

            skillCSV = Main.gGlobal.gCSVManager.m_rtpSkillData.GetRTPSkillData(newData.Char_skill2ID);
            if(newData.Char_skill2ID != 0 && skillCSV != null)
            {
                set2PartnerNewSkill2.text = skillCSV.Skill_Name;
            }

            skillCSV = Main.gGlobal.gCSVManager.m_rtpSkillData.GetRTPSkillData(newData.Char_skill3ID);
            if(newData.Char_skill3ID != 0 && skillCSV != null)
            {
                set2PartnerNewSkill3.text = skillCSV.Skill_Name;
            }


            // Skills are compared by the names shown, so two ids with the same name stay white,
            // and "--" on both sides stays white too.
            set2PartnerNewSkill1.color = (
                string.Compare(set2PartnerOldSkill1.text, set2PartnerNewSkill1.text) == 0 ? Color.white : new Color(1, 0.83f, 0, 1));

            set2PartnerNewSkill2.color = (
                string.Compare(set2PartnerOldSkill2.text, set2PartnerNewSkill2.text) == 0 ? Color.white : new Color(1, 0.83f, 0, 1));

            set2PartnerNewSkill3.color = (
                string.Compare(set2PartnerOldSkill3.text, set2PartnerNewSkill3.text) == 0 ? Color.white : new Color(1, 0.83f, 0, 1));
        }

        expSlider.sliderValue = 0;
        expSliderGO.SetActive(false);
    }

    /// <summary>
    /// All five rows start at "--" and are filled only when both the old and new partner records
    /// exist.
    /// </summary>
    void SetupAwakeSet(UpgradeInfo orgInfoPack, UpgradeInfo lastInfoPack)
    {
        for(int i = 0; i < MAX_SKILL_NUM; ++i)
        {
            set3PartnerOldSkills[i].text = "--";
            set3PartnerNewSkills[i].text = "--";
        }

        RTPPartnerCSV oldData = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(orgInfoPack.partner_id);
        RTPPartnerCSV data = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(lastInfoPack.partner_id);
        if (oldData != null && data != null)
        {
            SetAwakePartnerSkill(0, oldData.Char_skill1ID, data.Char_skill1ID);
            SetAwakePartnerSkill(1, oldData.Char_skill2ID, data.Char_skill2ID);
            SetAwakePartnerSkill(2, oldData.Char_skill3ID, data.Char_skill3ID);
            SetAwakePartnerSkill(3, oldData.Char_skill4ID, data.Char_skill4ID);
            SetAwakePartnerSkill(4, oldData.Char_skill5ID, data.Char_skill5ID);
        }

        expSlider.sliderValue = 0;
        expSliderGO.SetActive(false);
    }

    /// <summary>
    /// Fills one awake row; the new name is yellow only when both skills were found and their ids
    /// differ.
    /// </summary>
    void SetAwakePartnerSkill(int index, uint oldSkillID, uint newSkillID)
    {
        RTPSkillCSV oldCsvData = Main.gGlobal.gCSVManager.m_rtpSkillData.GetRTPSkillData(oldSkillID);
        if (oldCsvData != null)
        {
            set3PartnerOldSkills[index].text = oldCsvData.Skill_Name;
        }

        RTPSkillCSV csvData = Main.gGlobal.gCSVManager.m_rtpSkillData.GetRTPSkillData(newSkillID);
        if (csvData != null)
        {
            set3PartnerNewSkills[index].text = csvData.Skill_Name;
        }

        bool isColorYellow = oldCsvData != null && csvData != null && oldSkillID != newSkillID;
        set3PartnerNewSkills[index].color = (isColorYellow ? new Color(1, 0.83f, 0, 1) : Color.white);
    }
}
