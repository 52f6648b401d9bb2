/*
 * Parses one split bolt-group record into a new BoltGroup and gives its diameter as the family
 * parameter "d". NewData reads fixed positions 0 to 13 of the values, skipping index 2, and
 * ignores the thickness list. GetData sets FileName as a side effect before it returns the
 * dictionary, so FileName holds the bolt family name only after GetData has run.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit
{
    public class BoltGroup : JointBase
    {
        public double BoltD { get; set; }//螺栓直径
        public bool SideBySide { get; set; }
        /// <summary>
        /// NewData does not set Uniform, so a parsed bolt group keeps the default false.
        /// </summary>
        public bool Uniform { get; set; }//是否是均匀分布
        public double ColumnE1 { get; set; }
        public double ColumnE2 { get; set; }
        public double RowE1 { get; set; }
        public double RowE2 { get; set; }
        public int NumColumn { get; set; }//螺栓沿截面线的方向排列个数
        public int NumRow { get; set; }//螺栓垂直线的方向排列个数
        public double Column { get; set; }
        public double Row { get; set; }
        /// <summary>
        /// 新建螺栓数据
        /// </summary>
        /// <param name="values"></param>
        /// <param name="thickList"></param>
        /// <returns></returns>
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            BoltGroup bolt = null;
            // Fourteen fields (indexes 0-13) are needed; a shorter record returns null instead of
            // a partly filled bolt, so callers must check the result.
            if (values.Length > 13)
            {
                bolt = new BoltGroup();
                bolt.Id = values[0].ToInt();
                bolt.TypeId = GetTypeByStr(values[1]);
                bolt.Mark = GetMark(values[3].ToInt());
                bolt.BoltD = values[4].ToDouble();
                bolt.SideBySide = values[5].ToBool();
                bolt.ColumnE1 = values[6].ToDouble();
                bolt.ColumnE2 = values[7].ToDouble();
                bolt.RowE1 = values[8].ToDouble();
                bolt.RowE2 = values[9].ToDouble();
                bolt.NumColumn = values[10].ToInt();
                bolt.NumRow = values[11].ToInt();
                bolt.Column = values[12].ToDouble();
                bolt.Row = values[13].ToDouble();
            }
            return bolt;
        }
        public override Dictionary<string, object> GetData()
        {
            Dictionary<string, object> di = new Dictionary<string, object>();
            FileName = "普通C级六角头螺栓";
            // The dictionary holds only the diameter; spacing, edge distances and counts are not
            // passed on here.
            di.Add("d", BoltD);
            return di;
        }
    }
}
