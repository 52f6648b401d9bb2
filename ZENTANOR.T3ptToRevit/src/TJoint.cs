/*
 * Turns split rows of joint component data into typed objects, and turns those objects into named
 * parameter maps. Each subclass's NewData reads a fixed column layout and returns null when the
 * row has too few fields. The layout is Id and type, then thickness, material and mark for plates,
 * then shape-specific values. The protected static helpers in JointBase parse the shared column
 * formats: '#'-joined thickness, material and end-cut fields, space-separated coordinates and type
 * names. A thickness field can name an entry in a FileThickData list. FileName is assigned only
 * inside the GetData overrides of the ring stiffener and the foot boot plate.
 */
using System;
using System.Collections.Generic;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;
using System.Windows.Forms;
namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 节点部件基础类，所有节点部件在此类继承
    /// </summary>
    public class JointBase
    {
        public int Id { get; set; }
        /// <summary>
        /// 部件类型
        /// </summary>
        public JointType TypeId { get; set; }
        public int GroupId { get; set; }
        /// <summary>
        /// 部件偏移
        /// </summary>
        public ZentanorXYZ TranslateFrom { get; set; }
        /// <summary>
        /// 水平角度
        /// </summary>
        public double HeadingAngle { get; set; }
        /// <summary>
        /// 垂直角度
        /// </summary>
        public double PitchAngle { get; set; }
        /// <summary>
        /// 部件旋转角度
        /// </summary>
        public double BankAngle { get; set; }
        /// <summary>
        /// 部件标记
        /// </summary>
        public EJointNodeComponentMark Mark { get; set; }
        /// <summary>
        /// 部件名称
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 创建一个新的对象
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public virtual JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            // The base factory ignores its arguments and returns an empty component. Each concrete
            // component overrides it with its own column layout.
            return new JointBase();
        }
        /// <summary>
        /// 获取部件信息
        /// </summary>
        /// <returns></returns>
        public virtual Dictionary<string, object> GetData()
        {
            // Components that don't override this yield an empty parameter map.
            return new Dictionary<string, object>();
        }
        /// <summary>
        /// 根据字符串返回类型
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        protected static JointType GetTypeByStr(string str)
        {
            JointType type;
            // The text is trimmed and upper-cased before parsing, so " boltgroup " matches.
            // Enum.TryParse also accepts a numeric string. A null str throws
            // NullReferenceException at Trim.
            if (!Enum.TryParse(str.Trim().ToUpper(), out type))
            {
                // Any name that doesn't parse falls back to BOLTGROUP rather than failing the row.
                type = JointType.BOLTGROUP;
            }
            return type;
        }
        /// <summary>
        /// 根据int值返回部件标记
        /// </summary>
        /// <param name="mark"></param>
        /// <returns></returns>
        protected static EJointNodeComponentMark GetMark(int mark)
        {
            // A plain cast with no range check, so an int outside the enum's named values passes
            // through unchanged.
            return (EJointNodeComponentMark)mark;
        }
        /// <summary>
        /// 根据字符串返回端部切角信息
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected static SBeamEndCut GetNewBeamEndCut(string value)
        {
            SBeamEndCut cut = new SBeamEndCut();
            // RemoveEmptyEntries drops empty pieces, so "0##5#..." yields fewer pieces and then
            // fails the six-field check below.
            string[] valuesCut = value.Split("#".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // Anything other than exactly six pieces leaves the cut at its default values. The
            // piece order is shape, W1, W2, W3, H, radius.
            if (valuesCut.Length == 6)
            {
                cut.CutShape = valuesCut[0].ToInt();
                cut.W1 = valuesCut[1].ToDouble();
                cut.W2 = valuesCut[2].ToDouble();
                cut.W3 = valuesCut[3].ToDouble();
                cut.H = valuesCut[4].ToDouble();
                if (cut.CutShape.Equals(0))//如果是矩形
                {
                    // For shape 0 the sixth piece is read for its count but its value is ignored.
                    // For example, "0#100#0#0#50#20" gives W1 100, H 50 and ArcRadius 40, not 20.
                    cut.ArcRadius = 40;
                }
                else
                {
                    cut.ArcRadius = valuesCut[5].ToDouble();
                }
            }
            return cut;
        }
        /// <summary>
        /// 设置厚度
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="data"></param>
        protected static T SetThick<T>(string value, T data, List<FileThickData> thickList) where T : JointBoard
        {
            string valuet = value;
            // A thickness field containing '#' is a library reference whose first piece is the
            // library Id. Without '#' it is a literal number.
            int thick = valuet.IndexOf("#");
            if (thick != -1)//如果有钢板库的ID存在
            {
                string[] thickstr = valuet.Split('#');
                if (thickstr.Length > 1)//存在
                {
                    // ThickID is set even when the list holds no entry with that Id. In that case
                    // Thick keeps its default.
                    data.ThickID = thickstr[0].ToInt();
                    // thickList is only used on this branch. A null list here throws
                    // NullReferenceException at Find, while literal thickness values don't need
                    // the list.
                    FileThickData dataThick = thickList.Find(p => p.Id.Equals(data.ThickID));
                    if (dataThick != null)
                    {
                        // The library value passes through FileThickData.Thick, so a library entry
                        // of 0 arrives here as 10.
                        data.Thick = dataThick.Thick;
                    }
                }
            }
            else
            {
                // Every 'm' is removed, so "12mm" becomes "12" and sets Thick to 12.
                valuet = valuet.Replace("m", "");
                // An empty field, such as "mm" after stripping, leaves thick at 0, which reads
                // back as 20.
                if (!string.IsNullOrEmpty(valuet))
                {
                    data.Thick = valuet.ToDouble();
                }
            }
            return data;
        }
        /// <summary>
        /// 设置材质
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        protected static T SetMat<T>(string value, T data) where T : JointBoard
        {
            string valuet = value;
            string[] valuessppt = valuet.Split('#');
            // Only "id#..." text sets MatID. A field without '#' splits into one piece and leaves
            // MatID at 0.
            if (valuessppt.Length > 1)//存在
            {
                data.MatID = valuessppt[0].ToInt();
            }
            return data;
        }
        /// <summary>
        /// 根据坐标字符串返回类型
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        protected static ZentanorXYZ GetXYZByStr(string str)
        {
            ZentanorXYZ point = new ZentanorXYZ(0, 0, 0);
            // The text is split on spaces with empty pieces dropped, so repeated spaces between
            // numbers are allowed.
            string[] values = str.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // With fewer than two numbers the point stays at the origin. With exactly two numbers
            // z stays 0, so "10 20" gives (10, 20, 0).
            if (values.Length >= 2)
            {
                point.x = values[0].ToDouble();
                point.y = values[1].ToDouble();
            }
            if (values.Length >= 3)
            {
                point.z = values[2].ToDouble();
            }
            return point;
        }
        /// <summary>
        /// 根据字符串返回类型
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        protected static BotBoardShape GetBotBoardShape(string str)
        {
            // Only null, empty or a trimmed "矩形" gives the rectangular shape. Every other string,
            // including unknown text, gives the circle.
            if (string.IsNullOrEmpty(str) || str.Trim().Equals("矩形"))
            {
                return BotBoardShape.EBBS_Retange;
            }
            return BotBoardShape.EBBS_Circle;
        }
    }
    // <summary>
    // 基础板类
    // </summary>
    public class JointBoard : JointBase
    {
        /// <summary>
        /// 厚度ID
        /// </summary>
        public int ThickID { get; set; }
        private double thick;
        /// <summary>
        /// 厚度
        /// </summary>
        public double Thick 
        { 
            get 
            {
                // Same zero-means-default rule as FileThickData, but the default here is 20. A
                // plate whose thickness was never set, or set to 0, reads as 20.
                return thick.Equals(0) ? 20 : thick; 
            }
            set
            { 
                thick = value; 
            } 
        }
        /// <summary>
        /// 材料
        /// </summary>
        public int MatID { get; set; }
    }

    /// <summary>
    /// 环形加劲肋
    /// </summary>
    public class RingStiffnessBoard : JointBoard
    {
        /// <summary>
        /// 构建一个新的对象
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            RingStiffnessBoard data = null;
            // At least seven fields are needed: Id, type, thickness, material, mark, inner radius
            // and outer radius. Shorter rows return null.
            if (values.Length > 6)
            {
                data = new RingStiffnessBoard();
                data.Id = values[0].ToInt();
                data.TypeId = GetTypeByStr(values[1]);
                // SetThick and SetMat change data in place and return the same object. The
                // reassignment keeps the concrete type for the next call.
                data = SetThick(values[2], data, thickList);
                data = SetMat(values[3], data);
                data.Mark = GetMark(values[4].ToInt());

                data.RadiusIn = values[5].ToDouble();//圆环内径
                data.RadiusOut = values[6].ToDouble();//圆环外径
            }
            return data;
        }
        /// <summary>
        /// 获取部件信息
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, object> GetData()
        {
            Dictionary<string,object> DataDic = new Dictionary<string,object>();
            // GetData writes FileName, so FileName holds this label only after GetData has run.
            FileName = "环形加劲肋";
            // "r1" carries the outer radius and "r2" the inner radius, which is the reverse of the
            // column order in NewData.
            DataDic.Add("r1", RadiusOut);
            DataDic.Add("r2", RadiusIn);
            return DataDic;
        }
        /// <summary>
        /// 圆环内径
        /// </summary> 
        public double RadiusIn { get; set; }
        /// <summary>
        /// 圆环外径
        /// </summary>
        public double RadiusOut { get; set; }
    }

    /// <summary>
    /// 柱梁翼板类
    /// </summary>
    public class ColumnFlangeBoard : JointBoard
    {
        /// <summary>
        /// 构建一个新的对象
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            ColumnFlangeBoard data = null;
            // At least eleven fields are needed: the five common plate columns, then three
            // heights, top and bottom widths, and the taper offset.
            if (values.Length > 10)
            {
                data = new ColumnFlangeBoard();
                data.Id = values[0].ToInt();
                data.TypeId = GetTypeByStr(values[1]);
                data = SetThick(values[2], data, thickList);
                data = SetMat(values[3], data);
                data.Mark = GetMark(values[4].ToInt());

                data.Height1 = values[5].ToDouble();
                data.Height2 = values[6].ToDouble();
                data.Height3 = values[7].ToDouble();
                data.WidthTop = values[8].ToDouble();
                data.WidthBotton = values[9].ToDouble();
                data.TaperedOffset = values[10].ToDouble();
            }
            return data;
        }

        /// <summary>
        /// 第一段高度
        /// </summary>
        public double Height1 { get; set; }
        /// <summary>
        /// 第二段高度
        /// </summary>
        public double Height2 { get; set; }
        /// <summary>
        /// 第三段高度
        /// </summary>
        public double Height3 { get; set; }
        /// <summary>
        /// 上宽度
        /// </summary>
        public double WidthTop { get; set; }
        /// <summary>
        /// 下宽度
        /// </summary>
        public double WidthBotton { get; set; }
        /// <summary>
        /// 弧度起始
        /// </summary>
        public double TaperedOffset { get; set; }
    }

    /// <summary>
    /// 柱脚靴板类
    /// </summary>
    public class ColumnFootBootBoard : JointBoard
    {
        /// <summary>
        /// 构建一个新的对象
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            ColumnFootBootBoard data = null;
            // At least nine fields are needed: the five common plate columns, height, length, and
            // the two corner cut strings.
            if (values.Length > 8)
            {
                data = new ColumnFootBootBoard();
                data.Id = values[0].ToInt();
                data.TypeId = GetTypeByStr(values[1]);
                data = SetThick(values[2], data, thickList);
                data = SetMat(values[3], data);
                data.Mark = GetMark(values[4].ToInt());

                data.Height = values[5].ToDouble();
                data.Length = values[6].ToDouble();

                // A cut string that isn't exactly six '#' pieces gives a default cut, and the row
                // is still accepted.
                data.UpperLeftCut = GetNewBeamEndCut(values[7]);//柱上端左侧切角信息 参数为：切口类型#Width#TopWidth#BotWidth#Height#circleR
                data.UpperRightCut = GetNewBeamEndCut(values[8]);//柱上端右侧切角信息 参数为：切口类型#Width#TopWidth#BotWidth#Height#circleR
            }
            return data;
        }
        /// <summary>
        /// 获取构件信息
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, object> GetData()
        {
            Dictionary<string, object> DataDic = new Dictionary<string, object>();
            FileName = "柱脚靴板";
            // The parameter names are swapped relative to the properties: "Width" carries Length
            // and "Length" carries Height.
            DataDic.Add("Width", Length);
            DataDic.Add("Length", Height);
            DataDic.Add("Thick", Thick);

            // From each corner cut only W1 and H are passed on. W2, W3, CutShape and ArcRadius are
            // not included in the map.
            DataDic.Add("W1", UpperLeftCut.W1);
            DataDic.Add("H1", UpperLeftCut.H);
            DataDic.Add("W2", UpperRightCut.W1);
            DataDic.Add("H2", UpperRightCut.H);
            return DataDic;
        }
        /// <summary>
        /// 钢板高度
        /// </summary>
        public double Height { get; set; }
        /// <summary>
        /// 钢板长度
        /// </summary>
        public double Length { get; set; }
        /// <summary>
        /// 左上角部件
        /// </summary>
        public SBeamEndCut UpperLeftCut { get; set; }
        /// <summary>
        /// 右上角部件
        /// </summary>
        public SBeamEndCut UpperRightCut { get; set; }

    }
    /// <summary>
    /// 螺美ID
    /// </summary>
    public class BoltNut : JointBase
    {
        /// <summary>
        /// 构建一个新的对象
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            BoltNut data = null;
            // A bolt nut has no thickness, material or mark columns. After Id and type come bolt
            // Id, view direction, rotation, scale and three sizes, so at least nine fields are
            // needed.
            if (values.Length > 8)
            {
                data = new BoltNut();
                data.Id = values[0].ToInt();
                data.TypeId = GetTypeByStr(values[1]);
                data.BoltId = values[2].ToInt();//螺栓ID
                data.ViewAngle = values[3].ToInt();//螺母的方向
                data.RotateAngle = values[4].ToDouble();//角度
                data.Scale = values[5].ToDouble();//比例
                data.BoltNute = values[6].ToDouble();//螺母直径
                data.BoltNutM = values[7].ToDouble();//螺母厚度
                data.BoltNutD = values[8].ToDouble();//垫片直径
            }
            return data;
        }

        /// <summary>
        /// 螺栓ID
        /// </summary>
        public int BoltId { get; set; }
        /// <summary>
        /// 螺母的方向
        /// </summary>
        public int ViewAngle { get; set; }
        /// <summary>
        /// 角度
        /// </summary>
        public double RotateAngle { get; set; }
        /// <summary>
        /// 比例
        /// </summary>
        public double Scale { get; set; }
        /// <summary>
        /// 螺母直径
        /// </summary>
        public double BoltNute { get; set; }
        /// <summary>
        /// 螺母厚度
        /// </summary>
        public double BoltNutM { get; set; }
        /// <summary>
        /// 垫片直径
        /// </summary>
        public double BoltNutD { get; set; }
    }

}
