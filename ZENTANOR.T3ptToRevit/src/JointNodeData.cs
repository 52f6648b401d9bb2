/*
 * Plain data types for joint nodes, plus a base-plate board. OffSetData and JointNodeData only
 * carry indices, ids, vectors and a thickness. FileJointNodeData holds static text labels and no
 * instance state. BotBoard follows the same NewData and GetData pattern as the other boards. Its
 * GetData picks the rectangular or circular FileName and its keys from the plate shape.
 */
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
using System;
using System.Collections.Generic;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// Three integer indices that place an offset by element, point on that element, and floor.
    /// </summary>
    [Serializable]
    public class OffSetData
    {
        /// <summary>
        /// 偏移构件编号, 角钢从0开始, 通常 0 代表材料店, 1 代表起始端角钢, 2 代表终止端角钢
        /// </summary>
        public int ElementID { get; set; }

        /// <summary>
        /// 偏移构件上的点编号, 通常 0 代表底点, 1 代表顶点 
        /// </summary>
        public int PointID { get; set; }

        /// <summary>
        /// 偏移构件所在的楼层, 即从下至上的楼层顺序, 从 0 开始
        /// </summary>
        public int FloorID { get; set; }
    }

    /// <summary>
    /// Inherits the three offset indices and adds ids, direction, point, offset vector and
    /// thickness.
    /// </summary>
    [Serializable]
    public class JointNodeData : OffSetData
    {


        /// <summary>
        /// 特定构件 ID
        /// </summary>
        public int Id { get; set; }


        /// <summary>
        /// 特定组件 ID，如果没有此值设为-1
        /// </summary>
        public int GroupId { get; set; }

        /// <summary>
        /// 空间向量
        /// </summary>
        public ZentanorXYZ Vector { get; set; }

       /// <summary>
       /// 材料点
       /// </summary>
        public ZentanorXYZ Point { get; set; }

        /// <summary>
        /// 偏移向量
        /// </summary>
        public ZentanorXYZ OffSetVector { get; set; }

        public double Thick { get; set; }
    }

    /// <summary>
    /// Only static string fields, shared by all code in the process, with no per-instance data.
    /// </summary>
    [Serializable]
    public class FileJointNodeData : FileBaseData
    {
        /// <summary>
        /// 特定构件 ID
        /// </summary>
        public static string Id = "ID";

        /// <summary>
        /// 特定组件 ID，如果没有此值设为-1
        /// </summary>
        public static string GroupID = "Group ID";

        /// <summary>
        /// 特定构件所在的节点 ID
        /// </summary>
        public static string NodeID = "Node ID";

        /// <summary>
        /// 特定构件 ID
        /// </summary>
        public static string MembID = "Memb ID";

        /// <summary>
        /// 空间向量
        /// </summary>
        public static string Direction = "OcGeVector(Direction)";

        /// <summary>
        /// 偏移向量
        /// </summary>
        public static string Offset = "OcGeVector(Offset)";
    }

    [Serializable]
    public class BotBoard : JointBoard
    {
        #region 属性
        /// <summary>
        /// 当前底板形状
        /// </summary>
        public BotBoardShape BotBoardShape { get; set; }

        public double Width { get; set; }
        /// <summary>
        /// 长度
        /// </summary>
        public double Length { get; set; }
        #endregion
        #region 方法
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            BotBoard data = null;
            // More than 7 means indices 0 to 7 are present; shorter records give null.
            if (values.Length > 7)
            {
                data = new BotBoard();
                data.Id = values[0].ToInt();
                data.TypeId = GetTypeByStr(values[1]);
                data = SetThick(values[2], data, thickList);
                data = SetMat(values[3], data);
                data.Mark = GetMark(values[4].ToInt());
                data.BotBoardShape = GetBotBoardShape(values[5]);
                data.Width = values[6].ToDouble();
                data.Length = values[7].ToDouble();
            }
            return data;
        }

        public override Dictionary<string, object> GetData()
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            // Only Rectangle writes Width and Length. Any other shape uses the circular FileName
            // and writes just r = Width / 2, for example Width 600 gives r 300, and Length is
            // ignored.
            if (this.BotBoardShape == BotBoardShape.Rectangle)
            {
                this.FileName = "柱脚底板";
                data.Add("Width", this.Width);
                data.Add("Length", this.Length);
            }
            else
            {
                this.FileName = "柱脚底板-圆形";
                data.Add("r", this.Width/2);
            }
            // Thickness is written in both branches.
            data.Add("Thick", this.Thick);
            return data;
        }
        #endregion
    }
}
