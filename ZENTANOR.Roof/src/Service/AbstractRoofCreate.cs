using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Roof.Service
{
    /// <summary>
    /// 屋顶创建的基类：子类给出创建流程，这里在各自的事务中创建迹线屋顶与拉伸屋顶
    /// </summary>
    public abstract class AbstractRoofCreate : FamilyInstanceCreate
    {
        private IRoofConfig config;

        public AbstractRoofCreate(ExternalDataWrapper wrapper, IRoofConfig config)
            : base(wrapper)
        {
            this.config = config;
        }

        public ExternalDataWrapper Wrapper
        {
            get { return wrapper; }
        }

        /// <summary>
        /// 配置参数
        /// </summary>
        public IRoofConfig Config
        {
            get { return config; }
        }

        /// <summary>
        /// 创建流程
        /// </summary>
        public abstract Result Execute();

        /// <summary>
        /// 在标高上按封闭边界创建迹线屋顶，返回边界线对应的模型线
        /// </summary>
        public FootPrintRoof CreateFootPrintRoof(CurveArray footPrint, Level level, RoofType roofType, out ModelCurveArray modelCurves)
        {
            BeginTransaction();
            try
            {
                FootPrintRoof roof = wrapper.DocCreater.NewFootPrintRoof(footPrint, level, roofType, out modelCurves);
                CommitTransaction();
                return roof;
            }
            catch
            {
                RollBackTransaction();
                throw;
            }
        }

        /// <summary>
        /// 在参照平面上按轮廓创建拉伸屋顶，拉伸范围为 start 至 end
        /// </summary>
        public ExtrusionRoof CreateExtrusionRoof(CurveArray profile, ReferencePlane plane, Level level, RoofType roofType, double start, double end)
        {
            BeginTransaction();
            try
            {
                ExtrusionRoof roof = wrapper.DocCreater.NewExtrusionRoof(profile, plane, level, roofType, start, end);
                CommitTransaction();
                return roof;
            }
            catch
            {
                RollBackTransaction();
                throw;
            }
        }
    }
}
