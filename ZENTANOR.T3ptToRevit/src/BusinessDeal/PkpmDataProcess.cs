/*
 * Reads structural model XML laid out as fixed element and attribute names and turns it into a
 * flat list of Entity records: levels, grids, beams, columns, walls, and slabs with openings,
 * using Revit API geometry types. GetXml loads the file, checks for the ZentanorModel root and
 * hands it to LoadXML, which reads levels first and then beams, columns, slabs and walls.
 * LoadZentanorXML reads a per-floor layout instead and delegates to the Load*Entity helpers. Both
 * readers share GetSectionByNode, which turns a section node into a typed list of dimensions, and
 * MaterialMapping, which turns material codes into names. Points pass through ConvertToAPI before
 * becoming Revit geometry, while several thickness and opening sizes are stored as read.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Drawing;
using System.Linq;
using ZENTANOR.RevitBaseDll.Extends;

using ZENTANOR.FrameSection;
using System.Data.SqlClient;
using Autodesk.Revit.DB;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using ZENTANOR.T3ptToRevit.BusinessDeal.DataCenter;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit.BusinessDeal
{
    /// <summary>
    /// Holds no fields; every member is static and works only on its arguments and the list it is
    /// given, so calls share no state.
    /// </summary>
    public class PkpmDataProcess
    {
        /// <summary>
        ///  根据截面节点获取节点信息
        /// </summary>
        /// <param name="sectionNode"></param>
        /// <param name="element"></param>
        /// <returns></returns>
        public static Section GetSectionByNode(XmlNode sectionNode,XElement element=null)
        {
            // Dimensions are read from sectionNode when it is non-null, otherwise from element;
            // with both null the first read throws. Every attribute read below must be present,
            // because a missing attribute yields null from both the XmlNode indexer and
            // XElement.Attribute, and .Value then throws.
            Section section = new Section();
            double doubleB = 0;
            double doubleH = 0;
            double doubleU = 0;
            double doubleT = 0;

            double doubleD = 0;
            double doubleT1 = 0;
            double doubleF = 0;

            double doubleU1 = 0;
            double doubleD1 = 0;
            double doubleF1 = 0;
            doubleB = sectionNode != null ? sectionNode.Attributes["B"].Value.ToDouble() : element.Attribute("B").Value.ToDouble();
            doubleH = sectionNode != null ? sectionNode.Attributes["H"].Value.ToDouble() : element.Attribute("H").Value.ToDouble();
            doubleU = sectionNode != null ? sectionNode.Attributes["U"].Value.ToDouble() : element.Attribute("U").Value.ToDouble();
            doubleT = sectionNode != null ? sectionNode.Attributes["T"].Value.ToDouble() : element.Attribute("T").Value.ToDouble();
            doubleD = sectionNode != null ? sectionNode.Attributes["D"].Value.ToDouble() : element.Attribute("D").Value.ToDouble();
            doubleF = sectionNode != null ? sectionNode.Attributes["F"].Value.ToDouble() : element.Attribute("F").Value.ToDouble();

            doubleU1 = sectionNode == null? element.Attribute("U1").Value.ToDouble():sectionNode.Attributes["U1"].Value.ToDouble();
            doubleT1 = sectionNode == null? element.Attribute("T1").Value.ToDouble():sectionNode.Attributes["T1"].Value.ToDouble();
            doubleD1 = sectionNode == null? element.Attribute("D1").Value.ToDouble():sectionNode.Attributes["D1"].Value.ToDouble();
            doubleF1 = sectionNode == null? element.Attribute("F1").Value.ToDouble():sectionNode.Attributes["F1"].Value.ToDouble();

            // SerialNo keeps the raw type code string exactly as read, and it also drives the
            // switch below after ToInt.
            section.SerialNo = sectionNode != null ? sectionNode.Attributes["截面"].Value : element.Attribute("截面").Value;
            section.Name = sectionNode != null ? sectionNode.Attributes["名称"].Value : element.Attribute("名称").Value;

            // The values in list are positional, and their order is fixed per section type but
            // differs between types: for example the Q-shaped case stores H before B, and the
            // reinforced rectangle stores B, U, T, D, H.
            List<double> list = new List<double>();
            // The numeric code is cast straight to TsptFrameSection; a code that matches no case
            // falls through the switch just like the explicitly listed empty cases.
            int intType = section.SerialNo.ToInt();
            switch ((TsptFrameSection)intType)
            {
                case TsptFrameSection.TSPT_RECT_SECTION:
                case TsptFrameSection.TSPT_RECT_ALL_STEEL:
                    section.TypeId = SectionEnum.RECT_SECTION_LINE;
                    list.Add(doubleB);
                    list.Add(doubleH);
                    break;
                case TsptFrameSection.TSPT_CIRCL_SECTION:
                case TsptFrameSection.TSPT_CIRCL_ALL_STEEL:
                    section.TypeId = SectionEnum.CIRCLE_SECTION;
                    list.Add(doubleB);
                    break;
                case TsptFrameSection.TSPT_T_SECTION:
                    {
                        section.TypeId = SectionEnum.T_SECTION;
                        list.Add(doubleB);
                        list.Add(doubleH);
                        list.Add(doubleU);
                        list.Add(doubleT);
                    }
                    break;
                case TsptFrameSection.TSPT_I_SECTION:
                    {
                        section.TypeId = SectionEnum.I_SECTION;
                        list.Add(doubleB);
                        list.Add(doubleH);
                        // The third value is the sum U + B + T rather than a single attribute;
                        // with B=200, U=50 and T=10 it stores 260.
                        list.Add(doubleU + doubleB + doubleT);
                        list.Add(doubleD);
                    }
                    break;
                case TsptFrameSection.TSPT_UTUBE_SECTION:
                case TsptFrameSection.TSPT_UTUBE_ALL_STEEL:
                    {
                        section.TypeId = SectionEnum.UTUBE_SECTION;
                        list.Add(doubleB);
                        list.Add(doubleH);
                        list.Add(doubleU);
                        list.Add(doubleT);
                        list.Add(doubleD);
                        list.Add(doubleF);
                    }
                    break;
                case TsptFrameSection.TSPT_GTUBE_SECTION:
                    {
                        section.TypeId = SectionEnum.GUTUBE_SECTION;
                        list.Add(doubleB);
                        list.Add(doubleH);
                        list.Add(doubleU);
                        list.Add(doubleT);
                        list.Add(doubleD);
                        list.Add(doubleF);
                    }
                    break;
                case TsptFrameSection.TSPT_LIP_CHANNEL_SECTION:
                    {
                        section.TypeId = SectionEnum.LIP_CHANNEL_SECTION;
                        list.Add(doubleB);
                        list.Add(doubleH);
                        list.Add(doubleU);
                        list.Add(doubleT);
                        list.Add(doubleD);
                        list.Add(doubleF);
                    }
                    break;
                case TsptFrameSection.TSPT_L_SECTION:
                    {
                        // The L section keeps only two values, B and then D.
                        list.Add(doubleB);
                        list.Add(doubleD);
                        section.TypeId = SectionEnum.L_SECTION;
                    }
                    break;
                case TsptFrameSection.TSPT_HOLLOW_SECTION://空心管
                    {
                        // The hollow tube maps to ROUND_SECTION and keeps B and D.
                        section.TypeId = SectionEnum.ROUND_SECTION;
                        list.Add(doubleB);
                        list.Add(doubleD);
                    }
                    break;
                case TsptFrameSection.TSPT_Q_SHAPED_STEEL_SECTION://Q型截面钢
                    {
                        section.TypeId = SectionEnum.Q_SHAPED_STEEL_SECTION;
                        list.Add(doubleH);
                        list.Add(doubleB);
                        list.Add(doubleU);
                        list.Add(doubleT);
                    }
                    break;
                case TsptFrameSection.TSPT_T_SHAPED_STEEL:
                    {
                        section.TypeId = SectionEnum.T_SHAPED_STEEL;
                        list.Add(doubleB);
                        list.Add(doubleH);
                        list.Add(doubleU);
                        list.Add(doubleT);
                    }
                    break;
                case TsptFrameSection.TSPT_ZEE_SHAPED_STEEL_SECTION://Z型截面钢
                    {
                        section.TypeId = SectionEnum.ZEE_SHAPED_STEEL_SECTION;
                        list.Add(doubleB);
                        list.Add(doubleH);
                        list.Add(doubleU);
                        list.Add(doubleT);
                        list.Add(doubleD);
                        list.Add(doubleF);
                    }
                    break;
                case TsptFrameSection.TSPT_STEEL_REINFORCEMENTL://型钢混凝土
                    {
                        section.TypeId = SectionEnum.STEEL_SECTION;
                        list.Add(doubleB);
                        list.Add(doubleH);
                        list.Add(doubleU);//角钢左边
                        list.Add(doubleT);//角钢右边
                        list.Add(doubleD);
                        list.Add(doubleF);
                    }
                    break;
                case TsptFrameSection.TSPT_HBT_SECTION://行业标准钢筋混凝土槽形板截面（HBT型）
                    {
                        section.TypeId = SectionEnum.HBT_SECTION;
                        list.Add(doubleB);
                        list.Add(doubleH);
                        list.Add(doubleU);
                        list.Add(doubleT);
                        list.Add(doubleD);
                        list.Add(doubleF);
                    }
                    break;
                case TsptFrameSection.TSPT_REBAR_CIRCL_SECTION:
                    {
                        section.TypeId = SectionEnum.REBAR_CIRCLE_SECTION;
                        list.Add(doubleB);
                        list.Add(doubleH);
                        list.Add(doubleU);
                    }
                    break;
                case TsptFrameSection.TSPT_REBAR_RECT_SECTION:
                    {   
                        section.TypeId = SectionEnum.REBAR_RECT_SECTION;
                        list.Add(doubleB);
                        list.Add(doubleU);
                        list.Add(doubleT);
                        list.Add(doubleD);
                        list.Add(doubleH);
                    }
                    break;
                case TsptFrameSection.TSPT_REBAR_T_SECTION:
                    {
                        section.TypeId = SectionEnum.REBAR_T_SECTION;
                        list.Add(doubleB);
                        list.Add(doubleU);
                        list.Add(doubleD);
                        list.Add(doubleH);
                        list.Add(doubleF);
                    }
                    break;
                // These recognised types add no dimensions, so list stays empty and the method
                // returns null for them.
                case TsptFrameSection.TSPT_POLYGON_SECTION:
                case TsptFrameSection.TSPT_POLYGON_ALL_STEEL:
                case TsptFrameSection.TSPT_BOX_SECTION_WITH_TOP_BOTTOM_PLATES://钢板组合箱形截面
                case TsptFrameSection.TSPT_HOLLOW_COMPOSITE_ROUND_BAR://钢管混凝土
                case TsptFrameSection.TSPT_HOLLOW_T_SHAPED://工字钢管混凝土
                case TsptFrameSection.TSPT_DOUBLE_C_CH_FORM_SECTION://行业标准钢筋混凝土槽形板截面（CH型，双C型槽形板）
                case TsptFrameSection.TSPT_CROSS_SECTION:
                case TsptFrameSection.TSPT_GENE_SECTION:
                    break;
            }
            // A null return marks a section with no supported shape; GetEntity turns it into a
            // dropped entity, and the Load*Entity readers skip the element.
            if (list.Count == 0)
                return null;
            section.SectionSteel = list;
            return section;
        }

        /// <summary>
        /// 加载XML数据
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static List<Entity> GetXml(string path)
        {
            // Load reads the whole file into memory, so a missing file or malformed XML throws
            // here instead of reaching the root check below.
            List<Entity> result = new List<Entity>();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(path);
            XmlNode rootNode = xmlDoc.SelectSingleNode("ZentanorModel");
            // The document root must be named ZentanorModel. Any other root shows a message and
            // yields an empty list rather than throwing, so an empty list is the only sign to the
            // caller that the import stopped.
            if (rootNode == null) {
                MessageShow.Show("文件内容不符合要求,导入终止！");
                return result;
            }
            // Only LoadXML is reached from here.
            result = LoadXML(rootNode);
            return result;
        }

        /// <summary>
        /// Maps an elevation to a floor index by scanning listLevel from the last entry down to
        /// index 1 and returning the first index i where dZ.IsThanEq(listLevel[i]) holds. Index 0
        /// is never tested, and when nothing matches, or the list has fewer than two entries, the
        /// result is 1. listLevel and dZ must be in the same units; LoadXML passes raw file values
        /// for both.
        /// </summary>
        public static int GetFloorNo(List<double> listLevel, double dZ)
        {
            int intFloorNo = 1;
            for (int i = listLevel.Count - 1; i > 0; i--)
            {
                double item = listLevel[i];
                if(dZ.IsThanEq(item))
                {
                    intFloorNo = i;
                    break;
                }
            }
            return intFloorNo;
        }
        /// <summary>
        /// 翻译XML节点数据
        /// </summary>
        /// <param name="rootNode"></param>
        /// <returns></returns>
        private static List<Entity> LoadXML(XmlNode rootNode)
        {
            // listLevel keeps the raw elevations in file order, indexed by floor number.
            // GetFloorNo and the wall height fallback below read it, so the level block has to run
            // before the slab and wall blocks.
            List<double> listLevel = new List<double>();
            List<Entity> result = new List<Entity>();

            #region 标高
            XmlAttribute node = rootNode.Attributes["标高"];
            string[] arrLevelInfo = null;
            if (node!=null&&!String.IsNullOrEmpty(node.Value))
            {
                // The value is split on commas with empty entries dropped: "0,3000,,6000" gives
                // three levels named 0层, 1层 and 2层 after their index, each with its converted
                // elevation as Height.
                arrLevelInfo = node.Value.Split(",".ToCharArray(),
                    StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arrLevelInfo.Length; i++)
                {
                    double dLevel = StringExt.ToDouble(arrLevelInfo[i]);
                    listLevel.Add(dLevel);
                    Entity entity = new Entity();
                    entity.TypeId = EntityType.LEVEL;
                    entity.Height = dLevel.ConvertToAPI();
                    entity.Name = i + "层";
                    result.Add(entity);
                }
            }
            #endregion

            #region

            // Beams and columns share GetEntity and differ only in TypeId.
            XmlNodeList listBeam = rootNode.SelectNodes("梁数据/梁");
            if (listBeam != null && listBeam.Count > 0)
            {
                foreach (XmlNode item in listBeam)
                {
                    Entity entity = new Entity();
                    entity.TypeId = EntityType.BEAM;
                    // GetEntity takes entity by ref and sets it to null when the section is
                    // unsupported, which is the case the null check here filters out.
                    GetEntity(item, ref entity);
                    if (entity != null)
                    {
                        result.Add(entity);
                    }
                }
            }

            XmlNodeList listColumn = rootNode.SelectNodes("柱数据/柱");
            if (listColumn != null && listColumn.Count > 0)
            {
                foreach (XmlNode item in listColumn)
                {
                    Entity entity = new Entity();
                    entity.TypeId = EntityType.COLUMN;
                    GetEntity(item, ref entity);
                    if (entity != null)
                    {
                        result.Add(entity);
                    }
                }
            }

            // Each slab is placed from its own origin and plane angle and is kept only if the top
            // and bottom planes are at least 20 raw units apart.
            XmlNodeList listSlab = rootNode.SelectNodes("板数据/板");
            if (listSlab != null && listSlab.Count > 0)
            {
                foreach (XmlNode item in listSlab)
                {
                    List<Curve> listCurve = new List<Curve>();
                    Entity entity = new Entity();
                    entity.TypeId = EntityType.SLAB;
                    XYZ xyz = item.Attributes["板的原点"].Value
                        .ToXYZ();
                    double dAngle = item.Attributes["平面转角"].Value.ToDouble();
                    entity.StartPt = xyz.ConvertToAPI();
                    entity.Angle = dAngle;

                    // tfResult combines the transform GetTransform builds from the converted slab
                    // origin with a rotation about the Z axis through the global origin by the
                    // plane angle. Multiply applies the rotation to a point first and the
                    // GetTransform result second.
                    Transform tfLocate = entity.StartPt.GetTransform();
                    Transform tfRotate = PubMethodR.CreateRotation(
                        XYZ.Zero, XYZ.BasisZ, entity.Angle);
                    Transform tfResult = tfLocate.Multiply(tfRotate);

                    // Both plane nodes must exist. The top plane's X and Y axes also orient the
                    // rectangular openings below.
                    XmlNode xmnTopPlane = item.SelectSingleNode("板顶平面");

                    XYZ xyzTopPlaneCoordOrigin = xmnTopPlane.Attributes["原点"].
                        Value.ToXYZ();
                    XYZ xyzTopPlaneCoordX = xmnTopPlane.Attributes["X轴"].
                        Value.ToXYZ();
                    XYZ xyzTopPlaneCoordY = xmnTopPlane.Attributes["Y轴"].
                        Value.ToXYZ();

                    XmlNode xmnBottomPlane = item.SelectSingleNode("板底平面");
                    XYZ xyzBottomPlaneCoordOrigin = xmnBottomPlane.Attributes["原点"].
                        Value.ToXYZ();
                    // Thickness is the absolute Z difference of the two plane origins in raw file
                    // units; a top at 3000 and a bottom at 2880 give 120.
                    var dThick = Math.Abs(
                        xyzTopPlaneCoordOrigin.Z - xyzBottomPlaneCoordOrigin.Z);

                    // A slab thinner than 20 raw units is dropped entirely, together with its
                    // edges and openings; 120 passes this check, 10 does not.
                    if (dThick >= 20)
                    {
                        int intLevelNo = 1;
                        var dZ = xyzTopPlaneCoordOrigin.Z;
                        // The raw top-plane Z is compared with the raw listLevel, so the two are
                        // matched before any conversion.
                        intLevelNo = GetFloorNo(listLevel, dZ);

                        entity.FloorNo = intLevelNo;

                        //读取板边数据
                        XmlNodeList listSlabSide = item.SelectNodes("板边");
                        if (listSlabSide != null && listSlabSide.Count > 0)
                        {
                            // Each 板边 node adds one curve built from its 中心线 start, end and bulge,
                            // in document order. The points are converted and then transformed
                            // into place.
                            foreach (XmlNode itemSlabSde in listSlabSide)
                            {
                                XmlNode xmnCenterLine = itemSlabSde.SelectSingleNode("中心线");
                                var iBulge = xmnCenterLine.Attributes["凸度"].Value.ToDouble();

                                XYZ xyzStart = xmnCenterLine.Attributes["起点"].
                                    Value.ToXYZ();
                                XYZ xyzEnd = xmnCenterLine.Attributes["终点"].
                                    Value.ToXYZ();
                                var iDis = (xyzEnd - xyzStart).GetLength();

                                xyzStart = tfResult.OfPoint(
                                    xyzStart.ConvertToAPI());
                                xyzEnd = tfResult.OfPoint(
                                    xyzEnd.ConvertToAPI());

                                var pair = new XYZPair(xyzStart, xyzEnd);
                                var curveOld = pair.NewCurve(iBulge);
                                listCurve.Add(curveOld);
                            }
                        }

                        //读取洞口数据
                        XmlNodeList listOpening = item.SelectNodes("洞口");
                        // Openings is assigned only when at least one 洞口 node exists; otherwise
                        // the entity keeps whatever Openings value a new Entity has.
                        if (listOpening != null && listOpening.Count > 0)
                        {
                            entity.Openings = new List<ZentanorOpening>();
                            foreach (XmlNode xmlNode in listOpening)
                            {
                                ZentanorOpening opening = new ZentanorOpening();
                                opening.OpenCurves = new List<Curve>();
                                XmlNode xmlNodelOpeningSection = xmlNode.SelectSingleNode("截面");

                                int intType = xmlNodelOpeningSection.Attributes["类型"].Value.ToInt();
                                var dFirLocationX = xmlNode.Attributes["定位X"].Value.ToDouble();
                                var dLocationY = xmlNode.Attributes["定位Y"].Value.ToDouble();
                                // The opening centre is the converted slab origin shifted by the
                                // converted 定位X and 定位Y along global X and Y. The slab transform
                                // tfResult is not applied to this point.
                                XYZ xyzLocation = xyz.ConvertToAPI()
                                    .AddX(dFirLocationX.ConvertToAPI())
                                    .AddY(dLocationY.ConvertToAPI());

                                var halfWidth = xmlNodelOpeningSection.Attributes["宽度"].Value.ToDouble();
                                var halfHeight = xmlNodelOpeningSection.Attributes["高度"].Value.ToDouble();
                                var dDepth = xmlNodelOpeningSection.Attributes["深度"].Value.ToDouble();
                                // hW and hH are half the converted 宽度 and 高度. A width of 1000 and
                                // a height of 600 therefore place the corners half of each
                                // converted value away from the centre.
                                var hW = halfWidth.ConvertToAPI() / 2.0;
                                var hH = halfHeight.ConvertToAPI() / 2.0;
                                switch (intType)
                                {
                                    case 0://开洞为矩形
                                        // The corners end up as p0 = +X+Y, p1 = +X−Y, p2 = −X−Y
                                        // and p3 = −X+Y relative to the centre. p1 and p3 are
                                        // derived from p0 and p2 before those two are moved, which
                                        // is why the reassignments come after them.
                                        XYZ p0 = xyzLocation + xyzTopPlaneCoordX * hW;
                                        XYZ p1 = p0 - xyzTopPlaneCoordY * hH;
                                        p0 = p0 + xyzTopPlaneCoordY * hH;

                                        XYZ p2 = xyzLocation - xyzTopPlaneCoordX * hW;
                                        XYZ p3 = p2 + xyzTopPlaneCoordY * hH;
                                        p2 = p2 - xyzTopPlaneCoordY * hH;

                                        // The four bounds link p0 to p1 to p2 to p3 and back to
                                        // p0, forming one closed loop.
                                        Curve curve1 = PubMethodR.CreateBound(p0, p1);
                                        Curve curve2 = PubMethodR.CreateBound(p1, p2);
                                        Curve curve3 = PubMethodR.CreateBound(p2, p3);
                                        Curve curve4 = PubMethodR.CreateBound(p3, p0);

                                        opening.OpenCurves.Add(curve1);
                                        opening.OpenCurves.Add(curve2);
                                        opening.OpenCurves.Add(curve3);
                                        opening.OpenCurves.Add(curve4);
                                        entity.Openings.Add(opening);
                                        break;
                                    case 1://开洞为圆形
                                        // A circular opening is made of two half arcs, from 0 to π
                                        // and from π to 2π, both of radius hW in the global XY
                                        // basis; 高度 plays no part here.
                                        opening.OpenCurves.Add(PubMethodR.NewArc(xyzLocation,
                                            hW, 0, Math.PI, XYZ.BasisX, XYZ.BasisY));
                                        opening.OpenCurves.Add(PubMethodR.NewArc(xyzLocation,
                                           hW, Math.PI, Math.PI * 2, XYZ.BasisX, XYZ.BasisY));
                                        entity.Openings.Add(opening);
                                        break;
                                    // Any other type code leaves this opening out of the entity.
                                    default:
                                        break;
                                }
                            }
                        }
                        // Curves and Thick are set only on slabs that passed the thickness check.
                        // Thick stays in raw units while the curves are converted.
                        entity.Curves = listCurve;
                        entity.Thick = dThick;
                        result.Add(entity);
                    }

                }
            }
            #endregion

            #region

            // Walls take their height from 墙高, or from listLevel when that value is zero, and are
            // placed by their top centre line.
            XmlNodeList listWall = rootNode.SelectNodes("墙数据/墙");
            if (listWall != null && listWall.Count > 0)
            {
                foreach (XmlNode item in listWall)
                {
                    Entity entity = new Entity();
                    entity.TypeId = EntityType.WALL;
                    // 底面水平偏心 is applied at the end as an Offset of the whole wall line.
                    double dDiffX = item.Attributes["底面水平偏心"].Value.ToDouble();
                    // The centre grid holds local start and end points; adding its 局部坐标系原点 gives
                    // absolute top-of-wall points.
                    XmlNode xmlNodeCenterPlane = item.SelectSingleNode("顶面中心网格");
                    XYZ xyzCoord = xmlNodeCenterPlane.Attributes["局部坐标系原点"].
                        Value.ToXYZ();

                    var dBulge = xmlNodeCenterPlane.Attributes["凸度"].Value.ToDouble();
                    XmlNode xmlNodePointFirst = xmlNodeCenterPlane.SelectSingleNode("起点");
                    XYZ ptFirst = xmlNodePointFirst.Attributes["坐标"].Value.ToXYZ();
                    var iFirFloorNo = xmlNodePointFirst.Attributes["层号"].Value.ToInt();

                    XmlNode xmlNodePointEnd = xmlNodeCenterPlane.SelectSingleNode("终点");
                    XYZ ptEnd = xmlNodePointEnd.Attributes["坐标"].Value.ToXYZ();
                    var iEndFloorNo = xmlNodePointEnd.Attributes["层号"].Value.ToInt();

                    XmlNode xmlNodeSection = item.SelectSingleNode("截面");
                    var dHeight = xmlNodeSection.Attributes["墙高"].Value.ToDouble();
                    // A zero 墙高 is replaced by the storey height from listLevel. With levels 0,
                    // 3000 and 6500 and a start floor of 2, the height becomes 6500 − 3000 = 3500.
                    // This requires 1 ≤ 层号 < listLevel.Count; otherwise the index throws.
                    if (dHeight == 0)
                    {
                        dHeight = listLevel[iFirFloorNo] - listLevel[iFirFloorNo - 1];
                    }

                    var dThickTop = xmlNodeSection.Attributes["顶厚"].Value.ToDouble();

                    // The points are treated as the top of the wall, so they are lowered by the
                    // raw height to the base before conversion; a top at Z 6000 with a height of
                    // 3000 ends at Z 3000.
                    ptFirst = (ptFirst + xyzCoord).AddZ(-dHeight).ConvertToAPI();
                    ptEnd = (ptEnd + xyzCoord).AddZ(-dHeight).ConvertToAPI();

                    // Line.CreateBound throws when the two points coincide or are too close, so a
                    // zero-length wall aborts the whole load.
                    Line lineWall = Autodesk.Revit.DB.Line.CreateBound(
                        ptFirst, ptEnd);
                    lineWall = lineWall.Offset(dDiffX.ConvertToAPI());

                    // Start and end are read back from the offset line, so both include the
                    // eccentric shift.
                    entity.StartPt = lineWall.StartPoint();
                    entity.EndPt = lineWall.EndPoint();
                    // Thick stays in raw file units, while Height is converted.
                    entity.Thick = dThickTop;
                    entity.Bulge = dBulge;
                    entity.Height = dHeight.ConvertToAPI();
                    // A wall whose ends lie on different floors is assigned the lower floor
                    // number.
                    entity.FloorNo = iFirFloorNo <= iEndFloorNo ?
                        iFirFloorNo : iEndFloorNo;

                    entity.Openings = new List<ZentanorOpening>();
                    var xmlNodeListOpenings = item.SelectNodes("洞口");
                    foreach (XmlNode xmlNode in xmlNodeListOpenings)
                    {
                        var type = xmlNode.Attributes["类型"].Value.ToInt();
                        // Openings with negative type codes are skipped; zero and above are all
                        // handled the same way, with no shape distinction.
                        if (type >= 0)
                        {
                            ZentanorOpening zentanorOpening = new ZentanorOpening();
                            var firLocationX = xmlNode.Attributes["定位X"].Value.ToDouble();
                            var firLocationZ = xmlNode.Attributes["定位Y"].Value.ToDouble();

                            XmlNode xmlNodeSectionLocationLine = xmlNode.SelectSingleNode(
                                "截面");
                            var width = xmlNodeSectionLocationLine.Attributes["宽度"].Value
                                .ToDouble();
                            var height = xmlNodeSectionLocationLine.Attributes["高度"].Value
                                .ToDouble();
                            var dDepth = xmlNodeSectionLocationLine.Attributes["深度"].Value
                                .ToDouble();

                            // The opening point is the wall start moved along the wall direction
                            // by 定位X and straight up by 定位Y, both converted. For a wall from
                            // (0,0,0) to (10,0,0) with converted offsets 2 and 1, the point is
                            // (2,0,1).
                            var wallDir = entity.EndPt.Subtract(entity.StartPt).Normalize();
                            var locationPt = entity.StartPt +
                                wallDir * firLocationX.ConvertToAPI();
                            locationPt = locationPt +
                                XYZ.BasisZ * firLocationZ.ConvertToAPI();

                            // Width, height and depth are stored as read, unconverted, while Point
                            // is in converted units.
                            zentanorOpening.Height = height;
                            zentanorOpening.Width = width;
                            zentanorOpening.Deep = dDepth;
                            zentanorOpening.Point = locationPt;
                            entity.Openings.Add(zentanorOpening);
                        }
                    }

                    // Every wall is added, including those without openings.
                    result.Add(entity);
                }
            }
            #endregion

            // The list holds levels first, then beams, columns, kept slabs and walls, in document
            // order within each group.
            return result;
        }

        /// <summary>
        /// 获取每个图元对应的数据项
        /// </summary>
        /// <param name="item"></param>
        /// <param name="data"></param>
        private static void GetEntity(XmlNode item, ref Entity data)
        {
            // Each endpoint is shifted by its own X and Y eccentricity in raw units before
            // conversion. A start at (1000, 2000, 3000) with offsets 50 and −25 becomes (1050,
            // 1975, 3000) and is then passed to ConvertToAPI.
            double diffStartX = item.Attributes["起点X偏心"].Value.ToDouble();
            double diffStartY = item.Attributes["起点Y偏心"].Value.ToDouble();
            double diffEndX = item.Attributes["终点X偏心"].Value.ToDouble();
            double diffEndY = item.Attributes["终点Y偏心"].Value.ToDouble();
            // Angle and bulge are stored as read, without conversion.
            double dAngle=item.Attributes["转角"].Value.ToDouble();
            XmlNode center = item.SelectSingleNode("中心网格");
            double dBulge = center.Attributes["凸度"].Value.ToDouble();
            XmlNode xmnStart = center.SelectSingleNode("起点");
            var intStartFloorNo = xmnStart.Attributes["层号"].Value.ToInt();
            XYZ start = xmnStart.Attributes["坐标"].Value.ToXYZ();
            XmlNode xmlNodeEnd = center.SelectSingleNode("终点");
            var intEndFloorNo = xmlNodeEnd.Attributes["层号"].Value.ToInt();
            XYZ end = xmlNodeEnd.Attributes["坐标"].Value.ToXYZ();
            start = start.AddX(diffStartX).AddY(diffStartY).ConvertToAPI();
            end = end.AddX(diffEndX).AddY(diffEndY).ConvertToAPI();
            data.StartPt = start;
            data.EndPt = end;
            data.Angle = dAngle;
            data.Bulge = dBulge;
            // The element takes the lower of its two floor numbers, used as read without
            // subtracting one.
            data.FloorNo = intStartFloorNo <= intEndFloorNo ?
                intStartFloorNo : intEndFloorNo;
            XmlNode node = item.SelectSingleNode("截面");
            XmlAttribute attr = node.Attributes["材料"];
            // Material is set only when the section node has a 材料 attribute, and MaterialMapping
            // can still return null for an unknown code.
            if (attr!=null)
            {
                data.Material = MaterialMapping(attr.Value);
            }
            var section = PkpmDataProcess.GetSectionByNode(node);
            if(section == null)
            {
                // Setting the ref argument to null is how the caller learns the element is
                // unsupported; the fields already written on the old object are lost with it.
                data = null;
                return;
            }
            data.Section = section;

        }

        /// <summary>
        /// 翻译XML节点数据
        /// </summary>
        /// <param name="rootNode"></param>
        /// <returns></returns>
        private static List<Entity> LoadZentanorXML(XmlNode rootNode)
        {
            // Reads the per-floor layout, where each 自然层 node carries its own floor info and
            // element lists. Elements are appended floor by floor, and within one floor in the
            // order grids, walls, columns, beams, slabs.
            List<Entity> result = new List<Entity>();
            #region 标高
            XmlNodeList listLayer = rootNode.SelectNodes("自然层");
            if (listLayer != null && listLayer.Count > 0)
            {
                foreach (XmlNode item in listLayer)
                {
                    int intFloorNo = 0;
                    XmlNode xmlNodeFloorInfo = item.SelectSingleNode("楼层信息/基本");
                    // 楼层信息/基本 and its 层号, 标高 and 层高 children must exist; a missing node throws.
                    intFloorNo  = xmlNodeFloorInfo.SelectSingleNode("层号").InnerText.ToInt();

                    XmlNode xmlNodeLevel = xmlNodeFloorInfo.SelectSingleNode("标高");
                    XmlNode xmlNodeHeight = xmlNodeFloorInfo.SelectSingleNode("层高");

                    double dLevel = xmlNodeLevel.InnerText.ToDouble();
                    double dHeight = xmlNodeHeight.InnerText.ToDouble();

                    // A floor with zero 层高 adds no level but still loads its elements. A floor
                    // numbered n gets a level named n−1 at its own elevation. The floor whose
                    // number equals the count of 自然层 nodes also gets a top level at its elevation
                    // plus height. Three floors at 0, 3000 and 6000, each 3000 high, produce
                    // levels 0层 to 2层 plus 3层 at 9000.
                    if(dHeight != 0)
                    {
                        Entity entity = new Entity();
                        entity.TypeId = EntityType.LEVEL;
                        entity.Height = dLevel.ConvertToAPI();
                        entity.Name = (intFloorNo - 1) + "层";
                        result.Add(entity);
                        if (intFloorNo == listLayer.Count)
                        {
                            entity = new Entity();
                            entity.TypeId = EntityType.LEVEL;
                            entity.Height = (dLevel + dHeight).ConvertToAPI();
                            entity.Name = intFloorNo + "层";
                            result.Add(entity);
                        }
                    }

                    // The helpers append to result in place and return nothing. Only the grid
                    // loader receives the floor number; the others read 层号 from each element.
                    LoadGridEntity(intFloorNo, result, item);

                    LoadWallEntity(result, item);

                    LoadColumnEntity(result, item);

                    LoadBeamEntity(result, item);

                    LoadFloorEntity(result, item);
                }
            }
            #endregion

            return result;
        }

        /// <summary>
        /// 加载轴网
        /// </summary>
        /// <param name="result"></param>
        /// <param name="item"></param>
        private static void LoadGridEntity(int intFloorNo,List<Entity> result, XmlNode item)
        {
            // A floor without 轴网数据 adds no grids.
            XmlNode gridNode = item.SelectSingleNode("轴网数据");
            if (gridNode != null)
            {
                XmlNodeList gridList = gridNode.SelectNodes("轴网");
                if (gridList != null && gridList.Count > 0)
                {
                    foreach (XmlNode grid in gridList)
                    {
                        // All five attributes must be present on every grid, including straight
                        // ones, because each .Value is read without a null check.
                        XmlAttribute start = grid.Attributes["起点"];
                        XmlAttribute end = grid.Attributes["终点"];
                        XmlAttribute bulge = grid.Attributes["凸度"];
                        XmlAttribute point = grid.Attributes["圆心"];
                        XmlAttribute r = grid.Attributes["半径"];

                        Entity entity = new Entity()
                        {
                            TypeId = EntityType.GRID,

                        };
                        // The floor number is stored as passed, without the minus one that the
                        // other per-floor loaders apply.
                        entity.FloorNo = intFloorNo;
                        entity.StartPt = start.Value.ToXYZ().ConvertToAPI();
                        entity.EndPt = end.Value.ToXYZ().ConvertToAPI();
                        entity.Radius = r.Value.ToDouble().ConvertToAPI();
                        entity.Center = point.Value.ToXYZ().ConvertToAPI();
                        // Points and radius are converted; bulge stays as read.
                        entity.Bulge = bulge.Value.ToDouble();

                        result.Add(entity);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one SLAB entity per 板数据/板 node from its 模型 child: the origin and angle place the
        /// edges, the top and bottom plane origins give the thickness, and all edges are flattened
        /// onto one elevation. The floor index is 层号 minus one, matching the level names that
        /// LoadZentanorXML creates.
        /// </summary>
        private static void LoadFloorEntity(List<Entity> result, XmlNode item)
        {
            XmlNodeList listFloor = item.SelectNodes("板数据/板");
            if (listFloor != null && listFloor.Count > 0)
            {
                foreach (XmlNode itemFloor in listFloor)
                {
                    Entity entity = new Entity()
                    {
                        TypeId = EntityType.SLAB
                    };
                    XmlNode xmlNodeModle = itemFloor.SelectSingleNode("模型");
                    int intFloorNo = 0;
                    intFloorNo = xmlNodeModle.Attributes["层号"].
                               Value.ToInt();
                    entity.FloorNo = intFloorNo - 1;
                    entity.StartPt = xmlNodeModle.Attributes["原点"].
                        Value.ToXYZ().ConvertToAPI();
                    entity.Angle = xmlNodeModle.Attributes["转角"].Value.ToDouble();


                    // Placement works as in LoadXML: each converted point is rotated about Z by
                    // the angle and then passed through the GetTransform result of the origin.
                    var tfLocate = entity.StartPt.GetTransform();
                    var tfRotate = PubMethodR.CreateRotation(
                        XYZ.Zero, XYZ.BasisZ, entity.Angle);
                    var tfResult = tfLocate.Multiply(tfRotate);

                    XmlNode xmnTopPlane = itemFloor.
                        SelectSingleNode("模型/板顶平面");
                    XmlNode xmnBottomPlane = itemFloor.
                        SelectSingleNode("模型/板底平面");
                    XmlNodeList xmlNodesPlaneline = itemFloor.
                        SelectNodes("模型/板边");

                    XYZ xyzTopPlane = xmnTopPlane.Attributes["原点"]
                        .Value.ToXYZ();

                    XYZ xyzBottomPlane = xmnBottomPlane.Attributes["原点"]
                        .Value.ToXYZ();
                    // Thickness comes from the raw plane origins and stays unconverted.
                    var dThickness = Math.Abs(xyzTopPlane.Z - xyzBottomPlane.Z);
                    var listCurve = new List<Curve>();
                    // zMin tracks the lowest transformed Z among the start points only. With no 板边
                    // nodes it stays at double.MaxValue, but then no curve uses it.
                    var zMin = double.MaxValue;
                    foreach (XmlNode itemlineInfo in xmlNodesPlaneline)
                    {
                        XYZ xyzStart = itemlineInfo.Attributes["起点"]
                            .Value.ToXYZ().ConvertToAPI();
                        XYZ xyzEnd = itemlineInfo.Attributes["终点"].Value.ToXYZ().ConvertToAPI();
                        var dBulge = itemlineInfo.Attributes["凸度"].Value.ToDouble();

                        xyzStart = tfResult.OfPoint(xyzStart);
                        xyzEnd = tfResult.OfPoint(xyzEnd);

                        if (xyzStart.Z < zMin)
                        {
                            zMin = xyzStart.Z;
                        }

                        var pair = new XYZPair(
                            xyzStart, xyzEnd);
                        var curveOld = pair.NewCurve(dBulge);
                        listCurve.Add(curveOld);
                    }


                    // Every edge curve is moved to zMin with NewZ so the boundary lies in one
                    // horizontal plane; edges starting at Z 3000 and 2990 both end up at 2990.
                    List<Curve> listSlabCurve = new List<Curve>();
                    foreach (Curve curve in listCurve)
                    {
                        listSlabCurve.Add(curve.NewZ(zMin));
                    }

                    entity.Curves = listSlabCurve;

                    entity.Thick = dThickness;

                    result.Add(entity);
                }
            }
        }

        /// <summary>
        /// 加载梁
        /// </summary>
        /// <param name="result"></param>
        /// <param name="item"></param>
        private static void LoadBeamEntity(List<Entity> result, XmlNode item)
        {
            XmlNodeList listBeam = item.SelectNodes("梁数据/梁");
            if (listBeam != null && listBeam.Count > 0)
            {
                foreach (XmlNode beamItem in listBeam)
                {
                    Entity bEntity = new Entity() { TypeId = EntityType.BEAM };
                    // SelectSingleNode takes only the first 梁跨/梁段/模型 match, so a beam with several
                    // spans or segments contributes a single segment.
                    XmlNode node = beamItem.SelectSingleNode("梁跨/梁段/模型");
                    string strLayerLeft = node.Attributes["左层号"].Value;
                    string strLayerRight = node.Attributes["右层号"].Value;
                    // The beam belongs to the lower of its left and right floor numbers, minus
                    // one: left 3 and right 2 give floor index 1.
                    var tempFloorNo = strLayerLeft.ToInt() > strLayerRight.ToInt()
                        ? strLayerRight.ToInt() : strLayerLeft.ToInt();
                    bEntity.FloorNo = tempFloorNo - 1;
                    XmlAttribute bea_Y_Diff = node.Attributes["左梁顶高差"];
                    XmlAttribute bea_Diff = node.Attributes["右梁顶高差"];
                    XmlAttribute bea_Top_H = node.Attributes["顶标高"];
                    XmlNode centerNode = node.SelectSingleNode("中心线");
                    XmlNode sectionNode = node.SelectSingleNode("截面");
                    XmlAttribute start = centerNode.Attributes["起点"];
                    XmlAttribute end = centerNode.Attributes["终点"];
                    XmlAttribute bulge = centerNode.Attributes["凸度"];
                    XmlAttribute type = sectionNode.Attributes["材料"];


                    // A null section drops the beam before any geometry is read.
                    var section = GetSectionByNode(sectionNode);
                    if (section != null)
                    {
                        var ptStart = start.Value.ToXYZ();
                        var ptEnd = end.Value.ToXYZ();
                        // When both endpoints lie at Z 0, they are lifted to 顶标高, which must then
                        // exist; otherwise the coordinates keep their own Z values.
                        if(ptStart.Z.IsEqual(0) && ptEnd.Z.IsEqual(0))
                        {
                            ptStart = ptStart.NewZ(bea_Top_H.Value.ToDouble());
                            ptEnd = ptEnd.NewZ(bea_Top_H.Value.ToDouble());
                        }
                        var iBulge= bulge.Value.ToDouble();
                        var diffStart = bea_Y_Diff.Value.ToDouble();
                        var diffEnd = bea_Diff.Value.ToDouble();

                        if (type != null)
                        {
                            bEntity.Material = MaterialMapping(type.Value);
                        }
                        // Endpoints are converted; bulge stays as read.
                        bEntity.StartPt = ptStart.ConvertToAPI();
                        bEntity.EndPt = ptEnd.ConvertToAPI();
                        bEntity.Bulge = iBulge;
                        bEntity.Section = section;
                        result.Add(bEntity);
                    }
                }
            }
        }

        /// <summary>
        /// 加载墙梁
        /// </summary>
        /// <param name="result"></param>
        /// <param name="item"></param>
        private static void LoadWallBeamEntity(List<Entity> result, XmlNode item)
        {
            // Reads each 墙梁 node's 模型 child for endpoints, bulge, 截面宽, 截面高 and 层号. The two sizes
            // become a rectangular section list, the floor index is 层号 minus one, and the material
            // is always the concrete name. Points are stored as read, without ConvertToAPI.
            XmlNodeList listBeam = item.SelectNodes("墙梁数据/墙梁");
            foreach (XmlNode beamItem in listBeam)
            {
                Entity bEntity = new Entity() { TypeId = EntityType.BEAM };
                XmlNode node = beamItem.SelectSingleNode("模型");

                XYZ xyzStart = node.Attributes["起点"].Value.ToXYZ();
                XYZ xyzEnd = node.Attributes["终点"].Value.ToXYZ();
                var dBulge = node.Attributes["凸度"].Value.ToDouble();
                var dHalfWidth = node.Attributes["截面宽"].Value.ToDouble();
                var dHalfHeight = node.Attributes["截面高"].Value.ToDouble();
                Section section = new Section() { TypeId = SectionEnum.RECT_SECTION_LINE };
                section.SectionSteel = new List<double>() {
                         dHalfWidth,dHalfHeight
                    };

                var intFloorNo = 0;
                intFloorNo = node.Attributes["层号"].Value.ToInt();
                bEntity.FloorNo = intFloorNo - 1;
                bEntity.Material = "混凝土";
                bEntity.StartPt = xyzStart;
                bEntity.EndPt = xyzEnd;
                bEntity.Bulge = dBulge;


                result.Add(bEntity);
            }
        }

        /// <summary>
        /// 加载柱
        /// </summary>
        /// <param name="result"></param>
        /// <param name="item"></param>
        private static void LoadColumnEntity(List<Entity> result, XmlNode item)
        {
            // Each column's 模型 child holds 层号, top and bottom coordinates and the rotation; the
            // floor index is 层号 minus one.
            XmlNodeList listColumn = item.SelectNodes("柱数据/柱");
            if (listColumn != null && listColumn.Count > 0)
            {
                foreach (XmlNode beamItem in listColumn)
                {
                    Entity cEntity = new Entity() { TypeId = EntityType.COLUMN };
                    var node = beamItem.SelectSingleNode("模型");

                    var intFloorNo = node.Attributes["层号"].Value.ToInt();
                    cEntity.FloorNo = intFloorNo - 1;
                    var sectionNode = beamItem.SelectSingleNode("模型/截面");

                    if (node != null && sectionNode != null)
                    {
                        XmlAttribute xyzTop = node.Attributes["上坐标"];
                        XmlAttribute xyzBottom = node.Attributes["下坐标"];
                        XmlAttribute top_X = node.Attributes["上x偏移"];
                        XmlAttribute top_Y = node.Attributes["上y偏移"];
                        XmlAttribute bottom_X = node.Attributes["下x偏移"];
                        XmlAttribute bottom_Y = node.Attributes["下y偏移"];
                        XmlAttribute angel = node.Attributes["转角"];
                        XmlAttribute type = sectionNode.Attributes["材料"];

                        // A column whose section is unsupported is skipped.
                        var section = GetSectionByNode(sectionNode);
                        if (section != null)
                        {
                            // The top coordinate becomes StartPt and the bottom coordinate EndPt,
                            // both converted; the angle stays as read.
                            var ptStart = xyzTop.Value.ToXYZ().ConvertToAPI();
                            var ptEnd = xyzBottom.Value.ToXYZ().ConvertToAPI();
                            var iAngle = angel.Value.ToDouble();
                            if (type != null)
                            {
                                cEntity.Material = MaterialMapping(type.Value);
                            }
                            cEntity.StartPt = ptStart;
                            cEntity.EndPt = ptEnd;
                            cEntity.Angle = iAngle;

                            cEntity.Section = section;
                            result.Add(cEntity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 加载墙
        /// </summary>
        /// <param name="result"></param>
        /// <param name="item"></param>
        private static void LoadWallColumnEntity(List<Entity> result, XmlNode item)
        {
        }

        /// <summary>
        /// 加载墙
        /// </summary>
        /// <param name="result"></param>
        /// <param name="item"></param>
        private static void LoadWallEntity(List<Entity> result, XmlNode item)
        {
            // Each wall's 模型 child supplies 层号, the 中心线 endpoints and bulge, and the 截面 top
            // thickness and height; the floor index is 层号 minus one.
            XmlNodeList listWall = item.SelectNodes("墙数据/墙");
            if (listWall != null && listWall.Count > 0)
            {
                foreach (XmlNode wallItem in listWall)
                {
                    Entity wEntity = new Entity();
                    XmlNode node = wallItem.SelectSingleNode("模型");
                    var intFloorNo = 0;
                    intFloorNo = node.Attributes["层号"].Value.ToInt();

                    wEntity.FloorNo = intFloorNo - 1;
                    XmlNode xmlNodeCenter = wallItem.SelectSingleNode("模型/中心线");
                    XmlNode sectionNode = wallItem.SelectSingleNode("模型/截面");
                    XmlAttribute start = xmlNodeCenter.Attributes["起点"];
                    XmlAttribute end = xmlNodeCenter.Attributes["终点"];
                    XmlAttribute bulge = xmlNodeCenter.Attributes["凸度"];
                    XmlAttribute thickTop = sectionNode.Attributes["顶厚"];
                    XmlAttribute height = sectionNode.Attributes["墙高"];
                    var dThick = thickTop.Value.ToDouble();
                    var dBulge = bulge.Value.ToDouble();
                    var ptStart = start.Value.ToXYZ();
                    var ptEnd = end.Value.ToXYZ();
                    var dHeight = height.Value.ToDouble();
                    // When 墙高 is 0, the height becomes 顶标高 minus 底标高, and both points get Z set to
                    // 顶标高: a top of 6000 and a bottom of 3000 give a height of 3000 and a base at
                    // Z 3000 after the next step. With a nonzero 墙高, the Z values from the file
                    // are taken as the wall top.
                    if (dHeight == 0)
                    {
                        var attrTop = node.Attributes["顶标高"];
                        var attrBottom = node.Attributes["底标高"];
                        dHeight = attrTop.Value.ToDouble() - attrBottom.Value.ToDouble();
                        ptStart= ptStart.NewZ(attrTop.Value.ToDouble());
                        ptEnd = ptEnd.NewZ(attrTop.Value.ToDouble());
                    }
                    // Lowering by the height turns the top points into base points before
                    // conversion, so StartPt and EndPt lie on the wall base.
                    ptStart = ptStart.AddZ(-dHeight).ConvertToAPI();
                    ptEnd = ptEnd.AddZ(-dHeight).ConvertToAPI();


                    wEntity.StartPt = ptStart;
                    wEntity.EndPt = ptEnd;
                    // Thick stays in raw units, while Height is converted.
                    wEntity.Thick = dThick;

                    wEntity.Bulge = dBulge;
                    wEntity.Height = dHeight.ConvertToAPI();
                    wEntity.TypeId = EntityType.WALL;
                    result.Add(wEntity);
                }
            }
        }

        /// <summary>
        /// 材料类型翻译
        /// </summary>
        internal static string MaterialMapping(string tsptName)
        {
            // Matches the whole code string exactly and case-sensitively. Only four codes map to
            // names; "0X0000000" and any other value give null, so Material can be null even when
            // the attribute exists.
            switch (tsptName)
            {
                case "0X6000000":
                    return "混凝土";
                case "0X0000000":
                    return null;
                case "0X1000000":
                    return "砌体";
                case "0X5000000":
                    return "金属 - 钢";
                case "0XA000000":
                    return "刚性杆";
                default:
                    return null;
            }
        }
    }
}
