namespace ZENTANOR.StStairies
{
    partial class StairFather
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
            this.txtTopOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.txtBaseOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.cmbTopLevel = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cmbBaseLevel = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cboTBtbSingle = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label24 = new System.Windows.Forms.Label();
            this.cboTBtbTotal = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboTBhigh = new ZENTANOR.DotNetDll.NumericTextBox();
            this.cboTBwidth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cboTDangle = new ZENTANOR.DotNetDll.NumericTextBox();
            this.cboTDtbThick = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label14 = new System.Windows.Forms.Label();
            this.cboTDtjWidth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label13 = new System.Windows.Forms.Label();
            this.cboTDltWidth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label12 = new System.Windows.Forms.Label();
            this.chkLast = new System.Windows.Forms.RadioButton();
            this.chkMiddle = new System.Windows.Forms.RadioButton();
            this.chkFirst = new System.Windows.Forms.RadioButton();
            this.cboTDltjLen = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label10 = new System.Windows.Forms.Label();
            this.cboPTBlenHigh = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboPTBlenLower = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.labelPTBhigh = new System.Windows.Forms.Label();
            this.labelPTB = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cboStairType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboTDhigh = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cboPTBlen = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.labelPTBLower = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboTLmiddleHigh = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label17 = new System.Windows.Forms.Label();
            this.cboTLmiddleWidth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label19 = new System.Windows.Forms.Label();
            this.cboTLfloorHigh = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label16 = new System.Windows.Forms.Label();
            this.cboTLfloorWidth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cboPTBhighLen = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label25 = new System.Windows.Forms.Label();
            this.cboPTBhighThick = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label26 = new System.Windows.Forms.Label();
            this.cboPTBmiddleLen = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label20 = new System.Windows.Forms.Label();
            this.cboPTBmiddleThick = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label21 = new System.Windows.Forms.Label();
            this.cboPTBlowerLen = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label22 = new System.Windows.Forms.Label();
            this.cboPTBlowerThick = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label23 = new System.Windows.Forms.Label();
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.SuspendLayout();
            // 
            // txtTopOffset
            // 
            this.txtTopOffset.EnableContextMenu = true;
            this.txtTopOffset.EnablePaste = true;
            this.txtTopOffset.isintegral = false;
            this.txtTopOffset.IsNegativeNumber = false;
            this.txtTopOffset.Isreadonly = true;
            this.txtTopOffset.Location = new System.Drawing.Point(91, 304);
            this.txtTopOffset.MaxValue = null;
            this.txtTopOffset.MinValue = null;
            this.txtTopOffset.Name = "txtTopOffset";
            this.txtTopOffset.PointNumber = -1;
            this.txtTopOffset.Size = new System.Drawing.Size(118, 21);
            this.txtTopOffset.TabIndex = 27;
            this.txtTopOffset.Text = "0";
            this.txtTopOffset.Value = 0d;
            this.txtTopOffset.TextChanged += new System.EventHandler(this.cmbBaseLevel_TextChanged);
            // 
            // txtBaseOffset
            // 
            this.txtBaseOffset.EnableContextMenu = true;
            this.txtBaseOffset.EnablePaste = true;
            this.txtBaseOffset.isintegral = false;
            this.txtBaseOffset.IsNegativeNumber = false;
            this.txtBaseOffset.Isreadonly = true;
            this.txtBaseOffset.Location = new System.Drawing.Point(91, 251);
            this.txtBaseOffset.MaxValue = null;
            this.txtBaseOffset.MinValue = null;
            this.txtBaseOffset.Name = "txtBaseOffset";
            this.txtBaseOffset.PointNumber = -1;
            this.txtBaseOffset.Size = new System.Drawing.Size(118, 21);
            this.txtBaseOffset.TabIndex = 23;
            this.txtBaseOffset.Text = "0";
            this.txtBaseOffset.Value = 0d;
            this.txtBaseOffset.TextChanged += new System.EventHandler(this.cmbBaseLevel_TextChanged);
            // 
            // cmbTopLevel
            // 
            this.cmbTopLevel.AllowFireSelectedIndexChanged = true;
            this.cmbTopLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTopLevel.FormattingEnabled = true;
            this.cmbTopLevel.HistoryDataCacheName = null;
            this.cmbTopLevel.Location = new System.Drawing.Point(91, 278);
            this.cmbTopLevel.MaxValue = null;
            this.cmbTopLevel.MinValue = null;
            this.cmbTopLevel.Name = "cmbTopLevel";
            this.cmbTopLevel.NumberOnly = false;
            this.cmbTopLevel.Size = new System.Drawing.Size(118, 20);
            this.cmbTopLevel.TabIndex = 25;
            this.cmbTopLevel.Value = null;
            this.cmbTopLevel.TextChanged += new System.EventHandler(this.cmbBaseLevel_TextChanged);
            // 
            // cmbBaseLevel
            // 
            this.cmbBaseLevel.AllowFireSelectedIndexChanged = true;
            this.cmbBaseLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaseLevel.FormattingEnabled = true;
            this.cmbBaseLevel.HistoryDataCacheName = null;
            this.cmbBaseLevel.Location = new System.Drawing.Point(91, 225);
            this.cmbBaseLevel.MaxValue = null;
            this.cmbBaseLevel.MinValue = null;
            this.cmbBaseLevel.Name = "cmbBaseLevel";
            this.cmbBaseLevel.NumberOnly = false;
            this.cmbBaseLevel.Size = new System.Drawing.Size(118, 20);
            this.cmbBaseLevel.TabIndex = 21;
            this.cmbBaseLevel.Value = null;
            this.cmbBaseLevel.TextChanged += new System.EventHandler(this.cmbBaseLevel_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 307);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 26;
            this.label6.Text = "楼梯顶部偏移";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 281);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 24;
            this.label5.Text = "楼梯顶部标高";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 254);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 22;
            this.label4.Text = "楼梯底部偏移";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 228);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 20;
            this.label3.Text = "楼梯底部标高";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cboTBtbSingle);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.cboTBtbTotal);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.cboTBhigh);
            this.groupBox3.Controls.Add(this.cboTBwidth);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Location = new System.Drawing.Point(233, 149);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(138, 123);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "踏步";
            // 
            // cboTBtbSingle
            // 
            this.cboTBtbSingle.AllowFireSelectedIndexChanged = true;
            this.cboTBtbSingle.FormattingEnabled = true;
            this.cboTBtbSingle.HistoryDataCacheName = null;
            this.cboTBtbSingle.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15"});
            this.cboTBtbSingle.Location = new System.Drawing.Point(72, 93);
            this.cboTBtbSingle.MaxValue = null;
            this.cboTBtbSingle.MinValue = null;
            this.cboTBtbSingle.Name = "cboTBtbSingle";
            this.cboTBtbSingle.NumberOnly = false;
            this.cboTBtbSingle.Size = new System.Drawing.Size(53, 20);
            this.cboTBtbSingle.TabIndex = 7;
            this.cboTBtbSingle.Text = "10";
            this.cboTBtbSingle.Value = 10d;
            this.cboTBtbSingle.TextChanged += new System.EventHandler(this.cboTBtbSingle_TextChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(1, 97);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(65, 12);
            this.label24.TabIndex = 6;
            this.label24.Text = "单跑踏步数";
            // 
            // cboTBtbTotal
            // 
            this.cboTBtbTotal.AllowFireSelectedIndexChanged = true;
            this.cboTBtbTotal.FormattingEnabled = true;
            this.cboTBtbTotal.HistoryDataCacheName = null;
            this.cboTBtbTotal.Items.AddRange(new object[] {
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "30"});
            this.cboTBtbTotal.Location = new System.Drawing.Point(72, 69);
            this.cboTBtbTotal.MaxValue = null;
            this.cboTBtbTotal.MinValue = null;
            this.cboTBtbTotal.Name = "cboTBtbTotal";
            this.cboTBtbTotal.NumberOnly = false;
            this.cboTBtbTotal.Size = new System.Drawing.Size(53, 20);
            this.cboTBtbTotal.TabIndex = 5;
            this.cboTBtbTotal.Text = "20";
            this.cboTBtbTotal.Value = 20d;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 73);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "总踏步数";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "踏步高度";
            // 
            // cboTBhigh
            // 
            this.cboTBhigh.EnableContextMenu = true;
            this.cboTBhigh.EnablePaste = true;
            this.cboTBhigh.isintegral = false;
            this.cboTBhigh.IsNegativeNumber = false;
            this.cboTBhigh.Isreadonly = true;
            this.cboTBhigh.Location = new System.Drawing.Point(72, 44);
            this.cboTBhigh.MaxValue = null;
            this.cboTBhigh.MinValue = null;
            this.cboTBhigh.Name = "cboTBhigh";
            this.cboTBhigh.PointNumber = -1;
            this.cboTBhigh.ReadOnly = true;
            this.cboTBhigh.Size = new System.Drawing.Size(53, 21);
            this.cboTBhigh.TabIndex = 3;
            this.cboTBhigh.Value = null;
            this.cboTBhigh.TextChanged += new System.EventHandler(this.cboTBwidth_TextChanged);
            // 
            // cboTBwidth
            // 
            this.cboTBwidth.AllowFireSelectedIndexChanged = true;
            this.cboTBwidth.FormattingEnabled = true;
            this.cboTBwidth.HistoryDataCacheName = null;
            this.cboTBwidth.Items.AddRange(new object[] {
            "220",
            "240",
            "250",
            "280",
            "300",
            "320"});
            this.cboTBwidth.Location = new System.Drawing.Point(72, 20);
            this.cboTBwidth.MaxValue = null;
            this.cboTBwidth.MinValue = null;
            this.cboTBwidth.Name = "cboTBwidth";
            this.cboTBwidth.NumberOnly = false;
            this.cboTBwidth.Size = new System.Drawing.Size(53, 20);
            this.cboTBwidth.TabIndex = 1;
            this.cboTBwidth.Text = "300";
            this.cboTBwidth.Value = 300d;
            this.cboTBwidth.TextChanged += new System.EventHandler(this.cboTBwidth_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "踏步宽度";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.cboTDangle);
            this.groupBox1.Controls.Add(this.cboTDtbThick);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.cboTDtjWidth);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.cboTDltWidth);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.chkLast);
            this.groupBox1.Controls.Add(this.chkMiddle);
            this.groupBox1.Controls.Add(this.chkFirst);
            this.groupBox1.Controls.Add(this.cboTDltjLen);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.cboPTBlenHigh);
            this.groupBox1.Controls.Add(this.cboPTBlenLower);
            this.groupBox1.Controls.Add(this.labelPTBhigh);
            this.groupBox1.Controls.Add(this.labelPTB);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cboStairType);
            this.groupBox1.Controls.Add(this.cboTDhigh);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtTopOffset);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtBaseOffset);
            this.groupBox1.Controls.Add(this.cmbBaseLevel);
            this.groupBox1.Controls.Add(this.cmbTopLevel);
            this.groupBox1.Controls.Add(this.cboPTBlen);
            this.groupBox1.Controls.Add(this.labelPTBLower);
            this.groupBox1.Location = new System.Drawing.Point(12, 149);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(215, 358);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "梯段";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(32, 201);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 18;
            this.label15.Text = "梯板倾角";
            // 
            // cboTDangle
            // 
            this.cboTDangle.EnableContextMenu = true;
            this.cboTDangle.EnablePaste = true;
            this.cboTDangle.isintegral = false;
            this.cboTDangle.IsNegativeNumber = false;
            this.cboTDangle.Isreadonly = true;
            this.cboTDangle.Location = new System.Drawing.Point(91, 198);
            this.cboTDangle.MaxValue = null;
            this.cboTDangle.MinValue = null;
            this.cboTDangle.Name = "cboTDangle";
            this.cboTDangle.PointNumber = -1;
            this.cboTDangle.ReadOnly = true;
            this.cboTDangle.Size = new System.Drawing.Size(118, 21);
            this.cboTDangle.TabIndex = 19;
            this.cboTDangle.Value = null;
            // 
            // cboTDtbThick
            // 
            this.cboTDtbThick.AllowFireSelectedIndexChanged = true;
            this.cboTDtbThick.FormattingEnabled = true;
            this.cboTDtbThick.HistoryDataCacheName = null;
            this.cboTDtbThick.Items.AddRange(new object[] {
            "180",
            "200",
            "220",
            "240"});
            this.cboTDtbThick.Location = new System.Drawing.Point(91, 172);
            this.cboTDtbThick.MaxValue = null;
            this.cboTDtbThick.MinValue = null;
            this.cboTDtbThick.Name = "cboTDtbThick";
            this.cboTDtbThick.NumberOnly = false;
            this.cboTDtbThick.Size = new System.Drawing.Size(118, 20);
            this.cboTDtbThick.TabIndex = 17;
            this.cboTDtbThick.Text = "200";
            this.cboTDtbThick.Value = 200d;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(32, 175);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 16;
            this.label14.Text = "梯板厚度";
            // 
            // cboTDtjWidth
            // 
            this.cboTDtjWidth.AllowFireSelectedIndexChanged = true;
            this.cboTDtjWidth.FormattingEnabled = true;
            this.cboTDtjWidth.HistoryDataCacheName = null;
            this.cboTDtjWidth.Items.AddRange(new object[] {
            "100",
            "120",
            "160",
            "180",
            "200",
            "220"});
            this.cboTDtjWidth.Location = new System.Drawing.Point(91, 146);
            this.cboTDtjWidth.MaxValue = null;
            this.cboTDtjWidth.MinValue = null;
            this.cboTDtjWidth.Name = "cboTDtjWidth";
            this.cboTDtjWidth.NumberOnly = false;
            this.cboTDtjWidth.Size = new System.Drawing.Size(118, 20);
            this.cboTDtjWidth.TabIndex = 15;
            this.cboTDtjWidth.Text = "200";
            this.cboTDtjWidth.Value = 200d;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(32, 149);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 14;
            this.label13.Text = "梯井宽度";
            // 
            // cboTDltWidth
            // 
            this.cboTDltWidth.AllowFireSelectedIndexChanged = true;
            this.cboTDltWidth.FormattingEnabled = true;
            this.cboTDltWidth.HistoryDataCacheName = null;
            this.cboTDltWidth.Items.AddRange(new object[] {
            "750",
            "800",
            "900",
            "1000",
            "1200",
            "1400",
            "1500",
            "1800",
            "2000"});
            this.cboTDltWidth.Location = new System.Drawing.Point(91, 120);
            this.cboTDltWidth.MaxValue = null;
            this.cboTDltWidth.MinValue = null;
            this.cboTDltWidth.Name = "cboTDltWidth";
            this.cboTDltWidth.NumberOnly = false;
            this.cboTDltWidth.Size = new System.Drawing.Size(118, 20);
            this.cboTDltWidth.TabIndex = 13;
            this.cboTDltWidth.Text = "1200";
            this.cboTDltWidth.Value = 1200d;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 123);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 12);
            this.label12.TabIndex = 12;
            this.label12.Text = "单跑楼梯宽度";
            // 
            // chkLast
            // 
            this.chkLast.AutoSize = true;
            this.chkLast.Location = new System.Drawing.Point(161, 44);
            this.chkLast.Name = "chkLast";
            this.chkLast.Size = new System.Drawing.Size(47, 16);
            this.chkLast.TabIndex = 4;
            this.chkLast.Text = "顶层";
            this.chkLast.UseVisualStyleBackColor = true;
            this.chkLast.CheckedChanged += new System.EventHandler(this.chkFirst_CheckedChanged);
            // 
            // chkMiddle
            // 
            this.chkMiddle.AutoSize = true;
            this.chkMiddle.Checked = true;
            this.chkMiddle.Location = new System.Drawing.Point(87, 44);
            this.chkMiddle.Name = "chkMiddle";
            this.chkMiddle.Size = new System.Drawing.Size(59, 16);
            this.chkMiddle.TabIndex = 3;
            this.chkMiddle.TabStop = true;
            this.chkMiddle.Text = "中间层";
            this.chkMiddle.UseVisualStyleBackColor = true;
            this.chkMiddle.CheckedChanged += new System.EventHandler(this.chkFirst_CheckedChanged);
            // 
            // chkFirst
            // 
            this.chkFirst.AutoSize = true;
            this.chkFirst.Location = new System.Drawing.Point(22, 44);
            this.chkFirst.Name = "chkFirst";
            this.chkFirst.Size = new System.Drawing.Size(47, 16);
            this.chkFirst.TabIndex = 2;
            this.chkFirst.Text = "首层";
            this.chkFirst.UseVisualStyleBackColor = true;
            this.chkFirst.CheckedChanged += new System.EventHandler(this.chkFirst_CheckedChanged);
            // 
            // cboTDltjLen
            // 
            this.cboTDltjLen.AllowFireSelectedIndexChanged = true;
            this.cboTDltjLen.FormattingEnabled = true;
            this.cboTDltjLen.HistoryDataCacheName = null;
            this.cboTDltjLen.Items.AddRange(new object[] {
            "7500",
            "8000",
            "8500",
            "9000",
            "9500",
            "10000"});
            this.cboTDltjLen.Location = new System.Drawing.Point(91, 94);
            this.cboTDltjLen.MaxValue = null;
            this.cboTDltjLen.MinValue = null;
            this.cboTDltjLen.Name = "cboTDltjLen";
            this.cboTDltjLen.NumberOnly = false;
            this.cboTDltjLen.Size = new System.Drawing.Size(118, 20);
            this.cboTDltjLen.TabIndex = 11;
            this.cboTDltjLen.Text = "8000";
            this.cboTDltjLen.Value = 8000d;
            this.cboTDltjLen.TextChanged += new System.EventHandler(this.cboTDltjLen_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(20, 97);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 10;
            this.label10.Text = "楼梯间长度";
            // 
            // cboPTBlenHigh
            // 
            this.cboPTBlenHigh.AllowFireSelectedIndexChanged = true;
            this.cboPTBlenHigh.FormattingEnabled = true;
            this.cboPTBlenHigh.HistoryDataCacheName = null;
            this.cboPTBlenHigh.Items.AddRange(new object[] {
            "300",
            "400",
            "500",
            "600",
            "700",
            "800",
            "900",
            "1000"});
            this.cboPTBlenHigh.Location = new System.Drawing.Point(161, 68);
            this.cboPTBlenHigh.MaxValue = null;
            this.cboPTBlenHigh.MinValue = null;
            this.cboPTBlenHigh.Name = "cboPTBlenHigh";
            this.cboPTBlenHigh.NumberOnly = false;
            this.cboPTBlenHigh.Size = new System.Drawing.Size(48, 20);
            this.cboPTBlenHigh.TabIndex = 9;
            this.cboPTBlenHigh.Text = "500";
            this.cboPTBlenHigh.Value = 500d;
            this.cboPTBlenHigh.Visible = false;
            // 
            // cboPTBlenLower
            // 
            this.cboPTBlenLower.AllowFireSelectedIndexChanged = true;
            this.cboPTBlenLower.FormattingEnabled = true;
            this.cboPTBlenLower.HistoryDataCacheName = null;
            this.cboPTBlenLower.Items.AddRange(new object[] {
            "300",
            "400",
            "500",
            "600",
            "700",
            "800",
            "900",
            "1000"});
            this.cboPTBlenLower.Location = new System.Drawing.Point(87, 68);
            this.cboPTBlenLower.MaxValue = null;
            this.cboPTBlenLower.MinValue = null;
            this.cboPTBlenLower.Name = "cboPTBlenLower";
            this.cboPTBlenLower.NumberOnly = false;
            this.cboPTBlenLower.Size = new System.Drawing.Size(48, 20);
            this.cboPTBlenLower.TabIndex = 7;
            this.cboPTBlenLower.Text = "500";
            this.cboPTBlenLower.Value = 500d;
            this.cboPTBlenLower.Visible = false;
            // 
            // labelPTBhigh
            // 
            this.labelPTBhigh.AutoSize = true;
            this.labelPTBhigh.Location = new System.Drawing.Point(141, 72);
            this.labelPTBhigh.Name = "labelPTBhigh";
            this.labelPTBhigh.Size = new System.Drawing.Size(17, 12);
            this.labelPTBhigh.TabIndex = 8;
            this.labelPTBhigh.Text = "高";
            this.labelPTBhigh.Visible = false;
            // 
            // labelPTB
            // 
            this.labelPTB.AutoSize = true;
            this.labelPTB.Location = new System.Drawing.Point(4, 72);
            this.labelPTB.Name = "labelPTB";
            this.labelPTB.Size = new System.Drawing.Size(65, 12);
            this.labelPTB.TabIndex = 5;
            this.labelPTB.Text = "平台板长度";
            this.labelPTB.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "楼梯类型";
            // 
            // cboStairType
            // 
            this.cboStairType.AllowFireSelectedIndexChanged = true;
            this.cboStairType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStairType.FormattingEnabled = true;
            this.cboStairType.HistoryDataCacheName = null;
            this.cboStairType.Items.AddRange(new object[] {
            "AT型楼梯",
            "BT型楼梯",
            "CT型楼梯",
            "DT型楼梯"});
            this.cboStairType.Location = new System.Drawing.Point(70, 20);
            this.cboStairType.MaxValue = null;
            this.cboStairType.MinValue = null;
            this.cboStairType.Name = "cboStairType";
            this.cboStairType.NumberOnly = false;
            this.cboStairType.Size = new System.Drawing.Size(139, 20);
            this.cboStairType.TabIndex = 1;
            this.cboStairType.Value = null;
            this.cboStairType.SelectedIndexChanged += new System.EventHandler(this.cboStairType_SelectedIndexChanged);
            // 
            // cboTDhigh
            // 
            this.cboTDhigh.EnableContextMenu = true;
            this.cboTDhigh.EnablePaste = true;
            this.cboTDhigh.isintegral = false;
            this.cboTDhigh.IsNegativeNumber = false;
            this.cboTDhigh.Isreadonly = true;
            this.cboTDhigh.Location = new System.Drawing.Point(91, 331);
            this.cboTDhigh.MaxValue = null;
            this.cboTDhigh.MinValue = null;
            this.cboTDhigh.Name = "cboTDhigh";
            this.cboTDhigh.PointNumber = -1;
            this.cboTDhigh.ReadOnly = true;
            this.cboTDhigh.Size = new System.Drawing.Size(118, 21);
            this.cboTDhigh.TabIndex = 29;
            this.cboTDhigh.Value = null;
            this.cboTDhigh.TextChanged += new System.EventHandler(this.cboTDhigh_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 334);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 28;
            this.label8.Text = "楼梯总高度";
            // 
            // cboPTBlen
            // 
            this.cboPTBlen.AllowFireSelectedIndexChanged = true;
            this.cboPTBlen.FormattingEnabled = true;
            this.cboPTBlen.HistoryDataCacheName = null;
            this.cboPTBlen.Items.AddRange(new object[] {
            "300",
            "400",
            "500",
            "600",
            "700",
            "800",
            "900",
            "1000"});
            this.cboPTBlen.Location = new System.Drawing.Point(68, 68);
            this.cboPTBlen.MaxValue = null;
            this.cboPTBlen.MinValue = null;
            this.cboPTBlen.Name = "cboPTBlen";
            this.cboPTBlen.NumberOnly = false;
            this.cboPTBlen.Size = new System.Drawing.Size(141, 20);
            this.cboPTBlen.TabIndex = 6;
            this.cboPTBlen.Text = "500";
            this.cboPTBlen.Value = 500d;
            this.cboPTBlen.Visible = false;
            // 
            // labelPTBLower
            // 
            this.labelPTBLower.AutoSize = true;
            this.labelPTBLower.Location = new System.Drawing.Point(70, 72);
            this.labelPTBLower.Name = "labelPTBLower";
            this.labelPTBLower.Size = new System.Drawing.Size(17, 12);
            this.labelPTBLower.TabIndex = 44;
            this.labelPTBLower.Text = "低";
            this.labelPTBLower.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cboTLmiddleHigh);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.cboTLmiddleWidth);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.cboTLfloorHigh);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.cboTLfloorWidth);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Location = new System.Drawing.Point(233, 279);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(138, 124);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "梯梁";
            // 
            // cboTLmiddleHigh
            // 
            this.cboTLmiddleHigh.AllowFireSelectedIndexChanged = true;
            this.cboTLmiddleHigh.FormattingEnabled = true;
            this.cboTLmiddleHigh.HistoryDataCacheName = null;
            this.cboTLmiddleHigh.Items.AddRange(new object[] {
            "300",
            "350",
            "400",
            "450",
            "500",
            "550",
            "600"});
            this.cboTLmiddleHigh.Location = new System.Drawing.Point(72, 92);
            this.cboTLmiddleHigh.MaxValue = null;
            this.cboTLmiddleHigh.MinValue = null;
            this.cboTLmiddleHigh.Name = "cboTLmiddleHigh";
            this.cboTLmiddleHigh.NumberOnly = false;
            this.cboTLmiddleHigh.Size = new System.Drawing.Size(53, 20);
            this.cboTLmiddleHigh.TabIndex = 7;
            this.cboTLmiddleHigh.Text = "500";
            this.cboTLmiddleHigh.Value = 500d;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(1, 96);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 6;
            this.label17.Text = "层间梯梁高";
            // 
            // cboTLmiddleWidth
            // 
            this.cboTLmiddleWidth.AllowFireSelectedIndexChanged = true;
            this.cboTLmiddleWidth.FormattingEnabled = true;
            this.cboTLmiddleWidth.HistoryDataCacheName = null;
            this.cboTLmiddleWidth.Items.AddRange(new object[] {
            "200",
            "220",
            "240",
            "280",
            "300",
            "350"});
            this.cboTLmiddleWidth.Location = new System.Drawing.Point(72, 68);
            this.cboTLmiddleWidth.MaxValue = null;
            this.cboTLmiddleWidth.MinValue = null;
            this.cboTLmiddleWidth.Name = "cboTLmiddleWidth";
            this.cboTLmiddleWidth.NumberOnly = false;
            this.cboTLmiddleWidth.Size = new System.Drawing.Size(53, 20);
            this.cboTLmiddleWidth.TabIndex = 5;
            this.cboTLmiddleWidth.Text = "300";
            this.cboTLmiddleWidth.Value = 300d;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(1, 72);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(65, 12);
            this.label19.TabIndex = 4;
            this.label19.Text = "层间梯梁宽";
            // 
            // cboTLfloorHigh
            // 
            this.cboTLfloorHigh.AllowFireSelectedIndexChanged = true;
            this.cboTLfloorHigh.FormattingEnabled = true;
            this.cboTLfloorHigh.HistoryDataCacheName = null;
            this.cboTLfloorHigh.Items.AddRange(new object[] {
            "300",
            "350",
            "400",
            "450",
            "500",
            "550",
            "600"});
            this.cboTLfloorHigh.Location = new System.Drawing.Point(72, 44);
            this.cboTLfloorHigh.MaxValue = null;
            this.cboTLfloorHigh.MinValue = null;
            this.cboTLfloorHigh.Name = "cboTLfloorHigh";
            this.cboTLfloorHigh.NumberOnly = false;
            this.cboTLfloorHigh.Size = new System.Drawing.Size(53, 20);
            this.cboTLfloorHigh.TabIndex = 3;
            this.cboTLfloorHigh.Text = "500";
            this.cboTLfloorHigh.Value = 500d;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(1, 48);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(65, 12);
            this.label16.TabIndex = 2;
            this.label16.Text = "楼层梯梁高";
            // 
            // cboTLfloorWidth
            // 
            this.cboTLfloorWidth.AllowFireSelectedIndexChanged = true;
            this.cboTLfloorWidth.FormattingEnabled = true;
            this.cboTLfloorWidth.HistoryDataCacheName = null;
            this.cboTLfloorWidth.Items.AddRange(new object[] {
            "200",
            "220",
            "240",
            "280",
            "300",
            "350"});
            this.cboTLfloorWidth.Location = new System.Drawing.Point(72, 20);
            this.cboTLfloorWidth.MaxValue = null;
            this.cboTLfloorWidth.MinValue = null;
            this.cboTLfloorWidth.Name = "cboTLfloorWidth";
            this.cboTLfloorWidth.NumberOnly = false;
            this.cboTLfloorWidth.Size = new System.Drawing.Size(53, 20);
            this.cboTLfloorWidth.TabIndex = 1;
            this.cboTLfloorWidth.Text = "300";
            this.cboTLfloorWidth.Value = 300d;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(1, 24);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 12);
            this.label18.TabIndex = 0;
            this.label18.Text = "楼层梯梁宽";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cboPTBhighLen);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.cboPTBhighThick);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.cboPTBmiddleLen);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.cboPTBmiddleThick);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.cboPTBlowerLen);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.cboPTBlowerThick);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Location = new System.Drawing.Point(233, 409);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(141, 75);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "平台板";
            // 
            // cboPTBhighLen
            // 
            this.cboPTBhighLen.AllowFireSelectedIndexChanged = true;
            this.cboPTBhighLen.FormattingEnabled = true;
            this.cboPTBhighLen.HistoryDataCacheName = null;
            this.cboPTBhighLen.Items.AddRange(new object[] {
            "500",
            "600",
            "700",
            "800",
            "900",
            "1000",
            "1100",
            "1200",
            "1300",
            "1400",
            "1500"});
            this.cboPTBhighLen.Location = new System.Drawing.Point(210, 44);
            this.cboPTBhighLen.MaxValue = null;
            this.cboPTBhighLen.MinValue = null;
            this.cboPTBhighLen.Name = "cboPTBhighLen";
            this.cboPTBhighLen.NumberOnly = false;
            this.cboPTBhighLen.Size = new System.Drawing.Size(50, 20);
            this.cboPTBhighLen.TabIndex = 11;
            this.cboPTBhighLen.Text = "1200";
            this.cboPTBhighLen.Value = 1200d;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(151, 47);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 10;
            this.label25.Text = "高端板长";
            // 
            // cboPTBhighThick
            // 
            this.cboPTBhighThick.AllowFireSelectedIndexChanged = true;
            this.cboPTBhighThick.FormattingEnabled = true;
            this.cboPTBhighThick.HistoryDataCacheName = null;
            this.cboPTBhighThick.Items.AddRange(new object[] {
            "160",
            "180",
            "200",
            "220",
            "240",
            "260"});
            this.cboPTBhighThick.Location = new System.Drawing.Point(210, 104);
            this.cboPTBhighThick.MaxValue = null;
            this.cboPTBhighThick.MinValue = null;
            this.cboPTBhighThick.Name = "cboPTBhighThick";
            this.cboPTBhighThick.NumberOnly = false;
            this.cboPTBhighThick.Size = new System.Drawing.Size(50, 20);
            this.cboPTBhighThick.TabIndex = 9;
            this.cboPTBhighThick.Text = "200";
            this.cboPTBhighThick.Value = 200d;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(151, 107);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(53, 12);
            this.label26.TabIndex = 8;
            this.label26.Text = "高端板厚";
            // 
            // cboPTBmiddleLen
            // 
            this.cboPTBmiddleLen.AllowFireSelectedIndexChanged = true;
            this.cboPTBmiddleLen.Enabled = false;
            this.cboPTBmiddleLen.FormattingEnabled = true;
            this.cboPTBmiddleLen.HistoryDataCacheName = null;
            this.cboPTBmiddleLen.Items.AddRange(new object[] {
            "500",
            "600",
            "700",
            "800",
            "900",
            "1000",
            "1100",
            "1200",
            "1300",
            "1400",
            "1500"});
            this.cboPTBmiddleLen.Location = new System.Drawing.Point(82, 44);
            this.cboPTBmiddleLen.MaxValue = null;
            this.cboPTBmiddleLen.MinValue = null;
            this.cboPTBmiddleLen.Name = "cboPTBmiddleLen";
            this.cboPTBmiddleLen.NumberOnly = false;
            this.cboPTBmiddleLen.Size = new System.Drawing.Size(50, 20);
            this.cboPTBmiddleLen.TabIndex = 7;
            this.cboPTBmiddleLen.Text = "1200";
            this.cboPTBmiddleLen.Value = 1200d;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(23, 48);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 6;
            this.label20.Text = "层间板长";
            // 
            // cboPTBmiddleThick
            // 
            this.cboPTBmiddleThick.AllowFireSelectedIndexChanged = true;
            this.cboPTBmiddleThick.FormattingEnabled = true;
            this.cboPTBmiddleThick.HistoryDataCacheName = null;
            this.cboPTBmiddleThick.Items.AddRange(new object[] {
            "160",
            "180",
            "200",
            "220",
            "240",
            "260"});
            this.cboPTBmiddleThick.Location = new System.Drawing.Point(210, 62);
            this.cboPTBmiddleThick.MaxValue = null;
            this.cboPTBmiddleThick.MinValue = null;
            this.cboPTBmiddleThick.Name = "cboPTBmiddleThick";
            this.cboPTBmiddleThick.NumberOnly = false;
            this.cboPTBmiddleThick.Size = new System.Drawing.Size(50, 20);
            this.cboPTBmiddleThick.TabIndex = 5;
            this.cboPTBmiddleThick.Text = "200";
            this.cboPTBmiddleThick.Value = 200d;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(151, 65);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 12);
            this.label21.TabIndex = 4;
            this.label21.Text = "层间板厚";
            // 
            // cboPTBlowerLen
            // 
            this.cboPTBlowerLen.AllowFireSelectedIndexChanged = true;
            this.cboPTBlowerLen.FormattingEnabled = true;
            this.cboPTBlowerLen.HistoryDataCacheName = null;
            this.cboPTBlowerLen.Items.AddRange(new object[] {
            "500",
            "600",
            "700",
            "800",
            "900",
            "1000",
            "1100",
            "1200",
            "1300",
            "1400",
            "1500"});
            this.cboPTBlowerLen.Location = new System.Drawing.Point(82, 20);
            this.cboPTBlowerLen.MaxValue = null;
            this.cboPTBlowerLen.MinValue = null;
            this.cboPTBlowerLen.Name = "cboPTBlowerLen";
            this.cboPTBlowerLen.NumberOnly = false;
            this.cboPTBlowerLen.Size = new System.Drawing.Size(50, 20);
            this.cboPTBlowerLen.TabIndex = 3;
            this.cboPTBlowerLen.Text = "1200";
            this.cboPTBlowerLen.Value = 1200d;
            this.cboPTBlowerLen.TextChanged += new System.EventHandler(this.cboTDltjLen_TextChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(23, 23);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 12);
            this.label22.TabIndex = 2;
            this.label22.Text = "楼层板长";
            // 
            // cboPTBlowerThick
            // 
            this.cboPTBlowerThick.AllowFireSelectedIndexChanged = true;
            this.cboPTBlowerThick.FormattingEnabled = true;
            this.cboPTBlowerThick.HistoryDataCacheName = null;
            this.cboPTBlowerThick.Items.AddRange(new object[] {
            "160",
            "180",
            "200",
            "220",
            "240",
            "260"});
            this.cboPTBlowerThick.Location = new System.Drawing.Point(210, 20);
            this.cboPTBlowerThick.MaxValue = null;
            this.cboPTBlowerThick.MinValue = null;
            this.cboPTBlowerThick.Name = "cboPTBlowerThick";
            this.cboPTBlowerThick.NumberOnly = false;
            this.cboPTBlowerThick.Size = new System.Drawing.Size(50, 20);
            this.cboPTBlowerThick.TabIndex = 1;
            this.cboPTBlowerThick.Text = "200";
            this.cboPTBlowerThick.Value = 200d;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(151, 23);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 0;
            this.label23.Text = "楼层板厚";
            // 
            // picPlanView
            // 
            this.picPlanView.BackColor = System.Drawing.Color.White;
            this.picPlanView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPlanView.Location = new System.Drawing.Point(12, 12);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new System.Drawing.Size(362, 131);
            this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPlanView.TabIndex = 40;
            this.picPlanView.TabStop = false;
            // 
            // StairFather
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 511);
            this.Controls.Add(this.picPlanView);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "StairFather";
            this.Text = "StairFather";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.ResumeLayout(false);

        }

        public ZENTANOR.DotNetDll.NumericTextBox txtTopOffset;
        public ZENTANOR.DotNetDll.NumericTextBox txtBaseOffset;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbTopLevel;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbBaseLevel;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.GroupBox groupBox3;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboTBtbTotal;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label2;
        public ZENTANOR.DotNetDll.NumericTextBox cboTBhigh;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboTBwidth;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.Label labelPTB;
        public System.Windows.Forms.Label label9;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboStairType;
        public ZENTANOR.DotNetDll.NumericTextBox cboTDhigh;
        public System.Windows.Forms.Label label8;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboPTBlenHigh;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboPTBlenLower;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboPTBlen;
        public System.Windows.Forms.Label labelPTBhigh;
        public System.Windows.Forms.Label labelPTBLower;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboTDltjLen;
        public System.Windows.Forms.Label label10;
        public System.Windows.Forms.Label label15;
        public ZENTANOR.DotNetDll.NumericTextBox cboTDangle;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboTDtbThick;
        public System.Windows.Forms.Label label14;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboTDtjWidth;
        public System.Windows.Forms.Label label13;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboTDltWidth;
        public System.Windows.Forms.Label label12;
        public System.Windows.Forms.RadioButton chkLast;
        public System.Windows.Forms.RadioButton chkMiddle;
        public System.Windows.Forms.RadioButton chkFirst;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboTBtbSingle;
        public System.Windows.Forms.Label label24;
        public System.Windows.Forms.GroupBox groupBox2;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboTLmiddleHigh;
        public System.Windows.Forms.Label label17;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboTLmiddleWidth;
        public System.Windows.Forms.Label label19;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboTLfloorHigh;
        public System.Windows.Forms.Label label16;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboTLfloorWidth;
        public System.Windows.Forms.Label label18;
        public System.Windows.Forms.GroupBox groupBox4;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboPTBhighLen;
        public System.Windows.Forms.Label label25;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboPTBhighThick;
        public System.Windows.Forms.Label label26;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboPTBmiddleLen;
        public System.Windows.Forms.Label label20;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboPTBmiddleThick;
        public System.Windows.Forms.Label label21;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboPTBlowerLen;
        public System.Windows.Forms.Label label22;
        public ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboPTBlowerThick;
        public System.Windows.Forms.Label label23;
        public System.Windows.Forms.PictureBox picPlanView;
    }
}
