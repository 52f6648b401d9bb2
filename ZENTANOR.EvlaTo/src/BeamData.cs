/*
 * Holds the data for one beam as private fields behind get/set properties, with no other logic.
 * Several setters change the value before storing it. Lengths and sizes (Width, Height, Span,
 * BeamStrideLen, Radius, both seat widths, HangHeight) are rounded to whole numbers. StartAngle
 * and EndAngle keep six decimals. HeightLower and Bulge are stored as given. Rebar descriptions,
 * overhang lengths and point coordinates are kept as strings, and nothing here parses or checks
 * them.
 */
using System;

namespace ZENTANOR.EvlaTo
{
    /**@brief 梁数据
     **/
    public class BeamData : BasicData
    {
        private string m_LabelType = "";//标签类型
        /// <summary>
        /// A new object reports one span (m_BeamStride = 1) but span number 0 (m_StrideNo), so the
        /// two defaults do not describe the same span.
        /// </summary>
        private int m_BeamStride = 1;//跨数
        private double m_Width = 0.0;//截面宽度
        private double m_Height = 0.0;//截面高度
        /// <summary>
        /// Unlike m_Height, this field is never rounded: the HeightLower setter stores its input
        /// unchanged.
        /// </summary>
        private double m_HeightLower = 0.0;//下截面高度
        private string m_UpRebar = "";//上部实配钢筋
        private string m_SeatThroughRebar = "";//座直通筋
        private string m_DownRebar = "";//下部实配钢筋
        private string m_ShelfRebar = "";//架立筋
        private string m_WaistRebar = "";//腰筋
        private int m_StrideNo = 0;//跨号1 跨号2 跨号3

        /// <summary>
        /// Overhang lengths are text that defaults to "0" rather than an empty string, so callers
        /// that parse them get zero on an untouched object.
        /// </summary>
        private string m_LeftHang = "0";//左悬挑长度
        private string m_RightHang = "0";//右悬挑长度
        private double m_Span = 0.0;//净跨
        private string m_BeamState = "";//梁状态
        private double m_BeamStrideLen = 0.0;//梁跨长
        private double m_Radius = 0.0;//半径
        private double m_StartAngle = 0.0;//开始角度
        private double m_EndAngle = 0.0;//结束角度
        private string m_CenterPt = "";//圆弧中心
        private string m_ptStart = "";//起点
        private string m_ptEnd = "";//终点
        /// <summary>
        /// Bulge is the one arc value that keeps full precision: its setter does not round, while
        /// the angle setters do.
        /// </summary>
        private double m_dBulge = 0.0;//参数
        private string m_LeftRebar = "";//左节点下部实配钢筋
        private string m_RightRebar = "";//右节点下部实配钢筋
        private string m_AddSuspendRebar = "";//附加吊筋
        private string m_AddHoopRebar = "";//箍筋
        private string m_LBeamSerialNo = "";//悬排梁编号
        private double m_LeftSeatWidth=0.0;//（左端）支座宽度
        private double m_RightSeatWidth=0.0;//（右端）支座宽度
        /// <summary>
        /// The flag is an int, not a bool. The setter accepts any integer, so the 0/1 meaning is
        /// only a convention.
        /// </summary>
        private int m_IsHang = 0;//是否悬挑梁 0代表false 1代表true
        private double m_HangHeight = 0.0;//悬挑梁高度 等效高度（三角形） 梯形为下面标高

        /**@brief 标签类型
        */
        public string LabelType
        {
            get { return m_LabelType; }
            set { m_LabelType = value; }
        }

        /**@brief 跨数
        */
        public int BeamStride
        {
            get { return m_BeamStride; }
            set { m_BeamStride = value; }
        }

        /**@brief 截面宽度
        */
        public double Width
        {
            get { return m_Width; }
            // Math.Round with no mode rounds halves to even, so 250.5 is stored as 250 and 251.5
            // as 252. The getter returns the rounded value, so a read can differ from the value
            // just set.
            set { m_Width = Math.Round(value); }//四舍五入
        }

        /**@brief 截面高度
        */
        public double Height
        {
            get { return m_Height; }
            set { m_Height = Math.Round(value); }
        }

        /**@brief 下截面高度
        */
        public double HeightLower
        {
            get { return m_HeightLower; }
            // No rounding here, so 450.7 reads back as 450.7, while Height would return 451.
            set { m_HeightLower = value; }
        }

        /**@brief 上部实配钢筋
        */
        public string UpThroughRebar
        {
            // UpThroughRebar reads and writes m_UpRebar; the property and field names differ.
            get { return m_UpRebar; }
            set { m_UpRebar = value; }
        }

        /**@brief 座直通筋
        */
        public string SeatThroughRebar
        {
            get { return m_SeatThroughRebar; }
            set { m_SeatThroughRebar = value; }
        }

        /**@brief 下部实配钢筋
        */
        public string DownRebar
        {
            get { return m_DownRebar; }
            set { m_DownRebar = value; }
        }

        /**@brief 架立筋
        */
        public string ShelfRebar
        {
            get { return m_ShelfRebar; }
            set { m_ShelfRebar = value; }
        }

        /**@brief 腰筋
        */
        public string WaistRebar
        {
            get { return m_WaistRebar; }
            set { m_WaistRebar = value; }
        }

        /**@brief 左悬挑长度
        */
        public string LeftHang
        {
            get { return m_LeftHang; }
            set { m_LeftHang = value; }
        }

        /**@brief 右悬挑长度
        */
        public string RightHang
        {
            get { return m_RightHang; }
            set { m_RightHang = value; }
        }

        /**@brief 跨号1 跨号2 跨号3
        */
        public int StrideNo
        {
            get { return m_StrideNo; }
            set { m_StrideNo = value; }
        }

        /**@brief 净跨
        */
        public double Span
        {
            get { return m_Span; }
            // Net span uses the same whole-number rounding as Width, so 5999.6 is stored as 6000.
            set { m_Span = Math.Round(value); }
        }

        /**@brief 梁状态
        */
        public string BeamState
        {
            get { return m_BeamState; }
            set { m_BeamState = value; }
        }

        /**@brief 梁跨长
        */
        public double BeamStrideLen
        {
            get { return m_BeamStrideLen; }
            set { m_BeamStrideLen = Math.Round(value); }
        }

        /**@brief 半径
        */
        public double Radius
        {
            get { return m_Radius; }
            set { m_Radius = Math.Round(value); }//四舍五入
        }

        /**@brief 开始角度
        */
        public double StartAngle
        {
            get { return m_StartAngle; }
            // The angle keeps six decimals, so 0.78539816 is stored as 0.785398. Halves at the
            // sixth decimal round to even.
            set { m_StartAngle = Math.Round(value, 6); }
        }

        /**@brief 结束角度
        */
        public double EndAngle
        {
            get { return m_EndAngle; }
            set { m_EndAngle = Math.Round(value, 6); }
        }

        /**@brief 圆弧中心
        */
        public string CenterPt
        {
            // The arc centre, like Start and End, is an unparsed string whose format is neither
            // defined nor checked in this class.
            get { return m_CenterPt; }
            set { m_CenterPt = value; }
        }

        /**@brief 起点
        */
        public string Start
        {
            get { return m_ptStart; }
            set { m_ptStart = value; }
        }

        /**@brief 终点
        */
        public string End
        {
            get { return m_ptEnd; }
            set { m_ptEnd = value; }
        }

        /**@brief 参数
        */
        public double Bulge
        {
            get { return m_dBulge; }
            // Stored exactly as passed, with no rounding and no range check.
            set { m_dBulge = value; }
        }

        /**@brief 左节点下部实配钢筋
        */
        public string SeatLeftRebar
        {
            // SeatLeftRebar maps to m_LeftRebar, and SeatRightRebar maps to m_RightRebar, so the
            // "Seat" prefix appears only in the property names.
            get { return m_LeftRebar; }
            set { m_LeftRebar = value; }
        }

        /**@brief 右节点下部实配钢筋
        */
        public string SeatRightRebar
        {
            get { return m_RightRebar; }
            set { m_RightRebar = value; }
        }

        /**@brief 附加吊筋
        */
        public string AddSuspendRebar
        {
            get { return m_AddSuspendRebar; }
            set { m_AddSuspendRebar = value; }
        }

        /**@brief 箍筋
        */
        public string AddHoopRebar
        {
            get { return m_AddHoopRebar; }
            set { m_AddHoopRebar = value; }
        }

        /**@brief 悬排梁编号
        */
        public string LBeamSerialNo
        {
            get { return m_LBeamSerialNo; }
            set { m_LBeamSerialNo = value; }
        }

        /**@brief  （左端）支座宽度
        */
        public double LeftSeatWidth
        {
            get { return m_LeftSeatWidth; }
            // Both seat widths are rounded to whole numbers, as Width is, so 299.5 becomes 300 and
            // 300.5 also becomes 300.
            set { m_LeftSeatWidth = Math.Round(value); }
        }

        /**@brief （右端）支座宽度
        */
        public double RightSeatWidth
        {
            get { return m_RightSeatWidth; }
            set { m_RightSeatWidth = Math.Round(value); }
        }

        /**@brief 是否悬挑梁  0代表false 1代表true
        */
        public int IsHang
        {
            get { return m_IsHang; }
            // The setter accepts any integer, so a value other than 0 or 1 is stored unchanged.
            set { m_IsHang = value; }
        }

        /**@brief 悬挑梁高度   等效高度（三角形） 梯形为下面标高
        */
        public double HangHeight
        {
            get { return m_HangHeight; }
            // HangHeight is rounded to a whole number, as the other lengths are, even though it
            // may also stand for a lower elevation.
            set { m_HangHeight = Math.Round(value); }
        }

    }
}
