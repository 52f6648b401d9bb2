namespace ZENTANOR.RevitText.Text
{
    partial class WeldBeadForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbView = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gbType = new System.Windows.Forms.GroupBox();
            this.lbType = new System.Windows.Forms.ListBox();
            this.gbOther = new System.Windows.Forms.GroupBox();
            this.chkYBH = new System.Windows.Forms.CheckBox();
            this.chkSMW = new System.Windows.Forms.CheckBox();
            this.chkXTH = new System.Windows.Forms.CheckBox();
            this.chkWH = new System.Windows.Forms.CheckBox();
            this.chkSMH = new System.Windows.Forms.CheckBox();
            this.chkXCH = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkLineLength = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.gbDirection = new System.Windows.Forms.GroupBox();
            this.rdoRight = new System.Windows.Forms.RadioButton();
            this.rdoLeft = new System.Windows.Forms.RadioButton();
            this.rdoDown = new System.Windows.Forms.RadioButton();
            this.rdoUp = new System.Windows.Forms.RadioButton();
            this.gbStyle = new System.Windows.Forms.GroupBox();
            this.rdoComplex = new System.Windows.Forms.RadioButton();
            this.rdoSimple = new System.Windows.Forms.RadioButton();
            this.ntxtLL = new ZENTANOR.DotNetDll.NumericTextBox();
            this.ntxtA = new ZENTANOR.DotNetDll.NumericTextBox();
            this.ntxtB = new ZENTANOR.DotNetDll.NumericTextBox();
            this.ntxtP = new ZENTANOR.DotNetDll.NumericTextBox();
            this.ntxtL = new ZENTANOR.DotNetDll.NumericTextBox();
            this.ntxtA2 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.ntxtA1 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.ntxtE = new ZENTANOR.DotNetDll.NumericTextBox();
            this.ntxtHF = new ZENTANOR.DotNetDll.NumericTextBox();
            this.gbView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbType.SuspendLayout();
            this.gbOther.SuspendLayout();
            this.gbDirection.SuspendLayout();
            this.gbStyle.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbView
            // 
            this.gbView.Controls.Add(this.pictureBox1);
            this.gbView.Location = new System.Drawing.Point(12, 12);
            this.gbView.Name = "gbView";
            this.gbView.Size = new System.Drawing.Size(144, 150);
            this.gbView.TabIndex = 0;
            this.gbView.TabStop = false;
            this.gbView.Text = "示意图";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ZENTANOR.RevitText.Properties.Resources.角焊缝;
            this.pictureBox1.Location = new System.Drawing.Point(7, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(130, 122);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // gbType
            // 
            this.gbType.Controls.Add(this.lbType);
            this.gbType.Location = new System.Drawing.Point(162, 12);
            this.gbType.Name = "gbType";
            this.gbType.Padding = new System.Windows.Forms.Padding(3, 1, 3, 5);
            this.gbType.Size = new System.Drawing.Size(146, 150);
            this.gbType.TabIndex = 1;
            this.gbType.TabStop = false;
            this.gbType.Text = "焊缝样式";
            // 
            // lbType
            // 
            this.lbType.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbType.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbType.FormattingEnabled = true;
            this.lbType.Items.AddRange(new object[] {
            "角焊缝",
            "板转角焊缝",
            "对接焊缝",
            "塞焊缝",
            "单边坡口焊缝",
            "双边对称坡口焊缝",
            "双边不对称坡口焊缝",
            "不规则焊缝",
            "钢筋与板焊接焊缝",
            "绘制对接坡口焊缝"});
            this.lbType.Location = new System.Drawing.Point(3, 15);
            this.lbType.Name = "lbType";
            this.lbType.Size = new System.Drawing.Size(140, 130);
            this.lbType.TabIndex = 0;
            this.lbType.SelectedIndexChanged += new System.EventHandler(this.lbType_SelectedIndexChanged);
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.chkYBH);
            this.gbOther.Controls.Add(this.chkSMW);
            this.gbOther.Controls.Add(this.chkXTH);
            this.gbOther.Controls.Add(this.chkWH);
            this.gbOther.Controls.Add(this.chkSMH);
            this.gbOther.Controls.Add(this.chkXCH);
            this.gbOther.Location = new System.Drawing.Point(314, 12);
            this.gbOther.Name = "gbOther";
            this.gbOther.Size = new System.Drawing.Size(69, 150);
            this.gbOther.TabIndex = 2;
            this.gbOther.TabStop = false;
            this.gbOther.Text = "附加样式";
            // 
            // chkYBH
            // 
            this.chkYBH.AutoSize = true;
            this.chkYBH.Location = new System.Drawing.Point(7, 125);
            this.chkYBH.Name = "chkYBH";
            this.chkYBH.Size = new System.Drawing.Size(60, 16);
            this.chkYBH.TabIndex = 5;
            this.chkYBH.Text = "有编号";
            this.chkYBH.UseVisualStyleBackColor = true;
            this.chkYBH.CheckedChanged += new System.EventHandler(this.chkYMH_CheckedChanged);
            // 
            // chkSMW
            // 
            this.chkSMW.AutoSize = true;
            this.chkSMW.Location = new System.Drawing.Point(7, 104);
            this.chkSMW.Name = "chkSMW";
            this.chkSMW.Size = new System.Drawing.Size(60, 16);
            this.chkSMW.TabIndex = 4;
            this.chkSMW.Text = "三面围";
            this.chkSMW.UseVisualStyleBackColor = true;
            this.chkSMW.CheckedChanged += new System.EventHandler(this.chkSMW_CheckedChanged);
            // 
            // chkXTH
            // 
            this.chkXTH.AutoSize = true;
            this.chkXTH.Location = new System.Drawing.Point(7, 83);
            this.chkXTH.Name = "chkXTH";
            this.chkXTH.Size = new System.Drawing.Size(60, 16);
            this.chkXTH.TabIndex = 3;
            this.chkXTH.Text = "相同焊";
            this.chkXTH.UseVisualStyleBackColor = true;
            // 
            // chkWH
            // 
            this.chkWH.AutoSize = true;
            this.chkWH.Location = new System.Drawing.Point(7, 62);
            this.chkWH.Name = "chkWH";
            this.chkWH.Size = new System.Drawing.Size(48, 16);
            this.chkWH.TabIndex = 2;
            this.chkWH.Text = "围焊";
            this.chkWH.UseVisualStyleBackColor = true;
            this.chkWH.CheckedChanged += new System.EventHandler(this.chkWH_CheckedChanged);
            // 
            // chkSMH
            // 
            this.chkSMH.AutoSize = true;
            this.chkSMH.Location = new System.Drawing.Point(7, 41);
            this.chkSMH.Name = "chkSMH";
            this.chkSMH.Size = new System.Drawing.Size(60, 16);
            this.chkSMH.TabIndex = 1;
            this.chkSMH.Text = "双面焊";
            this.chkSMH.UseVisualStyleBackColor = true;
            this.chkSMH.CheckedChanged += new System.EventHandler(this.chkSMH_CheckedChanged);
            // 
            // chkXCH
            // 
            this.chkXCH.AutoSize = true;
            this.chkXCH.Location = new System.Drawing.Point(7, 20);
            this.chkXCH.Name = "chkXCH";
            this.chkXCH.Size = new System.Drawing.Size(60, 16);
            this.chkXCH.TabIndex = 0;
            this.chkXCH.Text = "现场焊";
            this.chkXCH.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 181);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "焊脚尺寸hf";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 208);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "钝边高度p";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 235);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "焊件间隙b";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 262);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "坡口角度a";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 289);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "焊缝编号";
            // 
            // chkLineLength
            // 
            this.chkLineLength.AutoSize = true;
            this.chkLineLength.Location = new System.Drawing.Point(16, 313);
            this.chkLineLength.Name = "chkLineLength";
            this.chkLineLength.Size = new System.Drawing.Size(72, 16);
            this.chkLineLength.TabIndex = 13;
            this.chkLineLength.Text = "横线长度";
            this.chkLineLength.UseVisualStyleBackColor = true;
            this.chkLineLength.CheckedChanged += new System.EventHandler(this.chkLineLength_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(165, 181);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 15;
            this.label6.Text = "左坡口角度a1";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(165, 208);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 17;
            this.label7.Text = "右坡口角度a2";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(165, 235);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 19;
            this.label8.Text = "焊缝长度l";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(165, 262);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 12);
            this.label9.TabIndex = 21;
            this.label9.Text = "焊缝间隙e";
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(95, 286);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(58, 21);
            this.txtNumber.TabIndex = 12;
            this.txtNumber.Text = "B";
            // 
            // gbDirection
            // 
            this.gbDirection.Controls.Add(this.rdoRight);
            this.gbDirection.Controls.Add(this.rdoLeft);
            this.gbDirection.Controls.Add(this.rdoDown);
            this.gbDirection.Controls.Add(this.rdoUp);
            this.gbDirection.Location = new System.Drawing.Point(314, 174);
            this.gbDirection.Name = "gbDirection";
            this.gbDirection.Size = new System.Drawing.Size(69, 107);
            this.gbDirection.TabIndex = 23;
            this.gbDirection.TabStop = false;
            this.gbDirection.Text = "方向";
            // 
            // rdoRight
            // 
            this.rdoRight.AutoSize = true;
            this.rdoRight.Location = new System.Drawing.Point(16, 83);
            this.rdoRight.Name = "rdoRight";
            this.rdoRight.Size = new System.Drawing.Size(35, 16);
            this.rdoRight.TabIndex = 3;
            this.rdoRight.TabStop = true;
            this.rdoRight.Text = "右";
            this.rdoRight.UseVisualStyleBackColor = true;
            // 
            // rdoLeft
            // 
            this.rdoLeft.AutoSize = true;
            this.rdoLeft.Location = new System.Drawing.Point(16, 63);
            this.rdoLeft.Name = "rdoLeft";
            this.rdoLeft.Size = new System.Drawing.Size(35, 16);
            this.rdoLeft.TabIndex = 2;
            this.rdoLeft.TabStop = true;
            this.rdoLeft.Text = "左";
            this.rdoLeft.UseVisualStyleBackColor = true;
            // 
            // rdoDown
            // 
            this.rdoDown.AutoSize = true;
            this.rdoDown.Location = new System.Drawing.Point(17, 41);
            this.rdoDown.Name = "rdoDown";
            this.rdoDown.Size = new System.Drawing.Size(35, 16);
            this.rdoDown.TabIndex = 1;
            this.rdoDown.TabStop = true;
            this.rdoDown.Text = "下";
            this.rdoDown.UseVisualStyleBackColor = true;
            this.rdoDown.CheckedChanged += new System.EventHandler(this.rdoDown_CheckedChanged);
            // 
            // rdoUp
            // 
            this.rdoUp.AutoSize = true;
            this.rdoUp.Location = new System.Drawing.Point(17, 19);
            this.rdoUp.Name = "rdoUp";
            this.rdoUp.Size = new System.Drawing.Size(35, 16);
            this.rdoUp.TabIndex = 0;
            this.rdoUp.TabStop = true;
            this.rdoUp.Text = "上";
            this.rdoUp.UseVisualStyleBackColor = true;
            this.rdoUp.CheckedChanged += new System.EventHandler(this.rdoUp_CheckedChanged);
            // 
            // gbStyle
            // 
            this.gbStyle.Controls.Add(this.rdoComplex);
            this.gbStyle.Controls.Add(this.rdoSimple);
            this.gbStyle.Location = new System.Drawing.Point(167, 286);
            this.gbStyle.Name = "gbStyle";
            this.gbStyle.Size = new System.Drawing.Size(216, 48);
            this.gbStyle.TabIndex = 24;
            this.gbStyle.TabStop = false;
            this.gbStyle.Text = "形式";
            // 
            // rdoComplex
            // 
            this.rdoComplex.AutoSize = true;
            this.rdoComplex.Location = new System.Drawing.Point(119, 20);
            this.rdoComplex.Name = "rdoComplex";
            this.rdoComplex.Size = new System.Drawing.Size(71, 16);
            this.rdoComplex.TabIndex = 1;
            this.rdoComplex.TabStop = true;
            this.rdoComplex.Text = "复杂形式";
            this.rdoComplex.UseVisualStyleBackColor = true;
            // 
            // rdoSimple
            // 
            this.rdoSimple.AutoSize = true;
            this.rdoSimple.Location = new System.Drawing.Point(30, 20);
            this.rdoSimple.Name = "rdoSimple";
            this.rdoSimple.Size = new System.Drawing.Size(71, 16);
            this.rdoSimple.TabIndex = 0;
            this.rdoSimple.TabStop = true;
            this.rdoSimple.Text = "简单形式";
            this.rdoSimple.UseVisualStyleBackColor = true;
            // 
            // ntxtLL
            // 
            this.ntxtLL.EnableContextMenu = true;
            this.ntxtLL.EnablePaste = true;
            this.ntxtLL.isintegral = false;
            this.ntxtLL.IsNegativeNumber = false;
            this.ntxtLL.Isreadonly = true;
            this.ntxtLL.Location = new System.Drawing.Point(95, 313);
            this.ntxtLL.MaxValue = null;
            this.ntxtLL.MinValue = null;
            this.ntxtLL.Name = "ntxtLL";
            this.ntxtLL.PointNumber = -1;
            this.ntxtLL.Size = new System.Drawing.Size(58, 21);
            this.ntxtLL.TabIndex = 14;
            this.ntxtLL.Text = "10";
            this.ntxtLL.Value = 10D;
            // 
            // ntxtA
            // 
            this.ntxtA.EnableContextMenu = true;
            this.ntxtA.EnablePaste = true;
            this.ntxtA.isintegral = false;
            this.ntxtA.IsNegativeNumber = false;
            this.ntxtA.Isreadonly = true;
            this.ntxtA.Location = new System.Drawing.Point(95, 259);
            this.ntxtA.MaxValue = null;
            this.ntxtA.MinValue = null;
            this.ntxtA.Name = "ntxtA";
            this.ntxtA.PointNumber = -1;
            this.ntxtA.Size = new System.Drawing.Size(58, 21);
            this.ntxtA.TabIndex = 10;
            this.ntxtA.Text = "50";
            this.ntxtA.Value = 50D;
            // 
            // ntxtB
            // 
            this.ntxtB.EnableContextMenu = true;
            this.ntxtB.EnablePaste = true;
            this.ntxtB.isintegral = false;
            this.ntxtB.IsNegativeNumber = false;
            this.ntxtB.Isreadonly = true;
            this.ntxtB.Location = new System.Drawing.Point(95, 232);
            this.ntxtB.MaxValue = null;
            this.ntxtB.MinValue = null;
            this.ntxtB.Name = "ntxtB";
            this.ntxtB.PointNumber = -1;
            this.ntxtB.Size = new System.Drawing.Size(58, 21);
            this.ntxtB.TabIndex = 8;
            this.ntxtB.Text = "2";
            this.ntxtB.Value = 2D;
            // 
            // ntxtP
            // 
            this.ntxtP.EnableContextMenu = true;
            this.ntxtP.EnablePaste = true;
            this.ntxtP.isintegral = false;
            this.ntxtP.IsNegativeNumber = false;
            this.ntxtP.Isreadonly = true;
            this.ntxtP.Location = new System.Drawing.Point(95, 205);
            this.ntxtP.MaxValue = null;
            this.ntxtP.MinValue = null;
            this.ntxtP.Name = "ntxtP";
            this.ntxtP.PointNumber = -1;
            this.ntxtP.Size = new System.Drawing.Size(58, 21);
            this.ntxtP.TabIndex = 6;
            this.ntxtP.Text = "2";
            this.ntxtP.Value = 2D;
            // 
            // ntxtL
            // 
            this.ntxtL.EnableContextMenu = true;
            this.ntxtL.EnablePaste = true;
            this.ntxtL.isintegral = false;
            this.ntxtL.IsNegativeNumber = false;
            this.ntxtL.Isreadonly = true;
            this.ntxtL.Location = new System.Drawing.Point(244, 232);
            this.ntxtL.MaxValue = null;
            this.ntxtL.MinValue = null;
            this.ntxtL.Name = "ntxtL";
            this.ntxtL.PointNumber = -1;
            this.ntxtL.Size = new System.Drawing.Size(61, 21);
            this.ntxtL.TabIndex = 20;
            this.ntxtL.Text = "10";
            this.ntxtL.Value = 10D;
            // 
            // ntxtA2
            // 
            this.ntxtA2.EnableContextMenu = true;
            this.ntxtA2.EnablePaste = true;
            this.ntxtA2.isintegral = false;
            this.ntxtA2.IsNegativeNumber = false;
            this.ntxtA2.Isreadonly = true;
            this.ntxtA2.Location = new System.Drawing.Point(244, 205);
            this.ntxtA2.MaxValue = null;
            this.ntxtA2.MinValue = null;
            this.ntxtA2.Name = "ntxtA2";
            this.ntxtA2.PointNumber = -1;
            this.ntxtA2.Size = new System.Drawing.Size(61, 21);
            this.ntxtA2.TabIndex = 18;
            this.ntxtA2.Text = "55";
            this.ntxtA2.Value = 55D;
            // 
            // ntxtA1
            // 
            this.ntxtA1.EnableContextMenu = true;
            this.ntxtA1.EnablePaste = true;
            this.ntxtA1.isintegral = false;
            this.ntxtA1.IsNegativeNumber = false;
            this.ntxtA1.Isreadonly = true;
            this.ntxtA1.Location = new System.Drawing.Point(244, 178);
            this.ntxtA1.MaxValue = null;
            this.ntxtA1.MinValue = null;
            this.ntxtA1.Name = "ntxtA1";
            this.ntxtA1.PointNumber = -1;
            this.ntxtA1.Size = new System.Drawing.Size(61, 21);
            this.ntxtA1.TabIndex = 16;
            this.ntxtA1.Text = "55";
            this.ntxtA1.Value = 55D;
            // 
            // ntxtE
            // 
            this.ntxtE.EnableContextMenu = true;
            this.ntxtE.EnablePaste = true;
            this.ntxtE.isintegral = false;
            this.ntxtE.IsNegativeNumber = false;
            this.ntxtE.Isreadonly = true;
            this.ntxtE.Location = new System.Drawing.Point(244, 259);
            this.ntxtE.MaxValue = null;
            this.ntxtE.MinValue = null;
            this.ntxtE.Name = "ntxtE";
            this.ntxtE.PointNumber = -1;
            this.ntxtE.Size = new System.Drawing.Size(61, 21);
            this.ntxtE.TabIndex = 22;
            this.ntxtE.Text = "10";
            this.ntxtE.Value = 10D;
            // 
            // ntxtHF
            // 
            this.ntxtHF.EnableContextMenu = true;
            this.ntxtHF.EnablePaste = true;
            this.ntxtHF.isintegral = false;
            this.ntxtHF.IsNegativeNumber = false;
            this.ntxtHF.Isreadonly = true;
            this.ntxtHF.Location = new System.Drawing.Point(95, 178);
            this.ntxtHF.MaxValue = null;
            this.ntxtHF.MinValue = null;
            this.ntxtHF.Name = "ntxtHF";
            this.ntxtHF.PointNumber = -1;
            this.ntxtHF.Size = new System.Drawing.Size(58, 21);
            this.ntxtHF.TabIndex = 4;
            this.ntxtHF.Text = "10";
            this.ntxtHF.Value = 10D;
            // 
            // WeldBeadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.ClientSize = new System.Drawing.Size(395, 342);
            this.Controls.Add(this.ntxtLL);
            this.Controls.Add(this.ntxtA);
            this.Controls.Add(this.ntxtB);
            this.Controls.Add(this.ntxtP);
            this.Controls.Add(this.ntxtL);
            this.Controls.Add(this.ntxtA2);
            this.Controls.Add(this.ntxtA1);
            this.Controls.Add(this.ntxtE);
            this.Controls.Add(this.ntxtHF);
            this.Controls.Add(this.chkLineLength);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gbStyle);
            this.Controls.Add(this.gbDirection);
            this.Controls.Add(this.gbOther);
            this.Controls.Add(this.gbType);
            this.Controls.Add(this.gbView);
            this.Name = "WeldBeadForm";
            this.Text = "焊缝标注";
            this.gbView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbType.ResumeLayout(false);
            this.gbOther.ResumeLayout(false);
            this.gbOther.PerformLayout();
            this.gbDirection.ResumeLayout(false);
            this.gbDirection.PerformLayout();
            this.gbStyle.ResumeLayout(false);
            this.gbStyle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbView;
        private System.Windows.Forms.GroupBox gbType;
        private System.Windows.Forms.GroupBox gbOther;
        private System.Windows.Forms.ListBox lbType;
        private System.Windows.Forms.CheckBox chkYBH;
        private System.Windows.Forms.CheckBox chkSMW;
        private System.Windows.Forms.CheckBox chkXTH;
        private System.Windows.Forms.CheckBox chkWH;
        private System.Windows.Forms.CheckBox chkSMH;
        private System.Windows.Forms.CheckBox chkXCH;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkLineLength;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtNumber;
        private System.Windows.Forms.GroupBox gbDirection;
        private System.Windows.Forms.RadioButton rdoRight;
        private System.Windows.Forms.RadioButton rdoLeft;
        private System.Windows.Forms.RadioButton rdoDown;
        private System.Windows.Forms.RadioButton rdoUp;
        private System.Windows.Forms.GroupBox gbStyle;
        private System.Windows.Forms.RadioButton rdoComplex;
        private System.Windows.Forms.RadioButton rdoSimple;
        private ZENTANOR.DotNetDll.NumericTextBox ntxtHF;
        private ZENTANOR.DotNetDll.NumericTextBox ntxtP;
        private ZENTANOR.DotNetDll.NumericTextBox ntxtB;
        private ZENTANOR.DotNetDll.NumericTextBox ntxtA;
        private ZENTANOR.DotNetDll.NumericTextBox ntxtLL;
        private ZENTANOR.DotNetDll.NumericTextBox ntxtE;
        private ZENTANOR.DotNetDll.NumericTextBox ntxtA1;
        private ZENTANOR.DotNetDll.NumericTextBox ntxtA2;
        private ZENTANOR.DotNetDll.NumericTextBox ntxtL;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
