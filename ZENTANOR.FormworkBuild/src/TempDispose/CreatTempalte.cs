/*
 * Lays a run of formwork panels along the given curve on a wall, one pair per grid row: a panel on
 * the picked face and a second one offset by the wall thickness onto the other face. Execute finds
 * the wall with GetWall and sets the base height from it. For each row it then picks a family,
 * places and flips both panels, tags the first, copies the tag text to both and advances along the
 * curve by the row width. Work runs in one setup transaction and three per row, so rows finished
 * before an error stay in the model.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.FormworkBuild.BaseSetUp;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.FormworkBuild.TempDispose
{
    public class CreatTempalte : FormworkBaseBus
    {
        public Result Execute(ExternalDataWrapper wrapper, DataGridView dgView, Curve curve, XYZ normal)
        {
            var tran = new Transaction(wrapper.Doc, "PickLine");
            try
            {
                var baseData = BaseData.BData;
                var rfaPath = LoadPartRfa(DbClassGroups.Template);
                // The file name is appended without a separator, so the folder returned by
                // LoadPartRfa must end with one.
                rfaPath += "空板.rfa";
                FamilySymbol symbol = null;
                // The tag family is loaded inside a transaction because loading it changes the
                // document; it sits in the install folder's family library.
                tran.Start();
                var tagSymbol = wrapper.Doc.GetFamilySymbol(System.IO.Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\类型标记\\模板类型标记.rfa"),
                    BuiltInCategory.OST_MultiCategoryTags);

                var unitVec = curve.UnitVector();

                XYZ startPt = curve.StartPoint();
                //找到墙根据墙的方向
                var wall = GetWall(wrapper, startPt, curve);
                // With no matching wall the setup is rolled back, yet the method still returns
                // Succeeded after the message.
                if (wall == null)
                {
                    tran.RollBack();
                    MessageShow.Show("所选点不在墙边上，请重新选择！");
                    return Result.Succeeded;
                }
                var location = wall.Location as LocationCurve;
                double height = wall.GetParameterDouble(BuiltInParameter.WALL_BASE_OFFSET);
                // Panels start at the wall base line's height plus the wall's base offset, not at
                // the picked point's own Z.
                startPt = startPt.NewZ(location.Curve.StartPoint().Z + height);

                double thick = wall.GetWallThick();

                var startPtOffset = startPt.OffsetPoint(-normal, thick); //Noraml为方向
                tran.Commit();
                for (int i = 0; i < dgView.Rows.Count; i++)
                {
                    tran.Start();
                    var row = dgView.Rows[i];
                    // Column 1 holds the width and column 2 the height, both in millimetres; the
                    // key joins them as width&height, e.g. 600&3000.
                    var temKey = $"{row.Cells[1].Value}&{row.Cells[2].Value}";
                    if (baseData.SelectTem != null)
                    {
                        if (baseData.SelectTem.ContainsKey(temKey))
                        {
                            // A mapped family from SelectTem is used only when the row height
                            // equals the wall's user height in mm; every other case uses the blank
                            // panel family.
                            if (row.Cells[2].Value.ToString().ToDouble().IsEqual(
                                wall.GetParameterDoubleMm(BuiltInParameter.WALL_USER_HEIGHT_PARAM)))
                                symbol = wrapper.Doc.GetFamilySymbol(baseData.SelectTem[temKey],
                                    BuiltInCategory.OST_SpecialityEquipment);
                            else
                                symbol = wrapper.Doc.GetFamilySymbol(rfaPath,
                                    BuiltInCategory.OST_SpecialityEquipment);
                        }
                        else
                        {
                            symbol = wrapper.Doc.GetFamilySymbol(rfaPath,
                                BuiltInCategory.OST_SpecialityEquipment);
                        }
                    }
                    else
                    {
                        symbol = wrapper.Doc.GetFamilySymbol(rfaPath,
                            BuiltInCategory.OST_SpecialityEquipment);
                    }
                    var f1 = wrapper.DocCreater.NewFamilyInstance(startPt, symbol, unitVec, null, StructuralType.NonStructural);

                    f1.SetParameterMm("宽度", Convert.ToDouble(row.Cells[1].Value));
                    f1.SetParameterMm("高度", Convert.ToDouble(row.Cells[2].Value));

                    var f2 = wrapper.DocCreater.NewFamilyInstance(startPtOffset, symbol, unitVec, null, StructuralType.NonStructural);
                    f2.SetParameterMm("宽度", Convert.ToDouble(row.Cells[1].Value));
                    f2.SetParameterMm("高度", Convert.ToDouble(row.Cells[2].Value));

					tran.Commit();
					tran.Start();
                    // f1 is rotated by π about its insertion point when its facing equals normal,
                    // and f2 when it does not; each flipped panel is then shifted by the row width
                    // along the curve, e.g. 600 mm for a 600 mm row.
                    if (normal.IsEqual(f1.FacingOrientation))
                    {
                        f1.SetRotation(Math.PI, startPt);
                        wrapper.Doc.MoveElement(f1.Id, Convert.ToDouble(row.Cells[1].Value).ConvertToAPI() * unitVec);
                    }

                    if (!normal.IsEqual(f2.FacingOrientation))
                    {
                        f2.SetRotation(Math.PI, startPtOffset);
                        wrapper.Doc.MoveElement(f2.Id, Convert.ToDouble(row.Cells[1].Value).ConvertToAPI() * unitVec);
                    }
					tran.Commit();
					tran.Start();
                    //添加标注
                    var iTag = wrapper.DocCreater.NewTag(wrapper.Doc.ActiveView, f1, false, TagMode.TM_ADDBY_CATEGORY,
                        TagOrientation.Horizontal, (startPt + Convert.ToDouble(row.Cells[1].Value).ConvertToAPI() * unitVec / 2)
                        .OffsetPoint(normal, 1));
                    iTag.ChangeTypeId(tagSymbol.Id);
                    iTag.SetParameter(BuiltInParameter.LEADER_LINE, 0);
                    // The tag, placed at the panel's mid-width one unit out along normal, is
                    // mirrored across a plane through the wall's mid-thickness whose normal is
                    // f1's facing direction.
                    XYZ point = startPt.OffsetPoint(-normal, thick / 2);
                    Plane mirrPlane = new Plane(f1.FacingOrientation, point);
                    wrapper.Doc.MirrorElement(iTag.Id, mirrPlane);

                    f1.SetParameter("标注", iTag.TagText);
                    f2.SetParameter("标注", iTag.TagText);
                    tran.Commit();
                    // Both start points advance by the row width, so widths 600 and 300 start the
                    // second row 600 mm and the third 900 mm from the first.
                    startPt += Convert.ToDouble(row.Cells[1].Value).ConvertToAPI() * unitVec;
                    startPtOffset += Convert.ToDouble(row.Cells[1].Value).ConvertToAPI() * unitVec;
                }
            }
            catch (Exception e)
            {
                // Rolling back undoes just the transaction that is open; rows committed earlier
                // stay in the model.
                tran.RollBack();
                MessageShow.Show(e);
                return Result.Failed;
            }
            MessageShow.Show("创建成功！");
            return Result.Succeeded;
        }

        /// <summary>
        /// 通过传入的点和线选择出所在的墙
        /// </summary>
        private Wall GetWall(ExternalDataWrapper wrapper, XYZ pt, Curve curve)
        {
            Wall resWall = null;
            List<Element> walls = new List<Element>();
            // Candidates are the elements within 500, converted to API units, of the point,
            // filtered to walls; the loop casts each one to Wall.
            walls = wrapper.Doc.GetElements(pt, 500d.ConvertToAPI()).FindAll(
                p => p.GetCategory() == BuiltInCategory.OST_Walls).ToList();//找到所有墙
            foreach (Wall currWall in walls)
            {

                var height = currWall.GetParameterDouble(BuiltInParameter.WALL_BASE_OFFSET);

                var wallline = (currWall.Location as LocationCurve).Curve;
                // A wall qualifies when its line is parallel to the curve and the point lies above
                // its base line plus base offset; if several qualify, the last one found is
                // returned.
                if (wallline.IsParallel(curve) && pt.Z > wallline.StartPoint().Z + height)
                {
                    resWall = currWall;
                }
            }
            return resWall;
        }
    }
}
