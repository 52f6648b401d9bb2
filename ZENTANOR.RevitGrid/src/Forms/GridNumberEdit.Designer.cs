namespace ZENTANOR.RevitGrid.Forms
{
    partial class GridNumberEdit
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
            this.lvOld = new System.Windows.Forms.ListView();
            this.colOldNumber = new System.Windows.Forms.ColumnHeader();
            this.colOldId = new System.Windows.Forms.ColumnHeader();
            this.lvNew = new System.Windows.Forms.ListView();
            this.colNewNumber = new System.Windows.Forms.ColumnHeader();
            this.colNewId = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtNewNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblOldNumber = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkAddPre = new System.Windows.Forms.CheckBox();
            this.txtAddPre = new System.Windows.Forms.TextBox();
            this.txtDelPre = new System.Windows.Forms.TextBox();
            this.chkDelPre = new System.Windows.Forms.CheckBox();
            this.txtDelBack = new System.Windows.Forms.TextBox();
            this.chkDelBack = new System.Windows.Forms.CheckBox();
            this.txtAddBack = new System.Windows.Forms.TextBox();
            this.chkAddBack = new System.Windows.Forms.CheckBox();
            this.btnEditSingle = new System.Windows.Forms.Button();
            this.btnEditBatch = new System.Windows.Forms.Button();
            this.btnOrder = new System.Windows.Forms.Button();
            this.btnSure = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.grpNumber = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.grpNumber.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvOld
            // 
            this.lvOld.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colOldNumber,
            this.colOldId});
            this.lvOld.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvOld.FullRowSelect = true;
            this.lvOld.GridLines = true;
            this.lvOld.Location = new System.Drawing.Point(0, 0);
            this.lvOld.MultiSelect = false;
            this.lvOld.Name = "lvOld";
            this.lvOld.Size = new System.Drawing.Size(92, 132);
            this.lvOld.TabIndex = 0;
            this.lvOld.UseCompatibleStateImageBehavior = false;
            this.lvOld.View = System.Windows.Forms.View.Details;
            this.lvOld.SelectedIndexChanged += new System.EventHandler(this.lvOld_SelectedIndexChanged);
            this.lvOld.DoubleClick += new System.EventHandler(this.lvOld_DoubleClick);
            // 
            // colOldNumber
            // 
            this.colOldNumber.Text = "原编号";
            // 
            // colOldId
            // 
            this.colOldId.Width = 0;
            // 
            // lvNew
            // 
            this.lvNew.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNewNumber,
            this.colNewId});
            this.lvNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvNew.FullRowSelect = true;
            this.lvNew.GridLines = true;
            this.lvNew.Location = new System.Drawing.Point(0, 0);
            this.lvNew.MultiSelect = false;
            this.lvNew.Name = "lvNew";
            this.lvNew.Size = new System.Drawing.Size(93, 132);
            this.lvNew.TabIndex = 1;
            this.lvNew.UseCompatibleStateImageBehavior = false;
            this.lvNew.View = System.Windows.Forms.View.Details;
            this.lvNew.SelectedIndexChanged += new System.EventHandler(this.lvOld_SelectedIndexChanged);
            // 
            // colNewNumber
            // 
            this.colNewNumber.Text = "新编号";
            // 
            // colNewId
            // 
            this.colNewId.Width = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtNewNumber);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lblOldNumber);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(6, 163);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(339, 58);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "指定编号";
            // 
            // txtNewNumber
            // 
            this.txtNewNumber.Location = new System.Drawing.Point(226, 24);
            this.txtNewNumber.Name = "txtNewNumber";
            this.txtNewNumber.Size = new System.Drawing.Size(100, 21);
            this.txtNewNumber.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(179, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "修改为:";
            // 
            // lblOldNumber
            // 
            this.lblOldNumber.AutoSize = true;
            this.lblOldNumber.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOldNumber.Location = new System.Drawing.Point(78, 27);
            this.lblOldNumber.Name = "lblOldNumber";
            this.lblOldNumber.Size = new System.Drawing.Size(54, 12);
            this.lblOldNumber.TabIndex = 4;
            this.lblOldNumber.Text = "ABCDEFG";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "原编号为:";
            // 
            // chkAddPre
            // 
            this.chkAddPre.AutoSize = true;
            this.chkAddPre.Location = new System.Drawing.Point(11, 29);
            this.chkAddPre.Name = "chkAddPre";
            this.chkAddPre.Size = new System.Drawing.Size(60, 16);
            this.chkAddPre.TabIndex = 3;
            this.chkAddPre.Text = "加前缀";
            this.chkAddPre.UseVisualStyleBackColor = true;
            this.chkAddPre.CheckedChanged += new System.EventHandler(this.chkAddPre_CheckedChanged);
            // 
            // txtAddPre
            // 
            this.txtAddPre.Location = new System.Drawing.Point(77, 27);
            this.txtAddPre.Name = "txtAddPre";
            this.txtAddPre.Size = new System.Drawing.Size(53, 21);
            this.txtAddPre.TabIndex = 4;
            // 
            // txtDelPre
            // 
            this.txtDelPre.Location = new System.Drawing.Point(77, 54);
            this.txtDelPre.Name = "txtDelPre";
            this.txtDelPre.Size = new System.Drawing.Size(53, 21);
            this.txtDelPre.TabIndex = 6;
            // 
            // chkDelPre
            // 
            this.chkDelPre.AutoSize = true;
            this.chkDelPre.Location = new System.Drawing.Point(11, 56);
            this.chkDelPre.Name = "chkDelPre";
            this.chkDelPre.Size = new System.Drawing.Size(60, 16);
            this.chkDelPre.TabIndex = 5;
            this.chkDelPre.Text = "删前缀";
            this.chkDelPre.UseVisualStyleBackColor = true;
            this.chkDelPre.CheckedChanged += new System.EventHandler(this.chkAddPre_CheckedChanged);
            // 
            // txtDelBack
            // 
            this.txtDelBack.Location = new System.Drawing.Point(77, 108);
            this.txtDelBack.Name = "txtDelBack";
            this.txtDelBack.Size = new System.Drawing.Size(53, 21);
            this.txtDelBack.TabIndex = 10;
            // 
            // chkDelBack
            // 
            this.chkDelBack.AutoSize = true;
            this.chkDelBack.Location = new System.Drawing.Point(11, 110);
            this.chkDelBack.Name = "chkDelBack";
            this.chkDelBack.Size = new System.Drawing.Size(60, 16);
            this.chkDelBack.TabIndex = 9;
            this.chkDelBack.Text = "删后缀";
            this.chkDelBack.UseVisualStyleBackColor = true;
            this.chkDelBack.CheckedChanged += new System.EventHandler(this.chkAddPre_CheckedChanged);
            // 
            // txtAddBack
            // 
            this.txtAddBack.Location = new System.Drawing.Point(77, 81);
            this.txtAddBack.Name = "txtAddBack";
            this.txtAddBack.Size = new System.Drawing.Size(53, 21);
            this.txtAddBack.TabIndex = 8;
            // 
            // chkAddBack
            // 
            this.chkAddBack.AutoSize = true;
            this.chkAddBack.Location = new System.Drawing.Point(11, 83);
            this.chkAddBack.Name = "chkAddBack";
            this.chkAddBack.Size = new System.Drawing.Size(60, 16);
            this.chkAddBack.TabIndex = 7;
            this.chkAddBack.Text = "加后缀";
            this.chkAddBack.UseVisualStyleBackColor = true;
            this.chkAddBack.CheckedChanged += new System.EventHandler(this.chkAddPre_CheckedChanged);
            // 
            // btnEditSingle
            // 
            this.btnEditSingle.Location = new System.Drawing.Point(108, 227);
            this.btnEditSingle.Name = "btnEditSingle";
            this.btnEditSingle.Size = new System.Drawing.Size(75, 23);
            this.btnEditSingle.TabIndex = 11;
            this.btnEditSingle.Text = "单号修改";
            this.btnEditSingle.UseVisualStyleBackColor = true;
            this.btnEditSingle.Click += new System.EventHandler(this.btnEditSingle_Click);
            // 
            // btnEditBatch
            // 
            this.btnEditBatch.Location = new System.Drawing.Point(189, 227);
            this.btnEditBatch.Name = "btnEditBatch";
            this.btnEditBatch.Size = new System.Drawing.Size(75, 23);
            this.btnEditBatch.TabIndex = 12;
            this.btnEditBatch.Text = "批量修改";
            this.btnEditBatch.UseVisualStyleBackColor = true;
            this.btnEditBatch.Click += new System.EventHandler(this.btnEditBatch_Click);
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(270, 227);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(75, 23);
            this.btnOrder.TabIndex = 13;
            this.btnOrder.Text = "重新排列";
            this.btnOrder.UseVisualStyleBackColor = true;
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btnSure
            // 
            this.btnSure.Location = new System.Drawing.Point(108, 256);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 16;
            this.btnSure.Text = "确定";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(189, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(270, 256);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 14;
            this.btnHelp.Text = "帮助";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkAddPre);
            this.groupBox2.Controls.Add(this.txtAddPre);
            this.groupBox2.Controls.Add(this.chkDelPre);
            this.groupBox2.Controls.Add(this.txtDelPre);
            this.groupBox2.Controls.Add(this.chkAddBack);
            this.groupBox2.Controls.Add(this.txtAddBack);
            this.groupBox2.Controls.Add(this.chkDelBack);
            this.groupBox2.Controls.Add(this.txtDelBack);
            this.groupBox2.Location = new System.Drawing.Point(207, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(138, 152);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "前缀/后缀";
            // 
            // grpNumber
            // 
            this.grpNumber.Controls.Add(this.splitContainer1);
            this.grpNumber.Location = new System.Drawing.Point(6, 5);
            this.grpNumber.Name = "grpNumber";
            this.grpNumber.Size = new System.Drawing.Size(195, 152);
            this.grpNumber.TabIndex = 18;
            this.grpNumber.TabStop = false;
            this.grpNumber.Text = "编号 1/1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 17);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lvOld);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lvNew);
            this.splitContainer1.Size = new System.Drawing.Size(189, 132);
            this.splitContainer1.SplitterDistance = 92;
            this.splitContainer1.TabIndex = 19;
            // 
            // GridNumberEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 283);
            this.Controls.Add(this.grpNumber);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOrder);
            this.Controls.Add(this.btnEditBatch);
            this.Controls.Add(this.btnEditSingle);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "GridNumberEdit";
            this.Text = "轴号编辑";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpNumber.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvOld;
        private System.Windows.Forms.ColumnHeader colOldNumber;
        private System.Windows.Forms.ListView lvNew;
        private System.Windows.Forms.ColumnHeader colNewNumber;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtNewNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblOldNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkAddPre;
        private System.Windows.Forms.TextBox txtAddPre;
        private System.Windows.Forms.TextBox txtDelPre;
        private System.Windows.Forms.CheckBox chkDelPre;
        private System.Windows.Forms.TextBox txtDelBack;
        private System.Windows.Forms.CheckBox chkDelBack;
        private System.Windows.Forms.TextBox txtAddBack;
        private System.Windows.Forms.CheckBox chkAddBack;
        private System.Windows.Forms.Button btnEditSingle;
        private System.Windows.Forms.Button btnEditBatch;
        private System.Windows.Forms.Button btnOrder;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ColumnHeader colOldId;
        private System.Windows.Forms.ColumnHeader colNewId;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox grpNumber;
        private System.Windows.Forms.SplitContainer splitContainer1;
    }
}
