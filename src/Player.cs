/*
 * Holds the client's copy of one player's state as the server sends it, and reacts to server
 * callbacks by updating that state and driving UI panels through Main and its UI manager. Most
 * sync callbacks merge the children of a NetGroup into keyed dictionaries, removing any entry with
 * the same key before adding the new object, while result callbacks hide the waiting panel and
 * show popups, messages or result panels. Update works from the time passed since its previous
 * call: it turns elapsed Time.time into whole-second decrements of account and guild countdowns,
 * fires the static event start and end delegates as event windows open and close, and shows a
 * level-up box when the account level changes. Reset returns every map and counter to a
 * disconnected state, and CopyMapFromOtherPlayer makes this player share another player's account,
 * guild and collections by reference.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using Dradenia.Network;

//玩家類別\繼承TYPE_PLAYER
//玩家－資料存儲
public class Player : Player_Client
{   
    /// <summary>
    /// 玩家狀態
    /// </summary>
	public PlayerStatusEnum					    m_Status;
    //是否可以登入
    public static bool						        hadLoginSuccess = false;
    //玩家帳號物件
    public RTPAccount                           gAccount;                               
    /// <summary>
    /// Becomes true once CB_RequestChargeShopList has stored a product list; while it is true, the
    /// next list clears sChargeShopMap before refilling it, so products absent from a later list
    /// disappear. Reset sets it back to false.
    /// </summary>
    public bool                                 hasChargeShopSync = false;
    //大海抽卡獎勵
    public NetGroup                             cardListRewardGrp = null;
    /// <summary>
    /// 玩家的公會物件
    /// </summary>
    public RTPGuild                             gGuild;
    /// <summary>
    /// 玩家公會職位
    /// </summary>
    public int                                  guildPost = 0;
    /// <summary>
    /// 玩家公會貢獻
    /// </summary>
    public UInt32                               guildContribution = 0;

    //夥伴套組<UID,夥伴物件>
    public Dictionary<UInt32, RTPPartner>		sPartnerMap = new Dictionary<UInt32, RTPPartner>();
    //裝備套組<UID,裝備物件>
    public Dictionary<UInt32, RTPItem>		    sItemMap = new Dictionary<UInt32, RTPItem>();
    //任務歷史套組<任務ID , 任務狀態>
    public Dictionary<UInt32, QuestHis>		 sQuestHisMap = new Dictionary<UInt32, QuestHis>();
    //公會物件使用歷史套組<物件ID，冷卻時間>
    public Dictionary<uint, uint>               sGuildItemHisMap = new Dictionary<UInt32, UInt32>();
    //消耗型物件套組<物件ID,消耗型物件>
    public Dictionary<UInt32, RTPStackItem>	    sStackItemMap = new Dictionary<UInt32, RTPStackItem>();
    //充值商店商品套組<物件－唯一ID,商品物件>
    public Dictionary<uint, RTPChargeShop>	    sChargeShopMap = new Dictionary<uint, RTPChargeShop>();
    //好友的套組<好友UID , 好友物件>
    public Dictionary<uint, RTPFriend>          sFriendMap = new Dictionary<uint, RTPFriend>();
    //章節套組<章節ID,章節物件>
    public Dictionary<uint, RTPChapter>         sRTPChapterMap = new Dictionary<uint, RTPChapter>();
    //進入中的魔物套組<魔物ID,魔物物件>
    public Dictionary<uint, RTPRandomEnemy>     sProcessingEnemyMap = new Dictionary<uint, RTPRandomEnemy>();
    //已完成的魔物套組<帳號ID,魔物物件>
    public Dictionary<uint, RTPRandomEnemy>     sCompletedEnemyMap = new Dictionary<uint, RTPRandomEnemy>();
    //郵件的套組<郵件ID,郵件物件>
    public Dictionary<uint, RTPMail>            sMailList = new Dictionary<UInt32, RTPMail>();
    //遊戲行事曆的套組<行事曆ID,事件物件>
    public Dictionary<uint, RTPEvent>           sEventList = new Dictionary<uint, RTPEvent>();
    //編隊的套組<隊伍編號,TeamFormation物件> 存放編隊中的夥伴資訊
    public Dictionary<int, RTPTeamFormation>    sTeamFormationMap = new Dictionary<int, RTPTeamFormation>();
    //公會成員的套組<UID,公會成員物件>
    public Dictionary<uint, RTPGuildMember>     sGuildMemberMap = new Dictionary<uint, RTPGuildMember>();

    //要出售的<夥伴 - 陣列>
    public List<uint>                           sellPartnerCardLists = new List<UInt32>();
    //要出售<物件 - 陣列>
    public List<uint>                           sellItemCardLists = new List<UInt32>();
    //收集的<夥伴ID - 陣列>
    public List<string>                         sPartnerCollection = new List<string>();
    //收集的<物件ID - 陣列>
    public List<uint>                           sItemCollection = new List<UInt32>();

    //老玩家起始教學步驟
    public Int32                                ServerTutorialStep = -1;

    //玩家建構子
    public Player()
    {
        // TotalUnReadMailNum has no initializer where it is declared, so the constructor sets it
        // here; Reset sets it to zero again as well.
        TotalUnReadMailNum = 0;
    }

    /// <summary>
    /// Static backing field for gameEventStartEvent, so every Player instance shares one subscriber
    /// list and Reset leaves it in place. Update invokes this field directly with an event's type
    /// when that event's window opens, and checks it for null first because a field with no
    /// subscribers is null.
    /// </summary>
    private static Action<uint> _gameEventStartEvent;

    /// <summary>
    /// 遊戲事件開始委派(設定開始事件)
    /// </summary>
    public static event Action<uint> gameEventStartEvent
    {
        // Delegate.Combine returns a new multicast delegate holding the old list plus value;
        // combining with a null field simply yields value, so the first subscription needs no
        // special case.
        add { _gameEventStartEvent = (Action<uint>)Delegate.Combine(_gameEventStartEvent, value); }
        // Delegate.Remove drops the last matching occurrence of value and returns null once
        // nothing is left, which is the state Update tests for before invoking.
        remove { _gameEventStartEvent = (Action<uint>)Delegate.Remove(_gameEventStartEvent, value); }
    }

    /// <summary>
    /// Backing field for gameEventEndEvent, which Update invokes with the event type once a started
    /// event's end time has passed; it uses the same static sharing and null handling as the start
    /// delegate.
    /// </summary>
    private static Action<uint> _gameEventEndEvent;

    /// <summary>
    /// 遊戲事件結束委派
    /// </summary>
    public static event Action<uint> gameEventEndEvent
    {
        add { _gameEventEndEvent = (Action<uint>)Delegate.Combine(_gameEventEndEvent, value); }
        remove { _gameEventEndEvent = (Action<uint>)Delegate.Remove(_gameEventEndEvent, value); }
    }

    /// <summary>
    /// Parameterless delegate invoked at the end of every CB_SynTeamFormationGrp call, after
    /// sTeamFormationMap has been updated and the main partner panel refreshed, so handlers read
    /// the new formations.
    /// </summary>
    private static Action _gameEventTeamFormationSync;

    /// <summary>
    /// 遊戲事件隊形同步委派
    /// </summary>
    public static event Action gameEventTeamFormationSync
    {
        add { _gameEventTeamFormationSync = (Action)Delegate.Combine(_gameEventTeamFormationSync, value); }
        remove { _gameEventTeamFormationSync = (Action)Delegate.Remove(_gameEventTeamFormationSync, value); }
    }

    //PK請求花費
    public UInt32                       PK_REQUEST_ENEGRY_NUM = 1;                  //PK請求花費1
    public byte                         SEARCH_ONLINE_PLAYER_LEVEL_RANGE = 3;       //搜尋線上玩家範圍等級為3
    public UInt32                       targetItemID = 0;                           //目標物件ID=0
    public UInt32                       targetPlayerID = 0;                         //目標玩家ID=0
    public UInt32                       targetChargeShopItemID = 0;                 //目標儲值商店物件ID=0
    /// <summary>
    /// Holds only seconds not yet applied to the countdowns; Update subtracts the whole seconds it
    /// applies and keeps the fraction here for the next tick.
    /// </summary>
    private float                       delTime;                                    //累計經過時間
    public RTPPartner                   leaderCache = null;                         //隊長快取
    public uint                         curLevel = 0;                               //目前等級(為0時初始化玩家帳號的資訊)
    public UInt32                       curBattleUnitCount = 0;                     //目前戰鬥單位數(為0時初始化玩家帳號的資訊)
    public UInt32                       TotalUnReadMailNum;                         //總未閱讀郵件數
    /// <summary>
    /// UInt16 to match CB_DailyReward's parameter; that callback writes all three reward fields
    /// before it fills and shows the daily-login panel.
    /// </summary>
    public UInt16                       m_RewardID = 0;                             //獎勵ID=0
    public UInt32                       m_RewardPartnerID = 0;                      //獎勵夥伴ID=0
    public UInt32                       m_RewardItemID = 0;                         //獎勵物件ID=0
    public Int32                        itemCardCollectNum = 0;                     //物件卡片收集數=0
    /// <summary>
    /// Both collection counters grow only in CB_CollectionList, by one for each ID newly added to
    /// the matching list; partners are deduplicated by Char_Display_id, so two partner IDs sharing
    /// a display ID count once. Reset zeroes both counters.
    /// </summary>
    public Int32                        partnerCardCollectNum = 0;                  //夥伴卡片收集數=0
    /// <summary>
    /// Set true only by CB_PerformNewbieAction at step 0, and set false by Reset and
    /// CB_GetStartCharacter; while it is false, several callbacks advance the tutorial panel.
    /// </summary>
    public Boolean                      TutorialCompleted = false;                  //教學是否完成
    public float                        preUpdateTime = 0;                          //前次更新時間
    public bool                         needReviewIndicate;                         //us需要檢閱指示
    public bool                         recordPassword = true;                      //login需要記錄密碼
    /// <summary>
    /// 玩家狀態
    /// </summary>
    public enum PlayerStatusEnum
    {
        /// <summary>
        /// Zero is also the default m_Status holds before anything assigns it; Reset moves the
        /// status to InDisconnect rather than back to Unknown.
        /// </summary>
        Unknown = 0,
        InitComplete = 1,       //初始化完成
        InLogin = 2,            //登入中
        InTryStart = 3,         //嘗試開始中
        InWaittingStart = 4,    //等待開始中
        InGameing = 5,          //遊戲中
        InDisconnect = 6,       //斷線
    }
    /// <summary>
    /// 重設玩家歷程(狀態)
    /// </summary>
    public void Reset()
    {
        m_Status = PlayerStatusEnum.InDisconnect;           //玩家狀態=中斷連接
        // hadLoginSuccess is static, so clearing it here affects every Player instance, not only
        // this one.
        hadLoginSuccess = false;                            //是否登入成功=否
        recordPassword = true;                              //是否記錄密碼=是
        gAccount = null;                                    //帳號物件=null  
        gGuild = null;                                      //登入玩家的公會=null
        hasChargeShopSync = false;                          //是否為充值商店同步=否
        // The maps are emptied in place rather than replaced. After CopyMapFromOtherPlayer the
        // same dictionary objects are shared, so these Clear calls also empty the other player's
        // maps.
        sPartnerMap.Clear();                                //清空夥伴Map
        sItemMap.Clear();                                   //清空物件Map
        sQuestHisMap.Clear();                               //清空任務歷史Map
        sStackItemMap.Clear();                              //清空消耗型物件Map
        sChargeShopMap.Clear();                             //清空充值商店Map
        sFriendMap.Clear();                                 //清空好友Map
        sRTPChapterMap.Clear();                             //清空章節Map
        sProcessingEnemyMap.Clear();                        //清空正在處理中魔物Map
        sCompletedEnemyMap.Clear();                         //清空已完成魔物Map
        sMailList.Clear();                                  //清空郵件Map
        sEventList.Clear();                                 //清空事件Map
        sTeamFormationMap.Clear();                          //清空隊形Map
        sGuildMemberMap.Clear();                            //guild members cleared
        sGuildItemHisMap.Clear();                           //guild item cool-downs cleared
        guildContribution = 0;                              //guild contribution=0
        cardListRewardGrp = null;                           //卡片列表獎勵群組=null(大海抽卡獎勵)
        guildPost = 0;                                      //所在公會位子為0
        TotalUnReadMailNum = 0;                             //總未讀郵件數=0
        targetItemID = 0;                                   //目標物件ID=0
        targetPlayerID = 0;                                 //目標玩家ID=0
        targetChargeShopItemID = 0;                         //目標充值物件ID=0
        sellPartnerCardLists.Clear();                       //清空販賣夥伴卡片Map
        sellItemCardLists.Clear();                          //清空販賣物件卡片Map
        // Drops any leftover fraction of a second, so the countdowns of the next account start
        // from a clean accumulation.
        delTime = 0.0f;
        leaderCache = null;                                 //夥伴隊長快取=null
        // With curLevel at zero, the next Update that has an account copies that account's level
        // as the baseline and does not show the level-up box.
        curLevel = 0;                                       //目前等級=0
        curBattleUnitCount = 0;                             //戰鬥單位數=0
        m_RewardID = 0;                                     //獎勵ID=0
        m_RewardPartnerID = 0;                              //獎勵夥伴ID=0
        m_RewardItemID = 0;                                 //獎勵物件ID=0
        sPartnerCollection.Clear();                         //清空夥伴收集Map
        sItemCollection.Clear();                            //清空物件收集Map
        itemCardCollectNum = 0;                             //物件卡片收集數量=0
        partnerCardCollectNum = 0;                          //夥伴卡片收集數量=0
        // Zero makes the next Update take the current Time.time as its previous timestamp, so the
        // first tick after a reset adds no elapsed time.
        preUpdateTime = 0;                                  //更新時間=0
        TutorialCompleted = false;                          //教學完成=否
        // -1 means no step has been received yet; CB_PerformNewbieAction overwrites it with the
        // step the server sends.
        ServerTutorialStep = -1;                            //伺服器教學=-1
        needReviewIndicate = false;                         //需要回顧指示=否
    }
    /// <summary>
    /// 玩家更新(時間更新，事件紀錄)
    /// </summary>
    public void Update()
    {
        //初始化時間為0自動調整時間
        if (preUpdateTime == 0)
            preUpdateTime = Time.time;

        //當玩家帳號不為null    
        if (gAccount != null)
        {

            //經過時間=經過時間+系統時間-前次更新時間
            delTime += Time.time - preUpdateTime;
            //當經過時間 >1
            if (delTime > 1.0f)
            {   
                //下一次食物恢復 > 經過時間
                if (gAccount.nextFoodRecovery > (uint)delTime)
                {
                    //下一次食物恢復 = 下一次食物恢復-經過時間
                    gAccount.nextFoodRecovery -= (uint)delTime;
                }
                else
                {
                    //下一次食物恢復 = 0
                    gAccount.nextFoodRecovery = 0;
                }

                //中斷戰爭時間 > 經過時間 
                if (gAccount.stopWarDeltaTime > (uint)delTime)
                {
                    //中斷戰爭時間 = 中斷戰爭時間-經過時間
                    gAccount.stopWarDeltaTime -= (uint)delTime;
                }
                else
                {
                    //否則中斷戰爭時間 = 0
                    gAccount.stopWarDeltaTime = 0;
                }


                 //當最大食物恢復 > 經過時間
                if (gAccount.maxFoodRecovery > (uint)delTime)
                {
                    //最大食物恢復 = 最大食物恢復-經過時間
                    gAccount.maxFoodRecovery -= (uint)delTime;
                }
                else
                {
                    //否則最大食物恢復 = 0
                    gAccount.maxFoodRecovery = 0;
                }

                // Each countdown here and above is handled the same way: (uint)delTime truncates
                // to whole seconds, and a counter holding that many seconds or fewer is set to
                // zero instead of being subtracted from, because subtracting more from an unsigned
                // value would wrap to a huge number. For example, with delTime at 2.7 the step is
                // 2, so a counter of 5 becomes 3 and a counter of 1 becomes 0, while the 0.7 stays
                // in delTime for the next tick.
                if (gAccount.nextCommandRecovery > (uint)delTime)
                {
                    //下一次命令恢復 = 下一次命令恢復-經過時間
                    gAccount.nextCommandRecovery -= (uint)delTime;
                }
                else
                {
                    //否則下一次命令恢復 = 0
                    gAccount.nextCommandRecovery = 0;
                }

                // Every counter in one tick uses the same whole-second step, because delTime is
                // reduced only after the event loop below has run.
                if (gAccount.maxCommandRecovery > (uint)delTime)
                {
                    //最大命令恢復 = 最大命令恢復-經過時間
                    gAccount.maxCommandRecovery -= (uint)delTime;
                }
                else
                {
                    //否則最大命令恢復 = 0
                    gAccount.maxCommandRecovery = 0;
                }
                //當玩家公會不為null            
                if (gGuild != null)
                {
                    //當公會效能結束
                    if (gGuild.effectEndDeltaTime > (uint)delTime)
                    {
                        //公會效能結束 = 公會效能結束-經過時間
                        gGuild.effectEndDeltaTime -= (uint)delTime;
                    }
                    else
                    {
                        //公會效能結束 = 0
                        gGuild.effectEndDeltaTime = 0;
                    }

                    //當下一個公會BP恢復 > 經過時間
                    if (gGuild.nextBPRecover > (uint)delTime)
                    {
                        //下一個公會BP恢復 = 下一個公會BP恢復-經過時間
                        gGuild.nextBPRecover -= (uint)delTime;
                    }
                    else
                    {
                        //否則下一個公會BP恢復 = 0
                        gGuild.nextBPRecover = 0;
                    }
                    //當前戰鬥時間 > 經過時間                
                    if (gGuild.warDeltaTime > (uint)delTime)
                    {
                        //當前戰鬥時間 = 當前戰鬥時間-經過時間
                        gGuild.warDeltaTime -= (uint)delTime;
                    }
                    else
                    {
                        //否則當前戰鬥時間 = 0
                        gGuild.warDeltaTime = 0;
                    }

                }
                //事件群組
                foreach (KeyValuePair<uint, RTPEvent> kvp in sEventList)
                {
                    // Events are checked only on ticks where at least a whole second has passed. A
                    // started event whose endTime is past fires the end delegate once and is
                    // marked stopped; an unstarted event whose window contains now fires the start
                    // delegate once and is marked started. isStarted keeps each transition from
                    // firing again on later ticks, and an event whose whole window passes while it
                    // is never marked started fires neither delegate.
                    RTPEvent curRTPEvent = kvp.Value;
                    //如果目前時間 >結束時間 並行程是開啟的
                    if (Main.CurrentDateTime() > curRTPEvent.endTime && curRTPEvent.isStarted)
                    {
                        //如果委派事件結束事件(設定行程結束事件)不等於null
                        if (_gameEventEndEvent != null)
                        {
                            //觸發行程結束事件
                            _gameEventEndEvent(curRTPEvent.type);
                        }
                        //設定行程=關閉
                        curRTPEvent.isStarted = false;
                    }
                    //否則  如果目前時間>= 開始時間 並且目前時間<=結束時間 且行程沒開
                    else if (Main.CurrentDateTime() >= curRTPEvent.startTime && Main.CurrentDateTime() <= curRTPEvent.endTime && !curRTPEvent.isStarted)
                    {
                        //如果委派事件開始事件(設定行程開始事件)不等於null
                        if (_gameEventStartEvent != null)
                        {
                            //觸發行程開始事件
                            _gameEventStartEvent(curRTPEvent.type);
                        }
                        //設定行程=開啟
                        curRTPEvent.isStarted = true;
                    }
                }
                //經過時間-=已扣除的整數秒
                delTime -= (uint)delTime;

            }

            //等級初始化防呆
            if (curLevel == 0)
            {   
                //當目前等級為0 重設目前等級為玩家帳號原有等級等等
                curLevel = gAccount.LV;
                // The first time an account is seen, its level and battle unit count are only
                // recorded as the baseline, so logging in never shows the level-up box.
                curBattleUnitCount = gAccount.battleUnitCount;
            }
            else if (curLevel != gAccount.LV) 
            {   
                //否則 當目前等級不等玩家帳號的等級時
                if (Main.gUIManager.canShowPopup == true)
                {   
                    //顯示玩家升級資訊
                    Main.ShowLevelupBox();
                    //重設目前等級為玩家帳號原有等級等等
                    curLevel = gAccount.LV;
                    // The baseline moves only when a popup may be shown. While canShowPopup is
                    // false (CB_BattleResult, CB_PKBattleResult and CB_MixProduct set it so), the
                    // mismatch persists and the box appears on the first later Update where popups
                    // are allowed. A rise of several levels between checks still shows a single
                    // box.
                    curBattleUnitCount = gAccount.battleUnitCount;
                }
            }

        }
        //紀錄前次更新時間
        preUpdateTime = Time.time;
    }
    /// <summary>
    /// 拷貝其他玩家的物件資訊
    /// </summary>
    /// <param name="player"></param>
    public void CopyMapFromOtherPlayer(Player player)
    {   
        //玩家帳號=其他玩家的帳號
        gAccount = player.gAccount;
        //玩家公會=其他玩家的公會
        gGuild = player.gGuild;
        // Every assignment below copies a reference, so afterwards both players read and write the
        // same account, guild, dictionaries and lists. The guild member map, the guild item
        // cooldowns, the sell lists and scalar fields such as curLevel or the collection counters
        // are not copied.
        Debug.Log("CopyMapFromOtherPlayer");
        //夥伴Map=其他夥伴Map
        sPartnerMap = player.sPartnerMap;
        //物品Map=其他物品Map
        sItemMap = player.sItemMap;
        //任務歷史Map=其他任務歷史Map
        sQuestHisMap = player.sQuestHisMap;
        //消耗型物件Map=其他消耗型物件Map
        sStackItemMap = player.sStackItemMap;
        //充值商店Map=其他充值商店Map
        sChargeShopMap = player.sChargeShopMap;       
        //好友Map=其他好友Map
        sFriendMap = player.sFriendMap;
        //章節Map=其他章節Map
        sRTPChapterMap = player.sRTPChapterMap;
        //夥伴卡片集=夥伴卡片集
        sPartnerCollection = player.sPartnerCollection;
        //物件卡片集=物件卡片集
        sItemCollection = player.sItemCollection;
        //魔物地圖=魔物地圖
        sProcessingEnemyMap = player.sProcessingEnemyMap;
        //已完成魔物地圖=其他已完成魔物地圖
        sCompletedEnemyMap = player.sCompletedEnemyMap;
        //郵件Map=郵件Map
        sMailList = player.sMailList;
        //遊戲行事曆Map=其他遊戲行事曆Map
        sEventList = player.sEventList;
        //卡片陣列獎勵群組=夥伴收集獎勵
        cardListRewardGrp = player.cardListRewardGrp;
        //隊形Map=其他隊形Map
        sTeamFormationMap = player.sTeamFormationMap;

    }
    /// <summary>
    /// 獲得任務資訊
    /// </summary>
    /// <param name="questID"></param>
    /// <returns></returns>
    public QuestHis GetQuestInfo(UInt32 questID)
    {   
        //將任務歷史Map裡的任務ID = QuestHis
        QuestHis his = null;
        // TryGetValue leaves his as null when questID has no stored history, so callers get null
        // for any quest the server has not synced and must check for it.
        sQuestHisMap.TryGetValue(questID, out his);

        return his;
    }
    
    //取得運行事件
    public bool isEventProcessing(uint eventType)
    {   //以遊戲事件Map(遊戲行事曆)取得事件的型態
        RTPEvent evnt = null;
        // The lookup is by event type, because CB_SynEventTime keys sEventList by type; a type
        // that was never synced returns false.
        sEventList.TryGetValue(eventType, out evnt);

        // The answer comes from the stored window rather than from isStarted, so it is correct
        // even between Update ticks. Both bounds are inclusive, so at exactly endTime the event
        // still counts as running.
        if (evnt != null)
        {   
            //當目前時間>=開始時間 並且目前時間<=結束時間
            if (Main.CurrentDateTime() >= evnt.startTime && Main.CurrentDateTime() <= evnt.endTime)
                return true;
            //否則就回false
            return false;
        }
        return false;
    }
    /// <summary>
    /// 玩家的帳號
    /// </summary>
    /// <param name="account"></param>
    //繼承publclient
    public override void CB_SynAccount(NetObject account)
    {
        // The cast throws InvalidCastException if the server object is not an RTPAccount.
        // Replacing gAccount does not reset curLevel, so if the new account's level differs from
        // the recorded one, the next Update treats the difference as a level-up.
        gAccount = (RTPAccount)account;

        // A Unity object converts to false when it is null or destroyed, so the refresh is skipped
        // while the upper info panel does not exist.
        if (Main.gUIManager.panelUpperInfo)
        {
            Main.gUIManager.panelUpperInfo.RefreshMenu();
        }
    }
    /// <summary>
    /// pk預測的結果
    /// </summary>
    /// <param name="RTPPreFightResult"></param>
    public override void CB_PreFightResult(NetObject preFightResult)
    {   
        //隱藏等待面板
        Main.HideWaitingPanel();
        //展開pk預期面板
        Main.gUIManager.panelPKpredictGO.SetActive(true);
        //開始設定pk預期面板
        Main.gUIManager.panelPKpredict.SetupPanel((RTPPreFightResult)preFightResult);
        //展開pk預測面板
        Main.gUIManager.panelPKpredict.ShowPanel();
        //若玩家沒完成教學
        if (!Main.gPlayer.TutorialCompleted)
        {   
            //下一個教學
            Main.gUIManager.panelTutorial.NextTutorial();
        }
    }
    /// <summary>
    /// pk錯誤訊息
    /// </summary>
    /// <param name="resultCode"></param>
    public override void CB_DoFight(byte resultCode)
    {
        // Only codes 1, 2, 3 and 5 show a message; any other code, 4 included, shows nothing. The
        // waiting panel is hidden in every case.
        if (resultCode == 1)//不是玩家的朋友
        {
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PK_ERROR_NOT_FRIEND"));
        }
        else if (resultCode == 2)//受保護時間內
        {
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PK_ERROR_PROTECT_TIME"));
        }
        else if (resultCode == 3)//當天次數到了
        {
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PK_FAIL_DAYLIMIT"));
        }else if(resultCode == 5)    //非本公會
        {
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PK_FAIL_NOT_IN_SAME_GUILD"));
        }
        //隱藏等待面板
        Main.HideWaitingPanel();
    }
    /// <summary>
    /// 充值商店結果
    /// </summary>
    /// <param name="itemID"></param>
    public override void CB_IAPResult(UInt32 itemID)
    {
    }
    /// <summary>
    /// 遊戲行事曆時間
    /// </summary>
    /// <param name="eventTypeVec"></param>
    /// <param name="startTimeVec"></param>
    /// <param name="endTimeVec"></param>
    public override void CB_SynEventTime(List<UInt16> eventTypeVec, List<UInt32> startTimeVec, List<UInt32> endTimeVec)
    {
        // The three lists are read in parallel by index, so startTimeVec and endTimeVec must be at
        // least as long as eventTypeVec, or the indexing throws ArgumentOutOfRangeException. If a
        // type appears twice in one message, the later entry wins.
        for (Int32 index = 0; index < eventTypeVec.Count; index++)
        {   
            //如果遊戲事件Map包含事件型態
            if (sEventList.ContainsKey(eventTypeVec[index]))
            {   
                //從遊戲事件Map裡移除事件型態對應的事件
                sEventList.Remove(eventTypeVec[index]);
            }

            RTPEvent evnt = new RTPEvent();                                                                 //實例化事件
            evnt.type = eventTypeVec[index];                                                                //事件型態
            // Times arrive as a count of seconds added to the epoch built here. That DateTime has
            // Unspecified kind, which ToLocalTime treats as UTC; for example, a value of 3600
            // gives one hour after that UTC midnight, expressed in local time.
            evnt.startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(startTimeVec[index]).ToLocalTime();    //事件開始時間=傳入的事件開始時間
            evnt.endTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(endTimeVec[index]).ToLocalTime();    //事件結束時間=傳入的事件結束時間
            // isStarted is seeded from the current time, so an event already inside its window
            // when it is synced is marked started without firing the start delegate; Update still
            // fires the end delegate when that event finishes.
            evnt.isStarted = (Main.CurrentDateTime() >= evnt.startTime) && (Main.CurrentDateTime() <= evnt.endTime);        //檢查事件是否有在行程內
            // The Remove above keeps this Add from throwing ArgumentException on a duplicate key
            // when a type is synced again.
            sEventList.Add(evnt.type, evnt);                                                                //事件型態對應事件加入遊戲事件Map(遊戲行事曆表)
        }
    }
    /// <summary>
    /// 玩家的夥伴套組
    /// </summary>
    /// <param name="partnerGrp"></param>
    public override void CB_SynPartnerGrp(NetGroup partnerGrp, bool bNotify)
    {   
        //執行夥伴套組最大檢查
        for (int i = 0; i < partnerGrp.GetCount(); i++)
        {   
            //夥伴=夥伴套組內的夥伴
            RTPPartner upPartner = (RTPPartner)partnerGrp.GetChild(i);
            //夥伴 讀取夥伴卡片
            upPartner.ReloadPartnerCard();
            
            //如果存著的夥伴UI(Map)包含夥伴的UID
            if (sPartnerMap.ContainsKey(upPartner.UID))
            {   
                // The new object keeps the team status that only the formation sync sets.
                upPartner.teamStatus = sPartnerMap[upPartner.UID].teamStatus;
                // partnerStatus is carried over for the same reason, while a partner with no
                // stored entry keeps whatever status the server object brings. The tutorial hook
                // below runs once for each partner in the group, and bNotify decides whether each
                // one gets a card-get announcement.
                upPartner.partnerStatus = sPartnerMap[upPartner.UID].partnerStatus;
                //夥伴Map移除夥伴UID對應的夥伴
                sPartnerMap.Remove(upPartner.UID);
            }
            //夥伴Map 加入 夥伴UID對應到夥伴
            sPartnerMap.Add(upPartner.UID, upPartner);

            //若教學未完成且教學面板存在
            if (!Main.gPlayer.TutorialCompleted && Main.gUIManager.panelTutorial != null)
            {   
                //直接調用取得教學夥伴
                Main.gUIManager.panelTutorial.TutorialPartnerGet();
            }

            //若可被通知
            if (bNotify)
            {   
                //調用卡片獲得
                Main.CardGet(upPartner.partner_id, 0);
            }
        }

    }
    /// <summary>
    /// 玩家的物件套組
    /// </summary>
    /// <param name="itemGrp"></param>
    public override void CB_SynItemGrp(NetGroup itemGrp, bool bNotify)
    {   
        //物件進行矩陣空間檢查轉換等等等
        for (int i = 0; i < itemGrp.GetCount(); i++)
        {
            //物件=物件套組內的物件
            RTPItem upEquip = (RTPItem)itemGrp.GetChild(i);
            //物件重新取得圖像
            upEquip.ReloadPic();
            
            //物件Map持有物件UID
            if (sItemMap.ContainsKey(upEquip.UID))
            {   
                // An item synced again under an existing UID keeps the team and item status of the
                // stored object rather than those of the incoming one; an item with a new UID
                // keeps the incoming values.
                upEquip.teamStatus = sItemMap[upEquip.UID].teamStatus;
                upEquip.itemStatus = sItemMap[upEquip.UID].itemStatus;
                //物件Map移除物件UID對應的物件
                sItemMap.Remove(upEquip.UID);
            }
            //物件Map 加入 物件UID對應到物件
            sItemMap.Add(upEquip.UID, upEquip);

            //通知
            if (bNotify)
            {   
                //調用卡片獲得
                Main.CardGet(0, upEquip.item_id);
            }
        }
    }
    /// <summary>
    /// 玩家更改名稱結果
    /// </summary>
    /// <param name="result"></param>
    public override void CB_ChangeName(byte result)
    {
        // Result 3 is the only code that leaves the change-name popup closed and shows no message;
        // every other code reopens the popup so the player can try another name.
        Debug.Log("CB_ChangeName result = " + result);
        //隱藏等待面板
        Main.HideWaitingPanel();
        //若結果不等於3
        if (result != 3)
        {
            //展開修改名稱彈跳視窗
            Main.gUIManager.panelChangeName.panelChangeNamePopUp.SetActive(true);
            // Codes 10, 5, 7 and 2 each select their own message key; any other code falls through
            // to the same key as code 2.
            switch (result)
            {
                case 10: //是否輸入錯誤(為無效的名稱，不能跳出字串訊息No.10...)
                    Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHAR_CREATE_NICKNAME_INVITE_FAIL"));
                    break;
                case 5: //是否長度過長
                    Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHAR_CREATE_NICKNAME_TOO_LONG"));
                    break;
                case 7: //是否為不合格的名稱
                    Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHAR_CREATE_ACCT_NICKNAME_INVALID"));
                    break;
                case 2: //是否已存在名稱
                    Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHAR_CREATE_NICKNAME_REPEAT"));
                    break;
                default: //其他
                    Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHAR_CREATE_NICKNAME_REPEAT"));
                    break;
            }
        }
    }
    /// <summary>
    /// 玩家選擇初始角色
    /// </summary>
    /// <param name="charSelects"></param>
    public override void CB_SelectCharacter(List<UInt32> charSelects)
    {   
        //夥伴隊伍=玩家挑選的角色陣列
        Main.gGlobal.partnerList = charSelects;
        //如果修改名稱面板存在
        if (Main.gUIManager.panelChangeName != null)
        {
            //設定修改名稱面板
            Main.gUIManager.panelChangeName.InitPartnerInfo();
            //更改名稱=打開
            Main.gUIManager.panelChangeNameGO.SetActive(true);
            //調用初始化介面
            Main.gUIManager.panelChangeName.InitMenu();
        }
    }
    /// <summary>
    /// 玩家的PK列表
    /// </summary>
    /// <param name="players"></param>
    public override void CB_PKList(NetGroup players)
    {   
        //隱藏等待面板
        Main.HideWaitingPanel();      
        //調用PK面板初始化介面生成叫出列表內容
        Main.gUIManager.panelPKList.InitMenu(players);

        //可搜尋玩家數量=0
        if (players.GetCount() == 0)
        {   
            //顯示彈跳視窗
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SEARCH_PLAYER_REPLY"));
        }

        //玩家教學還沒完成
        if (!Main.gPlayer.TutorialCompleted)
        {   
            //下一個教學
            Main.gUIManager.panelTutorial.NextTutorial();
        }
    }
    /// <summary>
    /// 同步章節套組
    /// </summary>
    /// <param name="chapterGrp"></param>
    public override void CB_SynChapterGrp(NetGroup chapterGrp)
    {
        // Each chapter replaces any stored entry with the same chapter_id. The mission panel's
        // button refresh runs once per chapter inside the loop, so for a group of several chapters
        // the earlier refreshes see the map only partly updated.
        for (int i = 0; i < chapterGrp.GetCount(); i++)
        {   
            //章節=章節套組的資訊
            RTPChapter chapter = (RTPChapter)chapterGrp.GetChild(i);
            //若章節物件Map包含章節ID
            if (sRTPChapterMap.ContainsKey(chapter.chapter_id))
            {   
                //從章節物件Map移除此章ID對應的章節資訊
                sRTPChapterMap.Remove(chapter.chapter_id);
            }
            //章節物件Map 加入 此章ID對應到這個章節資訊
            sRTPChapterMap.Add(chapter.chapter_id, chapter);

            //任務面板存在
            if (Main.gUIManager.panelMission)
            {   
                //調用刷新章節可取得
                Main.gUIManager.panelMission.RefreshCanDoButton();
            }
        }
    }
    /// <summary>
    /// 玩家對戰結果
    /// </summary>
    /// <param name="battleUnitData"></param>
    /// <param name="battleTurnData"></param>
    /// <param name="iBattleType"></param>
    /// <param name="targetNickName"></param>
    /// <param name="battleResult"></param>
    /// <param name="iBGID"></param>
    /// <param name="guildName"></param>
    /// <param name="iHelperUID"></param>
    /// <param name="iHelperCharacterID"></param>
    public override void CB_BattleResult(NetGroup battleUnitData, NetGroup battleTurnData, byte iBattleType, string targetNickName, NetObject battleResult, uint iBGID, string guildName, uint iHelperUID, uint iHelperCharacterID)
    {   
        //隱藏等待面板
        Main.HideWaitingPanel();
        //需要顯示戰鬥
        Main.gUIManager.needShowBattle = true;
        //不能顯示彈跳視窗
        Main.gUIManager.canShowPopup = false;

        //地圖 如果小於等於0或大於8
        if (iBGID <= 0 || iBGID > 8)
        {   
            //地圖等於隨機地圖
            Main.gUIManager.battleScene.RandMap();
        }else{   //否則設定指定地圖
            // iBGID is unsigned, so the random-map branch covers 0 and anything above 8, and only
            // 1 to 8 reach SetMap; for example, 3 selects map 3 and 9 picks a random map.
            Main.gUIManager.battleScene.SetMap(iBGID);
        }
        //調用初始化戰場
        Main.gUIManager.battleScene.InitBattleScene(battleUnitData, battleTurnData, iBattleType, targetNickName, guildName, battleResult, iHelperUID, iHelperCharacterID);

        //如果教學未完成
        if (!Main.gPlayer.TutorialCompleted)
        {
            //切換下個教學場景
            Main.gUIManager.panelTutorial.NextTutorial();
        }
    }
    /// <summary>
    /// 玩家的任務歷史套組
    /// </summary>
    /// <param name="questHisGrp"></param>
    public override void CB_SynQuestHisGrp(NetGroup questHisGrp)
    {       
        // Each history entry replaces the stored one for its quest_id, then pushes its state to
        // the matching mission row if there is one, and a challenge entry also refreshes the
        // break-formation panel's challenge state.
        for (int i = 0; i < questHisGrp.GetCount(); i++)
        {   
            //任務歷史=任務歷史套組
            QuestHis questHis = (QuestHis)questHisGrp.GetChild(i);
            //如果任務歷史持有此次任務
            if (sQuestHisMap.ContainsKey(questHis.quest_id))
            {   
                //任務歷史移除此次任務
                sQuestHisMap.Remove(questHis.quest_id);
            }
            //任務歷史加入此次任務
            sQuestHisMap.Add(questHis.quest_id, questHis);

            //任務面板物件存在
            if (Main.gUIManager.panelMission)
            {   
                //調用尋找詳細此次任務
                MissionDetial missionDetail = Main.gUIManager.panelMission.GetMissionDetail(questHis.quest_id);
                // The Unity bool conversion skips SetProgress when the mission panel has no row
                // for this quest.
                if (missionDetail)
                {
                    //調用進度
                    missionDetail.SetProgress(questHis.state);
                }
            }
            //破隊面板物件存在
            if (Main.gUIManager.panelBreakFormation)
            {   
                //判斷是否為挑戰此次任務
                if (questHis.isChallenge)
                {   
                    //刷新挑戰模式狀態
                    Main.gUIManager.panelBreakFormation.RefreshChallengeState();
                }
            }
        }
    }
    /// <summary>
    /// 玩家取得初始角色
    /// </summary>
    /// <param name="success"></param>
    public override void CB_GetStartCharacter(byte success)
    {   
        //關掉修改名稱面板
        Main.gUIManager.panelChangeNameGO.SetActive(false);
        //隱藏等待面板
        Main.HideWaitingPanel();
        //教學面板開啟
        Main.gUIManager.panelTutorial.StartTutorial();
        //教學未完成
        Main.gPlayer.TutorialCompleted = false;
    }
    /// <summary>
    /// 玩家開始任務
    /// </summary>
    /// <param name="result"></param>
    public override void CB_DoQuest(byte result)
    {   
        //隱藏等待面板
        Main.HideWaitingPanel();
        //任務面板：物件 任務取消
        Main.gUIManager.panelMission.MissionCancel();
        //秀出彈跳視窗警告
        Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_DO_QUEST_FAIL"));
    }
    /// <summary>
    /// 任務獎賞
    /// </summary>
    /// <param name="exp"></param>
    /// <param name="boundsExp"></param>
    /// <param name="money"></param>
    /// <param name="boundsMoney"></param>
    /// <param name="partner_id"></param>
    /// <param name="item_id"></param>
    public override void CB_Rewards(uint exp, uint boundsExp, uint money, uint boundsMoney, UInt32 partner_id, UInt32 item_id,byte reward_type)
    {
        // The mission panel receives the full reward first; the message line built below repeats
        // only the two experience values and the two money values.
        Main.gUIManager.panelMission.MissionRewardReceived(exp, boundsExp, money, boundsMoney, partner_id, item_id,reward_type);

        // Pipe-separated template: a fixed first field, then four slots for experience, bonus
        // experience, money and bonus money.
        string message = "1|{0}|{1}|{2}|{3}";

        // Nonzero amounts are wrapped in a color tag pair ([00DD00] ... [-]) and zero stays plain;
        // for example, exp 120 with bonus 0 formats as a tagged 120 followed by a plain 0.
        string decExp = exp > 0 ? "[00DD00]" + exp.ToString() + "[-]" : exp.ToString();
        string boundsDecExp = boundsExp > 0 ? "[00DD00]" + boundsExp.ToString() + "[-]" : boundsExp.ToString();
        string decMoney = money > 0 ? "[00DD00]" + money.ToString() + "[-]" : money.ToString();
        string boundsDecMoney = boundsMoney > 0 ? "[00DD00]" + boundsMoney.ToString() + "[-]" : boundsMoney.ToString();

        message = string.Format(message, decExp, boundsDecExp, decMoney, boundsDecMoney);

        Main.gUIManager.panelMessage.SetMessage(message);
        // Only items whose table type is stack or paper get the stack-item animation, with a count
        // of 1; an item_id missing from the table, or an item of another type, shows nothing here.
        if (item_id > 0)
        {   
            //取得物件在表單裡的資料
            RTPItemCSV itemData = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(item_id);
            //如果物件在表單的物件型態是堆疊型或是紙
            if (itemData != null && (itemData.Item_type == RTPItemCSV.ITEM_TYPE_STACK_ITEM || itemData.Item_type == RTPItemCSV.ITEM_TYPE_PAPER))
            {
                //呼叫獲得物件堆疊動畫
                Main.StackItemGet(PanelPopupGetItemAnim.ANIM_ITEM_TYPE_STACK_ITEM, item_id, 1);
            }
        }

    }

    /// <summary>
    /// 同步刪除的夥伴和物件套組
    /// </summary>
    /// <param name="partnerGrp"></param>
    /// <param name="itemGrp"></param>
    public override void CB_SynCardDeleteGrp(List<UInt32> partnerGrp, List<UInt32> itemGrp)
    {   
        //執行刪除夥伴陣列
        for (int i = 0; i < partnerGrp.Count; i++)
        {   
            //如果玩家夥伴套組持有此夥伴獨特ID
            if (sPartnerMap.ContainsKey(partnerGrp[i]))
            {   
                //玩家夥伴陣列移除此夥伴的獨特ID
                sPartnerMap.Remove(partnerGrp[i]);
            }
        }
        //執行刪除物件陣列
        for (int i = 0; i < itemGrp.Count; i++)
        {   
            //如果玩家物件套組持有此物件獨特ID
            if (sItemMap.ContainsKey(itemGrp[i]))
            {   
                //玩家物件陣列移除此物件的獨特ID
                sItemMap.Remove(itemGrp[i]);
            }
        }       
        //調用刷新玩家卡片面板
        Main.gUIManager.panelCard.Refresh();
    }
    /// <summary>
    /// 玩家請求充值商店套組
    /// </summary>
    /// <param name="chargeShopData"></param>
    public override void CB_RequestChargeShopList(NetGroup chargeShopData)
    {   
        //如果玩家已有充值物件商店同步
        if (hasChargeShopSync)
        {   
            //充值物件商店套組清空
            sChargeShopMap.Clear();
        }
        //創造遊戲充值商店資料=充值資料
        Main.gGlobal.gChargeShopData = chargeShopData;
        //如果玩家面板_市場物件存在
        if (Main.gUIManager.panelMarket)
        {   
            //調用初的始商品與充值商品資料
            Main.gUIManager.panelMarket.InitProduct(chargeShopData);
        }
        //執行充值物件陣列按排
        for (int i = 0; i < chargeShopData.GetCount(); i++)
        {     
            //充值物件=充值物件套組
            RTPChargeShop upChargeShop = (RTPChargeShop)chargeShopData.GetChild(i);
            
            //充值物件Map套組包含儲值物件清單ID
            if (sChargeShopMap.ContainsKey(upChargeShop.chargebox_ListID))
            {   
                //充值物件陣列移除此儲值物件清單ID
                sChargeShopMap.Remove(upChargeShop.chargebox_ListID);
            }
            //充值物件Map套組加入儲值物件清單ID對應到充值物件
            sChargeShopMap.Add(upChargeShop.chargebox_ListID, upChargeShop);

        }
		//設定已同步
        hasChargeShopSync = true;
    }
    /// <summary>
    /// 升級卡片結果
    /// </summary>
    /// <param name="orgInfo"></param>
    /// <param name="lastInfo"></param>
    /// <param name="nextExpList"></param>
    /// <param name="bGreatSuccess"></param>
    public override void CB_UpgradeCardResult(NetObject orgInfo, NetObject lastInfo, List<UInt32> nextExpList, bool bGreatSuccess)
    {   
        //隱藏等待面板
        Main.HideWaitingPanel();
        //升級資訊=升級資訊
        UpgradeInfo upgradeOrgInfo = (UpgradeInfo)orgInfo;
        //升級資訊=最後資訊
        UpgradeInfo upgradeLastInfo = (UpgradeInfo)lastInfo;

        //秀出加強結果面板(卡片阿，升級資訊，最後升級資訊，偉大的成功)
        Main.ShowIntensifyResultPanel(Main.gUIManager.panelIntensity.mainCard, upgradeOrgInfo, upgradeLastInfo, bGreatSuccess,false);
    }

    /// <summary>
    ///  覺醒夥伴
    /// </summary>
    /// <param name="orgInfo"></param>
    /// <param name="lastInfo"></param>
    public override void CB_AwakeCard(NetObject orgInfo, NetObject lastInfo)
    {   
        //隱藏等待面板
        Main.HideWaitingPanel();
        //升級資訊=升級資訊
        UpgradeInfo upgradeOrgInfo = (UpgradeInfo)orgInfo;
        //升級資訊=最後資訊
        UpgradeInfo upgradeLastInfo = (UpgradeInfo)lastInfo;

        //結果面板(卡片圖，升級資訊，最後升級，假)
        Main.ShowIntensifyResultPanel(Main.gUIManager.panelIntensity.mainCard, upgradeOrgInfo, upgradeLastInfo, false,true);
    }

    /// <summary>
    /// PK列表
    /// </summary>
    /// <param name="accountGrp"></param>
    /// <param name="itemID"></param>
    public override void CB_StackItemPKList(NetGroup accountGrp, UInt32 itemID)
    {   
        //隱藏等待面板
        Main.HideWaitingPanel();
        //PK面板初始化介面(帳號)
        Main.gUIManager.panelPKList.InitMenu(accountGrp);

        //帳號數量=0
        if (accountGrp.GetCount() == 0)
        {
            // The PK list panel is initialised even when no account came back, and the no-match
            // popup is then shown over it, the same way CB_PKList handles an empty list.
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SEARCH_PLAYER_REPLY"));
        }
        //玩家教學還沒完成
        if (!Main.gPlayer.TutorialCompleted)
        {   
            //下一個教學
            Main.gUIManager.panelTutorial.NextTutorial();
        }
    }
    /// <summary>
    /// 取得消耗品
    /// </summary>
    /// <param name="itemID"></param>
    public override void CB_StackItemGet(uint itemID)
    {
        // Zero is the only failure signal; a nonzero item ID produces no UI at all here.
        if (itemID == 0)
        {
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GET_STACK_ITEM_FAIL"));
        }
    }
    /// <summary>
    /// 玩家的郵件
    /// </summary>
    /// <param name="sendResult"></param>
    public override void CB_MailSent(ushort sendResult)
    {   
        //當寄件結果=3
        if (sendResult == 3)
        {   
            //顯示彈跳視窗 顯示郵寄成功
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SEND_MAIL_SUCCESS"));
            //如果玩家的新郵件(UI)為開啟
            if (Main.gUIManager.panelNewMailGO.activeSelf)
            {   
                //隱藏新郵件面板
                Main.gUIManager.panelNewMail.HidePanel();
            }
        }
        else
        {   
            //顯示彈跳視窗 顯示郵寄失敗
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SEND_MAIL_FAILURE"));
        }
    }
    /// <summary>
    /// 郵件刪除結果
    /// </summary>
    /// <param name="mailIDs"></param>
    /// <param name="success"></param>
    public override void CB_DeleteMail(List<uint> mailIDs, bool success)
    {   
        //如果刪除成功
        if (success)
        {   
            //刪除郵件陣列(取得郵件陣列長度)
            for (int i = 0; i < mailIDs.Count; i++)
            {   
                //郵件ID=此郵件陣列的ID(取得郵件陣列)
                uint mailId = mailIDs[i];
                //如果有郵件面板
                if (Main.gUIManager.panelMailList)
                {                    
                    //調用刪除郵件面板
                    Main.gUIManager.panelMailList.DeleteMail(mailId);
                }
                //從郵件套組搜尋ID並移除
                sMailList.Remove(mailId);
                //如果為郵件的郵件內容
                if (Main.gUIManager.panelMailContentGO.activeSelf && Main.gUIManager.panelMailContent.data != null && Main.gUIManager.panelMailContent.data.mailId == mailId)
                {
                    //隱藏郵件內容面板
                    Main.gUIManager.panelMailContent.HidePanel();
                }
            }
        }
        else
        {   
            //顯示彈跳視窗 顯示郵件刪除失敗
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_DELETE_MAIL_FAILURE"));
        }

    }
    /// <summary>
    /// 取得郵件附件
    /// </summary>
    /// <param name="mailId"></param>
    /// <param name="success"></param>
    /// <param name="idTypeList"></param>
    /// <param name="idList"></param>
    /// <param name="stackList"></param>
    public override void CB_GetMailAttachment(uint mailId, bool success, List<uint> idTypeList, List<uint> idList, List<uint> stackList)
    {   
        //如果收到郵件成功
        if (success)
        {   
            //執行所有郵件附件陣列 並從表單讀取附件獎勵資訊
            for (int i = 0; i < idTypeList.Count; i++)
            {   
                //郵件卡型=此郵件卡型陣列(取得郵件卡型)
                uint idType = idTypeList[i];
                //郵件ID=此郵件ID套組(取得郵件ID)
                uint idValue = idList[i];
                //郵件堆疊數=此郵件堆疊數(取得郵件的堆疊數)
                uint stackCount = stackList[i];
                //郵件卡型為1(是物件)
                if (idType == 1)
                {   
                    //取得物件在表單中ID的資料
                    RTPItemCSV itemData = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(idValue);
                    //物件ID存在
                    if (itemData != null)
                    {   
                        //如果物件在表單中ID的資料為(物件紙、物件堆疊或印章)
                        if (itemData.Item_type == RTPItemCSV.ITEM_TYPE_PAPER || itemData.Item_type == RTPItemCSV.ITEM_TYPE_STACK_ITEM || itemData.Item_type == RTPItemCSV.ITEM_TYPE_STAMP )
                        {   
                            //取得物件的堆疊動畫
                            Main.StackItemGet(PanelPopupGetItemAnim.ANIM_ITEM_TYPE_STACK_ITEM, idValue, stackCount);
                        }
                        else
                        {   
                            //否則呼叫卡片取得
                            Main.CardGet(0, idValue);
                        }
                    }
                }   //卡型為2(是夥伴)
                else if (idType == 2)
                {   
                    //呼叫夥伴獲得
                    Main.CardGet(idValue, 0);
                }   //卡型為4(是金錢)
                else if (idType == 4)
                {   
                    //呼叫獲得物件堆棧金錢
                    Main.StackItemGet(PanelPopupGetItemAnim.ANIM_ITEM_TYPE_MONEY, 0, stackCount);
                }   //卡型為7(是鑽石)
                else if (idType == 7)
                {
                    // Attachment type codes: 1 is an item looked up in the item table, 2 a partner
                    // card, 4 money and 7 gems; any other code is skipped. All three lists are
                    // read by the same index, so idList and stackList must be at least as long as
                    // idTypeList.
                    Main.StackItemGet(PanelPopupGetItemAnim.ANIM_ITEM_TYPE_GEM, 0, stackCount);                    
                }
            }
        }
        else
        {   
            //顯示彈跳視窗 顯示取得郵件附件失敗
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GET_ATTACHMENT_FAILURE"));
        }
    }
    /// <summary>
    /// 玩家的郵件套組
    /// </summary>
    /// <param name="mailGrp"></param>
    /// <param name="bInit"></param>
    public override void CB_SynMailGrp(NetGroup mailGrp, bool bInit)
    {   
        //如果 要啟動
        if (bInit)
        {   
            //郵件套組清空
            sMailList.Clear();
        }
        //郵件清空
        RTPMail mail = null;
        //郵件存檔執行陣列
        for (int i = 0; i < mailGrp.GetCount(); i++)
        {   
            //郵件=此次的郵件陣列
            mail = (RTPMail)mailGrp.GetChild(i);
            //郵件套組未持有此郵件ID
            if (sMailList.ContainsKey(mail.mailId) == false)
            {   
                //郵件套組加入此郵件的ID對應一個郵件
                sMailList.Add(mail.mailId, mail);
                //調用郵件面板加入郵件
                if (!bInit && Main.gUIManager.panelMailList)
                    Main.gUIManager.panelMailList.AddMail(mail);
            }
        }
        //如果 郵件面板存在 且要啟動
        if (bInit && Main.gUIManager.panelMailList)
        {   
            //調用初始介面
            Main.gUIManager.panelMailList.SetupMenu();
        }
    }
    /// <summary>
    /// 玩家消耗型物件套組
    /// </summary>
    /// <param name="StackItemGrp"></param>
    public override void CB_SynStackItemGrp(NetGroup StackItemGrp, bool bNotify)
    {   
        //初始化宣告 (玩家消耗套組為0)
        bool init = (sStackItemMap.Count == 0);
        // For example, with two items already held and a group carrying those two plus a new one,
        // only the new one can produce a message, and only if bNotify is true and its table type
        // is not 4; had the map been empty on entry, none of the three would be announced.
        bool firstSync = init;
        //執行消耗型物件陣列按排
        for (int i = 0; i < StackItemGrp.GetCount(); i++)
        {   
            // Decided per item: only an item already held (or the first sync) is not announced.
            init = firstSync;
            //消耗型物件=消耗型物件陣列
            RTPStackItem upStackItem = (RTPStackItem)StackItemGrp.GetChild(i);
            //重新獲得檔案
            upStackItem.ReloadData();
            
            //消耗性物件套組持有此物件ID
            if (sStackItemMap.ContainsKey(upStackItem.stackItem_id))
            {   
                //從消耗性物件套組移除此物件ID對應一個消耗性物件
                sStackItemMap.Remove(upStackItem.stackItem_id);
                //初始化宣告=>真
                init = true;
            }

            //消耗性物件套組 加入物件ID對應一個消耗性物件
            sStackItemMap.Add(upStackItem.stackItem_id, upStackItem);

            //如果初始化宣告 ＝ 否 以及 通知 以及 此物件資料表列的物件類型 不等於 金錢(4)
            if (!init && bNotify && upStackItem.itemData.Item_type != 4)
            {   
                //字串訊息=0 | [綠色]玩家成就的字串+消耗性物件在表單裡的名字+[顏色終端字]
                string message = "0|" + "[00DD00]" + Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GOT") + " " + upStackItem.itemData.Name + "[-]";

                //顯示訊息=面板訊息.設定訊息(訊息字串)
                Main.gUIManager.panelMessage.SetMessage(message);
            }
        }
    }
    
    /// <summary>
    /// 同步搜尋線上球員等級範圍
    /// </summary>
    /// <param name="onlinePlayerList"></param>
    public override void CB_SearchOnlinePlayerByLevelRange(NetGroup onlinePlayerList)
    {
	    //隱藏等待面板
        Main.HideWaitingPanel();
		//如果線上玩家清單數量大於0
        if (onlinePlayerList.GetCount() > 0)
        {   
            //好友UI、秀出搜尋玩家列表
            Main.gUIManager.panelFriendList.setupSearchPlayerList(onlinePlayerList);
        }
        else
        {   //線上玩家清單數量不大於0
            //彈跳面版 顯示空的搜尋結果
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SEARCH_PLAYER_REPLY"));
        }
    }
    /// <summary>
    /// 玩家朋友的請求
    /// </summary>
    /// <param name="result"></param>
    public override void CB_SendFriendRequest(byte result)
    {   
        //朋友請求字串訊息="成功發送朋友請求"
        string contentString = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_REQUEST_FRIEND_SUCCESS");
        //結果等於1=朋友請求字串訊息="沒有找到玩家暱稱"
        if (result == 1)
            contentString = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_REQUEST_FRIEND_FAILURE_1");
            //結果等於2=朋友請求字串訊息="你們已經是朋友"
        else if (result == 2)
            contentString = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_REQUEST_FRIEND_FAILURE_2");

        //彈跳面板顯示朋友的請求字串訊息
        Main.ShowPopUpBox(contentString);
        //等待面板隱藏
        Main.HideWaitingPanel();

    }
    /// <summary>
    /// 玩家接受朋友的請求
    /// </summary>
    /// <param name="result"></param>
    public override void CB_AcceptFriendRequest(byte result)
    {   
        //同意朋友的請求字串訊息="朋友請求已被接受回答"
        string contentString = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ACCEPT_FRIEND_SUCCESS");
        //結果等於1
        if (result == 1)
            //結果為1朋友的請求字串訊息="沒有朋友的請求可以答應的"
            contentString = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ACCEPT_FRIEND_FAILURE_1");
        //結果等於2
        else if (result == 2)
            //結果為2朋友的請求字串訊息="你們已經是朋友"
            contentString = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ACCEPT_FRIEND_FAILURE_2");
        //結果等於3
        else if (result == 3)
            //結果為3朋友的請求字串訊息="對不起，你朋友名單已滿"
            contentString = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ACCEPT_FRIEND_FAILURE_3");


        //等待面板隱藏
        Main.HideWaitingPanel();
        //彈跳面板顯示朋友的請求字串訊息
        Main.ShowPopUpBox(contentString);
    }
    /// <summary>
    /// 玩家刪除朋友
    /// </summary>
    /// <param name="bNotify"></param>
    /// <param name="target_id"></param>
    public override void CB_DeleteFriend(bool bNotify, uint target_id)
    {   
        //如果可以收到通知
        if (bNotify)
        {   
            //成功訊息="對方被你排除掉"
            string contentString = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_DELETE_FRIEND_SUCCESS");
            //目標等於0
            if (target_id == 0)
                //訊息="尋找朋友排除失敗"
                contentString = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_DELETE_FRIEND_FAILURE");
            //等待面板隱藏
            Main.HideWaitingPanel();
            //彈跳視窗秀出訊息
            Main.ShowPopUpBox(contentString);

        }
        //好友面板　刪除朋友　目標id
        Main.gUIManager.panelFriendList.FriendDeleted(target_id);

    }
    /// <summary>
    /// 章節獎勵
    /// </summary>
    /// <param name="chapterID"></param>
    /// <param name="partner_id"></param>
    /// <param name="item_id"></param>
    public override void CB_ChapterRewards(UInt32 chapterID, UInt32 partner_id, UInt32 item_id)
    {   
        //調用章節為完成秀出獎勵
        Main.SetChapterCompleteAnim(chapterID, partner_id, item_id);
        
        //到達此章節時需要顯示評價指示
        UInt32 dillamaTwostartNum = 6001000;
        // Only the chapter ID held in this constant sets needReviewIndicate; the flag then stays
        // set until Reset clears it.
        if (chapterID == dillamaTwostartNum)
        {
            needReviewIndicate = true;           
        }        
    }
    /// <summary>
    /// 同步好友套組
    /// </summary>
    /// <param name="friendGrp"></param>
    public override void CB_SynFriendGrp(NetGroup friendGrp)
    {   
        //如果好友陣列長度>0
        if (friendGrp.GetCount() > 0)
        {   
            //進行好友列表執行陣列按排
            for (int i = 0; i < friendGrp.GetCount(); i++)
            {   
                //好友=查看好友陣列
                RTPFriend friend = (RTPFriend)friendGrp.GetChild(i);
                
                //好友列表持有 此好友ID
                if (sFriendMap.ContainsKey(friend.UID))
                {   
                    //好友列表移除此好友ID
                    sFriendMap.Remove(friend.UID);
                }

                //好友列表 加入 好友ID對應到好友
                sFriendMap.Add(friend.UID, friend);
            }
            //如果好友面板存在
            if (Main.gUIManager.panelFriendList)
            {   
                //設定好友名單
                Main.gUIManager.panelFriendList.setupFriendList();
            }
        }
    }

    /// <summary>
    /// 動作錯誤
    /// </summary>
    /// <param name="iActionType">動作型態</param>
    /// <param name="iErrorKey">錯誤鍵</param>
    public override void CB_ActionError(ushort iActionType, ushort iErrorKey)
    {
        //如果等待面板存在
        if (Main.gUIManager.panelWait != null)
        {   
            //隱藏等待面板
            Main.HideWaitingPanel();
        }
        //如果動作型態=1
        if (iActionType == 1)
        {   
            //如果錯誤鍵=1
            if (iErrorKey == 1)
            {
                //提示訊息="角色精力不足!"
                Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ACTION_ERROR_1"));
            }   
            //如果錯誤鍵=2
            else if (iErrorKey == 2)
            {   
                //提示訊息="角色食物不足!"
                Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ACTION_ERROR_2"));
            }
            //如果任務面板開啟且有進行中的任務
            if (Main.gUIManager.panelMissionGO.activeSelf && Main.gUIManager.panelMission.curMissionID != 0)
            {   
                //物件任務取消
                Main.gUIManager.panelMission.MissionCancel();
            }//否則如果公會任務頁開啟且有進行中的任務
            else if (Main.gUIManager.panelGuild.pageMission.gameObject.activeSelf && Main.gUIManager.panelGuild.pageMission.curMissionID != 0)
            {   
                //公會任務取消
                Main.gUIManager.panelGuild.GuildMissionCancel();
            }
        }    //如果動作型態為2
        else if (iActionType == 2)
        {   
            //錯誤鍵=1
            if (iErrorKey == 1)
            {  
                //提示訊息="存儲空間不足!" 
                Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ACTION_ERROR_3"));
            }   //錯誤鍵=2
            else if (iErrorKey == 2)
            {   
                //提示訊息="到達夥伴數量限制上限!" 
                Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ACTION_ERROR_4"));
            }   //錯誤鍵=3
            else if (iErrorKey == 3)
            {   
                //提示訊息="未滿足覺醒條件"
                Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ACTION_ERROR_5"));
            }   //錯誤鍵=4
            else if (iErrorKey == 4)
            {   
                //提示訊息="夥伴激活不足條件!" 
                Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ACTION_ERROR_6"));
            }   //錯誤鍵=5
            else if (iErrorKey == 5)
            {   
                //提示訊息="角色夥伴數量還不足(3個)!"
                Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ACTION_ERROR_7"));   
            }   //錯誤鍵=6
            else if (iErrorKey == 6)
            {   
                //提示訊息="夥伴激活在已經激活的狀態"
                Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ACTION_ERROR_9"));
            }   //錯誤鍵=7
            else if (iErrorKey == 7)
            {   
                //提示訊息="夥伴為隊長無法被激活"
                Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ACTION_ERROR_10"));
            }   //錯誤鍵=8
            else if (iErrorKey == 8)
            {   
                //提示訊息="座位剩餘不足，無法重新選擇激活夥伴"
                Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ACTION_ERROR_11"));
            }
        }    //如果動作型態=3
        else if (iActionType == 3)
        {   
            //提示訊息="無法執行導致失敗的第二動作"
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ACTION_ERROR_8"));
        }

    }
    /// <summary>
    /// 同步收集列表
    /// </summary>
    /// <param name="collectionID"></param>
    /// <param name="collectionType"></param>
    public override void CB_CollectionList(List<uint> collectionID, List<ushort> collectionType)
    {   
        //執行同步收集陣列的長度
        for (int i = 0; i < collectionType.Count; i++)
        {   
            //如果收集陣列符合夥伴型態
            if (collectionType[i] == 0)
            {   
                //取得表列的夥伴資料
                RTPPartnerCSV partnerData = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(collectionID[i]);
                //如果表列的夥伴存在且尚未收集
                if (partnerData != null && !sPartnerCollection.Contains(partnerData.Char_Display_id))
                {   
                    //夥伴收集卡片數++
                    partnerCardCollectNum++;
                    //夥伴陣列併入display ID
                    sPartnerCollection.Add(partnerData.Char_Display_id);
                }
            }   //否則如果物件尚未收集
            else if (!sItemCollection.Contains(collectionID[i]))
            {   
                //物件收集數++
                itemCardCollectNum++;
                //物件陣列併入物件收集ID
                sItemCollection.Add(collectionID[i]);
            }
        }
    }


    /// <summary>
    /// An iMoneyEarn of zero means no card met the sale conditions; any positive amount is put into
    /// the success message through string.Format.
    /// </summary>
    public override void CB_SellCardResult(uint iMoneyEarn)
    {
        if (iMoneyEarn > 0)
        {   
            //提示訊息字串="成功賣出卡片獲得金錢:{0}"
            string message = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SELL_CARD_MESSAGE_1");
            //替換訊息字串
            message = string.Format(message, iMoneyEarn);
            //彈跳視窗跳出訊息字串
            Main.ShowPopUpBox(message);
        }
        else
        {
            //訊息字串 ="沒有找到任何符合條件的可賣出卡片"
            string message = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SELL_CARD_MESSAGE_2");
            Main.ShowPopUpBox(message);
        }
    }
    /// <summary>
    /// PK對戰結果
    /// </summary>
    /// <param name="iBattleType"></param>
    /// <param name="bIsWin"></param>
    /// <param name="iMoneyChange"></param>
    /// <param name="strEnemyName"></param>
    /// <param name="iRewardItemID"></param>
    public override void CB_PKBattleResult(byte iBattleType, bool bIsWin, uint iMoneyChange, string strEnemyName, UInt32 iRewardItemID, uint renown, uint exp, bool canFightAgain)
    {
        //如果對戰型態是4(公會攻戰)、對戰型態5(PK對戰)
        if (iBattleType == 4 || iBattleType == 5)
        {   
            //不向下執行
            return;
        }

        // Battle types 4 and 5 return above without touching either the result panel or the
        // waiting panel. Every other type sets up and shows the PK result panel, then clears
        // canShowPopup so that Update's level-up box waits.
        Main.gUIManager.panelPKResult.SetupResult(iBattleType, bIsWin, iMoneyChange, strEnemyName, iRewardItemID, renown, exp, canFightAgain);
        Main.gUIManager.panelPKResultGO.SetActive(true);
        Main.gUIManager.panelPKResult.ShowPanel();
		
        //不能顯示彈跳視窗
        Main.gUIManager.canShowPopup = false;
        //獲得物件ID大於0
        if (iRewardItemID > 0)
        {   
            //取的物件在表單上的資訊=讀取物件在表單上的物件資訊
            RTPItemCSV itemData = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(iRewardItemID);
            //如果物件在表單上的物件型態=紙
            if (itemData != null && itemData.Item_type == RTPItemCSV.ITEM_TYPE_PAPER)
            {   
                //秀出獲得物件的堆疊動畫
                Main.StackItemGet(PanelPopupGetItemAnim.ANIM_ITEM_TYPE_STACK_ITEM, iRewardItemID, 1);
            }
        }
        //隱藏等待面板
        Main.HideWaitingPanel();
    }
    /// <summary>
    /// 每日登入獎勵
    /// </summary>
    /// <param name="iRewardID"></param>
    /// <param name="iRewardPartnerID"></param>
    /// <param name="iRewardItemID"></param>
    public override void CB_DailyReward(UInt16 iRewardID, UInt32 iRewardPartnerID, UInt32 iRewardItemID)
    {
        //取的獎勵編號

        m_RewardID = iRewardID;
        //取得獎勵夥伴編號

        m_RewardPartnerID = iRewardPartnerID;
        //取得獎勵物件編號
        m_RewardItemID = iRewardItemID;
        
        //如果每日簽到面板游戲物件存在
        if (Main.gUIManager.panelDayLoginGO != null)
        {   
            //調用秀出本次獎勵(幾級幾號)
            Main.gUIManager.panelDayLogin.SetData(m_RewardID, m_RewardPartnerID, m_RewardItemID);
            //每日簽到面板打開
            Main.gUIManager.panelDayLoginGO.SetActive(true);
        }

    }

    /// <summary>
    /// 購買充值商店東西
    /// </summary>
    /// <param name="CharpshopID"></param>
    /// <param name="IDTypeList"></param>
    /// <param name="IDList"></param>
    public override void CB_BuyItemsInChangeShop(uint CharpshopID, List<uint> IDTypeList, List<uint> IDList)
    {
        //隱藏等待面板
        Main.HideWaitingPanel();
        // The loop scans the map values for the bought product's chargebox_ListID, which is also
        // the key CB_RequestChargeShopList uses, and stops at the first match. If the product is
        // not in the map, no purchase message is shown and no cards are announced, but the sound
        // still plays.
        RTPChargeShop chargeData = null;
        //充值商店套組執行陣列持有物件陣列
        foreach (KeyValuePair<uint, RTPChargeShop> kvp in sChargeShopMap)
        {   //充值物件陣列清單ID=要換的ID
            // The matched product drives both the purchase message and, for chargebox_type 1 only,
            // the bonus cards below: bonus type 1 entries are partner IDs, type 2 entries are item
            // IDs, and other types are ignored.
            if (kvp.Value.chargebox_ListID == CharpshopID)
            {   
                //充值物件陣列
                chargeData = kvp.Value;
                //訊息=0 | 消息字串＋送出字串＋充值物件陣列盒名稱
                string tmpString = "0|" + Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_BUY_SUCCESS") + kvp.Value.chargebox_Name;
                //訊息介面設定訊息
                Main.gUIManager.panelMessage.SetMessage(tmpString);
                break;
            }
        }
		//如果 充值箱類型等於1 並且 獎勵型態陣列存在
        if (chargeData != null && chargeData.chargebox_type == 1 && IDTypeList != null)
        {   
            //執行陣列
            for (int i = 0; i < IDTypeList.Count; ++i)
            {   
                //獎勵型態陣列 陣列i
                uint bonusType = IDTypeList[i];
                //獎勵型態等於1
                if (bonusType == 1)
                {   
                    //呼叫卡片獲得(夥伴，0)
                    Main.CardGet(IDList[i], 0);
                }   //否則獎勵型態等於2
                else if (bonusType == 2)
                {   
                    //呼叫卡片獲得(0，物件陣列)
                    Main.CardGet(0, IDList[i]);
                }

            }
        }
        //叫用播放聲音=聲音檔名
        Main.playSound("Audio/rtp_sfx26");
    }
    /// <summary>
    /// 混合產品
    /// </summary>
    /// <param name="resultType"></param>
    /// <param name="resultID"></param>
    public override void CB_MixProduct(uint resultType, uint resultID)
    {
		//隱藏等待面板
        Main.HideWaitingPanel();
        //如果合成的結果為空
        if (resultID == 0)
        {   
            //秀出彈跳視窗物件提示字串「你損壞了合成所需的材料。」
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_MIX_ITEM_RESULT_1"));
        }
        else
        {   
            //不能顯示彈跳視窗
            Main.gUIManager.canShowPopup = false;
            //調用秀出結果面板
            Main.ShowCompositeResultPanel(resultType, resultID);
        }
    }

    /// <summary>
    /// 同步卡片陣列獎勵
    /// </summary>
    /// <param name="rewardGrp"></param>
    public override void CB_SynCardListRewardGrp(NetGroup rewardGrp)
    {
        // Stores the group reference as it is; Reset sets it back to null, and
        // CopyMapFromOtherPlayer shares it with the copied player.
        cardListRewardGrp = rewardGrp;
    }

    // A card that left its team slot in a sync (partner and item UIDs do not overlap).
    void RestTeamCard(byte teamNo, int slot, uint oldUID, uint newUID)
    {
        RTPPartner partner;
        RTPItem item;
        // A slot that keeps the same UID is left alone, so a sync that changes nothing releases
        // nothing.
        if (oldUID == newUID)
            return;
        // Both maps are tried because a slot array may hold either kind of card; a UID found in
        // neither map, for example a card already deleted, is ignored.
        if (sPartnerMap.TryGetValue(oldUID, out partner))
            partner.SetStatusRest(teamNo, slot);
        if (sItemMap.TryGetValue(oldUID, out item))
            item.SetStatusRest(teamNo, slot);
    }
    /// <summary>
    /// 同步隊伍編排
    /// </summary>
    /// <param name="teamGrp"></param>
    public override void CB_SynTeamFormationGrp(NetGroup teamGrp)
    {   
        //如果隊伍陣列大於0
        if (teamGrp.GetCount() > 0)
        {   
            //秀出隊伍編排員結果
            for (int i = 0; i < teamGrp.GetCount(); i++)
            {   
                //隊伍隊形=隊伍陣列編號i
                RTPTeamFormation teamFormation = (RTPTeamFormation)teamGrp.GetChild(i);
                //隊伍編排陣列持有這個隊伍編號
                if (sTeamFormationMap.ContainsKey(teamFormation.teamNo))
                {   
                    // The synced team is a new object that only claimed its cards: the cards the old
                    // team held in slots that now hold others are released here.
                    RTPTeamFormation oldTeam = sTeamFormationMap[teamFormation.teamNo];
                    // Slots are zero-based in the arrays but passed one-based (s + 1). For
                    // example, if team 2's old partner slot 0 held UID 40 and the new one holds
                    // UID 57, partner 40 is set to rest for team 2, slot 1. A team number seen for
                    // the first time has no old entry, so nothing is released for it.
                    for (int s = 0; s < Common.TEAM_POSITION_MAX; s++)
                    {
                        RestTeamCard(teamFormation.teamNo, s + 1, oldTeam.teamPartner[s], teamFormation.teamPartner[s]);
                        // Weapon, armor and special slots are compared the same way; every old and
                        // new slot array must have at least TEAM_POSITION_MAX entries.
                        RestTeamCard(teamFormation.teamNo, s + 1, oldTeam.teamWeapon[s], teamFormation.teamWeapon[s]);
                        RestTeamCard(teamFormation.teamNo, s + 1, oldTeam.teamArmor[s], teamFormation.teamArmor[s]);
                        RestTeamCard(teamFormation.teamNo, s + 1, oldTeam.teamSpecial[s], teamFormation.teamSpecial[s]);
                    }
                    //隊伍編排陣列移除這個隊伍編號
                    sTeamFormationMap.Remove(teamFormation.teamNo);
                }
                //隊伍編排陣列加入隊伍編號，及隊伍編排封包
                sTeamFormationMap.Add(teamFormation.teamNo, teamFormation);
            }
        }
        //若主夥伴面板存在
        if (Main.gUIManager.panelMainPartner)
        {   
            //調用刷新隊伍編排器
            Main.gUIManager.panelMainPartner.RefreshMenu();
        }
        //若遊戲事件團隊編排委派存在
        if (_gameEventTeamFormationSync != null)
        {   
            //調用遊戲事件編排委派
            _gameEventTeamFormationSync();
        }
    }
    /// <summary>
    /// 取得卡片陣列獎勵
    /// </summary>
    /// <param name="iGroupID"></param>
    /// <param name="iRewardCount"></param>
    /// <param name="iItemType"></param>
    /// <param name="iItemID"></param>
    /// <param name="iItemCount"></param>
    public override void CB_GetCardListReward(uint iGroupID, uint iRewardCount, uint iItemType, uint iItemID, uint iItemCount)
    {   
        //隱藏等待面板
        Main.HideWaitingPanel();
        //獎勵群組大於0
        if (iGroupID > 0)
        {   
            //若物型型態等於1(物件)
            if (iItemType == 1) 
            {   
                //取得物品表單資料
                RTPItemCSV itemData = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(iItemID);
                //如果物件存在
                if (itemData != null)
                {   
                    //如果物品類型等於(紙、堆疊物品、印章)
                    if (itemData.Item_type == RTPItemCSV.ITEM_TYPE_PAPER || itemData.Item_type == RTPItemCSV.ITEM_TYPE_STACK_ITEM || itemData.Item_type == RTPItemCSV.ITEM_TYPE_STAMP)
                    {   
                        //秀出獲得物件取得堆疊物品，物品，道具回合
                        Main.StackItemGet(PanelPopupGetItemAnim.ANIM_ITEM_TYPE_STACK_ITEM, iItemID, iItemCount);
                    }
                    else
                    {   //否則秀出卡片獲得0，道具ID
                        // Card-list rewards use the same type codes as mail attachments: 1 item, 2
                        // partner, 4 money, 7 gems. An item that is not paper, stack or stamp
                        // appears as an item card, and an item missing from the table shows
                        // nothing.
                        Main.CardGet(0, iItemID);
                    }
                }

            }   //否則物件型態等於2
            else if (iItemType == 2)
            {   
                //秀出卡片獲得物品ID，0
                Main.CardGet(iItemID, 0);
            }   //否則如果物品型態等於4
            else if (iItemType == 4)
            {   
                //秀出獲得物件堆棧金錢，0，數量
                Main.StackItemGet(PanelPopupGetItemAnim.ANIM_ITEM_TYPE_MONEY, 0, iItemCount);
            }
            else if (iItemType == 7)
            {
                // Any other iItemType with a positive group ID shows nothing; only an iGroupID of
                // 0 shows the failure message.
                Main.StackItemGet(PanelPopupGetItemAnim.ANIM_ITEM_TYPE_GEM, 0, iItemCount);
            }
        }   //否則訊息跳出「取得卡片列表獎勵失敗」
        else
        {   
            //提示訊息 = 取得卡片列表獎勵失敗
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_REWARD_GOT_FAIL"));      
        }
        
    }

    /// <summary>
    /// 網絡時間測試
    /// </summary>
    /// <param name="iTime"></param>
    /// <param name="iServerTime"></param>
    public override void CB_PingCheck(uint iTime, uint iServerTime)
    {

    }

    /// <summary>
    /// 玩家分享獎賞
    /// </summary>
    /// <param name="iRewardID"></param>
    /// <param name="iRewardPartnerID"></param>
    /// <param name="iRewardItemID"></param>
    public override void CB_ShareReward(UInt16 iRewardID, UInt32 iRewardPartnerID, UInt32 iRewardItemID)
    {   
        //分享獎賞 如果獎勵ID=0
        if (iRewardID == 0)
        { 
            //秀出彈跳視窗物件提示「未能取得今日的分享獎勵」
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SHARE_REWARD_FAIL"));

        }
        else
        {   //否則
            //字串訊息=""
            string rewardNameStr = string.Empty;
            //如果獎勵物件ID大於0
            if (iRewardItemID > 0)
            {   
                //物件=資料物件母陣列取得表單上物件ＩＤ
                RTPItemCSV itemData = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(iRewardItemID);
                //物件不為空
                if (itemData != null)
                {   
                    //獎牌字串訊息=表列物件名字
                    rewardNameStr = itemData.Name;
                }
            }    //否則如果獎勵夥伴ID大於0
            else if (iRewardPartnerID > 0)
            {   
                //夥伴＝夥伴數據資料母陣列取得表單上的夥伴ID
                RTPPartnerCSV partnerData = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(iRewardPartnerID);
                //若夥伴不為空
                if (partnerData != null)
                {   
                    //獎牌字串訊息=表列夥伴暱稱
                    rewardNameStr = partnerData.Char_NickName;
                }
            }   //提示訊息="領取到獎勵"
            // For a nonzero reward ID the prefix message is always shown. The item name takes
            // priority over the partner name, and when neither ID resolves in its table, nothing
            // is appended.
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SHARE_REWARD_GOT") + rewardNameStr);

        }
    }
    /// <summary>
    /// 伺服器教學步驟
    /// </summary>
    /// <param name="iStep"></param>
    public override void CB_PerformNewbieAction(uint iStep)
    {   
        //伺服器教學步驟
        this.ServerTutorialStep = (Int32)iStep;
        //若伺服器教學步驟為0
        if (ServerTutorialStep == 0)
        {
            //教學完成了
            if (Main.gPlayer.TutorialCompleted == true)
            {
                // The step has already been stored before this return, so ServerTutorialStep
                // becomes 0 even when the tutorial was already marked complete and the panel is
                // left alone.
                return;
            }
            //教學面板存在
            if (Main.gUIManager.panelTutorial)
            {   
                //結束教學
                Main.gUIManager.panelTutorial.TutorialComplete();
            }

			//教學完成了為真
            Main.gPlayer.TutorialCompleted = true;
        }
        else
        {   //教學面板存在
            if (Main.gUIManager.panelTutorial)
            {   //重置教學（伺服器教學步驟）
                // Any nonzero step rolls the tutorial panel back to that step and leaves
                // TutorialCompleted unchanged.
                Main.gUIManager.panelTutorial.RollBackTutorial(ServerTutorialStep);
            }
        }
    }

    /// <summary>
    /// Forwards every ranking argument unchanged to the rank list panel; nothing is stored on the
    /// player.
    /// </summary>
    public override void CB_GetRankingList(byte iType, uint iCurRanking, uint iLastUpdateTime, uint iRanking, uint iTotalSize, NetGroup rankGroup)
    {
        Main.gUIManager.panelRankList.SetupList(iType, iCurRanking, iLastUpdateTime, iRanking, iTotalSize, rankGroup);
    }

    public override void CB_GetReviewReward(bool bSuccess)
    {
       
    }
    /// <summary>
    /// Failure does nothing. On success, every quest the quest table lists for the chapter is reset
    /// on the mission panel, skipping null table rows and quests that have no row on the panel.
    /// </summary>
    public override void CB_ResetStoryChapter(uint iChapterID,bool bSuccess)
    {
        if (bSuccess)
        {
            List<RTPQuestCSV> questList = Main.gGlobal.gCSVManager.m_rtpQuestData.GetQuestInfoList(iChapterID);
            for (int i = 0; i < questList.Count; ++i)
            {
                RTPQuestCSV questData = questList[i];
                if (questData == null)
                    continue;
                MissionDetial missionDetail = Main.gUIManager.panelMission.GetMissionDetail(questData.Quest_Id);
                if (missionDetail == null)
                    continue;
                missionDetail.ResetStoryQuest();
            }
        }
    }
    /// <summary>
    /// A full list clears both enemy maps first, so it replaces them; a partial list only updates
    /// the enemies it carries and may trigger the strong-enemy announcement.
    /// </summary>
    public override void CB_RandomEnemyList(NetGroup reGroup,bool bIsFullList)
    {
        if (bIsFullList)
        {
			//已完成的強者地圖被清空
            sCompletedEnemyMap.Clear();
            //處理中的強者地圖被清空
            sProcessingEnemyMap.Clear();
        }
		//執行強者陣列
        for (int i = 0; i < reGroup.GetCount(); ++i)
        {   
            //強者=強者陣列ＩＤ
            RTPRandomEnemy enemy = (RTPRandomEnemy)reGroup.GetChild(i);
            
            //戰鬥狀態為2或3
            bool bIsCompleted = enemy.battleState == 2 || enemy.battleState == 3;

            // Battle states 2 and 3 count as completed. Completed enemies are keyed by acctID and
            // pending ones by UID, so a completed entry replaces any earlier completed entry from
            // the same account and drops the enemy's UID from the processing map. For example, an
            // enemy with UID 9 arriving in state 3 leaves sProcessingEnemyMap without key 9 and is
            // stored in sCompletedEnemyMap under its acctID.
            if (bIsCompleted)
            {
                //如果已完成的隨機魔物字典裡包含這個強者帳號ID
                if (sCompletedEnemyMap.ContainsKey(enemy.acctID))
                {   
                    //移除這個帳號ID
                    sCompletedEnemyMap.Remove(enemy.acctID);
                }
                //已完成的強者地圖加入強者帳號ＩＤ，強者
                sCompletedEnemyMap.Add(enemy.acctID, enemy);
                //如果隨機魔物字典裡面包含這個強者id
                if (sProcessingEnemyMap.ContainsKey(enemy.UID))
                {
					//進程的強者地圖移除強者編號
                    sProcessingEnemyMap.Remove(enemy.UID);
                }
            }
            else
            {
                //如果是處理中的強者地圖包含這個強者ＩＤ
                if (sProcessingEnemyMap.ContainsKey(enemy.UID))
                {
					//移除強者編號
                    sProcessingEnemyMap.Remove(enemy.UID);
                }
                //加入持有這個強者編號
                sProcessingEnemyMap.Add(enemy.UID, enemy);
            }

            //不是同步完整個隨機魔物陣列.
            //強者的戰鬥狀態為0
            //強者的目前血量等於最大血量 並且
            //強者的帳號ID等於玩家的帳號ＩＤ             
            if (!bIsFullList && enemy.battleState == 0 && enemy.curHp == enemy.maxHp && enemy.acctID == gAccount.UID)
            {        
                //呼叫強者來襲
                Main.SetStrongEnemyAnim(enemy.enemyID, enemy.level);
                //秀出強者的詳細資訊
                Main.gUIManager.panelBossDetail.InitWithData(enemy, false);
            }
        }

        //如果強者列表面板游戲物件存在
        if (Main.gUIManager.panelBossList)
        {   //重設設定強者的列表介面
            // The boss list panel is rebuilt once, after all enemies are stored, rather than once
            // per enemy.
            Main.gUIManager.panelBossList.SetupList();
        }
    }
    /// <summary>
    /// 取得強者中的細節
    /// </summary>
    /// <param name="iRandomEnemyUID"></param>
    /// <param name="reRecordGroup"></param>
    public override void CB_GetRandomEnemyDetail(uint iRandomEnemyUID, NetGroup reRecordGroup)
    {
        //強者細節面板存在並開啟
        if (Main.gUIManager.panelBossDetail && Main.gUIManager.panelBossDetailGO.activeSelf)
        {   
            //設定攻擊記錄表(強者UID、強者攻擊記錄)
            Main.gUIManager.panelBossDetail.SetupHitList(iRandomEnemyUID, reRecordGroup);
        }
    }
    /// <summary>
    /// 進行攻擊的魔物(攻擊的魔物的ＵＩＤ，結果)
    /// </summary>
    /// <param name="iRandomEnemyUID"></param>
    /// <param name="iResult"></param>
    public override void CB_DoAttackRandomEnemy(uint iRandomEnemyUID, byte iResult)
    {   
        //隱藏等待面板
        Main.HideWaitingPanel();
        //如果結果等於1
        if (iResult == 1)
        {   //顯示字串
            // Results 1, 2 and 4 show their message and close an open boss detail panel; 3, 5 and
            // 6 only show a message; any other result, 0 included, does nothing beyond hiding the
            // waiting panel.
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_BOSS_ATTACK_MESSAGE_1"));
            //如果魔王詳細面板存在並開啟
            if (Main.gUIManager.panelBossDetail && Main.gUIManager.panelBossDetailGO.activeSelf)

            {   //隱藏面板
                Main.gUIManager.panelBossDetail.HidePanel();
            }
        }    //否則如果結果等於2
        else if (iResult == 2)
        {   //顯示字串
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_BOSS_ATTACK_MESSAGE_2"));
            //如果魔王詳細面板存在並開啟
            if (Main.gUIManager.panelBossDetail && Main.gUIManager.panelBossDetailGO.activeSelf)
            {   //隱藏面板
                Main.gUIManager.panelBossDetail.HidePanel();
            }
        }   //否則如果結果等於3
        else if (iResult == 3)
        {   //顯示字串
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_BOSS_ATTACK_MESSAGE_3"));
        }   //否則如果結果等於4
        else if (iResult == 4)
        {   //秀出字串
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_BOSS_ATTACK_MESSAGE_4"));
            //如果魔王詳細面板存在並開啟
            if (Main.gUIManager.panelBossDetail && Main.gUIManager.panelBossDetailGO.activeSelf)
            {   //隱藏面板
                Main.gUIManager.panelBossDetail.HidePanel();
            }
        }    //否則如果結果等於5
        else if (iResult == 5)
        {   //秀出字串，不滿足挑戰配置
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_BOSS_ATTACK_MESSAGE_5"));
        }    //否則如果結果=6
        else if (iResult == 6)
        {   //秀出字串，激活次數不夠
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_BOSS_ATTACK_MESSAGE_6"));
        }
    }

    public override void CB_SafeLockCard(byte iResult, uint uid, byte cardType, bool bLock)
    {
        //若結果為1
        if (iResult == 1)
        {   //顯示卡．ＵＩＤ，有否
            // Result 1 means the lock change succeeded, and bLock tells whether the card is now
            // locked; both outcomes are only logged.
            Debug.Log("Card UID = " + uid + " is " + (bLock ? "locked" : " unlocked"));
        }   //否則顯示鎖卡不成功
        else
        {
            Debug.Log("Card UID = " + uid + " safe lock failure");
        }
    }
    public override void CB_RefreshGMoney()
    {
    }

    //同步沒有公會
    public override void CB_SynNoGuild()
    {
        // The popup-wait flag is set only when a guild object was held; gGuild itself is not
        // changed here.
        if (gGuild != null)
        {
            Main.isNoGuildPopupWait = true;
        }
    }
    //更改自己公会的详细讯息
    public override void CB_SynGuild(NetObject pGuild)
    {
        // The cast throws InvalidCastException for an object that is not an RTPGuild. Update
        // starts counting down this guild's effect, BP and war timers on its next whole-second
        // tick.
        gGuild = (RTPGuild)pGuild;

        // panelGuildGO is compared against null, so the guild panel is reinitialised whenever its
        // game object exists, whether active or not.
        if (Main.gUIManager.panelGuildGO != null)
        {
            Main.gUIManager.panelGuild.InitPanel();
        }
    }
    //更改自己公会的成员讯息
    public override void CB_SynGuildMember(byte iType, NetGroup memberGrp)
    {
        //0=重新載入
        if (iType == 0)
        {
            // iType 0 reloads: the map is cleared here, and after the loop the member list and the
            // guard list panels are rebuilt in full. iType 1 adds members, iType 2 deletes them,
            // and any other value updates entries without per-member panel calls.
            sGuildMemberMap.Clear();
        }

        for (int index = 0; index < memberGrp.GetCount(); index++)
        {
            RTPGuildMember upGuildMember = (RTPGuildMember)memberGrp.GetChild(index);
            // Any stored entry for the member is removed first, so the later Add cannot hit a
            // duplicate key and a deleted member leaves no entry behind.
            if (sGuildMemberMap.ContainsKey(upGuildMember.memberUID))
            {
                sGuildMemberMap.Remove(upGuildMember.memberUID);
            }
            //2=刪除
            if (iType != 2)
            {
                //2=會長
                if (upGuildMember.post == 2)
                {
                    // A member arriving with post 2 supplies the guild's leader name and UID; post
                    // 1 does the same for the assistant below.
                    gGuild.leaderName = upGuildMember.nickName;
                    gGuild.leaderUID = upGuildMember.memberUID;
                    if (Main.gUIManager.panelGuild != null)
                    {
                        Main.gUIManager.panelGuild.GuildLeaderUpdate(upGuildMember.nickName);
                    }
                }
                //1=副會長
                if (upGuildMember.post == 1)
                {
                    gGuild.assistantName = upGuildMember.nickName;
                    gGuild.assistantUID = upGuildMember.memberUID;
                    if (Main.gUIManager.panelGuild != null)
                    {
                        Main.gUIManager.panelGuild.GuildAssistantUpdate(upGuildMember.nickName);
                    }
                }

                // This player's own row supplies guildPost and guildContribution, so those fields
                // follow every member sync that is not a delete.
                if (upGuildMember.memberUID == gAccount.UID)
                {
                    guildPost = upGuildMember.post;
                    guildContribution = upGuildMember.resource;
                }
            }
            // Per-member panel calls run only for adds and deletes; a reload relies on the full
            // rebuild after the loop instead.
            if (Main.gUIManager.panelGuild != null)
            {
                //1=新增
                if (iType == 1)
                {
                    Main.gUIManager.panelGuildSelectGuardList.AddMember(upGuildMember);
                    Main.gUIManager.panelGuild.GuildAddMember(upGuildMember);
                }
                else if (iType == 2)
                {
                    Main.gUIManager.panelGuild.GuildDeleteMember(upGuildMember.memberUID);
                    Main.gUIManager.panelGuildSelectGuardList.DeleteMember(upGuildMember.memberUID);
                }
            }

            if (iType == 2)
            {
                sGuildMemberMap.Remove(upGuildMember.memberUID);
            }
            else
            {
                sGuildMemberMap.Add(upGuildMember.memberUID, upGuildMember);
            }

            if (iType == 2)
            {
                // Deleting a member whose post is 2 or 1 clears the matching leader or assistant
                // name and UID, judged from the post value carried in the delete message.
                if (upGuildMember.post == 2)
                {
                    gGuild.leaderName = string.Empty;
                    gGuild.leaderUID = 0;
                    if (Main.gUIManager.panelGuild != null)
                    {
                        Main.gUIManager.panelGuild.GuildLeaderUpdate(string.Empty);
                    }
                }
                if (upGuildMember.post == 1)
                {
                    gGuild.assistantName = string.Empty;
                    gGuild.assistantUID = 0;
                    if (Main.gUIManager.panelGuild != null)
                    {
                        Main.gUIManager.panelGuild.GuildAssistantUpdate(string.Empty);
                    }
                }
            }
        }
        if (iType == 0)
        {
            if (Main.gUIManager.panelGuild != null)
            {
                Main.gUIManager.panelGuild.SetupGuildMemberList();
            }
            if (Main.gUIManager.panelGuildSelectGuardList)
            {
                Main.gUIManager.panelGuildSelectGuardList.SetupList();
            }
        }
    }
    //更改自己公会的物品讯息
    public override void CB_SynGuildItemList(List<UInt32> itemIDVec, List<UInt32> coolDownVec)
    {
        // Cooldowns arrive in a list parallel to itemIDVec by index; each pair replaces any stored
        // cooldown for that item, and items absent from the message keep their old entries.
        for (int index = 0; index < itemIDVec.Count; index++)
        {
            if (sGuildItemHisMap.ContainsKey(itemIDVec[index]))
            {
                sGuildItemHisMap.Remove(itemIDVec[index]);
            }
            sGuildItemHisMap.Add(itemIDVec[index], coolDownVec[index]);
        }
    }
    //公會派隊失敗
    public override void CB_GuildDoQuest(byte result)
    {
        // A failed guild dispatch cancels the guild mission selection and reuses the regular quest
        // failure message.
        Main.HideWaitingPanel();
        Main.gUIManager.panelGuild.GuildMissionCancel();
        Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_DO_QUEST_FAIL"));
    }
    //派队结束后收到的奖惩说明
    public override void CB_GuildQuestRewards(uint guildExp, uint bonusGuildExp, UInt32 partner_id, UInt32 item_id, byte rewardType)
    {
        // The guild panel receives the full reward first; the message line below uses a template
        // with a different fixed first field and three slots.
        Main.gUIManager.panelGuild.GuildMissionRewardReceive(guildExp, bonusGuildExp, partner_id, item_id, rewardType);

        // Nonzero values are color-tagged the same way as in CB_Rewards before they fill the three
        // slots.
        string message = "2|{0}|{1}|{2}";

        string decExp = guildExp > 0 ? "[00DD00]" + guildExp.ToString() + "[-]" : guildExp.ToString();
        string boundsDecExp = bonusGuildExp > 0 ? "[00DD00]" + bonusGuildExp.ToString() + "[-]" : bonusGuildExp.ToString();
        string decMoney = guildExp > 0 ? "[00DD00]" + guildExp.ToString() + "[-]" : guildExp.ToString();

        message = string.Format(message, decExp, boundsDecExp, decMoney);

        Main.gUIManager.panelMessage.SetMessage(message);
        if (item_id > 0)
        {
            RTPItemCSV itemData = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(item_id);
            // A reward item missing from the item table ends the method here, after the message
            // line has already been shown.
            if (itemData == null)
                return;
            // Paper and stack items use the stack-item animation and element items the element
            // animation, each with a count of 1; other item types show no animation.
            if (itemData.Item_type == RTPItemCSV.ITEM_TYPE_PAPER || itemData.Item_type == RTPItemCSV.ITEM_TYPE_STACK_ITEM)
            {
                Main.StackItemGet(PanelPopupGetItemAnim.ANIM_ITEM_TYPE_STACK_ITEM, item_id, 1);
            }
            else if (itemData.Item_type == RTPItemCSV.ITEM_TYPE_ELEMENT)
            {
                Main.StackItemGet(PanelPopupGetItemAnim.ANIM_ITEM_TYPE_ELEMENT, item_id, 1);
            }
        }
    }


    /// <summary>
    /// Result 0 closes the create panel if it is open. Codes 1 to 4 pick specific message keys, any
    /// other nonzero code keeps the generic key, and the waiting panel is hidden either way.
    /// </summary>
    public override void CB_GuildCreate(byte iResult)
    {
        //0=成功
        if (iResult == 0)
        {
            if (Main.gUIManager.panelGuildCreateGO.activeSelf)
            {
                Main.gUIManager.panelGuildCreate.HidePanel();
            }
        }
        else
        {
            string errString = "MSG_GUILD_ACTION_ERROR_1";
            //1=金錢不足
            if (iResult == 1)
            {
                errString = "MSG_GUILD_ACTION_ERROR_2";
            }
            //2=已加入公會
            else if (iResult == 2)
            {
                // Code 2 picks one of two messages depending on whether this client currently
                // holds a guild object.
                if (gGuild != null)
                {
                    errString = "MSG_GUILD_ACTION_ERROR_4";
                }
                else
                {
                    errString = "MSG_GUILD_ACTION_ERROR_3";
                }
            }
            //3=公會已存在
            else if (iResult == 3)
            {
                errString = "MSG_GUILD_ACTION_ERROR_5";
            }
            //4=公會名稱無效
            else if (iResult == 4)
            {
                errString = "MSG_GUILD_ACTION_ERROR_6";
            }
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get(errString));
        }
        Main.HideWaitingPanel();
    }
    /// <summary>
    /// The search result goes to whichever of the two guild panels is active, both if both are, and
    /// is dropped when neither is.
    /// </summary>
    public override void CB_GuildSearch(UInt32 iRank, UInt32 iTotalSize, NetGroup guildGrp, UInt32 iCurApplyUID)
    {
        if (Main.gUIManager.panelGuildGO.activeSelf)
        {
            Main.gUIManager.panelGuild.GuildSearchResult(iRank, iTotalSize, guildGrp);
        }
        if (Main.gUIManager.panelGuildListGO.activeSelf)
        {
            Main.gUIManager.panelGuildList.SetupList(iRank, iTotalSize, guildGrp, iCurApplyUID);
        }
    }
    public override void CB_GuildApply(byte iResult)
    {
        if (Main.gUIManager.panelGuildGO.activeSelf)
        {
            Main.gUIManager.panelGuild.GuildApplyReply(iResult);
        }
    }
    public override void CB_GuildHistory(UInt32 iLastMsgNo, NetGroup histGrp)
    {
        // History is applied only while the guild panel exists and is active.
        if (Main.gUIManager.panelGuild != null && Main.gUIManager.panelGuildGO.activeSelf)
        {
            Main.gUIManager.panelGuild.GuildHistoryUpdate(iLastMsgNo, histGrp);
        }
    }
    /// <summary>
    /// Only a successful result with action 1 or 0 removes the applicant, shows the matching
    /// message and closes the join request popup if it is open; a success with any other action
    /// does nothing, and any failure shows the generic guild error.
    /// </summary>
    public override void CB_GuildMemberFunction(UInt32 iTargetID, byte iAction, byte iResult)
    {
        //0=成功
        if (iResult == 0)
        {
            //1=接受申請
            if (iAction == 1)
            {
                Main.gUIManager.panelGuild.GuildRemoveApplicant(iTargetID);
                Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GUILD_PAGE_APPLICANT_ACCEPT_APPLICANT"));
                if (Main.gUIManager.panelGuildJoinRequestPopGO.activeSelf)
                {
                    Main.gUIManager.panelGuildJoinRequestPop.HidePanel();
                }
            }
            //0=拒絕申請
            else if (iAction == 0)
            {
                Main.gUIManager.panelGuild.GuildRemoveApplicant(iTargetID);
                Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GUILD_PAGE_APPLICANT_REJECT_APPLICANT"));
                if (Main.gUIManager.panelGuildJoinRequestPopGO.activeSelf)
                {
                    Main.gUIManager.panelGuildJoinRequestPop.HidePanel();
                }
            }
        }
        else
        {
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GUILD_ACTION_ERROR_1"));
        }
    }
    public override void CB_GuildEditInfoMsg(byte iResult)
    {
        // Success closes whichever of the announcement and description editors is open; any
        // failure shows the generic guild error.
        if (iResult == 0)
        {
            if (Main.gUIManager.panelGuildModifyAnnoGO.activeSelf)
            {
                Main.gUIManager.panelGuildModifyAnno.HidePanel();
            }
            if (Main.gUIManager.panelGuildModifyDescGO.activeSelf)
            {
                Main.gUIManager.panelGuildModifyDesc.HidePanel();
            }
        }
        else
        {
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GUILD_ACTION_ERROR_1"));
        }
    }
    public override void CB_GuildEditPost(byte iResult)
    {
        // Failures are reported only while the guild panel is active, and success shows nothing.
        if (Main.gUIManager.panelGuildGO.activeSelf && iResult != 0)
        {
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GUILD_ACTION_ERROR_1"));
        }
    }
    public override void CB_GuildSendChatMsg(byte iType, List<UInt32> timeVec, List<string> nameVec, List<string> msgVec)
    {
        // Chat updates pass through whenever the guild panel exists; the time, name and message
        // lists are forwarded unchanged.
        if (Main.gUIManager.panelGuild != null)
        {
            Main.gUIManager.panelGuild.GuildBBSUpdate(iType, timeVec, nameVec, msgVec);
        }
    }

    public override void CB_GuildItemBuy(byte iResult, uint iItemID, List<uint> IDTypeList, List<uint> IDList, uint coolDown)
    {
        Main.HideWaitingPanel();
        // On success every granted bonus is announced: type 1 entries are partner cards and type 2
        // entries are items, where items with table type 4 or higher use the stack-item animation
        // and lower types an item card. The bought item's cooldown then replaces any stored one,
        // and the store row is updated.
        if (iResult == 0)
        {
            for (int index = 0; index < IDTypeList.Count; ++index)
            {
                uint bonusType = IDTypeList[index];
                //1=夥伴
                if (bonusType == 1)
                {
                    Main.CardGet(IDList[index], 0);
                }
                //2=物件
                else if (bonusType == 2)
                {
                    RTPItemCSV item = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(IDList[index]);
                    if (item != null)
                    {
                        if (item.Item_type >= 4)
                        {
                            Main.StackItemGet(PanelPopupGetItemAnim.ANIM_ITEM_TYPE_STACK_ITEM, IDList[index], 1);
                        }
                        else
                        {
                            Main.CardGet(0, IDList[index]);
                        }
                    }
                }
            }

            Main.playSound("Audio/rtp_sfx26");

            if (sGuildItemHisMap.ContainsKey(iItemID))
            {
                sGuildItemHisMap.Remove(iItemID);
            }

            // This is the same map CB_SynGuildItemList fills, so a later list sync can overwrite
            // this cooldown.
            sGuildItemHisMap.Add(iItemID, coolDown);

            if (Main.gUIManager.panelGuild != null)
            {
                Main.gUIManager.panelGuild.GuildUpdateStoreItem(iItemID, coolDown);
            }
        }
        else
        {
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GUILD_ACTION_ERROR_1"));
        }
    }
    public override void CB_GuildGetApplyList(NetGroup applyGrp)
    {
        if (Main.gUIManager.panelGuildGO.activeSelf)
        {
            Main.gUIManager.panelGuild.GuildApplyListUpdate(applyGrp);
        }
    }
    public override void CB_GuildActivateBuff(byte iResult)
    {
        // The waiting panel is hidden before the result is checked; only a nonzero result shows
        // anything.
        Main.HideWaitingPanel();
        if (iResult == 0)
        {
        }
        else
        {
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GUILD_ACTION_ERROR_1"));
        }
    }
    public override void CB_GuildRerollBuff(byte iResult)
    {
        Main.HideWaitingPanel();
        if (iResult == 0)
        {
        }
        else
        {
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GUILD_ACTION_ERROR_1"));
        }
    }
    public override void CB_GuildChangeDefPost(byte iResult)
    {
        // Success hides the guard list panel if it is open; failure shows the generic guild error.
        if (iResult == 0)
        {
            if (Main.gUIManager.panelGuildSelectGuardListGO.activeSelf)
            {
                Main.gUIManager.panelGuildSelectGuardList.hidePanel();
            }
        }
        else
        {
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GUILD_ACTION_ERROR_1"));
        }
    }
    public override void CB_GuildGetBattleTargetList(NetGroup pTargetGuildList)
    {
        if (Main.gUIManager.panelGuildTargetListGO.activeSelf)
        {
            Main.gUIManager.panelGuildTargetList.SetupList(pTargetGuildList);
        }
    }
    public override void CB_GuildDeclareBattle(byte iResult)
    {
        // Declare-battle results are shown only while the guild panel is active. Codes 1 to 4 map
        // to specific messages and other nonzero codes keep the generic one; on success, the
        // confirm panel and the target list panel each close if open.
        if (Main.gUIManager.panelGuildGO.activeSelf)
        {
            if (iResult != 0)
            {
                string errString = "MSG_GUILD_ACTION_ERROR_1";
                if (iResult == 1)
                {
                    errString = "MSG_GUILD_ACTION_ERROR_10";
                }
                else if (iResult == 2)
                {
                    errString = "MSG_GUILD_ACTION_ERROR_11";
                }
                else if (iResult == 3)
                {
                    errString = "MSG_GUILD_ACTION_ERROR_12";
                }
                else if (iResult == 4)
                {
                    errString = "MSG_GUILD_ACTION_ERROR_13";
                }
                Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get(errString));
            }
            else
            {
                if (Main.gUIManager.panelGuildConfirmWarGO.activeSelf)
                    Main.gUIManager.panelGuildConfirmWar.HidePanel();
                if (Main.gUIManager.panelGuildTargetListGO.activeSelf)
                    Main.gUIManager.panelGuildTargetList.HidePanel();
            }
        }
        // Hidden whatever the panel state or result.
        Main.HideWaitingPanel();
    }
    public override void CB_GuildBattleAttack(byte iResult, uint iResGet)
    {
        // On success, the resource gain iResGet is formatted into the battle-end text and shown as
        // a message line with a fixed first field. Codes 1 to 3 choose specific errors, and other
        // codes the generic one.
        if (iResult == 0)
        {
            Main.HideWaitingPanel();
            string message = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GUILD_PAGE_WAR_STRONGHOLD_BATTLE_END");
            message = "0|" + string.Format(message, iResGet.ToString());
            Main.gUIManager.panelMessage.SetMessage(message);
        }
        else
        {
            string errString = "MSG_GUILD_ACTION_ERROR_1";
            if (iResult == 1)
            {
                errString = "MSG_GUILD_ACTION_ERROR_7";
            }
            else if (iResult == 2)
            {
                errString = "MSG_GUILD_ACTION_ERROR_8";
            }
            else if (iResult == 3)
            {
                errString = "MSG_GUILD_ACTION_ERROR_9";
            }
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get(errString));
            Main.HideWaitingPanel();
        }
    }
    public override void CB_GuildGetBattleHistory(NetGroup battleHistoryGrp)
    {
        if (Main.gUIManager.panelGuildGO.activeSelf)
        {
            Main.gUIManager.panelGuild.GuildBattleHistoryUpdate(battleHistoryGrp);
        }
    }
    public override void CB_GetHelper(List<uint> helperIDVec, List<string> helperNameVec, List<uint> helperCharacterIDVec, uint iGeneralSkill)
    {
        // Helper lists are applied only while the boss help panel exists and is active; otherwise
        // the reply is dropped.
        if (Main.gUIManager.panelBossHelp != null && Main.gUIManager.panelBossHelpGO.activeSelf)
        {
            Main.gUIManager.panelBossHelp.SetupHelpList(helperIDVec, helperNameVec, helperCharacterIDVec, iGeneralSkill);
        }
    }
    public override void CB_SetEnableDefendTeam(byte iResult)
    {
        //1=設定成功
        if (iResult == 1)
        {
            // Only result 1 shows a reply; any other result is silent.
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_ENABLE_DEFEND_TEAM_REPLY_0"));
        }
    }

    public override void CB_DoChallengeQuest(byte result)
    {
        Main.HideWaitingPanel();
        // Results 0 and 8 show no popup; every result is logged.
        if (result != 0 && result != 8)
        {
            Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHALLENGE_REPLY_0"));
        }
        Debug.Log(String.Format("CB_DoChallengeQuest ({0})",result));
    }

    public override void CB_ChallengeQuestRewards(byte iRewardType, uint iRewardID, uint iRewardCount)
    {
        Main.HideWaitingPanel();
        // Item rewards follow the same rule as card-list rewards: paper, stack and stamp items
        // animate with iRewardCount, and other items show a single item card whatever the count.
        if (iRewardType == RTPChallengeCSV.REWARD_TYPE_ITEM)
        {
            RTPItemCSV itemData = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(iRewardID);
            if (itemData != null)
            {
                if (itemData.Item_type == RTPItemCSV.ITEM_TYPE_PAPER || itemData.Item_type == RTPItemCSV.ITEM_TYPE_STACK_ITEM || itemData.Item_type == RTPItemCSV.ITEM_TYPE_STAMP)
                {
                    Main.StackItemGet(PanelPopupGetItemAnim.ANIM_ITEM_TYPE_STACK_ITEM, iRewardID, iRewardCount);
                }
                else
                {
                    Main.CardGet(0, iRewardID);
                }
            }
        }
        else if (iRewardType == RTPChallengeCSV.REWARD_TYPE_GEM)
        {
            Main.StackItemGet(PanelPopupGetItemAnim.ANIM_ITEM_TYPE_GEM, 0, iRewardCount);
        }
        else if (iRewardType == RTPChallengeCSV.REWARD_TYPE_PARTNER)
        {
            // Partner rewards announce one card per unit of iRewardCount, so a count of 3 calls
            // CardGet three times with the same partner ID and a count of 0 announces nothing.
            for (int i = 0; i < iRewardCount; ++i)
            {
                Main.CardGet(iRewardID, 0);
            }
        }
        Debug.Log(String.Format("CB_ChallengeQuestRewards ({0}, {1}, {2})", iRewardType, iRewardID, iRewardCount));
    }
}
