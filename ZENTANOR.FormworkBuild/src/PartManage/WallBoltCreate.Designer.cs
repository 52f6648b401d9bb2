namespace ZENTANOR.FormworkBuild.PartManage
{
    partial class WallBoltCreate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.gbLay = new System.Windows.Forms.GroupBox();
            this.lblHorLen = new System.Windows.Forms.Label();
            this.drpType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.rdoArea = new System.Windows.Forms.RadioButton();
            this.rdoSingle = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.gbLay.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbLay
            // 
            this.gbLay.Controls.Add(this.lblHorLen);
            this.gbLay.Controls.Add(this.drpType);
            this.gbLay.Controls.Add(this.rdoArea);
            this.gbLay.Controls.Add(this.rdoSingle);
            this.gbLay.Location = new System.Drawing.Point(12, 12);
            this.gbLay.Name = "gbLay";
            this.gbLay.Size = new System.Drawing.Size(219, 97);
            this.gbLay.TabIndex = 33;
            this.gbLay.TabStop = false;
            this.gbLay.Text = "布置方式";
            // 
            // lblHorLen
            // 
            this.lblHorLen.AutoSize = true;
            this.lblHorLen.Location = new System.Drawing.Point(28, 26);
            this.lblHorLen.Name = "lblHorLen";
            this.lblHorLen.Size = new System.Drawing.Size(53, 12);
            this.lblHorLen.TabIndex = 21;
            this.lblHorLen.Text = "螺栓类型";
            // 
            // drpType
            // 
            this.drpType.AllowCacheHistoryData = false;
            this.drpType.AllowFireSelectedIndexChanged = true;
            this.drpType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpType.FormattingEnabled = true;
            this.drpType.HistoryDataCacheName = null;
            this.drpType.Location = new System.Drawing.Point(87, 20);
            this.drpType.MaxValue = null;
            this.drpType.MinValue = null;
            this.drpType.Name = "drpType";
            this.drpType.NumberOnly = false;
            this.drpType.Size = new System.Drawing.Size(109, 20);
            this.drpType.TabIndex = 22;
            this.drpType.Value = null;
            // 
            // rdoArea
            // 
            this.rdoArea.AutoSize = true;
            this.rdoArea.Location = new System.Drawing.Point(125, 64);
            this.rdoArea.Name = "rdoArea";
            this.rdoArea.Size = new System.Drawing.Size(71, 16);
            this.rdoArea.TabIndex = 19;
            this.rdoArea.TabStop = true;
            this.rdoArea.Text = "区域布置";
            this.rdoArea.UseVisualStyleBackColor = true;
            // 
            // rdoSingle
            // 
            this.rdoSingle.AutoSize = true;
            this.rdoSingle.Location = new System.Drawing.Point(30, 64);
            this.rdoSingle.Name = "rdoSingle";
            this.rdoSingle.Size = new System.Drawing.Size(71, 16);
            this.rdoSingle.TabIndex = 20;
            this.rdoSingle.TabStop = true;
            this.rdoSingle.Text = "单板布置";
            this.rdoSingle.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(137, 115);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 36;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(56, 115);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 35;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // WallBoltCreate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(242, 147);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.gbLay);
            this.Name = "WallBoltCreate";
            this.Text = "穿墙螺栓布置";
            this.Load += new System.EventHandler(this.WallBoltCreate_Load);
            this.gbLay.ResumeLayout(false);
            this.gbLay.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbLay;
        private System.Windows.Forms.RadioButton rdoArea;
        private System.Windows.Forms.RadioButton rdoSingle;
        private System.Windows.Forms.Label lblHorLen;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpType;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConfirm;
    }
}
