/*
 * Classifies how two curves relate (equal, subset, overlap, disjoint, or two arcs on one circle)
 * once, in the constructor, and exposes the result through read-only properties. The constructor
 * records the endpoints of bound curves. Two arcs lying on the same circle are classified here
 * from shared endpoints and points on the other arc, and every other pair goes to Revit's
 * Curve.Intersect. The boolean properties read the stored SetComparisonResult and endpoints, while
 * the overlap, union and disjoint curves are built on each read by curve extension methods.
 */
namespace ZENTANOR.RevitBaseDll.Extends
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using Autodesk.Revit.DB;

    using ZENTANOR.RevitBaseDll;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.DotNetDll;

    public class CurveRelation
    {
        /// <summary>
        /// A value outside the named SetComparisonResult members, used as a private marker for
        /// co-circular arcs where either arc is unbound or each arc's endpoints lie on the other;
        /// IsCombineToCircle tests for it.
        /// </summary>
        private const SetComparisonResult SameCircleResult = (SetComparisonResult)1024;

        private Curve m_curve1;
        private Curve m_curve2;
        private bool m_IsSameCircle;
        /// <summary>
        /// Filled only by Curve.Intersect on the non-co-circular path; it stays null for
        /// co-circular arcs, and IntersectPoint then uses endpoints instead.
        /// </summary>
        private IntersectionResultArray m_IntersectResult;
        private SetComparisonResult m_CompareResult;

        /// <summary>
        /// Set only when the matching curve is bound and null otherwise, which is why every reader
        /// checks IsBound before using these points.
        /// </summary>
        private XYZ m_StartPoint1;
        private XYZ m_StartPoint2;
        private XYZ m_EndPoint1;
        private XYZ m_EndPoint2;


        public CurveRelation(Curve curve1, Curve curve2)
        {
            m_curve1 = curve1;
            m_curve2 = curve2;

            if (curve1.IsBound)
            {
                m_StartPoint1 = curve1.StartPoint();
                m_EndPoint1 = curve1.EndPoint();
            }
            if (curve2.IsBound)
            {
                m_StartPoint2 = curve2.StartPoint();
                m_EndPoint2 = curve2.EndPoint();
            }

            // Only two arcs can take the co-circular path; lines and mixed pairs always go to
            // Intersect.
            m_IsSameCircle = (curve1 is Arc) && (curve2 is Arc) && curve1.IsOnCurve(curve2);


            if (m_IsSameCircle)
            {
                // An unbound arc (a full circle) has no endpoints to compare, so the pair goes
                // straight to the marker value.
                if (!curve1.IsBound || !curve2.IsBound)
                {
                    m_CompareResult = SameCircleResult;
                }
                else
                {
                    // For co-circular arcs IntersectPoint lists shared endpoints, not crossings:
                    // curve1's start and/or end wherever they match either end of curve2.
                    List<XYZ> ptList = this.IntersectPoint;
                    if (ptList.Count > 0)
                    {
                        // Arcs touching at a shared endpoint start as Subset, and the two checks
                        // below can raise this to Equal.
                        m_CompareResult = SetComparisonResult.Subset;

                        // 有但只有一个交点并且两条弧的端点相同
                        if (ptList.Count == 1 && (m_curve1.IsOnCurve(m_StartPoint2) && m_curve1.IsOnCurve(m_EndPoint2) || m_curve2.IsOnCurve(m_StartPoint1) && m_curve2.IsOnCurve(m_EndPoint1)))
                        {
                            m_CompareResult = SetComparisonResult.Equal;
                        }

                        // 两个端点都相同且弧中点也在另一条弧上，说明两条弧重合
                        if (ptList.Count == 2 && m_curve2.IsOnCurve(m_curve1.Evaluate(0.5, true)))
                        {
                            m_CompareResult = SetComparisonResult.Equal;
                        }
                    }
                    else
                    {
                        // With no shared endpoint, the pair is marked Equal if any endpoint of one
                        // arc lies on the other, and Disjoint otherwise.
                        m_CompareResult = m_curve1.IsOnCurve(m_StartPoint2) || m_curve1.IsOnCurve(m_EndPoint2) || m_curve2.IsOnCurve(m_StartPoint1) || m_curve2.IsOnCurve(m_EndPoint1)
                            ? SetComparisonResult.Equal
                            : SetComparisonResult.Disjoint;

                        // All four endpoints lying on the opposite arc with none shared means the
                        // two arcs together cover the whole circle, so the marker replaces Equal.
                        if (m_curve1.IsOnCurve(m_StartPoint2) && m_curve1.IsOnCurve(m_EndPoint2) && m_curve2.IsOnCurve(m_StartPoint1) && m_curve2.IsOnCurve(m_EndPoint1))
                        {
                            m_CompareResult = SameCircleResult;
                        }
                    }
                }
            }
            else
            {
                // Every other pair, including arcs on different circles, takes Intersect's result,
                // which also fills m_IntersectResult.
                m_CompareResult = curve1.Intersect(curve2, out m_IntersectResult);
            }
        }


        /// <summary>
        /// Rebuilt on every read; returns an empty list when no intersection array was produced.
        /// </summary>
        public List<XYZ> IntersectPoint
        {
            get
            {
                List<XYZ> ptList = new List<XYZ>();
                if (this.m_IsSameCircle && m_curve1.IsBound && m_curve2.IsBound)
                {
                    // Each end of curve1 is added at most once, so co-circular arcs yield 0, 1 or
                    // 2 points, e.g. two half-circles meeting at both ends give 2.
                    if (m_StartPoint1.IsEqual(m_StartPoint2) || m_StartPoint1.IsEqual(m_EndPoint2))
                    {
                        ptList.Add(m_StartPoint1);
                    }
                    if (m_EndPoint1.IsEqual(m_StartPoint2) || m_EndPoint1.IsEqual(m_EndPoint2))
                    {
                        ptList.Add(m_EndPoint1);
                    }
                }
                else if (m_IntersectResult != null)
                {
                    foreach (IntersectionResult result in m_IntersectResult)
                    {
                        ptList.Add(result.XYZPoint);
                    }
                }
                return ptList;
            }
        }
        public bool IsSameCircle
        {
            get
            {
                return m_IsSameCircle;
            }
        }

        /// <summary>
        /// True for the marker value, or for a Subset pair with two listed points, e.g. two
        /// half-circles meeting at both ends whose midpoints do not lie on each other.
        /// </summary>
        public bool IsCombineToCircle
        {
            get
            {
                if (SameCircleResult == m_CompareResult)
                {
                    return true;
                }
                if (SetComparisonResult.Subset == m_CompareResult && this.IntersectPoint.Count == 2)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Subset here covers both Intersect's Subset result and co-circular arcs joined at an
        /// endpoint.
        /// </summary>
        public bool IsAnastomosis
        {
            get
            {
                return SetComparisonResult.Subset == m_CompareResult;
            }
        }

        public bool IsCross
        {
            get
            {
                return SetComparisonResult.Overlap == m_CompareResult;
            }
        }

        public bool IsDisjoint
        {
            get
            {
                return SetComparisonResult.Disjoint == m_CompareResult;
            }
        }

        /// <summary>
        /// Computed on each read by the Disjiont extension, with no check of IsDisjoint first.
        /// </summary>
        public Curve Disjoint
        {
            get
            {
                return m_curve1.Disjiont(m_curve2);
            }
        }

        public Curve DisjiontUnite
        {
            get
            {
                return m_curve1.DisjiontUnite(m_curve2);
            }
        }

        /// <summary>
        /// The co-circular path never sets Superset, so a Superset result can only come from
        /// Intersect.
        /// </summary>
        public bool IsGemination
        {
            get
            {
                return SetComparisonResult.Equal == m_CompareResult || SetComparisonResult.Superset == m_CompareResult;
            }
        }

        /// <summary>
        /// Both ends of curve1 must match ends of curve2 in either order, so a reversed copy of a
        /// curve counts as equal.
        /// </summary>
        public bool IsEqual
        {
            get
            {
                if (!IsGemination || !m_curve1.IsBound || !m_curve2.IsBound)
                {
                    return false;
                }

                return (m_StartPoint1.IsEqual(m_StartPoint2) || m_StartPoint1.IsEqual(m_EndPoint2)) && (m_EndPoint1.IsEqual(m_StartPoint2) || m_EndPoint1.IsEqual(m_EndPoint2));
            }
        }

        /// <summary>
        /// If one curve is unbound and IsOnCurve holds, a clone of the other curve is returned;
        /// otherwise null unless IsGemination holds, and then the Overlap extension's result.
        /// </summary>
        public Curve GeminationCurve
        {
            get
            {
                if (!m_curve1.IsBound && IsOnCurve)
                {
                    return m_curve2.Clone();
                }
                if (!m_curve2.IsBound && IsOnCurve)
                {
                    return m_curve1.Clone();
                }
                if (!IsGemination)
                {
                    return null;
                }
                return m_curve1.Overlap(m_curve2);
            }
        }

        /// <summary>
        /// For an unbound curve lying on the other it returns a clone of the unbound curve itself;
        /// bound pairs go to Unite with no IsGemination check first.
        /// </summary>
        public Curve GeminationCombineCurve
        {
            get
            {
                if (!m_curve1.IsBound && IsOnCurve)
                {
                    return m_curve1.Clone();
                }
                if (!m_curve2.IsBound && IsOnCurve)
                {
                    return m_curve2.Clone();
                }

                return m_curve1.Unite(m_curve2);
            }
        }

        public bool IsInside
        {
            get
            {
                return this.IsInside1 || this.IsInside2;
            }
        }

        /// <summary>
        /// Bound pairs count as inside when the overlap length equals curve1's length within
        /// tolerance, e.g. an overlap of length 2 against a curve1 of length 2 gives true, and
        /// against one of length 5 gives false.
        /// </summary>
        public bool IsInside1
        {
            get
            {
                // An unbound curve1 is inside only an unbound curve2 it lies on, while a bound
                // curve1 is inside an unbound curve2 whenever IsOnCurve holds.
                if (!m_curve1.IsBound)
                {
                    return !m_curve2.IsBound && IsOnCurve;
                }
                if (!m_curve2.IsBound)
                {
                    return IsOnCurve;
                }

                Curve overlap = this.GeminationCurve;
                return null != overlap && overlap.Length.IsEqual(m_curve1.Length);
            }
        }

        /// <summary>
        /// The same test as IsInside1 with the roles of the two curves swapped.
        /// </summary>
        public bool IsInside2
        {
            get
            {
                if (!m_curve2.IsBound)
                {
                    return !m_curve1.IsBound && IsOnCurve;
                }
                if (!m_curve1.IsBound)
                {
                    return IsOnCurve;
                }

                Curve overlap = this.GeminationCurve;
                return null != overlap && overlap.Length.IsEqual(m_curve2.Length);
            }
        }

        public bool IsParellel
        {
            get
            {
                return m_curve1.IsParallel(m_curve2);
            }
        }

        public bool IsOnCurve
        {
            get
            {
                return m_curve1.IsOnCurve(m_curve2);
            }
        }

        public bool IsSameDirection
        {
            get
            {
                return m_curve1.SameDirection(m_curve2);
            }
        }

    }
}
