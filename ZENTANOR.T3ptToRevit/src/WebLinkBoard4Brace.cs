/*
 * Holds the dimensions of a brace web connection plate, filled from one row of string values, and
 * hands them on as named parameters for the family "支撑腹板连接板". Setters store raw values; getters
 * substitute defaults, so a zero length reads as 1.0 and Height and LengthBevelBottom never read
 * below 15. NewData creates the instance and must run before GetData, which reads the three cut
 * objects.
 */
using System;
using System.Collections.Generic;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 支撑腹板连接板
    /// </summary>
    public class WebLinkBoard4Brace : JointBoard
    {
        /// <summary>
        /// 平行于上翼缘的水平长度
        /// </summary>
        private double lengthHorizontalTop;
        /// <summary>
        /// 平行于下翼缘的水平长度
        /// </summary>
        private double lengthHorizontalBottom;
        /// <summary>
        /// 上翼缘上的坡形边的水平长度
        /// </summary>
        private double lengthBevelTop;
        /// <summary>
        /// 下翼缘上的垂直边的长度
        /// </summary>
        private double lengthBevelBottom;
        /// <summary>
        /// 垂直主管时板的高度
        /// </summary>
        private double height;
        /// <summary>
        /// 垂直主管时板的宽度
        /// </summary>
        private double width;
        /// <summary>
        /// 角度
        /// </summary>
        public double Angle { get; set; }
        /// <summary>
        /// 平行于上翼缘的水平长度
        /// </summary>
        public double LengthHorizontalTop
        {
            get
            {
                // An unset or zero value reads as 1.0; any other value, including a negative one,
                // is returned as stored.
                if (lengthHorizontalTop.Equals(0.0))
                {
                    return 1.0;
                }
                return this.lengthHorizontalTop;
            }
            set
            {
                this.lengthHorizontalTop = value;
            }
        }
        /// <summary>
        /// 平行于下翼缘的水平长度
        /// </summary>
        public double LengthHorizontalBottom
        {
            get
            {
                if (lengthHorizontalBottom.Equals(0.0))
                {
                    return 1.0;
                }
                return this.lengthHorizontalBottom;
            }
            set
            {
                this.lengthHorizontalBottom = value;
            }
        }
        /// <summary>
        /// 上翼缘上的坡形边的水平长度
        /// </summary>
        public double LengthBevelTop
        {
            get
            {
                if (lengthBevelTop.Equals(0.0))
                {
                    return 1.0;
                }
                return this.lengthBevelTop;
            }
            set
            {
                this.lengthBevelTop = value;
            }
        }
        /// <summary>
        /// 下翼缘上的垂直边的长度
        /// </summary>
        public double LengthBevelBottom
        {
            get
            {
                // Any value below 15 reads as 15: 12.4 gives 15, while 20 stays 20.
                if (lengthBevelBottom.Equals(0.0) || lengthBevelBottom < 15)
                {
                    return 15.0;
                }
                return this.lengthBevelBottom;
            }
            set
            {
                this.lengthBevelBottom = value;
            }
        }
        /// <summary>
        /// 垂直主管时板的高度
        /// </summary>
        public double Height
        {
            get
            {
                // Zero and negative heights also read as 15.
                if (this.height < 15)
                {
                    return 15;
                }
                return this.height;
            }
            set
            {
                this.height = value;
            }
        }
        /// <summary>
        /// 垂直主管时板的宽度
        /// </summary>
        public double Width
        {
            get
            {
                // Only exactly zero is replaced by 1.0; negative widths are returned unchanged.
                if (this.width.Equals(0.0))
                {
                    return 1.0;
                }
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }

        /// <summary>
        /// 上中部切除对象
        /// </summary>
        public SBeamEndCut UpperCenterCut { get; set; }
        /// <summary>
        /// 下右部切除对象
        /// </summary>
        public SBeamEndCut LowerRightCut { get; set; }
        /// <summary>
        /// 下左部切除对象
        /// </summary>
        public SBeamEndCut LowerLeftCut { get; set; }


        /// <summary>
        /// 记录实例对象
        /// </summary>
        /// <param name="values">记录数据为数组形式</param>
        /// <param name="thickList"></param>
        /// <returns></returns>
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            // Rows with fewer than 15 values return null; otherwise index 0 is the id, 1 the type,
            // 2 the thickness, 3 the material, 4 the mark, 5 the angle, 6 to 11 the lengths in
            // property order and 12 to 14 the three cuts.
            WebLinkBoard4Brace data = null;
            if (values.Length > 14)
            {
                data = new WebLinkBoard4Brace();
                data.Id = values[0].ToInt();
                data.TypeId = GetTypeByStr(values[1]);
                // SetThick and SetMat return the object they fill, so data is reassigned after
                // each call.
                data = SetThick<WebLinkBoard4Brace>(values[2], data, thickList);
                data = SetMat<WebLinkBoard4Brace>(values[3], data);
                data.Mark = GetMark(values[4].ToInt());
                data.Angle = values[5].ToDouble();
                data.LengthHorizontalTop = values[6].ToDouble();
                data.LengthHorizontalBottom = values[7].ToDouble();
                data.LengthBevelTop = values[8].ToDouble();
                data.LengthBevelBottom = values[9].ToDouble();
                data.Height = values[10].ToDouble();
                data.Width = values[11].ToDouble();
                data.UpperCenterCut = GetNewBeamEndCut(values[12]);
                data.LowerRightCut = GetNewBeamEndCut(values[13]);
                data.LowerLeftCut = GetNewBeamEndCut(values[14]);
            }
            return data;
        }

        /// <summary>
        /// 获取实例对象
        /// </summary>
        /// <returns>返回数据为字典类型</returns>
        public override Dictionary<string, object> GetData()
        {

            Dictionary<string, object> par = new Dictionary<string, object>();
            // FileName is set on every call, as a side effect of reading the parameters.
            FileName = "支撑腹板连接板";
            par.Add("L1", LengthHorizontalTop);
            par.Add("L3", LengthBevelTop);
            // Read through the clamped getter and then floored, so 17.8 gives 17 and any stored
            // value below 15 gives 15.
            par.Add("L4", Math.Floor(LengthBevelBottom));
            par.Add("L5", Height);
            par.Add("L6", Width);
            par.Add("h", Thick);
            par.Add("a", Angle.ToAngle());
            // Reads the cut objects directly, so a cut left null by NewData makes this call throw.
            par.Add("r1", UpperCenterCut.ArcRadius);
            par.Add("r2", LowerRightCut.ArcRadius);
            par.Add("W1", LowerLeftCut.W1);
            par.Add("H1", LowerLeftCut.H);
            return par;
        }
    }
}
