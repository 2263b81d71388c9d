using UnityEngine;

/// <summary>
/// One record per round, holding who attacked whom with which skill and how much damage was dealt.
/// </summary>
public struct battleData
{
    public int roundNum;    //回合数
    public int attacker; //攻击方
    public int attackerSkill; //攻击方使用的技能
    public int defenser; //防守方
    public int hurtNum; //伤害值
}
