/// <summary>
/// Ordered steps of the new-player tutorial, grouped by page: choosing a startup general, missions
/// and the first battle, a market purchase, placing a general and changing formation, intensifying
/// a card with an oblation card, the second battle, compositing with a snatch battle, and the
/// information page. Step values run contiguously from 0 to 59, so each step's successor is its
/// value plus one. None is -1, below every step.
/// </summary>
public enum TutorialState
{
    None = -1,                          // 没有引导
    Select_Startup_General = 0,         // 选择开局预设武将
    To_Mission_Page = 1,                // 跳转到任务页面
    Mission_Induction_Normal = 2,       // 日常任务引导
    Wait_Normal_Mission_Reward = 3,     // 等待领取日常任务奖励
    Mission_Induction_Bonus_Reward = 4, // 从日常转到资源行军任务引导
    Wait_Bonus_Mission_Reward = 5,      // 等待领取资源行军任务奖励
    Mission_List_Induction = 6,         // 任务列表引导
    Mission_Induction_Enemy = 7,        // 选中打仗
    /// <summary>
    /// Begins the first battle's wait pair, 8 and 9. The same start-and-complete pair repeats for
    /// the second battle at 43 and 44 and for the third at 54 and 55.
    /// </summary>
    Wait_First_Battle_Start = 8,

    Wait_First_Battle_Complete = 9,
    Battle_Result_Congratulation = 10,  // 任务奖励跳转到国战播放第一场战斗时候出现的祝贺文字

    To_Market_Page = 11,                // 跳转到市场页面
    Select_Market_General_Tag = 12,     // 选中武将分类文件
    Buy_General_Package = 13,           // 进行轻拂大地购买
    Wait_Market_Buy_Popup_Show = 14,    // 等待购买弹出框出现
    Confirm_Package_Buy = 15,           // 确认轻拂大地购买
    Wait_Card_Get_Anim_Finish = 16,     // 卡牌获取动画播放完毕

    To_First_Page = 17,                 // 跳转到将卡首页
    Select_Position = 18,               // 选择武将职业
    Select_Position_Slot = 19,          // 选中职业槽子
    Select_General = 20,                // 选择武将
    /// <summary>
    /// Last step of the general placement group that begins at To_First_Page, 17.
    /// </summary>
    General_Confirm = 21,

    Select_Formation_Change = 22,       // 选中调兵
    Wait_Formation_Change_Popup_Show = 23,
    Change_Formation = 24,               // 选中阵型
    Formation_Confirm = 25,              // 确认阵型
    Wait_Formation_Change_Popup_Hide = 26,


    To_Intensify_Page = 27,             // 跳转到改造页面
    Select_Main_Card_Slot = 28,         // 选中改造的主体卡牌
    Select_Target_Card = 29,            // 选中改造目标卡牌
    Target_Card_Confirm = 30,
    Wait_System_Oblation = 31,
    Select_Oblation_Card_Slot = 32,     // 选中献祭的卡牌槽子
    Select_Oblation_Card = 33,          // 选中献祭卡牌
    Oblation_Card_Confirm = 34,
    Intensify_Confirm = 35,
    Wait_Intensify_Anim_Finish = 36,       // 等待改造动画完毕
    
    To_Fighting_Page = 37,               // 跳转到作战页面
    Wait_System_Enemy_List = 38,
    Select_Enemy = 39,                   // 选中一个敌人
    Wait_System_Fight_Predict = 40,

    Wait_Fight_Predict_Popup_Show = 41,  // 等待战斗预测时弹出框出现
    Confirm_Fight_Predict = 42,          // 点击确定战斗预测按钮
    Wait_Second_Battle_Start = 43,       // 等待第二场战斗开始
    Wait_Second_Battle_Complete = 44,    // 等待第二场战斗完毕
    
    /// <summary>
    /// Ordered after the second battle completes and before its result is confirmed at 46.
    /// </summary>
    Confirm_Level_Up = 45,                // 是否升级提示
    Confirm_Fight_Result = 46,           // 点击确认第二场战斗按钮
    
    To_Composite_Page = 47,              // 跳转到合成页面
    Select_Composite_Material = 48,      // 选中合成素材
    Wait_System_Target_List = 49,        // 等待系统对战列表
    Select_Snatch_Target = 50,           // 选中抢夺目标

    Wait_System_Snatch_Predict = 51,     // 等待系统夺宝战斗预测
    Wait_Snatch_Predict_Popup_Show = 52,
    Confirm_Snatch_Predict = 53,         // 确认对战预测
    Wait_Third_Battle_Start = 54,        // 等待第三场战斗开始
    Wait_Third_Battle_Complete = 55,     // 等待第三场战斗结束
    Confirm_Snatch_Result = 56,          // 确认战斗结果
    To_Information_Page = 57,            // 跳转到资料页面
    Wait_Information_Close = 58,         // 等待退出资料页面
    /// <summary>
    /// Largest value, one past Wait_Information_Close.
    /// </summary>
    All_Tutorial_Finished = 59,           // 完成所有引导 
}
