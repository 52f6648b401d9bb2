using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitGrid.Manages;

namespace ZENTANOR.RevitGrid.Forms
{
    /// <summary>
    /// 矩形轴网: the bays along the top and bottom and the depths along the left and right, in
    /// mm, with the turning angle and the insertion corner. Each button closes the dialog with its
    /// Action (Create, Measure or Transform) for RectangleGridManage, which shows it again;
    /// Cancel ends the loop. Measured spacings and picked angles come back through
    /// ApplyConfigration.
    /// </summary>
    public class RectangleGrid : ModelessForm
    {
        /// <summary>
        /// 插入点: 0 左下, 1 右下, 2 右上, 3 左上; -1 centres the grids on the origin at the
        /// angle given, with no pick.
        /// </summary>
        public int intInsertPtIndex;

        /// <param name="isTrue">The first state of chkCreateGrid (grids without heads).</param>
        public RectangleGrid(RectangleGridManage manage, IntPtr appWindowHandle, UIUtil uiUtil, bool isTrue)
            : base()
        {
            InitializeComponent();
            AutoConfigForm();
            chkCreateGrid.Checked = isTrue;
            cboInsert.SelectedIndex = 0;
            rdoTop.Checked = true;
        }

        /// <summary>What the user asked for when the dialog closed with OK.</summary>
        public Actions Action { get; private set; }

        public ListBox LstTopLines { get { return lstTop; } }
        public ListBox LstBottomLines { get { return lstBottom; } }
        public ListBox LstLeftLines { get { return lstLeft; } }
        public ListBox LstRightLines { get { return lstRight; } }

        /// <summary>The turning angle of the grids, in degrees, counterclockwise.</summary>
        public double LeftRightAngle
        {
            get { return txtAngle.Text.ToDouble(); }
        }

        /// <summary>The side whose list is being edited.</summary>
        public GridPositions CurrentGridPosition
        {
            get
            {
                if (rdoBottom.Checked) return GridPositions.Bottom;
                if (rdoLeft.Checked) return GridPositions.Left;
                if (rdoRight.Checked) return GridPositions.Right;
                return GridPositions.Top;
            }
        }

        /// <summary>
        /// The spacings of one side, in mm, in order, after the first line's zero offset (none for
        /// an empty side), as the grid creation takes them.
        /// </summary>
        public List<double> GetLinesList(ListBox lst)
        {
            List<double> lines = lst.Items.Cast<object>().Select(p => Convert.ToDouble(p)).ToList();
            if (lines.Count > 0) lines.Insert(0, 0);
            return lines;
        }

        /// <summary>
        /// Takes a measured list of spacings (Measure) into the side's list, or a picked angle
        /// (Transform) into the angle box.
        /// </summary>
        public void ApplyConfigration(ApplyData data)
        {
            switch (data.Action)
            {
                case Actions.Measure:
                    ListBox lst = GetList(data.GridPosition);
                    lst.Items.Clear();
                    foreach (double value in (IEnumerable<double>)data.Value)
                    {
                        lst.Items.Add(value);
                    }
                    break;
                case Actions.Transform:
                    txtAngle.Text = Convert.ToDouble(data.Value).ToString();
                    break;
            }
            DrawPreview();
        }

        /// <summary>The grids in red, drawn afresh on each call (the caller disposes it).</summary>
        public Image PreviewImage
        {
            get { return DrawGrids(Color.Red); }
        }

        /// <summary>The grids in black, drawn afresh on each call (the caller disposes it).</summary>
        public Image BlackLinePreviewImage
        {
            get { return DrawGrids(Color.Black); }
        }

        /// <summary>Where the insertion corner lies in the preview image.</summary>
        public PointF ClickedPoint
        {
            get
            {
                RectangleF frame = GetFrame();
                switch (intInsertPtIndex)
                {
                    case 1: return new PointF(frame.Right, frame.Bottom);
                    case 2: return new PointF(frame.Right, frame.Top);
                    case 3: return new PointF(frame.Left, frame.Top);
                    case -1: return new PointF(frame.Left + frame.Width / 2, frame.Top + frame.Height / 2);
                    default: return new PointF(frame.Left, frame.Bottom);
                }
            }
        }

        private ListBox GetList(GridPositions position)
        {
            switch (position)
            {
                case GridPositions.Bottom: return lstBottom;
                case GridPositions.Left: return lstLeft;
                case GridPositions.Right: return lstRight;
                default: return lstTop;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            double value = txtValue.Text.ToDouble();
            if (value <= 0)
            {
                MessageShowBase.Infomation("请输入大于0的间距!");
                return;
            }
            ListBox lst = GetList(CurrentGridPosition);
            for (int i = 0; i < (int)nudCount.Value; i++)
            {
                lst.Items.Add(value);
            }
            DrawPreview();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            ListBox lst = GetList(CurrentGridPosition);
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

        private void btnClear_Click(object sender, EventArgs e)
        {
            GetList(CurrentGridPosition).Items.Clear();
            DrawPreview();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstTop.Items.Count + lstBottom.Items.Count == 0 || lstLeft.Items.Count + lstRight.Items.Count == 0)
            {
                MessageShowBase.Infomation("请输入开间和进深!");
                return;
            }
            CloseWith(Actions.Create);
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            CloseWith(Actions.Measure);
        }

        private void btnPickAngle_Click(object sender, EventArgs e)
        {
            CloseWith(Actions.Transform);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Action = Actions.None;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void CloseWith(Actions action)
        {
            Action = action;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cboInsert_SelectedIndexChanged(object sender, EventArgs e)
        {
            intInsertPtIndex = cboInsert.SelectedIndex == 4 ? -1 : cboInsert.SelectedIndex;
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
        /// The frame the grids fill in the preview: the widest side across and the deepest side
        /// down, scaled to the picture with a margin.
        /// </summary>
        private RectangleF GetFrame()
        {
            double width = Math.Max(GetLinesList(lstTop).Sum(), GetLinesList(lstBottom).Sum());
            double height = Math.Max(GetLinesList(lstLeft).Sum(), GetLinesList(lstRight).Sum());
            const float margin = 20;
            float w = picPreview.Width - 2 * margin, h = picPreview.Height - 2 * margin;
            double scale = Math.Min(width > 0 ? w / width : 1, height > 0 ? h / height : 1);
            return new RectangleF(margin, margin, (float)(width * scale), (float)(height * scale));
        }

        private Bitmap DrawGrids(Color color)
        {
            var bitmap = new Bitmap(Math.Max(picPreview.Width, 1), Math.Max(picPreview.Height, 1));
            RectangleF frame = GetFrame();
            double width = Math.Max(GetLinesList(lstTop).Sum(), GetLinesList(lstBottom).Sum());
            double height = Math.Max(GetLinesList(lstLeft).Sum(), GetLinesList(lstRight).Sum());
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var pen = new Pen(color))
            {
                g.Clear(Color.White);
                if (width > 0 && height > 0)
                {
                    float scaleX = frame.Width / (float)width, scaleY = frame.Height / (float)height;
                    foreach (ListBox lst in new[] { lstTop, lstBottom })
                    {
                        double x = 0;
                        g.DrawLine(pen, frame.Left, frame.Top, frame.Left, frame.Bottom);
                        foreach (double value in GetLinesList(lst))
                        {
                            x += value;
                            g.DrawLine(pen, frame.Left + (float)x * scaleX, frame.Top, frame.Left + (float)x * scaleX, frame.Bottom);
                        }
                    }
                    foreach (ListBox lst in new[] { lstLeft, lstRight })
                    {
                        double y = 0;
                        g.DrawLine(pen, frame.Left, frame.Bottom, frame.Right, frame.Bottom);
                        foreach (double value in GetLinesList(lst))
                        {
                            y += value;
                            g.DrawLine(pen, frame.Left, frame.Bottom - (float)y * scaleY, frame.Right, frame.Bottom - (float)y * scaleY);
                        }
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
            this.rdoTop = Place(new RadioButton(), "rdoTop", "上开间", 12, 8, 80, 16);
            this.rdoBottom = Place(new RadioButton(), "rdoBottom", "下开间", 102, 8, 80, 16);
            this.rdoLeft = Place(new RadioButton(), "rdoLeft", "左进深", 192, 8, 80, 16);
            this.rdoRight = Place(new RadioButton(), "rdoRight", "右进深", 282, 8, 80, 16);
            this.lstTop = Place(new ListBox(), "lstTop", "", 12, 28, 84, 160);
            this.lstBottom = Place(new ListBox(), "lstBottom", "", 102, 28, 84, 160);
            this.lstLeft = Place(new ListBox(), "lstLeft", "", 192, 28, 84, 160);
            this.lstRight = Place(new ListBox(), "lstRight", "", 282, 28, 84, 160);
            this.lblValue = Place(new Label(), "lblValue", "间距(mm)：", 12, 198, 70, 16);
            this.txtValue = Place(new TextBox(), "txtValue", "6000", 84, 194, 70, 21);
            this.lblCount = Place(new Label(), "lblCount", "个数：", 162, 198, 40, 16);
            this.nudCount = Place(new NumericUpDown(), "nudCount", "", 204, 194, 50, 21);
            this.nudCount.Minimum = 1;
            this.nudCount.Maximum = 100;
            this.nudCount.Value = 1;
            this.btnAdd = Place(new Button(), "btnAdd", "添加", 12, 224, 70, 23);
            this.btnDelete = Place(new Button(), "btnDelete", "删除", 88, 224, 70, 23);
            this.btnClear = Place(new Button(), "btnClear", "清空", 164, 224, 70, 23);
            this.btnMeasure = Place(new Button(), "btnMeasure", "量取", 240, 224, 70, 23);
            this.lblAngle = Place(new Label(), "lblAngle", "转角(度)：", 12, 260, 70, 16);
            this.txtAngle = Place(new TextBox(), "txtAngle", "0", 84, 256, 70, 21);
            this.btnPickAngle = Place(new Button(), "btnPickAngle", "点取角度", 162, 255, 72, 23);
            this.lblInsert = Place(new Label(), "lblInsert", "插入点：", 12, 290, 70, 16);
            this.cboInsert = Place(new ComboBox(), "cboInsert", "", 84, 286, 150, 20);
            this.cboInsert.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboInsert.Items.AddRange(new object[] { "左下角", "右下角", "右上角", "左上角", "原点居中(不点取)" });
            this.chkCreateGrid = Place(new CheckBox(), "chkCreateGrid", "无轴号轴线", 240, 288, 120, 16);
            this.picPreview = Place(new PictureBox(), "picPreview", "", 372, 8, 260, 240);
            this.picPreview.BorderStyle = BorderStyle.FixedSingle;
            this.btnOK = Place(new Button(), "btnOK", "确定", 476, 284, 75, 23);
            this.btnCancel = Place(new Button(), "btnCancel", "取消", 557, 284, 75, 23);
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            this.btnPickAngle.Click += new System.EventHandler(this.btnPickAngle_Click);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.cboInsert.SelectedIndexChanged += new System.EventHandler(this.cboInsert_SelectedIndexChanged);
            this.Controls.AddRange(new Control[] { rdoTop, rdoBottom, rdoLeft, rdoRight, lstTop, lstBottom, lstLeft, lstRight,
                lblValue, txtValue, lblCount, nudCount, btnAdd, btnDelete, btnClear, btnMeasure, lblAngle, txtAngle,
                btnPickAngle, lblInsert, cboInsert, chkCreateGrid, picPreview, btnOK, btnCancel });
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 318);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "RectangleGrid";
            this.Text = "矩形轴网";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private RadioButton rdoTop;
        private RadioButton rdoBottom;
        private RadioButton rdoLeft;
        private RadioButton rdoRight;
        private ListBox lstTop;
        private ListBox lstBottom;
        private ListBox lstLeft;
        private ListBox lstRight;
        private Label lblValue;
        private TextBox txtValue;
        private Label lblCount;
        private NumericUpDown nudCount;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnClear;
        private Button btnMeasure;
        private Label lblAngle;
        private TextBox txtAngle;
        private Button btnPickAngle;
        private Label lblInsert;
        private ComboBox cboInsert;
        public CheckBox chkCreateGrid;
        private PictureBox picPreview;
        private Button btnOK;
        private Button btnCancel;
        #endregion
    }
}
