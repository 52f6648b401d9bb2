using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitBeam.NewBeam
{
    /// <summary>
    /// 梁编辑：梁的类型、参照标高、起点和终点偏移（毫米）与砼等级，初值取自所选的第一根梁。
    /// </summary>
    public class BeamModifyForm : ModelessForm
    {
        private IContainer components;
        private Label lblSymbol;
        private ComboBox drpSymbol;
        private Label lblLevel;
        private ComboBox drpLevel;
        private Label lblStartOffset;
        private NumericTextBox txtStartOffset;
        private Label lblEndOffset;
        private NumericTextBox txtEndOffset;
        private Label lblGrade;
        private ComboBox drpGrade;
        private Button btnOK;
        private Button btnCancel;

        public BeamModifyForm()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        /// <summary>
        /// 梁类型
        /// </summary>
        public FamilySymbol BeamSymbol
        {
            get { return drpSymbol.GetTagItemT<FamilySymbol>(); }
        }

        /// <summary>
        /// 参照标高
        /// </summary>
        public Level BaseLevel
        {
            get { return drpLevel.GetTagItemT<Level>(); }
        }

        /// <summary>
        /// 起点偏移（毫米）
        /// </summary>
        public double StartOffset
        {
            get { return txtStartOffset.Text.ToDouble(); }
        }

        /// <summary>
        /// 终点偏移（毫米）
        /// </summary>
        public double EndOffset
        {
            get { return txtEndOffset.Text.ToDouble(); }
        }

        /// <summary>
        /// 砼等级
        /// </summary>
        public string ConcreteText
        {
            get { return drpGrade.Text; }
        }

        /// <summary>
        /// Lists the document's beam types and levels and selects the beam's own; a beam without
        /// a grade keeps the first grade of the list.
        /// </summary>
        public void SetDefaultData(FamilyInstance beam)
        {
            Document doc = wrapper.Doc;
            drpSymbol.LoadItemsT(doc.FilterElements<FamilySymbol>().Where(s => s.Category != null && s.Category.IsEqual(BuiltInCategory.OST_StructuralFraming)));
            drpLevel.LoadItemsT(doc.GetLevelInfos().Levels);
            drpGrade.Items.AddRange(new object[] { "C15", "C20", "C25", "C30", "C35", "C40", "C45", "C50", "C55", "C60", "C65", "C70", "C75", "C80" });
            drpGrade.SelectedIndex = 3;
            if (beam == null)
            {
                return;
            }
            drpSymbol.SelectItemBykey(beam.Symbol.Id.IntegerValue.ToString());
            Level level = beam.GetRefLevel();
            if (level != null)
            {
                drpLevel.SelectItemBykey(level.Id.IntegerValue.ToString());
            }
            txtStartOffset.Text = beam.GetStartOffset().ConvertFromAPI().ToString();
            txtEndOffset.Text = beam.GetEndOffset().ConvertFromAPI().ToString();
            string grade = beam.GetConcreteGrade();
            if (!string.IsNullOrEmpty(grade))
            {
                drpGrade.Text = grade;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Label NewLabel(string name, string text, int top)
        {
            return new Label { AutoSize = true, Location = new Point(12, top + 3), Name = name, Text = text };
        }

        private void InitializeComponent()
        {
            this.lblSymbol = NewLabel("lblSymbol", "梁类型", 12);
            this.drpSymbol = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 12), Name = "drpSymbol", Size = new Size(160, 20), TabIndex = 0 };
            this.lblLevel = NewLabel("lblLevel", "参照标高", 40);
            this.drpLevel = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 40), Name = "drpLevel", Size = new Size(160, 20), TabIndex = 1 };
            this.lblStartOffset = NewLabel("lblStartOffset", "起点偏移(mm)", 68);
            this.txtStartOffset = new NumericTextBox { IsNegativeNumber = true, Location = new Point(100, 68), Name = "txtStartOffset", Size = new Size(160, 21), TabIndex = 2, Text = "0" };
            this.lblEndOffset = NewLabel("lblEndOffset", "终点偏移(mm)", 96);
            this.txtEndOffset = new NumericTextBox { IsNegativeNumber = true, Location = new Point(100, 96), Name = "txtEndOffset", Size = new Size(160, 21), TabIndex = 3, Text = "0" };
            this.lblGrade = NewLabel("lblGrade", "砼等级", 124);
            this.drpGrade = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 124), Name = "drpGrade", Size = new Size(160, 20), TabIndex = 4 };
            this.btnOK = new Button { Location = new Point(104, 158), Name = "btnOK", Size = new Size(75, 23), TabIndex = 5, Text = "确定", UseVisualStyleBackColor = true };
            this.btnCancel = new Button { Location = new Point(185, 158), Name = "btnCancel", Size = new Size(75, 23), TabIndex = 6, Text = "取消", UseVisualStyleBackColor = true };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(272, 192);
            this.Controls.AddRange(new Control[] { lblSymbol, drpSymbol, lblLevel, drpLevel, lblStartOffset, txtStartOffset, lblEndOffset, txtEndOffset, lblGrade, drpGrade, btnOK, btnCancel });
            this.Name = "BeamModifyForm";
            this.Text = "梁编辑";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
