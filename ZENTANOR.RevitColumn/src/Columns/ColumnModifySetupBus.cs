/*
 * Replaces selected columns with new ones built from a settings dialog. The selection's current
 * properties are first read into shared public string fields: base and top level names, offsets,
 * column type, component type and symbol name. GetElementParameter reads each value from the
 * element in the element field and passes it to CheckIsEquals. That method stores a value only
 * while its field is still null and otherwise compares against it, so earlier elements win. A
 * mismatch shows a notice and stops the read for that element. If the user confirms the
 * ColumnModifySetup dialog, each column is deleted and recreated in one transaction, and any
 * failure rolls back every change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.FrameSection;

namespace ZENTANOR.RevitColumn.Columns
{
    public class ColumnModifySetupBus
    {
        ExternalDataWrapper wrapper;

        public ExternalDataWrapper Wrapper
        {
            get { return wrapper; }
            set { wrapper = value; }
        }
        /// <summary>
        /// The element that GetElementParameter reads. It is set before each call instead of being
        /// passed as an argument.
        /// </summary>
        public Element element;
        /// <summary>
        /// The type for new instances. CreateColumn sets it for structural columns and
        /// GetFamilySymbol for architectural ones.
        /// </summary>
        FamilySymbol symbol;
        /// <summary>
        /// The instance most recently created by CreateColumn.
        /// </summary>
        public FamilyInstance ins;
        /// <summary>
        /// The structural material name, read only for concrete structural columns.
        /// </summary>
        public string name;
        string filepath;
        /// <summary>
        /// Each field is null until a first value is stored, and once set, CheckIsEquals never
        /// overwrites it. The dialog receives this whole object.
        /// </summary>
        public string topLevel = null,
                     baseLevel = null,
                     baseOffSet = null,
                     topOffSet = null,
                     columnType = null,
                     compentType = null,
                     symbolName = null;//从界面获得的信息

        public ColumnModifySetupBus(ExternalDataWrapper Wrapper)
        {
            wrapper = Wrapper;
        }

        /// <summary>
        /// Runs three reading passes to fill the fields and pick a representative element, then
        /// shows the dialog. It returns Cancelled if the dialog is not confirmed, and Failed if
        /// creation fails or throws.
        /// </summary>
        public Result ModifyColumn(List<Element> listElement, bool isStructure)
        {
            bool isCompare = isStructure;
            // In structural mode, family names in this list make an instance eligible as the
            // representative element.
            var noStructionNames = new string[] { "热轧普通工字钢柱", "热轧轻型工字钢柱", "热轧宽翼缘H型钢柱", "热轧窄翼缘H型钢柱", "热轧普通焊接H型钢柱", "热轧轻型焊接H型钢柱", "冷弯薄壁方钢管柱", "冷弯薄壁卷边Z型钢柱", "冷弯薄壁斜卷边Z型钢柱", "热轧普通槽钢柱", "热轧轻型槽钢柱", "冷弯薄壁槽钢柱", "冷弯薄壁卷边槽钢柱", "冷弯焊接薄壁圆钢管柱", "热轧等边角钢柱", "热轧不等边角钢柱", "冷弯薄壁等边角钢柱", "冷弯卷边等边角钢柱", "T型钢柱", "热轧等边角钢柱组合", "热轧不等边角钢柱长边组合", "热轧不等边角钢柱短边组合", "热轧等边角钢柱十字组合", "热轧普通槽钢柱][组合", "热轧轻型槽钢柱][组合", "热轧普通槽钢柱[]组合", "热轧轻型槽钢柱[]组合", "焊接工字钢柱", "焊接槽型钢柱" };
            //从选中的元素中获得数据
            foreach (Element el in listElement)
            {
                element = el;               
                if (!GetElementParameter(true, isCompare))
                {
                    break;
                }
            }
            // Clears element so the next pass can tell whether it found a representative.
            element = null;

            // Picks a representative element. A FamilyInstance whose type has a Kind parameter
            // ends the search. In non-structural mode, the first FamilyInstance ends it. In
            // structural mode, a listed family name records the element but the outer loop
            // continues, so a later Kind or name match replaces it.
            foreach (Element el in listElement)
            {
                var temp = el as FamilyInstance;

                if (temp != null)
                {
                    var fa1 = temp.Symbol;
                    var maybeD = fa1.GetParameter("Kind");
                    if (maybeD != null)
                    {
                        element = el;
                        break;
                    }
                    if (isStructure)
                    {
                        var Name = temp.Symbol.Family.Name;
                        foreach (string s in noStructionNames)
                        {
                            if (Name == s)
                            {
                                element = el;
                                break;
                            }
                        }
                    }
                    else
                    {
                        element = el;
                        break;
                    }
                }
            }

            // With no representative found, the first pass is repeated. Element is left on the
            // first mismatching element or on the last one scanned.
            if (element == null)
            {
                foreach (Element el in listElement)
                {
                    element = el;
                    if (!GetElementParameter(true, isCompare))
                    {
                        break;
                    }
                }
            }

            // A final read without comparison on the chosen element fills any fields still null.
            // In the steel branch it overwrites the type fields outright.
            GetElementParameter(isStructure);

            ColumnModifySetup form = new ColumnModifySetup(this, isStructure);
            if ((form.ShowDialog() == DialogResult.OK))
            {
                Transaction tran = new Transaction(Wrapper.Doc, "CreateColumn");
                tran.Start();
                try
                {
                    // A false result from CreateColumn is treated like an exception: rollback and
                    // Failed.
                    if (!CreateColumn(listElement, form, isStructure))
                    {
                        tran.RollBack();
                        return Result.Failed;
                    }
                    tran.Commit();
                }
                catch
                {
                    tran.RollBack();
                    return Result.Failed;
                }
                return Result.Succeeded;
            }
            return Result.Cancelled;
        }

        /// <summary>
        /// Reads levels, then offsets, then type information, and returns false at the first
        /// mismatch, leaving later fields of that element unread.
        /// </summary>
        private bool GetElementParameter(bool isCompare, bool IsStructure)
        {
            bool result = true;
            string s = "";
            var familyInstance = element as FamilyInstance;
            // Only reads the material once compentType already holds the concrete label from an
            // earlier read, so the first read of a run never sets name.
            if (IsStructure && compentType == "砼")
            {
                var m = familyInstance.GetStMaterial();
                name = m.Name;
            }
            //标高
            s = familyInstance.GetBaseLevel().Name;
            if (!CheckIsEquals(isCompare, s, "baseLevel")) return false;
            s = familyInstance.GetTopLevel().Name;
            if (!CheckIsEquals(isCompare, s, "topLevel")) return false;
            // Offsets are converted from internal units and compared as text, so values differing
            // only in their last decimals count as different.
            double temp = familyInstance.GetBaseOffset().ConvertFromAPI();
            s = temp.ToString();
            if (!CheckIsEquals(isCompare, s, "baseOffSet")) return false;
            s = familyInstance.GetTopOffset().ConvertFromAPI().ToString();
            if (!CheckIsEquals(isCompare, s, "topOffSet")) return false;
            var fa = familyInstance.Symbol;
            var t = "";
            var c = "";
            // Types with a Kind parameter map each Kind to a shape label and component label.
            // Fnround, FUcolumn, FCircleInRect, FRectInCircle, FRectInBendBox and unknown kinds
            // leave both empty, and those empty strings are still stored and compared.
            if (fa.GetParameter("Kind") != null)
            {
                switch (fa.GetParameterInteger("Kind"))
                {
                    case (int)KindInColumn.Fmulti:
                        t = "多边形";
                        c = "砼";
                        break;
                    case (int)KindInColumn.Frect:
                        t = "矩形";
                        c = "砼";
                        break;
                    case (int)KindInColumn.Fgong:
                        t = "工形";
                        c = "砼";
                        break;
                    case (int)KindInColumn.Fround:
                        t = "圆形";
                        c = "砼";
                        break;
                    case (int)KindInColumn.Fnround:
                        break;
                    case (int)KindInColumn.Fcao:
                        t = "槽形";
                        c = "砼";
                        break;
                    case (int)KindInColumn.Fshi:
                        t = "十形";
                        c = "砼";
                        break;
                    case (int)KindInColumn.Fbox:
                        t = "箱形";
                        c = "砼";
                        break;
                    case (int)KindInColumn.Fhuan:
                        t = "环形";
                        c = "砼";
                        break;
                    case (int)KindInColumn.Fquzi:
                        t = "[ ]形";
                        c = "砼";
                        break;
                    case (int)KindInColumn.Fjgong:
                        t = "交叉工形";
                        c = "砼";
                        break;
                    case (int)KindInColumn.Ftixing:
                        t = "梯形";
                        c = "砼";
                        break;
                    case (int)KindInColumn.FUcolumn:
                        break;
                    case (int)KindInColumn.FCircleInRound:
                        t = "圆形钢管砼";
                        c = "型钢砼";
                        break;
                    case (int)KindInColumn.FCircleInRect:
                        break;
                    case (int)KindInColumn.FCircleInCircle:
                        t = "圆形砼内圆形钢管";
                        c = "型钢砼";
                        break;
                    case (int)KindInColumn.FCircleInGong:
                        t = "圆形砼内工字钢";
                        c = "型钢砼";
                        break;
                    case (int)KindInColumn.FCircleInXGong:
                        t = "圆形砼内交叉工字钢";
                        c = "型钢砼";
                        break;
                    case (int)KindInColumn.FRectInCircle:
                        break;
                    case (int)KindInColumn.FRectInBendBox:
                        break;
                    case (int)KindInColumn.FRectInRoundTube:
                        t = "矩形砼内圆形钢管";
                        c = "型钢砼";
                        break;
                    case (int)KindInColumn.FRectInGong:
                        t = "矩形砼内工形钢柱";
                        c = "型钢砼";
                        break;
                    case (int)KindInColumn.FRectInBox:
                        t = "矩形砼内箱形钢柱";
                        c = "型钢砼";
                        break;
                    case (int)KindInColumn.Fboxround:
                        t = "箱形钢管砼";
                        c = "型钢砼";
                        break;
                    case (int)KindInColumn.FRectInXgong:
                        t = "矩形砼内交叉工字钢";
                        c = "型钢砼";
                        break;
                    case (int)KindInColumn.FL:
                        t = "L形";
                        c = "砼";
                        break;
                    case (int)KindInColumn.FT:
                        t = "T形";
                        c = "砼";
                        break;
                    default:
                        break;
                }
                if (!CheckIsEquals(isCompare, t, "columnType")) { return false; }
                if (!CheckIsEquals(isCompare, c, "compentType")) { return false; }
            }
            else
            {
                // Standard steel sections take the family name as column type, a fixed component
                // label and the instance name. These are assigned directly, without comparison,
                // replacing stored values.
                if (IsStructure)
                {
                    columnType = familyInstance.Symbol.Family.Name;
                    compentType = "标准型钢";
                    symbolName = familyInstance.Name;
                }
                else
                {
                    // Architectural family names of the form "A-B" give type "B" and component "A"
                    // plus the column suffix. Without a dash, both labels stay empty.
                    filepath = familyInstance.Symbol.Family.Name;
                    if (filepath.Contains("-"))
                    {
                        t = familyInstance.Symbol.Family.Name.Split('-')[1];
                        c = familyInstance.Symbol.Family.Name.Split('-')[0] + "柱";
                    }
                    symbolName = familyInstance.Name;
                    if (!CheckIsEquals(isCompare, t, "columnType")) { return false; }
                    if (!CheckIsEquals(isCompare, c, "compentType")) { return false; }
                }
            }
            return result;
        }

        private void GetElementParameter(bool isStructure)
        {
            GetElementParameter(false, isStructure);
        }

        /// <summary>
        /// Known field names store nowValue when the field is null and return true. Otherwise, with
        /// isCompare set, a differing value shows a notice and returns false. Unknown names always
        /// return true.
        /// </summary>
        bool CheckIsEquals(bool isCompare, string nowValue, string valueName)
        {
            bool b = true;
            string oldValue = null;
            switch (valueName)
            {
                case "baseLevel":
                    if (baseLevel == null) { baseLevel = nowValue; break; }
                    else { oldValue = baseLevel; break; }
                case "topLevel":
                    if (topLevel == null) { topLevel = nowValue; break; }
                    else { oldValue = topLevel; break; }
                case "baseOffSet":
                    if (baseOffSet == null) { baseOffSet = nowValue; break; }
                    else { oldValue = baseOffSet; break; }
                case "topOffSet":
                    if (topOffSet == null) { topOffSet = nowValue; break; }
                    else { oldValue = topOffSet; break; }
                case "columnType":
                    if (columnType == null) { columnType = nowValue; break; }
                    else { oldValue = columnType; break; }
                case "compentType":
                    if (compentType == null) { compentType = nowValue; break; }
                    else { oldValue = compentType; break; }
                default:
                    break;
            }
            if (oldValue != null)
            {
                if (isCompare && !oldValue.Equals(nowValue))
                {
                    MessageShow.Show("操作提示", "您选择了不同类型的柱,将为您加载第一个柱的信息到界面中!", TaskDialogCommonButtons.Ok);
                    b = false;
                }
            }
            return b;
        }

        /// <summary>
        /// Returns false, leaving the element in place, when no type can be resolved. Otherwise the
        /// original is deleted before its replacement is created on the dialog's base level.
        /// </summary>
        bool CreateColumn(Element el, ColumnModifySetup form, bool isStructure)
        {
            var temp = el as FamilyInstance;
            var loaction = temp.Location as LocationPoint;
            var point = loaction.GetPoint();
            var lineLocation = temp.Location as LocationCurve;
            var line = lineLocation.GetLine();
            List<double> sizeData = new List<double>();
            // For non-steel types, the dialog's plan parameter values are collected in order as
            // section sizes.
            if (!form.IsSteel && form.GetNamedParams(ColumnModifySetup.NamedParamsType.PlanNamedParams) != null)
            {               
                foreach (var kv in form.GetNamedParams(ColumnModifySetup.NamedParamsType.PlanNamedParams))
                {
                    sizeData.Add(kv.Value);
                }
            }
            if (isStructure)
            {
                // Steel columns use the dialog's standard section, while other structural columns
                // are sized from sizeData.
                symbol = form.IsSteel ? ColumnSection.GetColumnType(wrapper.Doc, form.ColumnType, form.GetStandrdColumn()) : ColumnSection.GetColumnType(wrapper.Doc, form.ColumnType, sizeData);
            }
            else
            {
                GetFamilySymbol(form);
            }
            if (symbol != null)
            {
                wrapper.Doc.DeleteVer(el);
                FamilyInstance familyInstance = null;
                if (point != null)
                {
                    familyInstance = wrapper.DocCreater.NewFamilyInstance(point, symbol, wrapper.Doc.GetLevelInfos().Levels[form.BaseLevelIndex], Autodesk.Revit.DB.Structure.StructuralType.Column);
                }
                else
                {
                    familyInstance = wrapper.DocCreater.NewFamilyInstance(line, symbol, wrapper.Doc.GetLevelInfos().Levels[form.BaseLevelIndex], Autodesk.Revit.DB.Structure.StructuralType.Column);
                }

                // The insert values are read by position: index 0 is the X offset, 1 the Y offset
                // and 2 the angle in degrees.
                var colPara = form.InsertParas;

                RotateInfo rInfo = null;
                var vs = colPara.Values.ToArray();
                var angle = vs[2];

                //bendAngle
                var e = familyInstance.GetParameter(BuiltInParameter.STRUCTURAL_BEND_DIR_ANGLE);
                // Types that have a bend-angle parameter take the angle there. Others are rotated
                // about a vertical axis through the location point, and only when the angle is
                // nonzero.
                if (e != null)
                {
                    //目前参数可用角度模型
                    familyInstance.SetBendAngle(angle.ToRadian());
                }
                else
                {
                    bool b1 = angle != 0;
                    if (b1)
                    {
                        var ro = new RotateInfo();
                        ro.Angle = angle;
                        ro.Axis = PubMethodR.CreateBound(point, point.NewZ(point.Z + 100));
                        ElementTransformUtils.RotateElement(wrapper.Doc, familyInstance.Id, ro.Axis, ro.Angle.ToRadian());
                    }
                }

                //偏移
                var vvx = vs[0];
                var vvy = vs[1];
                var vvz = 0.0;
                // A nonzero X or Y offset is converted to internal units and applied as a
                // horizontal move with zero Z.
                bool b2 = vvx != 0 || vvy != 0;
                if (b2)
                {
                    vvx = vvx.ConvertToAPI();
                    vvy = vvy.ConvertToAPI();
                    var xyz = new XYZ(vvx, vvy, vvz);
                    if (rInfo != null)
                    {
                        var vvorigin = rInfo.XPoint;
                        var line2 = PubMethodR.CreateBound(rInfo.ArcCenter, vvorigin);
                        var offvX = line2.Direction.VectorRotate(-Math.PI / 2, line2.StartPoint()).Normalize();
                        var offX = offvX * vvx;
                        var offvY = line2.Direction.Normalize();
                        var offY = offvY * vvy;
                        var off = offX + offY;
                        xyz = off;
                    }
                    ElementTransformUtils.MoveElement(wrapper.Doc, familyInstance.Id, xyz);
                }

                //从模型库安装的结构柱需要能改变颜色
                if (isStructure && !form.IsSteel)
                {
                    // Concrete columns from the section library get a material derived from the
                    // dialog, so schedules can group them.
                    ChangeColumnColor(form, familyInstance);
                }
                familyInstance.SetGridMove(form.GridMove);
                // Offsets from the dialog are converted to internal units before being set.
                familyInstance.SetBaseOffset(form.BaseOffset.ConvertToAPI());
                familyInstance.SetTopOffset(form.TopOffset.ConvertToAPI());
                var levelId = wrapper.Doc.GetElement(wrapper.Doc.GetLevelInfos().Levels[form.TopLevelIndex].Id).Id;
                familyInstance.SetTopLevel(levelId);
                // Marks the new instance with column data so it is recognised as a column.
                familyInstance.SetBeamXData(BeamTypeEnum.Column);
                familyInstance.SetElementData<int>(DataEnum.BeamLayType, (int)BeamTypeEnum.Column);
                ins = familyInstance;
            }
            else return false;
            return true;
        }

        /// <summary>
        /// Stops at the first element that fails. A null or empty list also returns false, which
        /// makes ModifyColumn roll back and report Failed.
        /// </summary>
        bool CreateColumn(List<Element> list, ColumnModifySetup form, bool isStructure)
        {
            bool b = false;
            if (list != null && list.Count > 0)
            {
                foreach (Element el in list)
                {
                    if (!CreateColumn(el, form, isStructure)) return false;
                }
                b = true;
            }
            return b;
        }

        FamilySymbol GetFamilySymbol(ColumnModifySetup form)
        {
            // The family name joins the first two characters of s1 and s2 with a dash, so s1 must
            // be at least two characters long or Substring throws.
            var name = form.s1.Substring(0, 2) + "-" + form.s2;
            var path = System.IO.Path.Combine(DotNetDll.AppBaseInfo.AppRunPath, "ZentanorFamily\\建筑柱\\" + name + ".rfa");
            try
            {
                // A load error is shown but not rethrown, and the lookup below still runs by name.
                wrapper.Doc.LoadFamilyExt(path, BuiltInCategory.OST_Columns);
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
            }
            var family = wrapper.Doc.FindFamily(name, BuiltInCategory.OST_Columns);
            var paraInfos = new Dictionary<string, double>();
            foreach (var kv in form.GetNamedParams(ColumnModifySetup.NamedParamsType.PlanNamedParams))
            {
                paraInfos.Add(kv.Key, kv.Value);
            }
            // Picks the family type matching the dialog's named plan parameters and stores it in
            // the symbol field used by CreateColumn.
            symbol = family.GetFamilySymbol(paraInfos);
            return symbol;
        }

        /// <summary>
        /// 改变钢筋混凝土柱子材质颜色,使其能通过明细表进行分类统计
        /// </summary>
        /// <param name="form"></param>
        /// <param name="instance"></param>
        void ChangeColumnColor(ColumnModifySetup form, FamilyInstance instance)
        {
            Material material = null;
            foreach (var m in instance.GetMaterials())
            {
                if (m == null) break;
                var oldMName = m.Name;

                string newMaterialName = string.Format("{0}", oldMName);
                if (form.s != null)
                {
                    // With material "C30" and form.s "A", the name becomes "C30 - A".
                    newMaterialName = string.Format("{0} - {1}", oldMName, form.s);
                }
                else
                {
                    newMaterialName = oldMName;
                }

                // A material with the derived name is reused if present. Otherwise the original
                // material is duplicated under that name.
                material = wrapper.Doc.GetMaterial(newMaterialName);
                if (material != null) break;
                material = m.Duplicate(newMaterialName);
                break;
            }
            if (material != null)
            {
                instance.SetStMaterial(material.Id);
            }
        }
    }
}
