/*
 * Reads a standard steel section catalogue from an XML file under the application run folder.
 * SteelXmlData loads that file once into a cached XmlDocument, shared by GetModelTable and
 * GetModelParameter. GetModelNames instead reparses the file with LINQ to XML on every call.
 * Sections are found by element name, via SectionDefinition.ToEnum, where each ModelType child
 * holds one dimension per element. GetModelParam goes through GetModelTable, so its keys carry a
 * "(mm)" suffix, while GetModelParameter returns the bare child element names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Data;
using System.Xml.Linq;
using ZENTANOR.DotNetDll;


namespace ZENTANOR.FrameSection
{
    public class StandardSteelHelper
    {
        //获取钢型标准库源文件
        private static string m_XmlPath = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\梁柱规格表\StandrdSteelWareHouse.xml");

        private static XmlDocument m_SteelXmlData = null;
        public static XmlDocument SteelXmlData
        {
            get
            {
                // Loaded on first access and reused afterwards. Edits to the file after that are
                // not seen by members that go through SteelXmlData.
                if (m_SteelXmlData == null)
                {
                    m_SteelXmlData = new XmlDocument();
                    m_SteelXmlData.Load(m_XmlPath);
                }
                return m_SteelXmlData;
            }
        }

        public static List<string> GetModelNames(string steelTypeName)
        {
            List<string> listName = new List<string>();
            XDocument xdoc = XDocument.Load(m_XmlPath);
            // Selects root children by their Name attribute, not by element name as the XPath
            // members do. A child lacking Name makes .Value throw. Several matching children all
            // add their models.
            var steelTypes = xdoc.Element("StandrdSteel").Elements().Where(c => c.Attribute("Name").Value == steelTypeName);
            foreach (var steelType in steelTypes)
            {
                // ModelType elements without a "No" attribute contribute nothing.
                var modelTypes = steelType.Elements("ModelType").Attributes("No");
                foreach (var modelType in modelTypes)
                {
                    listName.Add(modelType.Value);
                }
            }
            return listName;
        }

        /// <summary>
        /// 获取钢型规格参数-DataTable(要处理空列)
        /// </summary>
        /// <param name="strSteelType">钢型分类名称</param>
        /// <returns>规格参数DataTable</returns>
        public static DataTable GetModelTable(string strSteelType)
        {
            XmlNodeList nodeListModelType = null;
            XmlNode nodeModelType = null;

            XmlDocument xmlDoc = SteelXmlData;
            //选择节点
            nodeListModelType = xmlDoc.DocumentElement.SelectNodes("//" + SectionDefinition.ToEnum(strSteelType).ToString() + "/ModelType"); //规格(行数)
            // Columns come from the first ModelType alone. Every later row's child names must
            // appear among its children, or setting row[name] throws.
            nodeModelType = xmlDoc.DocumentElement.SelectSingleNode("//" + SectionDefinition.ToEnum(strSteelType).ToString() + "/ModelType"); //规格属性名(列数

            //定义规格表
            DataTable table = new DataTable();
            if (nodeModelType != null)
            {
                // The first attribute's name becomes the first column, whatever that attribute is
                // called.
                DataColumn colModel = new DataColumn(nodeModelType.Attributes.Item(0).Name);
                table.Columns.Add(colModel);
                if (nodeModelType.HasChildNodes)
                {
                    foreach (XmlNode node in nodeModelType.ChildNodes)
                    {
                        DataColumn col = new DataColumn(node.Name + "(mm)");
                        table.Columns.Add(col);
                    }
                }
            }
            // An unknown section type leaves the table without columns or rows.
            if (nodeListModelType != null && nodeListModelType.Count > 0)
            {
                foreach (XmlNode nodeParam in nodeListModelType)
                {
                    // ModelType elements with no children are skipped, so they never appear as
                    // rows.
                    if (nodeParam.HasChildNodes)
                    {
                        DataRow row = table.NewRow();
                        // The first attribute's text keys the row. GetModelParam matches against
                        // this value.
                        row[0] = nodeParam.Attributes.Item(0).InnerText;
                        foreach (XmlNode nodeDetail in nodeParam.ChildNodes)
                        {
                            row[nodeDetail.Name + "(mm)"] = nodeDetail.InnerText;
                        }
                        table.Rows.Add(row);
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// 获取某一种钢型的具体规格
        /// </summary>
        /// <param name="strSteelType">钢型名称</param>
        /// <param name="strModelName">钢型型号名称</param>
        /// <returns>规格</returns>
        public static Dictionary<string, string> GetModelParam(string strSteelType, string strModelName)
        {
            Dictionary<string, string> dicParam = new Dictionary<string, string>();
            DataTable table = GetModelTable(strSteelType);
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow row = table.Rows[i];
                    // Cells hold strings, so this is an exact text match. The break keeps only the
                    // first matching row.
                    if (row[0].Equals(strModelName))
                    {
                        for (int j = 0; j < table.Columns.Count; j++)
                        {
                            DataColumn col = table.Columns[j];
                            // Keys are the table's column names, so the first is the attribute
                            // name and the rest look like "childName(mm)". Values are cell text.
                            dicParam.Add(col.ColumnName, row[j].ToString());
                        }
                        break;
                    }
                }
            }
            return dicParam;
        }

        /// <summary>
        /// 获取某一截面类型和参数名称下的规格参数
        /// </summary>
        /// <param name="strTypeName">截面类型名称</param>
        /// <param name="strModelName">截面规格型号名称</param>
        /// <returns>规格参数字典</returns>
        public static Dictionary<string, object> GetModelParameter(string strTypeName, string strModelName)
        {
            Dictionary<string, object> dicParamValValues = new Dictionary<string, object>();

            XmlDocument xmlDoc = SteelXmlData;
            XmlNode nodeChild = null;

            //获取子结点-ModelType
            XmlNodeList nodeListModelType = xmlDoc.DocumentElement.SelectNodes("//" + SectionDefinition.ToEnum(strTypeName).ToString() + "/ModelType");
            foreach (XmlNode node in nodeListModelType)
            {
                // Matching uses the "No" attribute specifically, and the first matching model
                // wins.
                XmlAttribute attrNo = node.Attributes["No"];
                if (attrNo != null && attrNo.Value == strModelName)
                {
                    nodeChild = node;
                    break;
                }
            }
            //获取属性结点的值
            foreach (XmlNode childNode in nodeChild.ChildNodes)
            {
                // Values are the child text stored as strings. Duplicate child names make Add
                // throw ArgumentException.
                dicParamValValues.Add(childNode.Name, childNode.InnerText);
            }

            return dicParamValValues;
        }
    }
}
