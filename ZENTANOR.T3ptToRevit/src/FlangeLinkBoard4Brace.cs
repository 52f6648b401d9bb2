/*
 * Three board and rib classes turn one split text record into a typed object and then return it as
 * a dictionary of named parameters. Each NewData returns null when the array is too short.
 * Otherwise it fills Id, TypeId, thickness (looked up in thickList), material and mark, then the
 * type's own fields, each from a fixed index. GetData reads the properties back and assigns
 * FileName as it runs, so FileName is only set after a GetData call. Several getters replace zero
 * or too-small stored values with a default, and only on read. StiffnessRibGroup holds one
 * StiffnessRib and emits the same keys and FileName as that class.
 */
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
using Zentanor.T3ptEntityData;

using System;
using System.Collections.Generic;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// A brace flange link board read from a record of at least 14 fields, whose GetData emits the
    /// keys L1, L2, B1, B2, t, A and r1.
    /// </summary>
    [Serializable]
    public class FlangeLinkBoard4Brace : JointBoard
    {
        #region 属性
        /// <summary>
        /// 与 X 轴正方向夹角
        /// </summary>
        public double Angle { get; set; }
        /// <summary>
        /// 是否变截面
        /// </summary>
        public bool TaperedSection { get; set; }

        private double lengthHorizontal;
        /// <summary>
        /// 水平段长度
        /// </summary>
        public double LengthHorizontal
        {
            get
            {
                // The setter stores the raw value and only an exact zero reads back as 1: set 0
                // reads 1, while set -3 still reads -3.
                return (lengthHorizontal.Equals(0)) ? 1 : lengthHorizontal;
            }
            set
            {
                this.lengthHorizontal = value;
            }
        }

        private double lengthBevel;
        /// <summary>
        /// 倾斜段长度
        /// </summary>
        public double LengthBevel
        {
            get
            {
                // Any stored value below 6 reads back as 6: set 4 reads 6, set 10 reads 10; the
                // raw value stays in the field.
                return (lengthBevel < 6) ? 6 : lengthBevel;
            }
            set
            {
                this.lengthBevel = value;
            }
        }

        /// <summary>
        /// 最小长度
        /// </summary>
        public double Width1 { get; set; }

        /// <summary>
        /// 最大长度
        /// </summary>
        public double Width3 { get; set; }

        /// <summary>
        /// 上表面左侧端切角, 如果是变截面, 此属性同时表示下表面的端切角
        /// </summary>
        public SBeamEndCut UpperLeftCut { get; set; }

        /// <summary>
        /// 下表面左侧端切角, 当是变截面时, 此属性无效
        /// </summary>
        public SBeamEndCut LowerLeftCut { get; set; }

        /// <summary>
        /// 上表面弧度
        /// </summary>
        public SBeamEndCut UpperCenterCut { get; set; }
        #endregion

        #region 方法

        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            FlangeLinkBoard4Brace data = null;
            // More than 13 means indices 0 to 13 exist; a shorter record gives null, which callers
            // must handle.
            if (values.Length > 13)
            {
                data = new FlangeLinkBoard4Brace();
                data.Id = values[0].ToInt();
                data.TypeId = GetTypeByStr(values[1]);
                // data is reassigned from the return values of SetThick and SetMat, so every later
                // assignment goes to the object they return.
                data = SetThick(values[2], data, thickList);
                data = SetMat(values[3], data);
                // The mark decoded from field 4 decides, in GetData, which angle is written for A.
                data.Mark = GetMark(values[4].ToInt());
                data.Angle = values[5].ToDouble();
                data.TaperedSection = values[6].ToBool();
                // These go through the setters, so the zero and minimum defaults apply only when
                // GetData reads the values.
                data.LengthHorizontal = values[7].ToDouble();
                data.LengthBevel = values[8].ToDouble();
                data.Width1 = values[9].ToDouble();
                data.Width3 = values[10].ToDouble();
                data.UpperLeftCut = GetNewBeamEndCut(values[11]);
                data.LowerLeftCut = GetNewBeamEndCut(values[12]);
                data.UpperCenterCut = GetNewBeamEndCut(values[13]);
            }
            return data;
        }

        public override Dictionary<string, object> GetData()
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            // FileName is set here as a side effect on every call.
            this.FileName = "支撑翼缘连接板";
            data.Add("L1", this.LengthHorizontal);
            data.Add("L2", this.LengthBevel);
            data.Add("B1", this.Width1);
            data.Add("B2", this.Width3);
            data.Add("t", this.Thick);
          // A bottom board gets the complement of Angle, taken as radians: Angle = π/6 yields π/3
          // before ToAngle; any other mark passes Angle unchanged.
          if (this.Mark == EJointNodeComponentMark.ELNCM_FlangeLinkBoard4Brace_Bottom)
          {
              data.Add("A", (Math.PI/2 - this.Angle).ToAngle());
          }
          else
          {
              data.Add("A", (this.Angle).ToAngle());
          }
            // UpperCenterCut is read without a null check, so it must be set, as NewData does,
            // before GetData runs.
            data.Add("r1", this.UpperCenterCut.ArcRadius);
            return data;
        }
        #endregion
    }

    /// <summary>
    /// A row of identical stiffening ribs: Center, Num and D hold the placement, and a single
    /// StiffnessRib holds the shape shared by all of them.
    /// </summary>
    [Serializable]
    public class StiffnessRibGroup : JointBase
    {
        #region 属性

        public int StiffnessRibStoreId { get; set; }

        /// <summary>
        /// 中心坐标
        /// </summary>
        public ZentanorXYZ Center { get; set; }

        /// <summary>
        /// 当前组形状
        /// </summary>
        public BotBoardShape BotBoardShape { get; set; }

        /// <summary>
        /// 当前加劲板样式
        /// </summary>
        public int StiffnessRibStyle { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int Num { get; set; }

        /// <summary>
        /// 间距
        /// </summary>
        public double D { get; set; }

        /// <summary>
        ///  加劲板
        /// </summary>
        public StiffnessRib StiffnessRib { get; set; }
        #endregion
        #region 方法
        /// <summary>
        /// Needs at least 21 fields. Index 2 is not read, and index 6 holds the rib style.
        /// </summary>
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            StiffnessRibGroup data = null;
            if (values.Length > 20)
            {
                data = new StiffnessRibGroup();
                data.Id = values[0].ToInt();
                data.TypeId = GetTypeByStr(values[1]);
                data.Mark = GetMark(values[3].ToInt());
                // The centre point is parsed from one field by GetXYZByStr.
                data.Center = GetXYZByStr(values[4]);
                data.BotBoardShape = GetBotBoardShape(values[5]);
                data.StiffnessRibStyle = values[6].ToInt();
                data.Num = values[7].ToInt();
                data.D = values[8].ToDouble();
                // Thickness and material go to the nested rib, not to the group. A new
                // StiffnessRib is passed to SetThick, and each result is stored back in
                // StiffnessRib.
                data.StiffnessRib = SetThick(values[9], new StiffnessRib(), thickList);
                data.StiffnessRib = SetMat(values[10], data.StiffnessRib);
                data.StiffnessRib.Mark = GetMark(values[11].ToInt());
                data.StiffnessRib.Length = values[12].ToDouble();
                data.StiffnessRib.Height = values[13].ToDouble();
                data.StiffnessRib.X = values[14].ToDouble();
                data.StiffnessRib.Y = values[15].ToDouble();
                data.StiffnessRib.Z = values[16].ToDouble();
                data.StiffnessRib.WidthCut = values[17].ToDouble();
                data.StiffnessRib.HeightCut = values[18].ToDouble();
                data.StiffnessRib.UpperLeftCut = GetNewBeamEndCut(values[19]);
                data.StiffnessRib.LowerLeftCut = GetNewBeamEndCut(values[20]);
            }
            return data;
        }
        /// <summary>
        /// Only the nested rib's shape reaches the dictionary; Center, Num, D and the style are not
        /// written.
        /// </summary>
        public override Dictionary<string, object> GetData()
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            this.FileName = "加劲肋";
            // The keys cross over: the rib's Height is written as Length and its Length as Width,
            // the same as in StiffnessRib.GetData.
            data.Add("Length", this.StiffnessRib.Height);
            data.Add("Width", this.StiffnessRib.Length);
            data.Add("Thick", this.StiffnessRib.Thick);
            data.Add("W1", this.StiffnessRib.UpperLeftCut.W1);
            data.Add("H1", this.StiffnessRib.UpperLeftCut.H);
            data.Add("W2", this.StiffnessRib.LowerLeftCut.W1);
            data.Add("H2", this.StiffnessRib.LowerLeftCut.H);
            data.Add("WidthCut", this.StiffnessRib.WidthCut);
            data.Add("HeightCut", this.StiffnessRib.HeightCut);
            return data;
        }
        #endregion
    }

    /// <summary>
    /// A single stiffening rib read from a record of at least 14 fields. Its GetData output matches
    /// StiffnessRibGroup's for the same values.
    /// </summary>
    [Serializable]
    public class StiffnessRib : JointBoard
    {
        #region 属性
        /// <summary>
        /// 长度
        /// </summary>
        public double Length { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// X
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Y
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Z
        /// </summary>
        public double Z { get; set; }

        private double widthCut;
        /// <summary>
        /// 宽度切角
        /// </summary>
        public double WidthCut
        {
            get
            {
                // An exact zero reads back as 1 here and in HeightCut, so both cut sizes in
                // GetData are never zero.
                return (widthCut.Equals(0)) ? 1 : widthCut;
            }
            set
            {
                this.widthCut = value;
            }
        }

        private double heightCut;
        /// <summary>
        /// 高度切角
        /// </summary>
        public double HeightCut
        {
            get
            {
                return (heightCut.Equals(0)) ? 1 : heightCut;
            }
            set
            {
                this.heightCut = value;
            }
        }

        /// <summary>
        /// 左上端切角
        /// </summary>
        public SBeamEndCut UpperLeftCut { get; set; }

        /// <summary>
        /// 左下端切角
        /// </summary>
        public SBeamEndCut LowerLeftCut { get; set; }
        #endregion
        #region 方法

        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            StiffnessRib data = null;
            // Indices 0 to 13 must exist; otherwise the result is null.
            if (values.Length > 13)
            {
                data = new StiffnessRib();
                data.Id = values[0].ToInt();
                data.TypeId = GetTypeByStr(values[1]);
                data = SetThick(values[2], data, thickList);
                data = SetMat(values[3], data);
                data.Mark = GetMark(values[4].ToInt());
                data.Length = values[5].ToDouble();
                data.Height = values[6].ToDouble();
                data.X = values[7].ToDouble();
                data.Y = values[8].ToDouble();
                data.Z = values[9].ToDouble();
                // Stored raw through the setters; a zero becomes 1 only when read.
                data.WidthCut = values[10].ToDouble();
                data.HeightCut = values[11].ToDouble();
                data.UpperLeftCut = GetNewBeamEndCut(values[12]);
                data.LowerLeftCut = GetNewBeamEndCut(values[13]);
            }
            return data;
        }
        public override Dictionary<string, object> GetData()
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            this.FileName = "加劲肋";
            // Height is written as Length and Length as Width, matching the keys of the group
            // version.
            data.Add("Length", this.Height);
            data.Add("Width", this.Length);
            data.Add("Thick", this.Thick);
            // Both end cuts are read without null checks, so UpperLeftCut and LowerLeftCut must be
            // set before this call.
            data.Add("W1", this.UpperLeftCut.W1);
            data.Add("H1", this.UpperLeftCut.H);
            data.Add("W2", this.LowerLeftCut.W1);
            data.Add("H2", this.LowerLeftCut.H);
            data.Add("WidthCut", this.WidthCut);
            data.Add("HeightCut", this.HeightCut);

            return data;
        }
        #endregion
    }
}
