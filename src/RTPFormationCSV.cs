/// <summary>
/// One formation (RTPFormationData); formation_position holds the nine cells.
/// </summary>
public class RTPFormationCSV
{
	public int formation_index;
	public uint formation_id;
	public string formation_Name;
	/// <summary>
	/// Starts as nine zeros, one per cell, until a loader fills it.
	/// </summary>
	public uint[] formation_position = new uint[9];
	/// <summary>
	/// The modifiers are signed ints, unlike the other numbers here, so a row can hold a negative
	/// one.
	/// </summary>
	public int formation_mod_AdAtk;
	public int formation_mod_AdDef;
	public int formation_mod_ApDef;
	public int formation_mod_SkillEffect;
	public int formation_mod_mp;
	public uint formation_learn_type;
	public uint formation_learn_value;
	public string formation_Desc;
	public uint formation_request_level;
	public uint formation_request_chapter;
}
