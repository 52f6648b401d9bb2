/*
 * Models one column of a window/door statistics table as a tree of levels. A leaf holds one level
 * id and counts elements per type by looking up the pair (level id, type id) in
 * WDSCommonData.G_IdsOfLevelType. A compound node holds child fields and sums their counts
 * recursively. A merged node reports its first child's counts as a multiple of the child count.
 * Counts are cached per node behind IsUpdated, which the mutating methods clear. Children can be
 * kept sorted by elevation through CompareTo and AutoInsertLevelField, and the tree is serialised
 * to a tagged string by ConvertToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.WindowDoor.Statistic.MCS
{
    public class LevelField : WDSField, IComparable
    {
        /// <summary>
        /// Starts with the constructor's level id. AddLevelField and AutoInsertLevelField append
        /// each child's ids, and RemoveLevel removes them, so index 0 is always this node's own
        /// level.
        /// </summary>
        private List<int> m_Levels;
        public List<int> Levels
        {
            get { return m_Levels; }
            set { m_Levels = value; }
        }

        /// <summary>
        /// An empty list makes this node a leaf. A non-empty list switches FormulaString,
        /// TypeCount, TypeValue, GetEleValue and GetMarkName to their recursive forms.
        /// </summary>
        private List<LevelField> m_SubFields;
        public List<LevelField> SubFields
        {
            get { return m_SubFields; }
            set { m_SubFields = value; }
        }

        /// <summary>
        /// Filled by ConvertToString each time it runs.
        /// </summary>
        private string m_SumString;
        public bool IsCompound
        {
            get
            {
                return 0 < m_SubFields.Count;
            }
        }
        
        /// <summary>
        /// When true, TypeCount reads only the first child, and TypeValue and FormulaString present
        /// the value in terms of the number of children.
        /// </summary>
        private bool m_IsMerged;
        public bool IsMerged
        {
            get { return m_IsMerged; }
            set { m_IsMerged = value; }
        }

        /// <summary>
        /// Cache flag for m_TypeCount. The mutators reset it only on this node, so a parent that
        /// has already cached counts keeps them until its own flag is cleared.
        /// </summary>
        private bool m_IsUpdated;
        public bool IsUpdated
        {
            get { return m_IsUpdated; }
            set { m_IsUpdated = value; }
        }

        private Dictionary<int, int> m_TypeCount;

        private string m_Elevation;
        public string Elevation
        {
            get { return m_Elevation; }
            set { m_Elevation = value; }
        }

        /// <summary>
        /// Numeric elevation returned by GetEleValue, which CompareTo uses for ordering.
        /// </summary>
        private double m_ElevationVal;

        /// <summary>
        /// For a leaf this is the level-id token built by AddIdTag.
        /// </summary>
        private string m_FomulaString;
        public string FormulaString
        {
            get
            {
                // A leaf returns its own token. A compound joins its children with " + ", using a
                // leaf child's token and a compound child's HeaderName. A merged node wraps the
                // result, so leaf children with tokens A, B and C give "(A + B + C)/3".
                if(m_SubFields.Count==0)
                    return m_FomulaString;


                string retString = string.Empty;
                bool isFirst = true;
                foreach (LevelField field in SubFields)
                {
                    if (!isFirst)
                        retString += " + ";
                    if (field.SubFields.Count == 0)
                    {
                        retString += field.FormulaString;
                    }
                    else
                    {
                        retString += field.HeaderName;
                    }
                    isFirst = false;
                }

                if (this.IsMerged)
                    retString = "(" + retString + ")/" + SubFields.Count.ToString();

                return retString;
            }
        }

        /// <summary>
        /// Per-type counts keyed by type id. The result comes from the cache if present, otherwise
        /// from the first child if merged, otherwise it is rebuilt and cached.
        /// </summary>
        public Dictionary<int, int> TypeCount
        {
            get
            {
                if (m_IsUpdated)
                    return m_TypeCount;

                // A merged node returns its first child's dictionary directly and does not fill or
                // flag its own cache.
                if (IsMerged)
                    return SubFields[0].TypeCount;

                m_TypeCount.Clear();
                // Builds one entry for each id in G_Types. A leaf uses its first level id, and a
                // missing (level, type) pair counts as 0. A compound adds up its children's
                // counts, for example 2 and 3 give 5; this also computes and caches each child.
                foreach (int typeId in WDSCommonData.G_Types)
                {
					int count = 0;
                    
                    if (m_SubFields.Count == 0)
                    {
                        int levelId = m_Levels[0];
                        List<int> eleIdSets = new List<int>();
                        // TryGetValue replaces eleIdSets with the stored list, so the list created
                        // above is only used when no entry exists.
                        if( WDSCommonData.G_IdsOfLevelType.TryGetValue(new KeyValuePair<int,int>(levelId,typeId), out eleIdSets ))
                        {
                            count = eleIdSets.Count;
                        }
                    }
                    else
                    {
                        foreach (LevelField field in m_SubFields)
                        {
                            count += field.TypeCount[typeId];
                        }
                    }

                    m_TypeCount.Add(typeId, count);
                }

                m_IsUpdated = true;
                return m_TypeCount;
            }
            // Replaces the dictionary without changing IsUpdated.
            set { m_TypeCount = value; }
        }

        /// <summary>
        /// Display text per type id, built from TypeCount.
        /// </summary>
        public Dictionary<int, string> TypeValue
        {
            get
            {
                Dictionary<int, string> retDict = new Dictionary<int,string>();
                
				if (IsMerged)
                {
                    foreach (KeyValuePair<int,int> keyValue in TypeCount)
                    {
                        int orgInt = keyValue.Value;
                        int mergedCount = SubFields.Count;
                        // With 3 merged children and a count of 4 this gives "3 x 4 = 12". A zero
                        // product gives "0".
                        string retStr = string.Format("{0} x {1} = {2}", mergedCount, orgInt, mergedCount * orgInt);
                        if (orgInt * mergedCount == 0)
                            retStr = "0";
                        retDict.Add(keyValue.Key, retStr);
                    }
                    return retDict;
                }
				
                if (IsCompound)
                {
                    // For a compound node each entry is the plain sum of the children's counts as
                    // text; for example children with 2 and 3 give "5".
                    foreach (int typeId in TypeCount.Keys)
                    {
                        string resultStr = string.Empty;
                        int realSum = 0;
                        bool isFirst = true;
                        foreach (LevelField field in SubFields)
                        {
                            if (isFirst)
                            {
                                resultStr += field.TypeCount[typeId];
                                isFirst = false;
                            }
                            else
                            {
                                resultStr += " + " + field.TypeCount[typeId].ToString();    
                            }
                            realSum += field.TypeCount[typeId];
                        }
                        resultStr += " = " + realSum.ToString();
                        if (realSum == 0)
                            resultStr = "0";
                        retDict.Add(typeId, realSum.ToString());
                    }
                    return retDict;
                }

                // A leaf shows each count as plain text.
                foreach (KeyValuePair<int, int> keyValue in TypeCount)
                {
                    retDict.Add(keyValue.Key, keyValue.Value.ToString());
                }

                return retDict;
            }
        }
        /// <summary>
        /// Creates a leaf: one level id, no children, not merged, an empty cache, and its formula
        /// set to this level's token.
        /// </summary>
        public LevelField(string strLevelName, int intParamID, int intLevelId, 
            string elevation,double elevationValue)
            : base(strLevelName, intParamID)
        {
            m_Levels = new List<int>();
            m_Levels.Add(intLevelId);
            m_IsMerged = false;
            m_IsUpdated = false;
            m_TypeCount = new Dictionary<int,int>();
            m_SubFields = new List<LevelField>();
            m_Elevation = elevation;
            m_ElevationVal = elevationValue;
            m_FomulaString = AddIdTag(intLevelId);
        }

        /// <summary>
        /// 浅克隆一个字段
        /// </summary>
        /// <param name="field"></param>
        public LevelField(LevelField field)
            : base(field.HeaderName, field.ParameterId)
        {
            // The level-id list and the count dictionary are shared with the source rather than
            // copied. AddLevelField on the copy therefore also extends the source's Levels, and
            // recomputing counts writes into the same dictionary. Child fields are copied
            // recursively through this constructor.
            m_Levels = field.m_Levels;
            m_IsMerged = field.IsMerged;
            m_IsUpdated = false;
            m_TypeCount = field.m_TypeCount;
            m_Elevation = field.m_Elevation;
            m_ElevationVal = field.m_ElevationVal;
            m_FomulaString = field.m_FomulaString;

            m_SubFields = new List<LevelField>();
            foreach (LevelField subField in field.SubFields)
            {
                m_SubFields.Add(new LevelField(subField));
            }    
        }
        
        /// <summary>
        /// 将extend的相关字段分解为最简单的字段
        /// </summary>
        /// <returns></returns>
        public List<LevelField> GetAllSingleFields()
        {
            // Collects leaves depth-first in child order; a leaf returns a list containing only
            // itself.
            List<LevelField> retLevelFields = new List<LevelField>();

            if (SubFields.Count == 0)
            {
                retLevelFields.Add(this);
            }
            else
            {
                foreach (LevelField field in SubFields)
                    retLevelFields.AddRange(field.GetAllSingleFields());
            }

            return retLevelFields;
        }

        /// <summary>
        /// 将LevelField转换成包含数据的字符串
        /// </summary>
        /// <returns></returns>
        public string ConvertToString()
        {

            // Starts from the SumString value and appends the first level id wrapped in LevelID
            // tags. A leaf stops at that point. A compound adds a "Merged" marker when merged,
            // then each child's serialised string, wrapped in ChildList tags.
            m_SumString = SumString;
            m_SumString += AddStartTag("LevelID", m_Levels[0].ToString());
            m_SumString = AddEndTag(m_SumString, "LevelID");

            if (m_SubFields.Count == 0)
                return m_SumString;

            if (m_SubFields.Count == 0)
                return m_SumString;

            if (IsMerged)
                m_SumString += "Merged";
            string fieldString = String.Empty;
            foreach (LevelField field in m_SubFields)
            {
                fieldString += field.ConvertToString();
            }

            fieldString = m_SumString + AddStartTag("ChildList", fieldString);
            fieldString = AddEndTag(fieldString, "ChildList");

            return fieldString;
        }

        /// <summary>
        /// 添加之前生成的相关数据和树状结构
        /// </summary>
        /// <param name="field"></param>
        public void AddLevelField(LevelField field)
        {
            // Appends at the end with no elevation ordering and clears only this node's cache.
            m_SubFields.Add(field);
            m_Levels.AddRange(field.Levels);
            m_IsUpdated = false;
        }

        /// <summary>
        /// 按照标高高度插，自动将对应标高插入到合适列中
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public int AutoInsertLevelField(LevelField field)
        {
            //从底向顶，记录要插的位置
            int insertIndex = m_SubFields.Count;
            // Finds the first child whose elevation is greater than the new field's, so equal
            // elevations go after existing ones. With children at 0, 3 and 6, inserting 3 returns
            // index 2. If no child is higher, the field goes at the end.
            for (int i = 0; i < m_SubFields.Count; i++)
            {
                if (0 < m_SubFields[i].CompareTo(field))
                {
                    insertIndex = i;
                    break;
                }
            }
            m_SubFields.Insert(insertIndex, field);
            m_Levels.AddRange(field.Levels);
            m_IsUpdated = false;
            return insertIndex;
        }

        /// <summary>
        /// 删除掉一个子项以及相关的统计数据
        /// </summary>
        /// <param name="field"></param>
        public void RemoveLevel(LevelField field)
        {
            // List.Remove finds the child through the Equals override. Each of the child's level
            // ids is removed once, at its first occurrence in this node's list.
            m_SubFields.Remove(field);
            foreach (int id in field.Levels)
            {
                m_Levels.Remove(id);
            }
            m_IsUpdated = false;
        }

        /// <summary>
        /// 判断当前LevelField与输入的field是否统计数值相同
        /// </summary>
        /// <param name="field">用于比较的LevelField</param>
        /// <returns></returns>
        public bool LevelFieldEqual(LevelField field)
        {
            // Compares counts for every type in G_Types. This also computes and caches the counts
            // of both fields.
            foreach (int typeID in WDSCommonData.G_Types)
            {
                if (TypeCount[typeID] != field.TypeCount[typeID])
                    return false;
            }
            return true;
        }

		/// <summary>
		/// Token format used as a leaf's formula string.
		/// </summary>
		private string AddIdTag(int id)
        {
            return "#ZENTANOR#LEVEL#ZENTANOR#" + id.ToString() + "#ZENTANOR#";
        }

        /// <summary>
        /// Two fields are equal only if the base comparison succeeds and their formula strings
        /// match exactly.
        /// </summary>
        public override bool Equals(object obj)
        {
            LevelField field = obj as LevelField;
            return base.Equals(obj)&& FormulaString.CompareTo(field.FormulaString)==0;
        }

        /// <summary>
        /// Uses only the base hash, so fields that are equal under Equals, which also requires base
        /// equality, share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// A compound takes its first child's elevation, recursively. When children were added
        /// through AutoInsertLevelField this is the lowest leaf.
        /// </summary>
        public double GetEleValue()
        {
            double retVal = m_ElevationVal;
            if (0 < m_SubFields.Count)
                retVal = m_SubFields[0].GetEleValue();
            return retVal;
        }

        /// <summary>
        /// 获得参与保存过程中的可识别的名称
        /// </summary>
        /// <param name="parameterMark"></param>
        /// <returns></returns>
        public string GetMarkName(string parameterMark)
        {
            // A leaf adds its level id to the header, for example "1F" with id 12 becomes "1F_12".
            // This keeps leaves with the same header apart. A compound uses its header alone.
            string ret = string.Empty;
            if (SubFields.Count==0)
                ret = WDSCommonData.AddLevelMark(HeaderName + "_" + Levels[0].ToString(), parameterMark);
            else
                ret = WDSCommonData.AddLevelMark(HeaderName, parameterMark);
            return ret;
        }

        public override string ToString()
        {
            return HeaderName;
        }
        #region IComparable 成员

        /// <summary>
        /// Orders by GetEleValue. Passing anything other than a LevelField throws
        /// InvalidCastException from the cast.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.GetEleValue().CompareTo(((LevelField)obj).GetEleValue());
        }
        #endregion
    }
}
