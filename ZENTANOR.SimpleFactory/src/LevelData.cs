/*
 * Holds the level choices for a part: a base level name, a top level name, a list of all level
 * names and a name-keyed dictionary of double values. It also has two check methods that return
 * true with no test.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.SimpleFactory
{
    /// <summary>
    /// 标高数据类
    /// </summary>
    public class LevelData
    {
        /// <summary>
        /// Both collections start empty, so callers can add to them without a null check. The
        /// setters can still replace them with null.
        /// </summary>
        public LevelData()
        {
            allLevelName = new List<string>();
            allLevelValue = new Dictionary<string, double>();
        }

        //底部标高
        private string baseLevelName;
        public string BaseLevelName
        {
            get { return baseLevelName; }
            set { baseLevelName = value; }
        }

        //顶部标高
        private string topLevelName;
        public string TopLevelName
        {
            get { return topLevelName; }
            set { topLevelName = value; }
        }

        //所有标高的名字
        private List<string> allLevelName;
        public List<string> AllLevelName
        {
            get { return allLevelName; }
            set { allLevelName = value; }
        }

        //所有标高的数据
        private Dictionary<string, double> allLevelValue;
        public Dictionary<string, double> AllLevelValue
        {
            get { return allLevelValue; }
            set { allLevelValue = value; }
        }

        /// <summary>
        /// 删除已经存在的零件
        /// </summary>
        /// <returns>是否删除，这做一个多态预留，现在默认删除</returns>
        public bool DeleteExist()
        {
            // Returns true with no check, mirroring the DeleteExist signature of ISimpleFactory,
            // although this class does not implement that interface.
            return true;
        }

        /// <summary>
        /// 检测数据的正确性
        /// </summary>
        /// <returns>检测正确性</returns>
        public bool CheckFormData()
        {
            return true;
        }
    }
}
