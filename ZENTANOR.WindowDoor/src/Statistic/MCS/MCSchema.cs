/*
 * Holds one door and window schedule scheme: its generated name, its fields, the available and
 * selected column names, and a count field split per level. The constructor names the scheme and
 * records every field header as an available column. It then swaps the count field for a
 * LevelsScheduleField carrying the level list and preselects seven default columns.
 * ConvertToString turns the selected columns into the schedule string, looking each one up through
 * GetFieldByName. UpdateSchemaLevelFieldsWithSharedParameters links each level to a shared
 * parameter in the document by name, and CompareSchema tells whether two schemes produce the same
 * columns.
 */
#region Header
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

#endregion // Namespaces

namespace ZENTANOR.WindowDoor.Statistic.MCS
{
    public class MCSchema
    {
        #region Member Variables
        private int             m_Id = 0;
        private string          m_Guid = null;
        private bool            m_Status = false;
        /// <summary>
        /// Set by GenerateUniqueName in the constructor and exposed as ScheduleName.
        /// </summary>
        private string          m_SchemaName = null;
        /// <summary>
        /// the specific parameter ids will be combined into one field named计数
        /// </summary>
        LevelsScheduleField     m_LevelsSchedField = null;
        /// <summary>
        /// the list containing all fields
        /// </summary>
        List<WDSField>          m_Fields = null;
        /// <summary>
        /// the sharedparameter's name formatting, such as:WDS_Q1_RebarCount, WDS_Q2_RebarCount, ...
        /// </summary>
        string                  m_SharedParameterMark = null;
        /// <summary>
        /// initial itemlist, all strings store in this list
        /// </summary>
        List<string>            m_MainColumns = null;
        /// <summary>
        /// current selected items of m_MainColumns, the items order above also sequence above
        /// </summary>
        List<string>            m_MainColumnsSelected = null;
        #endregion

        #region Public Member Property
        /// <summary>
        /// Id property
        /// </summary>
        public int Id
        {
            get { return this.m_Id; }
            set
            {
                // Negative ids are rejected, while zero, the initial value, is accepted.
                if (value < 0)
                {
                    throw new System.InvalidOperationException("invalid schedule id.");
                }
                this.m_Id = value;
            }
        }
        /// <summary>
        /// GUID property
        /// </summary>
        public string GUID
        {
            get { return this.m_Guid; }
            set { this.m_Guid = value; }
        }
        /// <summary>
        /// Status property
        /// </summary>
        public bool Status
        {
            get { return this.m_Status; }
            set { this.m_Status = value; }
        }
        /// <summary>
        /// Fields property
        /// </summary>
        public List<WDSField> Fields
        {
            // This is the list passed to the constructor, not a copy. The constructor and
            // UpdateCountField replace items in it, so the caller's list sees those changes.
            get { return this.m_Fields; }
            set { this.m_Fields = value; }
        }
        /// <summary>
        /// LevelsScheduleField property
        /// </summary>
        public LevelsScheduleField LevelsSchedField
        {
            get { return this.m_LevelsSchedField; }
            set { this.m_LevelsSchedField = value; }
        }
        /// <summary>
        /// ScheduleName property
        /// </summary>
        public string ScheduleName
        {
            get { return this.m_SchemaName; }
            set { this.m_SchemaName = value; }
        }
        /// <summary>
        /// initial itemlist, all strings store in this list
        /// </summary>
        public List<string> MainColumns
        {
            get { return this.m_MainColumns; }
        }
        /// <summary>
        /// current selected items of m_MainColumns, the items order above also sequence above
        /// </summary>
        public List<string> MainColumnsSelected
        {
            get { return this.m_MainColumnsSelected; }
            set { this.m_MainColumnsSelected = value; }
        }
        /// <summary>
        /// the sharedparameter's name formatting, such as:WDS_Q1_RebarCount, WDS_Q2_RebarCount, ...
        /// </summary>
        public string SharedParameterMark
        {
            get { return this.m_SharedParameterMark; }
            set { this.m_SharedParameterMark = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor with the need member initialization
        /// </summary>
        /// <param name="wdsFields">schedule fields</param>
        /// <param name="levelFields">level fields</param>
        public MCSchema(List<WDSField> wdsFields, List<LevelField> levelFields)
        {
            // The scheme is named first, against the names held in WDSCommonData.G_ScheduleNames
            // at that moment.
            GenerateUniqueName();
            m_Fields = wdsFields;
            m_MainColumns = new List<string>();
            m_MainColumnsSelected = new List<string>();
            for (int i = 0; i < wdsFields.Count; i++)
            {
                WDSField fld = wdsFields[i];
                m_MainColumns.Add(fld.HeaderName);
                //初始化楼层Schedule字段
                if (fld.HeaderName.CompareTo(MCScheduleRes.Count) == 0)
                {
                    m_LevelsSchedField = new LevelsScheduleField(fld.HeaderName, fld.ParameterId);
                    m_LevelsSchedField.LevelFields = levelFields;
                    m_LevelsSchedField.SortLevelList();
                    // The level field takes the plain field's place at the same index, so m_Fields
                    // and m_MainColumns keep the same order.
                    m_Fields[i] = m_LevelsSchedField;
                }
            }
            // This is the default selection, and its order is the order in which ConvertToString
            // writes the columns.
            m_MainColumnsSelected.Add(MCScheduleRes.Index);
            m_MainColumnsSelected.Add(MCScheduleRes.Family);
            m_MainColumnsSelected.Add(MCScheduleRes.Number);
            m_MainColumnsSelected.Add(MCScheduleRes.OpeningSize);
            m_MainColumnsSelected.Add(MCScheduleRes.TotalCount);
            m_MainColumnsSelected.Add(MCScheduleRes.Count);
            m_MainColumnsSelected.Add(MCScheduleRes.StandardGCModel);
        }
        #endregion

        /// <summary>
        /// 转换成Schedule表格中的String信息(TA_S_BEG...TA_S_END)
        /// </summary>
        public string ConvertToString()
        {
            string result = string.Empty;
            result = WDSField.AddStartTag(MCScheduleRes.SplitString, m_SchemaName);
            // Columns are written in selection order, and a selected name with no matching field
            // is skipped.
            foreach (string selColumn in m_MainColumnsSelected)
            {
                WDSField fld = GetFieldByName(selColumn);
                if (fld != null)
                {
                    LevelsScheduleField temp = fld as LevelsScheduleField;
                    if (temp == null)
                    {
                        result += fld.SumString;
                    }
                    else
                    {
                        // Takes the selected levels from m_LevelsSchedField. The field found in
                        // m_Fields then writes the current selection even when it is a different
                        // object, as it is after UpdateCountField.
                        temp.LevelFieldListSelected = m_LevelsSchedField.LevelFieldListSelected;
                        result += temp.ConvertToString();
                    }
                }
            }
            result = WDSField.AddEndTag(result, MCScheduleRes.SplitString);
            return result;
        }
        /// <summary>
        /// 同步方案字段和图元中的参数
        /// </summary>
        /// <param name="doc">Revit文档</param>
        /// <returns>是否成功(true为成功；false为失败)</returns>
        internal bool UpdateSchemaLevelFieldsWithSharedParameters(Document doc)
        {
            // Without a level field or a level list there is nothing to link, so false is
            // returned.
            if (m_LevelsSchedField == null || m_LevelsSchedField.LevelFields == null)
            {
                return false;
            }
            List<Autodesk.Revit.DB.Parameter> sharedParameterList = WDSCommonData.GetWDSharedParameters(doc);
            Dictionary<string, int> name2Ids = new Dictionary<string, int>();
            // Builds a name-to-id map that ignores case. When names differ only in case, the first
            // parameter's id is kept: "A" with id 10 followed by "a" with id 11 keeps 10.
            foreach (Autodesk.Revit.DB.Parameter para in sharedParameterList)
            {
                bool bFind = false;
                foreach (string name in name2Ids.Keys)
                {
                    if (string.Compare(name, para.Definition.Name, true) == 0)
                    {
                        bFind = true;
                        break;
                    }
                }
                if (!bFind)
                {
                    name2Ids.Add(para.Definition.Name, para.Id.IntegerValue);
                }
            }

            for (int i = 0; i < m_LevelsSchedField.LevelFields.Count; i++)
            {
                LevelField lf = m_LevelsSchedField.LevelFields[i];
                int paraId = 0;
                bool bFind = false;
                // Each level's expected parameter name comes from the mark pattern. The match
                // ignores case, and a level with no match gets 0.
                string paraName = lf.GetMarkName(m_SharedParameterMark);
                foreach (string name in name2Ids.Keys)
                {
                    if (string.Compare(name, paraName, true) == 0)
                    {
                        paraId = name2Ids[name];
                        bFind = true;
                        break;
                    }
                }
                if (bFind)
                {
                    lf.ParameterId = paraId;
                }
                else
                {
                    lf.ParameterId = 0;
                }
            }
            // Returns true whenever a level list exists, whether or not any name matched.
            return true;
        }
        public WDSField GetFieldByName(string name)
        {
            // Returns the first field whose header compares equal, or null. CompareTo is
            // culture-sensitive, unlike the ordinal Equals used in FindUniqueName, and name must
            // not be null.
            foreach (WDSField fld in m_Fields)
            {
                if (name.CompareTo(fld.HeaderName) == 0)
                {
                    return fld;
                }
            }
            return null;
        }
        public bool CompareSchema(MCSchema schema)
        {
            // Schemes with different names never compare equal, even when their columns match.
            if (schema.ScheduleName.CompareTo(m_SchemaName) != 0)
            {
                return false;
            }
            if (schema.m_MainColumnsSelected.Count != m_MainColumnsSelected.Count)
            {
                return false;
            }
            // Columns are compared by position, so the same columns in another order differ. The
            // count column is skipped, and other fields are compared with object.Equals, so the
            // result depends on whatever equality WDSField defines.
            for (int i = 0; i < m_MainColumnsSelected.Count; i++)
            {
                if (m_MainColumnsSelected[i].CompareTo(MCScheduleRes.Count) != 0)
                {
                    WDSField fld1 = GetFieldByName(m_MainColumnsSelected[i]);
                    WDSField fld2 = schema.GetFieldByName(schema.MainColumnsSelected[i]);
                    if (!object.Equals(fld1, fld2))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #region 比较字符串相关

        /// <summary>
        /// Searches recursively. Suffix 0 formats with "#" as an empty string, so the bare base
        /// name is tried first; 1 is skipped, then 2, 3 and so on. For example, with the base name
        /// and base2 taken, the result is base3.
        /// </summary>
        private string FindUniqueName(string baseName, int suffix, List<string> g_ScheduleNames)
        {
            if (suffix == 1)
            {
                return FindUniqueName(baseName, suffix + 1, g_ScheduleNames);
            }
            foreach (string name in g_ScheduleNames)
            {
                if (name.Equals(baseName + suffix.ToString("#")))
                {
                    return FindUniqueName(baseName, suffix + 1, g_ScheduleNames);
                }
            }
            return baseName + suffix.ToString("#");
        }

        public void GenerateUniqueName()
        {
            // Starts at suffix 0, so a free bare name is used as is.
            m_SchemaName = FindUniqueName(MCScheduleRes.WDSName, 0, WDSCommonData.G_ScheduleNames);
        }

        public void UpdateCountField()
        {
            // Replaces the first count field with a new LevelsScheduleField that shares the level
            // list of m_LevelsSchedField, which must not be null when a count field exists.
            // m_LevelsSchedField itself still refers to the earlier object.
            for (int i = 0; i < m_Fields.Count; i++)
            {
                WDSField fld = m_Fields[i];
                if (fld.HeaderName.CompareTo(MCScheduleRes.Count) == 0)
                {
                    LevelsScheduleField levelField = new LevelsScheduleField(fld.HeaderName, fld.ParameterId);
                    levelField.LevelFields = m_LevelsSchedField.LevelFields;

                    m_Fields[i] = levelField;
                    break;
                }
            }
        }
        #endregion
    }
}
