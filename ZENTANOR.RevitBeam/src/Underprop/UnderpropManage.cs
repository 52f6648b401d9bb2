/*
 * Creates column-bracing members in Revit from a picked point. Create finds four columns around
 * the point and, in one transaction, builds bracing for the pair ele1/ele2 and for the pair
 * ele3/ele4. It then commits, restarts the transaction and moves the connection plates recorded
 * for each pair. CreateZC uses GetCurve to get each column's high and low points and draws two
 * crossing diagonals between the two columns. If the diagonals intersect, the shorter one is split
 * around a centre plate; otherwise one brace is made from the pair.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;

namespace ZENTANOR.RevitBeam.Underprop
{
    public class UnderpropManage: BaseManage
    {
        public UnderpropManage(ExternalDataWrapper _wrapper, BaseUnderpropForm _form) : base(_wrapper, _form)
        {
        }

        public Result Create()
        {
            var point1 = wrapper.UIApp.PickPointT("在布置柱间支撑单元内点取一点<结束>:");
            // A null pick means the user ended picking, so the command returns Cancelled before
            // any transaction is opened.
            if (point1 == null) return Result.Cancelled;
            // The form is initialised here because CreateZC later reads its CenterLength.
            if (!linkForm.IsOpen)
            {
                linkForm.Initial();
            }

            Element ele1;
            Element ele2; Element ele3; Element ele4;
            if (this.GetColumnElement(point1, out ele1, out ele2, out ele3, out ele4))
            {
                var t = new Transaction(wrapper.Doc, "ZentanorCreateZC");
                try
                {
                    Dictionary<ElementId, XYZ> dic1 = new Dictionary<ElementId, XYZ>();
                    Dictionary<ElementId, XYZ> dic2 = new Dictionary<ElementId, XYZ>();
                    t.Start();
                    SetZCWidth();
                    // GetJust is computed once, and the first pair receives its negation, so the
                    // two pairs are always passed opposite flags.
                    var isJust = this.GetJust(ele1, ele3);
                    dic1 = this.CreateZC(ele1, ele2, !isJust);
                    dic2 = this.CreateZC(ele3, ele4, isJust);
                    t.Commit();
                    // The same Transaction object is restarted after the first commit, so the
                    // plates are moved only after all braces have been committed.
                    t.Start();
                    this.MoveLJB(dic1, true);
                    this.MoveLJB(dic2, true);
                    t.Commit();
                }
                catch (Exception ex)
                {
                    MessageShow.Show(ex);
                    // The failure may happen between the two commits or after a commit, so
                    // rollback only runs while a transaction is active.
                    if (t.HasStarted())
                    {
                        t.RollBack();
                    }
                }
            }
            else
            {
                MessageShow.Show("没有找到柱。");
            }
            // Succeeded is returned even when an exception was shown or no columns were found.
            return Result.Succeeded;
        }
        /// <summary>
        /// 创建柱间支撑
        /// </summary>
        /// <param name="one">下柱</param>
        /// <param name="two">上柱</param>
        private Dictionary<ElementId, XYZ>   CreateZC(Element one, Element two,bool isJust)
        {
            // Stays empty unless both elements are FamilyInstances and their diagonals intersect.
            Dictionary<ElementId, XYZ> _dic = new Dictionary<ElementId, XYZ>();
            FamilyInstance fiOne = one as FamilyInstance;
            FamilyInstance fiTwo = two as FamilyInstance;
            if (fiOne != null && fiTwo != null)
            {
                XYZ minStartOne, minEndOne;//下柱0点
                this.GetCurve(fiOne,out minStartOne, out minEndOne);
                XYZ minStartTwo, minEndTwo;//上柱0点
                this.GetCurve(fiTwo, out minStartTwo, out minEndTwo);
                // Each diagonal joins one column's high point to the other's low point, forming an
                // X.
                Curve cOne = PubMethodR.CreateBound(minStartOne, minEndTwo);
                Curve cTwo = PubMethodR.CreateBound(minEndOne, minStartTwo);
                Level level = fiOne.GetTopLevel();
                this.CreateColumnLJB(ref cOne, ref cTwo, level, isJust);
                if (cOne.IsIntersection(cTwo))//存在交点创建两根支撑
                {
                    Curve cMin = ExtentXYZ.GetMinCurve(cOne, cTwo);
                    // The longer diagonal is created whole; the shorter one is split into two
                    // pieces.
                    Curve cLen = cOne.IsEqual(cMin) ? cTwo : cOne;
                    XYZ midOne = cMin.StartPoint();
                    XYZ midTwo = cMin.EndPoint();
                    XYZ intersection = cMin.GetIntersection(cLen);
                    XYZ xyz = midOne.Subtract(intersection).Normalize();
                    // Each cut point sits CenterLength/2 − Length from the crossing, toward its
                    // own end. With CenterLength 400 and Length 50, it is 150 from the
                    // intersection.
                    var mid = (intersection) + xyz * (((LinkForm)this.linkForm).CenterLength / 2 - this.form.Length);
                    Curve c1 = PubMethodR.CreateBound(midOne,mid);
                    xyz = midTwo.Subtract(intersection).Normalize();
                    mid = intersection + xyz * (((LinkForm)this.linkForm).CenterLength / 2 - this.form.Length);
                    Curve c2 = PubMethodR.CreateBound(mid, midTwo);
                    this.ChangeCurve(ref cLen, ref c1, ref c2, isJust);
                    this.CreateZC(cLen, null, null, level, BeamTypeEnum.BFB_ZCZJZC, true);
                    var list = this.CreateZC(c1, c2, level, BeamTypeEnum.BFB_ZCZJZC, true);
                    if (list.Count > 0)
                    {
                        // Regenerates the document so the newly created brace geometry is current
                        // before the centre plate is placed on it.
                        wrapper.Doc.Regenerate();
                        var fi = this.CreateCenterLJB(list[0], intersection);
                        // Keys the plate id to the crossing point so MoveLJB can later position
                        // the plate there.
                        _dic.Add(fi.Id, intersection);
                    }
                }
                else//否则创建一根支撑
                {
                    this.ChangeCurve(ref cOne, ref cTwo, isJust);
                    this.CreateZC(cOne, cTwo, level, BeamTypeEnum.BFB_ZCZJZC, true);
                }

            }
            return _dic;
        }
        /// <summary>
        /// 得到柱间支撑的曲线
        /// </summary>
        private void GetCurve(FamilyInstance fiOne, out XYZ startOne, out XYZ startTwo)
        {
            var ntAll = this.GetAllNT();
            // When no curve is found, a vertical span is built from the column's levels and
            // offsets.
            Curve cOne = this.GetNT(fiOne, ntAll, false);
            if (cOne == null)
            {
                XYZ p = (fiOne.Location as LocationPoint).Point;
                var top = fiOne.GetTopLevel().Elevation;
                var bottom = fiOne.GetBaseLevel().Elevation;
                var offTop = fiOne.GetTopOffset();
                var offBottom = fiOne.GetBaseOffset();
                var zTop = top + offTop;
                var zBottom = bottom + offBottom;
                // Max and Min keep startOne as the higher point whatever the offsets are. For
                // example, top 3000 + 0 and base 0 + 500 gives 3000 and 500.
                startOne = p.NewZ(Math.Max(zTop,zBottom));
                startTwo = p.NewZ(Math.Min(zTop, zBottom));
            }
            else
            {
                // If both ends have the same Z, both outputs take the end point.
                startOne = cOne.StartPoint().Z > cOne.EndPoint().Z ? cOne.StartPoint() : cOne.EndPoint();
                startTwo = cOne.StartPoint().Z < cOne.EndPoint().Z ? cOne.StartPoint() : cOne.EndPoint();
            }
        }
    }
}
