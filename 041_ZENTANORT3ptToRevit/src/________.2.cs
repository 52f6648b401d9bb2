using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
using System;
using System.Collections.Generic;

namespace ZENTANOR.T3ptToRevit
{
    public enum BotBoardShape
    {
        /// <summary>
        /// 矩形
        /// </summary>
        Rectangle = 0,

        /// <summary>
        /// 圆形
        /// </summary>
        Circular = 1
    }

    /// <summary>
    /// Column base plate. Its shape decides which family is used and which size parameters are
    /// sent.
    /// </summary>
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
            // Needs at least 8 fields (indexes 0 to 7); a shorter row yields null.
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
            // Any shape other than Rectangle is treated as circular.
            if (this.BotBoardShape == BotBoardShape.Rectangle)
            {
                this.FileName = "柱脚底板";
                data.Add("Width", this.Width);
                data.Add("Length", this.Length);
            }
            else
            {
                this.FileName = "柱脚底板-圆形";
                // A round plate uses Width as its diameter, so a Width of 400 gives r = 200;
                // Length is not sent.
                data.Add("r", this.Width/2);
            }
            data.Add("Thick", this.Thick);
            return data;
        }
        #endregion
    }
}
