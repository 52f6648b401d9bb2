/*
 * Converts entities from the TsptEntityData model (points, polylines, four-point solids, lines and
 * arcs) into Revit geometry. Every point passes through ToXYZ, which applies a shared placement
 * held in static fields: scale x and y, rotate about RvtBase, shift by RvtMove minus RvtBase, then
 * ConvertToAPI. The curve builders then lift each point by dZ and join the points into Line and
 * Arc objects, and GetCurve chooses among them by the entity's runtime type name. Because the
 * placement fields are static, they must be set before any conversion, and each change affects
 * every later call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

using ZENTANOR.DotNetDll.Geometry;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.TsptEntityData.DatabaseServices;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.TsptToRevit
{
    public static class TddEntityConvert
    {
        /// <summary>
        /// Maps one model point into Revit coordinates. Example: with DwgScale 1000, RvtAngle 0,
        /// RvtBase (0,0,0) and RvtMove (5,0,0), point (1,2,0) scales to (1000,2000,0), is not
        /// rotated, and moves to (1005,2000,0) before ConvertToAPI.
        /// </summary>
        public static XYZ ToXYZ(this ZentanorXYZ pt)
        {
            // Only x and y are multiplied by DwgScale; z is kept as given.
            XYZ addPt = new XYZ(pt.x * DwgScale, pt.y * DwgScale, pt.z);
            addPt = addPt.PointRotate(RvtAngle.ToRadian(), RvtBase);
            // Because the rotation pivots on RvtBase, adding RvtMove and subtracting RvtBase
            // places RvtBase at RvtMove.
            addPt = addPt + RvtMove - RvtBase;
            addPt = addPt.ConvertToAPI();
            return addPt;
        }
        public static double DwgScale = 1;//将DWG转化的单位乘以这个系数，比如DWG单位是mm，Revit中的数据是mm，则设置为1，如果DWG是m,Revit是mm，则设置为1000
        /// <summary>
        /// Pivot for the rotation in ToXYZ, also subtracted afterwards; it must be set before any
        /// conversion.
        /// </summary>
        public static XYZ RvtBase = null;
        /// <summary>
        /// Offset added in ToXYZ after rotation; it must be set before any conversion.
        /// </summary>
        public static XYZ RvtMove = null;
        /// <summary>
        /// Rotation applied to points and to arc angles, passed through ToRadian before use.
        /// </summary>
        public static double RvtAngle = 0;
        /// <summary>
        /// Builds one curve per polyline segment in vertex order, each point lifted by dZ. A closed
        /// polyline with 4 vertices gives 4 segments, the last joining vertex 3 back to vertex 0;
        /// an open one gives 3. Segments of any other type than Line or Arc add no curve, so the
        /// list can be shorter than the segment count.
        /// </summary>
        public static List<Curve> GetCurves(this TddPolyline pLine, double dZ = 0)
        {
            int segCount = 0;
            if (pLine.Closed)
            {
                segCount = pLine.NumberOfVertices;
            }
            else
            {
                segCount = pLine.NumberOfVertices - 1;
            }
            List<Curve> curveList = new List<Curve>();
            for (int i = 0; i < segCount; i++)
            {
                int j = i + 1;
                Autodesk.Revit.DB.XYZ p1 = pLine.GetPoint3dAt(i).ToXYZ().AddZ(dZ);
                // On the closing segment of a closed polyline, the end point wraps to the first
                // vertex.
                if (pLine.Closed == true && j == segCount)
                {
                    j = 0;
                }
                Autodesk.Revit.DB.XYZ p2 = pLine.GetPoint3dAt(j).ToXYZ().AddZ(dZ);
                TddSegmentType mSegmentType = pLine.GetSegmentType(i);
                switch (mSegmentType)
                {
                    case TddSegmentType.Line:
                        {
                            Autodesk.Revit.DB.Line tempLine = PubMethodR.CreateBound(p1, p2);
                            // A null result from CreateBound is dropped rather than added.
                            if (tempLine != null)
                            {
                                curveList.Add(tempLine);
                            }
                            break;
                        }
                    case TddSegmentType.Arc:
                        {
                            XYZPair pP = new XYZPair(p1, p2);
                            double bulge = pLine.GetBulgeAt(i);
                            XYZ cen = null;
                            double startAngle = 0;
                            double endAngle = 0;
                            double r = 0;
                            pP.GetArcInfo(bulge, out cen, out r, out startAngle, out endAngle);
                            // A full-circle span is split into two half arcs, 0 to π and π to 2π,
                            // around the same center.
                            if ((endAngle - startAngle).IsEqual(2 * Math.PI))
                            {
                                Autodesk.Revit.DB.Arc tempArc = PubMethodR.NewArc(cen.AddZ(dZ), r, 0, Math.PI, XYZ.BasisX, XYZ.BasisY);
                                curveList.Add(tempArc);
                                tempArc = PubMethodR.NewArc(cen.AddZ(dZ), r, Math.PI, 2 * Math.PI, XYZ.BasisX, XYZ.BasisY);
                                curveList.Add(tempArc);
                            }
                            else
                            {
                                Autodesk.Revit.DB.Arc tempArc = PubMethodR.NewArc(cen.AddZ(dZ), r, startAngle, endAngle, XYZ.BasisX, XYZ.BasisY);
                                // The arc is reversed when it does not start at p1, so every curve
                                // runs from p1 to p2 and the list stays a chain in vertex order.
                                if (!tempArc.StartPoint().IsEqual(p1))
                                {
                                    tempArc = tempArc.Reverse();
                                }
                                curveList.Add(tempArc);
                            }
                            break;
                        }
                }
            }
            return curveList;
        }
        /// <summary>
        /// Turns the solid's corner points into a closed loop of lines, lifted by dZ. Null lines
        /// from CreateBound are dropped.
        /// </summary>
        public static List<Curve> GetCurves(this TddSolid solid, double dZ = 0)
        {
            int pCount = solid.NumberOfPoints;
            List<Curve> curveList = new List<Curve>();
            List<Autodesk.Revit.DB.XYZ> pList = new List<Autodesk.Revit.DB.XYZ>();
            for (int i = 0; i < pCount; i++)
            {
                // Points 2 and 3 trade places, so four corners are joined in the order 0, 1, 3, 2
                // and back to 0.
                if (i == 2)
                {
                    pList.Add(solid.GetPointAt(i + 1).ToXYZ().AddZ(dZ));
                }
                else if (i == 3)
                {
                    pList.Add(solid.GetPointAt(i - 1).ToXYZ().AddZ(dZ));
                }
                else
                {
                    pList.Add(solid.GetPointAt(i).ToXYZ().AddZ(dZ));
                }
            }
            for (int i = 0; i < pList.Count; i++)
            {
                int j = i + 1;
                XYZ p1 = pList[i];
                // The last point joins back to the first, closing the loop.
                if (j == pList.Count)
                {
                    j = 0;
                }
                XYZ p2 = pList[j];
                Autodesk.Revit.DB.Line tempLine = PubMethodR.CreateBound(p1, p2);
                if (tempLine != null)
                {
                    curveList.Add(tempLine);
                }
            }
            return curveList;

        }
        public static List<XYZ> GetPoints(this TddPolyline pLine, double dZ = 0)
        {
            List<Autodesk.Revit.DB.XYZ> pList = new List<Autodesk.Revit.DB.XYZ>();
            for (int i = 0; i < pLine.NumberOfVertices; i++)
            {
                Autodesk.Revit.DB.XYZ addPt = pLine.GetPoint3dAt(i).ToXYZ().AddZ(dZ);
                pList.Add(addPt);
            }
            return pList;
        }
        /// <summary>
        /// Unlike GetCurves for a solid, points keep their stored order and get no dZ lift.
        /// </summary>
        public static List<XYZ> GetPoints(this TddSolid pSolid)
        {
            List<Autodesk.Revit.DB.XYZ> pList = new List<Autodesk.Revit.DB.XYZ>();
            for (int i = 0; i < pSolid.NumberOfPoints; i++)
            {
                pList.Add(pSolid.GetPointAt(i).ToXYZ());
            }
            return pList;
        }
        public static Autodesk.Revit.DB.Line GetLine(this TddLine pLine, double dZ = 0)
        {
            Autodesk.Revit.DB.XYZ p1 = pLine.StartPoint.ToXYZ().AddZ(dZ);
            Autodesk.Revit.DB.XYZ p2 = pLine.EndPoint.ToXYZ().AddZ(dZ);
            // The result of CreateBound is returned as is, with no null check.
            return PubMethodR.CreateBound(p1, p2);
        }
        public static Autodesk.Revit.DB.Arc GetArc(this TddArc pArc, double dZ = 0)
        {
            Autodesk.Revit.DB.XYZ center = pArc.Center.ToXYZ().AddZ(dZ);
            // The radius gets only the scale and unit conversion. Rotation and move do not change
            // it. The start and end angles are turned by the same rotation angle.
            return PubMethodR.NewArc(center, pArc.Radius * DwgScale.ConvertToAPI(), pArc.StartAngle + RvtAngle.ToRadian(), pArc.EndAngle + RvtAngle.ToRadian(), XYZ.BasisX, XYZ.BasisY);
        }
        public static Autodesk.Revit.DB.Curve GetCurve(this TddCurve tddCurve, double dZ = 0)
        {
            Autodesk.Revit.DB.Curve curve = null;
            // Dispatch uses the exact runtime type name, so any type whose name is not listed
            // returns null.
            switch (tddCurve.GetType().Name)
            {
                case "TddCircle":
                    // A circle produces no curve and returns null.
                    break;
                case "TddLine":
                    var tddLine = tddCurve as TddLine;
                    curve = tddLine.GetLine(dZ);
                    break;
                case "TddArc":
                    var tddArc = tddCurve as TddArc;
                    curve = tddArc.GetArc(dZ);
                    break;
                case "TddPolyline":
                    var tddPoly = tddCurve as TddPolyline;
                    // Only the first curve of the polyline is returned, and the list must hold at
                    // least one.
                    curve = tddPoly.GetCurves(dZ)[0];
                    break;
            }
            return curve;
        }
    }
}
