namespace ZENTANOR.RAWall.Forms
{
    partial class CurtainWallSetupEx
    {
        private System.ComponentModel.IContainer components;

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
            this.gbWallParameters = new System.Windows.Forms.GroupBox();
            this.txtRightOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.lblRightOffset = new System.Windows.Forms.Label();
            this.txtLeftOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.lblLeftOffset = new System.Windows.Forms.Label();
            this.drpFormals = new System.Windows.Forms.ComboBox();
            this.lblShap = new System.Windows.Forms.Label();
            this.drpCWallTypes = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTopOffSet = new ZENTANOR.DotNetDll.NumericTextBox();
            this.lblTopOffset = new System.Windows.Forms.Label();
            this.drpTopLevels = new System.Windows.Forms.ComboBox();
            this.txtBaseOffSet = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.drpBaseLevels = new System.Windows.Forms.ComboBox();
            this.lblBottomOffset = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbOperate = new System.Windows.Forms.GroupBox();
            this.chkPolyLine = new System.Windows.Forms.RadioButton();
            this.chkArc = new System.Windows.Forms.RadioButton();
            this.chkLine = new System.Windows.Forms.RadioButton();
            this.chkArea = new System.Windows.Forms.RadioButton();
            this.chkGrid = new System.Windows.Forms.RadioButton();
            this.chkSingle = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.editorPlanH = new ZENTANOR.DotNetDll.WinForms.MultiEditor();
            this.chkGridPsH = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkGridPsV = new System.Windows.Forms.CheckBox();
            this.editorPlanV = new ZENTANOR.DotNetDll.WinForms.MultiEditor();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkTypePsV = new System.Windows.Forms.CheckBox();
            this.editorPlanV2 = new ZENTANOR.DotNetDll.WinForms.MultiEditor();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkTypePsH = new System.Windows.Forms.CheckBox();
            this.editorPlanH2 = new ZENTANOR.DotNetDll.WinForms.MultiEditor();
            this.gbWallParameters.SuspendLayout();
            this.gbOperate.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbWallParameters
            // 
            this.gbWallParameters.Controls.Add(this.txtRightOffset);
            this.gbWallParameters.Controls.Add(this.lblRightOffset);
            this.gbWallParameters.Controls.Add(this.txtLeftOffset);
            this.gbWallParameters.Controls.Add(this.lblLeftOffset);
            this.gbWallParameters.Controls.Add(this.drpFormals);
            this.gbWallParameters.Controls.Add(this.lblShap);
            this.gbWallParameters.Controls.Add(this.drpCWallTypes);
            this.gbWallParameters.Controls.Add(this.label5);
            this.gbWallParameters.Controls.Add(this.txtTopOffSet);
            this.gbWallParameters.Controls.Add(this.lblTopOffset);
            this.gbWallParameters.Controls.Add(this.drpTopLevels);
            this.gbWallParameters.Controls.Add(this.txtBaseOffSet);
            this.gbWallParameters.Controls.Add(this.label3);
            this.gbWallParameters.Controls.Add(this.drpBaseLevels);
            this.gbWallParameters.Controls.Add(this.lblBottomOffset);
            this.gbWallParameters.Controls.Add(this.label1);
            this.gbWallParameters.Location = new System.Drawing.Point(3, 4);
            this.gbWallParameters.Name = "gbWallParameters";
            this.gbWallParameters.Size = new System.Drawing.Size(452, 103);
            this.gbWallParameters.TabIndex = 1;
            this.gbWallParameters.TabStop = false;
            this.gbWallParameters.Text = "墙参数";
            // 
            // txtRightOffset
            // 
            this.txtRightOffset.EnableContextMenu = true;
            this.txtRightOffset.EnablePaste = true;
            this.txtRightOffset.isintegral = false;
            this.txtRightOffset.IsNegativeNumber = false;
            this.txtRightOffset.Isreadonly = true;
            this.txtRightOffset.Location = new System.Drawing.Point(377, 71);
            this.txtRightOffset.MaxValue = null;
            this.txtRightOffset.MinValue = null;
            this.txtRightOffset.Name = "txtRightOffset";
            this.txtRightOffset.PointNumber = -1;
            this.txtRightOffset.Size = new System.Drawing.Size(72, 21);
            this.txtRightOffset.TabIndex = 27;
            this.txtRightOffset.Text = "0";
            this.txtRightOffset.Value = 0d;
            // 
            // lblRightOffset
            // 
            this.lblRightOffset.AutoSize = true;
            this.lblRightOffset.Location = new System.Drawing.Point(329, 74);
            this.lblRightOffset.Name = "lblRightOffset";
            this.lblRightOffset.Size = new System.Drawing.Size(41, 12);
            this.lblRightOffset.TabIndex = 26;
            this.lblRightOffset.Text = "右偏移";
            // 
            // txtLeftOffset
            // 
            this.txtLeftOffset.EnableContextMenu = true;
            this.txtLeftOffset.EnablePaste = true;
            this.txtLeftOffset.isintegral = false;
            this.txtLeftOffset.IsNegativeNumber = false;
            this.txtLeftOffset.Isreadonly = true;
            this.txtLeftOffset.Location = new System.Drawing.Point(377, 44);
            this.txtLeftOffset.MaxValue = null;
            this.txtLeftOffset.MinValue = null;
            this.txtLeftOffset.Name = "txtLeftOffset";
            this.txtLeftOffset.PointNumber = -1;
            this.txtLeftOffset.Size = new System.Drawing.Size(72, 21);
            this.txtLeftOffset.TabIndex = 25;
            this.txtLeftOffset.Text = "0";
            this.txtLeftOffset.Value = 0d;
            // 
            // lblLeftOffset
            // 
            this.lblLeftOffset.AutoSize = true;
            this.lblLeftOffset.Location = new System.Drawing.Point(329, 48);
            this.lblLeftOffset.Name = "lblLeftOffset";
            this.lblLeftOffset.Size = new System.Drawing.Size(41, 12);
            this.lblLeftOffset.TabIndex = 24;
            this.lblLeftOffset.Text = "左偏移";
            // 
            // drpFormals
            // 
            this.drpFormals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpFormals.FormattingEnabled = true;
            this.drpFormals.Location = new System.Drawing.Point(231, 19);
            this.drpFormals.Name = "drpFormals";
            this.drpFormals.Size = new System.Drawing.Size(96, 20);
            this.drpFormals.TabIndex = 23;
            this.drpFormals.SelectedIndexChanged += new System.EventHandler(this.drpFormals_SelectedIndexChanged);
            // 
            // lblShap
            // 
            this.lblShap.AutoSize = true;
            this.lblShap.Location = new System.Drawing.Point(172, 22);
            this.lblShap.Name = "lblShap";
            this.lblShap.Size = new System.Drawing.Size(53, 12);
            this.lblShap.TabIndex = 22;
            this.lblShap.Text = "外形区分";
            // 
            // drpCWallTypes
            // 
            this.drpCWallTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpCWallTypes.FormattingEnabled = true;
            this.drpCWallTypes.Location = new System.Drawing.Point(67, 19);
            this.drpCWallTypes.Name = "drpCWallTypes";
            this.drpCWallTypes.Size = new System.Drawing.Size(98, 20);
            this.drpCWallTypes.TabIndex = 21;
            this.drpCWallTypes.SelectedIndexChanged += new System.EventHandler(this.drpCWallTypes_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 20;
            this.label5.Text = "幕墙类型";
            // 
            // txtTopOffSet
            // 
            this.txtTopOffSet.EnableContextMenu = true;
            this.txtTopOffSet.EnablePaste = true;
            this.txtTopOffSet.isintegral = false;
            this.txtTopOffSet.IsNegativeNumber = false;
            this.txtTopOffSet.Isreadonly = true;
            this.txtTopOffSet.Location = new System.Drawing.Point(231, 70);
            this.txtTopOffSet.MaxValue = null;
            this.txtTopOffSet.MinValue = null;
            this.txtTopOffSet.Name = "txtTopOffSet";
            this.txtTopOffSet.PointNumber = -1;
            this.txtTopOffSet.Size = new System.Drawing.Size(96, 21);
            this.txtTopOffSet.TabIndex = 15;
            this.txtTopOffSet.Text = "0";
            this.txtTopOffSet.Value = 0d;
            // 
            // lblTopOffset
            // 
            this.lblTopOffset.AutoSize = true;
            this.lblTopOffset.Location = new System.Drawing.Point(172, 73);
            this.lblTopOffset.Name = "lblTopOffset";
            this.lblTopOffset.Size = new System.Drawing.Size(53, 12);
            this.lblTopOffset.TabIndex = 14;
            this.lblTopOffset.Text = "顶部偏移";
            // 
            // drpTopLevels
            // 
            this.drpTopLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpTopLevels.FormattingEnabled = true;
            this.drpTopLevels.Location = new System.Drawing.Point(67, 71);
            this.drpTopLevels.Name = "drpTopLevels";
            this.drpTopLevels.Size = new System.Drawing.Size(98, 20);
            this.drpTopLevels.TabIndex = 13;
            this.drpTopLevels.SelectedIndexChanged += new System.EventHandler(this.drpTopLevels_SelectedIndexChanged);
            // 
            // txtBaseOffSet
            // 
            this.txtBaseOffSet.EnableContextMenu = true;
            this.txtBaseOffSet.EnablePaste = true;
            this.txtBaseOffSet.isintegral = false;
            this.txtBaseOffSet.IsNegativeNumber = false;
            this.txtBaseOffSet.Isreadonly = true;
            this.txtBaseOffSet.Location = new System.Drawing.Point(231, 43);
            this.txtBaseOffSet.MaxValue = null;
            this.txtBaseOffSet.MinValue = null;
            this.txtBaseOffSet.Name = "txtBaseOffSet";
            this.txtBaseOffSet.PointNumber = -1;
            this.txtBaseOffSet.Size = new System.Drawing.Size(96, 21);
            this.txtBaseOffSet.TabIndex = 11;
            this.txtBaseOffSet.Text = "0";
            this.txtBaseOffSet.Value = 0d;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "顶部标高";
            // 
            // drpBaseLevels
            // 
            this.drpBaseLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpBaseLevels.FormattingEnabled = true;
            this.drpBaseLevels.Location = new System.Drawing.Point(67, 45);
            this.drpBaseLevels.Name = "drpBaseLevels";
            this.drpBaseLevels.Size = new System.Drawing.Size(98, 20);
            this.drpBaseLevels.TabIndex = 9;
            this.drpBaseLevels.SelectedIndexChanged += new System.EventHandler(this.drpBaseLevels_SelectedIndexChanged);
            // 
            // lblBottomOffset
            // 
            this.lblBottomOffset.AutoSize = true;
            this.lblBottomOffset.Location = new System.Drawing.Point(172, 47);
            this.lblBottomOffset.Name = "lblBottomOffset";
            this.lblBottomOffset.Size = new System.Drawing.Size(53, 12);
            this.lblBottomOffset.TabIndex = 10;
            this.lblBottomOffset.Text = "底部偏移";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "底部标高";
            // 
            // gbOperate
            // 
            this.gbOperate.Controls.Add(this.chkPolyLine);
            this.gbOperate.Controls.Add(this.chkArc);
            this.gbOperate.Controls.Add(this.chkLine);
            this.gbOperate.Controls.Add(this.chkArea);
            this.gbOperate.Controls.Add(this.chkGrid);
            this.gbOperate.Controls.Add(this.chkSingle);
            this.gbOperate.Location = new System.Drawing.Point(3, 430);
            this.gbOperate.Name = "gbOperate";
            this.gbOperate.Size = new System.Drawing.Size(452, 55);
            this.gbOperate.TabIndex = 4;
            this.gbOperate.TabStop = false;
            this.gbOperate.Text = "操作方式";
            // 
            // chkPolyLine
            // 
            this.chkPolyLine.AutoSize = true;
            this.chkPolyLine.Location = new System.Drawing.Point(299, 25);
            this.chkPolyLine.Name = "chkPolyLine";
            this.chkPolyLine.Size = new System.Drawing.Size(71, 16);
            this.chkPolyLine.TabIndex = 5;
            this.chkPolyLine.TabStop = true;
            this.chkPolyLine.Text = "连续直线";
            this.chkPolyLine.UseVisualStyleBackColor = true;
            this.chkPolyLine.Click += new System.EventHandler(this.check_Clicked);
            // 
            // chkArc
            // 
            this.chkArc.AutoSize = true;
            this.chkArc.Location = new System.Drawing.Point(377, 25);
            this.chkArc.Name = "chkArc";
            this.chkArc.Size = new System.Drawing.Size(47, 16);
            this.chkArc.TabIndex = 4;
            this.chkArc.TabStop = true;
            this.chkArc.Text = "圆弧";
            this.chkArc.UseVisualStyleBackColor = true;
            this.chkArc.Click += new System.EventHandler(this.check_Clicked);
            // 
            // chkLine
            // 
            this.chkLine.AutoSize = true;
            this.chkLine.Location = new System.Drawing.Point(236, 25);
            this.chkLine.Name = "chkLine";
            this.chkLine.Size = new System.Drawing.Size(47, 16);
            this.chkLine.TabIndex = 3;
            this.chkLine.TabStop = true;
            this.chkLine.Text = "直线";
            this.chkLine.UseVisualStyleBackColor = true;
            this.chkLine.Click += new System.EventHandler(this.check_Clicked);
            // 
            // chkArea
            // 
            this.chkArea.AutoSize = true;
            this.chkArea.Location = new System.Drawing.Point(168, 25);
            this.chkArea.Name = "chkArea";
            this.chkArea.Size = new System.Drawing.Size(47, 16);
            this.chkArea.TabIndex = 2;
            this.chkArea.TabStop = true;
            this.chkArea.Text = "区域";
            this.chkArea.UseVisualStyleBackColor = true;
            this.chkArea.Click += new System.EventHandler(this.check_Clicked);
            // 
            // chkGrid
            // 
            this.chkGrid.AutoSize = true;
            this.chkGrid.Location = new System.Drawing.Point(98, 25);
            this.chkGrid.Name = "chkGrid";
            this.chkGrid.Size = new System.Drawing.Size(47, 16);
            this.chkGrid.TabIndex = 1;
            this.chkGrid.TabStop = true;
            this.chkGrid.Text = "轴线";
            this.chkGrid.UseVisualStyleBackColor = true;
            this.chkGrid.Click += new System.EventHandler(this.check_Clicked);
            // 
            // chkSingle
            // 
            this.chkSingle.AutoSize = true;
            this.chkSingle.Checked = true;
            this.chkSingle.Location = new System.Drawing.Point(25, 25);
            this.chkSingle.Name = "chkSingle";
            this.chkSingle.Size = new System.Drawing.Size(47, 16);
            this.chkSingle.TabIndex = 0;
            this.chkSingle.TabStop = true;
            this.chkSingle.Text = "单段";
            this.chkSingle.UseVisualStyleBackColor = true;
            this.chkSingle.Click += new System.EventHandler(this.check_Clicked);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.editorPlanH);
            this.groupBox2.Controls.Add(this.chkGridPsH);
            this.groupBox2.Location = new System.Drawing.Point(3, 113);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(220, 203);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "水平网格样式";
            // 
            // editorPlanH
            // 
            this.editorPlanH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorPlanH.Location = new System.Drawing.Point(3, 17);
            this.editorPlanH.Name = "editorPlanH";
            this.editorPlanH.Size = new System.Drawing.Size(214, 183);
            this.editorPlanH.TabIndex = 0;
            this.editorPlanH.EditorItemValueChanged += new System.EventHandler<ZENTANOR.DotNetDll.WinForms.EditorItemValueChangedEventArgs>(this.editorPlanH_EditorItemValueChanged);
            // 
            // chkGridPsH
            // 
            this.chkGridPsH.AutoSize = true;
            this.chkGridPsH.Checked = true;
            this.chkGridPsH.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGridPsH.Location = new System.Drawing.Point(88, 0);
            this.chkGridPsH.Name = "chkGridPsH";
            this.chkGridPsH.Size = new System.Drawing.Size(15, 14);
            this.chkGridPsH.TabIndex = 1;
            this.chkGridPsH.UseVisualStyleBackColor = true;
            this.chkGridPsH.CheckedChanged += new System.EventHandler(this.chkGridPsH_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkGridPsV);
            this.groupBox1.Controls.Add(this.editorPlanV);
            this.groupBox1.Location = new System.Drawing.Point(229, 113);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(226, 203);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "垂直网格样式";
            // 
            // chkGridPsV
            // 
            this.chkGridPsV.AutoSize = true;
            this.chkGridPsV.Checked = true;
            this.chkGridPsV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGridPsV.Location = new System.Drawing.Point(86, 0);
            this.chkGridPsV.Name = "chkGridPsV";
            this.chkGridPsV.Size = new System.Drawing.Size(15, 14);
            this.chkGridPsV.TabIndex = 2;
            this.chkGridPsV.UseVisualStyleBackColor = true;
            this.chkGridPsV.CheckedChanged += new System.EventHandler(this.chkGridPsV_CheckedChanged);
            // 
            // editorPlanV
            // 
            this.editorPlanV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorPlanV.Location = new System.Drawing.Point(3, 17);
            this.editorPlanV.Name = "editorPlanV";
            this.editorPlanV.Size = new System.Drawing.Size(220, 183);
            this.editorPlanV.TabIndex = 0;
            this.editorPlanV.EditorItemValueChanged += new System.EventHandler<ZENTANOR.DotNetDll.WinForms.EditorItemValueChangedEventArgs>(this.editorPlanV_EditorItemValueChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkTypePsV);
            this.groupBox3.Controls.Add(this.editorPlanV2);
            this.groupBox3.Location = new System.Drawing.Point(226, 324);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(229, 103);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "垂直竖梃类型";
            // 
            // chkTypePsV
            // 
            this.chkTypePsV.AutoSize = true;
            this.chkTypePsV.Checked = true;
            this.chkTypePsV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTypePsV.Location = new System.Drawing.Point(89, 0);
            this.chkTypePsV.Name = "chkTypePsV";
            this.chkTypePsV.Size = new System.Drawing.Size(15, 14);
            this.chkTypePsV.TabIndex = 2;
            this.chkTypePsV.UseVisualStyleBackColor = true;
            this.chkTypePsV.CheckedChanged += new System.EventHandler(this.chkTypePsV_CheckedChanged);
            // 
            // editorPlanV2
            // 
            this.editorPlanV2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorPlanV2.Location = new System.Drawing.Point(3, 17);
            this.editorPlanV2.Name = "editorPlanV2";
            this.editorPlanV2.Size = new System.Drawing.Size(223, 83);
            this.editorPlanV2.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkTypePsH);
            this.groupBox4.Controls.Add(this.editorPlanH2);
            this.groupBox4.Location = new System.Drawing.Point(0, 323);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(223, 103);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "水平竖梃类型";
            // 
            // chkTypePsH
            // 
            this.chkTypePsH.AutoSize = true;
            this.chkTypePsH.Checked = true;
            this.chkTypePsH.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTypePsH.Location = new System.Drawing.Point(91, 0);
            this.chkTypePsH.Name = "chkTypePsH";
            this.chkTypePsH.Size = new System.Drawing.Size(15, 14);
            this.chkTypePsH.TabIndex = 1;
            this.chkTypePsH.UseVisualStyleBackColor = true;
            this.chkTypePsH.CheckedChanged += new System.EventHandler(this.chkTypePsH_CheckedChanged);
            // 
            // editorPlanH2
            // 
            this.editorPlanH2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorPlanH2.Location = new System.Drawing.Point(3, 17);
            this.editorPlanH2.Name = "editorPlanH2";
            this.editorPlanH2.Size = new System.Drawing.Size(217, 83);
            this.editorPlanH2.TabIndex = 0;
            // 
            // CurtainWallSetupEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 484);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbOperate);
            this.Controls.Add(this.gbWallParameters);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CurtainWallSetupEx";
            this.Text = "幕墙参数设置";
            this.Click += new System.EventHandler(this.check_Clicked);
            this.gbWallParameters.ResumeLayout(false);
            this.gbWallParameters.PerformLayout();
            this.gbOperate.ResumeLayout(false);
            this.gbOperate.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbWallParameters;
        private ZENTANOR.DotNetDll.NumericTextBox txtTopOffSet;
        private System.Windows.Forms.Label lblTopOffset;
        private System.Windows.Forms.ComboBox drpTopLevels;
        private ZENTANOR.DotNetDll.NumericTextBox txtBaseOffSet;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox drpBaseLevels;
        private System.Windows.Forms.Label lblBottomOffset;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbOperate;
        private System.Windows.Forms.RadioButton chkArc;
        private System.Windows.Forms.RadioButton chkLine;
        private System.Windows.Forms.RadioButton chkArea;
        private System.Windows.Forms.RadioButton chkGrid;
        private System.Windows.Forms.RadioButton chkSingle;
        private System.Windows.Forms.GroupBox groupBox2;
        private ZENTANOR.DotNetDll.WinForms.MultiEditor editorPlanH;
        private System.Windows.Forms.GroupBox groupBox1;
        private ZENTANOR.DotNetDll.WinForms.MultiEditor editorPlanV;
        private System.Windows.Forms.CheckBox chkGridPsH;
        private System.Windows.Forms.CheckBox chkGridPsV;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkTypePsV;
        private ZENTANOR.DotNetDll.WinForms.MultiEditor editorPlanV2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkTypePsH;
        private ZENTANOR.DotNetDll.WinForms.MultiEditor editorPlanH2;
        private System.Windows.Forms.ComboBox drpFormals;
        private System.Windows.Forms.Label lblShap;
        private System.Windows.Forms.ComboBox drpCWallTypes;
        private System.Windows.Forms.Label label5;
        private ZENTANOR.DotNetDll.NumericTextBox txtRightOffset;
        private System.Windows.Forms.Label lblRightOffset;
        private ZENTANOR.DotNetDll.NumericTextBox txtLeftOffset;
        private System.Windows.Forms.Label lblLeftOffset;
        private System.Windows.Forms.RadioButton chkPolyLine;
    }
}
