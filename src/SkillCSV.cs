/// <summary>
/// One row of the older skill table (SkillData).
/// </summary>
public class SkillCSV
{
	public uint m_Index;
	public ushort m_SkillType;
	public string m_SkillIcon;
	public string m_SkillName;
	public string m_SkillDescription;
	/// <summary>
	/// The stat, cooldown, time and radius fields are ushort, so they hold only 0 to 65535.
	/// </summary>
	public ushort m_SkillHP;
	public ushort m_SkillATK;
	public ushort m_SkillDEF;
	public ushort m_SkillCRT;
	public ushort m_SkillEVA;
	public ushort m_SkillRHP;
	public ushort m_SkillCD;
	public ushort m_SkillTime;
	public string m_SkillAni;
	public string m_SkillEffect;
	public string m_SkillSound;
	public ushort m_SkillRadius;
	public uint m_UpgradeItem;
	public ushort m_Follower;
}
