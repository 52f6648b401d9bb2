/*
 * Stores the list of ViewPlanXData records as one text value on the document's ProjectInformation,
 * read and written through ZentanorLevel, with ';' after each record. LoadXDatas and SaveXDatas
 * convert between that text and the list, and GetXData loads the whole list and picks the record
 * for one level. Exceptions in all three are swallowed, giving an empty list, no change, or null.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.XData
{
    /// <summary>
    /// 扩展数据管理类
    /// </summary>
    public class XDataManage
    {
        /// <summary>
        /// 加载扩展数据
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<ViewPlanXData> LoadXDatas(Document doc)
        {
            List<ViewPlanXData> resutls = new List<ViewPlanXData>();
            try
            {
                string values = ZentanorLevel.GetMaterialXData(doc.ProjectInformation);
                if (values != null && !string.IsNullOrEmpty(values.Trim()))
                {
                    // RemoveEmptyEntries drops the empty piece after the trailing ';' that
                    // SaveXDatas writes.
                    string[] allItems = values.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string strt in allItems)
                    {
                        // Each piece is parsed by position; a malformed piece still adds an entry,
                        // with null fields.
                        ViewPlanXData data = new ViewPlanXData(strt);
                        resutls.Add(data);
                    }
                }
            }
            catch { }
            return resutls;
        }

        /// <summary>
        /// 保存扩展数据
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="list"></param>
        public static void SaveXDatas(Document doc, List<ViewPlanXData> list)
        {
            try
            {
                // A null or empty list writes nothing, so the stored text stays as it was.
                if (list != null && list.Count > 0)
                {
                    string value = "";
                    list.ForEach(p =>
                    {
                        // Each record is followed by ';', e.g. two records give "r1;r2;".
                        value += p + ";";
                    });
                    ZentanorLevel.SetMaterialXData(doc.ProjectInformation, value);
                }
            }
            catch { }
        }

        /// <summary>
        /// 获取视图扩展数据
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="levelId"></param>
        /// <returns></returns>
        public static ViewPlanXData GetXData(Document doc, ElementId levelId)
        {
            ViewPlanXData result = null;
            try
            {
                List<ViewPlanXData> list = LoadXDatas(doc);
                if (list.Count > 0)
                {
                    // Compares each record's ElementId text with levelId.ToString() and returns
                    // the first match, or null when none matches.
                    result = list.Find(p => { return p.ElementId.Equals(levelId.ToString()); });
                }
            }
            catch { }
            return result;
        }
    }
}
