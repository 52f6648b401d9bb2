/*
 * Turns drawing data stored on model elements into annotation in a view. Execute first recolours
 * the column, beam and wall categories, then collects instances of six categories, keeps those on
 * the view's level that are visible and enabled by the TagOption bits, and reads stored string
 * lists from each. Annotation data becomes text family instances and detail lines that all carry
 * one shared link string, and dimension data becomes one prefixed dimension. Text families are
 * loaded from the application folder on first use and cached in fields for later elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit.T3PT.DrawPlane;
using ZENTANOR.DotNetDll;
using FamilyInstanceExtend = ZENTANOR.RevitBaseDll.Extends.FamilyInstanceExtend;
using StringExtend = ZENTANOR.RevitBaseDll.Extends.StringExtend;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 批量创建多类型标记
    /// </summary>
    public class MultiTagCreate
    {
        /// <summary>
        /// Supplies the document (Doc) and the creator (DocCreater) used for every element this
        /// class adds.
        /// </summary>
        ExternalDataWrapper wrapper;

        /// <summary>
        /// Built once in the constructor and reused for every Execute call.
        /// </summary>
        ElementLogicalFilter m_Filter;           //获取对象的过滤器
        TagOption m_NeedTag;                     //标记选项
        /// <summary>
        /// This and the three text-type fields below start null and are filled on first use by
        /// GetTextFamilySymbol, so each family file is loaded at most once per instance.
        /// </summary>
        FamilySymbol m_TextFamilySymbol = null;  //标记的文字样式

        FamilySymbol m_TextFamilySymbol_ = null;//带钢筋文字的族类型
        FamilySymbol m_TextFamilySymbolRight = null;//右对齐文字的族类型
        FamilySymbol m_TextFamilySymbolCenter = null;//居中对齐文字的族类型
        MultiTagId m_MultiTagId = new MultiTagId();
        /// <summary>
        /// Walls and floors pass the filter as their own classes, while columns, framing and
        /// generic models are handled as family instances in IsNeedTag.
        /// </summary>
        public MultiTagCreate(ExternalDataWrapper _wrapper, TagOption tagOption)
        {
            wrapper = _wrapper;
            var list = new List<ElementFilter>();
            list.Add(new ElementCategoryFilter(BuiltInCategory.OST_Walls));              //墙
            list.Add(new ElementCategoryFilter(BuiltInCategory.OST_StructuralFraming));   //结构框架
            list.Add(new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns));  //结构柱
            list.Add(new ElementCategoryFilter(BuiltInCategory.OST_Columns));              //柱
            list.Add(new ElementCategoryFilter(BuiltInCategory.OST_Floors));            //楼板
            list.Add(new ElementCategoryFilter(BuiltInCategory.OST_GenericModel));              //常规模型

            m_Filter = new LogicalOrFilter(list);
            m_NeedTag = tagOption;
        }
        /// <summary>
        /// 执行多类型标记的创建
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public Autodesk.Revit.UI.Result Execute(View view)
        {
            // Because && binds tighter than ||, a view with no generating level is skipped
            // whatever its type. A skipped view still reports Succeeded.
            if (view.ViewType != ViewType.FloorPlan
                && view.ViewType != ViewType.CeilingPlan
                && view.ViewType != ViewType.Section
                && view.ViewType != ViewType.EngineeringPlan
                || null == view.GenLevel)
            {
                return Autodesk.Revit.UI.Result.Succeeded;
            }
            SetViewStyle(view);

            var fec = new FilteredElementCollector(wrapper.Doc);
            // WhereElementIsNotElementType keeps placed instances only, never types.
            IList<Element> arr = fec.WhereElementIsNotElementType().WherePasses(m_Filter).ToList();
            foreach (var item in arr)
            {
                ElementId levelId = item.LevelId;
                // An invalid level id (-1) falls back to the family's base level parameter.
                // Elements that are not family instances keep -1 and are then dropped by the level
                // test.
                if (-1 == levelId.IntegerValue)
                {
                    FamilyInstance fi = item as FamilyInstance;
                    if (null != fi)
                    {
                        levelId = fi.GetParameterElementId(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM);
                    }
                }

                //不是本层的不要  view.GenLevel
                if (levelId.IntegerValue != view.GenLevel.Id.IntegerValue)
                {
                    continue;
                }
                if (item.IsHidden(view))
                {
                    continue;
                }
                // IsNeedTag can also change the element's graphics in this view, even when it
                // returns false.
                if (!IsNeedTag(item, view))
                {
                    continue;
                }
                SetAnnotation(item, view);

                // Runs whether or not annotation data was found, since the two stored lists are
                // independent.
                SetDim(item, view);
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }
        private void SetAnnotation(Element elem, View view)
        {
            // The list is a flat stream: points by default, "-1" switches to text entries, "-2"
            // closes a group. Example: ["p1","p2","-1","3C20","p3","Left","-2"] gives points p1,p2
            // and one text triple, then emits them.
            IList<string> ssz = elem.GetElementData<IList<string>>(DataEnum.注释模型数据);
            if (null == ssz)
            {
                return;
            }

            List<string> textList = new List<string>();
            List<XYZ> pointList = new List<XYZ>();
            bool isText = true;

            for (int i = 0; i < ssz.Count; i++)
            {
                string txt = ssz[i];
                if ("-1" == txt)
                {
                    isText = false;
                }
                else if ("-2" == txt)
                {
                    isText = true;
                    // Each group is emitted before the lists are cleared, so entries never leak
                    // into the next group.
                    AnnotationToModel(view, textList, pointList, elem);
                    textList.Clear();
                    pointList.Clear();
                }
                else
                {
                    if (isText)
                    {
                        pointList.Add(StringExtend.ToXYZ(txt));
                    }
                    else
                    {
                        textList.Add(txt);
                    }
                }
            }
            // Emits whatever follows the last "-2", which may be empty lists; that still records a
            // link string with only the style and element id.
            AnnotationToModel(view, textList, pointList, elem);
        }
        /// <summary>
        /// 注释转实体
        /// </summary>
        /// <param name="view"></param>
        /// <param name="textList">文字列表</param>
        /// <param name="pointList">点位</param>
        private void AnnotationToModel(View view, List<string> textList, List<XYZ> pointList, Element element)
        {
            var textAndline = "";//注释文字转实体时，记录绘制的图元和文本的文本信息
            List<Element> elementsToGroup = new List<Element>();

            // Text entries come in triples of text, position and alignment; a trailing incomplete
            // triple is skipped by the bounds test below.
            for (int i = 0; i < textList.Count; i += 3)
            {
                var text = textList[i];
                if (i < (textList.Count - 2))
                {

                    XYZ pos = StringExtend.ToXYZ(textList[i + 1]);
                    string align = textList[i + 2];
                    var text_file = TextToModel(view, text, pos, align);
                    if (null != text_file)
                    {
                        elementsToGroup.Add(text_file);
                        textAndline += $";{text_file.Id.IntegerValue.ToString()}";//记录绘制的图元和识别的文本的文本信息
                    }
                }
            }
            // Style uses the number of point pairs. Example: 4 points give 2 lines, so style L; 6
            // points give 3 lines, so Unknown.
            textAndline += $";{((int)GetTsptTagStyle(element, pointList.Count / 2)).ToString()}";//记录本配筋标注的类型
            // The link string grows as ";textId...;style;elementId;curveId...", e.g.
            // ";101;102;2;55;201" in that field order.
            textAndline += $";{element.Id.IntegerValue.ToString()}";//记录本识别构件的ID
            // Points pair as line start and end; an odd trailing point is ignored, and a pair that
            // throws is skipped without stopping the loop.
            for (int i = 0; i < pointList.Count; i += 2)
            {
                Element detailCurve = null;
                try
                {
                    // Z is replaced by the level elevation so every line lies in the level's
                    // plane.
                    XYZ start = pointList[i].NewZ(view.GenLevel.Elevation);
                    if (i < (pointList.Count - 1))
                    {
                        XYZ end = pointList[i + 1].NewZ(view.GenLevel.Elevation);
                        detailCurve = wrapper.DocCreater.NewDetailCurve(view, start.CreateBound(end));
                        elementsToGroup.Add(detailCurve);
                        textAndline += $";{detailCurve.Id.IntegerValue.ToString()}";//记录绘制的图元和识别的文本的文本信息
                    }
                }
                catch (Exception e)
                {
                }
            }
            // Applied after all creation, so every text and line receives the same complete
            // string, including ids created after it.
            elementsToGroup.ForEach(p=>p.SetElementData(DataEnum.配筋文字标注ID关联数据, textAndline));//给图元们设置字符串信息，便于图模联动
        }
        private TsptTagStyle GetTsptTagStyle(Element elem, int lineCount)
        {
            TsptTagStyle tagStyle = TsptTagStyle.Unknown;
            if (1 == lineCount)
            {
                FamilyInstance fi = elem as FamilyInstance;
                tagStyle = (null != fi && fi.IsBeam()) ? TsptTagStyle.II : TsptTagStyle.I;
            }
            else if (2 == lineCount)
            {
                tagStyle = TsptTagStyle.L;
            }
            return tagStyle;
        }
        private void SetLeader(Element elem, View view)
        {
            // Pairs of stored points become detail lines flattened to the level elevation, the
            // same way as in AnnotationToModel, but with no link string recorded.
            IList<string> ssz = elem.GetElementData<IList<string>>(DataEnum.引线模型数据);
            for (int i = 0; i < ssz.Count; i += 2)
            {
                try
                {
                    XYZ start = ssz[i].ToXYZ().NewZ(view.GenLevel.Elevation);
                    if (i < (ssz.Count - 1))
                    {
                        XYZ end = ssz[i + 1].ToXYZ().NewZ(view.GenLevel.Elevation);
                        var item = wrapper.DocCreater.NewDetailCurve(view, start.CreateBound(end));
                    }
                }
                catch (Exception e)
                {
                }
            }
        }
        /// <summary>
        /// 文字转实体
        /// </summary>
        /// <param name="view"></param>
        /// <param name="str"></param>
        /// <param name="pos"></param>
        private Element TextToModel(View view, string txt, XYZ position, string align)
        {
            Element element;
            try
            {
                var doc = view.Document;
                // The stored Z carries the rotation angle, not a height; RotateElement reads it in
                // radians about a vertical axis through the insertion point.
                var angle = position.Z;
                position = position.NewZ(view.GenLevel.Elevation);
                Line axis = position.CreateBound(position + XYZ.BasisZ);
                // Passed by ref because the "%%u" marker may be stripped, so the parameter below
                // receives the cleaned text.
                FamilySymbol fs = GetTextFamilySymbol(ref txt, align);
                FamilyInstance instance = doc.Create.NewFamilyInstance(position, fs, view);
                ElementTransformUtils.RotateElement(doc, instance.Id, axis, angle);
                instance.SetParameter("txt", txt);
                element = instance;
            }
            catch (Exception e)
            {
                // Any failure yields null, which AnnotationToModel skips without recording an id.
                element = null;
            }
            return element;
        }
        /// <summary>
        /// 钢筋标注线性标注的转模型
        /// </summary>
        /// <param name="elem"></param>
        private void SetDim(Element elem, View view)
        {
            // Exactly four entries are expected: two measured points, the dimension line position
            // and the prefix text; any other count is ignored.
            IList<string> tmszlist = elem.GetElementData<IList<string>>(DataEnum.尺寸模型数据);
            if (null == tmszlist)
            {
                return;
            }
            if (4 != tmszlist.Count)
            {
                return;
            }
            try
            {
                XYZ p1 = StringExtend.ToXYZ(tmszlist[0]);
                XYZ p2 = StringExtend.ToXYZ(tmszlist[1]);
                XYZ dimPos = StringExtend.ToXYZ(tmszlist[2]);
                Dimension dim = T3PT.DrawPlane.Util.CreateDimension(wrapper.Doc, new List<DetailCurve>(), p1, p2, dimPos, view, null, null);
                DimensionType dt = dim.DimensionType;
                // Set on the dimension type, so it changes every dimension that shares this type,
                // not just this one.
                dt.SetParameter(BuiltInParameter.TEXT_BACKGROUND, 0);
                dim.Prefix = tmszlist[3];
            }
            catch(Exception  e)
            {

            }            

        }
        /// <summary>
        /// 获取文字族的FamilySymbol
        /// </summary>
        /// <returns></returns>
        private FamilySymbol GetTextFamilySymbol(ref string text, string align)
        {
            FamilySymbol familySymbol;
            // The "%%u" marker takes precedence over alignment. Example: "%%u3C20" with "Right"
            // becomes "3C20" and uses the underscore family, not the right-aligned one.
            if (text.IndexOf("%%u") > -1)
            {
                text = text.Replace("%%u", ""); //返回结果中还包含的有%%u时，会导致图元无法正常创建
                if (null == m_TextFamilySymbol_)
                {
                    var TextTypeId = LoadTypeTagFamily("混凝土接口-文字_", BuiltInCategory.OST_GenericAnnotation);
                    m_TextFamilySymbol_ = wrapper.Doc.GetElement(TextTypeId) as FamilySymbol;
                }
                familySymbol = m_TextFamilySymbol_;
            }
            else if ("Center" == align)
            {
                if (null == m_TextFamilySymbolCenter)
                {
                    var TextTypeId = LoadTypeTagFamily("混凝土接口-文字中", BuiltInCategory.OST_GenericAnnotation);
                    m_TextFamilySymbolCenter = wrapper.Doc.GetElement(TextTypeId) as FamilySymbol;
                }
                familySymbol = m_TextFamilySymbolCenter;
            }
            else if ("Right" == align)
            {
                if (null == m_TextFamilySymbolRight)
                {
                    var TextTypeId = LoadTypeTagFamily("混凝土接口-文字右", BuiltInCategory.OST_GenericAnnotation);
                    m_TextFamilySymbolRight = wrapper.Doc.GetElement(TextTypeId) as FamilySymbol;
                }
                familySymbol = m_TextFamilySymbolRight;
            }
            else
            {
                if (null == m_TextFamilySymbol)
                {
                    var TextTypeId = LoadTypeTagFamily("混凝土接口-文字", BuiltInCategory.OST_GenericAnnotation);
                    m_TextFamilySymbol = wrapper.Doc.GetElement(TextTypeId) as FamilySymbol;
                }
                familySymbol = m_TextFamilySymbol;
            }
            return familySymbol;
        }
        /// <summary>
        /// 该元素是否需要标记
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        private bool IsNeedTag(Element elem, View view)
        {
            // Bit 1 enables walls and floors, bit 4 beams, bit 2 other family instances; anything
            // else returns false.
            bool needTag = false;
            if (elem is Wall)
            {
                needTag = (1 & (int)m_NeedTag) > 0;
            }
            else if (elem is Floor)
            {
                needTag = (1 & (int)m_NeedTag) > 0;
            }
            else if (elem is FamilyInstance)
            {
                FamilyInstance fi = elem as FamilyInstance;
                if (fi.IsBeam())
                {
                    needTag = (4 & (int)m_NeedTag) > 0;
                }
                else
                {
                    needTag = (2 & (int)m_NeedTag) > 0;
                    // x | 1 equals 1 only when the option is 0 or 1, and x | 1 | 2 equals 3 only
                    // when no bit above 2 is set. Example: option 2 gives 3, so the grey fill is
                    // applied; option 4 gives 7 and 5, so it is not.
                    if (1 == ((int)m_NeedTag | 1) && 1 == fi.GetElementData<int>(DataEnum.从构件获取判断可入级) || 3 == ((int)m_NeedTag | 1 | 2))
                    {
                        SetWallColumnViewStyle(view, fi.Id);
                    }
                }
            }
            return needTag;
        }
        /// <summary>
        /// 加载标记族，并返回FamilySymbol的ElementId
        /// </summary>
        /// <param name="name">族名</param>
        /// <param name="bic">类别</param>
        /// <returns></returns>
        private ElementId LoadTypeTagFamily(string name, BuiltInCategory bic = BuiltInCategory.OST_MultiCategoryTags)
        {
            ElementId tTypeId = null;
            // The family file is looked up by name under the application run path; the default
            // category is replaced by OST_GenericAnnotation in every call from
            // GetTextFamilySymbol.
            var TFamily = wrapper.Doc.LoadFamilyExt(System.IO.Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\多类别标记\\" + name + ".rfa"), bic);
            if (null != TFamily)
            {
                // Only the first type in the family is used; null is returned when the family or
                // that type is missing.
                FamilySymbol fs = TFamily.Symbols.GetByIndexT<FamilySymbol>(0);
                if (null != fs)
                {
                    tTypeId = fs.Id;
                }
            }
            return tTypeId;
        }
        /// <summary>
        /// 设置视图样式
        /// </summary>
        /// <param name="view"></param>
        private void SetViewStyle(View view)
        {
            // Category overrides are set once per Execute, before element overrides from IsNeedTag
            // are layered on top.
            SetStColumnViewStyle(view);
            SetBeamViewStyle(view);
            SetWallViewStyle(view);
        }

        private void SetStColumnViewStyle(View view)
        {
            // Same test as in IsNeedTag: true only when the option has no bits above 2, e.g. 0, 1,
            // 2 or 3.
            if (3 == ((int)m_NeedTag | 1 | 2))
            {
                ElementId elemId = new ElementId(BuiltInCategory.OST_StructuralColumns);
                // Starting from the view's current overrides keeps settings this method does not
                // touch.
                OverrideGraphicSettings ogs = new OverrideGraphicSettings(view.GetCategoryOverrides(elemId));
                Color tcolor = new Color(192, 192, 192);
                ogs.SetProjectionFillColor(tcolor);
                ogs.SetCutFillColor(tcolor);

                // The solid fill pattern is looked up by name in the document's drafting patterns.
                FillPatternElement fillElem = FillPatternElement.GetFillPatternElementByName(wrapper.Doc, FillPatternTarget.Drafting, "实体填充");
                ogs.SetProjectionFillPatternId(fillElem.Id);
                ogs.SetCutFillPatternId(fillElem.Id);
                view.SetCategoryOverrides(elemId, ogs);
            }
        }
        private void SetBeamViewStyle(View view)
        {
            // Beams get cyan lines in a named line pattern with fill hidden, so their outline
            // stays visible under other fills.
            ElementId elemId = new ElementId(BuiltInCategory.OST_StructuralFraming);
            OverrideGraphicSettings ogs = new OverrideGraphicSettings(view.GetCategoryOverrides(elemId));
            Color tcolor = new Color(0, 255, 255);
            ogs.SetProjectionLineColor(tcolor);
            ogs.SetCutLineColor(tcolor);
            LinePatternElement lpe = LinePatternElement.GetLinePatternElementByName(wrapper.Doc, "长划线");
            ogs.SetProjectionLinePatternId(lpe.Id);
            ogs.SetCutFillPatternVisible(false);
            ogs.SetProjectionFillPatternVisible(false);
            ogs.SetCutLinePatternId(lpe.Id);
            view.SetCategoryOverrides(elemId, ogs);
        }
        private void SetWallViewStyle(View view)
        {
            // Only line colours change for walls; their fill and patterns are left as they were.
            ElementId elemId = new ElementId(BuiltInCategory.OST_Walls);
            OverrideGraphicSettings ogs = new OverrideGraphicSettings(view.GetCategoryOverrides(elemId));
            Color tcolor = new Color(255, 255, 0);
            ogs.SetProjectionLineColor(tcolor);
            ogs.SetCutLineColor(tcolor);
            view.SetCategoryOverrides(elemId, ogs);
        }
        private void SetWallColumnViewStyle(View view, ElementId wallColumnId)
        {
            // Per-element version of the grey solid-fill column style, applied to one instance
            // chosen in IsNeedTag.
            OverrideGraphicSettings ogs = new OverrideGraphicSettings(view.GetElementOverrides(wallColumnId));
            Color tcolor = new Color(192, 192, 192);
            ogs.SetProjectionFillColor(tcolor);
            ogs.SetCutFillColor(tcolor);

            FillPatternElement fillElem = FillPatternElement.GetFillPatternElementByName(wrapper.Doc, FillPatternTarget.Drafting, "实体填充");
            ogs.SetProjectionFillPatternId(fillElem.Id);
            ogs.SetCutFillPatternId(fillElem.Id);
            view.SetElementOverrides(wallColumnId, ogs);
        }
    }
}
