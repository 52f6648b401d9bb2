/*
 * Keeps segment names and a map from string keys to string lists, with one shared instance
 * reachable through the static SData property, which is null until something assigns it.
 */
using System;
using System.Collections.Generic;

namespace ZENTANOR.FormworkBuild.StreamDesign
{
    [Serializable]
    public class SchemeDataSave
    {
        private static SchemeDataSave sData;
        /// <summary>
        /// 各系统分段
        /// </summary>
        public List<string> streamSegment
        {
            get => m_streamSegment;
            set => m_streamSegment = value;
        }
        /// <summary>
        /// 各系统、段里，梁名对应的数据
        /// </summary>
        public Dictionary<string, List<string>> dic
        {
            get => m_dic;
            set => m_dic = value;
        }
        public SchemeDataSave Clone()
        {
            // MemberwiseClone is shallow: the copy shares the same list and dictionary objects, so
            // changing their contents through either instance affects both.
            return (SchemeDataSave)(this.MemberwiseClone());
        }
        List<string> m_streamSegment = new List<string>();
        Dictionary<string, List<string>> m_dic = new Dictionary<string, List<string>>();
        public static SchemeDataSave SData
        {
            get { return sData; }
            set { sData = value; }
        }
    }
}
