/*
 * Rebuilds the backing pieces of formwork template family instances from the values in a
 * BeilengInfoForm, all inside one Revit transaction. Create takes instances or ids and runs each
 * one in its own subtransaction. That subtransaction removes the instance's old pieces and places
 * three sets of point-based families positioned from the form's spacing lists. It then writes the
 * spacings back to the host as parameters and element data. The form and the document wrapper are
 * the only shared state, and every placement helper reads spacing lists from the form directly as
 * well as through its arguments.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.DotNetDll;
using ZENTANOR.FormworkBuild.BeilengManage;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FormworkBuild.BeilengManage
{
    /// <summary>
    /// 放置背楞实例
    /// </summary>
    public class CreateBeilengManage
    {
        /// <summary>
        /// Document access and the family-instance creator; used for every lookup, placement,
        /// rotation and transaction.
        /// </summary>
        ExternalDataWrapper wrapper;
        /// <summary>
        /// Source of all sizes, spacings and family type names; each rebuild reads its current
        /// values, so the form must be filled before Create is called.
        /// </summary>
        BeilengInfoForm m_Form;
        /// <summary>
        /// 创建实例
        /// </summary>
        /// <param name="_wrapper"></param>
        public CreateBeilengManage(BeilengInfoForm _Form, ExternalDataWrapper _wrapper)
        {
            this.m_Form = _Form;
            this.wrapper = _wrapper;
        }

        /// <summary>
        /// 创建背楞
        /// </summary>
        /// <param name="list"></param>
        public void Create(List<FamilyInstance> list, bool isEdit = false)
        {
            // Collects the ids and defers to the id overload, so both entry points share one
            // transaction.
            List<ElementId> idList = new List<ElementId>();
            list.ForEach(p => idList.Add(p.Id));
            Create(idList, isEdit);
        }

        /// <summary>
        /// 创建背楞
        /// </summary>
        /// <param name="list"></param>
        public void Create(List<ElementId> idList, bool isEdit = false)
        {
            // One outer transaction for the whole batch. Failures inside an instance's
            // subtransaction are caught there, so the other instances still commit. An exception
            // thrown before that subtransaction's try, such as in the element or location lookup,
            // reaches this catch and rolls back the whole batch.
            Transaction trans = new Transaction(wrapper.Doc, "ZentanorCreateBeileng");
            try
            {
                trans.Start();
                foreach (ElementId idItem in idList)
                {
                    Create(idItem, isEdit);
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                if (trans.HasStarted()) trans.RollBack();
                MessageShow.Show(ex);
            }
        }

        /// <summary>
        /// 创建背楞
        /// </summary>
        /// <param name="id"></param>
        private void Create(ElementId id, bool isEdit = false)
        {
            // Ids that are not family instances, or instances without a location point, are
            // skipped silently.
            FamilyInstance instance = wrapper.Doc.GetElementT<FamilyInstance>(id);
            if (instance != null)
            {
                XYZ location = instance.GetLocationPoint();
                if (location != null)
                {
                    SubTransaction subTrans = new SubTransaction(wrapper.Doc);
                    try
                    {
                        // Builds the template frame from a copy of the identity transform, leaving
                        // the origin at zero. X follows the hand orientation and Z is the reversed
                        // facing orientation. Y is computed as Z × X, so X × Y = Z holds and the
                        // frame is right-handed.
                        Transform transform = new Transform(Transform.Identity);
                        transform.BasisX = instance.HandOrientation.Normalize();
                        transform.BasisZ = -instance.FacingOrientation.Normalize();
                        transform.BasisY = transform.BasisZ.CrossProduct(transform.BasisX).Normalize();
                        subTrans.Start();
                        // In edit mode the dimension prefix/suffix and the template size are
                        // updated before the pieces are rebuilt.
                        if (isEdit)
                        {
                            instance.SetParameter("标注前缀", m_Form.TempletDimPrefix);
                            instance.SetParameter("标注后缀", m_Form.TempletDimSuffix);
                            BeilengCommon.SetTemplateSymbol(instance, m_Form.TempletWidth, m_Form.TempletHeight);
                        }
                        // Old pieces for this host are deleted first, so running Create again on
                        // the same instance replaces them rather than adding a second set.
                        BeilengCommon.DeleteBeileng(wrapper.Doc, id);
                        List<FamilyInstance> hengList = CreateHengBeileng(m_Form.GetTxtHengSpace(), location, transform,m_Form.TempletWidth);
                        List<FamilyInstance> shuList = CreateShuBeileng(location, transform, m_Form.ShuPostion, m_Form.GetTxtShuSpace());
                        List<FamilyInstance> xiaoList = CreateXiaoBeileng(location, transform, m_Form.GetXiaoPostions());

                        // The hole spacing and the GetTxtHengSpace spacing are stored on the host
                        // as text parameters.
                        instance.SetParameter("水平穿墙孔", BeilengCommon.SpaceToString(BeilengCommon.SpaceToString(m_Form.GetTxtHoleSpace())));
                        instance.SetParameter("垂直穿墙孔", BeilengCommon.SpaceToString(BeilengCommon.SpaceToString(m_Form.GetTxtHengSpace())));
                        // Each new piece is passed to SetHostValue with the host id, inside the
                        // same subtransaction, so a later failure rolls back the placements too.
                        BeilengCommon.SetHostValue(hengList, id);
                        BeilengCommon.SetHostValue(shuList, id);
                        BeilengCommon.SetHostValue(xiaoList, id);
                        SetValue(instance);
                        subTrans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (subTrans.HasStarted()) subTrans.RollBack();
                        MessageShow.Show(ex);
                    }
                }
            }
        }

        /// <summary>
        /// 设置付给背楞基础信息
        /// </summary>
        /// <param name="elem"></param>
        private void SetValue(Element elem)
        {
            // Stores the form inputs on the host element, with spacing lists converted to strings,
            // so the configuration travels with the instance.
            elem.SetElementData(DataEnum.HoleCount, m_Form.TxtHoleCount);
            List<string> strlist = BeilengCommon.SpaceToString(m_Form.GetTxtHoleSpace());
            elem.SetElementData(DataEnum.HoleSpace, strlist);
            elem.SetElementData(DataEnum.HengLength, m_Form.TxtHengLength.ToString());
            strlist = BeilengCommon.SpaceToString(m_Form.GetTxtHengSpace());
            elem.SetElementData(DataEnum.HengSpace, strlist);
            elem.SetElementData(DataEnum.ShuPostion, m_Form.ShuPostion);
            elem.SetElementData(DataEnum.IsEqualSpace, m_Form.IsEqualSpace);
            strlist = BeilengCommon.SpaceToString(m_Form.GetTxtShuSpace());
            elem.SetElementData(DataEnum.ShuSpace, strlist);

            List<XiaoBeilengData> XiaoDatas = m_Form.GetXiaoPostions();
            Dictionary<string, string> XiaoValues = new Dictionary<string, string>();
            // Keys are position names, and Dictionary.Add throws on a repeated name. Because
            // SetValue runs inside Create's subtransaction, that exception rolls back the whole
            // rebuild of this instance.
            foreach (XiaoBeilengData item in XiaoDatas)
            {
                // Value format is the spacing text, a semicolon, then the type name.
                XiaoValues.Add(item.PostionName, item.StrSpace + ";" + item.XiaoType);
            }
            elem.SetElementData(DataEnum.XiaoValue, XiaoValues);
        }

        /// <summary>
        /// 创建横背楞
        /// </summary>
        /// <param name="spaces">间距集合</param>
        /// <param name="point">背楞下边中点</param>
        /// <param name="tf">模板坐标系</param>
        private List<FamilyInstance> CreateHengBeileng(List<double> spaces, XYZ point,Transform tf,double tWidth)
        {
            double angle = tf.BasisX.GetSlopeRadian(XYZ.Zero);//和东方向的角度
            // Pieces start 60 mm in from the template edge along X; with 60 mm trimmed from each
            // end the length is tWidth − 120.
            double offSetLength = DoubleExtend.ConvertToAPI(60);
            point = point.OffsetPoint(tf.BasisX, offSetLength);
            List<FamilyInstance> list = new List<FamilyInstance>();
            double length = 0;
            double lLength = tWidth - 120;
            // Places one piece at each running total of the spacings along Y, skipping the last
            // spacing. For example, spaces [300, 600, 600, 300] give pieces at 300, 900 and 1500
            // mm. Fewer than two spaces give no pieces.
            for (int i = 0; i < spaces.Count; i++)
            {
                if (i + 1 < spaces.Count)
                {
                    length += DoubleExtend.ConvertToAPI(spaces[i]);
                    XYZ newP = point + tf.BasisY * length;
                    FamilyInstance item = CreateHengBeileng(newP, tf, angle);
                    if (item != null)
                    {
                        item.SetParameterMm("L", lLength);
                        // Short pieces get LR and LL set to half the length each; for example
                        // tWidth 500 gives L 380 with LR = LL = 190.
                        if (lLength < 600)
                        {
                            item.SetParameterMm("LR", lLength / 2);
                            item.SetParameterMm("LL", lLength / 2);
                        }
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 创建横背楞
        /// </summary>
        /// <param name="point"></param>
        /// <param name="tf"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        private FamilyInstance CreateHengBeileng(XYZ point, Transform tf, double angle)
        {
            FamilyInstance instance = null;
            // The symbol is looked up by the family name for every piece; when it is not found,
            // null is returned and the caller skips the piece.
            FamilySymbol symbol = BeilengCommon.GetBeilengSymbolZK(wrapper.Doc, "横背楞", DbClassGroups.FormworkBuild, BuiltInCategory.OST_SpecialityEquipment);
            if (symbol != null)
            {
                // Offset 55 mm along Z from the template face before placing.
                point = point.OffsetPoint(tf.BasisZ, DoubleExtend.ConvertToAPI(55));
                instance = CreateFamilyInstance(symbol, point);
                if (instance != null && angle != 0)
                {
                    // Rotation is about an axis through the placement point along Y, and only when
                    // the angle is non-zero.
                    wrapper.Doc.RotateElement(instance, point.PointToLine(tf.BasisY), angle);
                }
            }
            return instance;
        }

        /// <summary>
        /// 创建竖背楞
        /// </summary>
        /// <param name="point">起始点</param>
        /// <param name="tf"></param>
        /// <param name="dic">位置和类型</param>
        /// <param name="shuSpace">和竖背楞距离</param>
        /// <returns></returns>
        private List<FamilyInstance> CreateShuBeileng(XYZ point, Transform tf, Dictionary<string, string> dic, List<double> shuSpace)
        {
            // Places pieces along X inside each band between consecutive GetTxtHengSpace spacings,
            // with band number and family type taken from the dictionary.
            double angle = tf.BasisZ.QuadrantAngle(XYZ.BasisY);
            List<FamilyInstance> list = new List<FamilyInstance>();
            point = point.OffsetPoint(tf.BasisZ, DoubleExtend.ConvertToAPI(5));
            List<double> spaceList = m_Form.GetTxtHengSpace();
            foreach (string key in dic.Keys)
            {
                // Keys whose parsed number is zero or negative are ignored.
                int index = GetShuSpaceIndex(key);
                if (index > 0)
                {
                    double shuLength = DoubleExtend.ConvertToAPI(spaceList[index - 1]);
                    XYZ newPoint = null;
                    // point is advanced in place by the previous band's spacing. The start
                    // position is correct only when the keys come in ascending order with no gaps,
                    // e.g. bands 1, 2, 3 reach s0 then s0 + s1. Band 1 starts 60 mm up, later
                    // bands 65 mm above the band start.
                    if (index - 2 >= 0)
                    {
                        point += tf.BasisY * DoubleExtend.ConvertToAPI(spaceList[index - 2]);
                        newPoint = point + tf.BasisY * DoubleExtend.ConvertToAPI(65);
                    }
                    else
                    {
                        newPoint = point.OffsetPoint(tf.BasisY, DoubleExtend.ConvertToAPI(60));
                    }
                    // End bands lose 60 mm plus half the bar length plus 40; inner bands lose
                    // (half bar + 40) at both ends. With a 600 mm band and TxtHengLength 80, that
                    // gives 460 for an end band and 440 for an inner band.
                    double lenght = DoubleExtend.ConvertFromAPI(shuLength) - 60 - (m_Form.TxtHengLength / 2+40);

                    if (index != 1 && index != spaceList.Count)
                        lenght = DoubleExtend.ConvertFromAPI(shuLength) - 2 * (m_Form.TxtHengLength / 2+40);
                    FamilySymbol symbol = BeilengCommon.GetBeilengSymbolZK(wrapper.Doc, dic[key], DbClassGroups.FormworkBuild, BuiltInCategory.OST_SpecialityEquipment);
                    if (symbol != null)
                    {
                        double length = 0;
                        // Same running-total rule as the other placements: one piece per spacing
                        // except the last, with the distance measured along X from newPoint.
                        for (int i = 0; i < shuSpace.Count; i++)
                        {
                            if (i + 1 < shuSpace.Count)
                            {
                                length += DoubleExtend.ConvertToAPI(shuSpace[i]);
                                XYZ pt = newPoint + tf.BasisX * length;
                                FamilyInstance item = CreateFamilyInstance(symbol, pt);
                                if (item != null)
                                {
                                    item.SetParameterMm("h", lenght);
                                    if (angle != 0)
                                    {
                                        wrapper.Doc.RotateElement(item, pt.PointToLine(tf.BasisY), angle);
                                    }
                                    list.Add(item);
                                }
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 创建小背楞
        /// </summary>
        /// <param name="point">墙左下角</param>
        /// <param name="tf"></param>
        /// <param name="xiaoData">位置、类型和间距</param>
        /// <returns></returns>
        private List<FamilyInstance> CreateXiaoBeileng(XYZ point, Transform tf, List<XiaoBeilengData> xiaoData)
        {
            List<FamilyInstance> list = new List<FamilyInstance>();
            double angle = tf.BasisX.QuadrantAngle(XYZ.BasisX);
            List<double> spaceList = m_Form.GetTxtShuSpace();
            // Without any GetTxtShuSpace spacings nothing is placed.
            if (spaceList.Count > 0)
            {
                point = point.OffsetPoint(tf.BasisZ, DoubleExtend.ConvertToAPI(5));
                foreach (XiaoBeilengData item in xiaoData)
                {
                    FamilySymbol symbol = BeilengCommon.GetBeilengSymbolZK(wrapper.Doc, item.XiaoType, DbClassGroups.FormworkBuild, BuiltInCategory.OST_SpecialityEquipment);
                    // PostionNumber is 1-based into the spacing list. A value outside 1..Count
                    // throws, and the instance's subtransaction catches it and rolls back.
                    int shuIndex = item.PostionNumber;
                    double shuLength = spaceList[shuIndex - 1];
                    double shuSumSpace = GetShuSumSpace(spaceList, shuIndex);
                    XYZ newPoint = point;
                    // The first column starts 60 mm in, later columns 20 mm past the running
                    // total. For example, spaces [300, 900, 300] with position 2 give an offset of
                    // 320 mm and a length of 860. Position 1 gives an offset of 60 mm and a length
                    // of 220.
                    if (shuSumSpace == 0)
                        newPoint = newPoint.OffsetPoint(tf.BasisX, DoubleExtend.ConvertToAPI(shuSumSpace + 60));
                    else
                        newPoint = newPoint.OffsetPoint(tf.BasisX, DoubleExtend.ConvertToAPI(shuSumSpace + 20));
                    double length = shuLength - 40;
                    if (shuIndex == 1 || shuIndex == spaceList.Count)
                        length = shuLength - 60 - 20;
                    double dSpaceSum = 0;
                    // Pieces go up along Y at the running totals of item.Space, with the first
                    // total reduced by 20 mm and the last spacing skipped. Space [400, 600, 500]
                    // places pieces at 380 and 980 mm.
                    for (int i = 0; i < item.Space.Count; i++)
                    {
                        if (i + 1 < item.Space.Count)
                        {
                            dSpaceSum += DoubleExtend.ConvertToAPI(item.Space[i]);
                            if (i == 0) dSpaceSum -= DoubleExtend.ConvertToAPI(20);
                            XYZ pt = newPoint.OffsetPoint(tf.BasisY, dSpaceSum);
                            FamilyInstance instance = CreateFamilyInstance(symbol, pt);
                            if (instance != null)
                            {
                                instance.SetParameterMm("L", length);
                                if (angle != 0)
                                {
                                    wrapper.Doc.RotateElement(instance, pt.PointToLine(tf.BasisY), angle);
                                }
                                list.Add(instance);
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 创建拉穿孔
        /// </summary>
        /// <param name="point">为墙的左下角</param>
        /// <param name="tf">坐标系</param>
        /// <param name="holeSpace">拉穿孔间距</param>
        /// <param name="count">拉穿孔数量</param>
        /// <returns></returns>
        private List<FamilyInstance> CreateHole(Element elem, XYZ point, Transform tf, List<double> holeSpace, int count)
        {
            List<FamilyInstance> list = new List<FamilyInstance>();
            // Returns an empty list when the element has no faces.
            Face face = GetHoleFace(elem, tf);
            if (face == null)
                return list;
            List<double> spaceList = m_Form.GetTxtHengSpace();
            FamilySymbol symbol = BeilengCommon.GetBeilengSymbolZK(wrapper.Doc, "孔",
                 DbClassGroups.FormworkBuild, BuiltInCategory.OST_GenericModel);
            double length = 0;
            for (int i = 0; i < spaceList.Count; i++)
            {
                if (i + 1 < spaceList.Count)
                {
                    length += DoubleExtend.ConvertToAPI(spaceList[i]);
                    XYZ newPoint = point.OffsetPoint(tf.BasisY, length);
                    // Within each band boundary the holes step along X. Each offset adds to the
                    // previous hole's position rather than the row start, so holeSpace needs at
                    // least count entries.
                    for (int j = 0; j < count; j++)
                    {
                        newPoint = newPoint.OffsetPoint(tf.BasisX, DoubleExtend.ConvertToAPI(holeSpace[j]));
                        FamilyInstance instance = wrapper.DocCreater.NewFamilyInstance(face, newPoint, XYZ.Zero, symbol);
                        if (instance != null)
                        {
                            // Each hole's radius parameter is set to 18 mm.
                            instance.SetParameterMm("r", 18);
                            list.Add(instance);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获取平面图中最大的面
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="tf"></param>
        /// <returns></returns>
        private static Face GetHoleFace(Element elem, Transform tf)
        {
            // Keeps the face with the largest Area; the first face is always taken, and on equal
            // areas the earlier face wins. Returns null when there are no faces.
            List<Face> faces = elem.GetFaces();
            double maxArea = 0;
            Face f = null;
            foreach (Face item in faces)
            {
                if (f == null || item.Area > maxArea)
                {
                    maxArea = item.Area;
                    f = item;
                }
            }
            return f;
        }

        /// <summary>
        /// 获取之前的和
        /// </summary>
        /// <param name="shuSpace"></param>
        /// <param name="shuIndex"></param>
        /// <returns></returns>
        private double GetShuSumSpace(List<double> shuSpace, int shuIndex)
        {
            // Sums the spacings before the 1-based position: index 1 gives 0, and [300, 900, 300]
            // with index 3 gives 1200. An index past the end gives the total.
            double sum = 0;
            for (int i = 0; i < shuSpace.Count; i++)
            {
                if (i + 1 == shuIndex)
                {
                    break;
                }
                sum = sum + shuSpace[i];
            }
            return sum;
        }

        /// <summary>
        /// Strips ShuPostionSubName from a position key and parses the rest as the 1-based band
        /// number.
        /// </summary>
        private int GetShuSpaceIndex(string strIndex)
        {
            string str = strIndex.Replace(m_Form.ShuPostionSubName, "");
           return str.ToInt(); 
        }

        /// <summary>
        /// 创建普通族实例
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        private FamilyInstance CreateFamilyInstance(FamilySymbol symbol, XYZ point)
        {
            // Places a non-structural, point-based instance at the point, with no host or level.
            return wrapper.DocCreater.NewFamilyInstance(point, symbol, StructuralType.NonStructural);
        }
    }
}
