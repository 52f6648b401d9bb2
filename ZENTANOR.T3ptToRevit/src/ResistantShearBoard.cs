/*
 * Parses a shear plate record into a ResistantShearBoard and gives its width, height and thickness
 * to the family named in GetData.
 */
using System.Collections.Generic;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 抗剪钢板
    /// 例子：C:6;25;ResistantShearBoard;180;11;20.0;27.71
    /// </summary>
    public class ResistantShearBoard : JointBase
    {
        public int ViewAngle { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double Thickness { get; set; }

        public double Angle { get; set; }

        /// <summary>
        /// Needs at least six fields, else returns null. Width, height, thickness and cut angle
        /// come from positions 2 to 5, and ViewAngle is not set here.
        /// </summary>
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            ResistantShearBoard board = null;
            if (values.Length > 5)
            {
                board = new ResistantShearBoard();
                board.Id = values[0].ToInt();
                board.TypeId = GetTypeByStr(values[1]);//板子类型

                board.Width = values[2].ToDouble();//宽度mm

                board.Height = values[3].ToDouble();//高度mm

                board.Thickness = values[4].ToDouble();//厚度mm

                board.Angle = values[5].ToDouble();//垂直于长度方向的切角度度
            }
            return board;
        }

        /// <summary>
        /// Angle is not returned, and Thickness goes out under the key "Thick".
        /// </summary>
        public override Dictionary<string, object> GetData()
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            FileName = "抗剪钢板";
            dic.Add("Width", Width);
            dic.Add("Height", Height);
            dic.Add("Thick", Thickness);
            return dic;
        }
    }
}
