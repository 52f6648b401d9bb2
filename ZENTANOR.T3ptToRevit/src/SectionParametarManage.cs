/*
 * Converts steel and concrete section data between a structure entity, Revit family types and the
 * T3PT protocol section types. The XmlDoc property loads a section mapping file on first access
 * and keeps it for this instance. The first GetSymbol uses that file to turn an entity's section
 * numbers into a parameter-name-to-value dictionary for a family type. When the matched XML node
 * has no parameter children, it hands the raw numbers back through rectParam instead. The second
 * GetSymbol goes the other way: it reads a FamilySymbol's dimension parameters into an ordered
 * list for one section kind, and ConvertToT3PTType maps that same kind to the protocol's
 * ESectType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using System.Xml;
using ZENTANOR.DotNetDll;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 截面参数信息类
    /// </summary>
    public class SectionParametarManage
    {
        /// <summary>
        /// Cached mapping document; it stays null until XmlDoc is first read, and every later read
        /// returns the same instance.
        /// </summary>
        private XmlDocument xmlDoc;
        /// <summary>
        /// XML文档
        /// </summary>
        public XmlDocument XmlDoc
        {
            get {
                // Lazy load: the file is read only on the first access. The field is assigned
                // before Load runs, so if Load throws, a later access finds it non-null and
                // returns that empty document without loading again.
                if (xmlDoc == null)
                {
                    xmlDoc = new XmlDocument();
                    // The path is the application run folder plus the relative
                    // "Data\\T3PTSectionFile.xml", so the file must ship beside the add-in.
                    xmlDoc.Load(System.IO.Path.Combine(AppBaseInfo.AppRunPath, "Data\\T3PTSectionFile.xml"));
                }
                return xmlDoc;
            }
        }
        /// <summary>
        /// 根据构件获取族类型信息
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="rectParam">截面参数匹配不到，族类型批量添加时，截面参数重新读取值</param>
        /// <returns></returns>
        public Dictionary<string, object> GetSymbol(EntityData entity, out List<double> rectParam)
        {
            // The out list is always assigned. It is filled only when the matched XML node has no
            // parameter children; otherwise it stays empty and the dictionary carries the values.
            rectParam = new List<double>();
            Dictionary<string, object> symbolInfo = new Dictionary<string, object>();
            // A null Section skips all work, so the caller gets an empty dictionary and an empty
            // rectParam.
            Section sectionInfo = entity.Section;
            if (sectionInfo != null)
            {
                var sectionSteel = sectionInfo.SectionSteel;
                // Selects the child elements of the document's first node whose element name is
                // the section's TypeId text. Several nodes can share that name and are told apart
                // by their "type" attribute below.
                XmlNodeList list = XmlDoc.FirstChild.SelectNodes(sectionInfo.TypeId.ToString());
                if (null != list)
                {
                    // isMatch starts true so that a node without attributes is taken as the default
                    // match. Once any node carrying attributes is seen, only a node whose "type"
                    // attribute equals the entity's TypeId (case-insensitive) can be taken.
                    bool isMatch = true;
                    // Nodes are visited in document order and the first one accepted ends the loop
                    // through the break further down, so later candidates are never used.
                    foreach (XmlNode node in list)
                    {
                        //判断节点是否有属性值
                        if (node.Attributes.Count > 0)
                        {
                            // A node with attributes clears isMatch even when an earlier
                            // attribute-less node set it, so an attributed node only counts when
                            // its own "type" matches.
                            isMatch = false;
                            XmlAttribute attr = node.Attributes["type"];
                            if (null != attr && attr.Value.ToUpper().Equals(entity.TypeId.ToString().ToUpper()))
                            {
                                isMatch = true;
                            }
                        }
                        // At this point the node is accepted either as the attribute-less default
                        // or because its "type" matched.
                        if (isMatch)
                        {
                            //根据类型获取参数
                            var g = node.ChildNodes;
                            if (null != g && g.Count > 0)
                            {
                                foreach (XmlNode item in g)
                                {
                                    // The element name is used as written, so it must match the
                                    // family parameter name exactly.
                                    string paramter = item.Name;
                                    //判断子节点有属性值
                                    if (item.ChildNodes.Count > 0 && item.Attributes.Count > 0)
                                    {
                                        // The "operation" attribute tells how the second and later
                                        // indexed values are combined with the first one.
                                        XmlAttribute op = item.Attributes["operation"];
                                        double? val = null;
                                        // Each child's text is an index into sectionSteel. Indexes
                                        // here are not range-checked, unlike the single-index
                                        // branch.
                                        foreach (XmlNode childItem in item.ChildNodes)
                                        {
                                            //根据脚标获取截面值
                                            int n = childItem.InnerText.ToInt();

                                            // The first index only seeds the running value;
                                            // nothing is combined with it yet.
                                            if (val == null)
                                            {
                                                val = sectionSteel[n];
                                            }
                                            else
                                            {
                                                // Example: children 2 and 3 with operation "sub" and
                                                // sectionSteel[2]=300, sectionSteel[3]=12 give 288.
                                                // With any operation other than "sub" or "add",
                                                // later values are skipped and the first value
                                                // stands.
                                                switch (op.Value)
                                                {
                                                    case "sub":
                                                        val = val - sectionSteel[n];
                                                        break;
                                                    case "add":
                                                        val = val + sectionSteel[n];
                                                        break;
                                                }
                                            }
                                        }
                                        if (val == null)
                                        {
                                            // Falls back to 1 when no value could be taken from
                                            // the children.
                                            val = 1;
                                        }
                                        // Stored as a boxed double, while the other branch stores
                                        // a string, so readers of the dictionary must handle both
                                        // value types. Dictionary.Add throws if two children of
                                        // one node share a name.
                                        symbolInfo.Add(paramter, val);
                                    }
                                    else
                                    {
                                        //根据脚标获取截面值
                                        int n = item.InnerText.ToInt();
                                        // The default "1" is used when the index is -1 (meaning no
                                        // source value) or points past the end of sectionSteel.
                                        string val = "1";
                                        // Example: with 6 section values, index 5 is read, while
                                        // index 6 or -1 leaves "1".
                                        if (!n.Equals(-1)&&n<sectionSteel.Count)
                                        {
                                            val = sectionSteel[n].ToString();
                                        }
                                        // The value is kept as the text form of the section
                                        // number, not as a double.
                                        symbolInfo.Add(paramter, val);
                                    }
                                }
                            }
                            else
                            {
                                #region 截面参数过滤
                                // With more than ten values the first is dropped before copying,
                                // so a list of 11 yields its last 10 in rectParam. RemoveAt acts
                                // on the list returned by SectionSteel, not on a copy made here.
                                if (sectionSteel.Count > 10)
                                {
                                    sectionSteel.RemoveAt(0);
                                }
                                // Only this branch fills rectParam, and then the dictionary stays
                                // empty, so callers can tell the two outcomes apart by which
                                // result holds data.
                                rectParam.AddRange(sectionSteel);
                                #endregion
                            }
                            // Stops at the first accepted node whether or not it had children, so
                            // one entity never mixes values from two nodes.
                            break;
                        }
                    }
                }
            }
            // Empty when no node was accepted, when the section is null, or when the accepted node
            // had no children.
            return symbolInfo;
        }
        /// <summary>
        /// 截面参数根据类型获取协议类型截面参数
        /// </summary>
        /// <param name="type"></param>
        /// <param name="structType">结构类型受力方向不同长宽不同</param>
        /// <returns></returns>
        public List<double> GetSymbol(SectionEnum type, FamilySymbol symbol, StructuralType structType)
        {
            // The position of each entry is the contract with the protocol side: entries are added
            // in a fixed order per section kind, so reordering the Add calls changes what each
            // slot means.
            List<double> sitem = new List<double>();
            // Section kinds not listed here return an empty list. structType is only consulted for
            // the 热轧冷弯异型钢 case.
            switch (type)
            {
                case SectionEnum.埋件T型钢:
                    // Parameter names are passed as written; some groups use upper-case letters
                    // and others lower-case, so the family must define the exact spelling used by
                    // its case.
                    sitem.Add(symbol.GetParameterDoubleMm("T"));
                    sitem.Add(symbol.GetParameterDoubleMm("U"));
                    sitem.Add(symbol.GetParameterDoubleMm("F"));
                    break;
                case SectionEnum.圆钢:
                    sitem.Add(symbol.GetParameterDoubleMm("H"));
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    break;
                case SectionEnum.钢方管:
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    break;
                case SectionEnum.方钢管:
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    // B is read twice so width and height slots both get the same side length.
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    break;
                case SectionEnum.扁钢:
                    sitem.Add(symbol.GetParameterDoubleMm("H"));
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    break;
                case SectionEnum.冷成型方管:
                    {
                        // B is read once and reused for the derived second value.
                        double b = symbol.GetParameterDoubleMm("B");
                        sitem.Add(b);
                        // The second slot is half the difference of B and H, e.g. B=100 and H=80
                        // give 10.
                        sitem.Add((b - symbol.GetParameterDoubleMm("H")) / 2);
                    }
                    break;
                case SectionEnum.焊接H型钢:
                    sitem.Add(symbol.GetParameterDoubleMm("H"));
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    sitem.Add(symbol.GetParameterDoubleMm("T"));
                    sitem.Add(symbol.GetParameterDoubleMm("D"));
                    sitem.Add(symbol.GetParameterDoubleMm("U"));
                    sitem.Add(symbol.GetParameterDoubleMm("F"));
                    break;
                case SectionEnum.焊接箱型钢:
                    sitem.Add(symbol.GetParameterDoubleMm("H"));
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    sitem.Add(symbol.GetParameterDoubleMm("T"));
                    sitem.Add(symbol.GetParameterDoubleMm("U"));
                    sitem.Add(symbol.GetParameterDoubleMm("F"));
                    sitem.Add(symbol.GetParameterDoubleMm("D"));
                    break;
                case SectionEnum.异形H型钢:
                    sitem.Add(symbol.GetParameterDoubleMm("H"));
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    sitem.Add(symbol.GetParameterDoubleMm("D"));
                    sitem.Add(symbol.GetParameterDoubleMm("U"));
                    sitem.Add(symbol.GetParameterDoubleMm("T"));
                    sitem.Add(symbol.GetParameterDoubleMm("F"));
                    break;
                case SectionEnum.中空夹层钢板:
                    {
                        // B fills two trailing slots and is also added to D for the second slot.
                        double c = symbol.GetParameterDoubleMm("B");
                        sitem.Add(symbol.GetParameterDoubleMm("H"));
                        // Example: H=500, D=20, B=10 produce [500, 30, 10, 10].
                        sitem.Add(symbol.GetParameterDoubleMm("D") + c);
                        sitem.Add(c);
                        sitem.Add(c);
                    }
                    break;
                case SectionEnum.钢管圈梁:
                    sitem.Add(symbol.GetParameterDoubleMm("H"));
                    sitem.Add(symbol.GetParameterDoubleMm("D"));
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    sitem.Add(symbol.GetParameterDoubleMm("F"));
                    break;
                case SectionEnum.轧制H型钢:
                    {
                        sitem.Add(symbol.GetParameterDoubleMm("H"));
                        sitem.Add(symbol.GetParameterDoubleMm("B"));
                        double k = symbol.GetParameterDoubleMm("U");
                        sitem.Add(k);
                        // The fourth slot is half of U minus T, e.g. U=12 and T=8 give 2.
                        sitem.Add((k - symbol.GetParameterDoubleMm("T")) / 2);
                    }
                    break;
                case SectionEnum.钢板:
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    sitem.Add(symbol.GetParameterDoubleMm("T"));
                    sitem.Add(symbol.GetParameterDoubleMm("D"));
                    sitem.Add(symbol.GetParameterDoubleMm("U"));
                    sitem.Add(symbol.GetParameterDoubleMm("F"));
                    break;
                case SectionEnum.窄翼缘剖分T型钢:
                    {
                        sitem.Add(symbol.GetParameterDoubleMm("B"));
                        // H is read once and reused for the derived third value.
                        double H = symbol.GetParameterDoubleMm("H");
                        sitem.Add(H);
                        // Third slot is half of H minus U, e.g. H=150 and U=7 give 71.5.
                        sitem.Add((H - symbol.GetParameterDoubleMm("U")) / 2);
                    }
                    break;
                case SectionEnum.宽翼缘剖分T型钢:
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    sitem.Add(symbol.GetParameterDoubleMm("D"));
                    sitem.Add(symbol.GetParameterDoubleMm("U"));
                    sitem.Add(symbol.GetParameterDoubleMm("T"));
                    sitem.Add(symbol.GetParameterDoubleMm("F"));
                    break;
                case SectionEnum.等边角钢:
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    // Both legs take B here, and the 不等边角钢 case below does the same.
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    break;
                case SectionEnum.不等边角钢:
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    break;
                case SectionEnum.卷边槽钢:
                    sitem.Add(symbol.GetParameterDoubleMm("H"));
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    sitem.Add(symbol.GetParameterDoubleMm("T"));
                    sitem.Add(symbol.GetParameterDoubleMm("U"));
                    break;
                case SectionEnum.普通槽钢:
                    sitem.Add(symbol.GetParameterDoubleMm("b"));
                    sitem.Add(symbol.GetParameterDoubleMm("t"));
                    sitem.Add(symbol.GetParameterDoubleMm("r"));
                    sitem.Add(symbol.GetParameterDoubleMm("k"));
                    break;
                case SectionEnum.轻型槽钢:
                    sitem.Add(symbol.GetParameterDoubleMm("b"));
                    sitem.Add(symbol.GetParameterDoubleMm("t"));
                    sitem.Add(symbol.GetParameterDoubleMm("a"));
                    break;
                case SectionEnum.普通工字钢:
                    sitem.Add(symbol.GetParameterDoubleMm("h"));
                    sitem.Add(symbol.GetParameterDoubleMm("b"));
                    sitem.Add(symbol.GetParameterDoubleMm("t"));
                    break;
                case SectionEnum.轻型工字钢:
                    sitem.Add(symbol.GetParameterDoubleMm("h"));
                    sitem.Add(symbol.GetParameterDoubleMm("b"));
                    sitem.Add(symbol.GetParameterDoubleMm("a"));
                    break;
                case SectionEnum.热轧工字钢:
                    sitem.Add(symbol.GetParameterDoubleMm("h"));
                    sitem.Add(symbol.GetParameterDoubleMm("b"));
                    sitem.Add(symbol.GetParameterDoubleMm("tw"));
                    sitem.Add(symbol.GetParameterDoubleMm("tf"));
                    break;
                case SectionEnum.工字钢:
                    sitem.Add(symbol.GetParameterDoubleMm("h"));
                    sitem.Add(symbol.GetParameterDoubleMm("b"));
                    sitem.Add(symbol.GetParameterDoubleMm("t2"));
                    sitem.Add(symbol.GetParameterDoubleMm("t1"));
                    break;
                case SectionEnum.变截面工字钢:
                    sitem.Add(symbol.GetParameterDoubleMm("h"));
                    sitem.Add(symbol.GetParameterDoubleMm("t"));
                    break;
                case SectionEnum.轨梁轨梁:
                    sitem.Add(symbol.GetParameterDoubleMm("h"));
                    sitem.Add(symbol.GetParameterDoubleMm("b"));
                    sitem.Add(symbol.GetParameterDoubleMm("t"));
                    sitem.Add(symbol.GetParameterDoubleMm("a"));
                    break;
                case SectionEnum.铁路钢轨:
                    sitem.Add(symbol.GetParameterDoubleMm("h"));
                    sitem.Add(symbol.GetParameterDoubleMm("b"));
                    sitem.Add(symbol.GetParameterDoubleMm("t"));
                    sitem.Add(symbol.GetParameterDoubleMm("a"));
                    break;
                case SectionEnum.圆管:
                    sitem.Add(symbol.GetParameterDoubleMm("d"));
                    sitem.Add(symbol.GetParameterDoubleMm("t"));
                    break;
                case SectionEnum.T型钢:
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    // B fills the first three slots, followed by t and r, giving five entries.
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    sitem.Add(symbol.GetParameterDoubleMm("t"));
                    sitem.Add(symbol.GetParameterDoubleMm("r"));
                    break;
                case SectionEnum.Z型钢:
                    sitem.Add(symbol.GetParameterDoubleMm("h"));
                    sitem.Add(symbol.GetParameterDoubleMm("b"));
                    sitem.Add(symbol.GetParameterDoubleMm("tw"));
                    sitem.Add(symbol.GetParameterDoubleMm("t"));
                    sitem.Add(symbol.GetParameterDoubleMm("r"));
                    sitem.Add(symbol.GetParameterDoubleMm("r1"));
                    break;
                case SectionEnum.热轧Z型钢:
                    sitem.Add(symbol.GetParameterDoubleMm("h"));
                    sitem.Add(symbol.GetParameterDoubleMm("b"));
                    sitem.Add(symbol.GetParameterDoubleMm("tw"));
                    sitem.Add(symbol.GetParameterDoubleMm("t"));
                    sitem.Add(symbol.GetParameterDoubleMm("r"));
                    sitem.Add(symbol.GetParameterDoubleMm("r1"));
                    break;
                case SectionEnum.热轧冷弯异型钢:
                    // The slot layout depends on the structural type: columns produce 9 entries
                    // and every other type produces 11.
                    if (structType == StructuralType.Column)
                    {
                        sitem.Add(symbol.GetParameterDoubleMm("H1"));
                        sitem.Add(symbol.GetParameterDoubleMm("B"));
                        sitem.Add(symbol.GetParameterDoubleMm("tw"));
                        sitem.Add(symbol.GetParameterDoubleMm("tf"));
                        // Four zeros hold slots 4 to 7 so that H2 lands in slot 8 for both
                        // layouts.
                        sitem.Add(0);
                        sitem.Add(0);
                        sitem.Add(0);
                        sitem.Add(0);
                        sitem.Add(symbol.GetParameterDoubleMm("H2"));
                    }
                    else
                    {
                        // The non-column branch reads a different set of names (B1, TW, T1) and
                        // adds B2 and T2 after H2.
                        sitem.Add(symbol.GetParameterDoubleMm("H1"));
                        sitem.Add(symbol.GetParameterDoubleMm("B1"));
                        sitem.Add(symbol.GetParameterDoubleMm("TW"));
                        sitem.Add(symbol.GetParameterDoubleMm("T1"));
                        sitem.Add(0);
                        sitem.Add(0);
                        sitem.Add(0);
                        sitem.Add(0);
                        sitem.Add(symbol.GetParameterDoubleMm("H2"));
                        sitem.Add(symbol.GetParameterDoubleMm("B2"));
                        sitem.Add(symbol.GetParameterDoubleMm("T2"));
                    }
                    break;
                case SectionEnum.钢格栅:
                    sitem.Add(symbol.GetParameterDoubleMm("d"));
                    break;
                case SectionEnum.钢筋混凝土截面:
                    // Eight entries in a fixed order for the reinforced concrete section, read
                    // from upper-case names including F1, B1 and T1.
                    sitem.Add(symbol.GetParameterDoubleMm("H"));
                    sitem.Add(symbol.GetParameterDoubleMm("W"));
                    sitem.Add(symbol.GetParameterDoubleMm("B"));
                    sitem.Add(symbol.GetParameterDoubleMm("T"));
                    sitem.Add(symbol.GetParameterDoubleMm("F"));
                    sitem.Add(symbol.GetParameterDoubleMm("F1"));
                    sitem.Add(symbol.GetParameterDoubleMm("B1"));
                    sitem.Add(symbol.GetParameterDoubleMm("T1"));
                    break;
            }
            // Returns an empty list for kinds the switch does not cover, and callers must not
            // assume any minimum length.
            return sitem;
        }
        /// <summary>
        /// 构件截面信息类型转化为协议类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType ConvertToT3PTType(FrameSection.SectionEnum type)
        {
            // Maps a section kind to the protocol's ESectType. Several kinds share one result, and
            // kinds not named here, such as 冷成型方管 or 焊接箱型钢, go to the default.
            switch (type)
            {
                case SectionEnum.圆钢:
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.Circle;
                case SectionEnum.钢方管:
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.SquarePipe;
                case SectionEnum.矩形钢管:
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.RectPipe;
                case SectionEnum.角钢:
                    // 角钢 maps to Angle here, the same target as the equal and unequal angle kinds
                    // further down.
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.Angle;
                case SectionEnum.卷边槽钢:
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.RollSlotted;
                case SectionEnum.扁钢:
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.FlatSteel;
                case SectionEnum.中空夹层钢板:
                    // 中空夹层钢板 is reported to the protocol as SteelPlate.
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.SteelPlate;
                case SectionEnum.钢管圈梁:
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.SteelPipeRing;
                case SectionEnum.扣件式钢管:
                case SectionEnum.螺栓球规格:
                case SectionEnum.冷拔无缝异形钢管:
                case SectionEnum.六角钢:
                case SectionEnum.热轧工字钢:
                case SectionEnum.热轧轻型工字钢:
                case SectionEnum.冷拔无缝钢管:
                case SectionEnum.热轧冷弯异型钢:
                    // These kinds have no dedicated protocol type and are all sent as Other, the
                    // same result as the default.
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.Other;
                case SectionEnum.普通槽钢:
                case SectionEnum.热轧槽钢:
                    // Both channel kinds map to NormalSlotted, while 卷边槽钢 has its own RollSlotted
                    // type above.
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.NormalSlotted;
                case SectionEnum.等边角钢:
                case SectionEnum.不等边角钢:
                case SectionEnum.热轧等边角钢:
                case SectionEnum.热轧不等边角钢:
                case SectionEnum.缘布角钢:
                    // Every angle variant in this group collapses to the single Angle type.
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.Angle;
                case SectionEnum.普通工字钢:
                case SectionEnum.轻型工字钢:
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.Isteel;
                case SectionEnum.工字钢:
                case SectionEnum.焊接H型钢:
                    // 工字钢 maps to HShaped together with the welded H section, unlike the ordinary
                    // and light I-beam kinds above it, which map to Isteel.
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.HShaped;
                case SectionEnum.变截面工字钢:
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.TaperedIsteel;
                case SectionEnum.轨梁轨梁:
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.RailSteel;
                case SectionEnum.圆管:
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.CirclePipe;
                case SectionEnum.T型钢:
                case SectionEnum.热轧T型钢:
                case SectionEnum.轻型T型钢:
                    // The plain, hot-rolled and light T kinds all map to TShaped.
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.TShaped;
                // The fallback is Other, so an unmapped kind is not mistaken for a real round bar
                // in the output.
                default:
                    return Zentanor.T3ptEntityData.DCPData.OfcepB_Property.ESectType.Other;
            }
        }
    }
}
