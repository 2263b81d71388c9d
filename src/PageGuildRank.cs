/*
 * Shows a paged list of guild rankings. Enabling the page with no rows loaded sends a guild search
 * and shows a waiting panel. SetupRanking takes the results, hides the panel, rebuilds one row per
 * guild, restores the scroll panel and updates the page label and buttons. The previous and next
 * handlers search ten ranks back or forward.
 */
using UnityEngine;

public class PageGuildRank : MonoBehaviour
{
	private bool		isInited;
    public	UIPanel		dragPanel;
	public UIGrid 		grid;
	public UILabel		labelRankHeader;
	public UILabel		labelNameHeader;
	public UILabel		labelLevelHeader;
	public UILabel		labelNumHeader;
	public UILabel		labelPageNum;
	public GOButton		buttonPrevPage;
	public GOButton		buttonNextPage;
	public int	recordNum;
	
	/// <summary>
	/// Captured on the first SetupRanking call and restored on every later one, so each new page
	/// starts from the same scroll state.
	/// </summary>
	private Vector3		origDragPosition;
	private Vector4		origDragClipRange;

  public UIButton btnPrev;
  public UIButton btnNext;
private uint maxRank;
private uint searchRank = 1;

	void Start () {
		labelRankHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GUILD_PAGE_RANKING_RANK_HEADER");
		labelNameHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GUILD_PAGE_RANKING_NAME_HEADER");
		labelLevelHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GUILD_PAGE_RANKING_LEVEL_HEADER");
		labelNumHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GUILD_PAGE_RANKING_MEMBER_NUM_HEADER");
		
		buttonPrevPage.onButtonClick = OnPrevPageClick;
		buttonNextPage.onButtonClick = OnNextPageClick;

	}

	void Update () {
		
	}


void OnEnable(){
    // recordNum stays zero until SetupRanking fills the grid, so only an enable with no rows
    // requests data, starting from searchRank 1.
    if(recordNum <= 0){
      GetGuildList(searchRank);
    }
}

	public void SetupRanking(uint iRank, uint iTotalSize, Dradenia.Network.NetGroup guildGrp) {
		if (!isInited) {
			origDragPosition = dragPanel.gameObject.transform.localPosition;
			origDragClipRange = dragPanel.clipRange;
			isInited = true;
		}
		Main.HideWaitingPanel();
		searchRank = iRank;
		maxRank = iTotalSize;
		
		// Old rows are destroyed and detached before new ones are created, so Reposition lays out
		// only the new page.
		Common.DestroyChildren (grid.transform);
		grid.transform.DetachChildren();
		grid.Reposition();
		
		for(int i=0; i<guildGrp.GetCount(); i++){
			RTPGuild guild = (RTPGuild)guildGrp.GetChild(i);
			OneGuildRanking row = OneGuildRanking.Create(grid.gameObject);
			row.SetupRanking(guild.UID, guild.rank, guild.name, guild.level, guild.memberSize, guild.memberMaxSize);
		}
		recordNum = guildGrp.GetCount();
		
		dragPanel.gameObject.transform.localPosition = origDragPosition;
		dragPanel.clipRange = origDragClipRange;
		grid.Reposition();
		
    
    // Ten rows per page: a total of 25 gives 3 pages, and a rank of 11 gives page 2. A rank at or
    // past the total shows the last page.
    var totalPage = Mathf.CeilToInt(iTotalSize / 10f);
		var curPage = iRank >= iTotalSize ? totalPage : Mathf.CeilToInt(iRank / 10f);

    labelPageNum.text = curPage.ToString()+"/"+totalPage.ToString();

    btnPrev.isEnabled = curPage > 1;
    btnNext.isEnabled = curPage < totalPage;
	}
	
	public void GetGuildList(uint rank){
		Main.gPlayer.GuildSearch(rank, string.Empty);
 		Main.ShowWaitingPanel(5, string.Empty);
	}
	
	private void OnPrevPageClick(){
		// Cast to int before subtracting so ranks below 11 clamp to 1 instead of wrapping around
		// as unsigned.
		uint rank = (uint)Mathf.Max(1, (int)searchRank - 10);
		GetGuildList(rank);
	}
	
	private void OnNextPageClick(){
		// Clamped to maxRank, the total from the last SetupRanking call.
		uint rank = (uint)Mathf.Min(maxRank, searchRank + 10);
		GetGuildList(rank);
	}
}
