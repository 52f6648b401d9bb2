/*
 * Static GDI+ helpers for drawing reference shapes onto a PictureBox preview. GetGI replaces the
 * box's image with a blank bitmap of the box's current size and hands back a Graphics bound to
 * that bitmap. The Draw methods take that Graphics and paint with fixed stock pens. The geometry
 * helpers do no drawing: they rotate points with a Matrix, measure distances, pick the nearest
 * point and intersect lines. RotatePoint uses the GDI+ convention, where positive degrees turn
 * clockwise on screen because y grows downward; DrawArc and DrawLine negate their angles so
 * positive values turn counterclockwise. The class keeps no state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZENTANOR.DotNetDll
{
    public class DrawOperate
    {
        /// <summary>
        /// 获取GI
        /// </summary>
        /// <param name="picPreview">显示图片的PictureBox名称</param>
        /// <param name="backColor">背景色</param>
        /// <returns>返回的GI</returns>
        public static System.Drawing.Graphics GetGI(PictureBox picPreview, Color backColor)
        {
            //释放掉 PictureBox 的 Image,Image 对象将占用系统资源，所以需要释放。
            if(picPreview.Image!=null)
            {
                // The old image is disposed before it is replaced so its bitmap memory is
                // released, and taken off the box, which keeps no image if Bitmap throws below.
                // Any other reference to it becomes unusable.
                picPreview.Image.Dispose();
                picPreview.Image = null;
            }
            // Bitmap throws if the box has zero width or height, so a collapsed control cannot get
            // a canvas.
            Image img = new Bitmap(picPreview.Width,picPreview.Height);
            Graphics gi = Graphics.FromImage(img); 
            // The image is cleared before it is assigned, so the box never shows an uninitialised
            // bitmap. The returned Graphics keeps drawing into this same bitmap after it is set on
            // the box.
            gi.Clear(backColor);

            picPreview.Image = img;
            return gi;
        }


        /// <summary>
        /// 求正方形矩形坐标(图像的显示区域)
        /// </summary>
        /// <param name="fImgWidth">图像的宽度(pixel)</param>
        /// <param name="fImgHeight">图像的高度(pixel)</param>
        /// <param name="fBorderPercent">空白的百分比数</param>
        public static RectangleF GetImageArea(float fImgWidth, float fImgHeight, float fBorderPercent)
        {
            // Above 0.5 the factor 1 - 2 * border would be negative, so the border falls back to
            // 10%. At exactly 0.5 the square shrinks to zero size.
            if(fBorderPercent > 0.5)  //空白百分比数有点大了
            {
                fBorderPercent = 0.1f;
            }
            RectangleF rect = new RectangleF();
            // The square is sized from the shorter side and centred along the longer one. For
            // 200x100 with a 0.1 border: Y = 10, X = 10 + 50 = 60, and the side is 80.
            if(fImgWidth > fImgHeight)
            {
                rect.Y = fImgHeight * fBorderPercent;
                rect.X = fImgHeight * fBorderPercent + (fImgWidth - fImgHeight) / 2;
                rect.Width = fImgHeight * (1-fBorderPercent*2);
                rect.Height = fImgHeight * (1-fBorderPercent*2);
            }
            else
            {
                rect.X = fImgWidth * fBorderPercent;
                rect.Y = fImgWidth * fBorderPercent + (fImgHeight - fImgWidth) / 2;
                rect.Width = fImgWidth * (1-fBorderPercent*2);
                rect.Height = fImgWidth * (1-fBorderPercent*2);
            }
            return rect;
        }


        /// <summary>
        /// 距离计算
        /// </summary>
        public static double GetDistance(PointF pt1, PointF pt2)
        {
            // The difference is widened to double before squaring, so the sum is taken in double
            // precision.
            double len1 = pt1.X - pt2.X;
            double len2 = pt1.Y - pt2.Y;
            return Math.Sqrt(len1 * len1 + len2 * len2);
        }


        /// <summary>
        /// 画圆弧
        /// </summary>
        /// <param name="fRadius">Radius半径</param>
        /// <param name="center">圆点位置的中心点</param>
        /// <param name="fStartAngle">开始的角度</param>
        /// <param name="fSweepAngle">扫描的角度</param>
        public static void DrawArc(Graphics gi, float fRadius, PointF center, float fStartAngle, float fSweepAngle)
        {
            //DRAW参考线
            gi.DrawArc(Pens.Green, center.X - fRadius, center.Y - fRadius, fRadius * 2, fRadius * 2,-fStartAngle,-fSweepAngle);
        }


        /// <summary>
        /// 画线
        /// </summary>
        public static void DrawLine(Graphics gi, PointF center, float minSpace, float maxSpace, float angle)
        {
            PointF[] lines = new PointF[2] { new PointF(center.X + minSpace, center.Y), 
                                             new PointF(center.X + maxSpace, center.Y) };
            //旋转角度,为正表示逆时针,为负表示顺时针
            RotatePoint(center, -angle, lines);//点乘矩阵
            // For centre (0,0), min 10, max 20 and angle 90, the endpoints (10,0) and (20,0)
            // become (0,-10) and (0,-20), which is straight up on screen.
            gi.DrawLine(Pens.Yellow, lines[0], lines[1]);
        }


        /// <summary>
        /// 画十字线
        /// </summary>
        /// <param name="gi">GI</param>
        /// <param name="clickPoint">十字线的中心点</param>
        /// <param name="length">相交的长度</param>
        public static void DrawCrossLIne(Graphics gi, PointF clickPoint, float length)
        {
            //DRAW参考线
            PointF[] line1 = new PointF[2] { new PointF(clickPoint.X - length, clickPoint.Y - length),
                                             new PointF(clickPoint.X + length, clickPoint.Y + length) };
            // The two diagonals form an X. Length is the half-extent along each axis, not the
            // length of each stroke.
            PointF[] line2 = new PointF[2] { new PointF(clickPoint.X - length, clickPoint.Y + length),
                                             new PointF(clickPoint.X + length, clickPoint.Y - length) };
            gi.DrawLine(Pens.Red, line1[0], line1[1]);
            gi.DrawLine(Pens.Red, line2[0], line2[1]);
        }


        /// <summary>
        /// 根据点旋转线条
        /// </summary>
        public static void RotateLine(PointF vec, float fAngle, PointF[] lines)
        {
            // Rotates the array in place and returns nothing, so the caller's points change.
            DrawOperate.RotatePoint(vec, fAngle, lines);
        }


        /// <summary>
        /// 根据点旋转点
        /// </summary>
        public static void RotatePoint(PointF origin, float angle, PointF[] points)
        {
            System.Drawing.Drawing2D.Matrix mx = new System.Drawing.Drawing2D.Matrix ();
            mx.RotateAt (angle, origin);
            // TransformPoints writes the results back into the passed array.
            mx.TransformPoints (points);
        }


        /// <summary>
        /// 根据角度计算某个坐标经旋转后的坐标
        /// </summary>
        /// <param name="origin">旋转的中心点</param>
        /// <param name="angle">旋转角度度数</param>
        /// <param name="point">被旋转的点</param>
        /// <returns>返回旋转后的坐标</returns>
        public static PointF RotatePoint(PointF origin, float angle, PointF point)
        {
            // The point is wrapped in a one-element array because TransformPoints works only on
            // arrays.
            PointF[] points = new PointF[] { point };
            System.Drawing.Drawing2D.Matrix mx = new System.Drawing.Drawing2D.Matrix();
            mx.RotateAt(angle, origin);
            mx.TransformPoints(points);
            return points[0];
        }


        /// <summary>
        /// 求离指定点最近的点的索引
        /// </summary>
        public static int GetNearPoint(PointF pt, PointF[] ComparePts)
        {
            float dis = float.MaxValue;
            // The index starts at 0, so an empty array returns 0 even though it has no valid
            // element.
            int curindex = 0;
            for (int i = 0; i < ComparePts.Length; i++)
            {
                float len = (float)DrawOperate.GetDistance(pt, ComparePts[i]);
                // The strict comparison keeps the first of several equally near points.
                if (len < dis)
                {
                    dis = len;
                    curindex = i;
                }
            }
            return curindex;
        }


        /// <summary>
        /// 求两直线的交点
        /// </summary>
        public static int GetIntersect(PointF L1Start, PointF L1End, PointF L2Start, PointF L2End, ref PointF inter)
        {
            // Each line is written as K1*x - K2*y = C1, built from its two endpoints. For example,
            // P1 (0,0) with P2 (2,2) gives K1 = -2, K2 = -2 and C1 = 0.
            double lineK1 = L1Start.Y - L1End.Y;
            double lineK2 = L1Start.X - L1End.X;
            double lineC1 = L1End.X*L1Start.Y - L1Start.X*L1End.Y;

            double lineK3 = L2Start.Y - L2End.Y;
            double lineK4 = L2Start.X - L2End.X;
            double lineC2 = L2End.X*L2Start.Y - L2Start.X*L2End.Y;

            double D = lineK1*lineK4 - lineK3*lineK2;
            // Only an exactly zero determinant counts as parallel; nearly parallel lines take the
            // intersection path with a large result.
            if(D == 0)//平行
            {
                double temp;
                if(lineK3 != 0)
                {
                    temp = lineK1/lineK3;
                }
                else
                {
                    temp = lineK2/lineK4;
                }
                // Parallel lines are reported as coincident (2) when both constants are zero or
                // when their ratio matches the coefficient ratio. Otherwise they are reported as
                // parallel (0). In both cases inter is left unchanged.
                if((lineC1 == 0) && (lineC2 == 0))
                {
                    return 2;  //重合
                }
                else
                {
                    if(temp == lineC1/lineC2)
                    {
                        return 2; //重合
                    }
                }
                return 0; //平行
            }

            // Cramer's rule on the two line equations. For (0,0)-(2,2) against (0,2)-(2,0): D = 8,
            // C2 = 4, K4 = -2, so x = 8/8 = 1 and y = 1, and the method returns 1.
            inter.X = ((float)(lineC1 * lineK4 - lineC2 * lineK2))/ (float)D;
            inter.Y =((float)(- (lineK1 * lineC2 - lineK3 * lineC1)))/ (float)D;
            return 1;//相交
        }


        /// <summary>
        /// 画圆形
        /// </summary>
        /// <param name="gi"></param>
        /// <param name="center">圆形的中点</param>
        /// <param name="fRadius">半径</param>
        public static void DrawCircle(Graphics gi, PointF center, float fRadius)
        {
            //DRAW圆
            gi.DrawEllipse(Pens.Gold, center.X - fRadius, center.Y - fRadius, fRadius * 2, fRadius * 2);
        }
    }
}
