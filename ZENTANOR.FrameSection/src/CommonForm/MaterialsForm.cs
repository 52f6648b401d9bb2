using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using Form = System.Windows.Forms.Form;

namespace ZENTANOR.FrameSection.CommonForm
{
    /// <summary>
    /// 材质选择：列出当前文档的材质，确定后给出所选材质。
    /// </summary>
    public class MaterialsForm : Form
    {
        private ListBox lstMaterial;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="strMaterialName">当前的材质名称，打开时选中</param>
        public MaterialsForm(string strMaterialName)
        {
            this.lstMaterial = new ListBox { Left = 12, Top = 12, Width = 260, Height = 300, DisplayMember = "MaterialName" };
            this.btnOK = new Button { Name = "btnOK", Text = "确定", Left = 116, Top = 322, Width = 75 };
            this.btnCancel = new Button { Name = "btnCancel", Text = "取消", Left = 197, Top = 322, Width = 75, DialogResult = DialogResult.Cancel };
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.lstMaterial.DoubleClick += new EventHandler(btnOK_Click);
            this.Controls.AddRange(new Control[] { this.lstMaterial, this.btnOK, this.btnCancel });
            this.Text = "材质";
            this.ClientSize = new System.Drawing.Size(284, 357);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;

            Document doc = ExternalDataWrapper.Current.Doc;
            foreach (Material material in new FilteredElementCollector(doc).OfClass(typeof(Material)).Cast<Material>().OrderBy(m => m.Name))
            {
                var map = new MaterialMap(material);
                this.lstMaterial.Items.Add(map);
                if (map.MaterialName == strMaterialName) this.lstMaterial.SelectedItem = map;
            }
        }

        /// <summary>
        /// 所选材质
        /// </summary>
        public Material Material { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var map = this.lstMaterial.SelectedItem as MaterialMap;
            if (map == null)
            {
                MessageBox.Show("请选择材质！", this.Text);
                return;
            }
            this.Material = map.Material;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
