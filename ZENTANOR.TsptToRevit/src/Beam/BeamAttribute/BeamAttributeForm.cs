using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.TsptToRevit.Beam.BeamAttribute
{
    /// <summary>
    /// 梁标注修改：显示所选梁分跨的七项标注（键同 BeamNoteModify 的分跨标注字典），确定后由属性读回
    /// </summary>
    public class BeamAttributeForm : System.Windows.Forms.Form
    {
        private static readonly string[] Keys = { "箍筋", "构造筋或扭筋", "下部纵筋", "通长筋", "高差", "左支座筋", "右支座筋" };
        private readonly Dictionary<string, TextBox> boxes = new Dictionary<string, TextBox>();

        public BeamAttributeForm(FamilyInstance instance, Dictionary<string, string> noteDict, List<string> beamNoList)
        {
            Text = "梁标注修改";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            // 当前楼层的梁编号，选中所选梁的编号，只作显示
            ComboBox cmbBeamNo = new ComboBox { Name = "cmbBeamNo", Location = new Point(100, 12), Width = 160, DropDownStyle = ComboBoxStyle.DropDownList, Enabled = false };
            cmbBeamNo.Items.AddRange(beamNoList.ToArray());
            cmbBeamNo.SelectedItem = instance.GetParameterString("梁编号") + instance.GetParameterString("梁序号");
            Controls.Add(new Label { Text = "梁编号：", Location = new Point(12, 15), AutoSize = true });
            Controls.Add(cmbBeamNo);
            int y = 42;
            foreach (string key in Keys)
            {
                TextBox box = new TextBox { Name = "txt" + key, Location = new Point(100, y), Width = 160 };
                string value;
                box.Text = noteDict.TryGetValue(key, out value) ? value : string.Empty;
                boxes.Add(key, box);
                Controls.Add(new Label { Text = key + "：", Location = new Point(12, y + 3), AutoSize = true });
                Controls.Add(box);
                y += 30;
            }
            Button btnOK = new Button { Name = "btnOK", Text = "确定", Location = new Point(104, y + 6), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new Point(188, y + 6), DialogResult = DialogResult.Cancel };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(276, y + 42);
        }

        private string Value(string key)
        {
            return boxes[key].Text.Trim();
        }

        public string GuJin { get { return Value("箍筋"); } }

        public string NiuJin { get { return Value("构造筋或扭筋"); } }

        public string ZongJin { get { return Value("下部纵筋"); } }

        public string TongChangJin { get { return Value("通长筋"); } }

        public string GaoCha { get { return Value("高差"); } }

        public string ZuoZhiZuo { get { return Value("左支座筋"); } }

        public string YouZhiZuo { get { return Value("右支座筋"); } }
    }
}
