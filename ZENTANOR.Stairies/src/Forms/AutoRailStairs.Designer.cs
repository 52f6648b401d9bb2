namespace ZENTANOR.Stairies.Forms
{
    partial class AutoRailStairs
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
            this.txtImagePrev = new ZENTANOR.DotNetDll.WinForms.InsertPointPictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtTopOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBaseOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.drpStairsTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.drpTopLevels = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label8 = new System.Windows.Forms.Label();
            this.drpBaseLevels = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMinRunWidth = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSlope = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.txtImagePrev)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtImagePrev
            // 
            this.txtImagePrev.AllowMaxInsert = (byte)4;
            this.txtImagePrev.Location = new System.Drawing.Point(10, 11);
            this.txtImagePrev.Name = "txtImagePrev";
            this.txtImagePrev.Size = new System.Drawing.Size(132, 148);
            this.txtImagePrev.TabIndex = 0;
            this.txtImagePrev.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtTopOffset);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtBaseOffset);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtSlope);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.drpStairsTypes);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.drpTopLevels);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.drpBaseLevels);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtMinRunWidth);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(149, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(253, 202);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本参数";
            // 
            // txtTopOffset
            // 
            this.txtTopOffset.EnableContextMenu = true;
            this.txtTopOffset.EnablePaste = true;
            this.txtTopOffset.isintegral = false;
            this.txtTopOffset.IsNegativeNumber = false;
            this.txtTopOffset.Isreadonly = true;
            this.txtTopOffset.Location = new System.Drawing.Point(75, 94);
            this.txtTopOffset.MaxValue = null;
            this.txtTopOffset.MinValue = null;
            this.txtTopOffset.Name = "txtTopOffset";
            this.txtTopOffset.PointNumber = -1;
            this.txtTopOffset.Size = new System.Drawing.Size(168, 21);
            this.txtTopOffset.TabIndex = 52;
            this.txtTopOffset.Text = "0";
            this.txtTopOffset.Value = 0D;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 51;
            this.label2.Text = "顶部偏移";
            // 
            // txtBaseOffset
            // 
            this.txtBaseOffset.EnableContextMenu = true;
            this.txtBaseOffset.EnablePaste = true;
            this.txtBaseOffset.isintegral = false;
            this.txtBaseOffset.IsNegativeNumber = false;
            this.txtBaseOffset.Isreadonly = true;
            this.txtBaseOffset.Location = new System.Drawing.Point(75, 69);
            this.txtBaseOffset.MaxValue = null;
            this.txtBaseOffset.MinValue = null;
            this.txtBaseOffset.Name = "txtBaseOffset";
            this.txtBaseOffset.PointNumber = -1;
            this.txtBaseOffset.Size = new System.Drawing.Size(168, 21);
            this.txtBaseOffset.TabIndex = 50;
            this.txtBaseOffset.Text = "0";
            this.txtBaseOffset.Value = 0D;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 49;
            this.label5.Text = "底部偏移";
            // 
            // drpStairsTypes
            // 
            this.drpStairsTypes.AllowCacheHistoryData = false;
            this.drpStairsTypes.AllowFireSelectedIndexChanged = true;
            this.drpStairsTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpStairsTypes.FormattingEnabled = true;
            this.drpStairsTypes.HistoryDataCacheName = null;
            this.drpStairsTypes.Location = new System.Drawing.Point(75, 146);
            this.drpStairsTypes.MaxValue = null;
            this.drpStairsTypes.MinValue = null;
            this.drpStairsTypes.Name = "drpStairsTypes";
            this.drpStairsTypes.NumberOnly = false;
            this.drpStairsTypes.Size = new System.Drawing.Size(168, 20);
            this.drpStairsTypes.TabIndex = 35;
            this.drpStairsTypes.Value = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 149);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 34;
            this.label1.Text = "楼梯类型";
            // 
            // drpTopLevels
            // 
            this.drpTopLevels.AllowCacheHistoryData = false;
            this.drpTopLevels.AllowFireSelectedIndexChanged = true;
            this.drpTopLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpTopLevels.FormattingEnabled = true;
            this.drpTopLevels.HistoryDataCacheName = null;
            this.drpTopLevels.Location = new System.Drawing.Point(75, 42);
            this.drpTopLevels.MaxValue = null;
            this.drpTopLevels.MinValue = null;
            this.drpTopLevels.Name = "drpTopLevels";
            this.drpTopLevels.NumberOnly = false;
            this.drpTopLevels.Size = new System.Drawing.Size(168, 20);
            this.drpTopLevels.TabIndex = 33;
            this.drpTopLevels.Value = null;
            this.drpTopLevels.SelectedIndexChanged += new System.EventHandler(this.drpTopLevels_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 47);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 32;
            this.label8.Text = "顶部标高";
            // 
            // drpBaseLevels
            // 
            this.drpBaseLevels.AllowCacheHistoryData = false;
            this.drpBaseLevels.AllowFireSelectedIndexChanged = true;
            this.drpBaseLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpBaseLevels.FormattingEnabled = true;
            this.drpBaseLevels.HistoryDataCacheName = null;
            this.drpBaseLevels.Location = new System.Drawing.Point(75, 16);
            this.drpBaseLevels.MaxValue = null;
            this.drpBaseLevels.MinValue = null;
            this.drpBaseLevels.Name = "drpBaseLevels";
            this.drpBaseLevels.NumberOnly = false;
            this.drpBaseLevels.Size = new System.Drawing.Size(168, 20);
            this.drpBaseLevels.TabIndex = 31;
            this.drpBaseLevels.Value = null;
            this.drpBaseLevels.SelectedIndexChanged += new System.EventHandler(this.drpBaseLevels_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 30;
            this.label6.Text = "底部标高";
            // 
            // txtMinRunWidth
            // 
            this.txtMinRunWidth.EnableContextMenu = true;
            this.txtMinRunWidth.EnablePaste = true;
            this.txtMinRunWidth.isintegral = false;
            this.txtMinRunWidth.IsNegativeNumber = false;
            this.txtMinRunWidth.Isreadonly = true;
            this.txtMinRunWidth.Location = new System.Drawing.Point(75, 119);
            this.txtMinRunWidth.MaxValue = null;
            this.txtMinRunWidth.MinValue = null;
            this.txtMinRunWidth.Name = "txtMinRunWidth";
            this.txtMinRunWidth.PointNumber = -1;
            this.txtMinRunWidth.Size = new System.Drawing.Size(168, 21);
            this.txtMinRunWidth.TabIndex = 5;
            this.txtMinRunWidth.Text = "1200";
            this.txtMinRunWidth.Value = 1200D;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 122);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "扶梯宽度";
            // 
            // txtSlope
            // 
            this.txtSlope.EnableContextMenu = true;
            this.txtSlope.EnablePaste = true;
            this.txtSlope.isintegral = false;
            this.txtSlope.IsNegativeNumber = false;
            this.txtSlope.Isreadonly = true;
            this.txtSlope.Location = new System.Drawing.Point(75, 174);
            this.txtSlope.MaxValue = null;
            this.txtSlope.MinValue = null;
            this.txtSlope.Name = "txtSlope";
            this.txtSlope.PointNumber = -1;
            this.txtSlope.Size = new System.Drawing.Size(168, 21);
            this.txtSlope.TabIndex = 48;
            this.txtSlope.Text = "30";
            this.txtSlope.Value = 30D;
            this.txtSlope.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 177);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 47;
            this.label4.Text = "扶梯角度";
            this.label4.Visible = false;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(236, 215);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Visible = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(317, 215);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AutoRailStairs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 211);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtImagePrev);
            this.Name = "AutoRailStairs";
            this.Text = "自动扶梯参数设定";
            ((System.ComponentModel.ISupportInitialize)(this.txtImagePrev)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ZENTANOR.DotNetDll.WinForms.InsertPointPictureBox txtImagePrev;
        private System.Windows.Forms.GroupBox groupBox1;
        private ZENTANOR.DotNetDll.NumericTextBox txtMinRunWidth;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpBaseLevels;
        private System.Windows.Forms.Label label6;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpTopLevels;
        private System.Windows.Forms.Label label8;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairsTypes;
        private System.Windows.Forms.Label label1;
        private ZENTANOR.DotNetDll.NumericTextBox txtSlope;
        private System.Windows.Forms.Label label4;
        private ZENTANOR.DotNetDll.NumericTextBox txtTopOffset;
        private System.Windows.Forms.Label label2;
        private ZENTANOR.DotNetDll.NumericTextBox txtBaseOffset;
        private System.Windows.Forms.Label label5;

    }
}
