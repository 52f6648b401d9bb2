/*
 * Turns a closed outline of concealed-column vertices into an AzInfo that carries a Revit family
 * type, an insertion center and a rotation angle measured from +Y about Z. Create sends every
 * outline of 4 to 20 vertices to FlexibleColumn, which picks a 10-edge or 20-edge family by vertex
 * count. The shape methods Az4, Az6, Az8 and Az12/AzL12 walk the outline with wrap-around indices
 * from Mod and measure its edges. They pass named dimensions to GetFamilySymbol, which loads a
 * family once, then reuses or duplicates a type named after those dimensions. Loaded and sized
 * types are cached in the instance fields, so one AzCreate reuses them across calls on the same
 * document. Loading families and duplicating types change the document, so Revit requires an open
 * transaction around these calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using System.IO;
using System.Security.Permissions;
using System.Security;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.T3ptToRevit.BusinessDeal.TSPTWork.Az
{
    public class AzCreate
    {
        /// <summary>
        /// Document that families are loaded into and in which types are duplicated.
        /// </summary>
        private Document m_Doc;
        /// <summary>
        /// 矩形暗柱族类型
        /// </summary>
       private FamilySymbol m_FamilySymbol4;
        /// <summary>
        /// L形暗柱族类型
        /// </summary>
       private FamilySymbol m_FamilySymbol6;
        /// <summary>
        /// T形暗柱族类型
        /// </summary>
       private FamilySymbol m_FamilySymbol8;
        /// <summary>
        /// 转角暗柱
        /// </summary>
       private FamilySymbol m_FamilySymbolL12;
        /// <summary>
        /// 自由形状的10边内暗柱
        /// </summary>
       private FamilySymbol m_FamilySymbolFlexible10;
       /// <summary>
       /// 自由形状的20边内暗柱
       /// </summary>
       private FamilySymbol m_FamilySymbolFlexible20;
        /// <summary>
        /// 暗柱类型功能地图
        /// </summary>
        private Dictionary<int, Func<List<XYZ>, AzInfo>> m_Funcs = new Dictionary<int, Func<List<XYZ>, AzInfo>>();

        public AzCreate(Document doc)
        {
            m_Doc = doc;
        }

        #region 功能函数
        /// <summary>
        /// 创建暗柱
        /// </summary>
        /// <param name="vertexs">暗柱顶点信息：暗柱类型为左下Y向，逆时针排列</param>
        /// <returns>暗柱信息，FamilySymbol为null，创建失败</returns>
        public AzInfo Create(List<XYZ> vertexs)
        {
            // Null is returned when the list is null, has fewer than 4 or more than 20 vertices,
            // or when any step throws, because the catch below swallows every exception.
            AzInfo info = null;
            try
            {
                if (vertexs != null && vertexs.Count > 3)
                {
                    IsOrthogonal(vertexs);
                    // info is still null at this point, so only the vertex count decides: every
                    // outline of 4 to 20 vertices takes the flexible path.
                    if (info == null && vertexs.Count < 21) //自由形状暗柱
                   {
                       info = FlexibleColumn(vertexs);
                   }
                }
            }
            catch
            {
            }
            return info;
        }
        /// <summary>
        /// 自由形状暗柱
        /// </summary>
        /// <param name="vertexs">暗柱顶点坐标</param>
        /// <returns>暗柱信息</returns>
        private AzInfo FlexibleColumn(List<XYZ> vertexs)
        {
            // The family is chosen by vertex count: 4 to 10 vertices use Flexible10 and 11 to 20
            // use Flexible20. Each symbol is loaded on first need and kept in its field. If the
            // load returns null, the field stays null, the next call tries again, and this info
            // carries a null FamilySymbol, which the Create contract reads as failure.
            AzInfo info = new AzInfo();
            info.IsFlexible = true;
            if (vertexs.Count < 11)
            {
                if (m_FamilySymbolFlexible10 == null)
                {
                    m_FamilySymbolFlexible10 = GetFamilySymbol("Flexible10");
                }
                info.FamilySymbol = m_FamilySymbolFlexible10;
            }
            else if (vertexs.Count < 21)
            {
                if (m_FamilySymbolFlexible20 == null)
                {
                    m_FamilySymbolFlexible20 = GetFamilySymbol("Flexible20");
                }
                info.FamilySymbol = m_FamilySymbolFlexible20;
            }
            // The insertion point is the first vertex as given, not a computed center, and
            // RotateAngle is not assigned here.
            info.Center = vertexs[0];

            return info;
        }
        /// <summary>
        /// 矩形暗柱
        /// </summary>
        /// <param name="vertexs">暗柱顶点信息：暗柱类型为左下Y向，逆时针排列</param>
        /// <returns>暗柱信息</returns>
        private AzInfo Az4(List<XYZ> vertexs)
        {
            // Expects four corners in order, and the center is the midpoint of the diagonal v0–v2.
            AzInfo info = new AzInfo();  //角度中心点等信息
            info.Center = (vertexs[0] + vertexs[2]) / 2d;
            // widthX is the edge v0→v1 and widthY is the edge v1→v2.
            double widthX = (vertexs[0].DistanceTo(vertexs[1])).Round();
            double widthY = (vertexs[1].DistanceTo(vertexs[2])).Round();
            //wcJudge true：widthX>widthY
            //wcJudge false:widthX<=widthY
            bool wcJudge = widthX > widthY;
            // refVector runs along the longer edge, so the family's Y axis is turned onto it.
            // Example: corners (0,0),(600,0),(600,200),(0,200) give widthX 600, widthY 200,
            // refVector (-600,0), RotateAngle π/2, AzW 200 and Lc 600. AzW gets the shorter side
            // and Lc the longer one, and equal sides take the v1→v2 edge as reference.
            XYZ refVector = wcJudge ? (vertexs[0] - vertexs[1]) : (vertexs[2] - vertexs[1]);
            info.RotateAngle = XYZ.BasisY.AngleOnPlaneTo(refVector, XYZ.BasisZ);
            Dictionary<string, double> paras = new Dictionary<string, double>();
            paras.Add("AzW", wcJudge ? widthY : widthX);
            paras.Add("Lc", wcJudge ? widthX : widthY);
            // Passing the cached type means the family loads only on the first call, and later
            // calls search that type's family for a type with the same dimension-based name.
            m_FamilySymbol4 = GetFamilySymbol("Az", paras, m_FamilySymbol4);
            // The returned info gets the type that DuplicateT returns under a fixed name, while
            // the field keeps the sized type for later lookups.
            info.FamilySymbol = m_FamilySymbol4.DuplicateT<FamilySymbol>("矩形暗柱");

            return info;
        }
        /// <summary>
        /// L形的六边边柱
        /// </summary>
        /// <param name="vertexs">L形暗柱顶点信息</param>
        private AzInfo Az6(List<XYZ> vertexs)
        {
            AzInfo info = new AzInfo();
            //1.检查暗柱边长，寻找最长边下标
            int first = 5;
            // Step 1 on a six-vertex L: edge i runs from vertex i to i+1, and edge 5, which wraps
            // from v5 to v0, is the starting candidate. first ends as the start vertex of the
            // longest edge, and a tie keeps the earlier candidate.
            double len = vertexs[0].DistanceTo(vertexs[5]);
            for (int i = 0; i < 5; i++)
            {
                double t = vertexs[i].DistanceTo(vertexs[i + 1]);
                if (t > len)
                {
                    len = t;
                    first = i;
                }
            }

            //2.检查最长边的邻边，哪条边长度更接近于最长边
            double index1 = vertexs[Mod(first - 1, 6)].DistanceTo(vertexs[first]);
            // Step 2 compares the edge ending at first (index1) with the edge after the longest
            // one (index2), and the longest edge (index3) with the edge two steps back (index4).
            // first stays only if both comparisons win; otherwise it moves one vertex forward.
            double index2 = vertexs[Mod(first + 1, 6)].DistanceTo(vertexs[Mod(first + 2, 6)]);
            double index3 = vertexs[Mod(first + 1, 6)].DistanceTo(vertexs[first]);
            double index4 = vertexs[Mod(first - 1, 6)].DistanceTo(vertexs[Mod(first - 2, 6)]);
            first = index1 > index2 && index3 > index4 ? first : Mod(first + 1, 6);
            // refIndex and modifyIndex are the two neighbours of the chosen corner, so the edges
            // first→refIndex and first→modifyIndex are the two outer sides of the L.
            int refIndex = Mod(first + 1, 6);
            int modifyIndex = Mod(first - 1, 6);
            //3.判断夹角方向
            if ((vertexs[refIndex] - vertexs[first]).AngleOnPlaneTo(vertexs[modifyIndex] - vertexs[first], XYZ.BasisZ) > Math.PI)
            {
                // After the swap, the counterclockwise turn from the first→refIndex edge to the
                // first→modifyIndex edge is at most π, so the two arms get the same handedness
                // whatever order the vertices came in.
                Geometry2d.Swap<int>(ref refIndex, ref modifyIndex);
            }
            XYZ refVector = vertexs[modifyIndex] - vertexs[first];
            info.RotateAngle = XYZ.BasisY.AngleOnPlaneTo(refVector, XYZ.BasisZ);  //设置转角角度，与视图对象坐标一致
            // 2*modifyIndex-first is one more step from first through modifyIndex, so widthHor is
            // the end edge of the arm along modifyIndex, which is that arm's thickness. widthVer
            // is the same for the refIndex arm. Both indices stay inside Mod's one-wrap range.
            double widthHor = (vertexs[modifyIndex].DistanceTo(vertexs[Mod(2 * modifyIndex - first, 6)])).Round();
            double widthVer = (vertexs[refIndex].DistanceTo(vertexs[Mod(2 * refIndex - first, 6)])).Round();
            // Example: the counterclockwise outline
            // (0,0),(600,0),(600,200),(200,200),(200,500),(0,500) makes edge 0 the longest at 600,
            // and first stays 0 because 500>200 and 600>200. refIndex is 1 and modifyIndex is 5,
            // and the turn is π/2, so there is no swap. refVector (0,500) gives RotateAngle 0.
            // widthHor (v5 to v4) and widthVer (v1 to v2) are both 200. Center is (100,100), the
            // middle of the overlap of the arms. LcTop is 500 and LcRight is 600.
            info.Center = vertexs[first] + (widthVer * refVector.Normalize() + widthHor *(vertexs[refIndex] - vertexs[first]).Normalize()) / 2d;

            Dictionary<string, double> paras = new Dictionary<string, double>();
            paras.Add("AzWTop", widthHor);
            paras.Add("LcTop", (vertexs[modifyIndex].DistanceTo(vertexs[first])).Round());
            paras.Add("AzWRight", widthVer);
            paras.Add("LcRight", (vertexs[refIndex].DistanceTo(vertexs[first])).Round());
            m_FamilySymbol6 = GetFamilySymbol("AzL", paras, m_FamilySymbol6);
            // As in Az4, the info carries a duplicate of the sized type, made here with Revit's
            // Duplicate under a fixed name, and the field keeps the sized type.
            info.FamilySymbol = m_FamilySymbol6.Duplicate("L形暗柱") as FamilySymbol;

            return info;
        }
        /// <summary>
        /// T形暗柱
        /// </summary>
        /// <param name="vertexs">暗柱顶点信息</param>
        /// <returns></returns>
        private AzInfo Az8(List<XYZ> vertexs)
        {
            // Null is returned when no start vertex from 0 to 7 passes IsT.
            AzInfo info = null;
            int size = vertexs.Count;
            // Expects eight vertices. The first i whose vertices i+1, i+4 and i+5 all lie on one
            // ray from vertex i is taken as the base of the T, and the loop stops there.
            for (int i = 0; i < 8; i++)
            {
                //查找T形可能的群组
                if (IsT(vertexs, i))
                {
                    info = new AzInfo();
                    // Center is the midpoint of vertex i and vertex i+6. rightVector points from
                    // the center to the midpoint of the edge i+2→i+3, and its angle from +Y about
                    // Z becomes RotateAngle.
                    info.Center = (vertexs[i] + vertexs[Mod(i + 6, size)]) / 2d;   //设置族类型中心，插入点
                    XYZ rightVector= (vertexs[Mod(i + 2, size)]+ vertexs[Mod(i + 3, size)])/2d - info.Center;//检查矩阵边长，角度等
                    info.RotateAngle = XYZ.BasisY.AngleOnPlaneTo(rightVector, XYZ.BasisZ);  //设置转角角度，与视图对象坐标一致
                    double bottomLength = (vertexs[i].DistanceTo(vertexs[Mod(i + 1, size)])).Round();
                    double middleLength = (vertexs[Mod(i + 4, size)].DistanceTo(vertexs[Mod(i + 5, size)])).Round();
                    XYZ bottomPoint = vertexs[Mod(i + 1, size)];
                    // inverse is true when the counterclockwise turn from the edge i→i+1 to
                    // rightVector is at most 0.75π, and it decides which measured edge feeds
                    // AzLeft and AzRight.
                    bool inverse = (bottomPoint - vertexs[i]).AngleOnPlaneTo(rightVector, XYZ.BasisZ) <= Math.PI * 0.75;
                    Dictionary<string, double> paras = new Dictionary<string, double>();
                    // 宽度 is the span from vertex i+5 back to vertex i, and 深度 is the edge i+5→i+6.
                    // AzLeft and AzRight get the edge i+4→i+5 when inverse is true, and the edge
                    // i→i+1 otherwise.
                    paras.Add("宽度", (vertexs[Mod(i + 5, size)].DistanceTo(vertexs[i])).Round());
                    paras.Add("深度", (vertexs[Mod(i + 5, size)].DistanceTo(vertexs[Mod(i + 6, size)])).Round());
                    paras.Add("AzLeft", inverse ? middleLength : bottomLength);
                    paras.Add("AzRight", inverse ? middleLength : bottomLength);
                    m_FamilySymbol8 = GetFamilySymbol("AzCenter", paras, m_FamilySymbol8);
                    info.FamilySymbol = m_FamilySymbol8.DuplicateT<FamilySymbol>("多边形暗柱");
                    break;
                }
            }
            return info;
        }
        /// <summary>
        /// 十二形暗柱
        /// </summary>
        /// <param name="vertexs">暗柱顶点信息，顺时针</param>
        private AzInfo Az12(List<XYZ> vertexs)
        {
            AzInfo info = null;
            // A value of -1 means no base vertex was found, and in that case null is returned.
            int index = -1;
            //1.查找暗柱基点
            for (int i = 0; i < vertexs.Count; i++)
            {
                // Mod is fixed at 12 here, so the list is expected to hold twelve vertices. A base
                // vertex i needs the forward ray test to pass at i+1 and the backward ray test to
                // pass at i-1, and the first such i wins.
                if (IsT(vertexs, Mod(i + 1, 12),false) && IsT(vertexs, Mod(i - 1, 12), true))
                {
                    index = i;
                    break;
                }
            }
            if (index > -1)
            {
               info = AzL12(vertexs, index);
            }
            return info;
        }
        /// <summary>
        /// L形十二边暗柱
        /// </summary>
        /// <param name="vertexs">暗柱顶点信息，顺时针</param>
        /// <param name="index">柱的基准index</param>
        /// <returns>暗柱信息</returns>
        private AzInfo AzL12(List<XYZ> vertexs, int index)
        {
            AzInfo info = new AzInfo();
            //1.寻找特征距离
            int size = vertexs.Count;
            XYZ vertex1 = vertexs[Mod(index - 1, size)];
            XYZ vertex2 = vertexs[Mod(index + 1, size)];
            XYZ vertex3 = vertexs[index];
            // Center is the midpoint of the two neighbours of the base vertex.
            info.Center = (vertex1 + vertex2) / 2d;  //设置族类型中心，插入点
            // A direction of -1 negates every index offset below, which reverses the walk around
            // the outline.
            int direction = (vertex2 - vertex3).AngleTo(vertex1 - vertex3) < Math.PI ? 1 : -1;
            if (direction < 0)//index旁边的点夹角不小于180度时交换，顺时针变逆时针
            {
                Geometry2d.Swap<XYZ>(ref vertex1, ref vertex2);
            }
            XYZ rightVector = vertex1 - vertex3;
            info.RotateAngle = XYZ.BasisY.AngleOnPlaneTo(rightVector, XYZ.BasisZ);  //设置转角角度，与视图对象坐标一致
            // 宽度 and 深度 are the two edges at the base vertex. The other values read edges 2, 3, 5
            // and 6 steps away on each side of index, and direction decides which side is which.
            // Offsets of up to ±6 on 12 vertices stay inside Mod's one-wrap range.
            Dictionary<string, double> paras = new Dictionary<string, double>();
            paras.Add("宽度", (vertex3.DistanceTo(vertex2)).Round());
            paras.Add("深度", (vertex3.DistanceTo(vertex1)).Round());
            paras.Add("AzTopLeft", (vertex1.DistanceTo(vertexs[Mod(index - 2 * direction, size)])).Round());
            paras.Add("AzTopRight", (vertexs[Mod(index - 5 * direction, size)].DistanceTo(vertexs[Mod(index - 6 * direction, size)])).Round());
            paras.Add("LcTop", (vertexs[Mod(index - 2 * direction, size)].DistanceTo(vertexs[Mod(index - 3 * direction, size)])).Round());
            paras.Add("AzRightTop", (vertexs[Mod(index + 5 * direction, size)].DistanceTo(vertexs[Mod(index + 6 * direction, size)])).Round());
            paras.Add("AzRightTopBottom", (vertex2.DistanceTo(vertexs[Mod(index + 2 * direction, size)])).Round());
            paras.Add("LcRight", (vertexs[Mod(index + 2 * direction, size)].DistanceTo(vertexs[Mod(index + 3 * direction, size)])).Round());
            m_FamilySymbolL12 = GetFamilySymbol("AzRL", paras, m_FamilySymbolL12);
            // Unlike Az4, Az6 and Az8, this returns the sized type itself rather than a duplicate
            // of it.
            info.FamilySymbol = m_FamilySymbolL12;
            return info;
        }
        #endregion

        #region 辅助函数
        /// <summary>
        /// T形产生的边组
        /// </summary>
        /// <param name="vertexs">点数组</param>
        /// <param name="index">检查的点下标</param>
        /// <param name="inverse">true:逆时针；false:顺时针</param>
        /// <returns>是否是边组</returns>
        private bool IsT(List<XYZ> vertexs,int index,bool inverse=false)
        {
            // Returns true when the vertices 1, 4 and 5 steps from index (forward, or backward
            // when inverse is true) all lie in the same direction from vertex index. The
            // directions are compared as unit vectors within Revit's IsAlmostEqualTo tolerance.
            // Indices wrap through Mod, so index+5 must stay below twice the count.
            XYZ indexPoint = vertexs[index];
            int size = vertexs.Count;
            XYZ p1 =inverse?vertexs[Mod(index - 1, size)]: vertexs[Mod(index + 1, size)];
            XYZ p2 =inverse?vertexs[Mod(index - 4, size)]: vertexs[Mod(index + 4, size)];
            XYZ p3 = inverse? vertexs[Mod(index - 5, size)]: vertexs[Mod(index + 5, size)];
            XYZ v1 = (p1- indexPoint).Normalize();
            XYZ v2 = (p2 - indexPoint).Normalize();
            XYZ v3 = (p3 - indexPoint).Normalize();
            return v1.IsAlmostEqualTo(v2) && v1.IsAlmostEqualTo(v3);
        }
        private bool IsOrthogonal(List<XYZ> m_Vertexs)
        {
            // Checks the corners at the first and last vertices, whose neighbours wrap around the
            // list, and then every interior corner in the loop. AngleTo is unsigned, so convex and
            // reflex right angles both pass, and the first corner that is not a right angle ends
            // the check with false.
            bool judge = ((m_Vertexs[1] - m_Vertexs[0]).AngleTo(m_Vertexs[m_Vertexs.Count - 1] - m_Vertexs[0])).IsEqual(Math.PI/2);
            judge = judge && ((m_Vertexs[0] - m_Vertexs[m_Vertexs.Count - 1]).AngleTo(m_Vertexs[m_Vertexs.Count - 2] - m_Vertexs[m_Vertexs.Count - 1])).IsEqual(Math.PI / 2);
            for (int i = 1; i < m_Vertexs.Count - 1; i++)
            {
                XYZ v1 = m_Vertexs[i + 1] - m_Vertexs[i];
                XYZ v2 = m_Vertexs[i - 1] - m_Vertexs[i];
                if (!v1.AngleTo(v2).IsEqual(Math.PI/2))
                {
                    judge = false;
                    break;
                }
            }
            return judge;
        }
        /// <summary>
        /// 欧式距离
        /// </summary>
        /// <param name="vertexs">点数组</param>
        /// <param name="one">第一个点较大Index</param>
        /// <param name="two">第二个点较大Index</param>
        /// <returns>距离</returns>
        private double Distance(List<XYZ> vertexs, int one, int two)
        {
            // Both indices are wrapped with Mod, so each may range from -Count to 2*Count-1.
            int size = vertexs.Count;
            return vertexs[Mod(one, size)].DistanceTo(vertexs[Mod(two, size)]);
        }
        /// <summary>
        /// 数组取模
        /// </summary>
        /// <param name="vaule">第一个点较大Index</param>
        /// <param name="length">数组长度</param>
        /// <returns>取模结果，换算统一的0~length-1区间</returns>
        private int Mod(int vaule, int length)
        {
            // Wraps only once, so it is valid for values from -length to 2*length-1. For example,
            // Mod(-1,6)=5 and Mod(7,6)=1.
            if (vaule > length - 1)
            {
                vaule = vaule - length;
            }
            else if (vaule < 0)
            {
                vaule = vaule + length;
            }
            return vaule;
        }
        /// <summary>
        /// 加载族类型
        /// </summary>
        /// <returns></returns>
        private FamilySymbol GetFamilySymbol(string name)
        {
            // Loads from the Zentanor family folder next to the running application as a
            // structural column. Returns null if the family does not load.
            var fm = m_Doc.LoadFamilyExt(Path.Combine(DotNetDll.AppBaseInfo.AppRunPath, @"ZentanorFamily\暗柱\" + name + @".rfa"), Autodesk.Revit.DB.BuiltInCategory.OST_StructuralColumns);
            return fm == null ? null : fm.GetFamilySymbol("");
        }

        /// <summary>
        /// 设置参数类型
        /// </summary>
        /// <param name="familyName">族名称信息</param>
        /// <param name="paras">参数、数值键值对</param>
        /// <param name="parentFs">父对象类型表示</param>
        private FamilySymbol GetFamilySymbol(string familyName,Dictionary<string, double> paras,FamilySymbol parentFs)
        {
            // With no parent type, the family is loaded now, and if that also fails, null is
            // returned and nothing is created.
            if (parentFs == null)
            {
                parentFs = GetFamilySymbol(familyName);
            }
            if (parentFs != null)
            {
                // The type name joins every value in enumeration order. For example, values 200
                // and 600 give "Zentanor-*200*600". Equal values in the same order reuse one type.
                string typeName = "Zentanor-";
                bool hasSymbol = false;
                foreach (var p in paras)
                {
                    typeName = typeName + "*" + p.Value.ToString();
                }
                // Family.Symbols lists every type of the family, so a type made by an earlier call
                // on the same document is found by name. It is then returned as it is, without its
                // values being set again.
                foreach (FamilySymbol existedFS in parentFs.Family.Symbols)
                {
                    if (typeName.Equals(existedFS.Name))
                    {
                        parentFs = existedFS;
                        hasSymbol = true;
                        break;
                    }
                }
                if (!hasSymbol)
                {
                    // The new type is duplicated from whichever type was passed in or loaded, so
                    // it starts with that type's values.
                    parentFs = parentFs.Duplicate(typeName) as FamilySymbol;
                    foreach (var t in paras)
                    {
                        // A parameter that is missing or cannot be set is skipped silently and
                        // keeps the value copied from the source type. ConvertToAPI transforms
                        // each value before it is written.
                        try
                        {
                            parentFs.SetParameter(t.Key, t.Value.ConvertToAPI());
                        }
                        catch 
                        {
                        }  
                    } 
                }
            }
           
            return parentFs;
        }
        #endregion
    }
}
