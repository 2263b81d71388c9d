/*
 * Drives an enhancement screen where one main card, either a partner or an item, is upgraded by
 * sacrificing other cards, reborn with two sacrificed partners, or awakened for a fixed money
 * price. ChangeCard clones the chosen card under mainCardBack. InitMenu reads the card's level and
 * CSV data to pick the ENHANCE, REINCARNATION or AWAKE view and fill the detail labels.
 * ChangeSacrificeCard rebuilds the sacrifice cards and the running cost, and doEnhance checks the
 * selection before asking for confirmation or calling enhance. The public entry points run Init
 * lazily, and panelState, enhanceCost and sacrificeCardUIDS are the state these steps share.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelIntensity : MonoBehaviour
{
    /// <summary>
    /// The values are stored in panelState as ints. panelState starts at -1, which matches none of
    /// them, until InitMenu sets it.
    /// </summary>
    private enum PanelIntensityState
    {
        ENHANCE = 0,
        REINCARNATION,
        AWAKE,
    }

    private const int AWAKE_STAMP_PRODUCT_ID = 2301000;
    /// <summary>
    /// Per-card cost weight indexed by rarity, 0 to 5, read by ChangeSacrificeCard. A card's cost
    /// is weight * CARD_RARE_TO_COST, so a rarity-4 card costs 7 * 50 = 350. A rarity outside 0 to
    /// 5 throws an index exception.
    /// </summary>
    private uint[] rare_modifyer = new uint[] { 1, 1, 2, 4, 7, 11, };
    private const int MAX_MODIFYER = 6;
    private const uint CARD_RARE_TO_COST = 50;

    public GameObject partnerInfoPanel;
    /// <summary>
    /// Parallel to sacrificeCardObject: entry i is the UID of the card shown by object i. Its count
    /// gates the intensity button, grid dragging and the rebirth check in doEnhance.
    /// </summary>
    public List<uint> sacrificeCardUIDS = new List<uint>();
    public List<SingleCard> sacrificeCardObject = new List<SingleCard>();
    public SingleCard mainCard;
    public GameObject mainCardGO;
    public UIGrid gridObject;
    public UIDragObject dragObject;
    public GameObject gridObjectGO;
    public GameObject mainCardBack;

    //Info
    //partner
    public UILabel p_name;
    public UILabel p_lv;
    public UILabel p_type;
    public UILabel p_attr;
    public UILabel p_armySize;
    public UILabel p_expLabel;
    public UISlider p_expSlider;
    public UISprite p_rareIcon;
    public GameObject[] p_reinnum = new GameObject[3];
    public GameObject p_rein4;

    //item
    public UILabel i_name;
    public UILabel i_lv;
    public UILabel i_int;
    public UILabel i_str;
    public UIPanel i_drag;
    public GameObject i_gridGO;
    public BoxCollider i_gridBC;
    public UILabel i_desc;
    public GameObject[] i_reinnum = new GameObject[3];
    public UILabel[] skillTitleText = new UILabel[3];
    public UILabel[] skillDescText = new UILabel[3];
    public UILabel i_armySize;
    public UILabel i_expLabel;
    public UISlider i_expSlider;
    public UISprite i_rareIcon;
    public UILabel labelInduction;
    public UILabel labelRebornInduction;
    public UILabel labelPartnerSelect;
    public UILabel labelSelectPartner;
    public UILabel labelItemSelect;
    public UILabel labelSelectItem;
    /// <summary>
    /// Scroll position and clip range of the item detail panel, captured once in Init.
    /// UpdateDescTouchArea restores them so each newly shown item starts scrolled to the top.
    /// </summary>
    private Vector3 i_origDragPos;
    private Vector4 i_origDragClipRange;
    
    public float pressedTime = 0;

    //calculator for upgrade cost
    public UILabel costRequestText;
    public UILabel enhanceCostText;
    /// <summary>
    /// Running total shown in enhanceCostText. It is the sum of the sacrifice weights in ENHANCE
    /// and REINCARNATION, and the flat RARE_AWAKE_PRICE entry in AWAKE. Update compares it against
    /// the player's money.
    /// </summary>
    public uint enhanceCost = 0;
    public UILabel buttonIntensityLabel;
    public UILabel buttonResetLabel;
    public UILabel buttonChangeLabel;
    public UIButton switchInfoButton;
    public UIButton intensityButton;
    public UIButton resetAllButton;
    public UISprite switchInfoButtonSprite;
    public UISprite intensityButtonSprite;
    public UISprite resetAllButtonSprite;

    //awake
    private uint[] RARE_AWAKE_PRICE = new uint[] { 0, 0, 0, 10000, 20000, 40000 };

    /// <summary>
    /// Two slots where the sacrificed partners are placed in the rebirth view. Their count is why
    /// ChangeSacrificeCard accepts at most two cards there.
    /// </summary>
    public Transform[] oblationPos = new Transform[2];
    public List<GameObject> oblationCards = new List<GameObject>();

    public UILabel labelAwakeDesc;
    public UILabel labelAwakeItemNum;

    //panel state
    public GameObject enchanceStartGO;
    public GameObject enchancePartnerGO;
    public GameObject enchanceItemGO;
    public GameObject chooseCardGO;
    public GameObject rebornCardGO;
    public GameObject awakeCardGO;

    public GameObject greatSuccessUpGO;

    public PanelSkillInfo panelSkillInfo;

    private bool isInited = false;
    /// <summary>
    /// Last money value seen. Update recolors the cost label only when the live value differs from
    /// this, and ResetPage and ChangeSacrificeCard refresh it.
    /// </summary>
    private uint lastPlayerMoney = 0;
    /// <summary>
    /// Tracks whether the great-success event is running, so views that toggle greatSuccessUpGO can
    /// restore it without querying the player again.
    /// </summary>
    private bool isGreatSuccessUp = false;

    private Vector3 origGridPos = new Vector3();

    private int panelState = -1;

    /// <summary>
    /// Init is guarded because ChangeCard, ChangeSacrificeCard and InitMenu may run before Awake,
    /// for example while the object is still inactive. Each of them calls Init itself.
    /// </summary>
    void Awake()
    {
        if ( !isInited )
            Init();
    }

    /// <summary>
    /// Records the grid's resting position and the detail panel's scroll state before anything
    /// moves them. These values are restored on every rebuild, so they must be captured before the
    /// first ChangeSacrificeCard or UpdateDescTouchArea.
    /// </summary>
    private void Init()
    {
        isInited = true;
        panelSkillInfo.InitPanel();
        dragObject.enabled = false;
        origGridPos = gridObjectGO.transform.localPosition;

        i_origDragPos = i_drag.gameObject.transform.localPosition;
        i_origDragClipRange = i_drag.clipRange;

        // A card assigned before Init, for example through ChangeCard, is rendered and its menu
        // built. Otherwise the page starts in its empty state.
        if ( mainCard == null )
            ResetPage();
        else
        {
            mainCard.showOutlook();
            InitMenu();
        }
    }

    /// <summary>
    /// Fills the static captions from the string table by key. Labels that change with the card,
    /// such as buttonIntensityLabel, are later overwritten by ChangeCard and InitMenu.
    /// </summary>
    void Start()
    {
        labelInduction.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_PAGE_INDUCTION" );
        labelRebornInduction.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_PAGE_REBORN_INDUCTION");
        costRequestText.text      = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_PAGE_REQUEST" );
        labelPartnerSelect.text   = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_PAGE_ENHANCE_PARTNER_HEADER" );
        labelSelectPartner.text   = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_PAGE_CLICK_SELECT" );
        labelItemSelect.text      = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_PAGE_ENHANCE_ITEM_HEADER" );
        labelSelectItem.text      = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_PAGE_CLICK_SELECT" );
        buttonResetLabel.text     = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_PAGE_RESET_ALL_BUTTON" );
        buttonChangeLabel.text    = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_PAGE_INFO_CHANGE_BUTTON" );
        buttonIntensityLabel.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_PAGE_CONFIRM_ENHANCE_BUTTON" );

        labelAwakeDesc.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_PAGE_AWAKE_INDUCTION" );
    }

    /// <summary>
    /// Subscriptions are paired with OnDisable, so events only reach the panel while it is enabled.
    /// The event flag is read on every enable because start or end events may have fired while
    /// disabled.
    /// </summary>
    void OnEnable()
    {
        Player.gameEventStartEvent += new System.Action<uint>( this.StartEventReceived );
        Player.gameEventEndEvent   += new System.Action<uint>( this.EndEventReceived );
        
        isGreatSuccessUp            = Main.gPlayer.isEventProcessing( (uint)RTPEventType.RTPEventType_GreatSuccessUp );
        // The great-success indicator stays hidden while the rebirth view is active, even if the
        // event is running.
        greatSuccessUpGO.SetActive( rebornCardGO.activeSelf == false && isGreatSuccessUp );

        var awakeStamp              = (RTPStackItem)null;
        // Shows how many awake stamps the player holds, or 0 when the item is absent from the
        // stack map.
        Main.gPlayer.sStackItemMap.TryGetValue( AWAKE_STAMP_PRODUCT_ID, out awakeStamp );
		var stackItemCount          = awakeStamp != null ? awakeStamp.stack : 0;
        labelAwakeItemNum.text      = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_OWNED" ) + stackItemCount;
    }

    void OnDisable()
    {
        // Removal works with a new delegate instance because delegate equality compares target and
        // method, not reference.
        Player.gameEventStartEvent -= new System.Action<uint>( this.StartEventReceived );
        Player.gameEventEndEvent   -= new System.Action<uint>( this.EndEventReceived );
    }

    void StartEventReceived( uint eventType )
    {
        if ( eventType == (uint)RTPEventType.RTPEventType_GreatSuccessUp )
        {
            isGreatSuccessUp = true;
            // The flag is kept even while the rebirth view is open, so later view changes in
            // InitMenu can show or hide the indicator correctly.
            if ( rebornCardGO.activeSelf == false )
                greatSuccessUpGO.SetActive( true );
        }
    }

    void EndEventReceived( uint eventType )
    {
        if ( eventType == (uint)RTPEventType.RTPEventType_GreatSuccessUp )
        {
            isGreatSuccessUp = false;
            if ( rebornCardGO.activeSelf == false )
                greatSuccessUpGO.SetActive( false );
        }
    }

    /// <summary>
    /// Polls money each frame but only recolors on a change. The cost shows red when it exceeds the
    /// money, for example a cost of 450 against 300 money.
    /// </summary>
    void Update()
	{
        if ( lastPlayerMoney != Main.gGlobal.gPlayer.gAccount.money )
        {
            lastPlayerMoney = Main.gGlobal.gPlayer.gAccount.money;
            if ( enhanceCost > lastPlayerMoney )
                enhanceCostText.color = Color.red;
            else
                enhanceCostText.color = Color.white;
        }
	}

    /// <summary>
    /// Returns to the no-card state with every view hidden and all buttons disabled. Setting
    /// lastPlayerMoney to 0 means the next Update recolors the label whenever the player has any
    /// money.
    /// </summary>
    public void ResetPage()
    {
        enchanceStartGO.SetActive( true );
        enchanceItemGO.SetActive( false );
        enchancePartnerGO.SetActive( false );
        mainCardBack.SetActive( false );

        chooseCardGO.SetActive( false );
        rebornCardGO.SetActive( false );
        awakeCardGO.SetActive( false );

        lastPlayerMoney = 0;
        enhanceCostText.text = lastPlayerMoney.ToString();
        enhanceCostText.color = Color.white;

        SetAllButtonEnable( false );

        if ( mainCardGO != null )
            DestroyObject( mainCardGO );
        mainCard = null;
        // Also runs Init if needed, and with both lists null it leaves only the empty-sacrifice
        // placeholder in the grid.
        ChangeSacrificeCard( null, null );   // clear the panel.
    }

    /// <summary>
    /// Replaces the main card with a fresh SingleCard prefab that shares the given card's
    /// partnerInfo and ItemInfo references. The old instance is destroyed first so only one main
    /// card exists under mainCardBack.
    /// </summary>
    public void ChangeCard( SingleCard card )
    {
        if ( !isInited )
            Init();
        enchanceStartGO.SetActive( false );
        enchanceItemGO.SetActive( false );
        enchancePartnerGO.SetActive( false );
        mainCardBack.SetActive( true );
        // All buttons are enabled first. The max-level branches below may then turn only the
        // intensity button back off.
        SetAllButtonEnable( true );

        if ( mainCardGO != null )
            DestroyObject( mainCardGO );

        mainCardGO = (GameObject)Instantiate( Resources.Load( "Prefab/UI/SingleCard" ) as GameObject, new Vector3( 0, 0, 0 ), Quaternion.identity );
        mainCardGO.transform.parent = mainCardBack.transform;
        mainCardGO.transform.localPosition = new Vector3( 0, 0, -10 );
        mainCardGO.transform.localScale    = new Vector3( 1f, 1f, 1f );

        mainCard               = mainCardGO.GetComponent<SingleCard>();
        mainCard.partnerInfo   = card.partnerInfo;
        mainCard.ItemInfo      = card.ItemInfo;

        if ( mainCard.partnerInfo != null ) // if the main card is a partner card
        {
            enchancePartnerGO.SetActive( true );
            // Max level with neither a reincarnation id nor an awake id means no further action
            // exists, so the user is told and the button is disabled. A max-level card with either
            // id keeps the button labelled for star-up.
            var isMaxLevel          = ( mainCard.partnerInfo.LV == mainCard.partnerInfo.partnerCsvInfo.Char_MaxLV );
            var isReincarnation     = ( mainCard.partnerInfo.partnerCsvInfo.Char_Reincarnation_id != 0 );
            var isAwake             = ( mainCard.partnerInfo.partnerCsvInfo.Char_Awake_id != 0 );

            if ( isMaxLevel )
            {
                if ( !isReincarnation && !isAwake )
                {
                    Main.ShowPopUpBox( Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_MESSAGE_2" ), Common.PopUpBoxMode.BLUR, null );
                    SetIntensityButtonEnable( false );
                }
                buttonIntensityLabel.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_CONFIRM_STAR_UP" );
                if ( isGreatSuccessUp )
                    greatSuccessUpGO.SetActive( false );
            }
            else
                buttonIntensityLabel.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_CONFIRM_LEVEL_UP" );
        }
        else if ( mainCard.ItemInfo != null ) // if the main card is an item card
        {
            enchanceItemGO.SetActive( true );
            // Items have no rebirth or awake path, so reaching Item_MaxLV always ends with the
            // popup and a disabled button.
            var isMaxLevel          = ( mainCard.ItemInfo.LV == mainCard.ItemInfo.itemCsvInfo.Item_MaxLV );
            if ( isMaxLevel )
            {
                Main.ShowPopUpBox( Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_MESSAGE_5" ), Common.PopUpBoxMode.BLUR, null );
                SetIntensityButtonEnable( false );
            }
        }
    }

    /// <summary>
    /// Rebuilds every sacrifice display from scratch, so callers pass the full selection each time.
    /// A non-null partner list wins over the item list. Partner cards are placed only when the
    /// choose view or the rebirth view is active, while item cards always go into the grid. Worked
    /// example: partners of rarity 2 and 4 give (2 + 7) * 50 = 450.
    /// </summary>
    public void ChangeSacrificeCard( List<PartnerCardInfo> partnerCardList, List<ItemCardInfo> itemCardList )
    {
        if ( !isInited )
            Init();

        Common.DestroyChildren( gridObject.transform );
        // Detaching after destroying ensures Reposition below lays out only the cards added in
        // this call.
        gridObject.transform.DetachChildren();

        for ( var i = 0; i < oblationCards.Count; i++ )
        {
            oblationCards[i].transform.parent = null;
            // Unparented and destroyed immediately so the rebirth slots are free before new cards
            // are placed at the same positions.
            DestroyImmediate( oblationCards[i] );
        }
        oblationCards.Clear();

        sacrificeCardUIDS.Clear();
        sacrificeCardObject.Clear();

        enhanceCost = 0;

        if ( partnerCardList != null )
        {
            if ( chooseCardGO.activeSelf )
            {
                for ( var i = 0; i < partnerCardList.Count; i++ )
                {
                    // Grid cards drag the whole grid rather than themselves, so a long selection
                    // can be scrolled as one strip.
                    var sc                  = SingleCard.InitMenu( gridObjectGO, new Vector3( 0, 0, 0 ) );
                    sc.dragObject.target    = gridObjectGO.transform;
                    sc.partnerInfo          = partnerCardList[i].info;

                    sacrificeCardUIDS.Add( partnerCardList[i].info.UID );
                    enhanceCost += rare_modifyer[(int)partnerCardList[i].csv_info.Char_Rare] * CARD_RARE_TO_COST;

                    sacrificeCardObject.Add( sc );
                }
            }
            else if ( rebornCardGO.activeSelf )
            {
                // Rebirth takes at most two sacrificed cards, one for each oblationPos slot. A
                // longer list is dropped: the panel shows no card, cost 0 and a disabled button.
                if ( partnerCardList.Count > 2 )
                    partnerCardList = new List<PartnerCardInfo>();
                
                for ( var i = 0; i < partnerCardList.Count; i++ )
                {
                    var sc                  = SingleCard.InitMenu( rebornCardGO, new Vector3( 0, 0, 0 ) );
                    // Slot i takes the i-th card. The z of -20 puts the card in front of the
                    // rebirth view's background. Colliders are disabled so these display-only
                    // cards ignore taps.
                    sc.transform.localPosition = new Vector3( oblationPos[i].localPosition.x, oblationPos[i].localPosition.y, -20.0f );
                    sc.SetInfo( partnerCardList[i].csv_info );
                    sc.GetComponent<BoxCollider>().enabled = false;
                    oblationCards.Add( sc.singleCardGO );

                    sacrificeCardUIDS.Add( partnerCardList[i].info.UID );
                    enhanceCost += rare_modifyer[(int)partnerCardList[i].csv_info.Char_Rare] * CARD_RARE_TO_COST;

                    sacrificeCardObject.Add( sc );
                }
            }
        }
        else if ( itemCardList != null )
        {
            for ( var i = 0; i < itemCardList.Count; i++ )
            {
                var sc                  = SingleCard.InitMenu( gridObjectGO, new Vector3( 0, 0, 0 ) );
                sc.dragObject.target    = gridObjectGO.transform;
                sc.ItemInfo             = itemCardList[i].info;

                sacrificeCardUIDS.Add( itemCardList[i].info.UID );
                enhanceCost += rare_modifyer[(int)itemCardList[i].csv_info.Item_rare] * CARD_RARE_TO_COST;

                sacrificeCardObject.Add( sc );
            }
        }

        // The SacriCard placeholder appears only when nothing is selected. That includes a rebirth
        // list dropped for having more than two cards while no item list is given.
        if ( partnerCardList == null || partnerCardList.Count == 0 )
        {
            if ( itemCardList == null || itemCardList.Count == 0 )
            {
                var sc              = (GameObject)Instantiate( Resources.Load( "Prefab/UI/SacriCard" ) as GameObject, new Vector3( 0, 0, 0 ), Quaternion.identity );
                sc.transform.parent = gridObject.transform;
                sc.transform.localPosition = new Vector3( 0, 0, -8f );
                sc.transform.localScale    = new Vector3( 1f, 1f, 1f );
            }
        }

        // The grid returns to the position captured in Init, so a previously dragged strip starts
        // from its resting place.
        gridObjectGO.transform.localPosition = origGridPos;
        gridObject.Reposition();

        enhanceCostText.text = enhanceCost.ToString();
        // Grid dragging turns on only at five or more sacrifice cards. With fewer, the strip stays
        // fixed.
        dragObject.enabled = (sacrificeCardUIDS.Count >= 5);

        lastPlayerMoney = Main.gGlobal.gPlayer.gAccount.money;
        if ( enhanceCost > lastPlayerMoney )
            enhanceCostText.color = Color.red;
        else
            enhanceCostText.color = Color.white;

        // The intensity button depends only on having a sacrifice. The AWAKE view never calls this
        // with cards, so it keeps the state InitMenu set.
        SetIntensityButtonEnable( sacrificeCardUIDS.Count > 0 );
    }

    /// <summary>
    /// Runs after the enhancement result animation. It refreshes the main card from the player's
    /// latest data and advances the tutorial if it is still in progress.
    /// </summary>
    public void AnimationCompleted()
    {
        Main.HideIntensifyResultPanel();
        UpdateMenu();

        if ( !Main.gPlayer.TutorialCompleted )
            Main.gUIManager.panelTutorial.NextTutorial();
    }

    /// <summary>
    /// Chooses the view from the main card. Items and partners below max level use ENHANCE with the
    /// choose view. A max-level partner with an awake id uses AWAKE, which takes priority over
    /// rebirth. With only a reincarnation id it uses REINCARNATION. A max-level card with neither
    /// disables the intensity button.
    /// </summary>
    public void InitMenu()
    {
        if ( !isInited )
            Init();

        if ( mainCard == null )
        {
            ResetPage();
            return;
        }
		
        panelState = (int)PanelIntensityState.ENHANCE;

        chooseCardGO.SetActive( true );
        rebornCardGO.SetActive( false );
        awakeCardGO.SetActive( false );
        mainCardBack.SetActive( false );
        SetAllButtonEnable( true );
        buttonIntensityLabel.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_CONFIRM_LEVEL_UP" );

        // A card holding neither partner nor item data has nothing to show, so its object is
        // hidden while the choose view stays open.
        if ( mainCard != null && mainCard.partnerInfo == null && mainCard.ItemInfo == null )
            mainCardGO.SetActive( false );
        
        if ( mainCard != null && mainCard.ItemInfo != null && mainCard.ItemInfo.itemCsvInfo != null )   // show item card and its detail
        {
            var isMaxLevel = ( mainCard.ItemInfo.LV == mainCard.ItemInfo.itemCsvInfo.Item_MaxLV );

            i_name.text     = mainCard.ItemInfo.itemCsvInfo.Name;
            i_lv.text       = "Lv " + mainCard.ItemInfo.LV + "/" + mainCard.ItemInfo.itemCsvInfo.Item_MaxLV;
            i_str.text      = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_ATTR_STR" ) + ": " + mainCard.ItemInfo.base_STR;
            i_int.text      = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_ATTR_INT" ) + ": " + mainCard.ItemInfo.base_INT;
            i_armySize.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_ARMY_SIZE" ) + ": " + mainCard.ItemInfo.base_ARMS;

            SetItemInfo( mainCard.ItemInfo.itemCsvInfo );

            // Only values 0 to 3 update the pips. For Item_ReinNum 2, pips 0 and 1 show and pip 2
            // hides. Other values leave the pips as they were.
            if ( ( (int)mainCard.ItemInfo.itemCsvInfo.Item_ReinNum >= 0 ) && ( (int)mainCard.ItemInfo.itemCsvInfo.Item_ReinNum <= 3 ) )
            {
                for ( var i = 0; i < 3; i++ )
                {
                    if ( i < mainCard.ItemInfo.itemCsvInfo.Item_ReinNum )
                        i_reinnum[i].SetActive( true );
                    else
                        i_reinnum[i].SetActive( false );
                }
            }

            if ( i_expLabel && i_expSlider != null )
            {
                if ( isMaxLevel )
                {
                    // At max level the level-up input is hidden and the button disabled, since
                    // nothing can be sacrificed into a maxed item.
                    i_expSlider.sliderValue = 100;
                    i_expLabel.text = "--/--";
                    SetIntensityButtonEnable( false );

                    chooseCardGO.SetActive( false );
                }
                else
                {
                    // The fraction uses floats, so 30 exp of a 120 threshold gives a slider value
                    // of 0.25 and the label "30/120".
                    i_expSlider.sliderValue = (float)mainCard.ItemInfo.exp / (float)mainCard.ItemInfo.nextLVexp;
                    i_expLabel.text = mainCard.ItemInfo.exp + "/" + mainCard.ItemInfo.nextLVexp;
                }
            }

            mainCardBack.SetActive( true );
            mainCardGO.SetActive( true );
            mainCard.SetCheckBoxEnable( false );
            mainCard.showOutlook();
        }
        else if ( mainCard != null && mainCard.partnerInfo != null && mainCard.partnerInfo.partnerCsvInfo != null ) // show partner card and its detail
        {
            var isMaxLevel      = ( mainCard.partnerInfo.LV == mainCard.partnerInfo.partnerCsvInfo.Char_MaxLV );
            var isReincarnation = ( mainCard.partnerInfo.partnerCsvInfo.Char_Reincarnation_id != 0 );
            var isAwake         = ( mainCard.partnerInfo.partnerCsvInfo.Char_Awake_id != 0 );

            p_name.text           = mainCard.partnerInfo.partnerCsvInfo.Char_Name;
            p_lv.text             = "Lv " + mainCard.partnerInfo.LV + "/" + mainCard.partnerInfo.partnerCsvInfo.Char_MaxLV;

            p_type.text           = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_ARMY_TYPE_TITLE" ) + ": ";
            // The string keys are built from the CSV value, so a Char_Arms of 3 looks up
            // "MSG_ARMY_TYPE_LONG_3". The class key is built the same way.
            p_type.text          += Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_ARMY_TYPE_LONG_" + mainCard.partnerInfo.partnerCsvInfo.Char_Arms ) + "\n";
            p_type.text          += Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_PARTNER_CLASS_TITLE" ) + ": ";
            p_type.text          += Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_PARTNER_CLASS_" + mainCard.partnerInfo.partnerCsvInfo.Char_Class1 );

            p_attr.text           = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_ATTR_STR" ) + ": ";
            p_attr.text          += mainCard.partnerInfo.base_STR + "\n";
            p_attr.text          += Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_ATTR_INT" ) + ": ";
            p_attr.text          += mainCard.partnerInfo.base_INT + "\n";

            p_armySize.text       = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_ARMY_SIZE" ) + ": ";
            p_armySize.text      += mainCard.partnerInfo.base_ARMS;

            var rankObject          = new string[] { "rank_E", "rank_D", "rank_C", "rank_B", "rank_A", "rank_S" };
            // Char_Rare indexes the six sprite names, from rank_E at 0 to rank_S at 5. A larger
            // value throws an index exception.
            p_rareIcon.spriteName   = rankObject[(int)mainCard.partnerInfo.partnerCsvInfo.Char_Rare];

            // A rebirth count of 4 uses its own marker instead of the three pips. Counts 0 to 3
            // light that many pips and hide the marker.
            if ( (int)mainCard.partnerInfo.partnerCsvInfo.Char_ReinNum == 4 )
            {
                for ( var i = 0; i < 3; i++ )
                    p_reinnum[i].SetActive( false );
                p_rein4.SetActive( true );
            }
            else if ( ( (int)mainCard.partnerInfo.partnerCsvInfo.Char_ReinNum >= 0 ) && ( (int)mainCard.partnerInfo.partnerCsvInfo.Char_ReinNum <= 3 ) )
            {
                for ( var i = 0; i < 3; i++ )
                {
                    if ( i < mainCard.partnerInfo.partnerCsvInfo.Char_ReinNum )
                        p_reinnum[i].SetActive( true );
                    else
                        p_reinnum[i].SetActive( false );
                }
                p_rein4.SetActive( false );
            }
            
            if ( p_expLabel && p_expSlider != null )
            {
                if ( isMaxLevel )
                {
                    p_expSlider.sliderValue = 100;
                    p_expLabel.text = "--/--";
                }
                else
                {
                    p_expSlider.sliderValue = (float)mainCard.partnerInfo.exp / (float)mainCard.partnerInfo.nextLVexp;
                    p_expLabel.text = mainCard.partnerInfo.exp + "/" + mainCard.partnerInfo.nextLVexp;
                }
            }

            panelSkillInfo.SetSkillInfo( mainCard.partnerInfo.partnerCsvInfo );

            mainCardBack.SetActive( true );
            mainCardGO.SetActive( true );
            mainCard.SetCheckBoxEnable( false );
            mainCard.showOutlook();

            if ( isMaxLevel )
            {
                if ( isAwake )
                {
                    chooseCardGO.SetActive( false );
                    awakeCardGO.SetActive( true );
                    buttonIntensityLabel.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_CONFIRM_AWAKE" );
                    panelState = (int)PanelIntensityState.AWAKE;

                    // Awake has no sacrifices, so the cost is the flat price for the rarity, and
                    // its color is set here since ChangeSacrificeCard is not involved.
                    enhanceCost = RARE_AWAKE_PRICE[(int)mainCard.partnerInfo.partnerCsvInfo.Char_Rare];
                    enhanceCostText.text = enhanceCost.ToString();
                    enhanceCostText.color = enhanceCost > Main.gGlobal.gPlayer.gAccount.money ? Color.red : Color.white;
                }
                else if ( isReincarnation )
                {
                    chooseCardGO.SetActive( false );
                    rebornCardGO.SetActive( true );
                    buttonIntensityLabel.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_CONFIRM_STAR_UP" );
                    panelState = (int)PanelIntensityState.REINCARNATION;
                }
                else
                {
                    buttonIntensityLabel.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_CONFIRM_LEVEL_UP" );
                    SetIntensityButtonEnable( false );
                    chooseCardGO.SetActive( false );
                }
                // The great-success indicator shows only on the level-up path, when a max-level
                // card switches to awake, rebirth or no action.
                if ( isGreatSuccessUp )
                    greatSuccessUpGO.SetActive( false );
            }
            else
            {
                chooseCardGO.SetActive( true );
                buttonIntensityLabel.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_CONFIRM_LEVEL_UP" );
                if ( isGreatSuccessUp )
                    greatSuccessUpGO.SetActive( true );
            }
        }
    }

    /// <summary>
    /// Pulls fresh partner or item data by UID from the player's maps before rebuilding. If the UID
    /// is no longer present, the card keeps its previous info.
    /// </summary>
    public void UpdateMenu()    // Updates the Menu if the cards in player have changed.
    {
        if ( mainCard == null )
            ResetPage();
        else
        {
            if ( mainCard.partnerInfo != null )
            {
                var partner         = (RTPPartner)null;
                Main.gPlayer.sPartnerMap.TryGetValue( mainCard.partnerInfo.UID, out partner );
                if ( partner != null )
                    mainCard.UpdateInfo( partner );
            }
            if ( mainCard.ItemInfo != null )
            {
                var item            = (RTPItem)null;
                Main.gPlayer.sItemMap.TryGetValue( mainCard.ItemInfo.UID, out item );
                if ( item != null )
                    mainCard.UpdateInfo( item );
            }
            InitMenu();
        }
    }

    /// <summary>
    /// Checks run in order: a main card must exist, then at least one sacrifice unless awakening,
    /// then exactly the two rebirth cards for REINCARNATION. Passing these, a two-button
    /// confirmation is shown for risky or special actions. Only a plain enhance with low-rarity
    /// sacrifices goes straight to enhance.
    /// </summary>
    public void doEnhance ()
    {
        if ( mainCard == null )
        {
            Main.ShowPopUpBox( Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_ENHACE_FAIL_MAIN_CARD_NULL" ), Common.PopUpBoxMode.BLUR, null );
            return;
        }
        if ( sacrificeCardUIDS.Count <= 0 && panelState != (int)PanelIntensityState.AWAKE )
        {
            Main.ShowPopUpBox( Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_ENHACE_FAIL_SACRI_CARD_NULL" ), Common.PopUpBoxMode.BLUR, null );
            return;
        }

        if ( panelState == (int)PanelIntensityState.REINCARNATION && sacrificeCardUIDS.Count < 2 )
        {
            Main.ShowPopUpBox( Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_MESSAGE_6" ), Common.PopUpBoxMode.BLUR, null );
            return;
        }

        var isWarning = false;

        // Any sacrifice of rarity B or higher triggers the warning. The lookup uses the map that
        // matches the main card's type, and UIDs missing from the map are skipped.
        if( panelState != (int)PanelIntensityState.AWAKE )
            for ( var i = 0 ; i < sacrificeCardUIDS.Count ; ++i )
            {
                var card_uid = sacrificeCardUIDS[i];
                if ( mainCard.partnerInfo != null )
                {

                    var partner = (RTPPartner)null;
                    Main.gPlayer.sPartnerMap.TryGetValue( card_uid, out partner );
                    if ( partner != null && partner.partnerCsvInfo.Char_Rare >= (uint)Util.partnerRare.PTRARE_B )
                    {
                        isWarning = true;
                        break;
                    }
                }
                else if ( mainCard.ItemInfo != null )
                {
                    var item            = (RTPItem)null;
                    Main.gPlayer.sItemMap.TryGetValue( card_uid, out item );
                    if ( item != null && item.itemCsvInfo.Item_rare >= (uint)Util.itemRare.ITEMRARE_B )
                    {
                        isWarning = true;
                        break;
                    }
                }
            }

        // The rarity warning takes precedence, so a REINCARNATION selection holding a B-rank card
        // shows the warning text with ENHANCE mode rather than the rebirth message.
        if( isWarning )
            Main.ShowPopUpBox2Button( Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_MESSAGE_4" ), Common.PopUpBoxMode.ENHANCE, false, null, null );
        else if( panelState == (int)PanelIntensityState.REINCARNATION )
            Main.ShowPopUpBox2Button( Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_MESSAGE_3" ), Common.PopUpBoxMode.REINCARNATION, false, null, null );
        else if( panelState == (int)PanelIntensityState.AWAKE )
            Main.ShowPopUpBox2Button( Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_MESSAGE_7" ), Common.PopUpBoxMode.AWAKE, false, null, null );
        else
            enhance();
    }

    /// <summary>
    /// Sends the request through the player object and shows a waiting panel with argument 5. The
    /// AWAKE path keeps the panel's state, while the other paths empty the sacrifice list after
    /// sending.
    /// </summary>
    public void enhance ()
    {
        if ( panelState == (int)PanelIntensityState.AWAKE )
        {
            Main.gGlobal.gPlayer.AwakeCard( mainCard.partnerInfo.UID );
            Main.ShowWaitingPanel( 5, string.Empty );

        }
        else
        {
            if ( mainCard.partnerInfo != null )
            {
                Main.gGlobal.gPlayer.UpgradeCard( mainCard.partnerInfo.UID, (int)Common.CardType.CARD_TYPE_PARTNER, sacrificeCardUIDS );
                Main.ShowWaitingPanel( 5, string.Empty );
            }
            else if ( mainCard.ItemInfo != null )
            {
                Main.gGlobal.gPlayer.UpgradeCard( mainCard.ItemInfo.UID, (int)Common.CardType.CARD_TYPE_ITEM, sacrificeCardUIDS );
                Main.ShowWaitingPanel( 5, string.Empty );
            }

            // once the server check is sent for upgrading, reset the sacrifice cards, thus preventing multiple upgrade requests.
            ChangeSacrificeCard( null, null );
        }
    }

    /// <summary>
    /// The button sprites change together with the enabled state, so a disabled button also looks
    /// disabled.
    /// </summary>
    private void SetAllButtonEnable( bool enable )  // true : enable, false : disable.
    {
        intensityButtonSprite.spriteName = ( enable ? "button_B" : "button_disable" );
        resetAllButtonSprite.spriteName  = ( enable ? "button_A" : "button_disable" );
        switchInfoButtonSprite.spriteName = ( enable ? "button_A" : "button_disable" );

        switchInfoButton.isEnabled = enable;
        intensityButton.isEnabled  = enable;
        resetAllButton.isEnabled   = enable;
    }

    private void SetIntensityButtonEnable( bool enable )    // true : enable, false : disable.
    {
        intensityButtonSprite.spriteName = ( enable ? "button_B" : "button_disable" );
        intensityButton.isEnabled = enable;
    }

    /// <summary>
    /// Places the title at pos and the description below it, then moves pos down past both for the
    /// next skill. With pos.y 0, a 20-high title and a 40-high description, the description sits at
    /// -55 and pos ends at -155. An empty title hides both labels and leaves pos unchanged.
    /// </summary>
    private void SetItemSkill( int index, string title, string desc, ref Vector3 pos )
    {
        if ( !string.IsNullOrEmpty( title ) )
        {
            skillTitleText[index].gameObject.SetActive( true );
            skillDescText[index].gameObject.SetActive( true );

            skillTitleText[index].text = title;
            skillTitleText[index].transform.localPosition = pos;
            pos -= new Vector3( 0, GetLabelHeight( skillTitleText[index].transform ) + 35, 0 );
            
            skillDescText[index].text = desc;
            skillDescText[index].transform.localPosition = pos;
            pos -= new Vector3( 0, GetLabelHeight( skillDescText[index].transform ) + 60, 0 );
        }
        else
        {
            skillTitleText[index].gameObject.SetActive( false );
            skillDescText[index].gameObject.SetActive( false );
        }
    }

    /// <summary>
    /// Height comes from the bounds of the label's rendered widgets, so it includes wrapped lines
    /// of the text just assigned.
    /// </summary>
    float GetLabelHeight( Transform labelTransform )
    {
        return NGUIMath.CalculateRelativeWidgetBounds( labelTransform ).size.y;
    }

    /// <summary>
    /// Lays out the description and up to three skills top to bottom, starting at the description
    /// label's position. Each block pushes topPos down by its height plus a gap: 100 after the
    /// description, 35 after a title and 60 after a skill body.
    /// </summary>
    private void SetItemInfo( RTPItemCSV itemInfo )
    {
        var topPos = i_desc.gameObject.transform.localPosition;

        if ( !string.IsNullOrEmpty( itemInfo.Item_Description ) )
        {
            i_desc.gameObject.SetActive( true );
            i_desc.text = Main.gGlobal.gCSVManager.m_stringTableData.Get( "MSG_INTENSIFY_ITEM_DESC" ) + ":\n" + itemInfo.Item_Description;
            topPos -= new Vector3( 0, GetLabelHeight( i_desc.transform ) + 100, 0 );
        }
        else
            i_desc.gameObject.SetActive( false );

        SetItemSkill( 0, itemInfo.item_FuncDesc1, itemInfo.item_FuncDetail1, ref topPos );
        SetItemSkill( 1, itemInfo.item_FuncDesc2, itemInfo.item_FuncDetail2, ref topPos );
        SetItemSkill( 2, itemInfo.item_FuncDesc3, itemInfo.item_FuncDetail3, ref topPos );

        // Must run after the three SetItemSkill calls so the touch area matches the final laid-out
        // content.
        UpdateDescTouchArea();

        var rankObject          = new string[] { "rank_E", "rank_D", "rank_C", "rank_B", "rank_A", "rank_S" };
        // Item_rare indexes the same six rank sprites used for partners, and a value above 5
        // throws an index exception.
        i_rareIcon.spriteName   = rankObject[(int)itemInfo.Item_rare];
    }

    void UpdateDescTouchArea()
    {
        var contentsBounds  = NGUIMath.CalculateRelativeWidgetBounds( i_gridGO.transform );
        // Content grows downward from the grid's origin, so the collider is centered half its
        // height below it. For content 400 high, the center is at y -200 with size 400.
        i_gridBC.center     = new Vector3( 0, -contentsBounds.size.y / 2, 0 );
        i_gridBC.size       = contentsBounds.size;

        // Resetting the panel position and clip range together returns the scroll view to its top.
        i_drag.gameObject.transform.localPosition   = i_origDragPos;
        i_drag.clipRange                            = i_origDragClipRange;
    }

}
