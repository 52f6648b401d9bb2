/*
 * Base class for placing foundation family instances in a Revit document. Subclasses supply the
 * family type through Symbol and the command through Execute, and the constructor's config
 * supplies the reference level and parameter set. The FreeLayerInstance overloads read Symbol
 * inside a short transaction and then hand it, with Config.Parameters, to the inherited placement
 * overload. The point-based Create overloads chain from point, to host and point, to host, level
 * and point; the level comes from Config.RefLevel, else from the host. The remaining helpers
 * change offset, level, rotation or step sizes on instances or symbols that already exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;


namespace ZENTANOR.Foundation.Service
{
    /// <summary>
    /// 抽象化的构件创建方式
    /// </summary>
    public abstract class AbstractFoundationCreate : FamilyInstanceCreate, IFoundationCreate
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="wrapper">运行环境包装方法</param>
        /// <param name="config">配置参数</param>
        public AbstractFoundationCreate(ExternalDataWrapper wrapper, IFoundationConfig config)
            :base(wrapper)
        {
            
            this.wrapper = wrapper;
            
            this.config = config;
        }

        
        /// <summary>
        /// IFoundationCreate 成员
        /// </summary>
        public ExternalDataWrapper Wrapper
        {
            get { return wrapper; }
        }
        /// <summary>
        /// Set once in the constructor; the Create overloads read RefLevel from it and
        /// FreeLayerInstance reads its Parameters.
        /// </summary>
        private IFoundationConfig config;
        /// <summary>
        /// 配置参数
        /// </summary>
        public IFoundationConfig Config
        {
            get { return config; }
        }

        /// <summary>
        /// 获取类型的符号
        /// </summary>
        public abstract FamilySymbol Symbol
        {
            // Read inside a transaction by FreeLayerInstance, so the getter may change the
            // document; a null result makes that method cancel.
            get;
        }
        /// <summary>
        /// 最原始的执行方法
        /// </summary>
        /// <returns></returns>
        public abstract Result Execute();
        /// <summary>
        /// 冗余处理，按照默认的族符号处理
        /// </summary>
        /// <returns></returns>
        public virtual Result FreeLayerInstance()
        {
            // Both out values are discarded; only the Result reaches the caller.
            FamilyInstance[] outInstances;
            FamilySymbol outSymbol;
            return FreeLayerInstance(out outInstances, out outSymbol);
        }
        /// <summary>
        /// 释放实例，指定输出
        /// </summary>
        /// <param name="outInstances">输出实例</param>
        /// <returns>成功还是失败</returns>
        public virtual Result FreeLayerInstance(out FamilyInstance[] outInstances)
        {
            FamilySymbol symbol;
            return FreeLayerInstance(out outInstances, out symbol);
        }
        /// <summary>
        /// 增加，指定输出
        /// </summary>
        /// <param name="outInstances">输出实例</param>
        /// <returns>成功还是失败</returns>
        public virtual Result FreeLayerInstance(out FamilyInstance[] outInstances, out FamilySymbol outFamilySymbol)
        {
            // Outputs start as null so the cancel path returns with both assigned.
            outInstances = null;
            outFamilySymbol = null;
            FamilySymbol currentSymbol = null;
            try
            {
                // Symbol is read in its own transaction, committed before placement starts, so
                // whatever the getter changes is kept apart from the placement step.
                TransManager.BeginTransaction();
                currentSymbol = Symbol;
                if (currentSymbol == null)
                {
                    // Roll back first so partial changes from the getter are dropped, then tell
                    // the user and return Cancelled with both outputs still null.
                    TransManager.RollBackTransaction();
                    MessageShowBase.Infomation("当前的类型无法加载");
                    return Result.Cancelled;
                }
                outFamilySymbol = currentSymbol;
                TransManager.CommitTransaction();
            }
            catch
            {
                // Any exception from the getter rolls the transaction back and propagates
                // unchanged.
                TransManager.RollBackTransaction();
                throw;
            }

            // Placement is done by the inherited overload that takes the symbol and the configured
            // parameter set; it fills outInstances.
            return this.FreeLayerInstance(currentSymbol, Config.Parameters,out outInstances);
        }

        /// <summary>
        /// 在特定位置创建
        /// </summary>
        /// <param name="point"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public virtual FamilyInstance Create(XYZ point, FamilySymbol symbol)
        {
            // The cast selects the Element-host overload, because a bare null would match both the
            // Element and the Level versions.
            return Create((Element)null, point, symbol);
        }
        /// <summary>
        /// 基于标高的创建
        /// </summary>
        /// <param name="level"></param>
        /// <param name="point"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public virtual FamilyInstance Create(Level level,XYZ point, FamilySymbol symbol)
        {
            // A null host makes the four-argument overload place an instance that has no host on
            // the given level.
            return Create(null, level, point, symbol);
        }
        /// <summary>
        /// 在特定边线上创建
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public virtual FamilyInstance Create(Curve curve, FamilySymbol symbol)
        {
            return Create(config.RefLevel,curve, Symbol);
        }
        /// <summary>
        /// 在特定边线上创建
        /// </summary>
        /// <param name="level"></param>
        /// <param name="curve"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public virtual FamilyInstance Create(Level level,Curve curve, FamilySymbol symbol)
        {
            // A null symbol or level returns null without creating anything, so callers must check
            // the result.
            if (symbol == null)
            {
                return null;
            }
            if (level == null)
            {
                return null;
            }
            // The instance follows the curve on the given level and is typed as a structural
            // footing.
            FamilyInstance instance = Wrapper.DocCreater.NewFamilyInstance(curve, symbol, level,
                        Autodesk.Revit.DB.Structure.StructuralType.Footing);
            return instance;
        }
        /// <summary>
        /// 在特定位置创建
        /// </summary>
        /// <param name="host"></param>
        /// <param name="point"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public virtual FamilyInstance Create(Element host, XYZ point, FamilySymbol symbol)
        {
            
            // Config.RefLevel takes priority, and the host's level is used only when none is
            // configured. If neither gives a level, no instance is created and the call returns
            // null.
            Level level = config.RefLevel;
            if (level == null && host!=null)
            {
                level = VersionAdapter.GetLevel(host);
            }
            if (level == null)
            {
                return null;
            }
            return Create(host, level, point, symbol);
        }
        /// <summary>
        /// 在特定位置创建
        /// </summary>
        /// <param name="host"></param>
        /// <param name="level"></param>
        /// <param name="point"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public virtual FamilyInstance Create(Element host, Level level,XYZ point, FamilySymbol symbol)
        {
            if (symbol == null)
            {
                return null;
            }
            FamilyInstance instance = null;
            // Without a host the plain point-and-level overload is used; with a host the hosted
            // overload is used, and both create footings.
            if (host == null)
            {
                instance = Wrapper.DocCreater.NewFamilyInstance(point, symbol, level,
                        StructuralType.Footing);
            }
            else
            {
                instance = Wrapper.DocCreater.NewFamilyInstance(point, symbol, host, level,
                        StructuralType.Footing);
            }
            return instance;
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="host"></param>
        /// <param name="line"></param>
        /// <param name="intCount"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public FamilyInstance[] Create(Element host,Line line, int intCount,FamilySymbol symbol)
        {
            // A count of zero or less throws before any geometry is computed.
            if (intCount <= 0)
            {
                throw new InvalidOperationException();
            }
            // Each pair of neighbouring division points bounds one segment, and one instance goes
            // at its midpoint. For example, points at 0, 2000, 4000 and 6000 along the line give
            // instances at 1000, 3000 and 5000.
            XYZ[] collectPoints = line.GetDividePoints(intCount);
            List<FamilyInstance> instances = new List<FamilyInstance>();
            // With fewer than two points the result is an empty array, not null.
            if (collectPoints != null && collectPoints.Length >= 2)
            {
                for (int i = 0; i < collectPoints.Length - 1; i++)
                {
                    Line curve = PubMethodR.CreateBound(collectPoints[i], collectPoints[i + 1]);
                    XYZ point = curve.MiddlePoint();
                    // This goes through the host overload, so the level comes from the config or
                    // the host. Null results are skipped, so the array can be shorter than the
                    // number of segments.
                    FamilyInstance instance = Create(host, point, symbol);
                    if (instance != null)
                    {
                        instances.Add(instance);
                    }
                }
            }
            return instances.ToArray();
        }

        /// <summary>
        /// 按创建方式拾取插入点：单点，选取轴线上的交点，或框选区域内的轴网交点（每点一次）
        /// </summary>
        /// <param name="createStyle">创建方式</param>
        /// <returns>插入点，取消时为null</returns>
        public XPointInfoArray GetInsertPoints(ZENTANOR.RevitBaseDll.CreateStyles createStyle)
        {
            // The caller receives a new array built from the de-duplicated points rather than the
            // picker's own array; null from the picker is passed through.
            XPointInfoArray points = new CreateStyleUnitls(wrapper).PickPoints(createStyle);
            return points == null ? null : new XPointInfoArray(points.NoRepeatXPointInfos);
        }

        /// <summary>
        /// 基础的，取参数
        /// </summary>
        /// <param name="column"></param>
        /// <param name="baseLevel"></param>
        /// <param name="baseOffset"></param>
        public void GetColumnLevelOffset(Autodesk.Revit.DB.FamilyInstance column, out Autodesk.Revit.DB.Level baseLevel, out double baseOffset)
        {
            // Both values come from extension methods on the column, which is only read.
            baseLevel = column.GetBaseLevel();
            baseOffset = column.GetBaseOffset();
        }
        /// <summary>
        /// 偏移
        /// </summary>
        /// <param name="instances"></param>
        /// <param name="height"></param>
        public void OffsetByHeight(FamilyInstance[] instances, double height)
        {
            // The same offset is written to every instance in the array.
            foreach (FamilyInstance instance in instances)
            {
                instance.SetParameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM, height);
            }
        }
        /// <summary>
        /// 设定参数值
        /// </summary>
        /// <param name="instances"></param>
        /// <param name="id"></param>
        public void ConfigLevel(FamilyInstance[] instances, ElementId id)
        {
            foreach (FamilyInstance instance in instances)
            {
                // Every instance gets the same level id.
                instance.SetParameter(BuiltInParameter.FAMILY_LEVEL_PARAM, id);
            }
        }
        /// <summary>
        /// 旋转元素
        /// </summary>
        /// <param name="angle"></param>
        public void RotateInstances(FamilyInstance[] instances, double angle)
        {
            LocationPoint lp;
            Line line;
            foreach (FamilyInstance instance in instances)
            {
                lp = instance.Location as LocationPoint;
                if (lp != null)
                {
                    // The axis is a vertical segment through the instance's location point, so the
                    // instance turns in plan about its own insertion point. The segment's length
                    // of 10 does not change the rotation, and instances whose location is not a
                    // point are skipped.
                    line = PubMethodR.CreateBound(lp.Point, lp.Point.NewZ(lp.Point.Z + 10));
                    wrapper.Doc.RotateElement(instance, line, angle);
                }
            }
        }

        /// <summary>
        /// 退台
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="indent"></param>
        public void IndentSteps(FamilySymbol symbol,double indent,int intLeaveSteps)
        {
            // Only intLeaveSteps from 0 to 2 is handled, because names holds two prefixes; 0
            // changes nothing.
            string[] names = new string[] { "二", "三" };
            // Step i is made indent × i smaller than the base in both directions. For example, 长度
            // 2000, 宽度 1600, indent 200 and two steps give 二承台长度 1800, 二承台宽度 1400, 三承台长度 1600 and
            // 三承台宽度 1200.
            double height = symbol.GetParameterDouble("长度");
            double width = symbol.GetParameterDouble("宽度");
            for (int i = 1; i <= intLeaveSteps; i++)
            {
                symbol.SetParameter(names[i - 1] + "承台长度", height - indent * i);
                symbol.SetParameter(names[i - 1] + "承台宽度", width - indent * i);
            }
        }

        /// <summary>
        /// 获取族尺寸高度
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="strParamName"></param>
        /// <returns></returns>
        public virtual double? GetSymbolHeight(FamilySymbol symbol, string strParamName)
        {
            // A missing parameter gives null instead of 0, so callers can tell a missing parameter
            // from a zero height.
            Parameter parameter = symbol.GetParameter(strParamName);
            if (parameter == null)
            {
                return null;
            }
            return parameter.GetParameterDouble();
        }
    }
}
