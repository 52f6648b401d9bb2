namespace ZENTANOR.RevitBeam.STS
{
    partial class STSBeamSetup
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
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumnExtend1 = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkUsePickPoint = new System.Windows.Forms.RadioButton();
            this.chkUseGrid = new System.Windows.Forms.RadioButton();
            this.chkUseRange = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.picMainParams = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtSplitCount = new System.Windows.Forms.TextBox();
            this.txtSplitValue = new System.Windows.Forms.MaskedTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.drpSplitFuns = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.drpSlopes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label4 = new System.Windows.Forms.Label();
            this.drpMaterials = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.drpFamilys = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControlParams = new System.Windows.Forms.TabControl();
            this.tabPageMainParam = new System.Windows.Forms.TabPage();
            this.tabSectionParam = new System.Windows.Forms.TabPage();
            this.picSectionParams = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.drpListSectionArgs = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lable60 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtYiYuanThick = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtFuBanThick = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtYiYuanH = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtYiYuanB = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMainParams)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tabControlParams.SuspendLayout();
            this.tabPageMainParam.SuspendLayout();
            this.tabSectionParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSectionParams)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "参数名";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 120;
            // 
            // dataGridViewComboBoxColumnExtend1
            // 
            this.dataGridViewComboBoxColumnExtend1.AutoComplete = false;
            this.dataGridViewComboBoxColumnExtend1.DataSource = null;
            this.dataGridViewComboBoxColumnExtend1.DisplayMember = null;
            this.dataGridViewComboBoxColumnExtend1.HeaderText = "参数值";
            this.dataGridViewComboBoxColumnExtend1.Name = "dataGridViewComboBoxColumnExtend1";
            this.dataGridViewComboBoxColumnExtend1.Numeric = null;
            this.dataGridViewComboBoxColumnExtend1.ValueMember = null;
            this.dataGridViewComboBoxColumnExtend1.Width = 70;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "参数名";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "参数值";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // chkUsePickPoint
            // 
            this.chkUsePickPoint.AutoSize = true;
            this.chkUsePickPoint.Checked = true;
            this.chkUsePickPoint.Location = new System.Drawing.Point(273, 18);
            this.chkUsePickPoint.Name = "chkUsePickPoint";
            this.chkUsePickPoint.Size = new System.Drawing.Size(47, 16);
            this.chkUsePickPoint.TabIndex = 0;
            this.chkUsePickPoint.TabStop = true;
            this.chkUsePickPoint.Text = "单段";
            this.chkUsePickPoint.UseVisualStyleBackColor = true;
            // 
            // chkUseGrid
            // 
            this.chkUseGrid.AutoSize = true;
            this.chkUseGrid.Location = new System.Drawing.Point(393, 18);
            this.chkUseGrid.Name = "chkUseGrid";
            this.chkUseGrid.Size = new System.Drawing.Size(47, 16);
            this.chkUseGrid.TabIndex = 1;
            this.chkUseGrid.Text = "轴线";
            this.chkUseGrid.UseVisualStyleBackColor = true;
            // 
            // chkUseRange
            // 
            this.chkUseRange.AutoSize = true;
            this.chkUseRange.Location = new System.Drawing.Point(508, 18);
            this.chkUseRange.Name = "chkUseRange";
            this.chkUseRange.Size = new System.Drawing.Size(47, 16);
            this.chkUseRange.TabIndex = 2;
            this.chkUseRange.Text = "区域";
            this.chkUseRange.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkUseRange);
            this.groupBox1.Controls.Add(this.chkUseGrid);
            this.groupBox1.Controls.Add(this.chkUsePickPoint);
            this.groupBox1.Location = new System.Drawing.Point(7, 335);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(580, 40);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "操作方式";
            // 
            // picMainParams
            // 
            this.picMainParams.BackColor = System.Drawing.Color.Black;
            this.picMainParams.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picMainParams.Location = new System.Drawing.Point(6, 6);
            this.picMainParams.Name = "picMainParams";
            this.picMainParams.Size = new System.Drawing.Size(568, 192);
            this.picMainParams.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picMainParams.TabIndex = 0;
            this.picMainParams.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtSplitCount);
            this.groupBox3.Controls.Add(this.txtSplitValue);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.drpSplitFuns);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.drpSlopes);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.drpMaterials);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.drpFamilys);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Location = new System.Drawing.Point(6, 221);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(568, 76);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "基本参数";
            // 
            // txtSplitCount
            // 
            this.txtSplitCount.Location = new System.Drawing.Point(71, 41);
            this.txtSplitCount.Name = "txtSplitCount";
            this.txtSplitCount.Size = new System.Drawing.Size(110, 21);
            this.txtSplitCount.TabIndex = 20;
            // 
            // txtSplitValue
            // 
            this.txtSplitValue.Location = new System.Drawing.Point(447, 41);
            this.txtSplitValue.Name = "txtSplitValue";
            this.txtSplitValue.Size = new System.Drawing.Size(110, 21);
            this.txtSplitValue.TabIndex = 19;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(400, 47);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 12);
            this.label15.TabIndex = 18;
            this.label15.Text = "分段比";
            // 
            // drpSplitFuns
            // 
            this.drpSplitFuns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpSplitFuns.FormattingEnabled = true;
            this.drpSplitFuns.Location = new System.Drawing.Point(268, 41);
            this.drpSplitFuns.MaxValue = null;
            this.drpSplitFuns.MinValue = null;
            this.drpSplitFuns.Name = "drpSplitFuns";
            this.drpSplitFuns.NumberOnly = false;
            this.drpSplitFuns.Size = new System.Drawing.Size(110, 20);
            this.drpSplitFuns.TabIndex = 17;
            this.drpSplitFuns.SelectedIndexChanged += new System.EventHandler(this.drpSplitFuns_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(209, 47);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 16;
            this.label16.Text = "分段方式";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 44);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 14;
            this.label14.Text = "梁分段数";
            // 
            // drpSlopes
            // 
            this.drpSlopes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpSlopes.FormattingEnabled = true;
            this.drpSlopes.Location = new System.Drawing.Point(448, 17);
            this.drpSlopes.MaxValue = null;
            this.drpSlopes.MinValue = null;
            this.drpSlopes.Name = "drpSlopes";
            this.drpSlopes.NumberOnly = false;
            this.drpSlopes.Size = new System.Drawing.Size(110, 20);
            this.drpSlopes.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(388, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "斜梁坡度";
            // 
            // drpMaterials
            // 
            this.drpMaterials.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpMaterials.FormattingEnabled = true;
            this.drpMaterials.Location = new System.Drawing.Point(268, 17);
            this.drpMaterials.MaxValue = null;
            this.drpMaterials.MinValue = null;
            this.drpMaterials.Name = "drpMaterials";
            this.drpMaterials.NumberOnly = false;
            this.drpMaterials.Size = new System.Drawing.Size(110, 20);
            this.drpMaterials.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(210, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "钢材牌号";
            // 
            // drpFamilys
            // 
            this.drpFamilys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpFamilys.FormattingEnabled = true;
            this.drpFamilys.Location = new System.Drawing.Point(71, 15);
            this.drpFamilys.MaxValue = null;
            this.drpFamilys.MinValue = null;
            this.drpFamilys.Name = "drpFamilys";
            this.drpFamilys.NumberOnly = false;
            this.drpFamilys.Size = new System.Drawing.Size(110, 20);
            this.drpFamilys.TabIndex = 9;
            this.drpFamilys.SelectedIndexChanged += new System.EventHandler(this.drpFamilys_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "族类型";
            // 
            // tabControlParams
            // 
            this.tabControlParams.Controls.Add(this.tabPageMainParam);
            this.tabControlParams.Controls.Add(this.tabSectionParam);
            this.tabControlParams.Location = new System.Drawing.Point(1, 3);
            this.tabControlParams.Multiline = true;
            this.tabControlParams.Name = "tabControlParams";
            this.tabControlParams.SelectedIndex = 0;
            this.tabControlParams.Size = new System.Drawing.Size(586, 329);
            this.tabControlParams.TabIndex = 9;
            // 
            // tabPageMainParam
            // 
            this.tabPageMainParam.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageMainParam.Controls.Add(this.picMainParams);
            this.tabPageMainParam.Controls.Add(this.groupBox3);
            this.tabPageMainParam.Location = new System.Drawing.Point(4, 22);
            this.tabPageMainParam.Name = "tabPageMainParam";
            this.tabPageMainParam.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMainParam.Size = new System.Drawing.Size(578, 303);
            this.tabPageMainParam.TabIndex = 0;
            this.tabPageMainParam.Text = "主要参数";
            // 
            // tabSectionParam
            // 
            this.tabSectionParam.BackColor = System.Drawing.SystemColors.Control;
            this.tabSectionParam.Controls.Add(this.picSectionParams);
            this.tabSectionParam.Controls.Add(this.groupBox2);
            this.tabSectionParam.Location = new System.Drawing.Point(4, 22);
            this.tabSectionParam.Name = "tabSectionParam";
            this.tabSectionParam.Padding = new System.Windows.Forms.Padding(3);
            this.tabSectionParam.Size = new System.Drawing.Size(578, 303);
            this.tabSectionParam.TabIndex = 1;
            this.tabSectionParam.Text = "梁段截面参数";
            // 
            // picSectionParams
            // 
            this.picSectionParams.BackColor = System.Drawing.Color.Black;
            this.picSectionParams.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picSectionParams.Location = new System.Drawing.Point(6, 6);
            this.picSectionParams.Name = "picSectionParams";
            this.picSectionParams.Size = new System.Drawing.Size(302, 291);
            this.picSectionParams.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSectionParams.TabIndex = 8;
            this.picSectionParams.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.drpListSectionArgs);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.lable60);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtYiYuanThick);
            this.groupBox2.Controls.Add(this.txtFuBanThick);
            this.groupBox2.Controls.Add(this.txtYiYuanH);
            this.groupBox2.Controls.Add(this.txtYiYuanB);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Location = new System.Drawing.Point(314, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(258, 291);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "截面参数";
            // 
            // drpListSectionArgs
            // 
            this.drpListSectionArgs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpListSectionArgs.FormattingEnabled = true;
            this.drpListSectionArgs.Location = new System.Drawing.Point(16, 50);
            this.drpListSectionArgs.Name = "drpListSectionArgs";
            this.drpListSectionArgs.Size = new System.Drawing.Size(236, 20);
            this.drpListSectionArgs.TabIndex = 32;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(119, 12);
            this.label5.TabIndex = 31;
            this.label5.Text = "截面尺寸(H*B*tw*tf)";
            // 
            // lable60
            // 
            this.lable60.AutoSize = true;
            this.lable60.Location = new System.Drawing.Point(14, 201);
            this.lable60.Name = "lable60";
            this.lable60.Size = new System.Drawing.Size(95, 12);
            this.lable60.TabIndex = 30;
            this.lable60.Text = "翼缘厚度tf(mm）";
            this.lable60.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(14, 176);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(95, 12);
            this.label12.TabIndex = 29;
            this.label12.Text = "腹板厚度tw(mm）";
            this.label12.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 151);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 12);
            this.label3.TabIndex = 28;
            this.label3.Text = "翼缘高度 H(mm）";
            this.label3.Visible = false;
            // 
            // txtYiYuanThick
            // 
            this.txtYiYuanThick.EnableContextMenu = true;
            this.txtYiYuanThick.EnablePaste = true;
            this.txtYiYuanThick.isintegral = false;
            this.txtYiYuanThick.IsNegativeNumber = false;
            this.txtYiYuanThick.Isreadonly = true;
            this.txtYiYuanThick.Location = new System.Drawing.Point(115, 196);
            this.txtYiYuanThick.MaxValue = null;
            this.txtYiYuanThick.MinValue = null;
            this.txtYiYuanThick.Name = "txtYiYuanThick";
            this.txtYiYuanThick.PointNumber = -1;
            this.txtYiYuanThick.Size = new System.Drawing.Size(137, 21);
            this.txtYiYuanThick.TabIndex = 27;
            this.txtYiYuanThick.Value = null;
            this.txtYiYuanThick.Visible = false;
            // 
            // txtFuBanThick
            // 
            this.txtFuBanThick.EnableContextMenu = true;
            this.txtFuBanThick.EnablePaste = true;
            this.txtFuBanThick.isintegral = false;
            this.txtFuBanThick.IsNegativeNumber = false;
            this.txtFuBanThick.Isreadonly = true;
            this.txtFuBanThick.Location = new System.Drawing.Point(115, 170);
            this.txtFuBanThick.MaxValue = null;
            this.txtFuBanThick.MinValue = null;
            this.txtFuBanThick.Name = "txtFuBanThick";
            this.txtFuBanThick.PointNumber = -1;
            this.txtFuBanThick.Size = new System.Drawing.Size(137, 21);
            this.txtFuBanThick.TabIndex = 25;
            this.txtFuBanThick.Value = null;
            this.txtFuBanThick.Visible = false;
            // 
            // txtYiYuanH
            // 
            this.txtYiYuanH.EnableContextMenu = true;
            this.txtYiYuanH.EnablePaste = true;
            this.txtYiYuanH.isintegral = false;
            this.txtYiYuanH.IsNegativeNumber = false;
            this.txtYiYuanH.Isreadonly = true;
            this.txtYiYuanH.Location = new System.Drawing.Point(115, 143);
            this.txtYiYuanH.MaxValue = null;
            this.txtYiYuanH.MinValue = null;
            this.txtYiYuanH.Name = "txtYiYuanH";
            this.txtYiYuanH.PointNumber = -1;
            this.txtYiYuanH.Size = new System.Drawing.Size(137, 21);
            this.txtYiYuanH.TabIndex = 23;
            this.txtYiYuanH.Value = null;
            this.txtYiYuanH.Visible = false;
            // 
            // txtYiYuanB
            // 
            this.txtYiYuanB.EnableContextMenu = true;
            this.txtYiYuanB.EnablePaste = true;
            this.txtYiYuanB.isintegral = false;
            this.txtYiYuanB.IsNegativeNumber = false;
            this.txtYiYuanB.Isreadonly = true;
            this.txtYiYuanB.Location = new System.Drawing.Point(115, 117);
            this.txtYiYuanB.MaxValue = null;
            this.txtYiYuanB.MinValue = null;
            this.txtYiYuanB.Name = "txtYiYuanB";
            this.txtYiYuanB.PointNumber = -1;
            this.txtYiYuanB.Size = new System.Drawing.Size(137, 21);
            this.txtYiYuanB.TabIndex = 21;
            this.txtYiYuanB.Value = null;
            this.txtYiYuanB.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(14, 125);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(95, 12);
            this.label11.TabIndex = 20;
            this.label11.Text = "翼缘宽度 B(mm）";
            this.label11.Visible = false;
            // 
            // STSBeamSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 377);
            this.Controls.Add(this.tabControlParams);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "STSBeamSetup";
            this.Text = "门式刚架--梁参数设定";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMainParams)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabControlParams.ResumeLayout(false);
            this.tabPageMainParam.ResumeLayout(false);
            this.tabSectionParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSectionParams)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picMainParams;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend dataGridViewComboBoxColumnExtend1;
        private System.Windows.Forms.RadioButton chkUsePickPoint;
        private System.Windows.Forms.RadioButton chkUseGrid;
        private System.Windows.Forms.RadioButton chkUseRange;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpFamilys;
        private System.Windows.Forms.Label label1;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpSlopes;
        private System.Windows.Forms.Label label4;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpMaterials;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl tabControlParams;
        private System.Windows.Forms.TabPage tabPageMainParam;
        private System.Windows.Forms.TabPage tabSectionParam;
        private System.Windows.Forms.PictureBox picSectionParams;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lable60;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label3;
        private ZENTANOR.DotNetDll.NumericTextBox txtYiYuanThick;
        private ZENTANOR.DotNetDll.NumericTextBox txtFuBanThick;
        private ZENTANOR.DotNetDll.NumericTextBox txtYiYuanH;
        private ZENTANOR.DotNetDll.NumericTextBox txtYiYuanB;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpSplitFuns;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.MaskedTextBox txtSplitValue;
        private System.Windows.Forms.TextBox txtSplitCount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox drpListSectionArgs;
    }
}
