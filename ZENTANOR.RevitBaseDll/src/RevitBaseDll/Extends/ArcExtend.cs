/*
 * Extension methods for Revit Arc geometry: copying arcs at a new elevation, equality tests, angle
 * measurement, splitting at points, dividing into chords, radial offsets, merging arcs on one
 * circle, and creating model curves. Many operations build a new arc through PubMethodR, either
 * from start, end and middle points or from centre, radius and angles. Angles use two conventions:
 * QuadrantAngle in the XY frame (GetArcAngle, BreakArcByPoint) and AngleOnPlaneTo around the arc's
 * own normal (MiddlePoint, CenterAngle, GetStartAngle). BreakArcByPoints calls BreakArcByPoint
 * repeatedly and uses IsEqual to drop duplicate pieces.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
namespace ZENTANOR.RevitBaseDll.Extends {
    public static class ArcExtend {
        /// <summary>
        /// 弧的深拷贝添加Z坐标
        /// </summary>
        /// <param name="arc">弧</param>
        /// <param name="dZ">要添加的Z值</param>
        /// <returns>新弧</returns>
        public static Arc AddZ(this Arc arc, double dZ) {
            // All three defining points are shifted by the same dZ, so the new arc has the same
            // shape as the input and is raised by dZ.
            XYZ startPoint = arc.StartPoint().AddZ(dZ);
            XYZ endPoint = arc.EndPoint().AddZ(dZ);
            XYZ middlePoint = arc.MiddlePoint().AddZ(dZ);
            return PubMethodR.NewArc(startPoint, endPoint, middlePoint);
        }

        /// <summary>
        /// 弧的XY深拷贝（设置Z=0）
        /// </summary>
        /// <param name="arc">弧</param>
        /// <returns>XY面的新弧</returns>
        public static Arc NewZ(this Arc arc) {
            // Delegates with dZ = 0, so the result can also be null.
            return NewZ(arc, 0);
        }

        /// <summary>
        /// 弧的XY深拷贝（设置Z=指定值）
        /// </summary>
        /// <param name="arc">弧</param>
        /// <param name="dZ">Z值(可选)</param>
        /// <returns>Z=指定值的新弧</returns>
        public static Arc NewZ(this Arc arc, double dZ) {
            XYZ startPoint = arc.StartPoint().NewZ(dZ);
            XYZ endPoint = arc.EndPoint().NewZ(dZ);
            // After projection the start and end can fall on the same point, so null is returned
            // instead of building an arc from them; callers must check for null.
            if(startPoint.IsEqual(endPoint)) {//圆弧可能为两个极点相同的弧
                return null;
            }
            XYZ middlePoint = arc.MiddlePoint().NewZ(dZ);
            return PubMethodR.NewArc(startPoint, endPoint, middlePoint);
        }

        /// <summary>
        /// 获取从圆心到点p的半径线
        /// </summary>
        public static Line GetRadiusLine(this Arc arc, XYZ p) {
            return PubMethodR.CreateBound(arc.Center, p);
        }

        /// <summary>
        /// 获取经过点p的切线
        /// </summary>
        public static Line GetTangentLine(this Arc arc, XYZ p) {
            XYZ tangentVector = arc.TangentVector(p);
            // The tangent runs through p with a length of 1000 converted to API units.
            return tangentVector.VectorToLine(p, 1000d.ConvertToAPI(), false);
        }

        /// <summary>
        /// 判断两弧是否相同
        /// </summary>
        public static bool IsEqual(this Arc arc1, Arc arc2, bool useDirection = false) {
            // Both arcs must be bound for the endpoint tests; otherwise only centre and radius are
            // compared, and normals are ignored.
            if(arc1.IsBound && arc2.IsBound) {
                if(useDirection) {//要求方向相同
                    // With equal endpoints, radius and normal, the arc is fixed, so no
                    // middle-point test is needed.
                    return arc1.StartPoint().IsEqual(arc2.StartPoint()) &&
                        arc1.EndPoint().IsEqual(arc2.EndPoint()) &&
                        arc1.Radius.IsEqual(arc2.Radius) &&
                        arc1.Normal.IsEqual(arc2.Normal);
                } else {//忽视方向
                    // Endpoints may match in either order.
                    if((arc1.StartPoint().IsEqual(arc2.StartPoint()) &&
                        arc1.EndPoint().IsEqual(arc2.EndPoint())) ||
                        (arc1.StartPoint().IsEqual(arc2.EndPoint()) &&
                        arc1.EndPoint().IsEqual(arc2.StartPoint()))) {
                        if(arc1.Radius.IsEqual(arc2.Radius)) {
                            // Two arcs with the same endpoints and radius can still be the short
                            // and long pieces of the circle, and the middle point tells them
                            // apart.
                            return arc1.MiddlePoint().IsEqual(arc2.MiddlePoint());
                        }
                    }
                }
                return false;
            } else {
                return arc1.Center.IsEqual(arc2.Center) && arc1.Radius.IsEqual(arc2.Radius);
            }
        }

        /// <summary>
        /// 先切换到同一个平面，再判断两弧是否相同
        /// </summary>
        public static bool IsEqual2(this Arc arc1, Arc arc2, bool useDirection = false) {
            // Either arc may flatten to null, in which case the arcs are not reported equal.
            Arc flatArc1 = NewZ(arc1);
            Arc flatArc2 = NewZ(arc2);
            if(flatArc1 == null || flatArc2 == null) {
                return false;
            }
            // Comparing flattened copies makes arcs that differ only in elevation compare equal.
            return IsEqual(flatArc1, flatArc2, useDirection);
        }

        /// <summary>
        /// 圆弧旋转信息，用坐标指定时，Angle在0-360度之间，用弧度指定时，单位是弧度
        /// </summary>
        public static RotateInfo GetRotateInfo(this Arc arc, XYZ pt) {
            Line radiusLine = arc.GetRadiusLine(pt);
            Line tangentLine = arc.GetTangentLine(pt);
            double angle = radiusLine.GetSlopeAngle();
            // Example: a slope of 300 gives 30, a slope of 120 gives 30, and a slope of 45 gives
            // -45.
            if(angle.IsThanEq(270)) {
                angle -= 270;
            } else {
                angle -= 90;
            }
            RotateInfo rotateInfo = new RotateInfo() {
                QLine = tangentLine,
                RLine = radiusLine,
                XPoint = pt,
                Angle = angle,
                ArcLine = arc,
                ArcCenter = arc.Center,
                Axis = PubMethodR.CreateBound(pt, pt.NewZ(pt.Z + 1)),
            };
            return rotateInfo;
        }

        /// <summary>
        /// 根据圆弧上的点排序后，获取点信息，根据坐标的顺逆来决定圆弧的顺逆
        /// </summary>
        public static ArcPointInfo[] GetArcPointInfo(this Arc arc, XYZ[] pointOnArcs) {
            List<ArcPointInfo> list = new List<ArcPointInfo>();
            // The result follows the order SortPoints returns, with one ArcPointInfo per sorted
            // point.
            XYZ[] sortPoints = arc.SortPoints(pointOnArcs);
            foreach(XYZ xyz in sortPoints) {
                list.Add(new ArcPointInfo(arc, xyz));
            }
            return list.ToArray();
        }

        /// <summary>
        /// 获取弧中心角度
        /// </summary>
        /// <param name="arc"></param>
        /// <param name="dStartAngle">获取的弧的开始角度，1点钟方向为0度(360)，顺时针方向，单位是弧度</param>
        /// <param name="dEndAngle">获取的弧的结束角度，单位是弧度</param>
        public static void GetArcAngle(this Arc arc, out double dStartAngle, out double dEndAngle) {
            XYZ p1 = arc.StartPoint();
            XYZ p2 = arc.EndPoint();
            XYZ v1 = new XYZ();
            XYZ v2 = new XYZ();
            // A positive normal Z means the arc runs counterclockwise seen from above. Swapping
            // the vectors otherwise makes the angles always run counterclockwise from v1 to v2.
            if(arc.Normal.Z > 0) {// 逆时针绘制，则开始角度向量是StartPoint，否则是EndPoint，下面类似的相同
                v1 = p1.Subtract(arc.Center);
                v2 = p2.Subtract(arc.Center);
            } else {
                v1 = p2.Subtract(arc.Center);
                v2 = p1.Subtract(arc.Center);
            }
            dStartAngle = v1.QuadrantAngle();//一个方向是0-2PI，如果另外一个方向没有超过这个范围，那么AngleTo函数会得到正确结果，否则需要自己做修正
            dEndAngle = v2.QuadrantAngle();
            // Example: start 350° (6.109 rad) and end 10° (0.175 rad) give end = 0.175 + 6.283 =
            // 6.458, a span of 20°.
            if(dStartAngle > dEndAngle) {//将值校正到开始角度不大于结束角度的方式，便于后续计算
                dEndAngle = dEndAngle + Math.PI * 2;
            }
        }
        /// <summary>
        /// 获取切线跟X轴正方向的夹角，该方向为逆弧的方向， 弧度
        /// </summary>
        public static double GetTangentAngle(this Arc arc, XYZ pt) {
            // Normal × radius points counterclockwise around the normal, so the angle follows that
            // sense and not necessarily the arc's start-to-end order.
            XYZ v2 = arc.TangentVector(pt);
            return v2.QuadrantAngle();
        }

        /// <summary>
        /// 根据指定分割点，分割圆弧
        /// 如果指定分割点为圆弧的两个端点，不执行任何动作,返回原圆弧
        /// </summary>
        public static List<Arc> BreakArcByPoint(this Arc arc, XYZ pt) {
            List<Arc> arcList = new List<Arc>();
            XYZ startPoint = arc.StartPoint();
            XYZ endPoint = arc.EndPoint();
            // A one-element list means the arc was not split; BreakArcByPoints relies on this
            // count.
            if(pt.IsEqual(startPoint) || pt.IsEqual(endPoint)) {
                arcList.Add(arc);
            } else {
                XYZ v1 = pt.Subtract(arc.Center);
                double dAngle2 = v1.QuadrantAngle();
                double dStartAngle = 0;
                double dEndAngle = 0;
                arc.GetArcAngle(out dStartAngle, out dEndAngle);// 这里一定要用反余弦值计算，否则会出错
                // Example: with start 6.109 and end 6.458, a point at 0° is lifted to 6.283 so it
                // falls between them.
                if(dStartAngle > dAngle2) {// 因为1点钟方向到2点钟方向可能计算为负值，经过这里修正，均能获得正确值
                    dAngle2 = dAngle2 + Math.PI * 2;
                }
                // BasisX and BasisY are passed as axes, so the angle ranges are read in the same
                // XY frame as QuadrantAngle.
                Arc newArc1 = PubMethodR.NewArc(arc.Center, arc.Radius, dStartAngle, dAngle2, XYZ.BasisX, XYZ.BasisY);
                Arc newArc2 = PubMethodR.NewArc(arc.Center, arc.Radius, dAngle2, dEndAngle, XYZ.BasisX, XYZ.BasisY);
                arcList.Add(newArc1);
                arcList.Add(newArc2);
            }
            return arcList;
        }

        /// <summary>
        /// 根据指定分割点集，分割圆弧，自动判断原圆弧是否在点集的中间，将传入的点可能打断圆弧的点打断，
        /// 指定的点只存在圆弧端点上，不执行任何动作,返回原圆弧
        /// </summary>
        public static List<Arc> BreakArcByPoints(this Arc arc, List<XYZ> ptList) {
            //一定要判断，如果arc圆弧跟pt中的某个值相同，那么将
            //arc插入到Linelist中将会导致无限循环，将该圆弧从分割线中移除
            List<Arc> arcList = new List<Arc>();
            arcList.Add(arc);
            // Each point splits the first arc in the current list that contains it, and the pieces
            // replace that arc.
            for(int i = 0; i < ptList.Count; i++) {
                XYZ p0 = ptList[i];
                for(int j = 0; j < arcList.Count; j++) {
                    Arc tempArc = arcList[j];
                    if(tempArc.IsOnCurve(p0)) {//该圆弧包含点，将该圆弧分割线分割
                        List<Arc> arcList1 = tempArc.BreakArcByPoint(p0);
                        //先把之前存在的剔除，因为下面的以后将重复，分割后就一定不会包含之前的弧了
                        arcList.RemoveAll(p => arcList1.Exists(d => d.IsEqual(p)));
                        arcList.AddRange(arcList1);
                        if(arcList1.Count < 2) {//分割后与之前相同
                            break;
                        }
                        // The parent arc is dropped only after a real split into two pieces.
                        arcList.RemoveAll(p => p.IsEqual(tempArc));
                        break;
                    }
                }
            }
            // If no point split the arc, the list holds only the original, so it empties here and
            // the original is added back.
            arcList.RemoveAll(p => p.IsEqual(arc));
            if(arcList.Count == 0) {
                arcList.Add(arc);
            }
            return arcList;
        }
        /// <summary>
        /// 根据输入分段长度，获取分割后的曲线集
        /// </summary>
        public static List<Curve> GetArcLines(this Arc arc, double dSectLen) {
            List<Curve> arcList = new List<Curve>();
            // A zero length falls back to 1000 before unit conversion.
            if(dSectLen == 0) {
                dSectLen = 1000;
            }
            dSectLen = dSectLen.ConvertToAPI();
            // The division count is the truncated quotient. Example: a length of 3.5 section
            // lengths gives 3; a length shorter than one section gives 0, which is raised to 2.
            int nDiv = (Int32)(arc.Length / dSectLen);
            if(nDiv == 0) {
                nDiv = 2;
            }
            XYZ[] divPoints = arc.GetDividePoints(nDiv);
            for(int i = 0; i < divPoints.Length - 1; i++) {
                // Chords join consecutive divide points, so the result holds straight lines and no
                // arcs.
                arcList.Add(PubMethodR.CreateBound(divPoints[i], divPoints[i + 1]));
            }
            return arcList;
        }
        /// <summary>
        /// 将绘制圆弧不可用的圆转换为可用的圆弧，需要判断返回值是否为空
        /// </summary>
        public static List<Curve> CircleToArcs(this Arc arc) {
            List<Curve> arcList = new List<Curve>();
            if(arc.IsBound) {
                arcList.Add(arc);
            } else {
                // An unbound circle is split into two half arcs, from 0 to π and from π to 2π, on
                // the circle's own plane.
                Plane plane = new Plane(arc.Normal, arc.Center);
                arcList.Add(PubMethodR.NewArc(plane, arc.Radius, 0, Math.PI));
                arcList.Add(PubMethodR.NewArc(plane, arc.Radius, Math.PI, Math.PI * 2));
            }
            return arcList;
        }
        /// <summary>
        /// 圆弧的反向弧
        /// </summary>
        public static Arc Reverse(this Arc arc) {
            // The middle point is kept, so the arc covers the same points in the opposite
            // direction.
            return PubMethodR.NewArc(arc.EndPoint(), arc.StartPoint(), arc.MiddlePoint());
        }
        /// <summary>
        /// 获取点的单位向量，该单位向量的端点为圆心，起始点为pt
        /// </summary>
        public static XYZ UnitVector(this Arc arc, XYZ pt) {
            // Normalizing makes the vector length 1 whatever the radius.
            return pt.Subtract(arc.Center).Normalize();
        }
        /// <summary>
        /// 获取切线向量
        /// </summary>
        public static XYZ TangentVector(this Arc arc, XYZ p) {
            // Both factors are unit vectors and perpendicular, so the tangent has length 1 and
            // lies in the arc's plane.
            return arc.Normal.CrossProduct(arc.UnitVector(p));
        }
        /// <summary>
        /// 获取从圆心指向弧起点的单位向量
        /// </summary>
        public static XYZ StartUnitVector(this Arc arc) {
            return arc.StartPoint().Subtract(arc.Center).Normalize();
        }
        /// <summary>
        /// 获取从圆心指向弧末点的单位向量
        /// </summary>
        public static XYZ EndUnitVector(this Arc arc) {
            return arc.EndPoint().Subtract(arc.Center).Normalize();
        }
        /// <summary>
        /// 获取从圆心指向弧中点的单位向量
        /// </summary>
        public static XYZ MiddleUnitVector(this Arc arc) {
            return arc.MiddlePoint().Subtract(arc.Center).Normalize();
        }

        /// <summary>
        /// 弧半径偏移：
        /// 沿半径方向偏移，偏移值为正时向外，为负时向内
        /// </summary>
        public static Arc Offset(this Arc arc, double dValue) {
            // Each defining point moves along its own radius. Example: radius 5 with dValue 2
            // gives a concentric arc of radius 7.
            var startOffset = arc.StartUnitVector() * dValue;
            var endOffset = arc.EndUnitVector() * dValue;
            var middleOffset = arc.MiddleUnitVector() * dValue;
            return PubMethodR.NewArc(arc.StartPoint() + startOffset, arc.EndPoint() + endOffset, arc.MiddlePoint() + middleOffset);
        }

        /// <summary>
        /// 判断两圆弧是否为平行圆弧
        /// </summary>
        public static bool IsParallelArc(this Arc arc1, Arc arc2, bool hasDirection) {
            if(IsSameCirque(arc1, arc2, hasDirection)) {
                return true;
            }
            // Arcs with different centres count as parallel only when the centre offset runs along
            // the normal, meaning they are stacked coaxially; arcs sharing centre and plane are
            // parallel whatever their radii.
            XYZ v = (arc1.Center - arc2.Center).Normalize();
            if(hasDirection) {
                return arc1.Normal.IsEqual(arc2.Normal) &&
                    (v.IsEqual(arc1.Normal) || v.IsEqual(-arc1.Normal));
            } else {
                return v.IsEqual(arc1.Normal) || v.IsEqual(-arc1.Normal);
            }
        }

        /// <summary>
        /// 判断两圆弧是否为同一圆，忽略半径
        /// </summary>
        public static bool IsSameCirque(this Arc arc1, Arc arc2, bool hasDirection) {
            // The radius is not checked; IsSameCircle adds that test.
            if(arc1.Center.IsEqual(arc2.Center)) {
                if(hasDirection) {
                    return arc1.Normal.IsEqual(arc2.Normal);
                } else {
                    return arc1.Normal.IsEqual(arc2.Normal) || arc1.Normal.IsEqual(-arc2.Normal);
                }
            } else {
                return false;
            }
        }

        /// <summary>
        /// 判断两圆弧是否为同一圆弧，包括半径
        /// </summary>
        public static bool IsSameCircle(this Arc arc1, Arc arc2, bool hasDirection) {
            return arc1.IsSameCirque(arc2, hasDirection) && arc1.Radius.IsEqual(arc2.Radius);
        }

        /// <summary>
        /// 根据相交的两圆，合并成一个圆，如果不相交、不相切，则返回空
        /// </summary>
        public static Arc CombineArc(this Arc arc1, Arc arc2, bool IsUnite) {
            // Only bound arcs on the same circle can merge; opposite normals are allowed.
            if(!arc1.IsBound || !arc2.IsBound || !arc1.IsSameCircle(arc2, false)) {
                return null;
            }
            // Reversing arc2 when its normal is opposite makes both arcs run the same way before
            // the endpoints are compared.
            Arc newArc2 = arc1.Normal.IsEqual(arc2.Normal) ? arc2 : arc2.Reverse();
            XYZ startPoint = null;
            if(arc1.IsOnCurve(newArc2.StartPoint())) {
                // arc2 starts inside arc1, so a union begins at arc1's start and an intersection
                // at arc2's start.
                startPoint = IsUnite ? arc1.StartPoint() : newArc2.StartPoint();
            } else if(newArc2.IsOnCurve(arc1.StartPoint())) {
                startPoint = IsUnite ? newArc2.StartPoint() : arc1.StartPoint();
            }
            XYZ endPoint = null;
            if(arc1.IsOnCurve(newArc2.EndPoint())) {
                endPoint = IsUnite ? arc1.EndPoint() : newArc2.EndPoint();
            } else if(newArc2.IsOnCurve(arc1.EndPoint())) {
                endPoint = IsUnite ? newArc2.EndPoint() : arc1.EndPoint();
            }
            // Null means the arcs do not overlap at either end.
            if(startPoint == null || endPoint == null) {
                return null;
            }
            return PubMethodR.NewArc(startPoint, endPoint, arc1.MiddlePoint(startPoint, endPoint));
        }

        /// <summary>
        /// 根据相交的两圆，合并成一个圆，如果不相交、不相切，则返回空，合并的圆弧是两圆弧的并集
        /// </summary>
        public static Arc CombineArc(this Arc arc1, Arc arc2) {
            return arc1.CombineArc(arc2, true);
        }

        /// <summary>
        /// 获取圆弧起止点间的中点
        /// </summary>
        public static XYZ MiddlePoint(this Arc arc, XYZ startPoint, XYZ endPoint) {
            // AngleOnPlaneTo measures counterclockwise around the normal. Example: start at 0° and
            // end at 270° give 3π/2, so the middle is at 135°.
            double angle = (startPoint - arc.Center).AngleOnPlaneTo(endPoint - arc.Center, arc.Normal);
            Transform trans = PubMethodR.CreateRotation(arc.Center, arc.Normal, angle / 2);
            return trans.OfPoint(startPoint);
        }

        /// <summary>
        /// 获取圆弧的中心角
        /// </summary>
        public static double CenterAngle(this Arc arc) {
            XYZ startPoint = arc.StartPoint();
            XYZ endPoint = arc.EndPoint();
            return (startPoint - arc.Center).AngleOnPlaneTo(endPoint - arc.Center, arc.Normal);
        }
        /// <summary>
        /// 获取起点到某点的圆弧角度
        /// </summary>
        public static double GetStartAngle(this Arc arc, XYZ pt) {
            // The angle is measured from the start around the arc's normal.
            XYZ u1 = arc.StartUnitVector();
            XYZ v2 = arc.UnitVector(pt);
            return u1.AngleOnPlaneTo(v2, arc.Normal);
        }
        /// <summary>
        /// 获取两段同圆圆弧的合并部分或间隙部分
        /// </summary>
        public static Curve DisjiontUnite(this Arc curve1, Arc curve2, bool IsUnite) {
            // curve2 must lie on curve1's curve, and both must be bound.
            if(null == curve2 || !curve1.IsBound || !curve2.IsBound || !curve1.IsOnCurve(curve2)) {
                return null;
            }
            Curve newCurve2 = curve1.SameDirection(curve2) ? curve2 : curve2.Reverse();
            // When curve2's start lies on curve1, the arcs overlap and null is returned.
            if(curve1.IsOnCurve(newCurve2.StartPoint())) {
                return null;
            } else {
                Curve crv = null;
                XYZ startPoint1 = curve1.StartPoint();
                XYZ endPoint1 = curve1.EndPoint();
                XYZ startPoint2 = newCurve2.StartPoint();
                XYZ endPoint2 = newCurve2.EndPoint();
                if(IsUnite) {
                    // If curve2 ends back on curve1, the two arcs together close the circle, so an
                    // unbound copy (the full circle) is returned.
                    if(curve1.IsOnCurve(endPoint2)) {
                        crv = curve1.Clone();
                        crv.MakeUnbound();
                    } else {
                        // The union runs from curve1's start to curve2's end and passes through
                        // curve1's end.
                        crv = PubMethodR.NewArc(startPoint1, endPoint2, endPoint1);
                    }
                } else {
                    // The gap runs from curve1's end to curve2's start; its middle point comes
                    // from MiddlePoint on the underlying arc.
                    crv = PubMethodR.NewArc(endPoint1, startPoint2, curve1.GetArc().MiddlePoint(endPoint1, startPoint2));
                }
                return crv;
            }
        }

        /// <summary>
        /// 弧的类型转换，弧转平面
        /// </summary>
        /// <param name="arc">弧</param>
        /// <param name="curve">该曲线不能为复合曲线，可以为Line，Line会自动校正坐标</param>
        public static Plane Plane(this Arc arc, Curve curve, Document doc) {
            Plane plane = null;
            // Only Line is handled; any other curve type gives null.
            switch(curve) {
            case Line _:
                plane = (curve as Line).Plane(arc, doc);
                break;
            default:
                break;
            }
            return plane;
        }

        /// <summary>
        /// 创建ModelCurve的圆弧草图
        /// 如果需要指定草图平面，则使用此函数
        /// </summary>
        public static ModelCurve NewModelCurve(this Arc arc, SketchPlane sp = null) {
            if(sp == null) {
                XYZ normal = arc.Normal;
                // The default sketch plane has the arc's normal and passes through its start
                // point, so it contains the arc. Creation uses the shared
                // ExternalDataWrapper.Current document, where Revit requires an open transaction.
                Plane pln = ExternalDataWrapper.Current.AppCreater.NewPlane(normal, arc.StartPoint());
                sp = VersionAdapter.NewSketchPlaneVer(ExternalDataWrapper.Current.DocCreater, pln);
            }
            return ExternalDataWrapper.Current.DocCreater.NewModelCurve(arc, sp);
        }
    }
}
