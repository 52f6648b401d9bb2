namespace ZENTANOR.Stairies.Forms
{
    partial class SingleFloorStairs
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtStairsFloorThick = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtStairsWellWidth = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtRisersNumber = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.txtEndLandingBeamOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtLandingBeamHeight2 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtLandingBeamWidth2 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtBottomLandingBeamHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtLandingBeamHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtBottomLandingBeamWidth = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtLandingBeamWidth = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtRiserHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtLandingThick = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtStairsOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtStartLandingBeamOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBaseOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtStairsHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.drpBaseLevels = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.txtStairsWidth = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtImagePrev = new ZENTANOR.DotNetDll.WinForms.InsertPointPictureBox();
            this.label16 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRisersNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImagePrev)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtStairsFloorThick);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.txtStairsWellWidth);
            this.groupBox1.Controls.Add(this.txtRisersNumber);
            this.groupBox1.Controls.Add(this.txtBottomLandingBeamWidth);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.txtEndLandingBeamOffset);
            this.groupBox1.Controls.Add(this.txtBottomLandingBeamHeight);
            this.groupBox1.Controls.Add(this.txtLandingBeamHeight2);
            this.groupBox1.Controls.Add(this.txtLandingBeamWidth2);
            this.groupBox1.Controls.Add(this.txtLandingBeamHeight);
            this.groupBox1.Controls.Add(this.txtLandingBeamWidth);
            this.groupBox1.Controls.Add(this.txtRiserHeight);
            this.groupBox1.Controls.Add(this.txtLandingThick);
            this.groupBox1.Controls.Add(this.txtStairsOffset);
            this.groupBox1.Controls.Add(this.txtStartLandingBeamOffset);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtBaseOffset);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtStairsHeight);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.drpBaseLevels);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtStairsWidth);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(149, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(331, 293);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本参数";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 131);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 61;
            this.label1.Text = "梯板厚度";
            // 
            // txtStairsFloorThick
            // 
            this.txtStairsFloorThick.EnableContextMenu = true;
            this.txtStairsFloorThick.EnablePaste = true;
            this.txtStairsFloorThick.isintegral = false;
            this.txtStairsFloorThick.IsNegativeNumber = false;
            this.txtStairsFloorThick.Isreadonly = true;
            this.txtStairsFloorThick.Location = new System.Drawing.Point(80, 128);
            this.txtStairsFloorThick.MaxValue = null;
            this.txtStairsFloorThick.MinValue = null;
            this.txtStairsFloorThick.Name = "txtStairsFloorThick";
            this.txtStairsFloorThick.PointNumber = -1;
            this.txtStairsFloorThick.Size = new System.Drawing.Size(70, 21);
            this.txtStairsFloorThick.TabIndex = 62;
            this.txtStairsFloorThick.Text = "120";
            this.txtStairsFloorThick.Value = new double?(120D);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(180, 77);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(65, 12);
            this.label21.TabIndex = 61;
            this.label21.Text = "楼梯井宽度";
            // 
            // txtStairsWellWidth
            // 
            this.txtStairsWellWidth.EnableContextMenu = true;
            this.txtStairsWellWidth.EnablePaste = true;
            this.txtStairsWellWidth.isintegral = false;
            this.txtStairsWellWidth.IsNegativeNumber = false;
            this.txtStairsWellWidth.Isreadonly = true;
            this.txtStairsWellWidth.Location = new System.Drawing.Point(251, 74);
            this.txtStairsWellWidth.MaxValue = null;
            this.txtStairsWellWidth.MinValue = null;
            this.txtStairsWellWidth.Name = "txtStairsWellWidth";
            this.txtStairsWellWidth.PointNumber = -1;
            this.txtStairsWellWidth.Size = new System.Drawing.Size(70, 21);
            this.txtStairsWellWidth.TabIndex = 62;
            this.txtStairsWellWidth.Text = "100";
            this.txtStairsWellWidth.Value = new double?(100D);
            // 
            // txtRisersNumber
            // 
            this.txtRisersNumber.Location = new System.Drawing.Point(80, 155);
            this.txtRisersNumber.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtRisersNumber.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.txtRisersNumber.Name = "txtRisersNumber";
            this.txtRisersNumber.Size = new System.Drawing.Size(70, 21);
            this.txtRisersNumber.TabIndex = 51;
            this.txtRisersNumber.Value = new decimal(new int[] {
            13,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(33, 158);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 52;
            this.label7.Text = "踏步数";
            // 
            // txtEndLandingBeamOffset
            // 
            this.txtEndLandingBeamOffset.EnableContextMenu = true;
            this.txtEndLandingBeamOffset.EnablePaste = true;
            this.txtEndLandingBeamOffset.isintegral = false;
            this.txtEndLandingBeamOffset.IsNegativeNumber = false;
            this.txtEndLandingBeamOffset.Isreadonly = true;
            this.txtEndLandingBeamOffset.Location = new System.Drawing.Point(251, 238);
            this.txtEndLandingBeamOffset.MaxValue = null;
            this.txtEndLandingBeamOffset.MinValue = null;
            this.txtEndLandingBeamOffset.Name = "txtEndLandingBeamOffset";
            this.txtEndLandingBeamOffset.PointNumber = -1;
            this.txtEndLandingBeamOffset.Size = new System.Drawing.Size(70, 21);
            this.txtEndLandingBeamOffset.TabIndex = 50;
            this.txtEndLandingBeamOffset.Text = "0";
            this.txtEndLandingBeamOffset.Value = new double?(0D);
            // 
            // txtLandingBeamHeight2
            // 
            this.txtLandingBeamHeight2.EnableContextMenu = true;
            this.txtLandingBeamHeight2.EnablePaste = true;
            this.txtLandingBeamHeight2.isintegral = false;
            this.txtLandingBeamHeight2.IsNegativeNumber = false;
            this.txtLandingBeamHeight2.Isreadonly = true;
            this.txtLandingBeamHeight2.Location = new System.Drawing.Point(251, 182);
            this.txtLandingBeamHeight2.MaxValue = null;
            this.txtLandingBeamHeight2.MinValue = null;
            this.txtLandingBeamHeight2.Name = "txtLandingBeamHeight2";
            this.txtLandingBeamHeight2.PointNumber = -1;
            this.txtLandingBeamHeight2.Size = new System.Drawing.Size(70, 21);
            this.txtLandingBeamHeight2.TabIndex = 50;
            this.txtLandingBeamHeight2.Text = "350";
            this.txtLandingBeamHeight2.Value = new double?(350D);
            // 
            // txtLandingBeamWidth2
            // 
            this.txtLandingBeamWidth2.EnableContextMenu = true;
            this.txtLandingBeamWidth2.EnablePaste = true;
            this.txtLandingBeamWidth2.isintegral = false;
            this.txtLandingBeamWidth2.IsNegativeNumber = false;
            this.txtLandingBeamWidth2.Isreadonly = true;
            this.txtLandingBeamWidth2.Location = new System.Drawing.Point(251, 155);
            this.txtLandingBeamWidth2.MaxValue = null;
            this.txtLandingBeamWidth2.MinValue = null;
            this.txtLandingBeamWidth2.Name = "txtLandingBeamWidth2";
            this.txtLandingBeamWidth2.PointNumber = -1;
            this.txtLandingBeamWidth2.Size = new System.Drawing.Size(70, 21);
            this.txtLandingBeamWidth2.TabIndex = 50;
            this.txtLandingBeamWidth2.Text = "200";
            this.txtLandingBeamWidth2.Value = new double?(200D);
            // 
            // txtBottomLandingBeamHeight
            // 
            this.txtBottomLandingBeamHeight.EnableContextMenu = true;
            this.txtBottomLandingBeamHeight.EnablePaste = true;
            this.txtBottomLandingBeamHeight.isintegral = false;
            this.txtBottomLandingBeamHeight.IsNegativeNumber = false;
            this.txtBottomLandingBeamHeight.Isreadonly = true;
            this.txtBottomLandingBeamHeight.Location = new System.Drawing.Point(80, 265);
            this.txtBottomLandingBeamHeight.MaxValue = null;
            this.txtBottomLandingBeamHeight.MinValue = null;
            this.txtBottomLandingBeamHeight.Name = "txtBottomLandingBeamHeight";
            this.txtBottomLandingBeamHeight.PointNumber = -1;
            this.txtBottomLandingBeamHeight.Size = new System.Drawing.Size(70, 21);
            this.txtBottomLandingBeamHeight.TabIndex = 50;
            this.txtBottomLandingBeamHeight.Text = "500";
            this.txtBottomLandingBeamHeight.Value = new double?(500D);
            // 
            // txtLandingBeamHeight
            // 
            this.txtLandingBeamHeight.EnableContextMenu = true;
            this.txtLandingBeamHeight.EnablePaste = true;
            this.txtLandingBeamHeight.isintegral = false;
            this.txtLandingBeamHeight.IsNegativeNumber = false;
            this.txtLandingBeamHeight.Isreadonly = true;
            this.txtLandingBeamHeight.Location = new System.Drawing.Point(251, 128);
            this.txtLandingBeamHeight.MaxValue = null;
            this.txtLandingBeamHeight.MinValue = null;
            this.txtLandingBeamHeight.Name = "txtLandingBeamHeight";
            this.txtLandingBeamHeight.PointNumber = -1;
            this.txtLandingBeamHeight.Size = new System.Drawing.Size(70, 21);
            this.txtLandingBeamHeight.TabIndex = 50;
            this.txtLandingBeamHeight.Text = "350";
            this.txtLandingBeamHeight.Value = new double?(350D);
            // 
            // txtBottomLandingBeamWidth
            // 
            this.txtBottomLandingBeamWidth.EnableContextMenu = true;
            this.txtBottomLandingBeamWidth.EnablePaste = true;
            this.txtBottomLandingBeamWidth.isintegral = false;
            this.txtBottomLandingBeamWidth.IsNegativeNumber = false;
            this.txtBottomLandingBeamWidth.Isreadonly = true;
            this.txtBottomLandingBeamWidth.Location = new System.Drawing.Point(80, 238);
            this.txtBottomLandingBeamWidth.MaxValue = null;
            this.txtBottomLandingBeamWidth.MinValue = null;
            this.txtBottomLandingBeamWidth.Name = "txtBottomLandingBeamWidth";
            this.txtBottomLandingBeamWidth.PointNumber = -1;
            this.txtBottomLandingBeamWidth.Size = new System.Drawing.Size(70, 21);
            this.txtBottomLandingBeamWidth.TabIndex = 50;
            this.txtBottomLandingBeamWidth.Text = "200";
            this.txtBottomLandingBeamWidth.Value = new double?(200D);
            // 
            // txtLandingBeamWidth
            // 
            this.txtLandingBeamWidth.EnableContextMenu = true;
            this.txtLandingBeamWidth.EnablePaste = true;
            this.txtLandingBeamWidth.isintegral = false;
            this.txtLandingBeamWidth.IsNegativeNumber = false;
            this.txtLandingBeamWidth.Isreadonly = true;
            this.txtLandingBeamWidth.Location = new System.Drawing.Point(251, 101);
            this.txtLandingBeamWidth.MaxValue = null;
            this.txtLandingBeamWidth.MinValue = null;
            this.txtLandingBeamWidth.Name = "txtLandingBeamWidth";
            this.txtLandingBeamWidth.PointNumber = -1;
            this.txtLandingBeamWidth.Size = new System.Drawing.Size(70, 21);
            this.txtLandingBeamWidth.TabIndex = 50;
            this.txtLandingBeamWidth.Text = "200";
            this.txtLandingBeamWidth.Value = new double?(200D);
            // 
            // txtRiserHeight
            // 
            this.txtRiserHeight.EnableContextMenu = true;
            this.txtRiserHeight.EnablePaste = true;
            this.txtRiserHeight.isintegral = false;
            this.txtRiserHeight.IsNegativeNumber = false;
            this.txtRiserHeight.Isreadonly = true;
            this.txtRiserHeight.Location = new System.Drawing.Point(80, 182);
            this.txtRiserHeight.MaxValue = null;
            this.txtRiserHeight.MinValue = null;
            this.txtRiserHeight.Name = "txtRiserHeight";
            this.txtRiserHeight.PointNumber = -1;
            this.txtRiserHeight.Size = new System.Drawing.Size(70, 21);
            this.txtRiserHeight.TabIndex = 50;
            this.txtRiserHeight.Text = "300";
            this.txtRiserHeight.Value = new double?(300D);
            // 
            // txtLandingThick
            // 
            this.txtLandingThick.EnableContextMenu = true;
            this.txtLandingThick.EnablePaste = true;
            this.txtLandingThick.isintegral = false;
            this.txtLandingThick.IsNegativeNumber = false;
            this.txtLandingThick.Isreadonly = true;
            this.txtLandingThick.Location = new System.Drawing.Point(80, 211);
            this.txtLandingThick.MaxValue = null;
            this.txtLandingThick.MinValue = null;
            this.txtLandingThick.Name = "txtLandingThick";
            this.txtLandingThick.PointNumber = -1;
            this.txtLandingThick.Size = new System.Drawing.Size(70, 21);
            this.txtLandingThick.TabIndex = 50;
            this.txtLandingThick.Text = "100";
            this.txtLandingThick.Value = new double?(100D);
            // 
            // txtStairsOffset
            // 
            this.txtStairsOffset.EnableContextMenu = true;
            this.txtStairsOffset.EnablePaste = true;
            this.txtStairsOffset.isintegral = false;
            this.txtStairsOffset.IsNegativeNumber = false;
            this.txtStairsOffset.Isreadonly = true;
            this.txtStairsOffset.Location = new System.Drawing.Point(251, 47);
            this.txtStairsOffset.MaxValue = null;
            this.txtStairsOffset.MinValue = null;
            this.txtStairsOffset.Name = "txtStairsOffset";
            this.txtStairsOffset.PointNumber = -1;
            this.txtStairsOffset.Size = new System.Drawing.Size(70, 21);
            this.txtStairsOffset.TabIndex = 50;
            this.txtStairsOffset.Text = "0";
            this.txtStairsOffset.Value = new double?(0D);
            // 
            // txtStartLandingBeamOffset
            // 
            this.txtStartLandingBeamOffset.EnableContextMenu = true;
            this.txtStartLandingBeamOffset.EnablePaste = true;
            this.txtStartLandingBeamOffset.isintegral = false;
            this.txtStartLandingBeamOffset.IsNegativeNumber = false;
            this.txtStartLandingBeamOffset.Isreadonly = true;
            this.txtStartLandingBeamOffset.Location = new System.Drawing.Point(251, 211);
            this.txtStartLandingBeamOffset.MaxValue = null;
            this.txtStartLandingBeamOffset.MinValue = null;
            this.txtStartLandingBeamOffset.Name = "txtStartLandingBeamOffset";
            this.txtStartLandingBeamOffset.PointNumber = -1;
            this.txtStartLandingBeamOffset.Size = new System.Drawing.Size(70, 21);
            this.txtStartLandingBeamOffset.TabIndex = 50;
            this.txtStartLandingBeamOffset.Text = "0";
            this.txtStartLandingBeamOffset.Value = new double?(0D);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(156, 241);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 12);
            this.label8.TabIndex = 49;
            this.label8.Text = "终点平台梁偏移";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(9, 268);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(65, 12);
            this.label19.TabIndex = 49;
            this.label19.Text = "底部梁高度";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(168, 185);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 12);
            this.label15.TabIndex = 49;
            this.label15.Text = "平台梁二高度";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(168, 131);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(77, 12);
            this.label13.TabIndex = 49;
            this.label13.Text = "平台梁一高度";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(9, 241);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 12);
            this.label18.TabIndex = 49;
            this.label18.Text = "底部梁宽度";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(168, 158);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(77, 12);
            this.label14.TabIndex = 49;
            this.label14.Text = "平台梁二宽度";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(168, 104);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 12);
            this.label12.TabIndex = 49;
            this.label12.Text = "平台梁一宽度";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(21, 185);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 49;
            this.label17.Text = "踏步宽度";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 214);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 49;
            this.label10.Text = "平台板厚度";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(168, 50);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 12);
            this.label9.TabIndex = 49;
            this.label9.Text = "楼梯偏轴距离";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(156, 214);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 49;
            this.label2.Text = "起点平台梁偏移";
            // 
            // txtBaseOffset
            // 
            this.txtBaseOffset.EnableContextMenu = true;
            this.txtBaseOffset.EnablePaste = true;
            this.txtBaseOffset.isintegral = false;
            this.txtBaseOffset.IsNegativeNumber = false;
            this.txtBaseOffset.Isreadonly = true;
            this.txtBaseOffset.Location = new System.Drawing.Point(80, 47);
            this.txtBaseOffset.MaxValue = null;
            this.txtBaseOffset.MinValue = null;
            this.txtBaseOffset.Name = "txtBaseOffset";
            this.txtBaseOffset.PointNumber = -1;
            this.txtBaseOffset.Size = new System.Drawing.Size(70, 21);
            this.txtBaseOffset.TabIndex = 50;
            this.txtBaseOffset.Text = "0";
            this.txtBaseOffset.Value = new double?(0D);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 49;
            this.label5.Text = "标高偏移";
            // 
            // txtStairsHeight
            // 
            this.txtStairsHeight.EnableContextMenu = true;
            this.txtStairsHeight.EnablePaste = true;
            this.txtStairsHeight.isintegral = false;
            this.txtStairsHeight.IsNegativeNumber = false;
            this.txtStairsHeight.Isreadonly = true;
            this.txtStairsHeight.Location = new System.Drawing.Point(80, 101);
            this.txtStairsHeight.MaxValue = null;
            this.txtStairsHeight.MinValue = null;
            this.txtStairsHeight.Name = "txtStairsHeight";
            this.txtStairsHeight.PointNumber = -1;
            this.txtStairsHeight.Size = new System.Drawing.Size(70, 21);
            this.txtStairsHeight.TabIndex = 48;
            this.txtStairsHeight.Text = "1800";
            this.txtStairsHeight.Value = new double?(1800D);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 47;
            this.label4.Text = "楼梯高度";
            // 
            // drpBaseLevels
            // 
            this.drpBaseLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpBaseLevels.FormattingEnabled = true;
            this.drpBaseLevels.Location = new System.Drawing.Point(80, 21);
            this.drpBaseLevels.MaxValue = null;
            this.drpBaseLevels.MinValue = null;
            this.drpBaseLevels.Name = "drpBaseLevels";
            this.drpBaseLevels.NumberOnly = false;
            this.drpBaseLevels.Size = new System.Drawing.Size(241, 20);
            this.drpBaseLevels.TabIndex = 31;
            this.drpBaseLevels.SelectedIndexChanged += new System.EventHandler(this.drpBaseLevels_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 30;
            this.label6.Text = "放置平面";
            // 
            // txtStairsWidth
            // 
            this.txtStairsWidth.EnableContextMenu = true;
            this.txtStairsWidth.EnablePaste = true;
            this.txtStairsWidth.isintegral = false;
            this.txtStairsWidth.IsNegativeNumber = false;
            this.txtStairsWidth.Isreadonly = true;
            this.txtStairsWidth.Location = new System.Drawing.Point(80, 74);
            this.txtStairsWidth.MaxValue = null;
            this.txtStairsWidth.MinValue = null;
            this.txtStairsWidth.Name = "txtStairsWidth";
            this.txtStairsWidth.PointNumber = -1;
            this.txtStairsWidth.Size = new System.Drawing.Size(70, 21);
            this.txtStairsWidth.TabIndex = 5;
            this.txtStairsWidth.Text = "1750";
            this.txtStairsWidth.Value = new double?(1750D);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "楼梯宽度";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(183, 437);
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
            this.btnCancel.Location = new System.Drawing.Point(264, 437);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtImagePrev
            // 
            this.txtImagePrev.Location = new System.Drawing.Point(8, 26);
            this.txtImagePrev.Name = "txtImagePrev";
            this.txtImagePrev.Size = new System.Drawing.Size(133, 160);
            this.txtImagePrev.TabIndex = 0;
            this.txtImagePrev.TabStop = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(12, 8);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 12);
            this.label16.TabIndex = 49;
            this.label16.Text = "预览图";
            // 
            // SingleFloorStairs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(486, 306);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtImagePrev);
            this.Controls.Add(this.label16);
            this.MaximizeBox = false;
            this.Name = "SingleFloorStairs";
            this.Text = "板式楼梯参数设定";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRisersNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImagePrev)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZENTANOR.DotNetDll.WinForms.InsertPointPictureBox txtImagePrev;
        private System.Windows.Forms.GroupBox groupBox1;
        private ZENTANOR.DotNetDll.NumericTextBox txtStairsWidth;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpBaseLevels;
        private System.Windows.Forms.Label label6;
        private ZENTANOR.DotNetDll.NumericTextBox txtStairsHeight;
        private System.Windows.Forms.Label label4;
        private ZENTANOR.DotNetDll.NumericTextBox txtBaseOffset;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown txtRisersNumber;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private ZENTANOR.DotNetDll.NumericTextBox txtStairsFloorThick;
        private System.Windows.Forms.Label label21;
        private ZENTANOR.DotNetDll.NumericTextBox txtStairsWellWidth;
        private ZENTANOR.DotNetDll.NumericTextBox txtEndLandingBeamOffset;
        private ZENTANOR.DotNetDll.NumericTextBox txtStartLandingBeamOffset;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label2;
        private ZENTANOR.DotNetDll.NumericTextBox txtStairsOffset;
        private System.Windows.Forms.Label label9;
        private ZENTANOR.DotNetDll.NumericTextBox txtLandingBeamHeight2;
        private ZENTANOR.DotNetDll.NumericTextBox txtLandingBeamWidth2;
        private ZENTANOR.DotNetDll.NumericTextBox txtLandingBeamHeight;
        private ZENTANOR.DotNetDll.NumericTextBox txtLandingBeamWidth;
        private ZENTANOR.DotNetDll.NumericTextBox txtLandingThick;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label16;
        private ZENTANOR.DotNetDll.NumericTextBox txtRiserHeight;
        private System.Windows.Forms.Label label17;
        private ZENTANOR.DotNetDll.NumericTextBox txtBottomLandingBeamHeight;
        private ZENTANOR.DotNetDll.NumericTextBox txtBottomLandingBeamWidth;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
    }
}
