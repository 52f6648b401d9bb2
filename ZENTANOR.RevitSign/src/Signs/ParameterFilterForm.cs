using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitSign.Signs
{
    /// <summary>
    /// 参数过滤: lists the parameters that the elements of the active view carry; the elements
    /// whose chosen parameter equals, contains, exceeds or falls below the value given are
    /// selected in the view.
    /// </summary>
    public class ParameterFilterForm : ModelessForm
    {
        private List<Element> viewElements = new List<Element>();

        public ParameterFilterForm()
            : base()
        {
            InitializeComponent();
            AutoConfigForm();
            cboCondition.SelectedIndex = 0;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (wrapper == null || wrapper.Doc == null)
            {
                return;
            }
            viewElements = new FilteredElementCollector(wrapper.Doc, wrapper.Doc.ActiveView.Id).WhereElementIsNotElementType().ToElements().ToList();
            var parameters = new List<FilterParamterList>();
            foreach (Element element in viewElements)
            {
                foreach (Parameter parameter in element.Parameters)
                {
                    if (parameters.Any(p => p.Name == parameter.Definition.Name)) continue;
                    parameters.Add(new FilterParamterList
                    {
                        Name = parameter.Definition.Name,
                        ParamterId = parameter.Id,
                        IdValue = parameter.Id.IntegerValue,
                        ParamterType = parameter.Definition.ParameterType,
                    });
                }
            }
            cboParameter.DisplayMember = "Name";
            cboParameter.DataSource = parameters.OrderBy(p => p.Name).ToList();
        }

        /// <summary>The elements of the active view whose parameter meets the condition.</summary>
        public List<Element> GetFilterElements(FilterParamterList paramter, int condition, string value)
        {
            return viewElements.FindAll(element =>
            {
                Parameter parameter = element.Parameters.Cast<Parameter>().FirstOrDefault(p => p.Definition.Name == paramter.Name);
                if (parameter == null) return false;
                string text = parameter.StorageType == StorageType.String ? parameter.AsString() : parameter.AsValueString();
                text = text ?? string.Empty;
                double number;
                double wanted;
                switch (condition)
                {
                    case 1:
                        return text.Contains(value);
                    case 2:
                        return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number) && value.ToDouble(out wanted) && number > wanted;
                    case 3:
                        return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number) && value.ToDouble(out wanted) && number < wanted;
                    default:
                        return text == value;
                }
            });
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            FilterParamterList paramter = cboParameter.SelectedItem as FilterParamterList;
            if (paramter == null)
            {
                MessageShowBase.Infomation("请选择参数!");
                return;
            }
            List<Element> elements = GetFilterElements(paramter, cboCondition.SelectedIndex, txtValue.Text.Trim());
            wrapper.UIDoc.Selection.Elements.Clear();
            foreach (Element element in elements)
            {
                wrapper.UIDoc.Selection.Elements.Add(element);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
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
            control.Location = new System.Drawing.Point(x, y);
            control.Size = new Size(width, height);
            return control;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblParameter = Place(new Label(), "lblParameter", "参数：", 12, 16, 60, 16);
            this.cboParameter = Place(new ComboBox(), "cboParameter", "", 74, 12, 180, 20);
            this.cboParameter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lblCondition = Place(new Label(), "lblCondition", "条件：", 12, 44, 60, 16);
            this.cboCondition = Place(new ComboBox(), "cboCondition", "", 74, 40, 180, 20);
            this.cboCondition.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCondition.Items.AddRange(new object[] { "等于", "包含", "大于", "小于" });
            this.lblValue = Place(new Label(), "lblValue", "值：", 12, 72, 60, 16);
            this.txtValue = Place(new TextBox(), "txtValue", "", 74, 68, 180, 21);
            this.btnSelect = Place(new Button(), "btnSelect", "选择", 98, 100, 75, 23);
            this.btnCancel = Place(new Button(), "btnCancel", "取消", 179, 100, 75, 23);
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.Controls.AddRange(new Control[] { lblParameter, cboParameter, lblCondition, cboCondition, lblValue, txtValue, btnSelect, btnCancel });
            this.AcceptButton = this.btnSelect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(266, 132);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ParameterFilterForm";
            this.Text = "参数过滤";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lblParameter;
        private ComboBox cboParameter;
        private Label lblCondition;
        private ComboBox cboCondition;
        private Label lblValue;
        private TextBox txtValue;
        private Button btnSelect;
        private Button btnCancel;
        #endregion
    }
}
