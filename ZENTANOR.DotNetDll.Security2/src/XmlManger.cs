/*
 * Loads one XML file at construction and reads or rewrites element text and attributes selected by
 * XPath. Every lookup takes the first element among the XPath results whose name equals a given
 * name. The update methods change that element in memory and then write the whole document back to
 * disk.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.Security2
{
    public class XmlManger
    {  
        /// <summary>
        /// Xml文档
        /// </summary>
        private XmlDocument xmlDoc;
        private String xmlFileName;
        public XmlManger(String strXmlFileName)
        {
            this.xmlFileName = strXmlFileName;
            List<XmlElement> list = new List<XmlElement>();
            xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading. A
            // missing or malformed file makes the constructor throw.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(strXmlFileName);
        }

        /// <summary>
        /// 根据节点路径在XML文档里查找指定节点
        /// </summary>
        /// <param name="nodePath">节点的路径</param>
        /// <returns>XML节点</returns>
        public List<XmlNode> GetNodeList(String nodePath)
        {
            // Copies the XPath matches into a list, so no match gives an empty list rather than
            // null.
            List<XmlNode> li = new List<XmlNode>();
            XmlNodeList nodeList = xmlDoc.SelectNodes(nodePath);
            if (nodeList == null) { return li; }
            foreach (XmlNode node in nodeList)
            {
                li.Add(node);
            }
            return li;
        }

        /// <summary>
        /// 根据节点名称和路径在XML文档里查找指定节点的文本值
        /// </summary>
        /// <param name="nodeName">节点名</param>
        /// <param name="nodePath">节点的路径</param>
        /// <returns>返回要查找的文本值</returns>
        public String GetNodeValue(String nodeName, String nodePath)
        {
            String strNodeValue = null;

            //根据节点路径查询节点信息
            XmlNodeList nodeList = xmlDoc.SelectNodes(nodePath);

            XmlElement xmlElement;
            foreach (XmlNode node in nodeList)
            {
                xmlElement = (XmlElement)node;
                if (xmlElement.Name == nodeName)
                {
                    strNodeValue = xmlElement.InnerText.Trim();
                    break;
                }
            }
            return strNodeValue;
        }

        public XmlNode GetNode(String nodePath)
        {
            XmlNode node = xmlDoc.SelectSingleNode(nodePath);
            return node;
        }

        /// <summary>
        /// 根据节点名称和路径在XML文档里查找指定节点属性值
        /// </summary>
        /// <param name="nodeName">节点名</param>
        /// <param name="nodePath">节点的路径</param>
        /// <param name="attribute">查找的属性</param>
        public String GetNodeValue(String nodeName, String nodePath, String attribute)
        {
            String strNodeValue = null;
            XmlNodeList nodeList = xmlDoc.SelectNodes(nodePath);
            XmlElement xmlElemenet;
            foreach (XmlNode node in nodeList)
            {
                xmlElemenet = (XmlElement)node;
                if (xmlElemenet.Name == nodeName)
                {
                    // The matched element must carry the attribute. The indexer returns null for a
                    // missing attribute, and reading Value then throws.
                    strNodeValue = xmlElemenet.Attributes[attribute].Value;
                    break;
                }
            }
            return strNodeValue;
        }

        /// <summary>
        /// Saves to the loaded file even when nothing matched. The return value says whether an
        /// element was changed.
        /// </summary>
        public Boolean UpdateNoteValue(String nodeName, String value, String nodePath)
        {
            Boolean result = false;
            XmlNodeList nodeList = xmlDoc.SelectNodes(nodePath);
            XmlElement xmlElemenet;
            foreach (XmlNode node in nodeList)
            {
                xmlElemenet = (XmlElement)node;
                if (xmlElemenet.Name == nodeName)
                {
                    xmlElemenet.InnerText = value;
                    result = true;
                    break;
                }
            }
            xmlDoc.Save(this.xmlFileName);
            return result;
        }

        /// <summary>
        /// Uses the same match rule but also sets an attribute that must already exist. It saves to
        /// strFileName rather than the loaded file, and later saves by the other overloads still go
        /// to the original path.
        /// </summary>
        public Boolean UpdateNoteValue(String strFileName, String nodeName, String value, String nodePath, String attribute, String attributeValue)
        {
            Boolean result = false;
            XmlNodeList nodeList = xmlDoc.SelectNodes(nodePath);
            XmlElement xmlElemenet;
            foreach (XmlNode node in nodeList)
            {
                xmlElemenet = (XmlElement)node;
                if (xmlElemenet.Name == nodeName)
                {
                    xmlElemenet.InnerText = value;
                    xmlElemenet.Attributes[attribute].Value = attributeValue;
                    result = true;
                    break;
                }
            }
            xmlDoc.Save(strFileName);
            return result;
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        public Boolean UpdateNoteValue(System.Collections.Hashtable hstable,String nodePath)
        {
            // For each key, the first element with that name takes the value's text. Returns true
            // if at least one key matched, and saves once after all entries are applied.
            Boolean result = false;
            XmlNodeList nodeList = xmlDoc.SelectNodes(nodePath);
            foreach (DictionaryEntry item in hstable)
            {
                foreach (XmlNode node in nodeList)
                {
                    XmlElement xmlElemenet = (XmlElement)node;
                    if (xmlElemenet.Name == item.Key.ToString())
                    {
                        xmlElemenet.InnerText = item.Value.ToString();
                        result = true;
                        break;
                    }
                }
            }
            xmlDoc.Save(this.xmlFileName);
            return result;
        }

    }
}
