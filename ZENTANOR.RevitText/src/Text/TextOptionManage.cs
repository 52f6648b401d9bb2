/*
 * Keeps a list of text symbols in an XML file under the application folder and mirrors it in two
 * static collections for the UI. GetXmlDoc loads the file into the shared static XmlDocument. When
 * the file is missing or its root is empty, GetXmlDoc rebuilds the document from SpareText with
 * every entry shown and writes it to disk. ReadXml fills AllValue with every entry or SelectValue
 * with the shown ones. SaveDefault, AddNode and DeleteNode edit that same in-memory document and
 * rewrite the file, so GetXmlDoc or ReadXml must run before them to set doc. Each entry is a Text
 * element with a Show attribute and a Context child holding the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitText.Text
{
    /// <summary>
    /// 文字选项管理
    /// </summary>
    public class TextOptionManage
    {
        #region 公共变量
        /// <summary> 用户选择文字类型 </summary>
        public static List<string> SelectValue = new List<string>();
        /// <summary> 所有文字类型
        /// key:文字类型
        /// val:tag，true:默认显示
        /// </summary>
        public static Dictionary<string, Boolean> AllValue = new Dictionary<string, Boolean>();

        /// <summary> 文本 </summary>
        public static string path = AppBaseInfo.AppRunPath + "\\DLL\\TextData.xml";

        /// <summary> XML文档 </summary>
        private static XmlDocument doc = null;

        #endregion

        #region 构造
        /// <summary>
        /// 文件读写
        /// </summary>
        /// <param name="isLoad">加载时显示所有属性,否则显示用户选择属性</param>
        public static void ReadXml(Boolean isLoad)
        {
            // Always reloads from disk, or recreates the defaults, before anything is read.
            doc = GetXmlDoc();

            // Both collections are cleared whatever isLoad is, so after ReadXml(true) SelectValue
            // is empty and after ReadXml(false) AllValue is empty.
            SelectValue.Clear();
            AllValue.Clear();
            //根节点加载
            if (File.Exists(path) && doc.HasChildNodes)
            {
                //读取所有节点信息
                XmlNodeList nodes = doc.SelectNodes("ZENTANOR");
                // Only the first ZENTANOR element is read; its children are the entries.
                if (nodes != null && nodes.Count > 0)
                {
                    nodes = nodes[0].ChildNodes;
                    if (nodes != null && nodes.Count > 0)
                    {
                        foreach (XmlNode xn in nodes)
                        {
                            // An entry counts as shown unless one of its attributes parses as the
                            // integer 0. A missing Show attribute, or a value that is not a
                            // number, leaves it true.
                            Boolean val = true;
                            string text = "";
                            //获取节点内属性
                            XmlAttributeCollection collection = xn.Attributes;
                            foreach (XmlAttribute xc in collection)
                            {
                                //遍历节点属性值
                                int parsed = 0;
                                if (int.TryParse(xc.Value, out parsed) && parsed == 0)
                                {
                                    val = false;
                                    break;
                                }
                            }
                            //文本
                            XmlNode node = xn.SelectSingleNode("Context");
                            // The Context child's text is the entry's key; entries with empty text
                            // are ignored.
                            text = node.InnerText;
                            if (!string.IsNullOrEmpty(text))
                            {


                                if (isLoad)
                                {
                                    // Dictionary.Add throws ArgumentException when two entries
                                    // carry the same text, leaving AllValue only partly filled.
                                    AllValue.Add(text, val);
                                }
                                else
                                {
                                    if (val)//加载选中值
                                    {
                                        SelectValue.Add(text);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 文件初始
        /// </summary>
        /// <returns></returns>
        public static XmlDocument GetXmlDoc()
        {
            // The XmlDocument is created once and then reused by every method. With XmlResolver
            // set to null, external resources referenced by the file are not resolved while
            // loading.
            if (doc == null)
            {
                doc = new XmlDocument();
                doc.XmlResolver = null;
            }

            //加载文档
            if (File.Exists(path))
            {
                // Normal attributes clear a read-only flag that would make opening the file with
                // write access fail.
                File.SetAttributes(path, FileAttributes.Normal);

                using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    // A loaded file is kept only when its last top-level node has children. A file
                    // whose root is empty falls through and is replaced by the defaults.
                    doc.Load(fs);

                    //XML文档至少有LastChild
                    if (doc.HasChildNodes && doc.LastChild.HasChildNodes)
                    {
                        return doc;
                    }
                    fs.Close();
                }
            }

            //文档初始化
            doc.LoadXml("<?xml version=\"1.0\" encoding=\"gb2312\"?>" +
                                    "<" +
                                    "ZENTANOR>" +
                          "</ZENTANOR>");

            //默认文字类
            var listText = SpareText();

            // LastChild is the root element, because the XML declaration is the first child. Each
            // default text goes under the root with Show set to 1. Appending node2 to
            // DocumentElement again moves it within the same parent, so each text still appears
            // once.
            XmlNode node1 = doc.LastChild;//最后一个节点为TSZ
            foreach (var text in listText)
            {
                #region 数据写入文档
                //生成一个节点
                XmlNode node2 = node1.AppendChild(doc.CreateNode(XmlNodeType.Element, "Text", ""));

                //节点属性
                XmlAttribute attribute = node2.Attributes.Append(doc.CreateAttribute("Show"));
                attribute.Value = "1";

                //生成节点值
                XmlNode node3 = node2.AppendChild(doc.CreateNode(XmlNodeType.Element, "Context", ""));
                node3.InnerText = text;

                //将节点增加到文档中
                doc.DocumentElement.AppendChild(node2);
                #endregion
            }

            //检查
            if (File.Exists(path))
            {
                File.SetAttributes(path, FileAttributes.Normal);
            }
            // The rebuilt document is written to disk so that the file exists for later reads and
            // edits.
            FileStream stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite);
            using (StreamWriter write = new StreamWriter(stream, System.Text.Encoding.Unicode))
            {
                doc.Save(write);
                write.Close();
                stream.Close();
            }

            // Reached when the file was missing or its root had no entries; the returned document
            // holds only the defaults.
            return doc;
        }

        /// <summary>
        /// 预设文件类型
        /// </summary>
        /// <returns></returns>
        public static List<string> SpareText()
        {
            // The fixed default symbols, in the listed order, each built from a code point by
            // ComMethod.GetUnicodeString; GetXmlDoc writes them as the first entries of a new
            // file.
            var arrays = new string[] { 
        //常用符号
        ComMethod.GetUnicodeString(0xE530),
        ComMethod.GetUnicodeString(0xE531),
        ComMethod.GetUnicodeString(0xE532),
        ComMethod.GetUnicodeString(0xE533),
        ComMethod.GetUnicodeString(0xE534),
        ComMethod.GetUnicodeString(0xE535),
        ComMethod.GetUnicodeString(0xE536),
        ComMethod.GetUnicodeString(0xE537),
        ComMethod.GetUnicodeString(0xE538),
        ComMethod.GetUnicodeString(0xE539),
        ComMethod.GetUnicodeString(0xE550),
        ComMethod.GetUnicodeString(0xE551),
        ComMethod.GetUnicodeString(0xE552),
        ComMethod.GetUnicodeString(0xE553),
        ComMethod.GetUnicodeString(0xE554),
        ComMethod.GetUnicodeString(0xE555),
        ComMethod.GetUnicodeString(0xE556),
        ComMethod.GetUnicodeString(0xE557),
        ComMethod.GetUnicodeString(0xE558),
        ComMethod.GetUnicodeString(0xB0),
        ComMethod.GetUnicodeString(0xB1),
        ComMethod.GetUnicodeString(0xB2),
        ComMethod.GetUnicodeString(0xB3),
        ComMethod.GetUnicodeString(0x3A6),
        ComMethod.GetUnicodeString(0x25),
        ComMethod.GetUnicodeString(0x2205),
        ComMethod.GetUnicodeString(0x2030),
        ComMethod.GetUnicodeString(0x25BD),
        ComMethod.GetUnicodeString(0x2248),
        ComMethod.GetUnicodeString(0x2260),
        ComMethod.GetUnicodeString(0x2264),
        ComMethod.GetUnicodeString(0x2265),
        ComMethod.GetUnicodeString(0x226e),
        ComMethod.GetUnicodeString(0x226f),
        //罗马数字
        ComMethod.GetUnicodeString(0x2160),
        ComMethod.GetUnicodeString(0x2161),
        ComMethod.GetUnicodeString(0x2162),
        ComMethod.GetUnicodeString(0x2163),
        ComMethod.GetUnicodeString(0x2164),
        ComMethod.GetUnicodeString(0x2165),
        ComMethod.GetUnicodeString(0x2166),
        ComMethod.GetUnicodeString(0x2167),
        ComMethod.GetUnicodeString(0x2168),
        ComMethod.GetUnicodeString(0x2169)};
            return arrays.ToList();
        }

        #endregion

        #region 文字信息基础操作
        /// <summary>
        /// 获取文字符号信息（界面展示）
        /// </summary>
        /// <returns></returns>
        public static List<string> GetShowValue()
        {
            // A new list is returned, copied from SelectValue, so later clears of the static list
            // do not empty what the caller holds.
            List<string> values = new List<string>();

            //清空
            SelectValue.Clear();
            //读取XML文件内信息
            ReadXml(false);

            values.AddRange(SelectValue);

            return values;
        }

        /// <summary>
        /// 文字符号信息保存（界面判断）,XML
        /// </summary>
        /// <param name="values"></param>
        public static void SaveDefault(List<string> values)
        {
            //清空自发留存的信息
            SelectValue.Clear();

            // Uses the in-memory doc as loaded by an earlier GetXmlDoc or ReadXml call; nothing is
            // reloaded from disk here.
            XmlNodeList nodes = doc.SelectNodes("ZENTANOR");
            if (nodes.Count > 0)
            {
                nodes = nodes[0].ChildNodes;
                if (nodes != null)
                {
                    foreach (XmlNode xn in nodes)
                    {
                        // The last child of each entry is taken as its Context element.
                        XmlNode node = xn.LastChild;

                        //元素是否存在
                        var val = values.FindAll(p => p.Equals(node.InnerText));
                        // An entry whose text equals one of the values gets Show=1 and is added to
                        // SelectValue; every other entry gets Show=0. Values that match no entry
                        // are ignored.
                        if (val.Count > 0)
                        {
                            //存储选项
                            xn.Attributes["Show"].Value = "1";

                            //界面表达
                            SelectValue.Add(node.InnerText);
                        }
                        else
                        {
                            //存储选项
                            xn.Attributes["Show"].Value = "0";
                        }
                    }

                    //检查
                    if (File.Exists(path))
                    {
                        File.SetAttributes(path, FileAttributes.Normal);
                    }
                    // FileMode.Create truncates the file, so the saved document fully replaces the
                    // old content.
                    using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        doc.Save(fs);
                        fs.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 添加新状态
        /// </summary>
        /// <param name="value"></param>
        public static void AddNode(string value)
        {
            //判别
            if (!string.IsNullOrEmpty(value))
            {
                XmlNodeList nodes = doc.SelectNodes("ZENTANOR");
                if (nodes.Count > 0)//判断根结点是否存在
                {
                    XmlNode node1 = nodes[0];
                    #region 数据写入文档
                    //生成一个节点
                    XmlNode node2 = node1.AppendChild(doc.CreateNode(XmlNodeType.Element, "Text", ""));

                    //节点属性
                    XmlAttribute attribute = node2.Attributes.Append(doc.CreateAttribute("Show"));
                    // New entries start hidden; SaveDefault has to select them before
                    // ReadXml(false) returns them.
                    attribute.Value = "0";

                    //生成节点值
                    XmlNode node3 = node2.AppendChild(doc.CreateNode(XmlNodeType.Element, "Context", ""));
                    node3.InnerText = value;

                    //将节点增加到文档中
                    doc.DocumentElement.AppendChild(node2);
                    #endregion

                    //检查
                    if (File.Exists(path))
                    {
                        File.SetAttributes(path, FileAttributes.Normal);
                    }
                    using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        doc.Save(fs);
                        fs.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 删除节点
        /// </summary>
        /// <param name="value"></param>
        public static void DeleteNode(string value)
        {
            //判别
            if (!string.IsNullOrEmpty(value))
            {
                XmlNodeList nodes = doc.SelectNodes("ZENTANOR");

                if (nodes.Count > 0)
                {
                    XmlNode node1 = nodes[0];
                    nodes = node1.SelectNodes("Text");
                    if (nodes.Count > 0)
                    {
                        foreach (XmlNode xn in nodes)
                        {
                            // The stored text is trimmed before comparison but value is not, so
                            // value has to be passed without surrounding spaces.
                            XmlNode node = xn.LastChild;

                            //文字信息一致
                            if (node.InnerText.Trim().Equals(value))
                            {
                                //删除该节点
                                node1.RemoveChild(xn);

                                //检查
                                if (File.Exists(path))
                                {
                                    File.SetAttributes(path, FileAttributes.Normal);
                                }
                                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                                {
                                    doc.Save(fs);
                                    fs.Close();
                                    // Breaking right after RemoveChild and saving keeps the loop
                                    // from running on over the list it has just changed, and
                                    // limits the removal to the first matching entry.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
