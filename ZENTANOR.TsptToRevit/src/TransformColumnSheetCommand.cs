/*
 * Turns a picked structural column in the active view into the one that carries the summary label
 * for its number, and draws its detail. If another column on the same floor has the same number
 * and label type 1, its summary tag is switched to a plain in-place type and its label type reset
 * to 0. Its remaining tags are rebuilt on the picked column and then deleted. After that, a detail
 * frame family, line rebar and two sets of dimensions are added. All of Execute runs in one manual
 * transaction that is rolled back on any exception. GetBHYwSymbol supplies every in-place tag type
 * that ChangeType and SetColumnData assign.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.IO;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.TsptEntityData.DatabaseServices;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Extends;
using ZENTANOR.TsptToRevit.Column;

namespace ZENTANOR.TsptToRevit
{
    /// <summary>
    /// Manual transaction mode is why Execute opens, commits and rolls back its own Transaction
    /// around every model change.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(RegenerationOption.Manual)]
    public class TransformColumnSheetCommand : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // A cancelled base command returns before any transaction is opened.
            if(base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            using (Transaction ts = new Transaction(wrapper.Doc, "UpdateColumnSheetCommand"))
            {
                ts.Start();
                try
                {
                    AllColumnSelectionFilter filter = new AllColumnSelectionFilter();
                    // A picked element that is not a FamilyInstance casts to null and ends the
                    // command as cancelled.
                    FamilyInstance column = wrapper.UIApp.PickElement("请选择框柱...", filter, ObjectType.Element) as FamilyInstance;
                    if (column == null)
                        return Result.Cancelled;
                    //查找柱关联的标签
                    List<IndependentTag> allTags = wrapper.Doc.FilterElements<IndependentTag>();
                    ElementCategoryFilter yjFilter = new ElementCategoryFilter(Autodesk.Revit.DB.BuiltInCategory.OST_StructuralColumns);
                    int floorId = column.GetDcpElementFloorId();
                    // The column key is the two parameter strings joined with no separator, so
                    // columns match only when both parts match together.
                    string bhh = column.GetParameterString("柱编号") + column.GetParameterString("柱序号");
                    // Looks for a different structural column on the same floor that already holds
                    // the summary label (label type 1) under the same key. Only the first match is
                    // used.
                    FamilyInstance complexColumn = wrapper.Doc.FilterElements<FamilyInstance>(yjFilter).FirstOrDefault(t => t.Id != column.Id && t.GetDcpElementFloorId() == floorId && t.GetLabelType() == 1&&(t.GetParameterString("柱编号") + t.GetParameterString("柱序号"))==bhh);
                    List<IndependentTag> tagRemove = new List<IndependentTag>();
                    if (complexColumn!=null)
                    {
                        List<IndependentTag> tags = allTags.Where(t => t.TaggedLocalElementId == complexColumn.Id).ToList();
                        // The other column's summary tag is kept but demoted to the in-place type
                        // that shows only the column number. Its label type goes back to 0, so the
                        // key has at most this one summary holder afterwards.
                        IndependentTag tag1 = tags.FirstOrDefault(t => t.Name == "柱集中标");
                        if (tag1 != null)
                        {
                            FamilySymbol yw1 = GetBHYwSymbol("原位标注", "柱编号");
                            tag1.ChangeTypeId(yw1.Id);
                            complexColumn.SetLabelType(0);
                            tags.Remove(tag1);
                        }
                        // Every other tag of that column is queued, both to be recreated on the
                        // picked column and to be deleted.
                        tagRemove.AddRange(tags);
                    }
                    ColumnInfo columnInfo = new ColumnInfo(column);
                    string path = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\结构施工图\\柱标注\\柱集中标.rfa");
                    FamilySymbol newfamilySymbol = wrapper.Doc.GetFamilySymbol(BuiltInCategory.OST_StructuralColumnTags, "柱集中标", "");
                    // The summary tag type is loaded from the family file only when the document
                    // does not already hold it.
                    newfamilySymbol = newfamilySymbol ?? wrapper.Doc.GetFamilySymbol(path, BuiltInCategory.OST_StructuralColumnTags);
                    // An existing summary tag on the picked column is kept as the summary, else its
                    // first tag becomes the summary. If the column has no tag, no side tags are
                    // rebuilt and the collected tags are not deleted.
                    IndependentTag OldTag = allTags.FirstOrDefault(t => t.TaggedLocalElementId == column.Id && t.Name == "柱集中标") ?? allTags.FirstOrDefault(t => t.TaggedLocalElementId == column.Id);
                    if (OldTag != null)
                    {
                        // The picked column takes over the summary role: its tag becomes the
                        // summary type and its label type becomes 1.
                        OldTag.ChangeTypeId(newfamilySymbol.Id);
                        column.SetLabelType(1);
                        foreach (IndependentTag tag1 in tagRemove)
                        {
                            // Any positive rotation selects the "90" tag variants in ChangeType.
                            bool rorate = columnInfo.Rotation > 0;
                            string borh = "";
                            XYZ orign = column.GetLocationPoint();
                            // Tags whose type name contains "B" go to the B side and all others to
                            // the H side. With rotation 0, a B tag sits B along +Y from the
                            // location point and an H tag sits H along -X.
                            if (tag1.Name.IndexOf("B") > -1)
                            {
                                XYZ dir = XYZExtend.VectorRotate(XYZ.BasisY, columnInfo.Rotation);
                                orign = XYZExtend.OffsetPoint(orign, dir, columnInfo.B);
                                borh = "B";
                            }
                            else
                            {
                                XYZ dir = -XYZExtend.VectorRotate(XYZ.BasisX, columnInfo.Rotation);
                                orign = XYZExtend.OffsetPoint(orign, dir, columnInfo.H);
                                borh = "H";
                            }
                            // A new tag is created at the side point instead of moving the old
                            // one, because the old ones belong to the other column.
                            IndependentTag tmpTag = wrapper.DocCreater.NewTag(wrapper.Doc.ActiveView, column, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, orign);
                            ChangeType(borh, rorate, tmpTag);
                        }
                        // The queued tags are deleted only after their replacements exist. When
                        // the picked column has no tag, they are neither recreated nor deleted.
                        wrapper.Doc.Deletes(tagRemove);
                    }
                    CreateRebar(columnInfo);
                    #region 创建自定义构件钢筋
                    //标注框柱原位标注计算数据（加密、非加密、箍筋布置形式）
                    CreateColumnRebar inner = new CreateColumnRebar(columnInfo, wrapper, wrapper.ActiveView, null);
                    // Runs after CreateRebar, inside the same transaction, so a failure here also
                    // undoes the frame and tag changes.
                    inner.CreateLineRebar(2, true);
                    //标注框柱明细表的尺寸信息
                    CreateDimension(columnInfo);
                    // The commit is the last step of the try block, so any earlier exception
                    // reaches the rollback below.
                    ts.Commit();
                    #endregion
                }
                catch (Exception ex)
                {
                    // Rolls back every tag, type and element change made since Start and reports
                    // the command as cancelled.
                    ts.RollBack();
                    return Result.Cancelled;
                }
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// Places dimensions along two adjacent edges of the column outline, each edge split at its
        /// midpoint into two dimensions. The offset of 1.5 is applied directly to the points with
        /// no unit conversion.
        /// </summary>
        private void CreateDimension(ColumnInfo column)
        {
            // B and H are doubled here, as in CreateRebar, where B * 2 is passed as the side
            // length.
            double d1 = column.B * 2;
            double d2 = column.H * 2;
            var pts = column.GetColumnPoints(d1, d2, true, null);
            double dist = 1.5;
            // Both ends of the edge pts[2]-pts[3] are pushed 1.5 outward in the direction from
            // pts[1] to pts[2], so the dimension line runs parallel to that edge.
            XYZ newPt1 = XYZExtend.OffsetPoint(pts[2], pts[2] - pts[1], dist);
            XYZ newPt2 = XYZExtend.OffsetPoint(pts[3], pts[2] - pts[1], dist);
            XYZ middlePt = (newPt1 + newPt2) / 2.0;

            ColumnUtils.CreateRandomDim(XYZExtend.NewLine(newPt1, middlePt), newPt1, wrapper.ActiveView, wrapper);
            ColumnUtils.CreateRandomDim(XYZExtend.NewLine(middlePt, newPt2), middlePt, wrapper.ActiveView, wrapper);
            // The second edge, pts[2]-pts[1], is offset the same way, in the direction from pts[3]
            // to pts[2].
            newPt1 = XYZExtend.OffsetPoint(pts[2], pts[2] - pts[3], dist);
            newPt2 = XYZExtend.OffsetPoint(pts[1], pts[2] - pts[3], dist);
            middlePt = (newPt1 + newPt2) / 2.0;
            ColumnUtils.CreateRandomDim(XYZExtend.NewLine(newPt1, middlePt), newPt1, wrapper.ActiveView, wrapper);
            ColumnUtils.CreateRandomDim(XYZExtend.NewLine(middlePt, newPt2), middlePt, wrapper.ActiveView, wrapper);
        }

        /// <summary>
        /// Loads the frame detail family with side lengths of twice B and H (converted from
        /// internal units) and a fixed cover of 35. It places an instance at the column location in
        /// the active view and turns it to match the column.
        /// </summary>
        public void CreateRebar(ColumnInfo column)
        {
            string path = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\结构施工图\\墙柱钢筋\\框架柱详图-仅柱框.rfa");
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("柱B边长", column.B.ConvertFromAPI() * 2);
            dict.Add("柱H边长", column.H.ConvertFromAPI() * 2);
            dict.Add("保护层厚度", 35.0);
            FamilySymbol fs = wrapper.Doc.LoadFamilySymbolExt(path, BuiltInCategory.OST_DetailComponents, dict);
            FamilyInstance fi = wrapper.DocCreater.NewFamilyInstance(column.Location, fs, wrapper.ActiveView);
            // Stores the column id on the detail instance through its "HostId" parameter.
            fi.SetParameter("HostId", column.Id);
            // Rotating about a line from the location point one unit up turns the frame in plan by
            // the column's rotation.
            Line l = XYZExtend.NewLine(column.Location, new XYZ(column.Location.X, column.Location.Y, column.Location.Z + 1));
            ElementTransformUtils.RotateElement(wrapper.Doc, fi.Id, l, column.Rotation);
        }

/// <summary>
/// 变换原位标注和集中标注之间的变换
/// </summary>
        public void ChangeType(string borh, bool rorate, IndependentTag tag1)
        {
            // When rotated, the "90" type is chosen, with the "90" parameter of the same side
            // flagged. Otherwise the plain side type is chosen. For example, "B" unrotated gives
            // type "B边原位标注" with "B边中部筋" flagged.
            if (rorate)
            {
                FamilySymbol yw1 = GetBHYwSymbol(borh + "边原位标注90", borh + "边中部筋90");
                tag1.ChangeTypeId(yw1.Id);
                return;
            }
            FamilySymbol yw2 = GetBHYwSymbol(borh + "边原位标注", borh + "边中部筋");
            tag1.ChangeTypeId(yw2.Id);
        }

        /// <summary>
        /// Builds labels for a column at its location in the active view. When isSimple is true,
        /// the column gets one number-only in-place tag and label type 0. When it is false, it gets
        /// a summary tag, label type 1, and two side tags whose types are chosen from the text
        /// angles. Exceptions are shown to the user and give Failed.
        /// </summary>
        public Result SetColumnData(FamilyInstance column,bool isSimple)
        {
            try
            {
                List<ElementId> removeIds = new List<ElementId>();
                string path = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\结构施工图\\柱标注\\柱集中标.rfa");
                string path1 = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\结构施工图\\柱标注\\柱原位标.rfa");
                FamilySymbol newfamilySymbol = wrapper.Doc.GetFamilySymbol(BuiltInCategory.OST_StructuralColumnTags, "柱集中标", "");
                newfamilySymbol = newfamilySymbol ?? wrapper.Doc.GetFamilySymbol(path, BuiltInCategory.OST_StructuralColumnTags);
                ColumnInfo columnInfo = new ColumnInfo(column);
                string bhh = columnInfo.No;
                // A column with an empty number gets no tag at all, yet the result is still
                // Succeeded.
                if (bhh.Length <= 0)
                    return Result.Succeeded;
                XYZ orign = column.GetLocationPoint();
                IndependentTag tag = wrapper.DocCreater.NewTag(wrapper.Doc.ActiveView, column, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, orign);
                if (!isSimple)
                {
                    // These offsets are in display units and are converted by ConvertToAPI before
                    // they move a tag head.
                    double dist1 = 330;
                    double dist2 = 950;
                    double dist3 = 340;
                    double dist4 = 200;
                    // The id is collected but is not used further in this method.
                    removeIds.Add(column.Id);
                    tag.ChangeTypeId(newfamilySymbol.Id);
                    column.SetLabelType(1);
                    TddText bText = new TddText();
                    bText.TextString = columnInfo.BMidRebar;
                    TddText hText = new TddText();
                    hText.TextString = columnInfo.HMidRebar;
                    if (bText != null)
                    {
                        IndependentTag tag1 = CreateYwTag(bText, column);
                        IndependentTag tag2 = CreateYwTag(hText, column);
                        // Radians become degrees. B angles in [90, 180) are shifted down by 90,
                        // and H angles in (270, 360) by 270. For example, an H text at 300° is
                        // treated as 30°.
                        double rota1 = bText.Rotation * 180 / Math.PI;
                        if (rota1.IsThanEq(90) && rota1.IsLess(180))
                        {
                            rota1 -= 90;
                        }
                        double rota2 = hText.Rotation * 180 / Math.PI;
                        if (rota2.IsThan(270) && rota2.IsLess(360))
                        {
                            rota2 -= 270;
                        }
                        // A B text at 0° gets the "90" type and its head is moved 330 left and 950
                        // up. The first type fetched is replaced at once, though GetBHYwSymbol may
                        // already have created it.
                        if (rota1.IsEqual(0))
                        {
                            FamilySymbol yw1 = GetBHYwSymbol("B边原位标注", "B边中部筋");
                            yw1 =  GetBHYwSymbol("B边原位标注90", "B边中部筋90");
                            tag1.TagHeadPosition = tag1.TagHeadPosition - XYZ.BasisX * dist1.ConvertToAPI() + XYZ.BasisY * dist2.ConvertToAPI();
                            tag1.ChangeTypeId(yw1.Id);
                        }
                        else if ((rota1 - 30).IsThan(-30) && (rota1 - 30).IsLessEq(8))
                        {
                            // The B bins run in order, each catching what the earlier ones did
                            // not: about (0, 38] → 30, (38, 53] → 45, (53, 68] → 60, and anything
                            // else → 75. For example, 50° gives 45 - 5 and takes the 45 type.
                            FamilySymbol yw1 = GetBHYwSymbol("B边原位标注30", "B边中部筋30");
                            tag1.ChangeTypeId(yw1.Id);
                        }
                        else if ((rota1 - 45).IsThan(-7) && (rota1 - 45).IsLessEq(8))
                        {
                            FamilySymbol yw1 = GetBHYwSymbol("B边原位标注45", "B边中部筋45");
                            tag1.ChangeTypeId(yw1.Id);
                        }
                        else if ((rota1 - 60).IsThanEq(-7) && Math.Abs(rota1 - 60).IsLessEq(8))
                        {
                            FamilySymbol yw1 = GetBHYwSymbol("B边原位标注60", "B边中部筋60");
                            tag1.ChangeTypeId(yw1.Id);
                        }
                        else
                        {
                            FamilySymbol yw1 = GetBHYwSymbol("B边原位标注75", "B边中部筋75");
                            tag1.ChangeTypeId(yw1.Id);
                        }
                        // The H bins run in order: [0, 38] → 30, then within 8 degrees of 45, 60
                        // or 75, and anything else → 90. For example, 80° is within 8 of 75 and
                        // takes the 75 type.
                        if ((rota2 - 30).IsThanEq(-30) && (rota2 - 30).IsLessEq(8))
                        {
                            FamilySymbol yw2 = GetBHYwSymbol("H边原位标注30", "H边中部筋30");
                            tag2.ChangeTypeId(yw2.Id);
                        }
                        else if (Math.Abs(rota2 - 45).IsLessEq(8))
                        {
                            FamilySymbol yw2 = GetBHYwSymbol("H边原位标注45", "H边中部筋45");
                            tag2.ChangeTypeId(yw2.Id);
                        }
                        else if (Math.Abs(rota2 - 60).IsLessEq(8))
                        {
                            FamilySymbol yw2 = GetBHYwSymbol("H边原位标注60", "H边中部筋60");
                            tag2.ChangeTypeId(yw2.Id);
                        }
                        else if (Math.Abs(rota2 - 75).IsLessEq(8))
                        {
                            FamilySymbol yw2 = GetBHYwSymbol("H边原位标注75", "H边中部筋75");
                            tag2.ChangeTypeId(yw2.Id);
                        }
                        else
                        {
                            FamilySymbol yw2 = GetBHYwSymbol("H边原位标注90", "H边中部筋90");
                            tag2.ChangeTypeId(yw2.Id);
                            // Only the 90 H type is repositioned, by 340 right and 200 down.
                            tag2.TagHeadPosition += XYZ.BasisX * dist3.ConvertToAPI() - dist4.ConvertToAPI() * XYZ.BasisY;
                        }
                    }
                }
                else
                {
                    // In the simple case, the new tag shows only the column number and the label
                    // type is reset to 0.
                    FamilySymbol yw1 = GetBHYwSymbol("原位标注", "柱编号");
                    tag.ChangeTypeId(yw1.Id);
                    column.SetLabelType(0);
                }
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
                return Result.Failed;
            }
            return Result.Succeeded;
        }

        /// <summary>
        /// Returns the type of the in-place tag family named symbolName. The default type comes
        /// from the document or is loaded from the family file, and it is duplicated under that
        /// name when missing. The returned type always has its parameters rewritten.
        /// </summary>
        private FamilySymbol GetBHYwSymbol(string symbolName, string paramName)
        {
            var paramNames = new List<string>();
            paramNames.Add("柱编号");
            paramNames.Add("B边中部筋");
            paramNames.Add("B边中部筋30");
            paramNames.Add("B边中部筋45");
            paramNames.Add("B边中部筋60");
            paramNames.Add("B边中部筋75");
            paramNames.Add("B边中部筋90");
            paramNames.Add("H边中部筋");
            paramNames.Add("H边中部筋30");
            paramNames.Add("H边中部筋45");
            paramNames.Add("H边中部筋60");
            paramNames.Add("H边中部筋75");
            paramNames.Add("H边中部筋90");
            string path = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\结构施工图\\柱标注\\柱原位标.rfa");
            FamilySymbol defaultFamilySymbol = wrapper.Doc.GetFamilySymbol(BuiltInCategory.OST_StructuralColumnTags, "柱原位标", "");
            defaultFamilySymbol = defaultFamilySymbol ?? wrapper.Doc.GetFamilySymbol(path, BuiltInCategory.OST_StructuralColumnTags);
            FamilySymbol newSymbol = wrapper.Doc.GetFamilySymbol(BuiltInCategory.OST_StructuralColumnTags,"柱原位标", symbolName);
            // DuplicateT is reached only when no type with this name exists, so repeated calls
            // reuse the same type.
            newSymbol = newSymbol ?? defaultFamilySymbol.DuplicateT(symbolName);
            ParameterSet paramSet = newSymbol.Parameters;
            // Each parameter of the type is set: 1 for the one named paramName and 0 for all
            // others. This overwrites every value the type had before.
            foreach (Parameter param in paramSet)
            {
                if (param.GetName() == paramName)
                {
                    param.Set(1);
                }
                else
                {
                    param.Set(0);
                }
            }
            return newSymbol;
        }

        /// <summary>
        /// Draws each border curve of the proxy as a yellow detail line in the active plan view.
        /// When the curves form a closed loop, it also fills them with a filled region of the first
        /// filled-region type in the document.
        /// </summary>
        private void CreateFillRegion(ColumnProxy columnProxy)
        {
            ViewPlan viewPlan = wrapper.ActiveView as ViewPlan;
            List<Curve> curves = columnProxy.Borders;
            foreach (Curve line in curves)
            {
                DetailCurve detailLine = wrapper.DocCreater.NewDetailCurve(viewPlan, line);
                wrapper.Doc.SetDetailCurveStyle(detailLine, new Color(255, 255, 0), LineStyle.传统, viewPlan);
            }
            CurveLoop curveLoop = CurveLoop.Create(curves);
            // An open loop returns here, but the detail lines already drawn stay in the view.
            if (curveLoop.IsOpen())
            {
                return;
            }
            List<FilledRegionType> frTypes = wrapper.Doc.FilterElements<FilledRegionType>();
            if(frTypes == null|| frTypes.Count == 0)
            {
                return;
            }
            // The active view is given a sketch plane built from its view direction and origin
            // only when it has none.
            if (wrapper.ActiveView.SketchPlane == null)
            {
                Plane plane = ExternalDataWrapper.Current.AppCreater.NewPlane(wrapper.ActiveView.ViewDirection, wrapper.ActiveView.Origin);
                SketchPlane sketchPlane = VersionAdapter.NewSketchPlaneVer(ExternalDataWrapper.Current.DocCreater, plane);
                wrapper.ActiveView.SketchPlane = sketchPlane;
            }
            FilledRegionType frType = frTypes.First();
            // The line color is written on the shared type, so every filled region of that type
            // changes too.
            frType.SetParameter(BuiltInParameter.LINE_COLOR, 16777215);
            FilledRegion fr = FilledRegion.Create(wrapper.Doc, frType.Id, wrapper.ActiveView.Id, new List<CurveLoop>() { curveLoop });
        }

        /// <summary>
        /// Creates a column tag and moves its head beside a text: on the perpendicular through the
        /// text's midpoint, at the column's elevation. The side and distance depend on where the
        /// column lies relative to the text.
        /// </summary>
        private IndependentTag CreateYwTag(TddText tddText,FamilyInstance column)
        {
            XYZ orign = column.GetLocationPoint();
            XYZ pt1 = tddText.Position.ToXYZ();
            XYZ pt2 = tddText.AlignmentPoint.ToXYZ();
            XYZ dir1 = pt2 - pt1;
            // This runs from the text start to the column location flattened to Z = 0, so only the
            // plan direction counts.
            XYZ dir2 = orign.NewZ(0) - pt1;
            // Turning the text end by 90° about Z around the text start gives dir3, a unit vector
            // perpendicular to the text line.
            Transform transform=PubMethodR.CreateRotation(pt1, XYZ.BasisZ, Math.PI / 2);
            XYZ ptNew = transform.OfPoint(pt2);
            XYZ dir3 = (ptNew - pt1).Normalize();
            // When VectorProduct of the column direction and the text direction is positive, the
            // head is placed 0.7 away along the reversed perpendicular; otherwise it is placed a
            // full unit away along it.
            if (dir2.VectorProduct(dir1) > 0)
            {
                dir3 *= -0.7;
            }
            else
            {
                dir3 *= -1;
            }
            // The midpoint of the text is raised to the column's elevation before the offset is
            // added.
            XYZ middlePt = pt1.MiddlePoint(pt2).NewZ(orign.Z);
            XYZ pt3 = middlePt + dir3;
            // The tag is first placed at the column location and only then has its head moved to
            // the computed point.
            IndependentTag tag1 = wrapper.DocCreater.NewTag(wrapper.Doc.ActiveView, column, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, column.GetLocationPoint());
            tag1.TagHeadPosition = pt3;
            return tag1;
        }
    }
}
