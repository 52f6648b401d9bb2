namespace ZENTANOR.PribeVo
{
    partial class ProjectParmSet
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpBeam = new System.Windows.Forms.TabPage();
            this.gbBFloorPara = new System.Windows.Forms.GroupBox();
            this.cbBUpSpace = new System.Windows.Forms.ComboBox();
            this.cbBCSpace = new System.Windows.Forms.ComboBox();
            this.lblBCSpace = new System.Windows.Forms.Label();
            this.lblBUpSpace = new System.Windows.Forms.Label();
            this.cbBUpAlign = new System.Windows.Forms.ComboBox();
            this.lblBUpAlign = new System.Windows.Forms.Label();
            this.gbBTopPara = new System.Windows.Forms.GroupBox();
            this.cbBUpRebarTo = new System.Windows.Forms.ComboBox();
            this.lblBUpRebarTo = new System.Windows.Forms.Label();
            this.cbBCLinkType = new System.Windows.Forms.ComboBox();
            this.lblBCLinkType = new System.Windows.Forms.Label();
            this.gbBMainRebar = new System.Windows.Forms.GroupBox();
            this.cbBSmooth = new System.Windows.Forms.ComboBox();
            this.lblBSmooth = new System.Windows.Forms.Label();
            this.cbBMechanicalLink = new System.Windows.Forms.ComboBox();
            this.lblBMechanicalLink = new System.Windows.Forms.Label();
            this.cbBBindDia = new System.Windows.Forms.ComboBox();
            this.lblBBindDia = new System.Windows.Forms.Label();
            this.cbBFixedLen = new System.Windows.Forms.ComboBox();
            this.cbBPercent = new System.Windows.Forms.ComboBox();
            this.cbBLinkType = new System.Windows.Forms.ComboBox();
            this.lblBFixedLen = new System.Windows.Forms.Label();
            this.lblBPercent = new System.Windows.Forms.Label();
            this.lblBLinkType = new System.Windows.Forms.Label();
            this.tpColumn = new System.Windows.Forms.TabPage();
            this.gbCFountation = new System.Windows.Forms.GroupBox();
            this.cbCFoundHigh = new System.Windows.Forms.ComboBox();
            this.cbCFoundPt = new System.Windows.Forms.ComboBox();
            this.lblCFoundPt = new System.Windows.Forms.Label();
            this.lblCFoundHigh = new System.Windows.Forms.Label();
            this.cbCFoundType = new System.Windows.Forms.ComboBox();
            this.lblCFoundType = new System.Windows.Forms.Label();
            this.gbCOther = new System.Windows.Forms.GroupBox();
            this.cbCSmooth = new System.Windows.Forms.ComboBox();
            this.lblCSmooth = new System.Windows.Forms.Label();
            this.gbCMainRebar = new System.Windows.Forms.GroupBox();
            this.lblCWCLinkType = new System.Windows.Forms.Label();
            this.cbCFixedLen = new System.Windows.Forms.ComboBox();
            this.cbCBLinkType = new System.Windows.Forms.ComboBox();
            this.cbCBindDia = new System.Windows.Forms.ComboBox();
            this.cbCWCLinkType = new System.Windows.Forms.ComboBox();
            this.cbCPercent = new System.Windows.Forms.ComboBox();
            this.cbCLinkType = new System.Windows.Forms.ComboBox();
            this.lblCBLinkType = new System.Windows.Forms.Label();
            this.lblCBindDia = new System.Windows.Forms.Label();
            this.lblCFixedLen = new System.Windows.Forms.Label();
            this.lblCPercent = new System.Windows.Forms.Label();
            this.lblCLinkType = new System.Windows.Forms.Label();
            this.tpWall = new System.Windows.Forms.TabPage();
            this.gbWOther = new System.Windows.Forms.GroupBox();
            this.cbLCornerLink = new System.Windows.Forms.ComboBox();
            this.lblLCornerLink = new System.Windows.Forms.Label();
            this.lblWSmooth = new System.Windows.Forms.Label();
            this.cbWFoundHigh = new System.Windows.Forms.ComboBox();
            this.cbWFoundPt = new System.Windows.Forms.ComboBox();
            this.lblWFoundPt = new System.Windows.Forms.Label();
            this.lblWFoundHigh = new System.Windows.Forms.Label();
            this.cbWSmooth = new System.Windows.Forms.ComboBox();
            this.gbWallSet = new System.Windows.Forms.GroupBox();
            this.cbWBindDia = new System.Windows.Forms.ComboBox();
            this.lblWBindDia = new System.Windows.Forms.Label();
            this.cbWFixedLen = new System.Windows.Forms.ComboBox();
            this.cbWPercent = new System.Windows.Forms.ComboBox();
            this.cbWLinkType = new System.Windows.Forms.ComboBox();
            this.lblWFixedLen = new System.Windows.Forms.Label();
            this.lblWPercent = new System.Windows.Forms.Label();
            this.lblWLinkType = new System.Windows.Forms.Label();
            this.tcMain.SuspendLayout();
            this.tpBeam.SuspendLayout();
            this.gbBFloorPara.SuspendLayout();
            this.gbBTopPara.SuspendLayout();
            this.gbBMainRebar.SuspendLayout();
            this.tpColumn.SuspendLayout();
            this.gbCFountation.SuspendLayout();
            this.gbCOther.SuspendLayout();
            this.gbCMainRebar.SuspendLayout();
            this.tpWall.SuspendLayout();
            this.gbWOther.SuspendLayout();
            this.gbWallSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(466, 320);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 7;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(547, 320);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpBeam);
            this.tcMain.Controls.Add(this.tpColumn);
            this.tcMain.Controls.Add(this.tpWall);
            this.tcMain.Location = new System.Drawing.Point(12, 12);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(610, 302);
            this.tcMain.TabIndex = 9;
            // 
            // tpBeam
            // 
            this.tpBeam.Controls.Add(this.gbBFloorPara);
            this.tpBeam.Controls.Add(this.gbBTopPara);
            this.tpBeam.Controls.Add(this.gbBMainRebar);
            this.tpBeam.Location = new System.Drawing.Point(4, 22);
            this.tpBeam.Name = "tpBeam";
            this.tpBeam.Padding = new System.Windows.Forms.Padding(3);
            this.tpBeam.Size = new System.Drawing.Size(602, 276);
            this.tpBeam.TabIndex = 0;
            this.tpBeam.Text = "梁";
            this.tpBeam.UseVisualStyleBackColor = true;
            // 
            // gbBFloorPara
            // 
            this.gbBFloorPara.Controls.Add(this.cbBUpSpace);
            this.gbBFloorPara.Controls.Add(this.cbBCSpace);
            this.gbBFloorPara.Controls.Add(this.lblBCSpace);
            this.gbBFloorPara.Controls.Add(this.lblBUpSpace);
            this.gbBFloorPara.Controls.Add(this.cbBUpAlign);
            this.gbBFloorPara.Controls.Add(this.lblBUpAlign);
            this.gbBFloorPara.Location = new System.Drawing.Point(289, 112);
            this.gbBFloorPara.Name = "gbBFloorPara";
            this.gbBFloorPara.Size = new System.Drawing.Size(307, 144);
            this.gbBFloorPara.TabIndex = 8;
            this.gbBFloorPara.TabStop = false;
            this.gbBFloorPara.Text = "楼层节点构造参数";
            // 
            // cbBUpSpace
            // 
            this.cbBUpSpace.FormattingEnabled = true;
            this.cbBUpSpace.Location = new System.Drawing.Point(164, 62);
            this.cbBUpSpace.Name = "cbBUpSpace";
            this.cbBUpSpace.Size = new System.Drawing.Size(121, 20);
            this.cbBUpSpace.TabIndex = 9;
            // 
            // cbBCSpace
            // 
            this.cbBCSpace.FormattingEnabled = true;
            this.cbBCSpace.Location = new System.Drawing.Point(164, 98);
            this.cbBCSpace.Name = "cbBCSpace";
            this.cbBCSpace.Size = new System.Drawing.Size(121, 20);
            this.cbBCSpace.TabIndex = 7;
            // 
            // lblBCSpace
            // 
            this.lblBCSpace.AutoSize = true;
            this.lblBCSpace.Location = new System.Drawing.Point(33, 101);
            this.lblBCSpace.Name = "lblBCSpace";
            this.lblBCSpace.Size = new System.Drawing.Size(125, 12);
            this.lblBCSpace.TabIndex = 6;
            this.lblBCSpace.Text = "梁、柱纵筋净距(mm)：";
            // 
            // lblBUpSpace
            // 
            this.lblBUpSpace.AutoSize = true;
            this.lblBUpSpace.Location = new System.Drawing.Point(15, 65);
            this.lblBUpSpace.Name = "lblBUpSpace";
            this.lblBUpSpace.Size = new System.Drawing.Size(143, 12);
            this.lblBUpSpace.TabIndex = 8;
            this.lblBUpSpace.Text = "上部1-2排纵筋净矩(mm)：";
            // 
            // cbBUpAlign
            // 
            this.cbBUpAlign.FormattingEnabled = true;
            this.cbBUpAlign.Location = new System.Drawing.Point(164, 26);
            this.cbBUpAlign.Name = "cbBUpAlign";
            this.cbBUpAlign.Size = new System.Drawing.Size(121, 20);
            this.cbBUpAlign.TabIndex = 3;
            // 
            // lblBUpAlign
            // 
            this.lblBUpAlign.AutoSize = true;
            this.lblBUpAlign.Location = new System.Drawing.Point(9, 29);
            this.lblBUpAlign.Name = "lblBUpAlign";
            this.lblBUpAlign.Size = new System.Drawing.Size(149, 12);
            this.lblBUpAlign.TabIndex = 0;
            this.lblBUpAlign.Text = "上下纵筋垂直段排列方式：";
            // 
            // gbBTopPara
            // 
            this.gbBTopPara.Controls.Add(this.cbBUpRebarTo);
            this.gbBTopPara.Controls.Add(this.lblBUpRebarTo);
            this.gbBTopPara.Controls.Add(this.cbBCLinkType);
            this.gbBTopPara.Controls.Add(this.lblBCLinkType);
            this.gbBTopPara.Location = new System.Drawing.Point(289, 6);
            this.gbBTopPara.Name = "gbBTopPara";
            this.gbBTopPara.Size = new System.Drawing.Size(307, 100);
            this.gbBTopPara.TabIndex = 7;
            this.gbBTopPara.TabStop = false;
            this.gbBTopPara.Text = "顶层节点构造参数";
            // 
            // cbBUpRebarTo
            // 
            this.cbBUpRebarTo.FormattingEnabled = true;
            this.cbBUpRebarTo.Location = new System.Drawing.Point(164, 58);
            this.cbBUpRebarTo.Name = "cbBUpRebarTo";
            this.cbBUpRebarTo.Size = new System.Drawing.Size(121, 20);
            this.cbBUpRebarTo.TabIndex = 9;
            // 
            // lblBUpRebarTo
            // 
            this.lblBUpRebarTo.AutoSize = true;
            this.lblBUpRebarTo.Location = new System.Drawing.Point(57, 61);
            this.lblBUpRebarTo.Name = "lblBUpRebarTo";
            this.lblBUpRebarTo.Size = new System.Drawing.Size(101, 12);
            this.lblBUpRebarTo.TabIndex = 8;
            this.lblBUpRebarTo.Text = "梁上部纵筋伸至：";
            // 
            // cbBCLinkType
            // 
            this.cbBCLinkType.FormattingEnabled = true;
            this.cbBCLinkType.Location = new System.Drawing.Point(164, 22);
            this.cbBCLinkType.Name = "cbBCLinkType";
            this.cbBCLinkType.Size = new System.Drawing.Size(121, 20);
            this.cbBCLinkType.TabIndex = 3;
            // 
            // lblBCLinkType
            // 
            this.lblBCLinkType.AutoSize = true;
            this.lblBCLinkType.Location = new System.Drawing.Point(45, 25);
            this.lblBCLinkType.Name = "lblBCLinkType";
            this.lblBCLinkType.Size = new System.Drawing.Size(113, 12);
            this.lblBCLinkType.TabIndex = 0;
            this.lblBCLinkType.Text = "梁柱纵筋搭接方式：";
            // 
            // gbBMainRebar
            // 
            this.gbBMainRebar.Controls.Add(this.cbBSmooth);
            this.gbBMainRebar.Controls.Add(this.lblBSmooth);
            this.gbBMainRebar.Controls.Add(this.cbBMechanicalLink);
            this.gbBMainRebar.Controls.Add(this.lblBMechanicalLink);
            this.gbBMainRebar.Controls.Add(this.cbBBindDia);
            this.gbBMainRebar.Controls.Add(this.lblBBindDia);
            this.gbBMainRebar.Controls.Add(this.cbBFixedLen);
            this.gbBMainRebar.Controls.Add(this.cbBPercent);
            this.gbBMainRebar.Controls.Add(this.cbBLinkType);
            this.gbBMainRebar.Controls.Add(this.lblBFixedLen);
            this.gbBMainRebar.Controls.Add(this.lblBPercent);
            this.gbBMainRebar.Controls.Add(this.lblBLinkType);
            this.gbBMainRebar.Location = new System.Drawing.Point(6, 6);
            this.gbBMainRebar.Name = "gbBMainRebar";
            this.gbBMainRebar.Size = new System.Drawing.Size(277, 250);
            this.gbBMainRebar.TabIndex = 1;
            this.gbBMainRebar.TabStop = false;
            this.gbBMainRebar.Text = "纵向钢筋";
            // 
            // cbBSmooth
            // 
            this.cbBSmooth.FormattingEnabled = true;
            this.cbBSmooth.Location = new System.Drawing.Point(138, 169);
            this.cbBSmooth.Name = "cbBSmooth";
            this.cbBSmooth.Size = new System.Drawing.Size(121, 20);
            this.cbBSmooth.TabIndex = 11;
            // 
            // lblBSmooth
            // 
            this.lblBSmooth.AutoSize = true;
            this.lblBSmooth.Location = new System.Drawing.Point(43, 172);
            this.lblBSmooth.Name = "lblBSmooth";
            this.lblBSmooth.Size = new System.Drawing.Size(89, 12);
            this.lblBSmooth.TabIndex = 10;
            this.lblBSmooth.Text = "是否使用滑模：";
            // 
            // cbBMechanicalLink
            // 
            this.cbBMechanicalLink.FormattingEnabled = true;
            this.cbBMechanicalLink.Location = new System.Drawing.Point(138, 133);
            this.cbBMechanicalLink.Name = "cbBMechanicalLink";
            this.cbBMechanicalLink.Size = new System.Drawing.Size(121, 20);
            this.cbBMechanicalLink.TabIndex = 9;
            // 
            // lblBMechanicalLink
            // 
            this.lblBMechanicalLink.AutoSize = true;
            this.lblBMechanicalLink.Location = new System.Drawing.Point(19, 136);
            this.lblBMechanicalLink.Name = "lblBMechanicalLink";
            this.lblBMechanicalLink.Size = new System.Drawing.Size(113, 12);
            this.lblBMechanicalLink.TabIndex = 8;
            this.lblBMechanicalLink.Text = "末端是否机械锚固：";
            // 
            // cbBBindDia
            // 
            this.cbBBindDia.FormattingEnabled = true;
            this.cbBBindDia.Location = new System.Drawing.Point(138, 97);
            this.cbBBindDia.Name = "cbBBindDia";
            this.cbBBindDia.Size = new System.Drawing.Size(121, 20);
            this.cbBBindDia.TabIndex = 7;
            // 
            // lblBBindDia
            // 
            this.lblBBindDia.AutoSize = true;
            this.lblBBindDia.Location = new System.Drawing.Point(19, 100);
            this.lblBBindDia.Name = "lblBBindDia";
            this.lblBBindDia.Size = new System.Drawing.Size(113, 12);
            this.lblBBindDia.TabIndex = 6;
            this.lblBBindDia.Text = "绑扎搭接直径小于：";
            // 
            // cbBFixedLen
            // 
            this.cbBFixedLen.FormattingEnabled = true;
            this.cbBFixedLen.Location = new System.Drawing.Point(138, 205);
            this.cbBFixedLen.Name = "cbBFixedLen";
            this.cbBFixedLen.Size = new System.Drawing.Size(121, 20);
            this.cbBFixedLen.TabIndex = 5;
            // 
            // cbBPercent
            // 
            this.cbBPercent.FormattingEnabled = true;
            this.cbBPercent.Location = new System.Drawing.Point(138, 61);
            this.cbBPercent.Name = "cbBPercent";
            this.cbBPercent.Size = new System.Drawing.Size(121, 20);
            this.cbBPercent.TabIndex = 4;
            // 
            // cbBLinkType
            // 
            this.cbBLinkType.FormattingEnabled = true;
            this.cbBLinkType.Location = new System.Drawing.Point(138, 25);
            this.cbBLinkType.Name = "cbBLinkType";
            this.cbBLinkType.Size = new System.Drawing.Size(121, 20);
            this.cbBLinkType.TabIndex = 3;
            // 
            // lblBFixedLen
            // 
            this.lblBFixedLen.AutoSize = true;
            this.lblBFixedLen.Location = new System.Drawing.Point(49, 208);
            this.lblBFixedLen.Name = "lblBFixedLen";
            this.lblBFixedLen.Size = new System.Drawing.Size(83, 12);
            this.lblBFixedLen.TabIndex = 2;
            this.lblBFixedLen.Text = "定长尺寸(m)：";
            // 
            // lblBPercent
            // 
            this.lblBPercent.AutoSize = true;
            this.lblBPercent.Location = new System.Drawing.Point(55, 64);
            this.lblBPercent.Name = "lblBPercent";
            this.lblBPercent.Size = new System.Drawing.Size(77, 12);
            this.lblBPercent.TabIndex = 1;
            this.lblBPercent.Text = "接头百分率：";
            // 
            // lblBLinkType
            // 
            this.lblBLinkType.AutoSize = true;
            this.lblBLinkType.Location = new System.Drawing.Point(67, 28);
            this.lblBLinkType.Name = "lblBLinkType";
            this.lblBLinkType.Size = new System.Drawing.Size(65, 12);
            this.lblBLinkType.TabIndex = 0;
            this.lblBLinkType.Text = "接头类型：";
            // 
            // tpColumn
            // 
            this.tpColumn.Controls.Add(this.gbCFountation);
            this.tpColumn.Controls.Add(this.gbCOther);
            this.tpColumn.Controls.Add(this.gbCMainRebar);
            this.tpColumn.Location = new System.Drawing.Point(4, 22);
            this.tpColumn.Name = "tpColumn";
            this.tpColumn.Padding = new System.Windows.Forms.Padding(3);
            this.tpColumn.Size = new System.Drawing.Size(602, 276);
            this.tpColumn.TabIndex = 1;
            this.tpColumn.Text = "柱";
            this.tpColumn.UseVisualStyleBackColor = true;
            // 
            // gbCFountation
            // 
            this.gbCFountation.Controls.Add(this.cbCFoundHigh);
            this.gbCFountation.Controls.Add(this.cbCFoundPt);
            this.gbCFountation.Controls.Add(this.lblCFoundPt);
            this.gbCFountation.Controls.Add(this.lblCFoundHigh);
            this.gbCFountation.Controls.Add(this.cbCFoundType);
            this.gbCFountation.Controls.Add(this.lblCFoundType);
            this.gbCFountation.Location = new System.Drawing.Point(289, 112);
            this.gbCFountation.Name = "gbCFountation";
            this.gbCFountation.Size = new System.Drawing.Size(307, 144);
            this.gbCFountation.TabIndex = 11;
            this.gbCFountation.TabStop = false;
            this.gbCFountation.Text = "基础";
            // 
            // cbCFoundHigh
            // 
            this.cbCFoundHigh.FormattingEnabled = true;
            this.cbCFoundHigh.Location = new System.Drawing.Point(164, 62);
            this.cbCFoundHigh.Name = "cbCFoundHigh";
            this.cbCFoundHigh.Size = new System.Drawing.Size(121, 20);
            this.cbCFoundHigh.TabIndex = 9;
            // 
            // cbCFoundPt
            // 
            this.cbCFoundPt.FormattingEnabled = true;
            this.cbCFoundPt.Location = new System.Drawing.Point(164, 98);
            this.cbCFoundPt.Name = "cbCFoundPt";
            this.cbCFoundPt.Size = new System.Drawing.Size(121, 20);
            this.cbCFoundPt.TabIndex = 7;
            // 
            // lblCFoundPt
            // 
            this.lblCFoundPt.AutoSize = true;
            this.lblCFoundPt.Location = new System.Drawing.Point(45, 101);
            this.lblCFoundPt.Name = "lblCFoundPt";
            this.lblCFoundPt.Size = new System.Drawing.Size(113, 12);
            this.lblCFoundPt.TabIndex = 6;
            this.lblCFoundPt.Text = "基础保护层厚(mm)：";
            // 
            // lblCFoundHigh
            // 
            this.lblCFoundHigh.AutoSize = true;
            this.lblCFoundHigh.Location = new System.Drawing.Point(75, 65);
            this.lblCFoundHigh.Name = "lblCFoundHigh";
            this.lblCFoundHigh.Size = new System.Drawing.Size(83, 12);
            this.lblCFoundHigh.TabIndex = 8;
            this.lblCFoundHigh.Text = "基础高度(m)：";
            // 
            // cbCFoundType
            // 
            this.cbCFoundType.FormattingEnabled = true;
            this.cbCFoundType.Location = new System.Drawing.Point(164, 26);
            this.cbCFoundType.Name = "cbCFoundType";
            this.cbCFoundType.Size = new System.Drawing.Size(121, 20);
            this.cbCFoundType.TabIndex = 3;
            // 
            // lblCFoundType
            // 
            this.lblCFoundType.AutoSize = true;
            this.lblCFoundType.Location = new System.Drawing.Point(93, 29);
            this.lblCFoundType.Name = "lblCFoundType";
            this.lblCFoundType.Size = new System.Drawing.Size(65, 12);
            this.lblCFoundType.TabIndex = 0;
            this.lblCFoundType.Text = "基础区分：";
            // 
            // gbCOther
            // 
            this.gbCOther.Controls.Add(this.cbCSmooth);
            this.gbCOther.Controls.Add(this.lblCSmooth);
            this.gbCOther.Location = new System.Drawing.Point(289, 6);
            this.gbCOther.Name = "gbCOther";
            this.gbCOther.Size = new System.Drawing.Size(307, 100);
            this.gbCOther.TabIndex = 10;
            this.gbCOther.TabStop = false;
            this.gbCOther.Text = "其它";
            // 
            // cbCSmooth
            // 
            this.cbCSmooth.FormattingEnabled = true;
            this.cbCSmooth.Location = new System.Drawing.Point(164, 40);
            this.cbCSmooth.Name = "cbCSmooth";
            this.cbCSmooth.Size = new System.Drawing.Size(121, 20);
            this.cbCSmooth.TabIndex = 13;
            // 
            // lblCSmooth
            // 
            this.lblCSmooth.AutoSize = true;
            this.lblCSmooth.Location = new System.Drawing.Point(69, 43);
            this.lblCSmooth.Name = "lblCSmooth";
            this.lblCSmooth.Size = new System.Drawing.Size(89, 12);
            this.lblCSmooth.TabIndex = 12;
            this.lblCSmooth.Text = "是否使用滑模：";
            // 
            // gbCMainRebar
            // 
            this.gbCMainRebar.Controls.Add(this.lblCWCLinkType);
            this.gbCMainRebar.Controls.Add(this.cbCFixedLen);
            this.gbCMainRebar.Controls.Add(this.cbCBLinkType);
            this.gbCMainRebar.Controls.Add(this.cbCBindDia);
            this.gbCMainRebar.Controls.Add(this.cbCWCLinkType);
            this.gbCMainRebar.Controls.Add(this.cbCPercent);
            this.gbCMainRebar.Controls.Add(this.cbCLinkType);
            this.gbCMainRebar.Controls.Add(this.lblCBLinkType);
            this.gbCMainRebar.Controls.Add(this.lblCBindDia);
            this.gbCMainRebar.Controls.Add(this.lblCFixedLen);
            this.gbCMainRebar.Controls.Add(this.lblCPercent);
            this.gbCMainRebar.Controls.Add(this.lblCLinkType);
            this.gbCMainRebar.Location = new System.Drawing.Point(6, 6);
            this.gbCMainRebar.Name = "gbCMainRebar";
            this.gbCMainRebar.Size = new System.Drawing.Size(277, 250);
            this.gbCMainRebar.TabIndex = 9;
            this.gbCMainRebar.TabStop = false;
            this.gbCMainRebar.Text = "纵向钢筋";
            // 
            // lblCWCLinkType
            // 
            this.lblCWCLinkType.AutoSize = true;
            this.lblCWCLinkType.Location = new System.Drawing.Point(31, 208);
            this.lblCWCLinkType.Name = "lblCWCLinkType";
            this.lblCWCLinkType.Size = new System.Drawing.Size(101, 12);
            this.lblCWCLinkType.TabIndex = 18;
            this.lblCWCLinkType.Text = "墙上柱锚固方式：";
            // 
            // cbCFixedLen
            // 
            this.cbCFixedLen.FormattingEnabled = true;
            this.cbCFixedLen.Location = new System.Drawing.Point(138, 169);
            this.cbCFixedLen.Name = "cbCFixedLen";
            this.cbCFixedLen.Size = new System.Drawing.Size(121, 20);
            this.cbCFixedLen.TabIndex = 17;
            // 
            // cbCBLinkType
            // 
            this.cbCBLinkType.FormattingEnabled = true;
            this.cbCBLinkType.Location = new System.Drawing.Point(138, 133);
            this.cbCBLinkType.Name = "cbCBLinkType";
            this.cbCBLinkType.Size = new System.Drawing.Size(121, 20);
            this.cbCBLinkType.TabIndex = 16;
            // 
            // cbCBindDia
            // 
            this.cbCBindDia.FormattingEnabled = true;
            this.cbCBindDia.Location = new System.Drawing.Point(138, 97);
            this.cbCBindDia.Name = "cbCBindDia";
            this.cbCBindDia.Size = new System.Drawing.Size(121, 20);
            this.cbCBindDia.TabIndex = 15;
            // 
            // cbCWCLinkType
            // 
            this.cbCWCLinkType.FormattingEnabled = true;
            this.cbCWCLinkType.Location = new System.Drawing.Point(138, 205);
            this.cbCWCLinkType.Name = "cbCWCLinkType";
            this.cbCWCLinkType.Size = new System.Drawing.Size(121, 20);
            this.cbCWCLinkType.TabIndex = 14;
            // 
            // cbCPercent
            // 
            this.cbCPercent.FormattingEnabled = true;
            this.cbCPercent.Location = new System.Drawing.Point(138, 61);
            this.cbCPercent.Name = "cbCPercent";
            this.cbCPercent.Size = new System.Drawing.Size(121, 20);
            this.cbCPercent.TabIndex = 13;
            // 
            // cbCLinkType
            // 
            this.cbCLinkType.FormattingEnabled = true;
            this.cbCLinkType.Location = new System.Drawing.Point(138, 25);
            this.cbCLinkType.Name = "cbCLinkType";
            this.cbCLinkType.Size = new System.Drawing.Size(121, 20);
            this.cbCLinkType.TabIndex = 12;
            // 
            // lblCBLinkType
            // 
            this.lblCBLinkType.AutoSize = true;
            this.lblCBLinkType.Location = new System.Drawing.Point(19, 135);
            this.lblCBLinkType.Name = "lblCBLinkType";
            this.lblCBLinkType.Size = new System.Drawing.Size(113, 12);
            this.lblCBLinkType.TabIndex = 8;
            this.lblCBLinkType.Text = "顶层梁柱纵筋连接：";
            // 
            // lblCBindDia
            // 
            this.lblCBindDia.AutoSize = true;
            this.lblCBindDia.Location = new System.Drawing.Point(19, 100);
            this.lblCBindDia.Name = "lblCBindDia";
            this.lblCBindDia.Size = new System.Drawing.Size(113, 12);
            this.lblCBindDia.TabIndex = 6;
            this.lblCBindDia.Text = "绑扎搭接直径小于：";
            // 
            // lblCFixedLen
            // 
            this.lblCFixedLen.AutoSize = true;
            this.lblCFixedLen.Location = new System.Drawing.Point(49, 171);
            this.lblCFixedLen.Name = "lblCFixedLen";
            this.lblCFixedLen.Size = new System.Drawing.Size(83, 12);
            this.lblCFixedLen.TabIndex = 2;
            this.lblCFixedLen.Text = "定长尺寸(m)：";
            // 
            // lblCPercent
            // 
            this.lblCPercent.AutoSize = true;
            this.lblCPercent.Location = new System.Drawing.Point(55, 64);
            this.lblCPercent.Name = "lblCPercent";
            this.lblCPercent.Size = new System.Drawing.Size(77, 12);
            this.lblCPercent.TabIndex = 1;
            this.lblCPercent.Text = "接头百分率：";
            // 
            // lblCLinkType
            // 
            this.lblCLinkType.AutoSize = true;
            this.lblCLinkType.Location = new System.Drawing.Point(67, 28);
            this.lblCLinkType.Name = "lblCLinkType";
            this.lblCLinkType.Size = new System.Drawing.Size(65, 12);
            this.lblCLinkType.TabIndex = 0;
            this.lblCLinkType.Text = "接头类型：";
            // 
            // tpWall
            // 
            this.tpWall.Controls.Add(this.gbWOther);
            this.tpWall.Controls.Add(this.gbWallSet);
            this.tpWall.Location = new System.Drawing.Point(4, 22);
            this.tpWall.Name = "tpWall";
            this.tpWall.Size = new System.Drawing.Size(602, 276);
            this.tpWall.TabIndex = 2;
            this.tpWall.Text = "墙";
            this.tpWall.UseVisualStyleBackColor = true;
            // 
            // gbWOther
            // 
            this.gbWOther.Controls.Add(this.cbLCornerLink);
            this.gbWOther.Controls.Add(this.lblLCornerLink);
            this.gbWOther.Controls.Add(this.lblWSmooth);
            this.gbWOther.Controls.Add(this.cbWFoundHigh);
            this.gbWOther.Controls.Add(this.cbWFoundPt);
            this.gbWOther.Controls.Add(this.lblWFoundPt);
            this.gbWOther.Controls.Add(this.lblWFoundHigh);
            this.gbWOther.Controls.Add(this.cbWSmooth);
            this.gbWOther.Location = new System.Drawing.Point(289, 6);
            this.gbWOther.Name = "gbWOther";
            this.gbWOther.Size = new System.Drawing.Size(307, 176);
            this.gbWOther.TabIndex = 14;
            this.gbWOther.TabStop = false;
            this.gbWOther.Text = "其它";
            // 
            // cbLCornerLink
            // 
            this.cbLCornerLink.FormattingEnabled = true;
            this.cbLCornerLink.Location = new System.Drawing.Point(164, 135);
            this.cbLCornerLink.Name = "cbLCornerLink";
            this.cbLCornerLink.Size = new System.Drawing.Size(121, 20);
            this.cbLCornerLink.TabIndex = 13;
            // 
            // lblLCornerLink
            // 
            this.lblLCornerLink.AutoSize = true;
            this.lblLCornerLink.Location = new System.Drawing.Point(51, 138);
            this.lblLCornerLink.Name = "lblLCornerLink";
            this.lblLCornerLink.Size = new System.Drawing.Size(107, 12);
            this.lblLCornerLink.TabIndex = 12;
            this.lblLCornerLink.Text = "L转角柱锚固方式：";
            // 
            // lblWSmooth
            // 
            this.lblWSmooth.AutoSize = true;
            this.lblWSmooth.Location = new System.Drawing.Point(69, 29);
            this.lblWSmooth.Name = "lblWSmooth";
            this.lblWSmooth.Size = new System.Drawing.Size(89, 12);
            this.lblWSmooth.TabIndex = 11;
            this.lblWSmooth.Text = "是否使用滑模：";
            // 
            // cbWFoundHigh
            // 
            this.cbWFoundHigh.FormattingEnabled = true;
            this.cbWFoundHigh.Location = new System.Drawing.Point(164, 62);
            this.cbWFoundHigh.Name = "cbWFoundHigh";
            this.cbWFoundHigh.Size = new System.Drawing.Size(121, 20);
            this.cbWFoundHigh.TabIndex = 9;
            // 
            // cbWFoundPt
            // 
            this.cbWFoundPt.FormattingEnabled = true;
            this.cbWFoundPt.Location = new System.Drawing.Point(164, 98);
            this.cbWFoundPt.Name = "cbWFoundPt";
            this.cbWFoundPt.Size = new System.Drawing.Size(121, 20);
            this.cbWFoundPt.TabIndex = 7;
            // 
            // lblWFoundPt
            // 
            this.lblWFoundPt.AutoSize = true;
            this.lblWFoundPt.Location = new System.Drawing.Point(45, 101);
            this.lblWFoundPt.Name = "lblWFoundPt";
            this.lblWFoundPt.Size = new System.Drawing.Size(113, 12);
            this.lblWFoundPt.TabIndex = 6;
            this.lblWFoundPt.Text = "基础保护层厚(mm)：";
            // 
            // lblWFoundHigh
            // 
            this.lblWFoundHigh.AutoSize = true;
            this.lblWFoundHigh.Location = new System.Drawing.Point(75, 65);
            this.lblWFoundHigh.Name = "lblWFoundHigh";
            this.lblWFoundHigh.Size = new System.Drawing.Size(83, 12);
            this.lblWFoundHigh.TabIndex = 8;
            this.lblWFoundHigh.Text = "基础高度(m)：";
            // 
            // cbWSmooth
            // 
            this.cbWSmooth.FormattingEnabled = true;
            this.cbWSmooth.Location = new System.Drawing.Point(164, 26);
            this.cbWSmooth.Name = "cbWSmooth";
            this.cbWSmooth.Size = new System.Drawing.Size(121, 20);
            this.cbWSmooth.TabIndex = 3;
            // 
            // gbWallSet
            // 
            this.gbWallSet.Controls.Add(this.cbWBindDia);
            this.gbWallSet.Controls.Add(this.lblWBindDia);
            this.gbWallSet.Controls.Add(this.cbWFixedLen);
            this.gbWallSet.Controls.Add(this.cbWPercent);
            this.gbWallSet.Controls.Add(this.cbWLinkType);
            this.gbWallSet.Controls.Add(this.lblWFixedLen);
            this.gbWallSet.Controls.Add(this.lblWPercent);
            this.gbWallSet.Controls.Add(this.lblWLinkType);
            this.gbWallSet.Location = new System.Drawing.Point(6, 6);
            this.gbWallSet.Name = "gbWallSet";
            this.gbWallSet.Size = new System.Drawing.Size(277, 199);
            this.gbWallSet.TabIndex = 12;
            this.gbWallSet.TabStop = false;
            this.gbWallSet.Text = "纵向钢筋";
            // 
            // cbWBindDia
            // 
            this.cbWBindDia.FormattingEnabled = true;
            this.cbWBindDia.Location = new System.Drawing.Point(138, 115);
            this.cbWBindDia.Name = "cbWBindDia";
            this.cbWBindDia.Size = new System.Drawing.Size(121, 20);
            this.cbWBindDia.TabIndex = 7;
            // 
            // lblWBindDia
            // 
            this.lblWBindDia.AutoSize = true;
            this.lblWBindDia.Location = new System.Drawing.Point(19, 118);
            this.lblWBindDia.Name = "lblWBindDia";
            this.lblWBindDia.Size = new System.Drawing.Size(113, 12);
            this.lblWBindDia.TabIndex = 6;
            this.lblWBindDia.Text = "绑扎搭接最大直径：";
            // 
            // cbWFixedLen
            // 
            this.cbWFixedLen.FormattingEnabled = true;
            this.cbWFixedLen.Location = new System.Drawing.Point(138, 156);
            this.cbWFixedLen.Name = "cbWFixedLen";
            this.cbWFixedLen.Size = new System.Drawing.Size(121, 20);
            this.cbWFixedLen.TabIndex = 5;
            // 
            // cbWPercent
            // 
            this.cbWPercent.FormattingEnabled = true;
            this.cbWPercent.Location = new System.Drawing.Point(138, 71);
            this.cbWPercent.Name = "cbWPercent";
            this.cbWPercent.Size = new System.Drawing.Size(121, 20);
            this.cbWPercent.TabIndex = 4;
            // 
            // cbWLinkType
            // 
            this.cbWLinkType.FormattingEnabled = true;
            this.cbWLinkType.Location = new System.Drawing.Point(138, 27);
            this.cbWLinkType.Name = "cbWLinkType";
            this.cbWLinkType.Size = new System.Drawing.Size(121, 20);
            this.cbWLinkType.TabIndex = 3;
            // 
            // lblWFixedLen
            // 
            this.lblWFixedLen.AutoSize = true;
            this.lblWFixedLen.Location = new System.Drawing.Point(49, 159);
            this.lblWFixedLen.Name = "lblWFixedLen";
            this.lblWFixedLen.Size = new System.Drawing.Size(83, 12);
            this.lblWFixedLen.TabIndex = 2;
            this.lblWFixedLen.Text = "定长尺寸(m)：";
            // 
            // lblWPercent
            // 
            this.lblWPercent.AutoSize = true;
            this.lblWPercent.Location = new System.Drawing.Point(55, 74);
            this.lblWPercent.Name = "lblWPercent";
            this.lblWPercent.Size = new System.Drawing.Size(77, 12);
            this.lblWPercent.TabIndex = 1;
            this.lblWPercent.Text = "接头百分率：";
            // 
            // lblWLinkType
            // 
            this.lblWLinkType.AutoSize = true;
            this.lblWLinkType.Location = new System.Drawing.Point(67, 30);
            this.lblWLinkType.Name = "lblWLinkType";
            this.lblWLinkType.Size = new System.Drawing.Size(65, 12);
            this.lblWLinkType.TabIndex = 0;
            this.lblWLinkType.Text = "接头类型：";
            // 
            // ProjectParmSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 355);
            this.Controls.Add(this.tcMain);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectParmSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "钢筋算量参数设定";
            this.Load += new System.EventHandler(this.ProjectParmSet_Load);
            this.tcMain.ResumeLayout(false);
            this.tpBeam.ResumeLayout(false);
            this.gbBFloorPara.ResumeLayout(false);
            this.gbBFloorPara.PerformLayout();
            this.gbBTopPara.ResumeLayout(false);
            this.gbBTopPara.PerformLayout();
            this.gbBMainRebar.ResumeLayout(false);
            this.gbBMainRebar.PerformLayout();
            this.tpColumn.ResumeLayout(false);
            this.gbCFountation.ResumeLayout(false);
            this.gbCFountation.PerformLayout();
            this.gbCOther.ResumeLayout(false);
            this.gbCOther.PerformLayout();
            this.gbCMainRebar.ResumeLayout(false);
            this.gbCMainRebar.PerformLayout();
            this.tpWall.ResumeLayout(false);
            this.gbWOther.ResumeLayout(false);
            this.gbWOther.PerformLayout();
            this.gbWallSet.ResumeLayout(false);
            this.gbWallSet.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpBeam;
        private System.Windows.Forms.GroupBox gbBTopPara;
        private System.Windows.Forms.ComboBox cbBCLinkType;
        private System.Windows.Forms.Label lblBCLinkType;
        private System.Windows.Forms.GroupBox gbBMainRebar;
        private System.Windows.Forms.ComboBox cbBCSpace;
        private System.Windows.Forms.Label lblBCSpace;
        private System.Windows.Forms.ComboBox cbBFixedLen;
        private System.Windows.Forms.ComboBox cbBPercent;
        private System.Windows.Forms.ComboBox cbBLinkType;
        private System.Windows.Forms.Label lblBFixedLen;
        private System.Windows.Forms.Label lblBPercent;
        private System.Windows.Forms.Label lblBLinkType;
        private System.Windows.Forms.TabPage tpColumn;
        private System.Windows.Forms.TabPage tpWall;
        private System.Windows.Forms.ComboBox cbBBindDia;
        private System.Windows.Forms.Label lblBBindDia;
        private System.Windows.Forms.ComboBox cbBMechanicalLink;
        private System.Windows.Forms.Label lblBMechanicalLink;
        private System.Windows.Forms.ComboBox cbBSmooth;
        private System.Windows.Forms.Label lblBSmooth;
        private System.Windows.Forms.ComboBox cbBUpRebarTo;
        private System.Windows.Forms.Label lblBUpRebarTo;
        private System.Windows.Forms.GroupBox gbBFloorPara;
        private System.Windows.Forms.ComboBox cbBUpSpace;
        private System.Windows.Forms.Label lblBUpSpace;
        private System.Windows.Forms.ComboBox cbBUpAlign;
        private System.Windows.Forms.Label lblBUpAlign;
        private System.Windows.Forms.GroupBox gbCFountation;
        private System.Windows.Forms.ComboBox cbCFoundHigh;
        private System.Windows.Forms.ComboBox cbCFoundPt;
        private System.Windows.Forms.Label lblCFoundPt;
        private System.Windows.Forms.Label lblCFoundHigh;
        private System.Windows.Forms.ComboBox cbCFoundType;
        private System.Windows.Forms.Label lblCFoundType;
        private System.Windows.Forms.GroupBox gbCOther;
        private System.Windows.Forms.GroupBox gbCMainRebar;
        private System.Windows.Forms.Label lblCBLinkType;
        private System.Windows.Forms.Label lblCBindDia;
        private System.Windows.Forms.Label lblCFixedLen;
        private System.Windows.Forms.Label lblCPercent;
        private System.Windows.Forms.Label lblCLinkType;
        private System.Windows.Forms.ComboBox cbCSmooth;
        private System.Windows.Forms.Label lblCSmooth;
        private System.Windows.Forms.GroupBox gbWOther;
        private System.Windows.Forms.ComboBox cbWFoundHigh;
        private System.Windows.Forms.ComboBox cbWFoundPt;
        private System.Windows.Forms.Label lblWFoundPt;
        private System.Windows.Forms.Label lblWFoundHigh;
        private System.Windows.Forms.ComboBox cbWSmooth;
        private System.Windows.Forms.GroupBox gbWallSet;
        private System.Windows.Forms.ComboBox cbWBindDia;
        private System.Windows.Forms.Label lblWBindDia;
        private System.Windows.Forms.ComboBox cbWFixedLen;
        private System.Windows.Forms.ComboBox cbWPercent;
        private System.Windows.Forms.ComboBox cbWLinkType;
        private System.Windows.Forms.Label lblWFixedLen;
        private System.Windows.Forms.Label lblWPercent;
        private System.Windows.Forms.Label lblWLinkType;
        private System.Windows.Forms.Label lblWSmooth;
        private System.Windows.Forms.ComboBox cbCFixedLen;
        private System.Windows.Forms.ComboBox cbCBLinkType;
        private System.Windows.Forms.ComboBox cbCBindDia;
        private System.Windows.Forms.ComboBox cbCWCLinkType;
        private System.Windows.Forms.ComboBox cbCPercent;
        private System.Windows.Forms.ComboBox cbCLinkType;
        private System.Windows.Forms.Label lblCWCLinkType;
        private System.Windows.Forms.ComboBox cbLCornerLink;
        private System.Windows.Forms.Label lblLCornerLink;
    }
}
