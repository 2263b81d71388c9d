/// <summary>
/// One row of the battle skill table (RTPSkillData).
/// </summary>
public class RTPSkillCSV
{
	public uint Skill_id;
	public string Skill_Name;
	public uint Skill_Type;
	public string Skill_Effect_Atk;
	public string Skill_Effect_Hurt;
	public string Skill_Effect_Spark;
	public string Skill_Sound_Atk;
	public string Skill_Sound_Hurt;
	public string Skill_functionDesc;
}
