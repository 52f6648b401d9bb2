using ZENTANOR.DotNetDll;

namespace ZENTANOR.FormworkBuild.BeilengManage
{
    partial class TemplateExtendForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.grpGroup = new System.Windows.Forms.GroupBox();
            this.txtLength = new ZENTANOR.DotNetDll.NumericTextBox();
            this.rdoLength = new System.Windows.Forms.RadioButton();
            this.rdoPoint = new System.Windows.Forms.RadioButton();
            this.rdoEdge = new System.Windows.Forms.RadioButton();
            this.rdoLine = new System.Windows.Forms.RadioButton();
            this.grpGroup.SuspendLayout();
            this.SuspendLayout();
            this.grpGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grpGroup.Controls.Add(this.txtLength);
            this.grpGroup.Controls.Add(this.rdoLength);
            this.grpGroup.Controls.Add(this.rdoPoint);
            this.grpGroup.Controls.Add(this.rdoEdge);
            this.grpGroup.Controls.Add(this.rdoLine);
            this.grpGroup.Location = new System.Drawing.Point(8, 7);
            this.grpGroup.Name = "grpGroup";
            this.grpGroup.Size = new System.Drawing.Size(289, 61);
            this.grpGroup.TabIndex = 0;
            this.grpGroup.TabStop = false;
            this.grpGroup.Text = "对齐方式";
            this.txtLength.EnableContextMenu = true;
            this.txtLength.EnablePaste = true;
            this.txtLength.isintegral = false;
            this.txtLength.IsNegativeNumber = false;
            this.txtLength.Isreadonly = true;
            this.txtLength.Location = new System.Drawing.Point(216, 26);
            this.txtLength.MaxValue = null;
            this.txtLength.MinValue = null;
            this.txtLength.Name = "txtLength";
            this.txtLength.PointNumber = -1;
            this.txtLength.Size = new System.Drawing.Size(63, 21);
            this.txtLength.TabIndex = 5;
            this.txtLength.Text = "1000";
            this.txtLength.Value = 1000D;
            this.rdoLength.AutoSize = true;
            this.rdoLength.Location = new System.Drawing.Point(139, 28);
            this.rdoLength.Name = "rdoLength";
            this.rdoLength.Size = new System.Drawing.Size(71, 16);
            this.rdoLength.TabIndex = 4;
            this.rdoLength.Tag = "Length";
            this.rdoLength.Text = "固定长度";
            this.rdoLength.UseVisualStyleBackColor = true;
            this.rdoLength.CheckedChanged += new System.EventHandler(this.rdoEdge_CheckedChanged);
            this.rdoPoint.AutoSize = true;
            this.rdoPoint.Location = new System.Drawing.Point(98, 28);
            this.rdoPoint.Name = "rdoPoint";
            this.rdoPoint.Size = new System.Drawing.Size(35, 16);
            this.rdoPoint.TabIndex = 3;
            this.rdoPoint.Tag = "Point";
            this.rdoPoint.Text = "点";
            this.rdoPoint.UseVisualStyleBackColor = true;
            this.rdoPoint.CheckedChanged += new System.EventHandler(this.rdoEdge_CheckedChanged);
            this.rdoEdge.AutoSize = true;
            this.rdoEdge.Checked = true;
            this.rdoEdge.Location = new System.Drawing.Point(16, 28);
            this.rdoEdge.Name = "rdoEdge";
            this.rdoEdge.Size = new System.Drawing.Size(35, 16);
            this.rdoEdge.TabIndex = 1;
            this.rdoEdge.TabStop = true;
            this.rdoEdge.Tag = "Edge";
            this.rdoEdge.Text = "边";
            this.rdoEdge.UseVisualStyleBackColor = true;
            this.rdoEdge.CheckedChanged += new System.EventHandler(this.rdoEdge_CheckedChanged);
            this.rdoLine.AutoSize = true;
            this.rdoLine.Location = new System.Drawing.Point(57, 28);
            this.rdoLine.Name = "rdoLine";
            this.rdoLine.Size = new System.Drawing.Size(35, 16);
            this.rdoLine.TabIndex = 2;
            this.rdoLine.Tag = "Curve";
            this.rdoLine.Text = "线";
            this.rdoLine.UseVisualStyleBackColor = true;
            this.rdoLine.CheckedChanged += new System.EventHandler(this.rdoEdge_CheckedChanged);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(305, 77);
            base.Controls.Add(this.grpGroup);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.Name = "TemplateExtendForm";
            this.Text = "模板延伸对齐";
            this.grpGroup.ResumeLayout(false);
            this.grpGroup.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpGroup;
        private System.Windows.Forms.RadioButton rdoEdge;
        private System.Windows.Forms.RadioButton rdoLine;
        private System.Windows.Forms.RadioButton rdoLength;
        private System.Windows.Forms.RadioButton rdoPoint;
        private NumericTextBox txtLength;
    }
}
