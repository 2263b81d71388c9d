/// <summary>
/// The first member starts at 1, so the value 0 matches no member.
/// </summary>
public enum RTPEventType
{
	/// <summary>
	/// 紧急系数: 椿拔 
	/// 
	/// 战斗中出现大成功的概率会在基础概率上增加,主要为ATK与DEF卡片的概率
	/// </summary>
    RTPEventType_GreatSuccessUp = 1,
};
