namespace ZENTANOR.FormworkBuild.BeilengManage
{
    partial class JiaoBeilengInfoForm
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
            this.components = new System.ComponentModel.Container();
            this.grpTemplate = new System.Windows.Forms.GroupBox();
            this.txtDimSuffix = new System.Windows.Forms.TextBox();
            this.txtDimPrefix = new System.Windows.Forms.TextBox();
            this.txtDimension = new System.Windows.Forms.TextBox();
            this.lblDimension = new System.Windows.Forms.Label();
            this.cboZmType = new System.Windows.Forms.ComboBox();
            this.txtWidth2 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtWidth1 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblZm = new System.Windows.Forms.Label();
            this.grpShu = new System.Windows.Forms.GroupBox();
            this.lblNotEqualSpace = new System.Windows.Forms.Label();
            this.rdoNotEqual = new System.Windows.Forms.RadioButton();
            this.rdoEqual = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.cboMaterial = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtNotEqualSpace = new System.Windows.Forms.TextBox();
            this.txtEqualSpace = new System.Windows.Forms.TextBox();
            this.grpHole = new System.Windows.Forms.GroupBox();
            this.lblHeightSpace2 = new System.Windows.Forms.Label();
            this.lblHoleSpace2 = new System.Windows.Forms.Label();
            this.lblHeightSpace1 = new System.Windows.Forms.Label();
            this.lblHoleSpace1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtHeightSpace2 = new System.Windows.Forms.TextBox();
            this.txtHeightSpace1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtHoleSpace2 = new System.Windows.Forms.TextBox();
            this.txtHoleSpace1 = new System.Windows.Forms.TextBox();
            this.cboHoleCount2 = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.cboHoleCount1 = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkIsAll = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSure = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.grpTemplate.SuspendLayout();
            this.grpShu.SuspendLayout();
            this.grpHole.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpTemplate
            // 
            this.grpTemplate.Controls.Add(this.txtDimSuffix);
            this.grpTemplate.Controls.Add(this.txtDimPrefix);
            this.grpTemplate.Controls.Add(this.txtDimension);
            this.grpTemplate.Controls.Add(this.lblDimension);
            this.grpTemplate.Controls.Add(this.cboZmType);
            this.grpTemplate.Controls.Add(this.txtWidth2);
            this.grpTemplate.Controls.Add(this.label3);
            this.grpTemplate.Controls.Add(this.txtWidth1);
            this.grpTemplate.Controls.Add(this.label2);
            this.grpTemplate.Controls.Add(this.txtHeight);
            this.grpTemplate.Controls.Add(this.label1);
            this.grpTemplate.Controls.Add(this.lblZm);
            this.grpTemplate.Location = new System.Drawing.Point(3, 6);
            this.grpTemplate.Name = "grpTemplate";
            this.grpTemplate.Size = new System.Drawing.Size(276, 94);
            this.grpTemplate.TabIndex = 0;
            this.grpTemplate.TabStop = false;
            this.grpTemplate.Text = "角模尺寸";
            // 
            // txtDimSuffix
            // 
            this.txtDimSuffix.Location = new System.Drawing.Point(205, 68);
            this.txtDimSuffix.Name = "txtDimSuffix";
            this.txtDimSuffix.Size = new System.Drawing.Size(63, 21);
            this.txtDimSuffix.TabIndex = 11;
            this.toolTip1.SetToolTip(this.txtDimSuffix, "标注后缀");
            // 
            // txtDimPrefix
            // 
            this.txtDimPrefix.Location = new System.Drawing.Point(53, 68);
            this.txtDimPrefix.Name = "txtDimPrefix";
            this.txtDimPrefix.Size = new System.Drawing.Size(57, 21);
            this.txtDimPrefix.TabIndex = 10;
            this.toolTip1.SetToolTip(this.txtDimPrefix, "标注前缀");
            // 
            // txtDimension
            // 
            this.txtDimension.Enabled = false;
            this.txtDimension.Location = new System.Drawing.Point(116, 68);
            this.txtDimension.Name = "txtDimension";
            this.txtDimension.Size = new System.Drawing.Size(83, 21);
            this.txtDimension.TabIndex = 9;
            // 
            // lblDimension
            // 
            this.lblDimension.AutoSize = true;
            this.lblDimension.Location = new System.Drawing.Point(13, 71);
            this.lblDimension.Name = "lblDimension";
            this.lblDimension.Size = new System.Drawing.Size(41, 12);
            this.lblDimension.TabIndex = 8;
            this.lblDimension.Text = "标注：";
            // 
            // cboZmType
            // 
            this.cboZmType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboZmType.Enabled = false;
            this.cboZmType.FormattingEnabled = true;
            this.cboZmType.Location = new System.Drawing.Point(185, 17);
            this.cboZmType.Name = "cboZmType";
            this.cboZmType.Size = new System.Drawing.Size(83, 20);
            this.cboZmType.TabIndex = 3;
            // 
            // txtWidth2
            // 
            this.txtWidth2.EnableContextMenu = true;
            this.txtWidth2.Enabled = false;
            this.txtWidth2.EnablePaste = true;
            this.txtWidth2.isintegral = false;
            this.txtWidth2.IsNegativeNumber = false;
            this.txtWidth2.Isreadonly = true;
            this.txtWidth2.Location = new System.Drawing.Point(185, 42);
            this.txtWidth2.MaxValue = null;
            this.txtWidth2.MinValue = null;
            this.txtWidth2.Name = "txtWidth2";
            this.txtWidth2.PointNumber = -1;
            this.txtWidth2.Size = new System.Drawing.Size(83, 21);
            this.txtWidth2.TabIndex = 7;
            this.txtWidth2.Value = null;
            this.txtWidth2.TextChanged += new System.EventHandler(this.txtWidth2_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(142, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "边长2：";
            // 
            // txtWidth1
            // 
            this.txtWidth1.EnableContextMenu = true;
            this.txtWidth1.Enabled = false;
            this.txtWidth1.EnablePaste = true;
            this.txtWidth1.isintegral = false;
            this.txtWidth1.IsNegativeNumber = false;
            this.txtWidth1.Isreadonly = true;
            this.txtWidth1.Location = new System.Drawing.Point(53, 42);
            this.txtWidth1.MaxValue = null;
            this.txtWidth1.MinValue = null;
            this.txtWidth1.Name = "txtWidth1";
            this.txtWidth1.PointNumber = -1;
            this.txtWidth1.Size = new System.Drawing.Size(83, 21);
            this.txtWidth1.TabIndex = 5;
            this.txtWidth1.Value = null;
            this.txtWidth1.TextChanged += new System.EventHandler(this.txtWidth1_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "边长1：";
            // 
            // txtHeight
            // 
            this.txtHeight.EnableContextMenu = true;
            this.txtHeight.Enabled = false;
            this.txtHeight.EnablePaste = true;
            this.txtHeight.isintegral = false;
            this.txtHeight.IsNegativeNumber = false;
            this.txtHeight.Isreadonly = true;
            this.txtHeight.Location = new System.Drawing.Point(53, 16);
            this.txtHeight.MaxValue = null;
            this.txtHeight.MinValue = null;
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.PointNumber = -1;
            this.txtHeight.Size = new System.Drawing.Size(83, 21);
            this.txtHeight.TabIndex = 1;
            this.txtHeight.Value = null;
            this.txtHeight.TextChanged += new System.EventHandler(this.txtHeight_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "高度：";
            // 
            // lblZm
            // 
            this.lblZm.AutoSize = true;
            this.lblZm.Location = new System.Drawing.Point(112, 20);
            this.lblZm.Name = "lblZm";
            this.lblZm.Size = new System.Drawing.Size(77, 12);
            this.lblZm.TabIndex = 2;
            this.lblZm.Text = "子母口类型：";
            // 
            // grpShu
            // 
            this.grpShu.Controls.Add(this.lblNotEqualSpace);
            this.grpShu.Controls.Add(this.rdoNotEqual);
            this.grpShu.Controls.Add(this.rdoEqual);
            this.grpShu.Controls.Add(this.label13);
            this.grpShu.Controls.Add(this.cboMaterial);
            this.grpShu.Controls.Add(this.label14);
            this.grpShu.Controls.Add(this.txtNotEqualSpace);
            this.grpShu.Controls.Add(this.txtEqualSpace);
            this.grpShu.Location = new System.Drawing.Point(285, 6);
            this.grpShu.Name = "grpShu";
            this.grpShu.Size = new System.Drawing.Size(235, 94);
            this.grpShu.TabIndex = 1;
            this.grpShu.TabStop = false;
            this.grpShu.Text = "背楞";
            // 
            // lblNotEqualSpace
            // 
            this.lblNotEqualSpace.AutoSize = true;
            this.lblNotEqualSpace.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNotEqualSpace.ForeColor = System.Drawing.Color.Maroon;
            this.lblNotEqualSpace.Location = new System.Drawing.Point(175, 68);
            this.lblNotEqualSpace.Name = "lblNotEqualSpace";
            this.lblNotEqualSpace.Size = new System.Drawing.Size(54, 12);
            this.lblNotEqualSpace.TabIndex = 17;
            this.lblNotEqualSpace.Text = "label18";
            // 
            // rdoNotEqual
            // 
            this.rdoNotEqual.AutoSize = true;
            this.rdoNotEqual.Location = new System.Drawing.Point(110, 43);
            this.rdoNotEqual.Name = "rdoNotEqual";
            this.rdoNotEqual.Size = new System.Drawing.Size(59, 16);
            this.rdoNotEqual.TabIndex = 4;
            this.rdoNotEqual.Text = "不等距";
            this.rdoNotEqual.UseVisualStyleBackColor = true;
            // 
            // rdoEqual
            // 
            this.rdoEqual.AutoSize = true;
            this.rdoEqual.Checked = true;
            this.rdoEqual.Location = new System.Drawing.Point(60, 43);
            this.rdoEqual.Name = "rdoEqual";
            this.rdoEqual.Size = new System.Drawing.Size(47, 16);
            this.rdoEqual.TabIndex = 3;
            this.rdoEqual.TabStop = true;
            this.rdoEqual.Text = "等距";
            this.rdoEqual.UseVisualStyleBackColor = true;
            this.rdoEqual.CheckedChanged += new System.EventHandler(this.rdoEqual_CheckedChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(13, 45);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 12);
            this.label13.TabIndex = 2;
            this.label13.Text = "间距：";
            // 
            // cboMaterial
            // 
            this.cboMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMaterial.Enabled = false;
            this.cboMaterial.FormattingEnabled = true;
            this.cboMaterial.Items.AddRange(new object[] {
            "矩形薄壁型钢"});
            this.cboMaterial.Location = new System.Drawing.Point(60, 17);
            this.cboMaterial.Name = "cboMaterial";
            this.cboMaterial.Size = new System.Drawing.Size(167, 20);
            this.cboMaterial.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(13, 21);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 12);
            this.label14.TabIndex = 0;
            this.label14.Text = "材料：";
            // 
            // txtNotEqualSpace
            // 
            this.txtNotEqualSpace.Location = new System.Drawing.Point(60, 65);
            this.txtNotEqualSpace.Name = "txtNotEqualSpace";
            this.txtNotEqualSpace.Size = new System.Drawing.Size(109, 21);
            this.txtNotEqualSpace.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtNotEqualSpace, "各间距值以逗号分开");
            this.txtNotEqualSpace.TextChanged += new System.EventHandler(this.txtNotEqualSpace_TextChanged);
            // 
            // txtEqualSpace
            // 
            this.txtEqualSpace.Location = new System.Drawing.Point(60, 65);
            this.txtEqualSpace.Name = "txtEqualSpace";
            this.txtEqualSpace.Size = new System.Drawing.Size(109, 21);
            this.txtEqualSpace.TabIndex = 5;
            this.txtEqualSpace.Text = "300";
            // 
            // grpHole
            // 
            this.grpHole.Controls.Add(this.lblHeightSpace2);
            this.grpHole.Controls.Add(this.lblHoleSpace2);
            this.grpHole.Controls.Add(this.lblHeightSpace1);
            this.grpHole.Controls.Add(this.lblHoleSpace1);
            this.grpHole.Controls.Add(this.label11);
            this.grpHole.Controls.Add(this.label10);
            this.grpHole.Controls.Add(this.label7);
            this.grpHole.Controls.Add(this.txtHeightSpace2);
            this.grpHole.Controls.Add(this.txtHeightSpace1);
            this.grpHole.Controls.Add(this.label8);
            this.grpHole.Controls.Add(this.txtHoleSpace2);
            this.grpHole.Controls.Add(this.txtHoleSpace1);
            this.grpHole.Controls.Add(this.cboHoleCount2);
            this.grpHole.Controls.Add(this.cboHoleCount1);
            this.grpHole.Controls.Add(this.label9);
            this.grpHole.Controls.Add(this.label6);
            this.grpHole.Controls.Add(this.label4);
            this.grpHole.Controls.Add(this.label5);
            this.grpHole.Location = new System.Drawing.Point(3, 106);
            this.grpHole.Name = "grpHole";
            this.grpHole.Size = new System.Drawing.Size(517, 118);
            this.grpHole.TabIndex = 2;
            this.grpHole.TabStop = false;
            this.grpHole.Text = "水平穿墙孔";
            // 
            // lblHeightSpace2
            // 
            this.lblHeightSpace2.AutoSize = true;
            this.lblHeightSpace2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHeightSpace2.ForeColor = System.Drawing.Color.Maroon;
            this.lblHeightSpace2.Location = new System.Drawing.Point(457, 92);
            this.lblHeightSpace2.Name = "lblHeightSpace2";
            this.lblHeightSpace2.Size = new System.Drawing.Size(54, 12);
            this.lblHeightSpace2.TabIndex = 17;
            this.lblHeightSpace2.Text = "label16";
            // 
            // lblHoleSpace2
            // 
            this.lblHoleSpace2.AutoSize = true;
            this.lblHoleSpace2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHoleSpace2.ForeColor = System.Drawing.Color.Maroon;
            this.lblHoleSpace2.Location = new System.Drawing.Point(457, 65);
            this.lblHoleSpace2.Name = "lblHoleSpace2";
            this.lblHoleSpace2.Size = new System.Drawing.Size(54, 12);
            this.lblHoleSpace2.TabIndex = 16;
            this.lblHoleSpace2.Text = "label17";
            // 
            // lblHeightSpace1
            // 
            this.lblHeightSpace1.AutoSize = true;
            this.lblHeightSpace1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHeightSpace1.ForeColor = System.Drawing.Color.Maroon;
            this.lblHeightSpace1.Location = new System.Drawing.Point(207, 92);
            this.lblHeightSpace1.Name = "lblHeightSpace1";
            this.lblHeightSpace1.Size = new System.Drawing.Size(54, 12);
            this.lblHeightSpace1.TabIndex = 15;
            this.lblHeightSpace1.Text = "label15";
            // 
            // lblHoleSpace1
            // 
            this.lblHoleSpace1.AutoSize = true;
            this.lblHoleSpace1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHoleSpace1.ForeColor = System.Drawing.Color.Maroon;
            this.lblHoleSpace1.Location = new System.Drawing.Point(207, 65);
            this.lblHoleSpace1.Name = "lblHoleSpace1";
            this.lblHoleSpace1.Size = new System.Drawing.Size(54, 12);
            this.lblHoleSpace1.TabIndex = 14;
            this.lblHoleSpace1.Text = "label12";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 17);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "边 1：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(265, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 7;
            this.label10.Text = "边 2：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(280, 92);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "纵距：";
            // 
            // txtHeightSpace2
            // 
            this.txtHeightSpace2.Location = new System.Drawing.Point(327, 88);
            this.txtHeightSpace2.Name = "txtHeightSpace2";
            this.txtHeightSpace2.Size = new System.Drawing.Size(124, 21);
            this.txtHeightSpace2.TabIndex = 13;
            this.toolTip1.SetToolTip(this.txtHeightSpace2, "各间距值以逗号分开");
            this.txtHeightSpace2.TextChanged += new System.EventHandler(this.txtNotEqualSpace_TextChanged);
            // 
            // txtHeightSpace1
            // 
            this.txtHeightSpace1.Location = new System.Drawing.Point(69, 88);
            this.txtHeightSpace1.Name = "txtHeightSpace1";
            this.txtHeightSpace1.Size = new System.Drawing.Size(132, 21);
            this.txtHeightSpace1.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtHeightSpace1, "各间距值以逗号分开");
            this.txtHeightSpace1.TextChanged += new System.EventHandler(this.txtNotEqualSpace_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(280, 65);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 10;
            this.label8.Text = "横距：";
            // 
            // txtHoleSpace2
            // 
            this.txtHoleSpace2.Location = new System.Drawing.Point(327, 61);
            this.txtHoleSpace2.Name = "txtHoleSpace2";
            this.txtHoleSpace2.Size = new System.Drawing.Size(124, 21);
            this.txtHoleSpace2.TabIndex = 11;
            this.toolTip1.SetToolTip(this.txtHoleSpace2, "水平方向间距,各间距值以逗号分开\r\n允许为空,为空时默认为根据孔数等分");
            this.txtHoleSpace2.TextChanged += new System.EventHandler(this.txtNotEqualSpace_TextChanged);
            // 
            // txtHoleSpace1
            // 
            this.txtHoleSpace1.Location = new System.Drawing.Point(69, 61);
            this.txtHoleSpace1.Name = "txtHoleSpace1";
            this.txtHoleSpace1.Size = new System.Drawing.Size(132, 21);
            this.txtHoleSpace1.TabIndex = 4;
            this.toolTip1.SetToolTip(this.txtHoleSpace1, "水平方向间距,各间距值以逗号分开\r\n允许为空,为空时默认为根据孔数等分");
            this.txtHoleSpace1.TextChanged += new System.EventHandler(this.txtNotEqualSpace_TextChanged);
            // 
            // cboHoleCount2
            // 
            this.cboHoleCount2.AllowCacheHistoryData = false;
            this.cboHoleCount2.AllowFireSelectedIndexChanged = true;
            this.cboHoleCount2.FormattingEnabled = true;
            this.cboHoleCount2.HistoryDataCacheName = null;
            this.cboHoleCount2.Items.AddRange(new object[] {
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
            this.cboHoleCount2.Location = new System.Drawing.Point(327, 35);
            this.cboHoleCount2.MaxValue = null;
            this.cboHoleCount2.MinValue = null;
            this.cboHoleCount2.Name = "cboHoleCount2";
            this.cboHoleCount2.NumberOnly = true;
            this.cboHoleCount2.Size = new System.Drawing.Size(69, 20);
            this.cboHoleCount2.TabIndex = 9;
            this.toolTip1.SetToolTip(this.cboHoleCount2, "边2穿墙孔数量,允许为空");
            this.cboHoleCount2.Value = null;
            this.cboHoleCount2.TextChanged += new System.EventHandler(this.cboHoleCount1_TextChanged);
            // 
            // cboHoleCount1
            // 
            this.cboHoleCount1.AllowCacheHistoryData = false;
            this.cboHoleCount1.AllowFireSelectedIndexChanged = true;
            this.cboHoleCount1.FormattingEnabled = true;
            this.cboHoleCount1.HistoryDataCacheName = null;
            this.cboHoleCount1.Items.AddRange(new object[] {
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
            this.cboHoleCount1.Location = new System.Drawing.Point(69, 35);
            this.cboHoleCount1.MaxValue = null;
            this.cboHoleCount1.MinValue = null;
            this.cboHoleCount1.Name = "cboHoleCount1";
            this.cboHoleCount1.NumberOnly = true;
            this.cboHoleCount1.Size = new System.Drawing.Size(69, 20);
            this.cboHoleCount1.TabIndex = 2;
            this.toolTip1.SetToolTip(this.cboHoleCount1, "边1穿墙孔数量,允许为空");
            this.cboHoleCount1.Value = null;
            this.cboHoleCount1.TextChanged += new System.EventHandler(this.cboHoleCount1_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(280, 39);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 8;
            this.label9.Text = "孔数：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(22, 92);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "纵距：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "横距：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 39);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "孔数：";
            // 
            // chkIsAll
            // 
            this.chkIsAll.AutoSize = true;
            this.chkIsAll.Location = new System.Drawing.Point(11, 234);
            this.chkIsAll.Name = "chkIsAll";
            this.chkIsAll.Size = new System.Drawing.Size(168, 16);
            this.chkIsAll.TabIndex = 3;
            this.chkIsAll.Text = "将更改适用于所有同类模板";
            this.chkIsAll.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(445, 230);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSure
            // 
            this.btnSure.Location = new System.Drawing.Point(364, 230);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 4;
            this.btnSure.Text = "确定";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // JiaoBeilengInfoForm
            // 
            this.AcceptButton = this.btnSure;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(525, 259);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.chkIsAll);
            this.Controls.Add(this.grpHole);
            this.Controls.Add(this.grpShu);
            this.Controls.Add(this.grpTemplate);
            this.Name = "JiaoBeilengInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "背楞生成";
            this.grpTemplate.ResumeLayout(false);
            this.grpTemplate.PerformLayout();
            this.grpShu.ResumeLayout(false);
            this.grpShu.PerformLayout();
            this.grpHole.ResumeLayout(false);
            this.grpHole.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpTemplate;
        private DotNetDll.NumericTextBox txtWidth2;
        private System.Windows.Forms.Label label3;
        private DotNetDll.NumericTextBox txtWidth1;
        private System.Windows.Forms.Label label2;
        private DotNetDll.NumericTextBox txtHeight;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpShu;
        private System.Windows.Forms.RadioButton rdoNotEqual;
        private System.Windows.Forms.RadioButton rdoEqual;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cboMaterial;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtEqualSpace;
        private System.Windows.Forms.TextBox txtNotEqualSpace;
        private System.Windows.Forms.GroupBox grpHole;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtHeightSpace2;
        private System.Windows.Forms.TextBox txtHeightSpace1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtHoleSpace2;
        private System.Windows.Forms.TextBox txtHoleSpace1;
        private DotNetDll.WinForms.NumericComBox cboHoleCount2;
        private DotNetDll.WinForms.NumericComBox cboHoleCount1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkIsAll;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.Label lblZm;
        private System.Windows.Forms.ComboBox cboZmType;
        private System.Windows.Forms.Label lblDimension;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblNotEqualSpace;
        private System.Windows.Forms.Label lblHeightSpace2;
        private System.Windows.Forms.Label lblHoleSpace2;
        private System.Windows.Forms.Label lblHeightSpace1;
        private System.Windows.Forms.Label lblHoleSpace1;
        private System.Windows.Forms.TextBox txtDimension;
        private System.Windows.Forms.TextBox txtDimPrefix;
        private System.Windows.Forms.TextBox txtDimSuffix;
    }
}
