/*
 * Holds the skill table keyed by skill_id, filled once from a CSV at construction, plus a UIAtlas
 * reference that callers set and read back separately. ReadCSV moves through the table with
 * MoveFirst and MoveNext, copying nineteen named columns of each row into a SkillCSV before adding
 * it to the map. Each getter looks up the id and returns the matching field, or null for text and
 * 0 for numbers when the id is unknown.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillData
{
    private Dictionary<uint, SkillCSV> m_skillDataMap = new Dictionary<uint, SkillCSV>();

    /// <summary>
    /// Stays null until SetAtlas is called; ReadCSV and the getters never touch it.
    /// </summary>
    private UIAtlas mAtlas;

    public SkillData(string fileName)
    {
        ReadCSV(fileName);
    }

    public void SetAtlas(UIAtlas atlas)
    {
        mAtlas = atlas;
    }

    public UIAtlas GetAtlas()
    {
        return mAtlas;
    }

    public void ReadCSV(string fileName)
    {
        DealWithCSV dealWithCSV = new DealWithCSV();
        // Requires the table to exist and have a header line, because a null result from Read
        // reaches MoveFirst directly.
        MyDataTable dataTable = dealWithCSV.Read(fileName);
        dataTable.MoveFirst();
        while (dataTable.IsLineEmpty() == false)
        {
            SkillCSV skill = new SkillCSV();

            // Not every column name matches its field: description fills m_SkillDescription,
            // skill_recover_value fills m_SkillRHP, upgradeitem fills m_UpgradeItem and
            // maxfollowers fills m_Follower, so renaming a column means changing its string here.
            dataTable.Read("skill_id", out skill.m_Index);
            dataTable.Read("skill_type", out skill.m_SkillType);
            dataTable.Read("skill_icon", out skill.m_SkillIcon);
            dataTable.Read("name", out skill.m_SkillName);
            dataTable.Read("description", out skill.m_SkillDescription);
            dataTable.Read("skill_hp", out skill.m_SkillHP);
            dataTable.Read("skill_atk", out skill.m_SkillATK);
            dataTable.Read("skill_def", out skill.m_SkillDEF);
            dataTable.Read("skill_crt", out skill.m_SkillCRT);
            dataTable.Read("skill_eva", out skill.m_SkillEVA);
            dataTable.Read("skill_recover_value", out skill.m_SkillRHP);
            dataTable.Read("skill_cd", out skill.m_SkillCD);
            dataTable.Read("skill_time", out skill.m_SkillTime);
            dataTable.Read("skill_ani", out skill.m_SkillAni);
            dataTable.Read("skill_effect", out skill.m_SkillEffect);
            dataTable.Read("skill_sound", out skill.m_SkillSound);
            dataTable.Read("skill_radius", out skill.m_SkillRadius);
            dataTable.Read("upgradeitem", out skill.m_UpgradeItem);
            dataTable.Read("maxfollowers", out skill.m_Follower);

            // Add throws on a repeated skill_id, including ids loaded by an earlier ReadCSV call
            // on this instance.
            m_skillDataMap.Add(skill.m_Index, skill);
            dataTable.MoveNext();
        }
    }

    /// <summary>
    /// Text getters return null for an unknown id.
    /// </summary>
    public string GetSkillName (uint csvIndex)
    {
        if (m_skillDataMap.ContainsKey(csvIndex))
            return m_skillDataMap[csvIndex].m_SkillName;
        else
            return null;
    }

    public string GetSkillDescription(uint csvIndex)
    {
        if (m_skillDataMap.ContainsKey(csvIndex))
            return m_skillDataMap[csvIndex].m_SkillDescription;
        else
            return null;
    }

    public string GetSkillIcon(uint csvIndex)
    {
        if (m_skillDataMap.ContainsKey(csvIndex))
            return m_skillDataMap[csvIndex].m_SkillIcon;
        else
            return null;
    }

    /// <summary>
    /// For the numeric getters, an unknown id and a stored value of 0 both return 0.
    /// </summary>
    public ushort GetSkillHP(uint csvIndex)
    {
        if (m_skillDataMap.ContainsKey(csvIndex))
            return m_skillDataMap[csvIndex].m_SkillHP;
        else
            return 0;
    }

    public ushort GetSkillATK(uint csvIndex)
    {
        if (m_skillDataMap.ContainsKey(csvIndex))
            return m_skillDataMap[csvIndex].m_SkillATK;
        else
            return 0;
    }

    public ushort GetSkillDEF(uint csvIndex)
    {
        if (m_skillDataMap.ContainsKey(csvIndex))
            return m_skillDataMap[csvIndex].m_SkillDEF;
        else
            return 0;
    }

    public ushort GetSkillCRT(uint csvIndex)
    {
        if (m_skillDataMap.ContainsKey(csvIndex))
            return m_skillDataMap[csvIndex].m_SkillCRT;
        else
            return 0;
    }

    public ushort GetSkillEVA(uint csvIndex)
    {
        if (m_skillDataMap.ContainsKey(csvIndex))
            return m_skillDataMap[csvIndex].m_SkillEVA;
        else
            return 0;
    }

    /// <summary>
    /// Returns whatever the skill_cd column held; no unit or scaling is applied here.
    /// </summary>
    public ushort GetSkillCD(uint csvIndex)
    {
        if (m_skillDataMap.ContainsKey(csvIndex))
            return m_skillDataMap[csvIndex].m_SkillCD;
        else
            return 0;
    }

    public ushort GetSkillTime(uint csvIndex)
    {
        if (m_skillDataMap.ContainsKey(csvIndex))
            return m_skillDataMap[csvIndex].m_SkillTime;
        else
            return 0;
    }

    public string GetSkillAni(uint csvIndex)
    {
        if (m_skillDataMap.ContainsKey(csvIndex))
            return m_skillDataMap[csvIndex].m_SkillAni;
        else
            return null;
    }

    public string GetSkillEffect(uint csvIndex)
    {
        if (m_skillDataMap.ContainsKey(csvIndex))
            return m_skillDataMap[csvIndex].m_SkillEffect;
        else
            return null;
    }

    public string GetSkillSound(uint csvIndex)
    {
        if (m_skillDataMap.ContainsKey(csvIndex))
            return m_skillDataMap[csvIndex].m_SkillSound;
        else
            return null;
    }

    public ushort GetSkillRadius(uint csvIndex)
    {
        if (m_skillDataMap.ContainsKey(csvIndex))
            return m_skillDataMap[csvIndex].m_SkillRadius;
        else
            return 0;
    }

    /// <summary>
    /// Returns uint where the stat getters return ushort; 0 also stands for an unknown id.
    /// </summary>
    public uint GetUpgradeItem(uint csvIndex)
    {
        if (m_skillDataMap.ContainsKey(csvIndex))
            return m_skillDataMap[csvIndex].m_UpgradeItem;
        else
            return 0;
    }

    /// <summary>
    /// Returns the value read from the maxfollowers column, or 0 for an unknown id.
    /// </summary>
    public ushort GetSkillFollow(uint csvIndex)
    {
        if (m_skillDataMap.ContainsKey(csvIndex))
            return m_skillDataMap[csvIndex].m_Follower;
        else
            return 0;
    }
}
