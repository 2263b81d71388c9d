/*
 * Loads skill rows from a CSV file into a private map keyed by Skill_id, filled once by the
 * constructor through ReadCSV. Each row holds a name, a type, attack, hurt and spark effect
 * entries, attack and hurt sounds and a function description. GetRTPSkillData is the only way to
 * read them.
 */
using System.Collections.Generic;

public class RTPSkillData
{
    private Dictionary<uint, RTPSkillCSV> m_RTPSkillDataMap = new Dictionary<uint, RTPSkillCSV>();
    private UIAtlas mAtlas;

    public RTPSkillData(string fileName)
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
        DealWithCSV csvDealWithCSV = new DealWithCSV();
        MyDataTable mydata = csvDealWithCSV.Read(fileName);
        mydata.MoveFirst();
        while (!mydata.IsLineEmpty())
        {
            RTPSkillCSV _RTPSkillCSV = new RTPSkillCSV();
            mydata.Read("Skill_id", out _RTPSkillCSV.Skill_id);
            mydata.Read("Skill_Name", out _RTPSkillCSV.Skill_Name);
            mydata.Read("Skill_Type", out _RTPSkillCSV.Skill_Type);


            mydata.Read("Skill_Effect_Atk", out _RTPSkillCSV.Skill_Effect_Atk);

            mydata.Read("Skill_Effect_Hurt", out _RTPSkillCSV.Skill_Effect_Hurt);

            mydata.Read("Skill_Effect_Spark", out _RTPSkillCSV.Skill_Effect_Spark);

            mydata.Read("Skill_Sound_Atk", out _RTPSkillCSV.Skill_Sound_Atk);
            mydata.Read("Skill_Sound_Hurt", out _RTPSkillCSV.Skill_Sound_Hurt);
            mydata.Read("skill_functionDes", out _RTPSkillCSV.Skill_functionDesc);

            #region
            // A repeated Skill_id is logged and the later row ignored, so the first definition
            // read is the one returned.
            if (m_RTPSkillDataMap.ContainsKey(_RTPSkillCSV.Skill_id))
            {
                Logger.LogMessage("dulpucate key" + _RTPSkillCSV.Skill_id.ToString());

            }
            else
            {
                m_RTPSkillDataMap.Add(_RTPSkillCSV.Skill_id, _RTPSkillCSV);
            }
            #endregion
            mydata.MoveNext();
        }
    }

    /// <summary>
    /// Returns null when the skill id is absent.
    /// </summary>
    public RTPSkillCSV GetRTPSkillData(uint skill_id)
    {
        // ContainsKey guards the indexer, which would otherwise throw KeyNotFoundException for an
        // unknown id.
        if (m_RTPSkillDataMap.ContainsKey(skill_id))
        {
            return m_RTPSkillDataMap[skill_id];
        }
        return null;
    }
}
