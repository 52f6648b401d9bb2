namespace ZENTANOR.RevitWall
{
    partial class WallTypeBase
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnWallStratum = new System.Windows.Forms.Button();
            this.cmbThick = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.lblThick = new System.Windows.Forms.Label();
            this.cboUseful = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblType = new System.Windows.Forms.Label();
            this.lblUseful = new System.Windows.Forms.Label();
            this.cboPosType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblPosType = new System.Windows.Forms.Label();
            this.cboMat = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lblMat = new System.Windows.Forms.Label();
            this.concreteGrade1 = new ZENTANOR.RevitBaseDll.UserControls.ConcreteGrade();
            this.ucLevel = new ZENTANOR.RevitBaseDll.UserControls.BaseTopLevel();
            this.gbType = new System.Windows.Forms.GroupBox();
            this.txtWallHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.baseTopLevel1 = new ZENTANOR.RevitBaseDll.UserControls.BaseTopLevel();
            this.groupBox1.SuspendLayout();
            this.gbType.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnWallStratum);
            this.groupBox1.Controls.Add(this.cmbThick);
            this.groupBox1.Controls.Add(this.lblThick);
            this.groupBox1.Controls.Add(this.cboUseful);
            this.groupBox1.Controls.Add(this.cboType);
            this.groupBox1.Controls.Add(this.lblType);
            this.groupBox1.Controls.Add(this.lblUseful);
            this.groupBox1.Controls.Add(this.cboPosType);
            this.groupBox1.Controls.Add(this.lblPosType);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(430, 69);
            this.groupBox1.TabIndex = 46;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本参数";
            // 
            // btnWallStratum
            // 
            this.btnWallStratum.Location = new System.Drawing.Point(136, 40);
            this.btnWallStratum.Name = "btnWallStratum";
            this.btnWallStratum.Size = new System.Drawing.Size(70, 23);
            this.btnWallStratum.TabIndex = 74;
            this.btnWallStratum.Text = "墙层设定";
            this.btnWallStratum.UseVisualStyleBackColor = true;
            this.btnWallStratum.Click += new System.EventHandler(this.btnWallStratum_Click);
            // 
            // cmbThick
            // 
            this.cmbThick.AllowCacheHistoryData = false;
            this.cmbThick.AllowFireSelectedIndexChanged = true;
            this.cmbThick.FormattingEnabled = true;
            this.cmbThick.HistoryDataCacheName = null;
            this.cmbThick.Items.AddRange(new object[] {
            "140 ",
            "160 ",
            "180 ",
            "200 ",
            "250 ",
            "300",
            "350 ",
            "400",
            "450",
            "500 ",
            "600 ",
            "700 ",
            "800",
            "900",
            "1000"});
            this.cmbThick.Location = new System.Drawing.Point(70, 40);
            this.cmbThick.MaxValue = null;
            this.cmbThick.MinValue = null;
            this.cmbThick.Name = "cmbThick";
            this.cmbThick.NumberOnly = true;
            this.cmbThick.Size = new System.Drawing.Size(60, 20);
            this.cmbThick.TabIndex = 72;
            this.cmbThick.Text = "200";
            this.cmbThick.Value = 200;
            // 
            // lblThick
            // 
            this.lblThick.AutoSize = true;
            this.lblThick.Location = new System.Drawing.Point(11, 43);
            this.lblThick.Name = "lblThick";
            this.lblThick.Size = new System.Drawing.Size(53, 12);
            this.lblThick.TabIndex = 71;
            this.lblThick.Text = "墙    厚";
            // 
            // cboUseful
            // 
            this.cboUseful.AllowCacheHistoryData = false;
            this.cboUseful.AllowFireSelectedIndexChanged = true;
            this.cboUseful.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUseful.FormattingEnabled = true;
            this.cboUseful.HistoryDataCacheName = null;
            this.cboUseful.Location = new System.Drawing.Point(304, 40);
            this.cboUseful.MaxValue = null;
            this.cboUseful.MinValue = null;
            this.cboUseful.Name = "cboUseful";
            this.cboUseful.NumberOnly = false;
            this.cboUseful.Size = new System.Drawing.Size(120, 20);
            this.cboUseful.TabIndex = 65;
            this.cboUseful.Value = null;
            // 
            // cboType
            // 
            this.cboType.AllowCacheHistoryData = false;
            this.cboType.AllowFireSelectedIndexChanged = true;
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.HistoryDataCacheName = null;
            this.cboType.Location = new System.Drawing.Point(70, 14);
            this.cboType.MaxValue = null;
            this.cboType.MinValue = null;
            this.cboType.Name = "cboType";
            this.cboType.NumberOnly = false;
            this.cboType.Size = new System.Drawing.Size(136, 20);
            this.cboType.TabIndex = 70;
            this.cboType.Value = null;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(11, 17);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(53, 12);
            this.lblType.TabIndex = 69;
            this.lblType.Text = "规格类型";
            // 
            // lblUseful
            // 
            this.lblUseful.AutoSize = true;
            this.lblUseful.Location = new System.Drawing.Point(245, 43);
            this.lblUseful.Name = "lblUseful";
            this.lblUseful.Size = new System.Drawing.Size(53, 12);
            this.lblUseful.TabIndex = 64;
            this.lblUseful.Text = "用    途";
            // 
            // cboPosType
            // 
            this.cboPosType.AllowCacheHistoryData = false;
            this.cboPosType.AllowFireSelectedIndexChanged = true;
            this.cboPosType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPosType.FormattingEnabled = true;
            this.cboPosType.HistoryDataCacheName = null;
            this.cboPosType.Location = new System.Drawing.Point(304, 14);
            this.cboPosType.MaxValue = null;
            this.cboPosType.MinValue = null;
            this.cboPosType.Name = "cboPosType";
            this.cboPosType.NumberOnly = false;
            this.cboPosType.Size = new System.Drawing.Size(120, 20);
            this.cboPosType.TabIndex = 61;
            this.cboPosType.Value = null;
            // 
            // lblPosType
            // 
            this.lblPosType.AutoSize = true;
            this.lblPosType.Location = new System.Drawing.Point(245, 17);
            this.lblPosType.Name = "lblPosType";
            this.lblPosType.Size = new System.Drawing.Size(53, 12);
            this.lblPosType.TabIndex = 60;
            this.lblPosType.Text = "类    别";
            // 
            // cboMat
            // 
            this.cboMat.AllowCacheHistoryData = false;
            this.cboMat.AllowFireSelectedIndexChanged = true;
            this.cboMat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMat.FormattingEnabled = true;
            this.cboMat.HistoryDataCacheName = null;
            this.cboMat.Location = new System.Drawing.Point(69, 19);
            this.cboMat.MaxValue = null;
            this.cboMat.MinValue = null;
            this.cboMat.Name = "cboMat";
            this.cboMat.NumberOnly = false;
            this.cboMat.Size = new System.Drawing.Size(136, 20);
            this.cboMat.TabIndex = 63;
            this.cboMat.Value = null;
            // 
            // lblMat
            // 
            this.lblMat.AutoSize = true;
            this.lblMat.Location = new System.Drawing.Point(10, 22);
            this.lblMat.Name = "lblMat";
            this.lblMat.Size = new System.Drawing.Size(53, 12);
            this.lblMat.TabIndex = 62;
            this.lblMat.Text = "材    料";
            // 
            // concreteGrade1
            // 
            this.concreteGrade1.ConcreteText = "C30";
            this.concreteGrade1.Location = new System.Drawing.Point(6, 52);
            this.concreteGrade1.Name = "concreteGrade1";
            this.concreteGrade1.Size = new System.Drawing.Size(202, 26);
            this.concreteGrade1.TabIndex = 68;
            // 
            // ucLevel
            // 
            this.ucLevel.BaseOffset = 0;
            this.ucLevel.Location = new System.Drawing.Point(244, 86);
            this.ucLevel.Name = "ucLevel";
            this.ucLevel.Size = new System.Drawing.Size(206, 132);
            this.ucLevel.TabIndex = 47;
            this.ucLevel.TopOffset = 0;
            // 
            // gbType
            // 
            this.gbType.Controls.Add(this.txtWallHeight);
            this.gbType.Controls.Add(this.label2);
            this.gbType.Controls.Add(this.concreteGrade1);
            this.gbType.Controls.Add(this.cboMat);
            this.gbType.Controls.Add(this.lblMat);
            this.gbType.Location = new System.Drawing.Point(13, 90);
            this.gbType.Name = "gbType";
            this.gbType.Size = new System.Drawing.Size(225, 124);
            this.gbType.TabIndex = 48;
            this.gbType.TabStop = false;
            this.gbType.Text = "扩展参数";
            // 
            // txtWallHeight
            // 
            this.txtWallHeight.EnableContextMenu = true;
            this.txtWallHeight.EnablePaste = true;
            this.txtWallHeight.isintegral = false;
            this.txtWallHeight.IsNegativeNumber = false;
            this.txtWallHeight.Isreadonly = true;
            this.txtWallHeight.Location = new System.Drawing.Point(69, 92);
            this.txtWallHeight.MaxValue = null;
            this.txtWallHeight.MinValue = null;
            this.txtWallHeight.Name = "txtWallHeight";
            this.txtWallHeight.PointNumber = -1;
            this.txtWallHeight.Size = new System.Drawing.Size(136, 21);
            this.txtWallHeight.TabIndex = 72;
            this.txtWallHeight.Text = "0";
            this.txtWallHeight.Value = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 71;
            this.label2.Text = "墙    高";
            // 
            // baseTopLevel1
            // 
            this.baseTopLevel1.BaseOffset = 0;
            this.baseTopLevel1.Location = new System.Drawing.Point(244, 86);
            this.baseTopLevel1.Name = "baseTopLevel1";
            this.baseTopLevel1.Size = new System.Drawing.Size(206, 132);
            this.baseTopLevel1.TabIndex = 47;
            this.baseTopLevel1.TopOffset = 0;
            // 
            // WallTypeBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 217);
            this.Controls.Add(this.gbType);
            this.Controls.Add(this.ucLevel);
            this.Controls.Add(this.groupBox1);
            this.Name = "WallTypeBase";
            this.Text = "WallTypeBase";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbType.ResumeLayout(false);
            this.gbType.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private string m_DefaultExType = "";
        private string m_DefaultInType = "";

        private System.Windows.Forms.GroupBox groupBox1;

        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboUseful;
        private System.Windows.Forms.Label lblUseful;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboMat;
        private System.Windows.Forms.Label lblMat;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboPosType;
        private System.Windows.Forms.Label lblPosType;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboType;
        private System.Windows.Forms.Label lblType;

        private ZENTANOR.RevitBaseDll.UserControls.ConcreteGrade concreteGrade1;

        private ZENTANOR.RevitBaseDll.UserControls.BaseTopLevel ucLevel;
        private System.Windows.Forms.GroupBox gbType;
        private System.Windows.Forms.Label label2;
        private ZENTANOR.DotNetDll.NumericTextBox txtWallHeight;
        private ZENTANOR.RevitBaseDll.UserControls.BaseTopLevel baseTopLevel1;
        public ZENTANOR.DotNetDll.WinForms.NumericComBox cmbThick;
        private System.Windows.Forms.Label lblThick;
        private System.Windows.Forms.Button btnWallStratum;

        private ZENTANOR.RevitBaseDll.WTFunction m_WTFun = ZENTANOR.RevitBaseDll.WTFunction.Exterior;
        private System.Collections.Generic.List<LayerInfo> m_LayerInfoList;
        private bool addWallType;
        private string wallTypeName;
    }
}
