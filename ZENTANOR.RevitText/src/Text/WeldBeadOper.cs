/*
 * Places a weld annotation in the active view in two picks: the user picks a line, which gets an
 * arrow detail component drawn along it, and then a point that fixes the length and side of the
 * weld symbol. All edits run inside one transaction, which is rolled back if either pick is
 * cancelled or an exception is thrown. The arrow and weld symbol family types are looked up in the
 * document first, loaded from .rfa files under the application run path when missing, and
 * duplicated to the wanted type name if needed. The weld symbol's parameters are filled from the
 * settings held by the WeldBeadForm given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;

namespace ZENTANOR.RevitText.Text
{
    /// <summary>
    /// Holds the form and the Revit wrapper for one weld tagging session; the form's current
    /// settings are read again on every call to CreateWeldBeadTag.
    /// </summary>
    class WeldBeadOper
    {
        /// <summary>
        /// Supplies the document, the UI application and the active view; every placement, lookup
        /// and regeneration below goes through it.
        /// </summary>
        private ExternalDataWrapper wrapper = null;
        /// <summary>
        /// Source of the weld form, weld type name, direction and all numeric and flag values
        /// written into the symbol.
        /// </summary>
        private WeldBeadForm form = null;
        public WeldBeadOper(WeldBeadForm weldBeadForm, ExternalDataWrapper wrapper)
        {
            form = weldBeadForm;
            this.wrapper = wrapper;
        }

        #region 创建焊缝标记
        /// <summary>
        /// Runs the whole interactive command and returns Cancelled when the line pick is aborted,
        /// the form type is unsupported or an exception occurs, and Succeeded otherwise.
        /// </summary>
        public Result CreateWeldBeadTag()
        {
            View curView = wrapper.Doc.ActiveView;
            ViewType viewType = curView.ViewType;

            Transaction transaction = new Transaction(wrapper.Doc, "ZentanorCreateWeldBeadTag");

            try
            {
                ElementSet elementSet = new ElementSet();
                // Only the Simple and Complex weld forms are handled, and both follow the same
                // path; any other form returns Cancelled before a transaction is started.
                switch (form.WeldForm)
                {
                    case WeldFormEnum.Simple:
                    case WeldFormEnum.Complex:
                        #region 角焊缝
                        List<DetailCurve> lineList = new List<DetailCurve>();

                        // The transaction is started before the pick so that the arrow and the tag
                        // created afterwards fall inside it.
                        transaction.Start();
                        //选择一条线
                        Line line = wrapper.UIApp.PickLine();
                        if (line == null)
                        {
                            if (transaction.HasStarted())
                            {
                                transaction.RollBack();
                            }
                            // Nothing has been created yet, so rolling back only ends the empty
                            // transaction.
                            return Result.Cancelled;
                        }

                        // Restarts the transaction if it is no longer running after the pick,
                        // because the element creation below needs an open transaction.
                        if (!transaction.HasStarted())
                        {
                            transaction.Start();
                        }

                        //绘制箭头
                        createArrowInstance(line);

                        // Regenerating makes the new arrow visible in the view before the user is
                        // asked for the second point.
                        wrapper.Doc.Regenerate();

                        //请用户指明焊缝标签插入位置
                        XYZ ptLeft = line.EndPoint();
                        XYZ ptRight = wrapper.UIApp.PickPointT("请确定焊缝符号位置");
                        if (ptRight == null)
                        {
                            if (transaction.HasStarted())
                            {
                                transaction.RollBack();
                            }
                            // Cancelling the second pick rolls back the arrow as well, yet reports
                            // Succeeded, so the caller cannot tell this apart from a placed tag.
                            return Result.Succeeded;
                        }

                        // The symbol's horizontal bar length is the distance from the arrow end to
                        // the picked point built with the arrow end's Y; elevation views use the
                        // arrow end's Z instead.
                        Line curveLength = ptLeft.CreateBound(ptRight.NewY(ptLeft.Y));
                        if (viewType == ViewType.Elevation)
                        {
                            curveLength = ptLeft.CreateBound(ptRight.NewZ(ptLeft.Z));
                        }

                        double length = curveLength.Length;
                        // Dividing by the view scale turns the model distance into the on-sheet
                        // length that annotation families use, e.g. 10 units at scale 100 become
                        // 0.1; a scale of 0 leaves the length unchanged instead of dividing by
                        // zero.
                        double param = curView.GetParameterInteger(BuiltInParameter.VIEW_SCALE);
                        if (param != 0)
                        {
                            length = length / param;
                        }

                        XYZ direction = wrapper.ActiveView.RightDirection;
                        XYZ viewUpDir = wrapper.ActiveView.UpDirection;
                        XYZ dirPt = ptRight + viewUpDir * 1000.0.ConvertToAPI();
                        Line upboundLine = ptRight.CreateBound(dirPt);
                        // ptRight is replaced by the point that VerticalPoint returns for the
                        // arrow end on a line running up the view from the picked point.
                        ptRight = upboundLine.VerticalPoint(ptLeft);

                        // If both points coincide, ptRight is pushed 2.5 units along the view's
                        // right direction so that the vector normalized below is not zero length.
                        if (ptLeft.IsEqual(ptRight))
                        {
                            ptRight = ptRight + direction * 2.5;
                        }

                        // isRight is false only when the arrow end lies exactly in the view's
                        // right direction from ptRight, i.e. the symbol was picked to the left;
                        // with right = (1,0,0), ptLeft = (0,0,0) and ptRight = (5,0,0) the vector
                        // is (-1,0,0), so isRight is true.
                        XYZ vector = ptLeft.NewZ().Subtract(ptRight.NewZ()).Normalize();
                        bool isRight = !vector.IsEqual(direction);
                        CreateDetailTag(elementSet, ptLeft, isRight, length);

                        foreach (DetailCurve detailLine in lineList)
                        {
                            elementSet.Insert(detailLine);
                        }

                        transaction.Commit();
                        #endregion

                        break;
                    // Any weld form other than Simple and Complex ends the command here.
                    default:
                        return Result.Cancelled;
                }

                int count = elementSet.Size;
            }
            catch (Exception ex)
            {
                // Rolls back everything placed so far, the arrow included, before showing the
                // exception to the user.
                if (transaction.HasStarted())
                {
                    transaction.RollBack();
                }

                MessageShow.Show(ex);
                return Result.Cancelled;
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// 创建焊缝标签
        /// </summary>
        private void CreateDetailTag(ElementSet set, XYZ point, bool isRight, double length)
        {
            FamilyInstance detailTagInstance = createDetailTag(point, isRight, length);
            if (detailTagInstance != null)
            {
                set.Insert(detailTagInstance);
            }
        }

        /// <summary>
        /// 创建焊缝标签
        /// </summary>
        private FamilyInstance createDetailTag(XYZ point, bool isRight, double length)
        {
            FamilyInstance instance = null;

            // The instance is placed at the arrow's end point in the active view, so the symbol's
            // origin sits where the arrow ends.
            FamilySymbol symbol = getDetailTagSymbol(isRight);
            if (symbol != null)
            {
                instance = wrapper.DocCreater.NewFamilyInstance(point, symbol, wrapper.Doc.ActiveView);
                if (instance != null)
                {
                    XYZ vector = wrapper.ActiveView.RightDirection;
                    // In views whose right direction points along negative X with no Y part, the
                    // symbol is turned 180 degrees about an axis through its insertion point along
                    // the view direction.
                    if (vector.X.IsLess(0) && vector.Y.IsEqual(0))
                    {
                        //旋转角度
                        XYZ ptRotation = point + wrapper.ActiveView.ViewDirection * 10.0;
                        Line rotationAxis = point.CreateBound(ptRotation);

                        wrapper.Doc.RotateElement(instance, rotationAxis, Math.PI);
                    }

                    // Parameters are written only after the rotation, on the placed instance, so
                    // every tag of the same type can carry its own values.
                    setTagNumber(instance, length, isRight);
                }
            }

            return instance;
        }

        /// <summary>
        /// 获取焊缝标签族类型
        /// </summary>
        private FamilySymbol getDetailTagSymbol(bool isRight)
        {
            FamilySymbol familySymbol = null;
            // The family name combines the weld type with a side suffix: weld type 角焊缝 with
            // isRight true gives 焊接符号_角焊缝_R, loaded from 焊接符号_角焊缝_R.rfa in the 焊接符号 folder when
            // the document lacks it.
            string familyName = "焊接符号_" + form.WeldBeadType;
            if (isRight)
            {
                familyName += "_R";
            }
            else
            {
                familyName += "_L";
            }

            string familyPath = System.IO.Path.Combine(DotNetDll.AppBaseInfo.AppRunPath, @"ZentanorFamily\焊接符号\");
            string familyPath2 = familyPath + familyName + ".rfa";
            string symbolname = familyName;

            // The family and the type are both looked up under the same name in the generic
            // annotation category.
            familySymbol = wrapper.Doc.GetFamilySymbol(BuiltInCategory.OST_GenericAnnotation, familyName, symbolname);
            if (familySymbol == null)
            {
                familySymbol = wrapper.Doc.LoadFamilySymbolExt(familyPath2, familyName);
            }

            // A loaded type whose name differs from the family name is duplicated under that name,
            // so the next lookup finds it without loading the file again.
            if (familySymbol.Name != symbolname)
            {
                return familySymbol.DuplicateT<FamilySymbol>(symbolname);
            }

            return familySymbol;
        }

        /// <summary>
        /// 给焊缝标记设置参数
        /// </summary>
        private void setTagNumber(FamilyInstance instance, double length, bool isRight)
        {
            if (instance == null)
            {
                return;
            }

            // The 距离d parameter depends on the side: 4 when the symbol faces right and 7 when it
            // faces left, both passed through ConvertToAPI.
            if (isRight)
            {
                instance.SetParameter("距离d", 4.0.ConvertToAPI());
            }
            else
            {
                instance.SetParameter("距离d", 7.0.ConvertToAPI());
            }

            // The length is already in document units after the scale division, so it is written
            // without ConvertToAPI.
            instance.SetParameter("横线长度", length);
            instance.SetParameter("尾编号", form.HasNumber);
            // The tail number text is written only when HasNumber is 1; otherwise the family keeps
            // its existing 线尾编号 value.
            if (form.HasNumber == 1)
            {
                instance.SetParameter("线尾编号", form.paramNumber);
            }

            instance.SetParameter("现场焊接", form.LocalWeld);
            instance.SetParameter("围焊缝", form.RoundOrCornerWeld);
            instance.SetParameter("相同焊", form.SameWeld);

            // Each weld type writes its own parameter set; lengths go through ConvertToAPI and
            // angles through ToRadian, and a type name that matches no case keeps only the shared
            // values set above.
            switch (form.WeldBeadType)
            {
                case "角焊缝":
                    instance.SetParameter("焊脚尺寸hf", form.paramHF.ConvertToAPI());
                    if (form.DoubleFaceWeld == 1)
                    {
                        instance.SetParameter("S_双面焊_角焊缝", form.DoubleFaceWeld);
                    }

                    if (form.ThreeFaceWeld == 1)
                    {
                        // The four 三面围 flags are written so that exactly one is 1: Left sets 上,
                        // Right sets 下, Up sets 左, and any other direction sets 右; without
                        // ThreeFaceWeld all four are cleared.
                        if (form.dir == Dir.Left)
                        {
                            instance.SetParameter("三面围（上）", 1);
                            instance.SetParameter("三面围（下）", 0);
                            instance.SetParameter("三面围（左）", 0);
                            instance.SetParameter("三面围（右）", 0); 
                        }
                        else if (form.dir == Dir.Right)
                        {
                            instance.SetParameter("三面围（上）", 0);
                            instance.SetParameter("三面围（下）", 1);
                            instance.SetParameter("三面围（左）", 0);
                            instance.SetParameter("三面围（右）", 0); 
                        }
                        else if (form.dir == Dir.Up)
                        {
                            instance.SetParameter("三面围（上）", 0);
                            instance.SetParameter("三面围（下）", 0);
                            instance.SetParameter("三面围（左）", 1);
                            instance.SetParameter("三面围（右）", 0); 
                        }
                        else
                        {
                            instance.SetParameter("三面围（上）", 0);
                            instance.SetParameter("三面围（下）", 0);
                            instance.SetParameter("三面围（左）", 0);
                            instance.SetParameter("三面围（右）", 1);
                        }
                    }
                    else
                    {
                        instance.SetParameter("三面围（上）", 0);
                        instance.SetParameter("三面围（下）", 0);
                        instance.SetParameter("三面围（左）", 0);
                        instance.SetParameter("三面围（右）", 0); 
                    }
                    break;
                case "板转角焊缝":
                    instance.SetParameter("坡口角度a", form.paramA.ToRadian());
                    break;
                case "对接焊缝":
                    if (form.ThreeFaceWeld == 1)
                    {
                        instance.SetParameter("垫板_M", 1);
                    }
                    break;
                case "单边坡口焊缝":
                    instance.SetParameter("钝边高度p", form.paramP.ConvertToAPI());
                    instance.SetParameter("焊件间隙b", form.paramB.ConvertToAPI());
                    instance.SetParameter("坡口角度a", form.paramA.ToRadian());
                    // Only Left and Right set this upper/lower flag pair; any other direction
                    // leaves both flags at their family values, and the same holds for the other
                    // groove cases below.
                    if (form.dir == Dir.Left)
                    {
                        instance.SetParameter("带钝边单边V形焊缝", 1);
                        instance.SetParameter("带钝边单边V型焊缝（下）", 0);
                    }
                    else if (form.dir == Dir.Right)
                    {
                        instance.SetParameter("带钝边单边V形焊缝", 0);
                        instance.SetParameter("带钝边单边V型焊缝（下）", 1);
                    }

                    // With DoubleFaceWeld set, Left turns the double-sided flag on and Right turns
                    // it off, while other directions leave it untouched.
                    if (form.DoubleFaceWeld == 1)
                    {
                        if (form.dir == Dir.Left)
                        {
                            instance.SetParameter("S_双面焊_带钝边单边V形焊缝", 1);
                        }
                        else if (form.dir == Dir.Right)
                        {
                            instance.SetParameter("S_双面焊_带钝边单边V形焊缝", 0);
                        }
                    }
                    if (form.RoundOrCornerWeld == 1)
                    {
                        instance.SetParameter("角焊", 1);
                    }
                    if (form.ThreeFaceWeld == 1)
                    {
                        instance.SetParameter("垫板_M", 1);
                    }
                    break;
                case "双边对称坡口焊缝":
                    instance.SetParameter("钝边高度p", form.paramP.ConvertToAPI());
                    instance.SetParameter("焊件间隙b", form.paramB.ConvertToAPI());
                    instance.SetParameter("坡口角度a", form.paramA.ToRadian());
                    if (form.dir == Dir.Left)
                    {
                        instance.SetParameter("带钝边V形焊缝", 1);
                        instance.SetParameter("带钝边V形焊缝（下）", 0);
                    }
                    else if (form.dir == Dir.Right)
                    {
                        instance.SetParameter("带钝边V形焊缝", 0);
                        instance.SetParameter("带钝边V形焊缝（下）", 1);
                    }

                    if (form.DoubleFaceWeld == 1)
                    {
                        if (form.dir == Dir.Left)
                        {
                            instance.SetParameter("S_双面焊_带钝边V形焊缝", 1);
                        }
                        else if (form.dir ==Dir.Right)
                        {
                            instance.SetParameter("S_双面焊_带钝边V形焊缝", 0);
                        }
                    }
                    if (form.ThreeFaceWeld == 1)
                    {
                        instance.SetParameter("垫板_M", 1);
                    }
                    break;
                case "双边不对称坡口焊缝":
                    instance.SetParameter("钝边高度p", form.paramP.ConvertToAPI());
                    instance.SetParameter("焊件间隙b", form.paramB.ConvertToAPI());
                    instance.SetParameter("左坡口角度a1", form.paramA1.ToRadian());
                    instance.SetParameter("右坡口角度a2", form.paramA2.ToRadian());
                    if (form.dir == Dir.Left)
                    {
                        instance.SetParameter("双边不对称坡口焊缝", 1);
                        instance.SetParameter("双边不对称坡口焊缝（下）", 0);
                    }
                    else if (form.dir == Dir.Right)
                    {
                        instance.SetParameter("双边不对称坡口焊缝", 0);
                        instance.SetParameter("双边不对称坡口焊缝（下）", 1);
                    }

                    if (form.DoubleFaceWeld == 1)
                    {
                        if (form.dir == Dir.Left)
                        {
                            instance.SetParameter("S-双面焊-双边不对称坡口焊缝", 1);
                        }
                        else if (form.dir == Dir.Right)
                        {
                            instance.SetParameter("S-双面焊-双边不对称坡口焊缝", 0);
                        }
                    }
                    if (form.ThreeFaceWeld == 1)
                    {
                        instance.SetParameter("垫板_M", 1);
                    }
                    break;
                // The plug weld has no type-specific parameters; only the shared values set above
                // apply.
                case "塞焊缝":
                    break;
                case "不规则焊缝":
                    instance.SetParameter("焊脚尺寸hf", form.paramHF.ConvertToAPI());
                    instance.SetParameter("焊缝长度l", form.paramL.ConvertToAPI());
                    instance.SetParameter("（焊缝间隙e）", form.paramE.ConvertToAPI());

                    if (form.dir == Dir.Left)
                    {
                        instance.SetParameter("不规则焊缝（上）", 1);
                        instance.SetParameter("不规则焊缝（下）", 0);
                    }
                    else if (form.dir == Dir.Right)
                    {
                        instance.SetParameter("不规则焊缝（上）", 0);
                        instance.SetParameter("不规则焊缝（下）", 1);
                    }

                    break;
                case "钢筋与板焊接焊缝":
                    instance.SetParameter("焊脚尺寸hf", form.paramHF.ConvertToAPI());
                    break;
                case "绘制对接坡口焊缝":
                    if (form.dir == Dir.Left)
                    {
                        instance.SetParameter("绘制对接坡口焊缝", 1);
                        instance.SetParameter("绘制对接坡口焊缝（下）", 0);
                    }
                    else if (form.dir == Dir.Right)
                    {
                        instance.SetParameter("绘制对接坡口焊缝", 0);
                        instance.SetParameter("绘制对接坡口焊缝（下）", 1);
                    }
                    break;
                // Unknown weld type names fall through here, so the instance keeps the shared
                // parameters and the family defaults.
                default:
                    break;
            }
        }

        #endregion

        #region 绘制箭头
        /// <summary>
        /// 绘制箭头
        /// </summary>
        private FamilyInstance createArrowInstance(Line line)
        {
            FamilyInstance instance = null;
            FamilySymbol symbol = GetArrowSymbol();
            if (symbol != null)
            {
                // The arrow is placed as a line-based instance along the picked line in the active
                // view; a missing symbol leaves nothing placed and returns null.
                instance = wrapper.DocCreater.NewFamilyInstance(line, symbol, wrapper.Doc.ActiveView);
            }

            return instance;
        }

        /// <summary>
        /// 获取箭头族类型
        /// </summary>
        public FamilySymbol GetArrowSymbol()
        {
            FamilySymbol familySymbol = null;

            string symbolname = null;
            string familyPath = System.IO.Path.Combine(DotNetDll.AppBaseInfo.AppRunPath, @"ZentanorFamily\标高符号\");
            string familyName = null;
            string symName = null;
            string paramLength = string.Empty;

            // The family is 箭头, the type loaded from its file is arrow100, and the type actually
            // used is arrow500, whose parameter l is set to 500 on creation.
            symbolname = "箭头";
            symName = "arrow100";
            familyName = "arrow500";
            paramLength = "l";

            // The document is searched first in the detail component category for the 箭头 family
            // with an arrow500 type.
            familySymbol = wrapper.Doc.GetFamilySymbol(BuiltInCategory.OST_DetailComponents, symbolname, familyName);
            if (familySymbol == null)
            {
                // When arrow500 is not found, the 箭头.rfa family from the 标高符号 folder is loaded and
                // its arrow100 type is taken.
                familySymbol = wrapper.Doc.LoadFamilySymbolExt(familyPath + symbolname + ".rfa", symName);
            }

            // A type that is not yet arrow500 is duplicated as arrow500 and its l parameter is
            // set, so later calls find arrow500 directly; an arrow500 found in the document is
            // returned without changing l.
            if (familySymbol.Name != familyName)
            {
                FamilySymbol nowFamilySymbol = familySymbol.DuplicateT<FamilySymbol>(familyName);
                nowFamilySymbol.SetParameter(paramLength, 500.0.ConvertToAPI());

                return nowFamilySymbol;
            }

            return familySymbol;
        }
        #endregion
    }
}
