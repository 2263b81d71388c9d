/*
 * Runs a friend menu panel that switches between the player's friend list and a player-search
 * results list, each built as child entries under its own NGUI grid. Awake fills button labels
 * from the string table and saves the search scroll panel's starting position and clip range, so
 * clearSearchList can put them back. Update checks the account every frame and rewrites the
 * friend-point and contest labels only when the cached values differ. The search methods clear old
 * results, send a request and show a waiting panel, and setupSearchPlayerList builds entries from
 * a returned player group.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelFriendMenu : MonoBehaviour {

    public GameObject objectSearchPanel;

    public GameObject objectSearchBack;

    public GameObject objectSearchList;

    public GameObject objectFriendList;

    public GameObject objectSearchDrag;

    public GameObject objectSearchGrid;

    public GameObject objectFriendGrid;

    public UIGrid searchGrid;

    public UIGrid friendGrid;

    public GameObject objectSearchScrollBar;

    public GameObject objectFriendScrollBar;

    public UILabel labelFriendNum;

    public UILabel labelRemainFightNum;

    public UIInput inputSeacrhName;

    public UILabel labelInputSearchName;

    public UILabel labelSearchNameButton;

    public UILabel labelSearchLevelButton;

    public UILabel labelBackButton;

    private List<AddFriendInfo> addFriendInfoList = new List<AddFriendInfo>();

    private List<OneFriendInfo> friendInfoList = new List<OneFriendInfo>();

    /// <summary>
    /// Saved in Awake and written back by clearSearchList, so each new search result list starts
    /// scrolled to the top.
    /// </summary>
    private Vector3 origSearchDragPos;

    private Vector4 origSearchDragClipRange;

    /// <summary>
    /// fdPoint, maxFdPoint and contestNum cache the last values shown, so Update rewrites a label
    /// only when a value changes.
    /// </summary>
    private uint fdPoint;

    private uint maxFdPoint;

    private uint contestNum;

    /// <summary>
    /// Kept so that updateDisplay can apply the last chosen mode again.
    /// </summary>
    private FRIEND_MENU_MODE currentFriendMenuMode;

    /// <summary>
    /// Must run before clearSearchList is used, because the values that method restores are
    /// captured here.
    /// </summary>
    private void Awake()
    {
        labelInputSearchName.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_FRIEND_PAGE_INPUT_SEARCH_NAME");
        labelSearchNameButton.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_FRIEND_PAGE_SEARCH_NAME_BUTTON");
        labelSearchLevelButton.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_FRIEND_PAGE_SEARCH_LEVEL_BUTTON");
        labelBackButton.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_FRIEND_PAGE_BACK_BUTTON");
        origSearchDragPos = objectSearchDrag.transform.localPosition;
        origSearchDragClipRange = objectSearchDrag.GetComponent<UIPanel>().clipRange;
    }

    private void Start()
    {
        // The caches start at zero, and the update calls right after this sync them with the
        // account.
        fdPoint = 0u;
        maxFdPoint = 0u;
        contestNum = 0u;
        updateDisplayWithMenuMode(FRIEND_MENU_MODE.NORMAL_MODE);
        updateFriendPointDisplay();
        updateContestNumDisplay();
    }

    private void Update()
    {
        if (fdPoint != Main.gPlayer.gAccount.FdPoint || maxFdPoint != Main.gPlayer.gAccount.MaxFdPoint)
        {
            updateFriendPointDisplay();
        }
        if (contestNum != Main.gPlayer.gAccount.contestNum)
        {
            updateContestNumDisplay();
        }
    }

    /// <summary>
    /// One flag drives every object: search mode shows the search list, its scroll bar and the back
    /// button, and normal mode shows the friend list, its scroll bar and the search input panel, so
    /// only one set is ever visible.
    /// </summary>
    private void updateDisplayWithMenuMode(FRIEND_MENU_MODE mode)
    {
        currentFriendMenuMode = mode;
        bool searchMode = mode == FRIEND_MENU_MODE.SEARCH_MODE;
        objectSearchList.SetActive(searchMode);
        objectSearchScrollBar.SetActive(searchMode);
        objectFriendList.SetActive(!searchMode);
        objectFriendScrollBar.SetActive(!searchMode);
        objectSearchPanel.SetActive(!searchMode);
        objectSearchBack.SetActive(searchMode);
    }

    private void clearSearchList()
    {
        addFriendInfoList.Clear();
        // Unity's Destroy takes effect at the end of the frame, so the children are also detached
        // to keep Reposition from laying them out again.
        Common.DestroyChildren(searchGrid.transform);
        searchGrid.transform.DetachChildren();
        objectSearchDrag.transform.localPosition = origSearchDragPos;
        objectSearchDrag.GetComponent<UIPanel>().clipRange = origSearchDragClipRange;
        searchGrid.Reposition();
    }

    private void clearFriendList()
    {
        friendInfoList.Clear();
        Common.DestroyChildren(friendGrid.transform);
        friendGrid.transform.DetachChildren();
        friendGrid.Reposition();
    }

    private void updateFriendPointDisplay()
    {
        // For example, 12 points out of 50 shows as "12/50".
        labelFriendNum.text = Main.gPlayer.gAccount.FdPoint + "/" + Main.gPlayer.gAccount.MaxFdPoint;
        fdPoint = Main.gPlayer.gAccount.FdPoint;
        maxFdPoint = Main.gPlayer.gAccount.MaxFdPoint;
    }

    private void updateContestNumDisplay()
    {
        labelRemainFightNum.text = Main.gPlayer.gAccount.contestNum.ToString();
        contestNum = Main.gPlayer.gAccount.contestNum;
    }

    /// <summary>
    /// Looks up the entry by UID and updates only the first match; if the friend is not listed,
    /// nothing happens.
    /// </summary>
    public void UpdateFriendData(RTPFriend srcData)
    {
        for (int i = 0; i < friendInfoList.Count; i++)
        {
            if (friendInfoList[i].data.UID == srcData.UID)
            {
                friendInfoList[i].UpdateFriendData(srcData);
                break;
            }
        }
    }

    /// <summary>
    /// Removes the friend from the shared map, then rebuilds the whole list from that map.
    /// </summary>
    public void FriendDeleted(uint target_id)
    {
        Main.gPlayer.sFriendMap.Remove(target_id);
        clearFriendList();
        setupFriendList();
    }

    public void setupSearchPlayerList(Dradenia.Network.NetGroup playerData)
    {
        clearSearchList();
        for (int i = 0; i < playerData.GetCount(); i++)
        {
            // Casts every child of the group to RTPAccount.
            RTPAccount data = (RTPAccount)playerData.GetChild(i);
            AddFriendInfo addFriendInfo = AddFriendInfo.CreateInfo(objectSearchGrid);
            addFriendInfo.InitWithData(data);
            addFriendInfoList.Add(addFriendInfo);
        }
        searchGrid.Reposition();
    }

    public void setupFriendList()
    {
        clearFriendList();
        // When the map is empty, the list stays cleared and no reposition is done.
        if (Main.gPlayer.sFriendMap.Count > 0)
        {
            foreach (KeyValuePair<uint, RTPFriend> pair in Main.gPlayer.sFriendMap)
            {
                RTPFriend data = pair.Value;
                OneFriendInfo oneFriendInfo = OneFriendInfo.CreateInfo(objectFriendGrid);
                oneFriendInfo.InitWithData(data);
                friendInfoList.Add(oneFriendInfo);
            }
            friendGrid.Reposition();
        }
    }

    public void searchPlayerByInputName()
    {
        // An empty name shows a popup and sends no request.
        if (inputSeacrhName.text.Length <= 0)
        {
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_FRIEND_INFO_EMPTY_NAME"), Common.PopUpBoxMode.BLUR, null);
        }
        else
        {
            // Switches the view and clears old results before the request, so stale entries are
            // not shown while the waiting panel is up.
            switchToSearchList();
            clearSearchList();
            Main.gPlayer.SearchPlayerByName(inputSeacrhName.text);
            Main.ShowWaitingPanel(5, string.Empty);
        }
    }

    public void searchPlayerWithLevelRange()
    {
        switchToSearchList();
        clearSearchList();
        Main.gPlayer.SearchOnlinePlayerByLevelRange(Main.gPlayer.SEARCH_ONLINE_PLAYER_LEVEL_RANGE);
        Main.ShowWaitingPanel(5, string.Empty);
    }

    public void updateDisplay()
    {
        updateDisplayWithMenuMode(currentFriendMenuMode);
    }

    public void switchToSearchList()
    {
        updateDisplayWithMenuMode(FRIEND_MENU_MODE.SEARCH_MODE);
    }

    public void backToFriendList()
    {
        updateDisplayWithMenuMode(FRIEND_MENU_MODE.NORMAL_MODE);
    }
}
