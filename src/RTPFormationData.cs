/*
 * Loads formation rows from a CSV file into a public map keyed by formation_id, filled once by the
 * constructor through ReadCSV. Each row becomes one RTPFormationCSV holding nine position cells,
 * stat modifiers, learning terms, level and chapter requirements, and its own load order.
 * GetFormation looks rows up by id and returns null for unknown ids. The atlas is only stored and
 * handed back.
 */
using System.Collections.Generic;

public class RTPFormationData
    {
        public Dictionary<uint, RTPFormationCSV> m_formationDataMap = new Dictionary<uint, RTPFormationCSV>();
        private UIAtlas mAtlas;

        public RTPFormationData(string fileName)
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
                RTPFormationCSV formation= new RTPFormationCSV();
                // Count grows by one for each added row, so this is the zero-based load order: the
                // third row read gets 2. Add below throws on a repeated id, so the indices stay
                // consecutive.
                formation.formation_index = m_formationDataMap.Count;
                mydata.Read("formation_id", out formation.formation_id);
                mydata.Read("formation_Name", out formation.formation_Name);
                // The nine cells fill formation_position as three columns of three. Indices 0 to 2
                // are the back column, 3 to 5 the middle and 6 to 8 the front, each ordered upper,
                // middle, lower.
                mydata.Read("formation_BackUpper", out formation.formation_position[0]);
                mydata.Read("formation_BackMiddle", out formation.formation_position[1]);
                mydata.Read("formation_BackLower", out formation.formation_position[2]);
                mydata.Read("formation_MiddleUpper", out formation.formation_position[3]);
                mydata.Read("formation_MiddleMiddle", out formation.formation_position[4]);
                mydata.Read("formation_MiddleLower", out formation.formation_position[5]);
                mydata.Read("formation_FrontUpper", out formation.formation_position[6]);
                mydata.Read("formation_FrontMiddle", out formation.formation_position[7]);
                mydata.Read("formation_FrontLower", out formation.formation_position[8]);
                mydata.Read("formation_mod_AdAtk", out formation.formation_mod_AdAtk);
                mydata.Read("formation_mod_AdDef", out formation.formation_mod_AdDef);
                mydata.Read("formation_mod_ApDef", out formation.formation_mod_ApDef);
                mydata.Read("formation_mod_SkillEffect", out formation.formation_mod_SkillEffect);
                mydata.Read("formation_mod_mp", out formation.formation_mod_mp);
                mydata.Read("formation_learn_type", out formation.formation_learn_type);
                mydata.Read("formation_learn_value", out formation.formation_learn_value);
                mydata.Read("formation_Description", out formation.formation_Desc);
                mydata.Read("formation_ReqLevel", out formation.formation_request_level);
                mydata.Read("formation_ReqChapterID", out formation.formation_request_chapter);
                // No duplicate check is made here, so a repeated formation_id makes Dictionary.Add
                // throw ArgumentException and the load stops at that row.
                m_formationDataMap.Add(formation.formation_id, formation);
                mydata.MoveNext();
            }
        }

        public RTPFormationCSV GetFormation(uint formation_ID)
        {
            if (m_formationDataMap.ContainsKey(formation_ID))
            {
                return m_formationDataMap[formation_ID];
            }
            return null;
        }
    }
