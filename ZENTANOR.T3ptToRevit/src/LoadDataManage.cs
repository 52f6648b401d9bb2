/*
 * Turns a text export into objects, one named section at a time. GetRitFileData reads the file
 * into trimmed lines without blanks or ';' comments. GetItemByType cuts out the lines of one
 * section, which starts at a line beginning with '*' and the section name. GetData, GetJointNode
 * and GetAccessory each parse one section's comma-separated lines. GetAccessory also reads the
 * THICK section and hands it to GetBaseByStr, which creates each part's class by name through
 * reflection.
 */
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System;
using System.IO;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
namespace ZENTANOR.T3ptToRevit
{
    public class LoadDataManage
    {
        /// <summary>
        /// Each section line is split on commas with empty fields dropped, so "1,,2" gives two
        /// values; a fresh T parses them through NewData, and the result is kept only if it is a T,
        /// so null results are skipped. A missing section gives an empty list, not null.
        /// </summary>
        public static List<T> GetData<T>(List<string> listText, string title) where T : FileBaseData, new()
        {
            List<T> list = new List<T>();
            List<string> itemList = GetItemByType(listText, title);
            if (itemList != null)
            {
                if (itemList != null && itemList.Count > 0)
                {
                    foreach (string str in itemList)
                    {
                        T item = new T();
                        string[] arrValue = str.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        var model = item.NewData(arrValue);
                        T data = model as T;
                        if (data != null)
                        {
                            list.Add(data);
                        }
                    }
                }
            }
            return list;
        }
        public static List<string> GetRitFileData(string strDatFile)
        {
            List<string> list = new List<string>();
            string[] str = File.ReadAllLines(strDatFile, System.Text.Encoding.Default);
            foreach (string line in str)
            {
                string newLine = line.Trim();
                // Lines are trimmed before this test, so an indented ';' line is still dropped and
                // a section header with leading spaces still has '*' at index 0 for GetItemByType.
                if (newLine.Length == 0 || newLine.StartsWith(";"))
                    continue;
                list.Add(newLine);
            }
            return list;
        }
        /// <summary>
        /// Returns null when no header matches, which is why callers test for null. The text after
        /// '*' is trimmed and lowercased but typeName is only lowercased. The header line itself is
        /// not added, and collecting stops at the next '*' line: for "*THICK", "1,2", "*JOINTNODE",
        /// "a" with "thick" the result is ["1,2"]. A '*' anywhere but the first character is plain
        /// data.
        /// </summary>
        public static List<string> GetItemByType(List<string> listText, string typeName)
        {
            List<string> list = null;
            foreach (string str in listText)
            {
                int index = str.IndexOf('*');
                if (index == 0)
                {
                    string title = str.Substring(index + 1);
                    if (title.ToLower().Trim().Equals(typeName.ToLower()))
                    {
                        list = new List<string>();
                        //start
                        continue;
                    }
                    else
                    {
                        if (list != null)
                        {
                            break;
                        }
                    }

                }
                if (list != null)
                    list.Add(str);
            }
            return list;
        }
        /// <summary>
        /// A line needs at least six fields: 0 is Id, 1 GroupId, 2 PointID and 3 ElementID. Fields
        /// 4 and 5 are space-separated "x y z" triples that become Vector and OffSetVector. Lines
        /// with too few fields or coordinates are skipped, but a non-numeric value makes Convert
        /// throw out of this method.
        /// </summary>
        public static List<JointNodeData> GetJointNode(List<string> listText)
        {
            List<JointNodeData> nodeList = new List<JointNodeData>();
            List<string> itemList = GetItemByType(listText, "JOINTNODE");
            if (itemList != null)
            {
                if (itemList != null && itemList.Count > 0)
                {
                    foreach (string str in itemList)
                    {
                        //编号,组号,点号,丁壳端号,定位3点坐标,偏移坐标3点
                        string[] arrValue = str.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (arrValue.Length >= 6)
                        {
                            string[] arr = arrValue[4].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            if (arr.Length >= 3)
                            {
                                var offSetPoint = new ZENTANOR.DotNetDll.Geometry.ZentanorXYZ(Convert.ToDouble(arr[0]), Convert.ToDouble(arr[1]), Convert.ToDouble(arr[2]));
                                string[] strPointArray = arrValue[5].Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                                if (strPointArray.Length >= 3)
                                {
                                    var rampReferPoint = new ZENTANOR.DotNetDll.Geometry.ZentanorXYZ(Convert.ToDouble(strPointArray[0]), Convert.ToDouble(strPointArray[1]),
                                        Convert.ToDouble(strPointArray[2]));
                                    var entity = new JointNodeData()
                                    {
                                        Id = Convert.ToInt32(arrValue[0]),
                                        GroupId = Convert.ToInt32(arrValue[1]),
                                        ElementID = Convert.ToInt32(arrValue[3]),
                                        PointID = Convert.ToInt32(arrValue[2]),
                                        Vector = offSetPoint,
                                        OffSetVector = rampReferPoint
                                    };
                                    nodeList.Add(entity);
                                }
                            }
                        }
                    }
                }
            }
            return nodeList;
        }
        /// <summary>
        /// A long definition line (more than five fields) defines the current part, and each
        /// following five-field line builds its own part from that definition, sets its group,
        /// origin and angles and adds it. A five-field line with no definition before it adds a
        /// plain JointBase.
        /// </summary>
        public static List<JointBase> GetAccessory(List<string> listText)
        {
            List<JointBase> nodeList = new List<JointBase>();
            List<string> itemList = GetItemByType(listText, "ACCESSORY");
            if (itemList != null)
            {
                if (itemList != null && itemList.Count > 0)
                {

                    // THICK is looked up in the whole text, not inside the ACCESSORY section.
                    var thickList = GetData<FileThickData>(listText, "THICK");
                    // Starts non-null so that five-field lines before any definition line still
                    // pass the check below and each add a plain JointBase.
                    var linkPart = new JointBase();
                    string[] linkValues = null;
                    foreach (string str in itemList)
                    {
                        var strArr = str.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                        // Five-field order is group, origin "x y z", heading, pitch, bank. Because
                        // a new part is built from linkValues for every such line, a definition
                        // followed by two five-field lines adds two separate objects rather than
                        // one shared object.
                        if (strArr.Length == 5 && linkPart != null)
                        {
                            //ID不为空，是标签。
                            linkPart = linkValues != null ? GetBaseByStr(linkValues, thickList) : new JointBase();
                            linkPart.GroupId = Convert.ToInt32(strArr[0]);
                            linkPart.HeadingAngle = Convert.ToDouble(strArr[2]);
                            linkPart.PitchAngle = Convert.ToDouble(strArr[3]);
                            linkPart.BankAngle = Convert.ToDouble(strArr[4]);
                            linkPart.TranslateFrom = GetXYZByStr(strArr[1]);
                            nodeList.Add(linkPart);
                        }
                        else if (strArr.Length > 5)
                        {
                            // Split again without dropping empty fields so field positions stay
                            // aligned for GetBaseByStr and NewData; the length test above was made
                            // on the compacted split.
                            strArr = str.Split(',');
                            // If the type name is unknown this becomes null, and the following
                            // five-field lines are skipped.
                            linkPart = GetBaseByStr(strArr, thickList);
                            linkValues = strArr;
                        }
                    }
                }
            }
            return nodeList;
        }
        /// <summary>
        /// values[1] names a class in ZENTANOR.T3ptToRevit, matched case-insensitively in
        /// JointBase's assembly; unknown names give null.
        /// </summary>
        static JointBase GetBaseByStr(string[] values, List<FileThickData> thickList)
        {
            JointBase link = null;
            // values[1] always exists here, since only lines with more than five fields reach this
            // method. Whatever NewData returns replaces link, so a null from NewData also gives
            // null.
            string title = values[1].Trim().ToUpper();
            if (!string.IsNullOrEmpty(title))
            {
                string className = "ZENTANOR.T3ptToRevit." + title;
                link = Assembly.GetAssembly(typeof(JointBase)).CreateInstance(className, true) as JointBase;
                if (link != null)
                    link = link.NewData(values, thickList);
            }
            return link;
        }
        /// <summary>
        /// Fewer than two numbers leave the origin, two give z = 0: "10 20" becomes (10, 20, 0),
        /// and any numbers past the third are ignored.
        /// </summary>
        static ZentanorXYZ GetXYZByStr(string str)
        {
            ZentanorXYZ xyz = new ZentanorXYZ(0, 0, 0);
            string[] values = str.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (values.Length >= 2)
            {
                xyz.x = values[0].ToDouble();
                xyz.y = values[1].ToDouble();
            }
            if (values.Length >= 3)
            {
                xyz.z = values[2].ToDouble();
            }
            return xyz;
        }
        /// <summary>
        /// The text is trimmed and uppercased before parsing; TryParse sets its out value to the
        /// default on failure, so BOLTGROUP is assigned again as the fallback.
        /// </summary>
        static JointType GetTypeByStr(string str)
        {
            JointType type = JointType.BOLTGROUP;
            if (!Enum.TryParse<JointType>(str.Trim().ToUpper(), out type))
            {
                type = JointType.BOLTGROUP;
            }
            return type;
        }
    }
}
