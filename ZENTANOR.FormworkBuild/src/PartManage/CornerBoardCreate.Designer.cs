using ZENTANOR.DotNetDll;

namespace ZENTANOR.FormworkBuild.PartManage
{
    partial class CornerBoardCreate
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
            this.lblSide1 = new System.Windows.Forms.Label();
            this.ntbSide1 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.gbBase = new System.Windows.Forms.GroupBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.gbLay = new System.Windows.Forms.GroupBox();
            this.rdoArea = new System.Windows.Forms.RadioButton();
            this.rdoSingle = new System.Windows.Forms.RadioButton();
            this.rdoStand = new System.Windows.Forms.RadioButton();
            this.rdoCustom = new System.Windows.Forms.RadioButton();
            this.rdoLine = new System.Windows.Forms.RadioButton();
            this.lblSide2 = new System.Windows.Forms.Label();
            this.ntbSide2 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.gbBase.SuspendLayout();
            this.gbLay.SuspendLayout();
            this.SuspendLayout();
            this.lblSide1.AutoSize = true;
            this.lblSide1.Location = new System.Drawing.Point(34, 89);
            this.lblSide1.Name = "lblSide1";
            this.lblSide1.Size = new System.Drawing.Size(59, 12);
            this.lblSide1.TabIndex = 13;
            this.lblSide1.Text = "角模边长1";
            this.ntbSide1.BackColor = System.Drawing.SystemColors.Window;
            this.ntbSide1.EnableContextMenu = true;
            this.ntbSide1.EnablePaste = true;
            this.ntbSide1.isintegral = false;
            this.ntbSide1.IsNegativeNumber = false;
            this.ntbSide1.Isreadonly = true;
            this.ntbSide1.Location = new System.Drawing.Point(99, 86);
            this.ntbSide1.MaxValue = null;
            this.ntbSide1.MinValue = null;
            this.ntbSide1.Name = "ntbSide1";
            this.ntbSide1.PointNumber = -1;
            this.ntbSide1.Size = new System.Drawing.Size(76, 21);
            this.ntbSide1.TabIndex = 14;
            this.ntbSide1.Text = "0";
            this.ntbSide1.Value = 0D;
            this.gbBase.Controls.Add(this.lblSide2);
            this.gbBase.Controls.Add(this.ntbSide2);
            this.gbBase.Controls.Add(this.rdoCustom);
            this.gbBase.Controls.Add(this.rdoStand);
            this.gbBase.Controls.Add(this.lblSide1);
            this.gbBase.Controls.Add(this.ntbSide1);
            this.gbBase.Location = new System.Drawing.Point(12, 12);
            this.gbBase.Name = "gbBase";
            this.gbBase.Size = new System.Drawing.Size(200, 147);
            this.gbBase.TabIndex = 26;
            this.gbBase.TabStop = false;
            this.gbBase.Text = "基本参数";
            this.btnCancel.Location = new System.Drawing.Point(233, 176);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnConfirm.Location = new System.Drawing.Point(137, 176);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 29;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            this.gbLay.Controls.Add(this.rdoLine);
            this.gbLay.Controls.Add(this.rdoArea);
            this.gbLay.Controls.Add(this.rdoSingle);
            this.gbLay.Location = new System.Drawing.Point(218, 12);
            this.gbLay.Name = "gbLay";
            this.gbLay.Size = new System.Drawing.Size(118, 147);
            this.gbLay.TabIndex = 27;
            this.gbLay.TabStop = false;
            this.gbLay.Text = "布置方式";
            this.rdoArea.AutoSize = true;
            this.rdoArea.Location = new System.Drawing.Point(30, 20);
            this.rdoArea.Name = "rdoArea";
            this.rdoArea.Size = new System.Drawing.Size(47, 16);
            this.rdoArea.TabIndex = 19;
            this.rdoArea.TabStop = true;
            this.rdoArea.Text = "区域";
            this.rdoArea.UseVisualStyleBackColor = true;
            this.rdoSingle.AutoSize = true;
            this.rdoSingle.Location = new System.Drawing.Point(30, 64);
            this.rdoSingle.Name = "rdoSingle";
            this.rdoSingle.Size = new System.Drawing.Size(47, 16);
            this.rdoSingle.TabIndex = 20;
            this.rdoSingle.TabStop = true;
            this.rdoSingle.Text = "墙角";
            this.rdoSingle.UseVisualStyleBackColor = true;
            this.rdoStand.AutoSize = true;
            this.rdoStand.Location = new System.Drawing.Point(22, 20);
            this.rdoStand.Name = "rdoStand";
            this.rdoStand.Size = new System.Drawing.Size(95, 16);
            this.rdoStand.TabIndex = 20;
            this.rdoStand.TabStop = true;
            this.rdoStand.Text = "使用标准角模";
            this.rdoStand.UseVisualStyleBackColor = true;
            this.rdoCustom.AutoSize = true;
            this.rdoCustom.Location = new System.Drawing.Point(22, 64);
            this.rdoCustom.Name = "rdoCustom";
            this.rdoCustom.Size = new System.Drawing.Size(83, 16);
            this.rdoCustom.TabIndex = 21;
            this.rdoCustom.TabStop = true;
            this.rdoCustom.Text = "自定义边长";
            this.rdoCustom.UseVisualStyleBackColor = true;
            this.rdoLine.AutoSize = true;
            this.rdoLine.Location = new System.Drawing.Point(30, 112);
            this.rdoLine.Name = "rdoLine";
            this.rdoLine.Size = new System.Drawing.Size(47, 16);
            this.rdoLine.TabIndex = 21;
            this.rdoLine.TabStop = true;
            this.rdoLine.Text = "模板";
            this.rdoLine.UseVisualStyleBackColor = true;
            this.lblSide2.AutoSize = true;
            this.lblSide2.Location = new System.Drawing.Point(34, 116);
            this.lblSide2.Name = "lblSide2";
            this.lblSide2.Size = new System.Drawing.Size(59, 12);
            this.lblSide2.TabIndex = 22;
            this.lblSide2.Text = "角模边长2";
            this.ntbSide2.BackColor = System.Drawing.SystemColors.Window;
            this.ntbSide2.EnableContextMenu = true;
            this.ntbSide2.EnablePaste = true;
            this.ntbSide2.isintegral = false;
            this.ntbSide2.IsNegativeNumber = false;
            this.ntbSide2.Isreadonly = true;
            this.ntbSide2.Location = new System.Drawing.Point(99, 113);
            this.ntbSide2.MaxValue = null;
            this.ntbSide2.MinValue = null;
            this.ntbSide2.Name = "ntbSide2";
            this.ntbSide2.PointNumber = -1;
            this.ntbSide2.Size = new System.Drawing.Size(76, 21);
            this.ntbSide2.TabIndex = 23;
            this.ntbSide2.Text = "0";
            this.ntbSide2.Value = 0D;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(345, 209);
            base.Controls.Add(this.gbBase);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnConfirm);
            base.Controls.Add(this.gbLay);
            base.Name = "CornerBoardCreate";
            this.Text = "角模布置";
            base.Load += new System.EventHandler(CornerBoardCreate_Load);
            this.gbBase.ResumeLayout(false);
            this.gbBase.PerformLayout();
            this.gbLay.ResumeLayout(false);
            this.gbLay.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblSide1;
        private NumericTextBox ntbSide1;
        private System.Windows.Forms.GroupBox gbBase;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.GroupBox gbLay;
        private System.Windows.Forms.RadioButton rdoArea;
        private System.Windows.Forms.RadioButton rdoSingle;
        private System.Windows.Forms.RadioButton rdoCustom;
        private System.Windows.Forms.RadioButton rdoStand;
        private System.Windows.Forms.RadioButton rdoLine;
        private System.Windows.Forms.Label lblSide2;
        private NumericTextBox ntbSide2;
    }
}
