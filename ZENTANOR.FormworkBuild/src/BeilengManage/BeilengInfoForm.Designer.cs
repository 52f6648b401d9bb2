namespace ZENTANOR.FormworkBuild.BeilengManage
{
    partial class BeilengInfoForm
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpTemplate = new System.Windows.Forms.GroupBox();
            this.txtDimPrefix = new System.Windows.Forms.TextBox();
            this.txtDimSuffix = new System.Windows.Forms.TextBox();
            this.txtDimension = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtWidth = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboHoleCount = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.grpHole = new System.Windows.Forms.GroupBox();
            this.lblHoleSpace = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtHoleSpace = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.picImg = new System.Windows.Forms.PictureBox();
            this.btnSure = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.lblHengSpace = new System.Windows.Forms.Label();
            this.txtHengLength = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtHengSpace = new System.Windows.Forms.TextBox();
            this.cboHengMaterial = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.grpShu = new System.Windows.Forms.GroupBox();
            this.lblShuNotEqualSpace = new System.Windows.Forms.Label();
            this.cboShuType = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cboShuPostion = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.rdoShuNotEqual = new System.Windows.Forms.RadioButton();
            this.rdoShuEqual = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.cboShuMaterial = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtShuEqualSpace = new System.Windows.Forms.TextBox();
            this.txtShuNotEqualSpace = new System.Windows.Forms.TextBox();
            this.grpXiao = new System.Windows.Forms.GroupBox();
            this.lblXiaoSpace = new System.Windows.Forms.Label();
            this.txtXiaoSpace = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cboXiaoType = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.lvXiaoShow = new System.Windows.Forms.ListView();
            this.colNumber = new System.Windows.Forms.ColumnHeader();
            this.colPostion = new System.Windows.Forms.ColumnHeader();
            this.colSpace = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.cboXiaoPostion = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cboXiaoMaterial = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.btnCheck = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkIsAll = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.grpTemplate.SuspendLayout();
            this.grpHole.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).BeginInit();
            this.groupBox9.SuspendLayout();
            this.grpShu.SuspendLayout();
            this.grpXiao.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpTemplate
            // 
            this.grpTemplate.Controls.Add(this.txtDimPrefix);
            this.grpTemplate.Controls.Add(this.txtDimSuffix);
            this.grpTemplate.Controls.Add(this.txtDimension);
            this.grpTemplate.Controls.Add(this.label6);
            this.grpTemplate.Controls.Add(this.txtWidth);
            this.grpTemplate.Controls.Add(this.label2);
            this.grpTemplate.Controls.Add(this.txtHeight);
            this.grpTemplate.Controls.Add(this.label1);
            this.grpTemplate.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpTemplate.Location = new System.Drawing.Point(0, 0);
            this.grpTemplate.Name = "grpTemplate";
            this.grpTemplate.Size = new System.Drawing.Size(261, 78);
            this.grpTemplate.TabIndex = 0;
            this.grpTemplate.TabStop = false;
            this.grpTemplate.Text = "模板尺寸";
            // 
            // txtDimPrefix
            // 
            this.txtDimPrefix.Location = new System.Drawing.Point(60, 49);
            this.txtDimPrefix.Name = "txtDimPrefix";
            this.txtDimPrefix.Size = new System.Drawing.Size(57, 21);
            this.txtDimPrefix.TabIndex = 8;
            this.toolTip1.SetToolTip(this.txtDimPrefix, "标注前缀");
            // 
            // txtDimSuffix
            // 
            this.txtDimSuffix.Location = new System.Drawing.Point(198, 50);
            this.txtDimSuffix.Name = "txtDimSuffix";
            this.txtDimSuffix.Size = new System.Drawing.Size(53, 21);
            this.txtDimSuffix.TabIndex = 7;
            this.toolTip1.SetToolTip(this.txtDimSuffix, "标注后缀");
            // 
            // txtDimension
            // 
            this.txtDimension.Enabled = false;
            this.txtDimension.Location = new System.Drawing.Point(123, 49);
            this.txtDimension.Name = "txtDimension";
            this.txtDimension.Size = new System.Drawing.Size(69, 21);
            this.txtDimension.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "标注：";
            // 
            // txtWidth
            // 
            this.txtWidth.EnableContextMenu = true;
            this.txtWidth.Enabled = false;
            this.txtWidth.EnablePaste = true;
            this.txtWidth.isintegral = false;
            this.txtWidth.IsNegativeNumber = false;
            this.txtWidth.Isreadonly = true;
            this.txtWidth.Location = new System.Drawing.Point(182, 20);
            this.txtWidth.MaxValue = null;
            this.txtWidth.MinValue = null;
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.PointNumber = -1;
            this.txtWidth.Size = new System.Drawing.Size(69, 21);
            this.txtWidth.TabIndex = 3;
            this.txtWidth.Value = null;
            this.txtWidth.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(135, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "宽度：";
            // 
            // txtHeight
            // 
            this.txtHeight.EnableContextMenu = true;
            this.txtHeight.Enabled = false;
            this.txtHeight.EnablePaste = true;
            this.txtHeight.isintegral = false;
            this.txtHeight.IsNegativeNumber = false;
            this.txtHeight.Isreadonly = true;
            this.txtHeight.Location = new System.Drawing.Point(60, 20);
            this.txtHeight.MaxValue = null;
            this.txtHeight.MinValue = null;
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.PointNumber = -1;
            this.txtHeight.Size = new System.Drawing.Size(69, 21);
            this.txtHeight.TabIndex = 1;
            this.txtHeight.Value = null;
            this.txtHeight.TextChanged += new System.EventHandler(this.txtHeight_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "高度：";
            // 
            // cboHoleCount
            // 
            this.cboHoleCount.AllowCacheHistoryData = false;
            this.cboHoleCount.AllowFireSelectedIndexChanged = true;
            this.cboHoleCount.FormattingEnabled = true;
            this.cboHoleCount.HistoryDataCacheName = null;
            this.cboHoleCount.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cboHoleCount.Location = new System.Drawing.Point(60, 20);
            this.cboHoleCount.MaxValue = null;
            this.cboHoleCount.MinValue = null;
            this.cboHoleCount.Name = "cboHoleCount";
            this.cboHoleCount.NumberOnly = true;
            this.cboHoleCount.Size = new System.Drawing.Size(69, 20);
            this.cboHoleCount.TabIndex = 1;
            this.cboHoleCount.Value = null;
            this.cboHoleCount.TextChanged += new System.EventHandler(this.cboHoleCount_TextChanged);
            // 
            // grpHole
            // 
            this.grpHole.Controls.Add(this.lblHoleSpace);
            this.grpHole.Controls.Add(this.label3);
            this.grpHole.Controls.Add(this.txtHoleSpace);
            this.grpHole.Controls.Add(this.cboHoleCount);
            this.grpHole.Controls.Add(this.label4);
            this.grpHole.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpHole.Location = new System.Drawing.Point(0, 6);
            this.grpHole.Name = "grpHole";
            this.grpHole.Size = new System.Drawing.Size(261, 79);
            this.grpHole.TabIndex = 0;
            this.grpHole.TabStop = false;
            this.grpHole.Text = "水平穿墙孔";
            // 
            // lblHoleSpace
            // 
            this.lblHoleSpace.AutoSize = true;
            this.lblHoleSpace.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHoleSpace.ForeColor = System.Drawing.Color.Maroon;
            this.lblHoleSpace.Location = new System.Drawing.Point(198, 50);
            this.lblHoleSpace.Name = "lblHoleSpace";
            this.lblHoleSpace.Size = new System.Drawing.Size(54, 12);
            this.lblHoleSpace.TabIndex = 4;
            this.lblHoleSpace.Text = "label18";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "孔距：";
            // 
            // txtHoleSpace
            // 
            this.txtHoleSpace.Location = new System.Drawing.Point(60, 47);
            this.txtHoleSpace.Name = "txtHoleSpace";
            this.txtHoleSpace.Size = new System.Drawing.Size(132, 21);
            this.txtHoleSpace.TabIndex = 3;
            this.toolTip1.SetToolTip(this.txtHoleSpace, "各间距值以逗号分开");
            this.txtHoleSpace.TextChanged += new System.EventHandler(this.txtHoleSpace_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "孔数：";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.picImg);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(0, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(261, 244);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "预览图";
            // 
            // picImg
            // 
            this.picImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picImg.Location = new System.Drawing.Point(3, 17);
            this.picImg.Name = "picImg";
            this.picImg.Size = new System.Drawing.Size(255, 224);
            this.picImg.TabIndex = 0;
            this.picImg.TabStop = false;
            // 
            // btnSure
            // 
            this.btnSure.Location = new System.Drawing.Point(430, 426);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 6;
            this.btnSure.Text = "确定";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(511, 426);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.lblHengSpace);
            this.groupBox9.Controls.Add(this.txtHengLength);
            this.groupBox9.Controls.Add(this.label22);
            this.groupBox9.Controls.Add(this.txtHengSpace);
            this.groupBox9.Controls.Add(this.cboHengMaterial);
            this.groupBox9.Controls.Add(this.label11);
            this.groupBox9.Controls.Add(this.label12);
            this.groupBox9.Location = new System.Drawing.Point(273, 4);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(313, 78);
            this.groupBox9.TabIndex = 1;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "横背楞";
            // 
            // lblHengSpace
            // 
            this.lblHengSpace.AutoSize = true;
            this.lblHengSpace.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHengSpace.ForeColor = System.Drawing.Color.Maroon;
            this.lblHengSpace.Location = new System.Drawing.Point(246, 52);
            this.lblHengSpace.Name = "lblHengSpace";
            this.lblHengSpace.Size = new System.Drawing.Size(54, 12);
            this.lblHengSpace.TabIndex = 18;
            this.lblHengSpace.Text = "label18";
            // 
            // txtHengLength
            // 
            this.txtHengLength.EnableContextMenu = true;
            this.txtHengLength.EnablePaste = true;
            this.txtHengLength.isintegral = false;
            this.txtHengLength.IsNegativeNumber = false;
            this.txtHengLength.Isreadonly = true;
            this.txtHengLength.Location = new System.Drawing.Point(210, 20);
            this.txtHengLength.MaxValue = null;
            this.txtHengLength.MinValue = null;
            this.txtHengLength.Name = "txtHengLength";
            this.txtHengLength.PointNumber = -1;
            this.txtHengLength.Size = new System.Drawing.Size(94, 21);
            this.txtHengLength.TabIndex = 3;
            this.txtHengLength.Text = "50";
            this.txtHengLength.Value = 50D;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(163, 24);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(41, 12);
            this.label22.TabIndex = 2;
            this.label22.Text = "间隔：";
            // 
            // txtHengSpace
            // 
            this.txtHengSpace.Location = new System.Drawing.Point(60, 48);
            this.txtHengSpace.Name = "txtHengSpace";
            this.txtHengSpace.Size = new System.Drawing.Size(180, 21);
            this.txtHengSpace.TabIndex = 5;
            this.toolTip1.SetToolTip(this.txtHengSpace, "各间距值以逗号分开");
            this.txtHengSpace.TextChanged += new System.EventHandler(this.txtHengSpace_TextChanged);
            // 
            // cboHengMaterial
            // 
            this.cboHengMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHengMaterial.FormattingEnabled = true;
            this.cboHengMaterial.Items.AddRange(new object[] {
            "100×40×3矩形薄壁型钢"});
            this.cboHengMaterial.Location = new System.Drawing.Point(60, 20);
            this.cboHengMaterial.Name = "cboHengMaterial";
            this.cboHengMaterial.Size = new System.Drawing.Size(97, 20);
            this.cboHengMaterial.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(13, 52);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 4;
            this.label11.Text = "间距：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(13, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "材料：";
            // 
            // grpShu
            // 
            this.grpShu.Controls.Add(this.lblShuNotEqualSpace);
            this.grpShu.Controls.Add(this.cboShuType);
            this.grpShu.Controls.Add(this.label17);
            this.grpShu.Controls.Add(this.cboShuPostion);
            this.grpShu.Controls.Add(this.label19);
            this.grpShu.Controls.Add(this.rdoShuNotEqual);
            this.grpShu.Controls.Add(this.rdoShuEqual);
            this.grpShu.Controls.Add(this.label13);
            this.grpShu.Controls.Add(this.cboShuMaterial);
            this.grpShu.Controls.Add(this.label14);
            this.grpShu.Controls.Add(this.txtShuEqualSpace);
            this.grpShu.Controls.Add(this.txtShuNotEqualSpace);
            this.grpShu.Location = new System.Drawing.Point(273, 88);
            this.grpShu.Name = "grpShu";
            this.grpShu.Size = new System.Drawing.Size(313, 127);
            this.grpShu.TabIndex = 2;
            this.grpShu.TabStop = false;
            this.grpShu.Text = "竖背楞";
            // 
            // lblShuNotEqualSpace
            // 
            this.lblShuNotEqualSpace.AutoSize = true;
            this.lblShuNotEqualSpace.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblShuNotEqualSpace.ForeColor = System.Drawing.Color.Maroon;
            this.lblShuNotEqualSpace.Location = new System.Drawing.Point(246, 97);
            this.lblShuNotEqualSpace.Name = "lblShuNotEqualSpace";
            this.lblShuNotEqualSpace.Size = new System.Drawing.Size(54, 12);
            this.lblShuNotEqualSpace.TabIndex = 22;
            this.lblShuNotEqualSpace.Text = "label18";
            // 
            // cboShuType
            // 
            this.cboShuType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShuType.FormattingEnabled = true;
            this.cboShuType.Items.AddRange(new object[] {
            "竖背楞上孔1",
            "竖背楞上孔2",
            "竖背楞双边孔",
            "竖背楞无孔",
            "竖背楞下孔"});
            this.cboShuType.Location = new System.Drawing.Point(210, 46);
            this.cboShuType.Name = "cboShuType";
            this.cboShuType.Size = new System.Drawing.Size(88, 20);
            this.cboShuType.TabIndex = 5;
            this.cboShuType.SelectedIndexChanged += new System.EventHandler(this.cboShuPostion_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(163, 50);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 4;
            this.label17.Text = "类型：";
            // 
            // cboShuPostion
            // 
            this.cboShuPostion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShuPostion.FormattingEnabled = true;
            this.cboShuPostion.Location = new System.Drawing.Point(60, 46);
            this.cboShuPostion.Name = "cboShuPostion";
            this.cboShuPostion.Size = new System.Drawing.Size(97, 20);
            this.cboShuPostion.TabIndex = 3;
            this.cboShuPostion.SelectedIndexChanged += new System.EventHandler(this.cboShuPostion_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(13, 50);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(41, 12);
            this.label19.TabIndex = 2;
            this.label19.Text = "位置：";
            // 
            // rdoShuNotEqual
            // 
            this.rdoShuNotEqual.AutoSize = true;
            this.rdoShuNotEqual.Location = new System.Drawing.Point(110, 72);
            this.rdoShuNotEqual.Name = "rdoShuNotEqual";
            this.rdoShuNotEqual.Size = new System.Drawing.Size(59, 16);
            this.rdoShuNotEqual.TabIndex = 8;
            this.rdoShuNotEqual.Text = "不等距";
            this.rdoShuNotEqual.UseVisualStyleBackColor = true;
            // 
            // rdoShuEqual
            // 
            this.rdoShuEqual.AutoSize = true;
            this.rdoShuEqual.Checked = true;
            this.rdoShuEqual.Location = new System.Drawing.Point(60, 72);
            this.rdoShuEqual.Name = "rdoShuEqual";
            this.rdoShuEqual.Size = new System.Drawing.Size(47, 16);
            this.rdoShuEqual.TabIndex = 7;
            this.rdoShuEqual.TabStop = true;
            this.rdoShuEqual.Text = "等距";
            this.rdoShuEqual.UseVisualStyleBackColor = true;
            this.rdoShuEqual.CheckedChanged += new System.EventHandler(this.rdoShuEqual_CheckedChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(13, 74);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 6;
            this.label13.Text = "间距：";
            // 
            // cboShuMaterial
            // 
            this.cboShuMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboShuMaterial.FormattingEnabled = true;
            this.cboShuMaterial.Items.AddRange(new object[] {
            "100×40×3矩形薄壁型钢"});
            this.cboShuMaterial.Location = new System.Drawing.Point(60, 20);
            this.cboShuMaterial.Name = "cboShuMaterial";
            this.cboShuMaterial.Size = new System.Drawing.Size(97, 20);
            this.cboShuMaterial.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(13, 24);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 12);
            this.label14.TabIndex = 0;
            this.label14.Text = "材料：";
            // 
            // txtShuEqualSpace
            // 
            this.txtShuEqualSpace.Location = new System.Drawing.Point(60, 94);
            this.txtShuEqualSpace.Name = "txtShuEqualSpace";
            this.txtShuEqualSpace.Size = new System.Drawing.Size(180, 21);
            this.txtShuEqualSpace.TabIndex = 9;
            this.txtShuEqualSpace.Text = "300";
            this.toolTip1.SetToolTip(this.txtShuEqualSpace, "各间距值以逗号分开");
            this.txtShuEqualSpace.TextChanged += new System.EventHandler(this.txtShuEqualSpace_TextChanged);
            // 
            // txtShuNotEqualSpace
            // 
            this.txtShuNotEqualSpace.Location = new System.Drawing.Point(60, 94);
            this.txtShuNotEqualSpace.Name = "txtShuNotEqualSpace";
            this.txtShuNotEqualSpace.Size = new System.Drawing.Size(180, 21);
            this.txtShuNotEqualSpace.TabIndex = 21;
            this.toolTip1.SetToolTip(this.txtShuNotEqualSpace, "各间距值以逗号分开");
            this.txtShuNotEqualSpace.TextChanged += new System.EventHandler(this.rdoShuEqual_CheckedChanged);
            // 
            // grpXiao
            // 
            this.grpXiao.Controls.Add(this.lblXiaoSpace);
            this.grpXiao.Controls.Add(this.txtXiaoSpace);
            this.grpXiao.Controls.Add(this.label5);
            this.grpXiao.Controls.Add(this.cboXiaoType);
            this.grpXiao.Controls.Add(this.label18);
            this.grpXiao.Controls.Add(this.lvXiaoShow);
            this.grpXiao.Controls.Add(this.cboXiaoPostion);
            this.grpXiao.Controls.Add(this.label15);
            this.grpXiao.Controls.Add(this.cboXiaoMaterial);
            this.grpXiao.Controls.Add(this.label16);
            this.grpXiao.Location = new System.Drawing.Point(273, 221);
            this.grpXiao.Name = "grpXiao";
            this.grpXiao.Size = new System.Drawing.Size(313, 196);
            this.grpXiao.TabIndex = 3;
            this.grpXiao.TabStop = false;
            this.grpXiao.Text = "小背楞";
            // 
            // lblXiaoSpace
            // 
            this.lblXiaoSpace.AutoSize = true;
            this.lblXiaoSpace.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblXiaoSpace.ForeColor = System.Drawing.Color.Maroon;
            this.lblXiaoSpace.Location = new System.Drawing.Point(246, 77);
            this.lblXiaoSpace.Name = "lblXiaoSpace";
            this.lblXiaoSpace.Size = new System.Drawing.Size(54, 12);
            this.lblXiaoSpace.TabIndex = 19;
            this.lblXiaoSpace.Text = "label18";
            // 
            // txtXiaoSpace
            // 
            this.txtXiaoSpace.Location = new System.Drawing.Point(60, 73);
            this.txtXiaoSpace.Name = "txtXiaoSpace";
            this.txtXiaoSpace.Size = new System.Drawing.Size(180, 21);
            this.txtXiaoSpace.TabIndex = 7;
            this.toolTip1.SetToolTip(this.txtXiaoSpace, "各间距值以逗号分开");
            this.txtXiaoSpace.TextChanged += new System.EventHandler(this.txtXiaoSpace_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "间距：";
            // 
            // cboXiaoType
            // 
            this.cboXiaoType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXiaoType.FormattingEnabled = true;
            this.cboXiaoType.Items.AddRange(new object[] {
            "右孔小背楞",
            "左孔小背楞"});
            this.cboXiaoType.Location = new System.Drawing.Point(210, 47);
            this.cboXiaoType.Name = "cboXiaoType";
            this.cboXiaoType.Size = new System.Drawing.Size(88, 20);
            this.cboXiaoType.TabIndex = 5;
            this.cboXiaoType.TextChanged += new System.EventHandler(this.txtXiaoSpace_TextChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(163, 51);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 12);
            this.label18.TabIndex = 4;
            this.label18.Text = "类型：";
            // 
            // lvXiaoShow
            // 
            this.lvXiaoShow.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNumber,
            this.colPostion,
            this.colSpace,
            this.colType});
            this.lvXiaoShow.FullRowSelect = true;
            this.lvXiaoShow.Location = new System.Drawing.Point(15, 100);
            this.lvXiaoShow.MultiSelect = false;
            this.lvXiaoShow.Name = "lvXiaoShow";
            this.lvXiaoShow.Size = new System.Drawing.Size(289, 90);
            this.lvXiaoShow.TabIndex = 8;
            this.lvXiaoShow.UseCompatibleStateImageBehavior = false;
            this.lvXiaoShow.View = System.Windows.Forms.View.Details;
            this.lvXiaoShow.ItemActivate += new System.EventHandler(this.lvXiaoShow_ItemActivate);
            // 
            // colNumber
            // 
            this.colNumber.Text = "序号";
            this.colNumber.Width = 40;
            // 
            // colPostion
            // 
            this.colPostion.Text = "位置";
            this.colPostion.Width = 80;
            // 
            // colSpace
            // 
            this.colSpace.Text = "间距";
            this.colSpace.Width = 85;
            // 
            // colType
            // 
            this.colType.Text = "规格";
            // 
            // cboXiaoPostion
            // 
            this.cboXiaoPostion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXiaoPostion.FormattingEnabled = true;
            this.cboXiaoPostion.Location = new System.Drawing.Point(60, 47);
            this.cboXiaoPostion.Name = "cboXiaoPostion";
            this.cboXiaoPostion.Size = new System.Drawing.Size(97, 20);
            this.cboXiaoPostion.TabIndex = 3;
            this.cboXiaoPostion.SelectedIndexChanged += new System.EventHandler(this.cboXiaoPostion_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(13, 51);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 12);
            this.label15.TabIndex = 2;
            this.label15.Text = "位置：";
            // 
            // cboXiaoMaterial
            // 
            this.cboXiaoMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXiaoMaterial.FormattingEnabled = true;
            this.cboXiaoMaterial.Items.AddRange(new object[] {
            "100×40×3矩形薄壁型钢"});
            this.cboXiaoMaterial.Location = new System.Drawing.Point(60, 20);
            this.cboXiaoMaterial.Name = "cboXiaoMaterial";
            this.cboXiaoMaterial.Size = new System.Drawing.Size(97, 20);
            this.cboXiaoMaterial.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(13, 24);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 12);
            this.label16.TabIndex = 0;
            this.label16.Text = "材料：";
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(5, 426);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 23);
            this.btnCheck.TabIndex = 4;
            this.btnCheck.Text = "受力验算";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // chkIsAll
            // 
            this.chkIsAll.AutoSize = true;
            this.chkIsAll.Location = new System.Drawing.Point(86, 430);
            this.chkIsAll.Name = "chkIsAll";
            this.chkIsAll.Size = new System.Drawing.Size(180, 16);
            this.chkIsAll.TabIndex = 5;
            this.chkIsAll.Text = "将更改适用于所有同规格模板";
            this.chkIsAll.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.grpTemplate);
            this.panel1.Location = new System.Drawing.Point(6, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(261, 413);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.grpHole);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 78);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.panel2.Size = new System.Drawing.Size(261, 335);
            this.panel2.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 85);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.panel3.Size = new System.Drawing.Size(261, 250);
            this.panel3.TabIndex = 0;
            // 
            // BeilengInfoForm
            // 
            this.AcceptButton = this.btnSure;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(592, 453);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chkIsAll);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.grpXiao);
            this.Controls.Add(this.grpShu);
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSure);
            this.Name = "BeilengInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "背楞生成";
            this.grpTemplate.ResumeLayout(false);
            this.grpTemplate.PerformLayout();
            this.grpHole.ResumeLayout(false);
            this.grpHole.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).EndInit();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.grpShu.ResumeLayout(false);
            this.grpShu.PerformLayout();
            this.grpXiao.ResumeLayout(false);
            this.grpXiao.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpTemplate;
        private System.Windows.Forms.Label label1;
        private ZENTANOR.DotNetDll.NumericTextBox txtHeight;
        private ZENTANOR.DotNetDll.NumericTextBox txtWidth;
        private System.Windows.Forms.Label label2;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox cboHoleCount;
        private System.Windows.Forms.GroupBox grpHole;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtHoleSpace;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.PictureBox picImg;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.TextBox txtHengSpace;
        private System.Windows.Forms.ComboBox cboHengMaterial;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox grpShu;
        private System.Windows.Forms.RadioButton rdoShuNotEqual;
        private System.Windows.Forms.RadioButton rdoShuEqual;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cboShuMaterial;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox grpXiao;
        private System.Windows.Forms.ComboBox cboXiaoMaterial;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cboShuType;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cboShuPostion;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cboXiaoType;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ListView lvXiaoShow;
        private System.Windows.Forms.ComboBox cboXiaoPostion;
        private System.Windows.Forms.Label label15;
        private ZENTANOR.DotNetDll.NumericTextBox txtHengLength;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtXiaoSpace;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ColumnHeader colNumber;
        private System.Windows.Forms.ColumnHeader colPostion;
        private System.Windows.Forms.ColumnHeader colSpace;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.TextBox txtShuEqualSpace;
        private System.Windows.Forms.TextBox txtShuNotEqualSpace;
        private System.Windows.Forms.CheckBox chkIsAll;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblHoleSpace;
        private System.Windows.Forms.Label lblHengSpace;
        private System.Windows.Forms.Label lblShuNotEqualSpace;
        private System.Windows.Forms.Label lblXiaoSpace;
        private System.Windows.Forms.TextBox txtDimension;
        private System.Windows.Forms.TextBox txtDimPrefix;
        private System.Windows.Forms.TextBox txtDimSuffix;
    }
}
