using Autodesk.Revit.DB;

namespace ZENTANOR.SimpleFactory
{
    /// <summary>
    /// 创建零件的接口
    /// </summary>
    public interface ISimpleFactory
    {
        /// <summary>
        /// 删除已经存在的零件
        /// </summary>
        /// <returns>是否删除，这做一个多态预留，现在默认删除</returns>
        bool DeleteExist();

        /// <summary>
        /// 检测数据的正确性
        /// </summary>
        /// <returns>检测正确性</returns>
        bool CheckFormData();

        /// <summary>
        /// 刷新数据，基本被子类的数据刷新抛弃
        /// </summary>
        /// <param name="data">父类数据</param>
        void UpdateFactoryData(FactoryData data);

        /// <summary>
        /// 创建零件
        /// </summary>
        /// <returns>是零件创建成功</returns>
        bool Create();
    }

}
