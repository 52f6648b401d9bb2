using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.PribeVo
{
    /// <summary>
    /// 钢筋算量公共业务数据：配筋字符串解析（如 4C25、6C25 4/2、2C25+2C22）、锚固与搭接长度、
    /// 弯曲半径与弯折差值、箍筋长度、钢筋重量和钢筋简图。查表数据取自 ProjectDeal 的各参数表。
    /// </summary>
    public class CommonBusData
    {
        #region 钢筋级别
        /// <summary>
        /// 级别符号与钢筋级别：A HPB300、B HRB335、C HRB400、D HRB500；
        /// 图纸字体中的级别符号（U+E530 起）按同一顺序对应。
        /// </summary>
        private static readonly string[,] m_Grades =
        {
            { "A", "HPB300" }, { "B", "HRB335" }, { "C", "HRB400" }, { "D", "HRB500" },
            { "\uE530", "HPB300" }, { "\uE531", "HRB335" }, { "\uE532", "HRB400" }, { "\uE533", "HRB500" },
        };

        /// <summary>
        /// 由级别符号取钢筋级别，未知符号返回空串
        /// </summary>
        public static string GetGradeByFlag(string strFlag)
        {
            for (int i = 0; i < m_Grades.GetLength(0); i++)
            {
                if (m_Grades[i, 0] == strFlag) return m_Grades[i, 1];
            }
            return "";
        }

        /// <summary>
        /// 由钢筋级别和直径取统计列名：级别符号加直径，如 HRB400、25 得 C25
        /// </summary>
        public static string GetRebarFlag(string strGrade, string strRebarDia)
        {
            string strFlag = strGrade.Length > 0 ? strGrade.Substring(0, 1) : "";
            for (int i = 0; i < m_Grades.GetLength(0); i++)
            {
                if (m_Grades[i, 1] == strGrade)
                {
                    strFlag = m_Grades[i, 0];
                    break;
                }
            }
            return strFlag + strRebarDia;
        }
        #endregion

        #region 配筋字符串解析
        // 单种配筋：根数（可无，如箍筋 C8）、级别符号、直径
        private static readonly Regex m_RebarRegex = new Regex(@"^\s*(\d*)\s*([^\d\s.@/+()]+)\s*(\d+(\.\d+)?)");

        /// <summary>
        /// 解析单种配筋，如 4C25：返回直径 25，根数 4，级别 HRB400，级别符号 C；无法解析时返回 0
        /// </summary>
        public static double GetRebarInfo(string strRebar, out int intRebarCount, out string strRebarGrade, out string strRebarChar)
        {
            intRebarCount = 0;
            strRebarGrade = "";
            strRebarChar = "";
            Match m = m_RebarRegex.Match(strRebar ?? "");
            if (!m.Success)
            {
                return 0;
            }
            intRebarCount = m.Groups[1].Value.Length > 0 ? int.Parse(m.Groups[1].Value) : 0;
            strRebarChar = m.Groups[2].Value;
            strRebarGrade = GetGradeByFlag(strRebarChar);
            if (strRebarGrade.Length == 0)
            {
                strRebarGrade = strRebarChar;
            }
            return double.Parse(m.Groups[3].Value);
        }

        /// <summary>
        /// 解析单种配筋：返回直径，输出根数和钢筋级别
        /// </summary>
        public static double GetRebarInfo(string strRebar, out int intRebarCount, out string strRebarGrade)
        {
            string strRebarChar;
            return GetRebarInfo(strRebar, out intRebarCount, out strRebarGrade, out strRebarChar);
        }

        /// <summary>
        /// 解析单种配筋：返回直径，输出根数
        /// </summary>
        public static double GetRebarDia(string strRebar, out int intRebarCount)
        {
            string strRebarGrade;
            return GetRebarInfo(strRebar, out intRebarCount, out strRebarGrade);
        }

        /// <summary>
        /// 返回钢筋级别，输出级别符号（如 C8@100 得 HRB400 和 C）
        /// </summary>
        public static string GetRebarGrade(string strRebar, out string strRebarChar)
        {
            int intRebarCount;
            string strRebarGrade;
            GetRebarInfo(strRebar, out intRebarCount, out strRebarGrade, out strRebarChar);
            return strRebarGrade;
        }

        /// <summary>
        /// 钢筋根数，“+”相连的各种配筋根数相加（如 2C25+1C22 得 3）
        /// </summary>
        public static int GetRebarCount(string strRebar)
        {
            int intSum = 0;
            foreach (string s in (strRebar ?? "").Split('+'))
            {
                int intCount;
                GetRebarDia(s, out intCount);
                intSum += intCount;
            }
            return intSum;
        }

        /// <summary>
        /// 配筋形式：
        /// 0 单种（4C25）；1 两排（6C25 4/2 或 4C25/2C22）；2 一排两种（2C25+2C22）；
        /// 3 两种两排（2C25+2C22 4/2）；4 混合（2C25+2C22/2C20）；
        /// 5 不伸入支座（6C25 6(-2)/4）；6 两种且不伸入支座（2C25+4C22(-2)/4C20）
        /// </summary>
        public static int GetRebarLayout(string strRebar)
        {
            string s = (strRebar ?? "").Trim();
            bool blnSpace = s.IndexOf(' ') > -1;
            bool blnPlus = s.IndexOf('+') > -1;
            if (s.IndexOf('(') > -1)
            {
                return blnPlus ? 6 : 5;
            }
            if (blnSpace)
            {
                return blnPlus ? 3 : 1;
            }
            if (blnPlus)
            {
                return s.IndexOf('/') > -1 ? 4 : 2;
            }
            return s.IndexOf('/') > -1 ? 1 : 0;
        }

        /// <summary>
        /// 按排拆分配筋，每排为若干（根数，直径）
        /// </summary>
        private static List<List<KeyValuePair<int, double>>> GetRebarRows(string strRebar)
        {
            List<List<KeyValuePair<int, double>>> rows = new List<List<KeyValuePair<int, double>>>();
            string s = Regex.Replace((strRebar ?? "").Trim(), @"\(-?\d+\)", "");
            string[] arrs = s.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (arrs.Length == 0)
            {
                return rows;
            }
            if (arrs.Length > 1)
            {
                // 前段给出级别和直径，后段给出各排根数：首排先排前面的配筋，其余为最后一种直径
                List<KeyValuePair<int, double>> specs = ParseSpecs(arrs[0]);
                int intUsed = 0;
                string[] counts = arrs[1].Split('/');
                for (int i = 0; i < counts.Length; i++)
                {
                    int intRowCount = int.Parse(counts[i]);
                    List<KeyValuePair<int, double>> row = new List<KeyValuePair<int, double>>();
                    if (i == 0)
                    {
                        for (int j = 0; j < specs.Count - 1 && intUsed < intRowCount; j++)
                        {
                            int n = Math.Min(specs[j].Key, intRowCount - intUsed);
                            row.Add(new KeyValuePair<int, double>(n, specs[j].Value));
                            intUsed += n;
                        }
                    }
                    int intRest = i == 0 ? intRowCount - intUsed : intRowCount;
                    if (intRest > 0)
                    {
                        row.Add(new KeyValuePair<int, double>(intRest, specs[specs.Count - 1].Value));
                    }
                    rows.Add(row);
                }
            }
            else
            {
                foreach (string strRow in arrs[0].Split('/'))
                {
                    rows.Add(ParseSpecs(strRow));
                }
            }
            return rows;
        }

        private static List<KeyValuePair<int, double>> ParseSpecs(string strRebar)
        {
            List<KeyValuePair<int, double>> specs = new List<KeyValuePair<int, double>>();
            foreach (string s in strRebar.Split('+'))
            {
                int intCount;
                double dDia = GetRebarDia(s, out intCount);
                specs.Add(new KeyValuePair<int, double>(intCount, dDia));
            }
            return specs;
        }

        /// <summary>
        /// 配筋统计：返回最大直径；输出首排根数、总根数、总面积(mm²)和首排最大直径。
        /// 如 6C25 4/2：25，4，6，6×490.87，25
        /// </summary>
        public static double GetRebarMaxDia(string strRebar, out int intFirstRowCount, out int intSum, out double dArea, out double dFirstMaxDia)
        {
            intFirstRowCount = 0;
            intSum = 0;
            dArea = 0;
            dFirstMaxDia = 0;
            double dMaxDia = 0;
            List<List<KeyValuePair<int, double>>> rows = GetRebarRows(strRebar);
            for (int i = 0; i < rows.Count; i++)
            {
                foreach (KeyValuePair<int, double> kvp in rows[i])
                {
                    intSum += kvp.Key;
                    dArea += kvp.Key * GetCircleArea(kvp.Value);
                    dMaxDia = Math.Max(dMaxDia, kvp.Value);
                    if (i == 0)
                    {
                        intFirstRowCount += kvp.Key;
                        dFirstMaxDia = Math.Max(dFirstMaxDia, kvp.Value);
                    }
                }
            }
            return dMaxDia;
        }

        /// <summary>
        /// 靠保护层一排（首排）的钢筋根数，输出该排最大直径
        /// </summary>
        public static int GetMaxRebarCout(string strRebar, out double dRebarDia)
        {
            int intFirstRowCount, intSum;
            double dArea;
            GetRebarMaxDia(strRebar, out intFirstRowCount, out intSum, out dArea, out dRebarDia);
            return intFirstRowCount;
        }
        #endregion

        #region 锚固与搭接
        /// <summary>
        /// 受拉钢筋抗震锚固长度 laE：按钢筋级别、抗震等级（一二级同表，四级及非抗震同表）和混凝土强度等级
        /// 查 ProjectDeal.DtJoinLength 得倍数，乘直径；直径大于25乘1.1，环氧树脂涂层乘1.25，滑模施工乘1.1。
        /// blnUp 为真时取上柱钢筋最大直径。
        /// </summary>
        public static double GetRebarLae(RebarData objRebar, bool blnUp)
        {
            double dRebarDia = blnUp ? objRebar.UpMaxRebarDia : objRebar.MaxRebarDia;
            int intKzdj = objRebar.Kzdj <= 2 ? 1 : (objRebar.Kzdj == 3 ? 3 : 4);
            string strConcrete = Regex.Match(objRebar.ConcreteGrade ?? "", @"\d+").Value;
            int intConcrete = strConcrete.Length > 0 ? int.Parse(strConcrete) : 30;
            // 表中没有的强度等级取最接近的一档，如 C65 取 C60
            DataRow drJoin = null;
            foreach (DataRow dr in ProjectDeal.DtJoinLength.Rows)
            {
                if (dr["RebarGrade"].ToString() != objRebar.RebarGrade || (int)dr["Kzdj"] != intKzdj)
                {
                    continue;
                }
                if (drJoin == null || Math.Abs((int)dr["ConcreteGrade"] - intConcrete) < Math.Abs((int)drJoin["ConcreteGrade"] - intConcrete))
                {
                    drJoin = dr;
                }
            }
            if (drJoin == null)
            {
                return 0;
            }
            double dLae = (int)drJoin["JoinLength"] * dRebarDia;
            if (dRebarDia > 25)
            {
                dLae *= 1.1;
            }
            if (objRebar.RebarMaterial == "环氧树脂涂层钢筋")
            {
                dLae *= 1.25;
            }
            if (GetSmooth(objRebar.BelongType) == "Yes")
            {
                dLae *= 1.1;
            }
            return Math.Round(dLae);
        }

        private static string GetSmooth(ZENTANOR.DotNetDll.MemberType belongType)
        {
            switch (belongType)
            {
                case ZENTANOR.DotNetDll.MemberType.Column:
                    return ProjectDeal.CSmooth;
                case ZENTANOR.DotNetDll.MemberType.Wall:
                    return ProjectDeal.WSmooth;
                default:
                    return ProjectDeal.BSmooth;
            }
        }

        /// <summary>
        /// 绑扎搭接长度 llE = ζl × laE，接头百分率 25％ 取1.2，50％ 取1.4，100％ 取1.6
        /// </summary>
        public static double GetRebarBindLen(string strPercent, double dLae)
        {
            double dFactor = 1.4;
            switch ((strPercent ?? "").TrimEnd('％', '%'))
            {
                case "25":
                    dFactor = 1.2;
                    break;
                case "100":
                    dFactor = 1.6;
                    break;
            }
            return Math.Round(dFactor * dLae);
        }

        /// <summary>
        /// 接头：单根长度超过定尺长度时的接头个数，及绑扎搭接时的搭接总长。
        /// intType 0 梁、1 柱、其它为墙
        /// </summary>
        public static double GetTieinLength(RebarData objRebar, int intType, out int intTieinCount)
        {
            string strFixedLen = intType == 0 ? ProjectDeal.BFixedLen : (intType == 1 ? ProjectDeal.CFixedLen : ProjectDeal.WFixedLen);
            string strPercent = intType == 0 ? ProjectDeal.BPercent : (intType == 1 ? ProjectDeal.CPercent : ProjectDeal.WPercent);
            double dFixedLen = double.Parse(strFixedLen) * 1000.0;
            intTieinCount = 0;
            if (dFixedLen > 0 && objRebar.PerLength > dFixedLen)
            {
                intTieinCount = (int)Math.Ceiling(objRebar.PerLength / dFixedLen) - 1;
            }
            if (intTieinCount == 0 || objRebar.LinkType != "绑扎搭接")
            {
                return 0;
            }
            return intTieinCount * GetRebarBindLen(strPercent, GetRebarLae(objRebar, false));
        }
        #endregion

        #region 弯曲
        /// <summary>
        /// 弯弧内直径与钢筋直径之比：HPB300 为2.5（取整为2），HRB335、HRB400 为4，
        /// HRB500 直径不大于25为6，大于25为8
        /// </summary>
        public static int GetBendRadius(RebarData objRebar)
        {
            switch (objRebar.RebarGrade)
            {
                case "HPB300":
                    return 2;
                case "HRB500":
                    return objRebar.RebarDia > 25 ? 8 : 6;
                default:
                    return 4;
            }
        }

        /// <summary>
        /// 弯折扣减值（钢筋直径的倍数），查 ProjectDeal.DtBendSubtractLen：
        /// 同一角度取不小于给定弯曲半径的最小一档，查不到为0
        /// </summary>
        public static double GetBendSubtractLen(double dBendAngle, double dBendRadius)
        {
            DataRow drFind = null;
            foreach (DataRow dr in ProjectDeal.DtBendSubtractLen.Rows)
            {
                double dRadius = (double)dr["BendRadius"];
                if ((double)dr["BendAngle"] == dBendAngle && dRadius >= dBendRadius
                    && (drFind == null || dRadius < (double)drFind["BendRadius"]))
                {
                    drFind = dr;
                }
            }
            return drFind == null ? 0 : (double)drFind["SubtractLen"];
        }
        #endregion

        #region 箍筋
        /// <summary>
        /// 箍筋单根长度：封闭箍 2×(水平段+竖直段) 加两个135°弯钩，每个弯钩 1.9d + max(10d, 75)；
        /// 单肢箍为水平段加两个弯钩
        /// </summary>
        public static double GetHoopRebarLength(RebarData objRebar)
        {
            double d = objRebar.RebarDia;
            double dHook = 1.9 * d + Math.Max(10 * d, 75);
            if (objRebar.HoopLimbCount == 1)
            {
                return objRebar.HorizontalLength + 2 * dHook;
            }
            return 2 * (objRebar.HorizontalLength + objRebar.LeftVertical) + 2 * dHook;
        }

        /// <summary>
        /// 梁内箍所跨纵筋根数 Nn，查 ProjectDeal.DtHoopRebarNn；表中没有时取2
        /// </summary>
        public static int GetHoopRebarNn(int intLimbCount, int intUpRebarCount, int intDownRebarCount)
        {
            DataRow[] drs = ProjectDeal.DtHoopRebarNn.Select("LimbCount = " + intLimbCount + " and UpRebarCount = " + intUpRebarCount + " and DownRebarCount = " + intDownRebarCount);
            return drs.Length > 0 ? (int)drs[0]["Nn"] : 2;
        }

        /// <summary>
        /// 柱内箍所跨纵筋根数 K，查 ProjectDeal.DtHoopRebarK；表中没有时取2
        /// </summary>
        public static int GetHoopRebarK(int intRebarCount, int intLimbCount)
        {
            DataRow[] drs = ProjectDeal.DtHoopRebarK.Select("RebarCount = " + intRebarCount + " and LimbCount = " + intLimbCount);
            return drs.Length > 0 ? (int)drs[0]["K"] : 2;
        }
        #endregion

        #region 重量与面积
        /// <summary>
        /// 圆面积 πd²/4
        /// </summary>
        public static double GetCircleArea(double dDia)
        {
            return Math.PI * dDia * dDia / 4;
        }

        /// <summary>
        /// 钢筋理论重量(kg/m)，查 ProjectDeal.DtRebarWeight，表中没有的直径按 0.00617d²
        /// </summary>
        public static double GetRebarUnitWeight(double dRebarDia)
        {
            foreach (DataRow dr in ProjectDeal.DtRebarWeight.Rows)
            {
                if ((double)dr["RebarDia"] == dRebarDia)
                {
                    return (double)dr["UnitWeight"];
                }
            }
            return 0.00617 * dRebarDia * dRebarDia;
        }

        /// <summary>
        /// 钢筋重量(kg)：理论重量 × 长度(mm)/1000
        /// </summary>
        public static double GetRebarWeight(double dRebarDia, double dLength)
        {
            return GetRebarUnitWeight(dRebarDia) * dLength / 1000;
        }
        #endregion

        #region 钢筋简图
        private static string Len(double dValue)
        {
            return Math.Round(dValue).ToString();
        }

        /// <summary>
        /// 按折线画钢筋简图，并在各段旁标注尺寸
        /// </summary>
        private static Image DrawRebar(PointF[] points, params KeyValuePair<PointF, string>[] labels)
        {
            Bitmap bmp = new Bitmap(160, 40);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Pen pen = new Pen(Color.Black, 2))
            using (Font font = new Font("Arial", 7))
            {
                g.Clear(Color.White);
                if (points.Length > 1)
                {
                    g.DrawLines(pen, points);
                }
                foreach (KeyValuePair<PointF, string> label in labels)
                {
                    if (!string.IsNullOrEmpty(label.Value) && label.Value != "0")
                    {
                        g.DrawString(label.Value, font, Brushes.Black, label.Key);
                    }
                }
            }
            return bmp;
        }

        /// <summary>
        /// 把配筋字符串（如 4C25）画成给定大小的图片，供表格的图片列显示
        /// </summary>
        public static Bitmap ConvertStringToBitmap(Size size, string strText)
        {
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font("Arial", 9))
            {
                g.Clear(Color.White);
                g.DrawString(strText ?? "", font, Brushes.Black, new RectangleF(0, 0, size.Width, size.Height),
                    new StringFormat { LineAlignment = StringAlignment.Center });
            }
            return bmp;
        }

        private static KeyValuePair<PointF, string> Label(float x, float y, string strText)
        {
            return new KeyValuePair<PointF, string>(new PointF(x, y), strText);
        }

        /// <summary>
        /// 纵筋：水平段，两端可有向下的弯折段
        /// </summary>
        public static Image BuildRebarImage(double dHorizontal, double dLeftVertical, double dRightVertical)
        {
            List<PointF> points = new List<PointF>();
            if (dLeftVertical > 0) points.Add(new PointF(30, 34));
            points.Add(new PointF(30, 14));
            points.Add(new PointF(130, 14));
            if (dRightVertical > 0) points.Add(new PointF(130, 34));
            return DrawRebar(points.ToArray(), Label(60, 0, Len(dHorizontal)),
                Label(0, 20, dLeftVertical > 0 ? Len(dLeftVertical) : ""), Label(132, 20, dRightVertical > 0 ? Len(dRightVertical) : ""));
        }

        /// <summary>
        /// 封闭箍
        /// </summary>
        public static Image BuildRebarImage4(string strHorizontal, string strVertical)
        {
            return DrawRebar(new PointF[] { new PointF(60, 4), new PointF(100, 4), new PointF(100, 36), new PointF(60, 36), new PointF(60, 4), new PointF(68, 12) },
                Label(64, 8, strHorizontal), Label(104, 14, strVertical));
        }

        /// <summary>
        /// 单肢箍（拉筋）
        /// </summary>
        public static Image BuildRebarImage5(string strHorizontal)
        {
            return DrawRebar(new PointF[] { new PointF(36, 28), new PointF(30, 20), new PointF(130, 20), new PointF(124, 28) },
                Label(64, 4, strHorizontal));
        }

        /// <summary>
        /// 弯起筋：水平段两端45°下弯，或一端下弯另一端直弯
        /// </summary>
        public static Image BuildRebarImage6(double dHorizontal, double dVertical, bool blnBoth)
        {
            PointF[] points = blnBoth
                ? new PointF[] { new PointF(10, 34), new PointF(30, 14), new PointF(130, 14), new PointF(150, 34) }
                : new PointF[] { new PointF(10, 34), new PointF(30, 14), new PointF(130, 14), new PointF(130, 34) };
            return DrawRebar(points, Label(60, 0, Len(dHorizontal)), Label(132, 20, blnBoth ? "" : Len(dVertical)));
        }

        /// <summary>
        /// 附加吊筋
        /// </summary>
        public static Image BuildRebarImage7(string strVertical, string strHorizontal)
        {
            return DrawRebar(new PointF[] { new PointF(10, 6), new PointF(40, 6), new PointF(60, 34), new PointF(100, 34), new PointF(120, 6), new PointF(150, 6) },
                Label(12, 10, strVertical), Label(66, 22, strHorizontal));
        }

        /// <summary>
        /// 拉筋
        /// </summary>
        public static Image BuildRebarImage8(string strHorizontal)
        {
            return DrawRebar(new PointF[] { new PointF(36, 12), new PointF(30, 20), new PointF(130, 20), new PointF(124, 28) },
                Label(64, 4, strHorizontal));
        }

        /// <summary>
        /// 角部附加筋
        /// </summary>
        public static Image BuildRebarImage9()
        {
            return DrawRebar(new PointF[] { new PointF(60, 34), new PointF(60, 8), new PointF(100, 8) });
        }

        /// <summary>
        /// 菱形箍
        /// </summary>
        public static Image BuildRebarImage10(string strHorizontal, string strVertical)
        {
            return DrawRebar(new PointF[] { new PointF(80, 2), new PointF(110, 20), new PointF(80, 38), new PointF(50, 20), new PointF(80, 2) },
                Label(112, 4, strHorizontal), Label(112, 26, strVertical));
        }

        /// <summary>
        /// 六边形箍
        /// </summary>
        public static Image BuildRebarImage11(string strHorizontal, string strLeftVertical, string strRightVertical)
        {
            return DrawRebar(new PointF[] { new PointF(60, 4), new PointF(100, 4), new PointF(115, 20), new PointF(100, 36), new PointF(60, 36), new PointF(45, 20), new PointF(60, 4) },
                Label(66, 8, strHorizontal), Label(0, 14, strLeftVertical), Label(118, 14, strRightVertical));
        }

        /// <summary>
        /// 八边形箍
        /// </summary>
        public static Image BuildRebarImage12(string strHorizontal, string strLeftVertical, string strRightVertical)
        {
            return DrawRebar(new PointF[] { new PointF(65, 2), new PointF(95, 2), new PointF(110, 12), new PointF(110, 28), new PointF(95, 38), new PointF(65, 38), new PointF(50, 28), new PointF(50, 12), new PointF(65, 2) },
                Label(68, 8, strHorizontal), Label(0, 14, strLeftVertical), Label(114, 14, strRightVertical));
        }
        #endregion
    }
}
