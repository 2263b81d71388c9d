/*
 * Runs a sort-options panel for card lists. Awake creates one pooled option object per sort
 * option. InitPanel and DisplayTypeUpdated then move the subset that fits the current list mode
 * and show type from the free pool onto a scrolling grid, and move any earlier options back first.
 * Each option key sits in exactly one of freeOptionMap and usedOptionMap. ShowPanel plays the show
 * tweens at once. HidePanel starts a 0.3 s countdown, and then Update plays the tweens in reverse
 * and deactivates the panel once the position tween stops. A blocker panel stays up while hiding
 * or while the card panel is loading.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelSortCard : MonoBehaviour
{
    /// <summary>
    /// Each list mode has a card variant and an item variant. GetSortMode picks one from the show
    /// type.
    /// </summary>
    private enum SortMode
    {
        ITEM_FORMATION,
        ITEM_INTENSIFY,
        ITEM_STORAGE,
        ITEM_COLLECTION,
        FORMATION,
        INTENSIFY,
        STORAGE,
        COLLECTION
    }

    public GameObject selfPanelGO;
    public GameObject optionPool;
    public UIDraggablePanel optionDrag;
    public GameObject optionGrid;
    public GameObject objectGeneralSelection;
    public GameObject objectEquipmentSelection;
    public UISprite spriteGeneralSelectionBG;
    public UISprite spriteEquipmentSelectionBG;
    public UIGrid optionUIGrid;
    public GameObject tweenPanel;
    public GameObject blackPanel;
    public GameObject blockerPanel;
    public CardListModeEnum listMode;
    public UILabel labelHeader;
    public UILabel labelSelectTypeHeader;
    public UILabel labelPartnerHeader;
    public UILabel labelItemHeader;
    /// <summary>
    /// Hide state machine: HidePanel sets startDelay. The countdown in Update then sets isHide, and
    /// isHide clears once the panel is deactivated.
    /// </summary>
    private bool startDelay;
    private float delayTime;
    private bool isHide;
    /// <summary>
    /// Saved in Awake so SetupOptionGrid can reset the grid's y after scrolling.
    /// </summary>
    public Vector3 origGridPos;
    /// <summary>
    /// Several modes share the same list instance, so editing one list changes every mode that uses
    /// it.
    /// </summary>
    private Dictionary<SortMode, List<SortCardOptionEnum>> modeOptionMap = new Dictionary<SortMode, List<SortCardOptionEnum>>();
    /// <summary>
    /// Free and used maps must never hold the same key. Both moves use Dictionary.Add, which throws
    /// on a duplicate key.
    /// </summary>
    private Dictionary<SortCardOptionEnum, GameObject> freeOptionMap = new Dictionary<SortCardOptionEnum, GameObject>();
    private Dictionary<SortCardOptionEnum, GameObject> usedOptionMap = new Dictionary<SortCardOptionEnum, GameObject>();

    private void Awake()
    {
        origGridPos = optionGrid.transform.position;
        SetupOptionMapping();
        SetupOptionPool();
    }

    private void Start()
    {
        labelHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SORT_CARD_HEADER");
        labelSelectTypeHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SORT_CARD_SELECT_TYPE_HEADER");
        labelPartnerHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SORT_CARD_TAG_PARTNER_HEADER");
        labelItemHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SORT_CARD_TAG_ITEM_HEADER");
    }

    private void Update()
    {
        if (startDelay)
        {
            delayTime -= Time.deltaTime;
            if (delayTime <= 0f)
            {
                isHide = true;
                // Play(false) runs the tweens backwards to hide the panel.
                tweenPanel.GetComponent<TweenPosition>().Play(false);
                this.blackPanel.GetComponent<TweenAlpha>().Play(false);
                startDelay = false;
                delayTime = 0f;
            }
        }

        // The panel is deactivated only after the TweenPosition component is no longer enabled.
        // Deactivating earlier would cut the slide-out short.
        if (isHide && !(tweenPanel == null) && !tweenPanel.GetComponent<TweenPosition>().enabled)
        {
            selfPanelGO.SetActive(false);
            isHide = false;
        }

        // The blocker is cleared only once the card panel has finished loading.
        if (!Main.gUIManager.panelCard.isLoading && blockerPanel.activeSelf)
        {
            blockerPanel.SetActive(false);
        }
    }

    private void OnDisable()
    {
        // Resetting here keeps a pending hide from resuming when the panel is enabled again.
        isHide = false;
        startDelay = false;
        delayTime = 0f;
        blockerPanel.SetActive(false);
    }

    public void InitPanel(CardListModeEnum mode, CardListShowTypeEnum type, CardListShowTypeEnum display)
    {
        // Earlier options go back to the pool first. Otherwise SetupOptionGrid would find them
        // missing from freeOptionMap and skip them.
        if (optionGrid.transform.childCount > 0)
        {
            ClearSortOptionGrid();
        }

        listMode = mode;
        UpdateShowTypeSelection(listMode, type, display);
        // The sort mode comes from display, not type, so the options match the list actually
        // shown.
        SortMode sortMode = GetSortMode(listMode, display);
        SetupOptionGrid(sortMode);
    }

    public void ShowPanel()
    {
        isHide = false;
        // Turning off the pool hides every free option. Only options moved under the grid stay
        // visible.
        optionPool.SetActive(false);
        tweenPanel.GetComponent<TweenPosition>().Play(true);
        this.blackPanel.GetComponent<TweenAlpha>().Play(true);
        blockerPanel.SetActive(false);
    }

    public void HidePanel()
    {
        startDelay = true;
        // The hide tweens start in Update after 0.3 s. The blocker takes input until then.
        delayTime = 0.3f;
        blockerPanel.SetActive(true);
    }

    public void DisplayTypeUpdated(CardListShowTypeEnum type)
    {
        if (optionGrid.transform.childCount > 0)
        {
            ClearSortOptionGrid();
        }

        // Uses the listMode stored by the last InitPanel call with the new show type.
        SortMode mode = GetSortMode(listMode, type);
        SetupOptionGrid(mode);
    }

    /// <summary>
    /// Builds one pooled option per SortCardOptionEnum value from 0 up to SORT_CARD_OPTION_NUM, so
    /// every option before that count gets a pooled object.
    /// </summary>
    private void SetupOptionPool()
    {
        for (int i = 0; i < (int)SortCardOptionEnum.SORT_CARD_OPTION_NUM; i++)
        {
            GameObject optionGO = OneSortCardOption.CreateOption(optionPool);
            freeOptionMap.Add((SortCardOptionEnum)i, optionGO);
            OneSortCardOption option = optionGO.GetComponent<OneSortCardOption>();
            option.SetupWithOption((SortCardOptionEnum)i);
            // Radio grouping follows the option's parent. It is set to the pool here and to the
            // grid in SetupOptionGrid.
            option.checkBoxOne.radioButtonRoot = optionPool.transform;
            option.checkBoxTwo.radioButtonRoot = optionPool.transform;
        }
    }

    private void ClearSortOptionGrid()
    {
        ReleaseAllOptions();
        // Detaches anything still under the grid after the used options have been moved back to
        // the pool. Reposition then lays out the empty grid.
        optionGrid.transform.DetachChildren();
        optionUIGrid.Reposition();
        optionPool.SetActive(false);
    }

    private void ReleaseAllOptions()
    {
        foreach (KeyValuePair<SortCardOptionEnum, GameObject> pair in usedOptionMap)
        {
            GameObject optionGO = pair.Value;
            // Re-parenting to the pool hides the option, because the pool is inactive while the
            // panel is shown.
            optionGO.transform.parent = optionPool.transform;
            optionGO.GetComponent<UIDragPanelContents>().draggablePanel = null;
            optionGO.GetComponent<OneSortCardOption>().ResetOption();
            freeOptionMap.Add(pair.Key, pair.Value);
        }
        // Cleared after the loop, since a dictionary cannot change while it is being enumerated.
        usedOptionMap.Clear();
    }

    private SortMode GetSortMode(CardListModeEnum mode, CardListShowTypeEnum type)
    {
        // Only the two item show types count as item lists.
        bool isItem = type == CardListShowTypeEnum.SHOW_TYPE_ITEM_ALL || type == CardListShowTypeEnum.SHOW_TYPE_ITEM_NOWAR;
        if (mode == CardListModeEnum.FORMATION)
        {
            if (!isItem)
            {
                return SortMode.FORMATION;
            }
            return SortMode.ITEM_FORMATION;
        }
        if (mode == CardListModeEnum.INTENSIFY)
        {
            if (!isItem)
            {
                return SortMode.INTENSIFY;
            }
            return SortMode.ITEM_INTENSIFY;
        }
        if (mode == CardListModeEnum.STORAGE)
        {
            if (!isItem)
            {
                return SortMode.STORAGE;
            }
            return SortMode.ITEM_STORAGE;
        }
        // Any mode besides FORMATION, INTENSIFY and STORAGE falls through to the collection modes.
        // Example: INTENSIFY with SHOW_TYPE_ITEM_NOWAR gives ITEM_INTENSIFY.
        if (!isItem)
        {
            return SortMode.COLLECTION;
        }
        return SortMode.ITEM_COLLECTION;
    }

    private void UpdateShowTypeSelection(CardListModeEnum mode, CardListShowTypeEnum type, CardListShowTypeEnum display)
    {
        // STORAGE, COLLECTION, and INTENSIFY with SHOW_TYPE_ITEM_ALL let the user toggle between
        // cards and items, and display decides which box is checked. Other cases lock both boxes
        // to the side given by type.
        if (mode == CardListModeEnum.STORAGE ||
            (mode == CardListModeEnum.COLLECTION ||
             (mode == CardListModeEnum.INTENSIFY && type == CardListShowTypeEnum.SHOW_TYPE_ITEM_ALL)))
        {
            objectGeneralSelection.GetComponent<BoxCollider>().enabled = true;
            objectEquipmentSelection.GetComponent<BoxCollider>().enabled = true;
            objectEquipmentSelection.GetComponent<UICheckbox>().isChecked = (display == CardListShowTypeEnum.SHOW_TYPE_ITEM_ALL);
            objectGeneralSelection.GetComponent<UICheckbox>().isChecked = (display == CardListShowTypeEnum.SHOW_TYPE_CHAR_ALL);
            objectEquipmentSelection.GetComponent<CheckBoxShowTypeSelection>().showType = CardListShowTypeEnum.SHOW_TYPE_ITEM_ALL;
            objectGeneralSelection.GetComponent<CheckBoxShowTypeSelection>().showType = CardListShowTypeEnum.SHOW_TYPE_CHAR_ALL;
        }
        else if (type == CardListShowTypeEnum.SHOW_TYPE_ITEM_ALL || type == CardListShowTypeEnum.SHOW_TYPE_ITEM_NOWAR)
        {
            objectGeneralSelection.GetComponent<BoxCollider>().enabled = false;
            objectEquipmentSelection.GetComponent<BoxCollider>().enabled = false;
            objectEquipmentSelection.GetComponent<UICheckbox>().isChecked = true;
            objectGeneralSelection.GetComponent<UICheckbox>().isChecked = false;
        }
        else if (type == CardListShowTypeEnum.SHOW_TYPE_CHAR_ALL || type == CardListShowTypeEnum.SHOW_TYPE_CHAR_NOWAR)
        {
            objectGeneralSelection.GetComponent<BoxCollider>().enabled = false;
            objectEquipmentSelection.GetComponent<BoxCollider>().enabled = false;
            objectEquipmentSelection.GetComponent<UICheckbox>().isChecked = false;
            objectGeneralSelection.GetComponent<UICheckbox>().isChecked = true;
        }
        // The background tint follows the collider: white when the toggle can be clicked, gray
        // when it is locked.
        if (objectGeneralSelection.GetComponent<BoxCollider>().enabled)
        {
            spriteGeneralSelectionBG.color = Color.white;
        }
        else
        {
            spriteGeneralSelectionBG.color = Color.gray;
        }
        if (objectEquipmentSelection.GetComponent<BoxCollider>().enabled)
        {
            spriteEquipmentSelectionBG.color = Color.white;
        }
        else
        {
            spriteEquipmentSelectionBG.color = Color.gray;
        }
    }

    private void SetupOptionGrid(SortMode mode)
    {
        List<SortCardOptionEnum> list = null;
        modeOptionMap.TryGetValue(mode, out list);
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                GameObject optionGO = null;
                // A key with no free object is skipped. This happens when a key is already in use
                // or repeated in the list, and it avoids a duplicate Add.
                freeOptionMap.TryGetValue(list[i], out optionGO);
                if (!(optionGO == null))
                {
                    usedOptionMap.Add(list[i], optionGO);
                    freeOptionMap.Remove(list[i]);
                    optionGO.transform.parent = optionGrid.transform;
                    optionGO.SetActive(true);
                    // Links the option to the scroll view so it can be dragged while it sits on
                    // the grid.
                    optionGO.GetComponent<UIDragPanelContents>().draggablePanel = optionDrag;
                    OneSortCardOption option = optionGO.GetComponent<OneSortCardOption>();
                    option.checkBoxOne.radioButtonRoot = optionGrid.transform;
                    option.checkBoxTwo.radioButtonRoot = optionGrid.transform;
                }
            }
        }
        Vector3 position = optionGrid.transform.position;
        // Only y goes back to the saved value, which clears any vertical scroll left from the last
        // option set.
        optionGrid.transform.position = new Vector3(position.x, origGridPos.y, position.z);
        optionUIGrid.Reposition();
    }

    private void SetupOptionMapping()
    {
        // Option counts: formation and intensify 12, storage 12, collection 9, item formation,
        // intensify and storage 5, item collection 2.
        modeOptionMap.Clear();
        List<SortCardOptionEnum> formationOptions = new List<SortCardOptionEnum>();
        formationOptions.Add(SortCardOptionEnum.IN_USE_CARD);
        formationOptions.Add(SortCardOptionEnum.CARD_RECEIVE_TIME);
        formationOptions.Add(SortCardOptionEnum.CARD_ID);
        formationOptions.Add(SortCardOptionEnum.CARD_PRECIOUSNESS);
        formationOptions.Add(SortCardOptionEnum.CARD_LEVEL);
        formationOptions.Add(SortCardOptionEnum.GENERAL_FORCE);
        formationOptions.Add(SortCardOptionEnum.GENERAL_INTELLIGENCE);
        formationOptions.Add(SortCardOptionEnum.GENERAL_ARMY_SIZE);
        formationOptions.Add(SortCardOptionEnum.GENERAL_INFANTRY);
        formationOptions.Add(SortCardOptionEnum.GENERAL_PIKEMAN);
        formationOptions.Add(SortCardOptionEnum.GENERAL_CAVALRY);
        formationOptions.Add(SortCardOptionEnum.GENERAL_ARCHER);
        // FORMATION and INTENSIFY share one list object. STORAGE has its own list with the same
        // entries.
        modeOptionMap.Add(SortMode.FORMATION, formationOptions);
        modeOptionMap.Add(SortMode.INTENSIFY, formationOptions);
        List<SortCardOptionEnum> storageOptions = new List<SortCardOptionEnum>();
        storageOptions.Add(SortCardOptionEnum.IN_USE_CARD);
        storageOptions.Add(SortCardOptionEnum.CARD_RECEIVE_TIME);
        storageOptions.Add(SortCardOptionEnum.CARD_ID);
        storageOptions.Add(SortCardOptionEnum.CARD_PRECIOUSNESS);
        storageOptions.Add(SortCardOptionEnum.CARD_LEVEL);
        storageOptions.Add(SortCardOptionEnum.GENERAL_FORCE);
        storageOptions.Add(SortCardOptionEnum.GENERAL_INTELLIGENCE);
        storageOptions.Add(SortCardOptionEnum.GENERAL_ARMY_SIZE);
        storageOptions.Add(SortCardOptionEnum.GENERAL_INFANTRY);
        storageOptions.Add(SortCardOptionEnum.GENERAL_PIKEMAN);
        storageOptions.Add(SortCardOptionEnum.GENERAL_CAVALRY);
        storageOptions.Add(SortCardOptionEnum.GENERAL_ARCHER);
        modeOptionMap.Add(SortMode.STORAGE, storageOptions);
        // The collection lists leave out in-use, receive-time and level sorting.
        List<SortCardOptionEnum> collectionOptions = new List<SortCardOptionEnum>();
        collectionOptions.Add(SortCardOptionEnum.CARD_ID);
        collectionOptions.Add(SortCardOptionEnum.CARD_PRECIOUSNESS);
        collectionOptions.Add(SortCardOptionEnum.GENERAL_FORCE);
        collectionOptions.Add(SortCardOptionEnum.GENERAL_INTELLIGENCE);
        collectionOptions.Add(SortCardOptionEnum.GENERAL_ARMY_SIZE);
        collectionOptions.Add(SortCardOptionEnum.GENERAL_INFANTRY);
        collectionOptions.Add(SortCardOptionEnum.GENERAL_PIKEMAN);
        collectionOptions.Add(SortCardOptionEnum.GENERAL_CAVALRY);
        collectionOptions.Add(SortCardOptionEnum.GENERAL_ARCHER);
        modeOptionMap.Add(SortMode.COLLECTION, collectionOptions);
        List<SortCardOptionEnum> itemOptions = new List<SortCardOptionEnum>();
        itemOptions.Add(SortCardOptionEnum.IN_USE_CARD);
        itemOptions.Add(SortCardOptionEnum.CARD_RECEIVE_TIME);
        itemOptions.Add(SortCardOptionEnum.CARD_ID);
        itemOptions.Add(SortCardOptionEnum.CARD_PRECIOUSNESS);
        itemOptions.Add(SortCardOptionEnum.CARD_LEVEL);
        modeOptionMap.Add(SortMode.ITEM_FORMATION, itemOptions);
        modeOptionMap.Add(SortMode.ITEM_INTENSIFY, itemOptions);
        modeOptionMap.Add(SortMode.ITEM_STORAGE, itemOptions);
        List<SortCardOptionEnum> itemCollectionOptions = new List<SortCardOptionEnum>();
        itemCollectionOptions.Add(SortCardOptionEnum.CARD_ID);
        itemCollectionOptions.Add(SortCardOptionEnum.CARD_PRECIOUSNESS);
        modeOptionMap.Add(SortMode.ITEM_COLLECTION, itemCollectionOptions);
    }
}
