/*
 * Shows Revit curves or numbered points as flat 2D drawings in a maximised window, one tab per
 * drawing. Each public Draw method clears the tabs and builds pages through CreateGraphicsTab,
 * which docks a PictureBox and stores a DrawInfo in its Tag. Nothing is drawn until the shared
 * picturebox_Paint handler runs; it reads that DrawInfo, fits the bounding box to the control and
 * draws. Coordinates pass through Translate, which centres them on the box and flips Y, before the
 * Graphics transform scales them to pixels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using System.Drawing;
using ZENTANOR.RevitBaseDll.Extends;
using System.ComponentModel;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.WinForms
{
    /// <summary>
    /// 图形窗体
    /// </summary>
    public class GraphicsForm : System.Windows.Forms.Form
    {
        ExternalDataWrapper wrapper = ExternalDataWrapper.Current;

        private TabControl tabControl;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GraphicsForm()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Builds one tab control filling the client area; the icon is loaded from the form's
        /// resources under "$this.Icon".
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(GraphicsForm));
            this.tabControl = new TabControl();
            base.SuspendLayout();
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(284, 262);
            this.tabControl.TabIndex = 0;
            base.ClientSize = new System.Drawing.Size(284, 262);
            base.Controls.Add(this.tabControl);
            base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            base.Name = "GraphicsForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            base.WindowState = FormWindowState.Maximized;
            base.ResumeLayout(false);
        }


        /// <summary>
        /// 曲线集合
        /// </summary>
        public List<Autodesk.Revit.DB.Curve[]> Curves { get; private set; }

        /// <summary>
        /// 默认绘图范围
        /// </summary>
        private BoundingBoxXYZ DefaultBoundingbox
        {
            // A new 200 by 200 box centred on the origin on every read, so curve tabs use a fixed
            // drawing extent whatever the curves' real size.
            get
            {
                return new BoundingBoxXYZ()
                {
                    Max = new XYZ(100, 100, 0),
                    Min = new XYZ(-100, -100, 0)
                };
            }
        }



        /// <summary>
        /// 绘制平面图形
        /// </summary>
        /// <param name="curves"></param>
        public void DrawCurvies(Autodesk.Revit.DB.Curve[] curves)
        {
            // Wraps the single array so it takes the multi-drawing path, which gives one tab for
            // the array plus a combined tab.
            List<Autodesk.Revit.DB.Curve[]> list = new List<Autodesk.Revit.DB.Curve[]>();
            list.Add(curves);
            DrawCurvies(list);
        }

        /// <summary>
        /// 绘制多个图形
        /// </summary>
        /// <param name="listCurves"></param>
        public void DrawCurvies(List<Autodesk.Revit.DB.Curve[]> listCurves)
        {
            // Clearing first replaces any earlier drawing; pages are numbered from 1 in creation
            // order, and the combined page added last takes the next number.
            tabControl.TabPages.Clear();
            // 创建默认视图
            foreach (Autodesk.Revit.DB.Curve[] curves in listCurves)
            {
                CreateGraphicsTab(curves);
            }
            // The last tab overlays every array, each in its own colour.
            CreateGraphicsTab(listCurves);
            // Shows the form on the first call; later calls reuse the window already on screen.
            if (!this.Visible)
                this.Visible = true;
            // Refresh makes the new PictureBoxes paint with their data.
            this.Refresh(); 
        }

        /// <summary>
        /// 绘制多个图形，并以每个视图的KEY为标题
        /// </summary>
        /// <param name="listKeyCurves"> 位置图形数据集合</param>
        public void DrawCurvies(Dictionary<string, Autodesk.Revit.DB.Curve[]> listKeyCurves)
        {
            tabControl.TabPages.Clear();
            List<Autodesk.Revit.DB.Curve[]> list = new List<Autodesk.Revit.DB.Curve[]>();
            // 创建默认视图
            foreach (KeyValuePair<string, Autodesk.Revit.DB.Curve[]> pair in listKeyCurves)
            {
                list.Add(pair.Value);
                // Each tab is titled with its key instead of its number; the dictionary's
                // enumeration order decides the tab order.
                TabPage page = CreateGraphicsTab(pair.Value);
                page.Text = pair.Key;
            }
            TabPage defaultPage = CreateGraphicsTab(list);
            // The combined tab is titled "ALL".
            defaultPage.Text = "ALL";

            if (!this.Visible)
                this.Visible = true;
            this.Refresh(); 
        }

        /// <summary>
        /// 绘制点图形
        /// </summary>
        /// <param name="points"></param>
        public void DrawPoints(NodePoint[] points)
        {
            tabControl.TabPages.Clear();
            // Points get a single tab with no combined view.
            CreateGraphicsTab(points);
            if (!this.Visible)
                this.Visible = true;
            this.Refresh(); 
        }

        /// <summary>
        /// 绘制曲线图形
        /// </summary>
        /// <param name="curves"></param>
        private TabPage CreateGraphicsTab(Autodesk.Revit.DB.Curve[] curves)
        {
            TabPage page = new TabPage();
            // The title defaults to the next 1-based tab position.
            page.Text = (tabControl.TabPages.Count + 1).ToString();

            // 创建绘图区域面积
            PictureBox pb = new PictureBox();
            pb.Dock = DockStyle.Fill;
            page.Controls.Add(pb);
            // All PictureBoxes share picturebox_Paint, which tells them apart by the DrawInfo in
            // Tag.
            pb.Paint += new PaintEventHandler(picturebox_Paint);

            // 创建绘图所需要的信息
            DrawInfo info = new DrawInfo();
            // Each tab gets its own DrawInfo with only one of Curves, ListCurves or Points set;
            // DrawCenter and Scale are filled in by picturebox_Paint on every repaint.
            info.Curves = curves;
            // Curves are framed by the fixed default box, not by their own extent.
            info.Boundingbox = this.DefaultBoundingbox;
            // A width of 0 draws one-pixel lines regardless of the scale transform.
            info.Pen = new Pen(System.Drawing.Color.White, 0.0f);
            pb.Tag = info;

            tabControl.TabPages.Add(page);
            return page;
        }

        /// <summary>
        /// 绘制曲线图形
        /// </summary>
        /// <param name="listCurves"></param>
        private TabPage CreateGraphicsTab(List<Autodesk.Revit.DB.Curve[]> listCurves)
        {
            TabPage page = new TabPage();
            page.Text = (tabControl.TabPages.Count + 1).ToString();

            // 创建绘图区域面积
            PictureBox pb = new PictureBox();
            pb.Dock = DockStyle.Fill;
            page.Controls.Add(pb);
            pb.Paint += new PaintEventHandler(picturebox_Paint);

            // 创建绘图所需要的信息
            DrawInfo info = new DrawInfo();
            // Only ListCurves is set, which sends painting to the multi-colour branch.
            info.ListCurves = listCurves;
            info.Boundingbox = this.DefaultBoundingbox;
            info.Pen = new Pen(System.Drawing.Color.White, 0.0f);
            pb.Tag = info;

            tabControl.TabPages.Add(page);
            return page;
        }


        /// <summary>
        /// 绘制节点图形
        /// </summary>
        /// <param name="points"></param>
        private void CreateGraphicsTab(NodePoint[] points)
        {
            TabPage page = new TabPage();
            page.Text = (tabControl.TabPages.Count + 1).ToString();

            // 创建绘图区域面积
            PictureBox pb = new PictureBox();
            pb.Dock = DockStyle.Fill;
            page.Controls.Add(pb);
            pb.Paint += new PaintEventHandler(picturebox_Paint);

            // 创建绘图所需要的信息
            DrawInfo info = new DrawInfo();
            info.Points = points;
            // Points are framed by their own extent plus a 10-unit margin instead of the default
            // box.
            info.Boundingbox = GetBoundingBoxXYZ(points);
            info.Pen = new Pen(System.Drawing.Color.White, 0.0f);
            pb.Tag = info;

            tabControl.TabPages.Add(page);
        }

        /// <summary>
        /// 绘制图像
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picturebox_Paint(object sender, PaintEventArgs e)
        {
            PictureBox pictureBox = sender as PictureBox;
            DrawInfo drawInfo = pictureBox.Tag as DrawInfo;

            // Centre of the control in pixels, computed with integer division.
            drawInfo.DrawCenter = new System.Drawing.PointF(pictureBox.Size.Width / 2, pictureBox.Size.Height / 2);
            // 计算XY轴的比例
            XYZ xyRange = drawInfo.Boundingbox.Max - drawInfo.Boundingbox.Min;

            // Scale that makes the box span 1.9 times the control; e.g. a 400x300 control with the
            // 200x200 default box gives 3.8 and 2.85, and the smaller, 2.85, keeps both axes
            // equal, leaving about 52.6 model units visible each way from the centre on the
            // limiting axis.
            float xFator = (float)(1.9 * pictureBox.Width / xyRange.X);
            float yFator = (float)(1.9 *pictureBox.Height / xyRange.Y);
            // 取最小比例
            drawInfo.Scale = Math.Min(xFator, yFator);
            // Point tabs discard the fitted value and use a fixed scale of 3.
            if(drawInfo.Points != null)
                drawInfo.Scale = 3;

            Graphics gr = e.Graphics;
            // 清空绘图区域
            gr.Clear(System.Drawing.Color.Black);
            // 移动坐标系
            gr.TranslateTransform(drawInfo.DrawCenter.X,
                drawInfo.DrawCenter.Y);
            // Points are scaled, then offset to the centre: model (10, 5) becomes (10, -5) after
            // Translate and lands 28.5 pixels right of and 14.25 pixels above the centre at scale
            // 2.85.
            gr.ScaleTransform(drawInfo.Scale, drawInfo.Scale);
            gr.PageUnit = GraphicsUnit.Pixel;

            // 开始绘图
            if (drawInfo.Curves != null)
            {
                // Checked in the order Curves, Points, ListCurves; CreateGraphicsTab sets only one
                // of them per tab.
                foreach (Autodesk.Revit.DB.Curve curve in drawInfo.Curves)
                {
                    DrawCurve(drawInfo, gr, drawInfo.Pen, curve);
                }
            }
            else if (drawInfo.Points != null)
            {
                DrawCurve(drawInfo, gr, drawInfo.Pen, drawInfo.Points);
            }
            else
            {
                if (drawInfo.ListCurves != null)
                {
                    // Eight colours; the index wraps after the eighth array, so the ninth is drawn
                    // in white again.
                    System.Drawing.Color[] listColor = new System.Drawing.Color[] { System.Drawing.Color.White, System.Drawing.Color.Blue, System.Drawing.Color.Red,
                         System.Drawing.Color.Green, System.Drawing.Color.DarkOrange, System.Drawing.Color.LightBlue, System.Drawing.Color.Orange, System.Drawing.Color.Yellow, };
                    int iCalorIndex = 0;
                    foreach (Autodesk.Revit.DB.Curve[] curves in drawInfo.ListCurves)
                    {
                        Pen pen = new Pen(listColor[iCalorIndex], 0.0f);
                        foreach (Autodesk.Revit.DB.Curve curve in curves)
                        {
                            DrawCurve(drawInfo, gr, pen, curve);
                        }
                        iCalorIndex++;
                        if (iCalorIndex >= listColor.Length)
                            iCalorIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 绘制曲线
        /// </summary>
        /// <param name="drawInfo"></param>
        /// <param name="graphics"></param>
        /// <param name="pen"></param>
        /// <param name="curve"></param>
        private void DrawCurve(DrawInfo drawInfo, Graphics graphics, Pen pen, Autodesk.Revit.DB.Curve curve)
        {
            // Tessellate turns the Revit curve into model points, each mapped through Translate; Z
            // is dropped there, so 3D curves appear as their plan projection, joined by
            // Graphics.DrawCurve.
            List<System.Drawing.PointF> vertexs = new List<PointF>();// 所有曲线离散点
            IList<XYZ> xyzList = curve.Tessellate();
            foreach (XYZ p in xyzList)
            {
                vertexs.Add(Translate(p, drawInfo.Boundingbox));
            }

            // 绘图
            graphics.DrawCurve(pen, vertexs.ToArray());
        }

        /// <summary>
        /// 绘制节点
        /// </summary>
        /// <param name="drawInfo"></param>
        /// <param name="graphics"></param>
        /// <param name="pen"></param>
        /// <param name="points"></param>
        private void DrawCurve(DrawInfo drawInfo, Graphics graphics, Pen pen, NodePoint[] points)
        {
            // Each point is drawn as its Index text at the translated position rather than as a
            // mark; the font is disposed after the loop.
            Font font = new Font("宋体", 9);
            foreach (NodePoint point in points)
            {
                System.Drawing.PointF vertex = Translate(point.Vertex, drawInfo.Boundingbox);
                // 绘图
                graphics.DrawString(point.Index.ToString(), font, Brushes.White, vertex);
            }
            font.Dispose();
        }

        /// <summary>
        /// 坐标转化
        /// </summary>
        /// <param name="pointXYZ"></param>
        /// <param name="boundingbox"></param>
        /// <returns></returns>
        private PointF Translate(XYZ pointXYZ, Autodesk.Revit.DB.BoundingBoxXYZ boundingbox)
        {
            // Shifts by the box centre and negates Y because screen Y grows downward: for the box
            // (-10,-10)-(60,30) the centre is (25,10), so point (50,20) maps to (25,-10).
            double xOffset = (boundingbox.Min.X + boundingbox.Max.X) / 2;
            double yOffset = (boundingbox.Min.Y + boundingbox.Max.Y) / 2;

            return new PointF((float)(pointXYZ.X - xOffset), -(float)(pointXYZ.Y - yOffset));
        }

        /// <summary>
        /// 窗体初始化事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            // Repaint on every resize so the scale is recomputed for the new control size.
            base.OnResize(e);
            this.Refresh();
        }


        /// <summary>
        /// 获取所有点范围，并扩大10个单位，最小生成包围盒
        /// </summary>
        /// <param name="vertexs">各点</param>
        /// <returns>扩大后包围范围</returns>
        public BoundingBoxXYZ GetBoundingBoxXYZ(NodePoint[] vertexs)
        {
            // Starting from opposite extremes lets the first point set all four bounds.
            double minX = double.MaxValue,
            maxX = Double.MinValue,
            minY = double.MaxValue,
            maxY = double.MinValue;
            foreach (NodePoint item in vertexs)
            {
                if (item.Vertex.X.IsLessEq(minX))
                    minX = item.Vertex.X;
                if (item.Vertex.X.IsThanEq(maxX))
                    maxX = item.Vertex.X;
                if (item.Vertex.Y.IsLessEq(minY))
                    minY = item.Vertex.Y;
                if (item.Vertex.Y.IsThanEq(maxY))
                    maxY = item.Vertex.Y;
            }
            BoundingBoxXYZ box = new BoundingBoxXYZ();
            //向外扩大10个单位
            minX -= 10;
            minY -= 10;
            maxX += 10.0;
            maxY += 10.0;
            box.Min = new XYZ(minX, minY, 0);
            box.Max = new XYZ(maxX, maxY, 0);
            return box;

        }

        /// <summary>
        /// 绘图信息
        /// </summary>
        private class DrawInfo
        {
            /// <summary>
            /// 曲线集合
            /// </summary>
            public List<Autodesk.Revit.DB.Curve[]> ListCurves { get; set; }

            /// <summary>
            /// 曲线集合
            /// </summary>
            public Autodesk.Revit.DB.Curve[] Curves { get; set; }

            /// <summary>
            /// 结点集合
            /// </summary>
            public NodePoint[] Points { get; set; }

            /// <summary>
            /// 绘图中心位置
            /// </summary>
            public System.Drawing.PointF DrawCenter { get; set; }

            /// <summary>
            /// 缩放比例
            /// </summary>
            public float Scale { get; set; }

            /// <summary>
            /// 画笔
            /// </summary>
            public Pen Pen { get; set; }

            /// <summary>
            /// 绘图范围
            /// </summary>
            public BoundingBoxXYZ Boundingbox { get; set; }
        }
    }


}
