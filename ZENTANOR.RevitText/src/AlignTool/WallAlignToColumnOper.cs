/*
 * Moves walls so they line up with a structural column, either against a picked column face or
 * through the column's location point, depending on form.alignType. Align picks the reference and
 * returns Cancelled if nothing is picked. It then hands one shared transaction to a helper. Each
 * helper starts that transaction and lets the user pick walls until a pick returns null. Each wall
 * that passes IsOnSameGridOrIntersect with the column has its location curve offset, and the
 * document is regenerated after each move. One commit at the end groups all moved walls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.RevitText.AlignTool
{
    //这个类是把Wall 按照 结构柱 柱边或者 轴线对齐
    internal class WallAlignToColumnOper : BaseAlignOper
    {

        public override Autodesk.Revit.UI.Result Align()
        {
            // Created here but only started inside the helpers, after the column pick succeeds.
            Transaction tran = new Transaction(wrapper.Doc, "ZentanorWallAlignToColumn");

            try
            { 
                if (form.alignType == AlignType.BorderAlign)   
                {
                    //选择基准柱的一个面.
                    Reference FixedFaceReference = wrapper.UIApp.PickFaceReference("请选择基准柱的柱边。", SelectionFilters.AllColumn);
                    if (null == FixedFaceReference)
                        return Autodesk.Revit.UI.Result.Cancelled;
                    AlignBeamsForBorder(tran, FixedFaceReference);
                }
                else
                {
                    //选择基准柱
                    Element FixedElement = wrapper.UIApp.PickElement("请选择基准柱。", SelectionFilters.AllColumn, ObjectType.Element);
                    if (null == FixedElement)
                        return Autodesk.Revit.UI.Result.Cancelled;
                    AlignBeamsForCenter(tran, FixedElement);
                }


            }
            catch (Exception ex)
            {
                // Picks before Start can throw, so rollback is only attempted on a started
                // transaction.
                if (tran.HasStarted())
                    tran.RollBack();
                MessageShow.Show(ex);

                return Autodesk.Revit.UI.Result.Cancelled;
            }

            return Autodesk.Revit.UI.Result.Succeeded;
        }


        private void AlignBeamsForBorder(Transaction tran, Reference FixedFaceReference)
        {
            Element nowEle = null;
            Wall selectedWall = null;
            Element fixedEle = wrapper.Doc.GetElement(FixedFaceReference);
            GeometryObject gOnj = fixedEle.GetGeometryObjectFromReference(FixedFaceReference);
            Face fixedFace_BM = gOnj as Face;
            PlanarFace pFace = fixedFace_BM as PlanarFace;
            // The plane of the face as picked, replaced below when the picked point falls outside
            // the face's curve loop.
            Plane fixedPlane = fixedFace_BM.GetPlane();
            FamilyInstance fixedFl;
            // When the picked global point is not inside the face boundary, the face plane is
            // rebuilt with the column instance transform.
            if(!FixedFaceReference.GlobalPoint.PointInPolygon2(pFace.GetCurves()))
            {
                fixedFl = fixedEle as FamilyInstance;
                Transform trans = fixedFl.GetTransform();
                fixedPlane = fixedFace_BM.GetPlane(trans);
            }
            Plane viewPlane = VersionAdapter.GetPlaneVer(wrapper.Doc.ActiveView.SketchPlane);     
            ////如果平行于视图平面则退出
            if (viewPlane.Normal.IsAlmostEqualTo(fixedFace_BM.GetPlane().Normal))
                return;

            // The line where the column face meets the view plane, which is the edge the walls are
            // aligned to.
            Line inLine = fixedPlane.Intersect(viewPlane);
            {
                tran.Start();

                while (true)
                {
                    nowEle = wrapper.UIApp.PickElement("请选择要对齐的墙。", SelectionFilters.Wall, ObjectType.Element);
                    if (null == nowEle)
                        break;
                    selectedWall = nowEle as Wall;
                    bool sameGrid = fixedEle.IsOnSameGridOrIntersect(selectedWall);
                    if (sameGrid)
                    {
                        if (inLine != null)
                        {
                            // Tracks the smallest offset found across the wall's parallel curves;
                            // GetMinVector updates both values by ref.
                            double minDistance = double.MaxValue;
                            XYZ firstVector = null;
                            List<Curve> curves = selectedWall.GetPlanarFaceCurve(viewPlane.Normal);
                            if (curves != null)
                            {
                                if (curves.Count > 0)
                                {
                                    CurveArray caMove = new CurveArray();
                                    curves.ForEach(c =>
                                    {
                                        // Curves are dropped to the view plane elevation so they
                                        // lie in the same plane as inLine.
                                        caMove.Append(c.NewZ(viewPlane.Origin.Z));
                                    });
                                    foreach (Curve c in caMove)
                                    {
                                        // Only wall edges parallel to the column edge can be
                                        // aligned to it. Each such edge's start point is measured
                                        // against inLine.
                                        if (c.IsParallel(inLine))
                            {
                                            XYZ p = c.StartPoint().NewZ(viewPlane.Origin.Z);
                                            GetMinVector(inLine, ref minDistance, ref firstVector, p);
                                        }
                                    }
                                    // Null when no parallel edge exists, and the wall is then left
                                    // unmoved.
                                    if (firstVector != null)
                            {
                                        LocationCurve lc = selectedWall.Location as LocationCurve;
                                        lc.Curve = lc.GetCurve().OffsetVector(firstVector);
                                        // Regenerating lets the next picked wall see the updated
                                        // geometry.
                                        wrapper.Doc.Regenerate();
                                    }
                                }
                            }
                        }
                    }
                }
                tran.Commit();
                return;
            }
        }

        /// <summary>
        /// 中心线布置
        /// </summary>
        private void AlignBeamsForCenter(Transaction tran, Element FixedElement)
        {
            Element nowEle = null;
            Wall selectedWall = null;
            Plane viewPlane = VersionAdapter.GetPlaneVer(wrapper.Doc.ActiveView.SketchPlane);
            FamilyInstance fl = FixedElement as FamilyInstance;
            LocationPoint lp = fl.Location as LocationPoint;
            // Columns without a point location are ignored, and no transaction is started.
            if (lp == null)
                return;
            // The column point at view plane elevation is the target the wall centreline must pass
            // through.
            XYZ copingVerPoint = lp.GetPoint().NewZ(viewPlane.Origin.Z);
            {
                tran.Start();

                while (true)
                {
                    nowEle = wrapper.UIApp.PickElement("请选择要对齐的墙。", SelectionFilters.Wall, ObjectType.Element);
                    if (null == nowEle)
                        break;
                    selectedWall = nowEle as Wall;
                    bool sameGrid = fl.IsOnSameGridOrIntersect(selectedWall);
                    if (sameGrid)
                    {
                        LocationCurve lc = selectedWall.Location as LocationCurve;
                        Curve line = lc.GetCurve();
                        // Finds where the perpendicular from the column point meets the flattened
                        // wall curve. For example, with a wall along x at y=0 and a column at
                        // (3,2), haveVerP is (3,0).
                        XYZ haveVerP = line.NewZ(viewPlane.Origin.Z).VerticalPoint(copingVerPoint);
                        // In that example v is (0,2), so the wall shifts 2 in y and its line then
                        // passes through the column point.
                        XYZ v = copingVerPoint.Subtract(haveVerP);
                        lc.Curve = lc.GetCurve().OffsetVector(v);
                        wrapper.Doc.Regenerate();
                    }
                }
                // Reached when a wall pick returns null, ending the loop.
                tran.Commit();
            }
        }
    }
}
