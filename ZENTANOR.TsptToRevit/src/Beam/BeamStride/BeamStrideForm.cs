using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.TsptToRevit.Beam.BeamStride
{
    /// <summary>
    /// 梁分跨校正：输入所选梁段的梁编号与跨号，初值取第一根梁的构件数据
    /// </summary>
    public class BeamStrideForm : System.Windows.Forms.Form
    {
        private readonly TextBox txtBeamNo = new TextBox { Name = "txtBeamNo", Location = new Point(80, 12), Width = 140 };
        private readonly TextBox txtBeamStrideNo = new TextBox { Name = "txtBeamStrideNo", Location = new Point(80, 42), Width = 140 };

        public BeamStrideForm(List<Element> elementList)
        {
            Text = "梁分跨校正";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(236, 110);
            Button btnOK = new Button { Name = "btnOK", Text = "确定", Location = new Point(64, 76), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new Point(148, 76), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[]
            {
                new Label { Text = "梁编号：", Location = new Point(12, 15), AutoSize = true }, txtBeamNo,
                new Label { Text = "跨号：", Location = new Point(12, 45), AutoSize = true }, txtBeamStrideNo,
                btnOK, btnCancel
            });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            if (elementList.Count > 0)
            {
                txtBeamNo.Text = elementList[0].GetElementData<string>(DataEnum.构件类型代号);
                txtBeamStrideNo.Text = elementList[0].GetElementData<string>(DataEnum.构件代号);
            }
        }

        /// <summary> 梁编号（构件类型代号） </summary>
        public string BeamNo
        {
            get { return txtBeamNo.Text.Trim(); }
        }

        /// <summary> 跨号（构件代号） </summary>
        public string BeamStrideNo
        {
            get { return txtBeamStrideNo.Text.Trim(); }
        }
    }
}
