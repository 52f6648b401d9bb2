namespace ZENTANOR.RevitWall
{
    partial class CreateTypeWall : WallTypeBase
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
            this.pickCurveSelect1 = new ZENTANOR.RevitBaseDll.UserControls.PickCurveSelect();
            this.gbAlign = new System.Windows.Forms.GroupBox();
            this.chkFloor = new System.Windows.Forms.CheckBox();
            this.chkBeam = new System.Windows.Forms.CheckBox();
            this.chkColumnBreak = new System.Windows.Forms.CheckBox();
            this.chkConnect = new System.Windows.Forms.CheckBox();
            this.gbLocation = new System.Windows.Forms.GroupBox();
            this.nTextOffSet = new ZENTANOR.DotNetDll.NumericTextBox();
            this.rdoInner = new System.Windows.Forms.RadioButton();
            this.rdoCenter = new System.Windows.Forms.RadioButton();
            this.rdoOuter = new System.Windows.Forms.RadioButton();
            this.grpOther = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericTxtLength = new ZENTANOR.DotNetDll.NumericTextBox();
            this.chkGridBreak = new System.Windows.Forms.CheckBox();
            this.gbAlign.SuspendLayout();
            this.gbLocation.SuspendLayout();
            this.grpOther.SuspendLayout();
            this.SuspendLayout();
            // 
            // pickCurveSelect1
            // 
            this.pickCurveSelect1.CreateType = ZENTANOR.RevitBaseDll.CreateStyles.Line;
            this.pickCurveSelect1.Location = new System.Drawing.Point(11, 294);
            this.pickCurveSelect1.Name = "pickCurveSelect1";
            this.pickCurveSelect1.Size = new System.Drawing.Size(439, 56);
            this.pickCurveSelect1.TabIndex = 49;
            // 
            // gbAlign
            // 
            this.gbAlign.Controls.Add(this.chkFloor);
            this.gbAlign.Controls.Add(this.chkBeam);
            this.gbAlign.Controls.Add(this.chkColumnBreak);
            this.gbAlign.Controls.Add(this.chkConnect);
            this.gbAlign.Location = new System.Drawing.Point(160, 222);
            this.gbAlign.Name = "gbAlign";
            this.gbAlign.Size = new System.Drawing.Size(150, 66);
            this.gbAlign.TabIndex = 50;
            this.gbAlign.TabStop = false;
            this.gbAlign.Text = "连接关系";
            // 
            // chkFloor
            // 
            this.chkFloor.AutoSize = true;
            this.chkFloor.Location = new System.Drawing.Point(7, 43);
            this.chkFloor.Name = "chkFloor";
            this.chkFloor.Size = new System.Drawing.Size(48, 16);
            this.chkFloor.TabIndex = 32;
            this.chkFloor.Text = "板底";
            this.chkFloor.UseVisualStyleBackColor = true;
            // 
            // chkBeam
            // 
            this.chkBeam.AutoSize = true;
            this.chkBeam.Location = new System.Drawing.Point(72, 21);
            this.chkBeam.Name = "chkBeam";
            this.chkBeam.Size = new System.Drawing.Size(48, 16);
            this.chkBeam.TabIndex = 31;
            this.chkBeam.Text = "梁底";
            this.chkBeam.UseVisualStyleBackColor = true;
            // 
            // chkColumnBreak
            // 
            this.chkColumnBreak.AutoSize = true;
            this.chkColumnBreak.Location = new System.Drawing.Point(7, 21);
            this.chkColumnBreak.Name = "chkColumnBreak";
            this.chkColumnBreak.Size = new System.Drawing.Size(48, 16);
            this.chkColumnBreak.TabIndex = 30;
            this.chkColumnBreak.Text = "柱端";
            this.chkColumnBreak.UseVisualStyleBackColor = true;
            // 
            // chkConnect
            // 
            this.chkConnect.AutoSize = true;
            this.chkConnect.Checked = true;
            this.chkConnect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkConnect.Location = new System.Drawing.Point(72, 43);
            this.chkConnect.Name = "chkConnect";
            this.chkConnect.Size = new System.Drawing.Size(72, 16);
            this.chkConnect.TabIndex = 33;
            this.chkConnect.Text = "墙端连接";
            this.chkConnect.UseVisualStyleBackColor = true;
            // 
            // gbLocation
            // 
            this.gbLocation.Controls.Add(this.nTextOffSet);
            this.gbLocation.Controls.Add(this.rdoInner);
            this.gbLocation.Controls.Add(this.rdoCenter);
            this.gbLocation.Controls.Add(this.rdoOuter);
            this.gbLocation.Location = new System.Drawing.Point(12, 220);
            this.gbLocation.Name = "gbLocation";
            this.gbLocation.Size = new System.Drawing.Size(142, 68);
            this.gbLocation.TabIndex = 51;
            this.gbLocation.TabStop = false;
            this.gbLocation.Text = "定位线";
            // 
            // nTextOffSet
            // 
            this.nTextOffSet.EnableContextMenu = true;
            this.nTextOffSet.EnablePaste = true;
            this.nTextOffSet.isintegral = false;
            this.nTextOffSet.IsNegativeNumber = false;
            this.nTextOffSet.Isreadonly = true;
            this.nTextOffSet.Location = new System.Drawing.Point(83, 41);
            this.nTextOffSet.MaxValue = null;
            this.nTextOffSet.MinValue = null;
            this.nTextOffSet.Name = "nTextOffSet";
            this.nTextOffSet.PointNumber = -1;
            this.nTextOffSet.Size = new System.Drawing.Size(47, 21);
            this.nTextOffSet.TabIndex = 41;
            this.nTextOffSet.Text = "0";
            this.nTextOffSet.Value = 0D;
            // 
            // rdoInner
            // 
            this.rdoInner.AutoSize = true;
            this.rdoInner.Location = new System.Drawing.Point(83, 19);
            this.rdoInner.Name = "rdoInner";
            this.rdoInner.Size = new System.Drawing.Size(47, 16);
            this.rdoInner.TabIndex = 0;
            this.rdoInner.TabStop = true;
            this.rdoInner.Text = "内部";
            this.rdoInner.UseVisualStyleBackColor = true;
            // 
            // rdoCenter
            // 
            this.rdoCenter.AutoSize = true;
            this.rdoCenter.Checked = true;
            this.rdoCenter.Location = new System.Drawing.Point(9, 42);
            this.rdoCenter.Name = "rdoCenter";
            this.rdoCenter.Size = new System.Drawing.Size(71, 16);
            this.rdoCenter.TabIndex = 0;
            this.rdoCenter.TabStop = true;
            this.rdoCenter.Text = "中线偏移";
            this.rdoCenter.UseVisualStyleBackColor = true;
            // 
            // rdoOuter
            // 
            this.rdoOuter.AutoSize = true;
            this.rdoOuter.Location = new System.Drawing.Point(9, 20);
            this.rdoOuter.Name = "rdoOuter";
            this.rdoOuter.Size = new System.Drawing.Size(47, 16);
            this.rdoOuter.TabIndex = 0;
            this.rdoOuter.TabStop = true;
            this.rdoOuter.Text = "外部";
            this.rdoOuter.UseVisualStyleBackColor = true;
            // 
            // grpOther
            // 
            this.grpOther.Controls.Add(this.label1);
            this.grpOther.Controls.Add(this.numericTxtLength);
            this.grpOther.Location = new System.Drawing.Point(310, 224);
            this.grpOther.Name = "grpOther";
            this.grpOther.Size = new System.Drawing.Size(132, 66);
            this.grpOther.TabIndex = 52;
            this.grpOther.TabStop = false;
            this.grpOther.Text = "其它";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 43;
            this.label1.Text = "墙长:";
            // 
            // numericTxtLength
            // 
            this.numericTxtLength.EnableContextMenu = true;
            this.numericTxtLength.EnablePaste = true;
            this.numericTxtLength.isintegral = false;
            this.numericTxtLength.IsNegativeNumber = false;
            this.numericTxtLength.Isreadonly = true;
            this.numericTxtLength.Location = new System.Drawing.Point(46, 32);
            this.numericTxtLength.MaxValue = null;
            this.numericTxtLength.MinValue = null;
            this.numericTxtLength.Name = "numericTxtLength";
            this.numericTxtLength.PointNumber = -1;
            this.numericTxtLength.Size = new System.Drawing.Size(80, 21);
            this.numericTxtLength.TabIndex = 42;
            this.numericTxtLength.Text = "0";
            this.numericTxtLength.Value = 0D;
            // 
            // chkGridBreak
            // 
            this.chkGridBreak.AutoSize = true;
            this.chkGridBreak.Location = new System.Drawing.Point(318, 294);
            this.chkGridBreak.Name = "chkGridBreak";
            this.chkGridBreak.Size = new System.Drawing.Size(96, 16);
            this.chkGridBreak.TabIndex = 32;
            this.chkGridBreak.Text = "遇轴网不打断";
            this.chkGridBreak.UseVisualStyleBackColor = true;
            this.chkGridBreak.Visible = false;
            // 
            // CreateTypeWall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 350);
            this.Controls.Add(this.grpOther);
            this.Controls.Add(this.gbLocation);
            this.Controls.Add(this.chkGridBreak);
            this.Controls.Add(this.gbAlign);
            this.Controls.Add(this.pickCurveSelect1);
            this.Name = "CreateTypeWall";
            this.Text = "墙";
            this.Controls.SetChildIndex(this.pickCurveSelect1, 0);
            this.Controls.SetChildIndex(this.gbAlign, 0);
            this.Controls.SetChildIndex(this.chkGridBreak, 0);
            this.Controls.SetChildIndex(this.gbLocation, 0);
            this.Controls.SetChildIndex(this.grpOther, 0);
            this.gbAlign.ResumeLayout(false);
            this.gbAlign.PerformLayout();
            this.gbLocation.ResumeLayout(false);
            this.gbLocation.PerformLayout();
            this.grpOther.ResumeLayout(false);
            this.grpOther.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZENTANOR.RevitBaseDll.UserControls.PickCurveSelect pickCurveSelect1;
        private System.Windows.Forms.GroupBox gbAlign;
        private System.Windows.Forms.CheckBox chkBeam;
        private System.Windows.Forms.CheckBox chkColumnBreak;
        private System.Windows.Forms.GroupBox gbLocation;
        private ZENTANOR.DotNetDll.NumericTextBox nTextOffSet;
        private System.Windows.Forms.RadioButton rdoInner;
        private System.Windows.Forms.RadioButton rdoCenter;
        private System.Windows.Forms.RadioButton rdoOuter;
        private System.Windows.Forms.CheckBox chkFloor;
        private System.Windows.Forms.CheckBox chkConnect;
        private System.Windows.Forms.GroupBox grpOther;
        private System.Windows.Forms.CheckBox chkGridBreak;
        private System.Windows.Forms.Label label1;
        private ZENTANOR.DotNetDll.NumericTextBox numericTxtLength;
    }
}
