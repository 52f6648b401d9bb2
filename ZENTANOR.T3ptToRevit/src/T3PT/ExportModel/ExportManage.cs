using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.T3ptToRevit.T3PT.ExportModel
{
    /// <summary>
    /// 模型导出：把当前文档的标高、构件与三维网格写入数据中心
    /// </summary>
    public class ExportManage
    {
        private ExternalDataWrapper wrapper;
        private GeometryManage gManage;

        public ExportManage(ExternalDataWrapper _wrapper)
        {
            wrapper = _wrapper;
        }

        /// <summary>
        /// 几何数据管理
        /// </summary>
        public GeometryManage GManage
        {
            get
            {
                if (gManage == null)
                {
                    gManage = new GeometryManage(wrapper);
                }
                return gManage;
            }
        }

        /// <summary>
        /// 开始导出
        /// </summary>
        public void StartExecute()
        {
            GManage.ExecuteRun();
        }
    }
}
