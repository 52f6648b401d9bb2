/*
 * Two joint plate types that fill their properties from one record already split into strings;
 * SideBaffleBoard can also turn itself into a name-to-value parameter dictionary. NewData does not
 * change the instance it is called on. It builds and returns a new object, or null when the record
 * is too short, so any instance can serve as a parser. Fields 0 to 4 are read the same way by both
 * types (id, type string, thickness, material, mark), and the fields after them are specific to
 * each type.
 */
using System.Collections.Generic;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 节点板信息
    /// </summary>
    public class SideBaffleBoard : JointBoard
    {
        /// <summary>
        /// 角度 
        /// </summary>	
        public double Angle { get; set; }

        /// <summary>
        /// 边长（水平）
        /// </summary>		
        public double LengthHorizontal { set; get; }

        /// <summary>
        /// 边长（斜边）
        /// </summary>		
        public double LengthBevel { set; get; }

        /// <summary>
        /// 左宽度（大端宽度）
        /// </summary>		
        public double Width1 { get; set; }
        /// <summary>
        /// 右宽度（小端宽度）
        /// </summary>		
        public double Width3 { get; set; }

        /// <summary>
        /// 左侧上切角信息
        /// </summary>		
        public SBeamEndCut UpperLeftCut { set; get; }

        /// <summary>
        /// 左侧下切角信息
        /// </summary>		
        public SBeamEndCut LowerLeftCut { set; get; }

        /// <summary>
        /// 中侧上切角信息
        /// </summary>		
        public SBeamEndCut UpperCenterCut { set; get; }


        /// <summary>
        /// 构建数据
        /// </summary>
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            SideBaffleBoard data = null;
            // More than 11 means at least 12 fields, indexes 0 through 11; shorter records return
            // null.
            if (values.Length > 11)
            {
                data = new SideBaffleBoard();
                data.Id = values[0].ToInt();
                data.TypeId = JointBase.GetTypeByStr(values[1]);
                // SetThick and SetMat return the object to keep using, so the result is assigned
                // back to data each time.
                data = JointBase.SetThick(values[2], data, thickList);
                data = JointBase.SetMat(values[3], data);
                data.Mark = JointBase.GetMark(values[4].ToInt());
                data.Angle = values[5].ToDouble();
                data.LengthHorizontal = values[6].ToDouble();
                data.Width1 = values[7].ToDouble();
                data.Width3 = values[8].ToDouble();
                // Each of the three cut fields is parsed separately from its own string.
                data.UpperLeftCut = JointBase.GetNewBeamEndCut(values[9]);
                data.LowerLeftCut = JointBase.GetNewBeamEndCut(values[10]);
                data.UpperCenterCut = JointBase.GetNewBeamEndCut(values[11]);
            }
            return data;
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public override Dictionary<string, object> GetData()
        {
            var data = new Dictionary<string, object>();
            // GetData also writes FileName, so calling it changes the object as well as returning
            // values.
            FileName = "支撑侧挡板";
            data.Add("L1", LengthHorizontal);
            data.Add("L2", LengthBevel);
            // B1 and B2 are half widths. Example: Width1 200 and Width3 120 give B1 100 and B2 60.
            data.Add("B1", Width1 / 2);
            data.Add("B2", Width3 / 2);
            data.Add("t", Thick);
            // The stored angle is passed through ToAngle before it goes into the dictionary.
            data.Add("A", Angle.ToAngle());
            // r1 is taken from the center cut only, so UpperCenterCut must be set, as NewData does
            // for a full record.
            data.Add("r1", UpperCenterCut.ArcRadius);
            return data;
        }
    }

    /// <summary>
    /// 钢柱腹板元素参数
    /// </summary>
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once IdentifierTypo
    public class ColumnWebBoard : JointBoard
    {
        /// <summary>
        /// 左边高度
        /// </summary>
        public double Height1 { get; set; }
        /// <summary>
        /// 中间高度
        /// </summary>
        public double Height2 { get; set; }
        /// <summary>
        /// 右边高度
        /// </summary>
        public double Height3 { get; set; }
        /// <summary>
        /// 上端宽
        /// </summary>
        public double WidthTop { get; set; }
        /// <summary>
        /// 下端宽
        /// </summary>
        public double WidthBotton { get; set; }
        /// <summary>
        /// 开始端的偏心
        /// </summary>
        public double WidthOffsetBegin { get; set; }
        /// <summary>
        /// 结束端的偏心
        /// </summary>
        public double WidthOffsetEnd { get; set; }
        /// <summary>
        /// 开始端的斜角
        /// </summary>
        public double WidthSlopeBegin { get; set; }
        /// <summary>
        /// 结束端的斜角
        /// </summary>
        public double WidthSlopeEnd { get; set; }

        /// <summary>
        /// 构建数据
        /// </summary>
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            ColumnWebBoard data = null;
            // More than 13 means at least 14 fields, indexes 0 through 13; shorter records return
            // null.
            if (values.Length > 13)
            {
                data = new ColumnWebBoard();
                data.Id = values[0].ToInt();
                data.TypeId = JointBase.GetTypeByStr(values[1]);
                data = JointBase.SetThick(values[2], data, thickList);
                data = JointBase.SetMat(values[3], data);
                data.Mark = JointBase.GetMark(values[4].ToInt());
                // Fields 5 to 13 are copied as plain numbers in this order: three heights (left,
                // middle, right), top and bottom widths, the begin and end offsets, then the begin
                // and end slopes.
                data.Height1 = values[5].ToDouble();
                data.Height2 = values[6].ToDouble();
                data.Height3 = values[7].ToDouble();
                data.WidthTop = values[8].ToDouble();
                data.WidthBotton = values[9].ToDouble();
                data.WidthOffsetBegin = values[10].ToDouble();
                data.WidthOffsetEnd = values[11].ToDouble();
                data.WidthSlopeBegin = values[12].ToDouble();
                data.WidthSlopeEnd = values[13].ToDouble();
            }
            return data;
        }
    }
}
