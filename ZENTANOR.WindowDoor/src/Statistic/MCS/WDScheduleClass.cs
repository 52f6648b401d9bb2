/*
 * Models a schedule column as a header name plus a parameter id, and a level column that keeps two
 * lists of level fields. Level fields move between the ordered m_LevelFields list and
 * m_LevelFieldsSelected. DeleteLevelField moves single fields out to the selected list,
 * IncreaseLevelField puts a field back in sorted place, and the merge and spread methods combine
 * or split entries of the selected list. The delete and increase moves also update the shared
 * WDSCommonData.G_LevelIds. ConvertToString flattens the state into one tagged string built with
 * AddStartTag and AddEndTag.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.WindowDoor.Statistic.MCS
{ 
    public class WDSField
    {
        private int m_ParameterId;
        private string m_HeaderName;
        
        private string m_SumString;
        public string HeaderName
        {
            get { return m_HeaderName; }
            set { m_HeaderName = value; }
        }

        public int ParameterId
        {
            get { return m_ParameterId; }
            set { m_ParameterId = value; }
        }

        /// <summary>
        /// Rebuilt on every read from the current header and id. For header "A" and id 5 it is
        /// "&lt;NameA&lt;ParaID5ParaID/&gt;Name/&gt;".
        /// </summary>
        public string SumString
        {
            get
            {
                string strContent = string.Empty;

                strContent = AddStartTag("Name", m_HeaderName);
                strContent += AddStartTag("ParaID", m_ParameterId.ToString());
                strContent = AddEndTag(strContent, "ParaID");
                strContent = AddEndTag(strContent, "Name");

                return strContent;
            }
        }

        public WDSField(string strHeaderName, int intParameterID)
        {
            m_HeaderName = strHeaderName;
            m_ParameterId = intParameterID;
            m_SumString = AddStartTag("Name", strHeaderName);
            m_SumString += AddStartTag("ParaID", intParameterID.ToString());
            m_SumString = AddEndTag(m_SumString, "ParaID");
        }

        /// <summary>
        /// The parameter id stays at -1, which the sum string then carries as "ParaID-1".
        /// </summary>
        public WDSField(string strHeaderName)
        {
            m_HeaderName = strHeaderName;
            m_ParameterId = -1;
            m_SumString = AddStartTag("Name", strHeaderName);
            m_SumString += AddStartTag("ParaID", m_ParameterId.ToString());
            m_SumString = AddEndTag(m_SumString, "ParaID");
        }

        /// <summary>
        /// Nothing separates the parts, so ("ParaID", "5") gives "&lt;ParaID5".
        /// </summary>
        public static string AddStartTag(string name, string content)
        {
            return MCScheduleRes.StartTag + name + content;
        }

        /// <summary>
        /// Content comes first, so ("x", "Name") gives "xName/&gt;".
        /// </summary>
        public static string AddEndTag(string content, string name)
        {
            return content + name + MCScheduleRes.EndTag;
        }

        /// <summary>
        /// Two fields are equal when their header names compare equal under culture-sensitive
        /// CompareTo. The parameter id is ignored, and a null header on this instance throws.
        /// </summary>
        public override bool Equals(object obj)
        {
            WDSField fieldWD = obj as WDSField;
            if (fieldWD == null)
                return false;

            return m_HeaderName.CompareTo(fieldWD.HeaderName) == 0;
        }

        public override int GetHashCode()
        {            
            return base.GetHashCode();
        }
    }

    public class LevelsScheduleField : WDSField
    {
        /// <summary>
        /// Stays in LevelField order when entries arrive through AutoInsertField or after
        /// SortLevelList.
        /// </summary>
        private List<LevelField> m_LevelFields;
        /// <summary>
        /// Receives the single fields that DeleteLevelField removes and holds merged fields.
        /// IncreaseLevelField takes entries back out of it.
        /// </summary>
        private List<LevelField> m_LevelFieldsSelected;
        /// <summary>
        /// Scratch list that GetAllSingleFields refills.
        /// </summary>
        private List<LevelField> m_AllSingleFields;

        public List<LevelField> LevelFields
        {
            get { return m_LevelFields; }
            set { m_LevelFields = value; }
        }

        public List<LevelField> LevelFieldListSelected
        {
            get { return m_LevelFieldsSelected; }
            set { m_LevelFieldsSelected = value; }
        }       

        public LevelsScheduleField(string strHeaderName, int intParamId)
            : base(strHeaderName, intParamId)
        {
            m_LevelFields = new List<LevelField>();
            m_LevelFieldsSelected = new List<LevelField>();
            m_AllSingleFields = new List<LevelField>();
        }

        /// <summary>
        /// The string becomes the header name, and the parameter id is -1.
        /// </summary>
        public LevelsScheduleField(string sumString)
            : base(sumString)
        {
            m_LevelFields = new List<LevelField>();
            m_LevelFieldsSelected = new List<LevelField>();
            m_AllSingleFields = new List<LevelField>();
        }

        /// <summary>
        /// Each list is rebuilt from new LevelField instances made by the LevelField copy
        /// constructor. Adding or removing entries in the copy therefore leaves the source lists
        /// unchanged.
        /// </summary>
        public LevelsScheduleField(LevelsScheduleField levelsField)
            : base(levelsField.HeaderName, levelsField.ParameterId)
        {
            m_LevelFields = new List<LevelField>();
            foreach (LevelField lF in levelsField.m_LevelFields)
            {
                m_LevelFields.Add(new LevelField(lF));
            }

            m_LevelFieldsSelected = new List<LevelField>();
            foreach (LevelField lFS in levelsField.m_LevelFieldsSelected)
            {
                m_LevelFieldsSelected.Add(new LevelField(lFS));
            }

            m_AllSingleFields = new List<LevelField>();
            foreach (LevelField lp in levelsField.m_AllSingleFields)
            {
                m_AllSingleFields.Add(new LevelField(lp));
            }
        }

        public void AddField(LevelField field)
        {
            InsertField(m_LevelFields.Count, field);
        }

        /// <summary>
        /// A null field is ignored. The index must lie between 0 and the count, or List.Insert
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public void InsertField(int index, LevelField field)
        {
            if (field != null)
            {
                m_LevelFields.Insert(index, field);
            }
        }

        /// <summary>
        /// Inserts before the first entry that compares greater, so the field lands after any equal
        /// entries and a sorted list stays sorted. If the entries order as [a, c], b goes in at
        /// index 1, and 1 is returned.
        /// </summary>
        public int AutoInsertField(LevelField field)
        {
            int insertIndex = m_LevelFields.Count;
            for (int i = 0; i < m_LevelFields.Count; i++)
            {
                if (m_LevelFields[i].CompareTo(field) > 0)
                {
                    insertIndex = i;
                    break;
                }
            }

            m_LevelFields.Insert(insertIndex, field);
            return insertIndex;
        }

        public void RemoveField(LevelField field)
        {
            if (field != null)
            {
                m_LevelFields.Remove(field);
            }
        }

        /// <summary>
        /// Only the single fields under field go to the selected list, not field itself. Each of
        /// them that is still present leaves m_LevelFields, and each one's first level id is
        /// removed from G_LevelIds if it is there.
        /// </summary>
        public void DeleteLevelField(LevelField field)
        {
            if (m_LevelFields.Contains(field))
            {
                m_LevelFields.Remove(field);
            }
           
            List<LevelField> subFields = field.GetAllSingleFields();
            foreach (LevelField childField in subFields)
            {
                if (m_LevelFields.Contains(childField))
                {
                    m_LevelFields.Remove(childField);
                }
                if (!m_LevelFieldsSelected.Contains(childField))
                {
                    m_LevelFieldsSelected.Add(childField);
                }

                if (WDSCommonData.G_LevelIds.Contains(childField.Levels[0]))
                {
                    WDSCommonData.G_LevelIds.Remove(childField.Levels[0]);
                }
            }
        }

        /// <summary>
        /// Returns the index from AutoInsertField. Every level id of the field except -1 is added
        /// to G_LevelIds, at most once.
        /// </summary>
        public int IncreaseLevelField(LevelField field)
        {
            int insertIndex = AutoInsertField(field);
            m_LevelFieldsSelected.Remove(field);

            foreach (int intId in field.Levels)
            {
                if (!WDSCommonData.G_LevelIds.Contains(intId) && intId != -1)
                {
                    WDSCommonData.G_LevelIds.Add(intId);
                }
            }

            return insertIndex;
        }        

        /// <summary>
        /// Both inputs become sub-fields of a new field named NewMergedLevelName. That field
        /// replaces them in the selected list, is appended at its end, and is flagged IsMerged.
        /// </summary>
        public LevelField MergeLevelField(LevelField first, LevelField second)
        {
            first.LevelFieldEqual(second);

            string name = MCScheduleRes.NewMergedLevelName;
            LevelField newField = new LevelField(name, -1, -1, string.Empty, 0);            
            newField.AddLevelField(first);
            newField.AddLevelField(second);

            m_LevelFieldsSelected.Remove(first);
            m_LevelFieldsSelected.Remove(second);
            m_LevelFieldsSelected.Add(newField);

            newField.IsMerged = true;

            return newField;
        }

        /// <summary>
        /// As the two-field overload, for any number of fields: each is added to the merged field
        /// and leaves the selected list.
        /// </summary>
        public LevelField MergeLevelField(List<LevelField> fields)
        {
            string name = MCScheduleRes.NewMergedLevelName;
            LevelField newField = new LevelField(name, -1, -1, string.Empty, 0);
            // An empty list still adds an empty merged field to the selected list.
            for (int i = 0; i < fields.Count; i++)
            {
                newField.AddLevelField(fields[i]);
                m_LevelFieldsSelected.Remove(fields[i]);
            }

            m_LevelFieldsSelected.Add(newField);
            newField.IsMerged = true;

            return newField;
        }

        /// <summary>
        /// Returns every sub-field and removes them and sumfield from the selected list.
        /// </summary>
        public List<LevelField> SpreadLevelField(LevelField sumfield)
        {
            List<LevelField> fields = new List<LevelField>();
            // The sub-fields are returned but not put into any list here, so the caller decides
            // where they go.
            for (int i = 0; i < sumfield.SubFields.Count; i++)
            {
                fields.Add(sumfield.SubFields[i]);
                m_LevelFieldsSelected.Remove(sumfield.SubFields[i]);
            }
            m_LevelFieldsSelected.Remove(sumfield);

            return fields;
        }

        /// <summary>
        /// The output is the header tags, then every level field's string, then the selected fields
        /// wrapped in SelectedList tags. An empty selected list still writes
        /// "&lt;SelectedListSelectedList/&gt;".
        /// </summary>
        public string ConvertToString()
        {
            string strContent = base.SumString;
            foreach (LevelField field in m_LevelFields)
            {
                strContent += field.ConvertToString();
            }

            string selectedLevels = string.Empty;
            foreach (LevelField field in m_LevelFieldsSelected)
            {
                selectedLevels += field.ConvertToString();
            }

            selectedLevels = AddStartTag("SelectedList", selectedLevels);
            selectedLevels = AddEndTag(selectedLevels, "SelectedList");

            strContent += selectedLevels;

            return strContent;
        }

        /// <summary>
        /// Returns the same list instance every time, cleared and refilled from each level field's
        /// own single fields. A list kept from an earlier call therefore changes on the next call.
        /// </summary>
        public List<LevelField> GetAllSingleFields()
        {
            m_AllSingleFields.Clear();

            foreach (LevelField field in m_LevelFields)
            {
                m_AllSingleFields.AddRange(field.GetAllSingleFields());
            }

            return m_AllSingleFields;
        }

        /// <summary>
        /// List.Sort with no comparer uses the default comparer for LevelField, and throws if
        /// LevelField is not comparable.
        /// </summary>
        public void SortLevelList()
        {
            m_LevelFields.Sort();
        }

        /// <summary>
        /// Applies the same placement rule as AutoInsertField to a caller's list, without returning
        /// the index.
        /// </summary>
        public static void InsertField(LevelField field, ref List<LevelField> listLevelFields)
        {
            int insertIndex = listLevelFields.Count;
            for (int i = 0; i < listLevelFields.Count; i++)
            {
                if (listLevelFields[i].CompareTo(field) > 0)
                {
                    insertIndex = i;
                    break;
                }
            }

            listLevelFields.Insert(insertIndex, field);
        }

        /// <summary>
        /// Matches on ParameterId alone, and only among top-level entries, not their sub-fields.
        /// </summary>
        public bool HasLevelField(LevelField field)
        {
            foreach (LevelField lField in m_LevelFields)
            {
                if (lField.ParameterId == field.ParameterId)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first top-level entry with that id, or null when none matches.
        /// </summary>
        public LevelField GetLevelFieldByParaId(int intParamId)
        {
            foreach (LevelField lField in m_LevelFields)
            {
                if (lField.ParameterId == intParamId)
                {
                    return lField;
                }
            }

            return null;
        }
    }
}
