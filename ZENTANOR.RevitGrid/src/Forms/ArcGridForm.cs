using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitGrid.Forms
{
    /// <summary>
    /// 弧线轴网: the inner radius and start angle, the bay angles (degrees) and the depths (mm)
    /// of an arc grid, for ArcGridManage.CreateArcGrid. OK creates; a pick button closes the
    /// dialog with IsContinue and the field to pick in RepeaterString, and the manager shows a
    /// new dialog seeded with the edited RepeaterData. The slots of RepeaterData:
    /// 0 start line, 1 end line, 2 clockwise numbering, 3 radius, 4 start angle, 5 join to a
    /// straight grid, 6 the value being added, 7 how many, 8 insertion type, 9 heads at the start,
    /// 10 insertion point is the centre, 11 bay angles, 12 depths.
    /// </summary>
    public class ArcGridForm : ModelessForm
    {
        private List<object> repeaterData;

        public ArcGridForm()
            : base()
        {
            InitializeComponent();
            AutoConfigForm();
            cboInsert.SelectedIndex = 0;
            rdoAngle.Checked = true;
        }

        /// <summary>Whether the dialog takes its values from RepeaterData when it opens.</summary>
        public bool IsRelay { get; set; }

        /// <summary>True when the dialog closed to pick a value in the model.</summary>
        public bool IsContinue { get; private set; }

        /// <summary>The field to pick ("StartAngle", "Radius", "Depth", "Circle"), then to focus.</summary>
        public string RepeaterString { get; set; }

        /// <summary>All the values of the dialog (see the slots above).</summary>
        public List<object> RepeaterData
        {
            get
            {
                return new List<object>
                {
                    HasStartLine, HasEndLine, IsDeasil, Radii, StartAngle, IsComBine,
                    txtValue.Text.ToDouble(), (int)nudCount.Value, InsertType, chkCreateGrid.Checked, chkCenter.Checked,
                    AngleList.ToArray(), ArcList,
                };
            }
            set
            {
                repeaterData = value;
            }
        }

        public double Radii { get { return txtRadius.Text.ToDouble(); } }

        /// <summary>The angle of the start line, in degrees.</summary>
        public double StartAngle { get { return txtStartAngle.Text.ToDouble(); } }

        /// <summary>The bay angles in degrees (a new list each time).</summary>
        public List<double> AngleList { get { return lstAngle.Items.Cast<object>().Select(p => Convert.ToDouble(p)).ToList(); } }

        /// <summary>The depths in mm, from the inner arc outwards (a new list each time).</summary>
        public List<double> ArcList { get { return lstDepth.Items.Cast<object>().Select(p => Convert.ToDouble(p)).ToList(); } }

        public bool HasStartLine { get { return chkStartLine.Checked; } }
        public bool HasEndLine { get { return chkEndLine.Checked; } }

        /// <summary>Whether the radial grids are numbered clockwise.</summary>
        public bool IsDeasil { get { return chkDeasil.Checked; } }

        /// <summary>Whether the arc grid is joined to a straight grid picked in the model.</summary>
        public bool IsComBine { get { return chkCombine.Checked; } }

        /// <summary>
        /// 0 centre, 1 start line inside, 2 start line outside, 3 end line inside, 4 end line
        /// outside; -1 centres the grids on the origin with no pick.
        /// </summary>
        private int InsertType
        {
            get { return cboInsert.SelectedIndex == 5 ? -1 : cboInsert.SelectedIndex; }
            set { cboInsert.SelectedIndex = value == -1 ? 5 : value; }
        }

        /// <summary>The grids in red, drawn afresh on each call (the caller disposes it).</summary>
        public Image PreviewImage { get { return DrawGrids(Color.Red); } }

        /// <summary>The grids in black, drawn afresh on each call (the caller disposes it).</summary>
        public Image BlackLinePreviewImage { get { return DrawGrids(Color.Black); } }

        /// <summary>The centre of the arcs in the preview image.</summary>
        public PointF ClickedPoint { get { return new PointF(picPreview.Width / 2f, picPreview.Height / 2f); } }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (IsRelay && repeaterData != null && repeaterData.Count > 12)
            {
                chkStartLine.Checked = Convert.ToBoolean(repeaterData[0]);
                chkEndLine.Checked = Convert.ToBoolean(repeaterData[1]);
                chkDeasil.Checked = Convert.ToBoolean(repeaterData[2]);
                txtRadius.Text = Convert.ToDouble(repeaterData[3]).ToString();
                txtStartAngle.Text = Convert.ToDouble(repeaterData[4]).ToString();
                chkCombine.Checked = Convert.ToBoolean(repeaterData[5]);
                txtValue.Text = Convert.ToDouble(repeaterData[6]).ToString();
                nudCount.Value = Math.Max(nudCount.Minimum, Math.Min(nudCount.Maximum, Convert.ToDecimal(repeaterData[7])));
                InsertType = Convert.ToInt32(repeaterData[8]);
                chkCreateGrid.Checked = Convert.ToBoolean(repeaterData[9]);
                chkCenter.Checked = Convert.ToBoolean(repeaterData[10]);
                FillList(lstAngle, repeaterData[11] as IEnumerable);
                FillList(lstDepth, repeaterData[12] as IEnumerable);
            }
            switch (RepeaterString)
            {
                case "StartAngle": txtStartAngle.Select(); break;
                case "Radius": txtRadius.Select(); break;
                case "Depth": rdoDepth.Checked = true; lstDepth.Select(); break;
                case "Circle": rdoAngle.Checked = true; lstAngle.Select(); break;
            }
            DrawPreview();
        }

        private static void FillList(ListBox lst, IEnumerable values)
        {
            lst.Items.Clear();
            if (values == null) return;
            foreach (object value in values)
            {
                lst.Items.Add(Convert.ToDouble(value));
            }
        }

        private ListBox CurrentList { get { return rdoDepth.Checked ? lstDepth : lstAngle; } }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            double value = txtValue.Text.ToDouble();
            if (value == 0)
            {
                MessageShowBase.Infomation("请输入不为0的数值!");
                return;
            }
            for (int i = 0; i < (int)nudCount.Value; i++)
            {
                CurrentList.Items.Add(value);
            }
            DrawPreview();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            ListBox lst = CurrentList;
            if (lst.SelectedIndex >= 0)
            {
                lst.Items.RemoveAt(lst.SelectedIndex);
            }
            else if (lst.Items.Count > 0)
            {
                lst.Items.RemoveAt(lst.Items.Count - 1);
            }
            DrawPreview();
        }

        private void PickButton_Click(object sender, EventArgs e)
        {
            RepeaterString = (string)((Control)sender).Tag;
            IsContinue = true;
            this.DialogResult = DialogResult.Retry;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Radii <= 0)
            {
                MessageShowBase.Infomation("请输入大于0的半径!");
                return;
            }
            IsContinue = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            IsContinue = false;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void Value_Changed(object sender, EventArgs e)
        {
            DrawPreview();
        }

        private void DrawPreview()
        {
            Image old = picPreview.Image;
            picPreview.Image = DrawGrids(Color.Black);
            if (old != null)
            {
                old.Dispose();
            }
        }

        /// <summary>
        /// The arcs and the radial lines, scaled so that the outer arc fits the picture around
        /// its centre; the depths are taken as three times the radius when there are none.
        /// </summary>
        private Bitmap DrawGrids(Color color)
        {
            var bitmap = new Bitmap(Math.Max(picPreview.Width, 1), Math.Max(picPreview.Height, 1));
            double inner = Radii;
            List<double> depths = ArcList;
            double outer = depths.Count > 0 ? inner + depths.Sum() : inner * 3;
            List<double> angles = AngleList;
            if (angles.Count == 0) angles.Add(90);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var pen = new Pen(color))
            {
                g.Clear(Color.White);
                if (inner > 0 && outer > 0)
                {
                    PointF c = ClickedPoint;
                    float scale = (float)((Math.Min(bitmap.Width, bitmap.Height) / 2f - 10) / outer);
                    float start = -(float)StartAngle;
                    float sweep = -(float)angles.Sum();
                    var radii = new List<double> { inner };
                    foreach (double depth in depths) radii.Add(radii[radii.Count - 1] + depth);
                    foreach (double r in radii)
                    {
                        float rr = (float)r * scale;
                        if (rr > 0) g.DrawArc(pen, c.X - rr, c.Y - rr, 2 * rr, 2 * rr, start, sweep);
                    }
                    double a = StartAngle;
                    var lines = new List<double> { a };
                    foreach (double bay in angles) lines.Add(a += bay);
                    foreach (double angle in lines)
                    {
                        double rad = angle * Math.PI / 180;
                        float x = (float)Math.Cos(rad), y = -(float)Math.Sin(rad);
                        g.DrawLine(pen, c.X + x * (float)inner * scale, c.Y + y * (float)inner * scale, c.X + x * (float)outer * scale, c.Y + y * (float)outer * scale);
                    }
                }
            }
            return bitmap;
        }

        #region 控件生成

        System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static T Place<T>(T control, string name, string text, int x, int y, int width, int height) where T : Control
        {
            control.Name = name;
            control.Text = text;
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
            return control;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.rdoAngle = Place(new RadioButton(), "rdoAngle", "圆心角(度)", 12, 8, 100, 16);
            this.rdoDepth = Place(new RadioButton(), "rdoDepth", "进深(mm)", 120, 8, 100, 16);
            this.lstAngle = Place(new ListBox(), "lstAngle", "", 12, 28, 100, 150);
            this.lstDepth = Place(new ListBox(), "lstDepth", "", 120, 28, 100, 150);
            this.btnPickCircle = Place(new Button(), "btnPickCircle", "量取圆心角", 12, 182, 100, 23);
            this.btnPickCircle.Tag = "Circle";
            this.btnPickDepth = Place(new Button(), "btnPickDepth", "量取进深", 120, 182, 100, 23);
            this.btnPickDepth.Tag = "Depth";
            this.lblValue = Place(new Label(), "lblValue", "数值：", 12, 216, 40, 16);
            this.txtValue = Place(new TextBox(), "txtValue", "30", 54, 212, 60, 21);
            this.lblCount = Place(new Label(), "lblCount", "个数：", 120, 216, 40, 16);
            this.nudCount = Place(new NumericUpDown(), "nudCount", "", 162, 212, 58, 21);
            this.nudCount.Minimum = 1;
            this.nudCount.Maximum = 100;
            this.nudCount.Value = 1;
            this.btnAdd = Place(new Button(), "btnAdd", "添加", 12, 240, 100, 23);
            this.btnDelete = Place(new Button(), "btnDelete", "删除", 120, 240, 100, 23);
            this.lblRadius = Place(new Label(), "lblRadius", "内圆半径(mm)：", 232, 12, 90, 16);
            this.txtRadius = Place(new TextBox(), "txtRadius", "5000", 324, 8, 70, 21);
            this.btnPickRadius = Place(new Button(), "btnPickRadius", "量取", 400, 7, 50, 23);
            this.btnPickRadius.Tag = "Radius";
            this.lblStartAngle = Place(new Label(), "lblStartAngle", "起始角(度)：", 232, 40, 90, 16);
            this.txtStartAngle = Place(new TextBox(), "txtStartAngle", "0", 324, 36, 70, 21);
            this.btnPickAngle = Place(new Button(), "btnPickAngle", "点取", 400, 35, 50, 23);
            this.btnPickAngle.Tag = "StartAngle";
            this.lblInsert = Place(new Label(), "lblInsert", "插入点：", 232, 68, 90, 16);
            this.cboInsert = Place(new ComboBox(), "cboInsert", "", 324, 64, 126, 20);
            this.cboInsert.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboInsert.Items.AddRange(new object[] { "圆心", "起始边内侧", "起始边外侧", "终止边内侧", "终止边外侧", "原点居中(不点取)" });
            this.chkStartLine = Place(new CheckBox(), "chkStartLine", "起始边轴线", 232, 94, 110, 16);
            this.chkStartLine.Checked = true;
            this.chkEndLine = Place(new CheckBox(), "chkEndLine", "终止边轴线", 344, 94, 110, 16);
            this.chkEndLine.Checked = true;
            this.chkDeasil = Place(new CheckBox(), "chkDeasil", "顺时针编号", 232, 116, 110, 16);
            this.chkCreateGrid = Place(new CheckBox(), "chkCreateGrid", "轴号在起点", 344, 116, 110, 16);
            this.chkCenter = Place(new CheckBox(), "chkCenter", "插入点为圆心", 232, 138, 110, 16);
            this.chkCombine = Place(new CheckBox(), "chkCombine", "与直线轴网连接", 344, 138, 120, 16);
            this.picPreview = Place(new PictureBox(), "picPreview", "", 232, 160, 222, 110);
            this.picPreview.BorderStyle = BorderStyle.FixedSingle;
            this.btnOK = Place(new Button(), "btnOK", "确定", 298, 278, 75, 23);
            this.btnCancel = Place(new Button(), "btnCancel", "取消", 379, 278, 75, 23);
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnPickCircle.Click += new System.EventHandler(this.PickButton_Click);
            this.btnPickDepth.Click += new System.EventHandler(this.PickButton_Click);
            this.btnPickRadius.Click += new System.EventHandler(this.PickButton_Click);
            this.btnPickAngle.Click += new System.EventHandler(this.PickButton_Click);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.txtRadius.TextChanged += new System.EventHandler(this.Value_Changed);
            this.txtStartAngle.TextChanged += new System.EventHandler(this.Value_Changed);
            this.Controls.AddRange(new Control[] { rdoAngle, rdoDepth, lstAngle, lstDepth, btnPickCircle, btnPickDepth,
                lblValue, txtValue, lblCount, nudCount, btnAdd, btnDelete, lblRadius, txtRadius, btnPickRadius,
                lblStartAngle, txtStartAngle, btnPickAngle, lblInsert, cboInsert, chkStartLine, chkEndLine, chkDeasil,
                chkCreateGrid, chkCenter, chkCombine, picPreview, btnOK, btnCancel });
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 310);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ArcGridForm";
            this.Text = "弧线轴网";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private RadioButton rdoAngle;
        private RadioButton rdoDepth;
        private ListBox lstAngle;
        private ListBox lstDepth;
        private Button btnPickCircle;
        private Button btnPickDepth;
        private Label lblValue;
        private TextBox txtValue;
        private Label lblCount;
        private NumericUpDown nudCount;
        private Button btnAdd;
        private Button btnDelete;
        private Label lblRadius;
        private TextBox txtRadius;
        private Button btnPickRadius;
        private Label lblStartAngle;
        private TextBox txtStartAngle;
        private Button btnPickAngle;
        private Label lblInsert;
        private ComboBox cboInsert;
        private CheckBox chkStartLine;
        private CheckBox chkEndLine;
        private CheckBox chkDeasil;
        private CheckBox chkCreateGrid;
        private CheckBox chkCenter;
        private CheckBox chkCombine;
        private PictureBox picPreview;
        private Button btnOK;
        private Button btnCancel;
        #endregion
    }
}
