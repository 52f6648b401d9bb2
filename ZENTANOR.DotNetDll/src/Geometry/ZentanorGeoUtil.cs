/*
 * Static geometry helpers for points and vectors: string conversion, tolerance comparisons, vector
 * arithmetic, affine transforms, angle wrapping and decoding of bulge arcs. Most equality checks
 * share the 1e-5 PRECISION tolerance, while FixAngle and GetAngle pass their own tighter
 * tolerances to AreEqual. GetArcInfo builds on FindDistance2, VectorRotate and GetDeltaAngle.
 * VectorRotate in turn feeds a freshly built ZentanorTransform through TransformVector and
 * TransformPoint. No state is kept between calls.
 */
using System;
using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.Geometry
{
    public static class ZentanorGeoUtil
    {
        /// <summary>
        /// Absolute tolerance for the IsEqual overloads; the difference must be strictly below it,
        /// so values exactly 0.00001 apart count as unequal.
        /// </summary>
        private const double PRECISION = 0.00001;

        /// <summary>
        /// Writes x, y and z joined by commas with no brackets, using current-culture number
        /// formatting, which is the form StringToXYZ reads back.
        /// </summary>
        public static string XYZToString(this ZentanorXYZ xyz)
        {
            return xyz.x + "," + xyz.y + "," + xyz.z;
        }

        /// <summary>
        /// Strips leading '(' and trailing ')', then leading '[' and trailing ']', so "(1,2,3)" and
        /// "[1,2,3]" both parse to (1,2,3); "[(1,2,3)]" is left as "(1,2,3)" and double.Parse
        /// throws. Fewer than three comma fields throw IndexOutOfRangeException, and extra fields
        /// are ignored.
        /// </summary>
        public static ZentanorXYZ StringToXYZ(string strPtStr)
        {
            strPtStr = strPtStr.TrimStart(new char[] { '(' });
            strPtStr = strPtStr.TrimEnd(new char[] { ')' });
            strPtStr = strPtStr.TrimStart(new char[] { '[' });
            strPtStr = strPtStr.TrimEnd(new char[] { ']' });
            string[] coords = strPtStr.Split(new char[] { ',' });
            return new ZentanorXYZ(double.Parse(coords[0]), double.Parse(coords[1]), double.Parse(coords[2]));
        }

        /// <summary>
        /// Same bracket stripping and parsing as the three-value overload, but only the first two
        /// fields are read and z comes from dZ, so "1,2" is enough.
        /// </summary>
        public static ZentanorXYZ StringToXYZ(string strPtStr, double dZ)
        {
            strPtStr = strPtStr.TrimStart(new char[] { '(' });
            strPtStr = strPtStr.TrimEnd(new char[] { ')' });
            strPtStr = strPtStr.TrimStart(new char[] { '[' });
            strPtStr = strPtStr.TrimEnd(new char[] { ']' });
            string[] coords = strPtStr.Split(new char[] { ',' });
            return new ZentanorXYZ(double.Parse(coords[0]), double.Parse(coords[1]), dZ);
        }

        /// <summary>
        /// Strict comparison, so values exactly eq apart are unequal; callers supply their own
        /// tolerance here instead of PRECISION.
        /// </summary>
        public static bool AreEqual(double val1, double val2, double eq)
        {
            return Math.Abs(val1 - val2) < eq;
        }

        /// <summary>
        /// 变换点
        /// </summary>
        public static ZentanorXYZ TransformPoint(ZentanorXYZ point, ZentanorTransform transform)
        {
            double x = point.x;
            double y = point.y;
            double z = point.z;

            // The three bases act as matrix columns and Origin as the translation, so the result
            // is x·bX + y·bY + z·bZ + Origin; with identity bases and Origin (1,2,3), point
            // (1,0,0) maps to (2,2,3).
            ZentanorXYZ bX = transform.get_Basis(0);
            ZentanorXYZ bY = transform.get_Basis(1);
            ZentanorXYZ bZ = transform.get_Basis(2);
            ZentanorXYZ No = transform.Origin;

            double x2 = x * bX.x + y * bY.x + z * bZ.x + No.x;
            double y2 = x * bX.y + y * bY.y + z * bZ.y + No.y;
            double z2 = x * bX.z + y * bY.z + z * bZ.z + No.z;

            return new ZentanorXYZ(x2, y2, z2);
        }

        public static bool IsEqual(double d1, double d2)
        {
            double dDis = Math.Abs(d1 - d2);
            return dDis < PRECISION;
        }

        /// <summary>
        /// Checks d2 and d3 only against d1, not against each other: with d1 = 0, d2 = 0.000009 and
        /// d3 = -0.000009 the result is true, although d2 and d3 differ by 0.000018.
        /// </summary>
        public static bool IsEqual(double d1, double d2, double d3)
        {
            return IsEqual(d1, d2) && IsEqual(d1, d3);
        }

        /// <summary>
        /// Checks each component against PRECISION; once one fails, &amp;&amp; skips the remaining
        /// comparisons.
        /// </summary>
        public static bool IsEqual(ZentanorXYZ first, ZentanorXYZ second)
        {
            bool bResult = true;
            bResult = bResult && IsEqual(first.x, second.x);
            bResult = bResult && IsEqual(first.y, second.y);
            bResult = bResult && IsEqual(first.z, second.z);
            return bResult;
        }

        /// <summary>
        /// Dot product of the two vectors, for example (1,2,3)·(4,5,6) = 4 + 10 + 18 = 32.
        /// </summary>
        public static double DotMatrix(ZentanorXYZ p1, ZentanorXYZ p2)
        {
            double x1 = p1.x;
            double y1 = p1.y;
            double z1 = p1.z;
            double x2 = p2.x;
            double y2 = p2.y;
            double z2 = p2.z;
            return x1 * x2 + y1 * y2 + z1 * z2;
        }

        /// <summary>
        /// Normalises both inputs first, so lengths don't matter and only a dot product within
        /// PRECISION of 1 counts. A zero-length input divides by zero, gives NaN components, and
        /// the check returns false.
        /// </summary>
        public static bool IsSameDirection(ZentanorXYZ firstVec, ZentanorXYZ secondVec)
        {
            ZentanorXYZ first = UnitVector(firstVec);
            ZentanorXYZ second = UnitVector(secondVec);
            double dotValue = DotMatrix(first, second);
            return IsEqual(dotValue, 1.0);
        }

        /// <summary>
        /// Mirror of IsSameDirection that tests for a dot product near -1, so (2,0,0) against
        /// (-5,0,0) is true.
        /// </summary>
        public static bool IsOppositeDirection(ZentanorXYZ firstVec, ZentanorXYZ secondVec)
        {
            ZentanorXYZ first = UnitVector(firstVec);
            ZentanorXYZ second = UnitVector(secondVec);
            double dotValue = DotMatrix(first, second);
            return IsEqual(dotValue, -1.0);
        }

        /// <summary>
        /// Computes p1 × p2 in right-hand order: (1,0,0) × (0,1,0) gives (0,0,1), and swapping the
        /// arguments flips the sign.
        /// </summary>
        public static ZentanorXYZ CrossMatrix(ZentanorXYZ p1, ZentanorXYZ p2)
        {
            double crossX = (p2.z * p1.y) - (p2.y * p1.z);
            double crossY = (p2.x * p1.z) - (p2.z * p1.x);
            double crossZ = (p2.y * p1.x) - (p2.x * p1.y);
            return new ZentanorXYZ(crossX, crossY, crossZ);
        }

        /// <summary>
        /// Divides each component by the Euclidean length; a zero vector gives NaN components
        /// instead of an exception, because this is floating-point division.
        /// </summary>
        public static ZentanorXYZ UnitVector(ZentanorXYZ vector)
        {
            double length = GetLength(vector);
            double unitX = vector.x / length;
            double unitY = vector.y / length;
            double unitZ = vector.z / length;
            return new ZentanorXYZ(unitX, unitY, unitZ);
        }

        public static double GetLength(ZentanorXYZ vector)
        {
            double x2 = vector.x;
            double y2 = vector.y;
            double z2 = vector.z;
            return Math.Sqrt((x2 * x2) + (y2 * y2) + (z2 * z2));
        }

        public static ZentanorXYZ SubXYZ(ZentanorXYZ p1, ZentanorXYZ p2)
        {
            double x1 = p1.x - p2.x;
            double y1 = p1.y - p2.y;
            double z1 = p1.z - p2.z;
            return new ZentanorXYZ(x1, y1, z1);
        }

        public static ZentanorXYZ AddXYZ(ZentanorXYZ p1, ZentanorXYZ p2)
        {
            double x1 = p1.x + p2.x;
            double y1 = p1.y + p2.y;
            double z1 = p1.z + p2.z;
            return new ZentanorXYZ(x1, y1, z1);
        }

        public static ZentanorXYZ MultiplyVector(ZentanorXYZ vector, double rate)
        {
            double x = vector.x * rate;
            double y = vector.y * rate;
            double z = vector.z * rate;
            return new ZentanorXYZ(x, y, z);
        }

        /// <summary>
        /// Angle of the point taken as a vector from the origin, in Atan2's range -π to π, with no
        /// FixAngle wrapping.
        /// </summary>
        public static double GetAngle(ZentanorXYZ pt)
        {
            return Math.Atan2(pt.y, pt.x);
        }

        /// <summary>
        /// Direction from p1 to p2 in 0..2π after FixAngle; points whose Distance2D is under 1e-8
        /// return 0. For p1 (0,0) and p2 (0,-1), Atan2 gives -π/2, which FixAngle turns into 3π/2.
        /// </summary>
        public static double GetAngle(ZentanorXYZ p1, ZentanorXYZ p2)
        {
            if (AreEqual(p1.Distance2D(p2), 0.0, 0.00000001))
            {
                return 0.0;
            }
            return FixAngle(Math.Atan2(p2.y - p1.y, p2.x - p1.x));
        }

        /// <summary>
        /// Wraps an angle into 0..2π and snaps values within 1e-6 of 0, π/2, π, 3π/2 or 2π to those
        /// constants. C#'s % keeps the dividend's sign, so 7.0 becomes about 0.7168, while -1 stays
        /// -1 until the +2π step makes it about 5.2832. An input within 1e-6 of 2π returns 2π up
        /// front instead of wrapping to 0.
        /// </summary>
        public static double FixAngle(double inangle)
        {
            double eq = 0.000001;
            if (AreEqual(inangle, 6.2831853071796, eq))
            {
                return 6.2831853071796;
            }
            double angle = inangle;
            angle %= 6.2831853071796;
            if (angle > 6.2831853071796 + eq)
            {
                angle -= 6.2831853071796;
            }
            // Only angles below -1e-6 are shifted; a tiny negative such as -0.0000005 stays as it
            // is and the next check snaps it to 0.
            if (angle + eq < 0.0)
            {
                angle += 6.2831853071796;
            }
            if (AreEqual(angle, 0.0, eq))
            {
                return 0.0;
            }
            if (AreEqual(angle, 1.5707963267948, eq))
            {
                return 1.5707963267948;
            }
            if (AreEqual(angle, 3.1415926535898, eq))
            {
                return 3.1415926535898;
            }
            if (AreEqual(angle, 4.7123889803844, eq))
            {
                return 4.7123889803844;
            }
            if (AreEqual(angle, 6.2831853071796, eq))
            {
                return 6.2831853071796;
            }
            return angle;
        }

        public static ZentanorXYZ XYZ3DTo2D(ZentanorXYZ xyz)
        {
            return new ZentanorXYZ(xyz.x, xyz.y);
        }

        public static ZentanorXYZ XYZ2DTo3D(ZentanorXYZ xyz, double z)
        {
            return new ZentanorXYZ(xyz.x, xyz.y, z);
        }

        public static double FindDistance(ZentanorXYZ first, ZentanorXYZ second)
        {
            double deltaX = first.x - second.x;
            double deltaY = first.y - second.y;
            double deltaZ = first.z - second.z;
            return Math.Sqrt(deltaX * deltaX + deltaY * deltaY + deltaZ * deltaZ);
        }

        /// <summary>
        /// Distance in the XY plane only, with z ignored, so (0,0,0) and (3,4,9) are 5 apart.
        /// </summary>
        public static double FindDistance2(ZentanorXYZ first, ZentanorXYZ second)
        {
            double deltaX = first.x - second.x;
            double deltaY = first.y - second.y;
            return Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
        }

        /// <summary>
        /// Adds to pt the normalised direction that VectorRotate derives from vecM and dAngle, so
        /// the length of vecM has no effect on the result.
        /// </summary>
        public static ZentanorXYZ GetXyz(ZentanorXYZ pt, ZentanorXYZ vecM, double dAngle)
        {
            ZentanorXYZ res = ZentanorGeoUtil.VectorRotate(vecM, dAngle, pt);
            return pt + res;
        }

        /// <summary>
        /// Decodes a bulge arc: d is half the chord, h = |bulge|·d is the sagitta, and the radius
        /// is (d² + h²) / 2h, which is infinite for bulge 0 when the endpoints differ. For ptS
        /// (0,0), ptE (2,0) and bulge 1: d = 1, h = 1 and R = 1. The centre stays at (1,0), the
        /// start angle is π from (-1,0), and the end angle is 0 from (1,0), which the final step
        /// raises to 2π.
        /// </summary>
        public static void GetArcInfo(ZentanorXYZ ptS, ZentanorXYZ ptE, double dBulge, out ZentanorXYZ ptCenter, out double dRadius, out double dStartAngle, out double dEndAngle)
        {
            dStartAngle = 0;
            dEndAngle = 0;
            double dDistance = FindDistance2(ptS, ptE) / 2;
            double dH = Math.Abs(dBulge) * dDistance;
            dRadius = (dDistance * dDistance + dH * dH) / (dH * 2.0);
            ZentanorXYZ vecM = (ptE - ptS) / 2.0;
            ptCenter = ptS + vecM;
            vecM = vecM.Normalize();
            // Moves the centre from the chord midpoint by R − h along the chord direction turned
            // by VectorRotate. For bulge 0.5 over (0,0)→(2,0) the turned direction is (0,1), R =
            // 1.25, h = 0.5 and the centre is (1, 0.75). When |bulge| > 1, R − h is negative and
            // the centre moves the opposite way.
            if (dBulge > 0)
            {
                vecM = ZentanorGeoUtil.VectorRotate(vecM, Math.PI / 2, ptCenter);
            }
            else
            {
                vecM = ZentanorGeoUtil.VectorRotate(vecM, -Math.PI / 2, ptCenter);
            }
            ptCenter = ptCenter + vecM * (dRadius - dDistance * Math.Abs(dBulge));
            ZentanorXYZ vec = ptS - ptCenter;
            // A negative bulge swaps which endpoint supplies the start angle, so the angles always
            // run counter-clockwise from dStartAngle to dEndAngle.
            if (dBulge < 0 )
            {
                vec = ptE - ptCenter;
            }
            dStartAngle = GetDeltaAngle(vec);
            vec = ptE - ptCenter;
            if (dBulge < 0)
            {
                vec = ptS - ptCenter;
            }
            dEndAngle = GetDeltaAngle(vec);
            // Keeps dEndAngle above dStartAngle by adding 2π when the arc crosses angle 0; in the
            // bulge-0.5 example the angles are about 3.785 and 5.640 and need no change.
            if (dStartAngle > dEndAngle)
            {
                dEndAngle = dEndAngle + Math.PI * 2;
            }
        }

        /// <summary>
        /// Returns the polar angle in [0, 2π) by handling the axes separately and folding
        /// |atan(y/x)| into the right quadrant: (-1,-1) gives π + π/4 = 5π/4, and (1,-1) gives
        /// 7π/4. The zero tests are exact, so a tiny nonzero x takes the atan path. A zero vector
        /// lands in the x == 0, y ≤ 0 branch and returns 3π/2.
        /// </summary>
        public static double GetDeltaAngle(ZentanorXYZ Vec)
        {
            double dDelta = 0;
            if (Vec.x == 0 || Vec.y == 0)
            {
                if (Vec.x == 0)
                {
                    if (Vec.y > 0)
                    {
                        dDelta = (Math.PI) / 2;
                    }
                    else
                    {
                        dDelta = 3 * (Math.PI) / 2;
                    }
                }
                else
                {
                    if (Vec.x > 0)
                    {
                        dDelta = 0;
                    }
                    else
                    {
                        dDelta = Math.PI;
                    }
                }
            }
            else
            {
                dDelta = Math.Atan(Vec.y / Vec.x);
                dDelta = Math.Abs(dDelta);
                if (Vec.x > 0)
                {
                    if (Vec.y > 0)
                    {
                        dDelta = Math.Abs(dDelta);
                    }
                    else
                    {
                        dDelta = 2 * Math.PI - dDelta;
                    }
                }
                else
                {
                    if (Vec.y > 0)
                    {
                        dDelta = Math.PI - dDelta;
                    }
                    else
                    {
                        dDelta = Math.PI + dDelta;
                    }
                }
            }
            return dDelta;
        }

        /// <summary>
        /// 获取一个相对向量
        /// </summary>
        public static ZentanorXYZ VectorRotate(ZentanorXYZ vec, double dAngle, ZentanorXYZ pt)
        {
            // Builds a transform with basis columns (cos a, -sin a, 0), (sin a, cos a, 0) and
            // (0,0,1) and origin pt, then hands it to TransformVector, so pt cancels out. For vec
            // (1,0,0) and a = π/2 the matrix gives (0,-1,0), and the result is (0,1,0).
            ZentanorTransform transform = new ZentanorTransform();
            transform.Origin = pt;
            ZentanorXYZ basisX = new ZentanorXYZ(Math.Cos(dAngle), -Math.Sin(dAngle), 0);
            ZentanorXYZ basisY = new ZentanorXYZ(Math.Sin(dAngle), Math.Cos(dAngle), 0);
            ZentanorXYZ basisZ = new ZentanorXYZ(0, 0, 1);
            transform.set_Basis(0, basisX);
            transform.set_Basis(1, basisY);
            transform.set_Basis(2, basisZ);
            return TransformVector(vec, transform);
        }

        public static ZentanorTransform GetTranslation(ZentanorXYZ vec)
        {
            // Only Origin is set; the bases stay whatever a new ZentanorTransform holds.
            ZentanorTransform transform = new ZentanorTransform();
            transform.Origin = vec;
            return transform;
        }

        /// <summary>
        /// Maps the zero point and v through the transform and returns the normalised vector from
        /// the image of v back to the image of the zero point, so any translation cancels.
        /// </summary>
        public static ZentanorXYZ TransformVector(ZentanorXYZ v, ZentanorTransform transform)
        {
            ZentanorXYZ ptS = TransformPoint(new ZentanorXYZ(), transform);
            ZentanorXYZ ptE = TransformPoint(v, transform);
            return (SubXYZ(ptS, ptE)).Normalize();
        }

        /// <summary>
        /// Offsets each endpoint by half of dWidth along its own radial direction from pCenter.
        /// Items 0 and 1 are the start and end pushed away from the centre, and items 2 and 3 are
        /// pulled toward it. With pStart (2,0,0), pCenter at the origin and dWidth 1, items 0 and 2
        /// are (2.5,0,0) and (1.5,0,0).
        /// </summary>
        public static List<ZentanorXYZ> ArcElementEdges(ZentanorXYZ pStart, ZentanorXYZ pEnd, ZentanorXYZ pCenter, double dWidth)
        {
            List<ZentanorXYZ> listPt = new List<ZentanorXYZ>();
            double dRadius = dWidth / 2;
            ZentanorXYZ vStart = SubXYZ(pStart, pCenter);
            ZentanorXYZ vEnd = SubXYZ(pEnd, pCenter);

            listPt.Add(pStart + vStart.Normalize() * dRadius);
            listPt.Add(pEnd + vEnd.Normalize() * dRadius);

            listPt.Add(pStart - vStart.Normalize() * dRadius);
            listPt.Add(pEnd - vEnd.Normalize() * dRadius);
            
            return listPt;
        }

        public static double AngleToRadian(double dAngle)
        {
            return dAngle * Math.PI / 180;
        }

        public static double RadianToAngle(double dRadian)
        {
            return dRadian * 180 / Math.PI;
        }

        /// <summary>
        /// Linear scan with the component-wise PRECISION test that stops at the first match; an
        /// empty list returns false.
        /// </summary>
        public static bool ListContainsXYZ(List<ZentanorXYZ> listPt, ZentanorXYZ ptAdd)
        {
            bool bRes = false;
            foreach (ZentanorXYZ ptDel in listPt)
            {
                if (ZentanorGeoUtil.IsEqual(ptDel, ptAdd))
                {
                    bRes = true;
                    break;
                }
            }
            return bRes;
        }
    }
}
