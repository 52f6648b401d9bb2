/*
 * Holds a plan view range as five level ids and five offsets, one pair each for the cut plane, top
 * clip, bottom clip, view depth and underlay bottom. Ids and offsets are plain settable values.
 * Each Level property resolves its id against the Document given to the constructor when it is
 * read. Clone produces a separate holder with the same values.
 */
using System;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 视图范围配置
    /// </summary>
    public class ViewRangeConfigs:ICloneable
    {
        /// <summary>
        /// Document used to resolve the level ids; passed unchanged to every clone.
        /// </summary>
        private Document doc;
        public ViewRangeConfigs(Document doc)
        {
            // Nothing else is set here: offsets start at 0 and level ids at null until assigned.
            this.doc = doc;
        }
        /// <summary>
        /// 主要剖切面的偏移
        /// </summary>
        public double OffsetCutPlane { get; set; }
        /// <summary>
        /// 顶剪裁的偏移
        /// </summary>
        public double OffsetTopClipPlane { get; set; }
        /// <summary>
        /// 底剪裁的偏移
        /// </summary>
        public double OffsetBottomClipPlane { get; set; }
        /// <summary>
        /// 视图深度的偏移
        /// </summary>
        public double OffsetViewDepthPlane { get; set; }
        /// <summary>
        /// 下弧底层标高的偏移
        /// </summary>
        public double OffsetUnderlayBottom { get; set; }
        /// <summary>
        /// 主要剖切面的标高
        /// </summary>
        public ElementId LevelIdCutPlane { get; set; }
        /// <summary>
        /// 顶剪裁标高
        /// </summary>
        public ElementId LevelIdTopClipPlane { get; set; }
        /// <summary>
        /// 底剪裁标高
        /// </summary>
        public ElementId LevelIdBottomClipPlane { get; set; }
        /// <summary>
        /// 视图深度标高
        /// </summary>
        public ElementId LevelIdViewDepthPlane { get; set; }
        /// <summary>
        /// 下弧底层标高
        /// </summary>
        public ElementId LevelIdUnderlayBottom { get; set; }

        public Level LevelCutPlane
        {
            get
            {
                // A null id returns null without touching the document; otherwise
                // GetElementT<Level> looks the id up in doc on every read, so the result follows
                // later changes to the id.
                if (LevelIdCutPlane == null)
                {
                    return null;
                }
                else
                {
                    
                    return doc.GetElementT<Level>(LevelIdCutPlane);
                }
            }
        }
        public Level LevelTopClipPlane
        {
            get
            {
                // Same null check and lookup as LevelCutPlane, applied to LevelIdTopClipPlane.
                if (LevelIdTopClipPlane == null)
                {
                    return null;
                }
                else
                {

                    return doc.GetElementT<Level>(LevelIdTopClipPlane);
                }
            }
        }
        public Level LevelBottomClipPlane
        {
            get
            {
                // Same pattern, using LevelIdBottomClipPlane.
                if (LevelIdBottomClipPlane == null)
                {
                    return null;
                }
                else
                {

                    return doc.GetElementT<Level>(LevelIdBottomClipPlane);
                }
            }
        }
        public Level LevelViewDepthPlane
        {
            get
            {
                // Same pattern, using LevelIdViewDepthPlane.
                if (LevelIdViewDepthPlane == null)
                {
                    return null;
                }
                else
                {

                    return doc.GetElementT<Level>(LevelIdViewDepthPlane);
                }
            }
        }
        public Level LevelUnderlayBottom
        {
            get
            {
                // Same pattern, using LevelIdUnderlayBottom.
                if (LevelIdUnderlayBottom == null)
                {
                    return null;
                }
                else
                {

                    return doc.GetElementT<Level>(LevelIdUnderlayBottom);
                }
            }
        }

        /// <summary>
        /// Shallow copy: the new instance shares this document and the same ElementId references,
        /// and copies the five offsets. Setting a property on either object afterwards does not
        /// change the other. The result is typed object for ICloneable, so callers must cast it.
        /// </summary>
        public object Clone()
        {
            return new ViewRangeConfigs(doc)
            {
                OffsetCutPlane = this.OffsetCutPlane,
                OffsetTopClipPlane = this.OffsetTopClipPlane,
                OffsetBottomClipPlane = this.OffsetBottomClipPlane,
                OffsetViewDepthPlane = this.OffsetViewDepthPlane,
                OffsetUnderlayBottom = this.OffsetUnderlayBottom,
                LevelIdCutPlane = this.LevelIdCutPlane,
                LevelIdTopClipPlane = this.LevelIdTopClipPlane,
                LevelIdBottomClipPlane = this.LevelIdBottomClipPlane,
                LevelIdViewDepthPlane = this.LevelIdViewDepthPlane,
                LevelIdUnderlayBottom = this.LevelIdUnderlayBottom
            };
        }
    }
}
