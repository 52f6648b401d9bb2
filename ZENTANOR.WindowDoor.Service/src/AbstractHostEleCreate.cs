/*
 * Places door and window family instances in a Revit document and then labels and tags them.
 * Subclasses supply the family type, the tag type, the level and Execute, while IHostEleConfig
 * supplies the label text, the parameters and whether labels stay visible. FreeLayerInstance
 * resolves the type in its own transaction, places instances through the inherited overload, and
 * then writes the label and tags each result. The Create overloads open no transaction, so callers
 * must already have one open.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.WindowDoor.Service
{
    /// <summary>
    /// 构件创建逻辑实现将继承此抽象类
    /// </summary>
    public abstract class AbstractHostEleCreate : FamilyInstanceCreate, IHostEleCreate
    {
        /// <summary>
        /// Set once in the constructor; supplies Lable, Parameters and IsShowLable to the placement
        /// and tagging steps.
        /// </summary>
        private IHostEleConfig config;

        public abstract FamilySymbol Symbol { get; }

        public abstract FamilySymbol TagSymbol { get; }

        public abstract Level CurLevel { get; }

        public abstract Result Execute();

        public AbstractHostEleCreate(ExternalDataWrapper wrapper, IHostEleConfig config)
            : base(wrapper)
        {
            this.config = config;
        }

        /// <summary>
        /// 当前窗族的文档帮助类
        /// </summary>
        public ExternalDataWrapper Wrapper { get { return wrapper; } }

        /// <summary>
        /// 配置
        /// </summary>
        public IHostEleConfig Config { get { return config; } }

        /// <summary>
        /// 游离构件
        /// </summary>
        /// <returns></returns>
        public virtual Result FreeLayerInstance()
        {
            FamilyInstance[] fs;
            return this.FreeLayerInstance(out fs);
        }

        /// <summary>
        /// 游离构件
        /// </summary>
        /// <param name="instancies"></param>
        /// <returns></returns>
        public virtual Result FreeLayerInstance(out FamilyInstance[] instancies)
        {
            instancies = null;
            FamilySymbol familySymbol = null;

            try
            {
                TransManager.BeginTransaction();
                // Symbol is read inside its own transaction, so whatever the getter does to the
                // document is committed, or rolled back when it yields null or throws.
                familySymbol = Symbol;
                if (familySymbol == null)
                {
                    TransManager.RollBackTransaction();
                    MessageShowBase.Infomation("当前的类型无法加载");
                    return Result.Cancelled;
                }
                TransManager.CommitTransaction();
            }
            catch
            {
                TransManager.RollBackTransaction();
                throw;
            }

            string lable = Config.Lable;
            // Placement runs after the type transaction is closed; label writing and tagging then
            // each open their own transaction, because true is passed to both.
            Result rs = this.FreeLayerInstance(familySymbol, Config.Parameters, out instancies);            
            ApplyInstanceLable(instancies, lable, true);
            ApplyTag(instancies, true);

            return rs;
        }

        /// <summary>
        /// 应用构件标签
        /// </summary>
        /// <param name="instancies"></param>
        /// <param name="strLable"></param>
        /// <param name="autoStartTrans"></param>
        protected void ApplyInstanceLable(FamilyInstance[] instancies, string strLable, bool autoStartTrans = true)
        {
            // With autoStartTrans false, the caller must already hold an open transaction.
            if (autoStartTrans)
            {
                TransManager.BeginTransaction();
            }
            for (int i = 0; i < instancies.Length; i++)
            {
                FamilyInstance item = instancies[i];
                // The door number is checked first, so an instance with both parameters gets only
                // the door number, and one with neither is left unchanged.
                if (ParameterExtend.ExsitsParameter(item, "门编号"))
                {
                    ParameterExtend.SetParameter(item, "门编号", strLable);
                }
                else if (ParameterExtend.ExsitsParameter(item, "窗编号"))
                {
                    ParameterExtend.SetParameter(item, "窗编号", strLable);
                }
            }
            if (autoStartTrans)
            {
                TransManager.CommitTransaction();
            }
        }

        public FamilyInstance Create(Element host, XYZ point)
        {
            var type = Symbol;
            if (type == null)
                return null;
            // Writing the label into the type's WINDOW_TYPE_ID parameter affects every instance of
            // that type, not just the new one.
            type.SetParameter(BuiltInParameter.WINDOW_TYPE_ID, config.Lable);


            // The subclass level wins, and the host's own level is used only when CurLevel is
            // null.
            var lev = CurLevel;

            if (lev == null)
                lev = host.GetLevel();

            return Wrapper.DocCreater.NewFamilyInstance(point, type, host, lev, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
        }

        /// <summary>
        /// 直线上分段
        /// </summary>
        /// <param name="host"></param>
        /// <param name="line"></param>
        /// <param name="intCount"></param>
        /// <param name="insertPoints"></param>
        /// <returns></returns>
        public FamilyInstance[] Create(Element host, Line line, int intCount, out XYZ[] insertPoints)
        {
            insertPoints = null;
            // A count of zero or less cannot divide the line, so it throws before any instance is
            // placed.
            if (intCount <= 0)
            {
                throw new InvalidOperationException();
            }

            List<XYZ> xyzList = new List<XYZ>();
            XYZ[] edges = line.GetDividePoints(intCount);
            List<FamilyInstance> list = new List<FamilyInstance>();
            if (edges != null && edges.Length >= 2)
            {
                // Each pair of consecutive division points bounds one segment, and an instance
                // goes at its midpoint; for example, points at 0, 2, 4 and 6 along the line give
                // instances at 1, 3 and 5.
                for (int i = 0; i < edges.Length - 1; i++)
                {
                    var line2 = edges[i].CreateBound(edges[i + 1]);
                    var p = line2.MiddlePoint();

                    // The point is recorded even when Create returns null, so insertPoints can
                    // hold more entries than the returned array.
                    xyzList.Add(p);
                    var fi = Create(host, p);

                    if (fi != null)
                    {
                        list.Add(fi);
                    }
                }
            }

            insertPoints = xyzList.ToArray();
            return list.ToArray();
        }

        /// <summary>
        /// 应用标签
        /// </summary>
        /// <param name="instancies"></param>
        /// <param name="startTrans"></param>
        /// <returns></returns>
        public Result ApplyTag(FamilyInstance[] instancies, bool startTrans = true)
        {
            // A null or empty array returns Cancelled before any transaction is touched.
            if (instancies == null || instancies.Length <= 0)
            {
                return Result.Cancelled;
            }
            try
            {
                if (startTrans)
                    TransManager.BeginTransaction();

                var tagSymbol = TagSymbol;
                if (tagSymbol == null)
                {
                    // Only a transaction opened here is rolled back; a caller's own transaction is
                    // left open.
                    if (startTrans)
                        TransManager.RollBackTransaction();
                    MessageShowBase.Infomation("当前的标记类型无法加载");
                    return Result.Cancelled;
                }

                for (int i = 0; i < instancies.Length; i++)
                {
                    var source = instancies[i];
                    var se = source.Symbol;

                    if (se == null)
                    {
                        continue;
                    }
                    var curView = wrapper.Doc.ActiveView;
                    // In a 3D active view every instance is skipped, yet the result is still
                    // Succeeded.
                    if (curView.ViewType == ViewType.ThreeD)
                    {
                        continue;
                    }
                    else
                    {
                        // An existing tag on the element is reused; otherwise a category tag is
                        // created at the instance's location point, and instances without a point
                        // location are skipped.
                        IndependentTag tag = FindElementTag(source.Id);
                        if (tag == null)
                        {
                            var lo = source.Location as LocationPoint;
                            if (lo == null)
                            {
                                continue;
                            }
                            tag = wrapper.DocCreater.NewTag(curView, source, false, TagMode.TM_ADDBY_CATEGORY, TagOrientation.Horizontal, lo.Point);
                        }

                        // Only instances with a door number parameter get their tag head moved.
                        if (ParameterExtend.ExsitsParameter(source, "门编号"))
                        {
                            AutoChangeLocation(tag, source);
                        }

                        var id = tag.GetTypeId();
                        if (id == null || id != tagSymbol.Id)
                        {
                            tag.ChangeTypeId(tagSymbol.Id);
                        }

                        // Regenerating before the commit and reopen makes each instance's tag its
                        // own committed step; the commit after the loop closes the last reopened
                        // transaction. A later failure rolls back only the work since that last
                        // commit.
                        Wrapper.Doc.Regenerate();

                        if (startTrans)
                        {
                            TransManager.CommitTransaction();
                            TransManager.BeginTransaction();
                        }

                        // When labels are hidden, every other tag whose tagged element has the
                        // same name is deleted, then this tag too, so no tag remains for that
                        // name.
                        if (!config.IsShowLable)
                        {
                            var tags = wrapper.Doc.FilterElements<IndependentTag>();
                            foreach (var item in tags)
                            {
                                if (item.Id != tag.Id)
                                {
                                    if (item.GetTaggedLocalElement().Name == tag.GetTaggedLocalElement().Name)
                                    {
                                        wrapper.Doc.DeleteVer(item);
                                    }
                                }
                            }
                            wrapper.Doc.DeleteVer(tag);
                        }
                    }
                }

                if (startTrans)
                    TransManager.CommitTransaction();
            }
            catch
            {
                if (startTrans)
                    TransManager.RollBackTransaction();
                throw;
            }
            return Result.Succeeded;

        }

        /// <summary>
        /// Scans every IndependentTag in the document and returns the first one whose tagged local
        /// element matches the id, or null when there is none.
        /// </summary>
        public IndependentTag FindElementTag(ElementId elementId)
        {
            var tags = wrapper.Doc.FilterElements<IndependentTag>();
            foreach (var item in tags)
            {
                if (item.TaggedLocalElementId.IsEqual(elementId))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 自动调整标记位置（要向外偏移标记起始位置）
        /// </summary>
        protected bool AutoChangeLocation(IndependentTag tag, FamilyInstance instance)
        {
            if (instance.Host == null)
            {
                return false;
            }
            // Regenerating first makes the location and facing reflect changes made earlier in the
            // transaction.
            wrapper.Doc.Regenerate();
            var ptSource = instance.Location.GetPoint();
            var orientation = instance.FacingOrientation;

            // The head moves from the instance point against its facing direction by 1.1 times the
            // host wall width; a 0.8 wall width gives an offset of 0.88 in the same units.
            tag.TagHeadPosition = ptSource - orientation * (instance.Host as Wall).Width * 1.1;
            return true;
        }
    }
}
