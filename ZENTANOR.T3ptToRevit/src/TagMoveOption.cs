/*
 * Holds the text and line elements of a tag being moved, together with its target point, style and
 * host element, and derives geometry from them. TextBox merges the texts' bounding boxes, each
 * taken in its owner view, and OriginLocationXYZ reads the first text's point. GetHostCurve picks,
 * among the beam curves linked to the host, the one nearest a pick point. BeamProjectLocation
 * pairs LocationXYZ with that curve, so LocationXYZ and Host must be set before it is read.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 标记编辑选项
    /// </summary>
    public class TagMoveOption
    {
        /// <summary>
        /// Both lists start empty, so TextBox and OriginLocationXYZ can run before any element is
        /// added, as long as a caller does not set them to null.
        /// </summary>
        public TagMoveOption()
        {
            Texts = new List<Element>();
            Lines = new List<Element>();
        }
        /// <summary>
        /// 标记文字
        /// </summary>
        public IList<Element> Texts { get; set; }
        /// <summary>
        /// 标记线
        /// </summary>
        public IList<Element> Lines { get; set; }
        /// <summary>
        /// 标记样式
        /// </summary>
        public TsptTagStyle Style { get; set; }
        /// <summary>
        /// 需要移动至的位置
        /// </summary>
        public XYZ LocationXYZ { get; set; }
        /// <summary>
        /// 标记文字区间
        /// </summary>
        public BoundingBoxXYZ TextBox
        {
            get
            {
                // Stays null when Texts is empty, so callers get null rather than an empty box.
                BoundingBoxXYZ box = null;
                foreach (Element item in this.Texts)
                {
                    View view = item.Document.GetElement(item.OwnerViewId) as View;
                    BoundingBoxXYZ bTemp = item.get_BoundingBox(view);
                    box = box == null ? bTemp : box.Combine(bTemp);
                }
                return box;
            } 
        }
        /// <summary>
        /// 获取放置标记的工形钢梁线
        /// </summary>
        public Curve GetHostCurve(XYZ pickPoint)
        {
            Curve result = null;
            // Result stays null unless Host is a family instance that IsBeam accepts.
            FamilyInstance fi = Host as FamilyInstance;
            if (fi != null && fi.IsBeam())
            {
                // Linked beam ids are stored as strings under SteelBeamId. Each is parsed and
                // looked up, and non-beams are skipped. An exception on one id is swallowed so the
                // remaining ids are still tried.
                IList<string> stkHostCurveId = fi.GetElementData<IList<string>>(DataEnum.SteelBeamId);

                List<Curve> lines = new List<Curve>();
                if (stkHostCurveId != null)
                {
                    foreach (var id in stkHostCurveId)
                    {
                        try
                        {
                            int _id = id.ToInt();
                            FamilyInstance fi1 = fi.Document.GetElement(_id) as FamilyInstance;
                            if (fi1 != null && fi1.IsBeam())
                            {
                                lines.Add(fi1.GetLocationCurve());
                            }
                        }
                        catch
                        {

                        }
                    }
                }

                // With no usable linked beams, the host's own location curve is the only
                // candidate.
                if (lines.Count == 0)
                {
                    lines.Add(fi.GetLocationCurve());
                }

                // Strict less-than keeps the first curve on a tie. A curve whose projection
                // distance is 999999 or more is never chosen, and the result then stays null.
                double minDng = 999999;
                foreach (Curve item in lines)
                {
                    IntersectionResult temp = item.Project(pickPoint);
                    if (temp.Distance < minDng)
                    {
                        minDng = temp.Distance;
                        result = item;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 处理标记拾取梁线信息
        /// </summary>
        public ProjectLocation BeamProjectLocation
        {
            get
            {
                ProjectLocation pj = new ProjectLocation();
                pj.PickPoint = this.LocationXYZ;
                // GetHostCurve runs again on every read of this property. Nothing is cached.
                pj.ProjectCurve = GetHostCurve(pj.PickPoint);
                return (pj);
            }
        }
        /// <summary>
        /// 返回标记原始位置
        /// </summary>
        public XYZ OriginLocationXYZ
        {
            get
            {
                XYZ result = null;
                // Null when Texts is null or empty, or when the first text's Location is not a
                // LocationPoint.
                if (Texts != null && Texts.Count > 0)
                {
                    LocationPoint locationPoint = Texts[0].Location as LocationPoint;
                    result=locationPoint == null ? null : locationPoint.Point;                    
                }
                return result;
            }
        }
        public Element Host { get; set; }
    }
}
