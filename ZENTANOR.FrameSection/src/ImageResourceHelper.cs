/*
 * Maps a section-type label to a picture from the project resources, as an extension method on
 * string. A single switch picks the picture. Several labels often share one image, usually a steel
 * profile name and the same name with "柱" appended. The result is the resource image, or null when
 * the label matches no case.
 */
using System;
using System.Drawing;

namespace ZENTANOR.FrameSection
{
    public static class ImageResourceHelper
    {
        /// <summary>
        /// Section-Old截面类型图片封装
        /// </summary>
        /// <param name="strCnValue">截面类型</param>
        /// <returns>截面类型图片</returns>
        public static Image GetImage(this string strCnValue)
        {
            // Stays null unless a case assigns it. The default branch therefore returns null for
            // any label not listed.
            Image img = null;
            String Name = strCnValue;
            // String switch matching is exact and case-sensitive, with no trimming. A null label
            // matches no case and reaches the default branch.
            switch (Name)
            {
                case "矩形":
                    img = Properties.Resources.A1JuXing;
                    break;
                case "圆形":
                    img = Properties.Resources.A2YuanXing;
                    break;
                // The three polygon labels share one picture. This matches ColumnSection, where a
                // polygon becomes either a hexagon or an octagon.
                case "多边形":
                case "六边形":
                case "八边形":
                    img = Properties.Resources.A3DuoBianXing;
                    break;
                case "工形":
                    img = Properties.Resources.A4GongXing;
                    break;
                case "槽形":
                    img = Properties.Resources.A5YouAaoXing;
                    break;
                case "L形":
                    img = Properties.Resources.A7LXing;
                    break;
                case "T形":
                    img = Properties.Resources.A8TXing;
                    break;
                case "十形":
                    img = Properties.Resources.A6ShiXing;
                    break;
                case "箱形":
                    img = Properties.Resources.A9XiangXing;
                    break;
                case "环形":
                    img = Properties.Resources.A10HuanXing;
                    break;
                // The brackets and the space are part of the label and must match character for
                // character.
                case "[ ]形":
                    img = Properties.Resources.A11ShuangKuohaoXing;
                    break;
                case "交叉工形":
                    img = Properties.Resources.A12JiaoChaXing;
                    break;
                case "梯形":
                    img = Properties.Resources.A13TiXing;
                    break;
                //柱钢型组合截面
                case "圆形钢管砼":
                    img = Properties.Resources.B1YuanXingGangGuanZhui;
                    break;
                case "箱形钢管砼":
                    img = Properties.Resources.B2XiangXingGangGuanZhui;
                    break;
                case "矩形砼内圆形钢管":
                    img = Properties.Resources.B3JuXingShuangNeiYuanXingGuan;
                    break;
                // Two labels, one with a trailing "柱" and one without, map to the same image. Most
                // steel cases below follow the same pairing.
                case "矩形砼内工形钢":
                case "矩形砼内工形钢柱":
                    img = Properties.Resources.B4JuXingShuanNeiGongZiGang;
                    break;
                case "矩形砼内箱形钢":
                case "矩形砼内箱形钢柱":
                    img = Properties.Resources.B5JuXingShuangNeiXiangXingGang;
                    break;
                case "矩形砼内交叉工字钢":
                    img = Properties.Resources.B6JuXingShuangNeiJiaoChaGongZiGang;
                    break;
                case "圆形砼内圆形钢管":
                    img = Properties.Resources.B7YuanXingShuangNeiYuanXingGangGuan;
                    break;
                case "圆形砼内工字钢":
                    img = Properties.Resources.B8YuanXingShuangNeiGongZiGang;
                    break;
                case "圆形砼内交叉工字钢":
                    img = Properties.Resources.B9YuanXingShuangNeiJiaoChaGongZiGang;
                    break;
                //钢柱标准截面轮廓            
                case "热轧轻型工字钢":
                case "热轧普通工字钢":
                case "热轧普通工字钢柱":
                case "热轧轻型工字钢柱":
                    img = Properties.Resources.GShape;
                    break;
                case "热轧宽翼缘H型钢":
                case "热轧窄翼缘H型钢":
                case "热轧宽翼缘H型钢柱":
                case "热轧窄翼缘H型钢柱":
                    img = Properties.Resources.HShape;
                    break;
                case "热轧普通焊接H型钢":
                case "热轧轻型焊接H型钢":
                case "热轧普通焊接H型钢柱":
                case "热轧轻型焊接H型钢柱":
                    img = Properties.Resources.HJCut;
                    break;
                case "T型钢":
                case "T型钢柱":
                    img = Properties.Resources.TCutSteel;
                    break;
                case "冷弯薄壁卷边Z型钢":
                case "冷弯薄壁卷边Z型钢柱":
                    img = Properties.Resources.JBZShape;
                    break;
                case "冷弯薄壁斜卷边Z型钢":
                case "冷弯薄壁斜卷边Z型钢柱":
                    // Assigning through a local has the same effect as assigning img directly.
                    Image image =  Properties.Resources.XJBZShape;
                    img = image;
                    break;
                case "热轧无缝钢管":
                case "热轧无缝钢管柱":
                case "焊接钢管":
                case "焊接钢管柱":
                case "冷弯焊接薄壁圆钢管":
                case "冷弯焊接薄壁圆钢管柱":
                    img = Properties.Resources.Circle;
                    break;
                // Label order within a group has no effect, since any listed label selects the
                // same image.
                case "冷弯薄壁方钢管柱":
                case "冷弯薄壁方钢管":
                    img = Properties.Resources.LwFS;
                    break;
                case "热轧普通槽钢":
                case "热轧轻型槽钢":
                case "热轧普通槽钢柱":
                case "热轧轻型槽钢柱":
                    img = Properties.Resources.CShape;
                    break;
                case "冷弯薄壁槽钢":
                case "冷弯薄壁槽钢柱":
                    img = Properties.Resources.LwC;
                    break;
                case "冷弯薄壁卷边槽钢":
                case "冷弯薄壁卷边槽钢柱":
                    img = Properties.Resources.JBCShape;
                    break;
                case "热轧等边角钢":
                case "热轧等边角钢柱":
                    img = Properties.Resources.EqlAngle;
                    break;
                case "热轧不等边角钢":
                case "热轧不等边角钢柱":
                    img = Properties.Resources.NEqlAngel;
                    break;
                case "冷弯薄壁等边角钢":
                case "冷弯薄壁等边角钢柱":
                    img = Properties.Resources.LwDB;
                    break;
                case "冷弯卷边等边角钢":
                case "冷弯卷边等边角钢柱":
                    img = Properties.Resources.JBAngleShape;
                    break;
                //钢柱组合截面型钢
                case "热轧等边角钢组合":
                case "热轧等边双角钢柱":
                    img = Properties.Resources.AngleCombine;
                    break;
                case "热轧不等边角钢长边组合":
                case "热轧不等边角钢柱长边组合":
                    img = Properties.Resources.AngleLCombine;
                    break;
                case "热轧不等边角钢短边组合":
                case "热轧不等边角钢柱短边组合":
                    img = Properties.Resources.AngleSCombine;
                    break;
                case "热轧等边角钢十字组合":
                case "热轧等边角钢柱十字组合":
                    img = Properties.Resources.AngleCrossCombine;
                    break;
                // "][" and "[]" are literal parts of the labels, and they select different images
                // in this case and the next.
                case "热轧普通槽钢][组合":
                case "热轧轻型槽钢][组合":
                case "热轧普通槽钢柱][组合":
                case "热轧轻型槽钢柱][组合":
                    img = Properties.Resources.Ccombine;
                    break;
                case "热轧普通槽钢[]组合":
                case "热轧轻型槽钢[]组合":
                case "热轧普通槽钢柱[]组合":
                case "热轧轻型槽钢柱[]组合":
                    img = Properties.Resources.Ccombine1;
                    break;
                // These two welded profiles have only a column form of the label.
                case "焊接槽型钢柱":
                    img = Properties.Resources.HJCSteel;
                    break;
                case "焊接工字钢柱":
                    img = Properties.Resources.HJGSteel;
                    break;
                default:
                    img = null;
                    break;
            }
            return img;
        }
    }
}
