/*
 * Classifies formwork elements by parsing their "构件类别" parameter string into ETemplateType, and
 * builds selection filters and template and corner checks on that classification. Instance methods
 * read a formwork's width (from the type for BM, from the instance for FM). They turn it into a
 * base line from the location point and rotation, and use that line's midpoint to find the wall
 * whose side the formwork lies on. A static path field is shared through m_RfaPath.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.UI.Selection;


namespace ZENTANOR.FormworkBuild
{
    public class FormworkBaseBus
    {
        /// <summary>
        /// 模板族位置
        /// </summary>
        protected static string m_RfaPath = "";

        public static string LoadPartRfa(DbClassGroups classGroup)
        {
            string rfaFileName = "";
            TFamilyDataBase DataBase = new TFamilyDataBase();
            DbClass familyClass = DataBase.GetDbClass(classGroup);
            if (familyClass != null)
            {
                foreach (var childClass in familyClass.Childs)
                {
                    foreach (var dbFamily in childClass.Familys)
                    {
                        rfaFileName = dbFamily.RfaFileName;
                    }
                }
            }

            //切换位置
            rfaFileName = AppBaseInfo.FamilyCachePath;

            // Stores the returned path in the static field, so later readers of m_RfaPath see the
            // value from the most recent call.
            m_RfaPath = rfaFileName;
            return rfaFileName;
        }

        /// <summary>
        /// 获取木模／覆面类型
        /// </summary>
        /// <param name="elemFw">木模／覆面Elment</param>
        /// <returns>木模／覆面类型</returns>
        public static ETemplateType GetFwElementType(Element elemFw)
        {
            ETemplateType eType = ETemplateType.Invalid;
            string strType = elemFw.GetParameterString("构件类别");
            // Enum.TryParse assigns the out value even when parsing fails, setting it to the
            // enum's zero value rather than keeping Invalid. Matching is case-sensitive, and a
            // numeric string parses as the member with that value.
            Enum.TryParse(strType, out eType);
            return eType;
        }

        /// <summary>
        /// 过滤模板
        /// </summary>
        public static ISelectionFilter TemplateFilter()
        {
            // Only BM and FM elements pass the filter; corner types such as FJ and BJ are
            // excluded.
            List<ETemplateType> listType = new List<ETemplateType>()
            {
                ETemplateType.BM,
                ETemplateType.FM
            };
            return new FormWorkSelectionFilter(listType);
        }

        /// <summary>
        /// 是否模板类型
        /// </summary>
        public static bool IsTemplate(Element fi, ETemplateType type)
        {
            return type == FormworkBaseBus.GetFwElementType(fi);
        }

        /// <summary>
        /// 是否模板类型
        /// </summary>
        public static bool IsTemplate(Element fi)
        {
            return FormworkBaseBus.IsTemplate(fi, ETemplateType.BM) || FormworkBaseBus.IsTemplate(fi, ETemplateType.FM);
        }

        /// <summary>
        /// 是否角背楞
        /// </summary>
        public static bool IsJiaoTemplate(Element fi)
        {
            return FormworkBaseBus.IsTemplate(fi, ETemplateType.FJ) || FormworkBaseBus.IsTemplate(fi, ETemplateType.BJ);
        }

        /// <summary>
        /// 族参数获取：用于计算那求长宽
        /// </summary>
        public double GetFormworkSize(Element elemFw, string strPara)
        {
            // BM sizes are read from the element type and FM sizes from the instance. Every other
            // type returns 0, which collapses GetFormworkLine to a zero-length line.
            double dd = 0.0;
            switch (FormworkBaseBus.GetFwElementType(elemFw))
            {
                case ETemplateType.BM:
                    dd = elemFw.GetElementType().GetParameterDouble(strPara);
                    break;
                case ETemplateType.FM:
                    dd = elemFw.GetParameterDouble(strPara);
                    break;
                default:
                    break;
            }
            return dd;
        }

        /// <summary>
        /// 获得模板的基准线
        /// </summary>
        public Line GetFormworkLine(Element element)
        {
            double ro = 0.0;
            XYZ basePt = element.Location.GetPoint(out ro);
            // The direction is world X rotated by the location's rotation, and the line runs from
            // the base point along it for the formwork's "宽度" value.
            XYZ dier = XYZ.BasisX.VectorRotate(ro);
            double width = this.GetFormworkSize(element, "宽度");
            XYZ dierPt = basePt + dier * width;
            return XYZExtend.NewLine(basePt, dierPt);
        }

        /// <summary>
        /// 获取模板表面的墙 存在多个墙
        /// </summary>
        /// <param name="elemFw">模板</param>
        /// <param name="listWall">墙集合</param>
        public Wall GetFormworkWall(Element elemFw, List<Element> listWall)
        {
            Wall wall = null;
            Line lineFw = this.GetFormworkLine(elemFw);
            XYZ ptFw = lineFw.MiddlePoint();
            // Every entry in listWall must be a Wall, because the foreach casts each element.
            foreach (Wall w in listWall)
            {
                bool isFind = false;
                Line lineWall = w.Location.GetLine();
                XYZ pt = lineWall.GetProjectPt(ptFw);
                double dd = pt.FindDistance2(ptFw);
                //判断距离 --- 判断的是挂立模板
                if (dd.IsLess(w.Width))
                {
                    if (lineWall.IsParallel(lineFw))
                    {
                        var listSide = w.GetSideCurves();
                        // Each side curve is cast to Line, so walls with non-line side curves
                        // cannot be matched here.
                        foreach (Line li in listSide)
                        {
                            if (ptFw.IsOnCurve(li))
                            {
                                wall = w;
                                isFind = true;
                                break;
                            }
                        }
                    }
                }
                if (isFind)
                {
                    break;
                }
            }
            return wall;
        }       
    }
}
