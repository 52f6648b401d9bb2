namespace ZENTANOR.WindowDoor.Statistic
{
    partial class HeaderEditForm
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
            this.dgvView = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnAddSubNode = new System.Windows.Forms.Button();
            this.btnDeleteNode = new System.Windows.Forms.Button();
            this.btnAddNode = new System.Windows.Forms.Button();
            this.tvHeader = new System.Windows.Forms.TreeView();
            this.btnReview = new System.Windows.Forms.Button();
            this.btnReName = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbParamter = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvView
            // 
            this.dgvView.AllowFreezing = C1.Win.C1FlexGrid.AllowFreezingEnum.Both;
            this.dgvView.ColumnInfo = "10,1,0,0,0,75,Columns:";
            this.dgvView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvView.Location = new System.Drawing.Point(3, 17);
            this.dgvView.Name = "dgvView";
            this.dgvView.Rows.DefaultSize = 18;
            this.dgvView.Size = new System.Drawing.Size(377, 258);
            this.dgvView.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvView);
            this.groupBox1.Location = new System.Drawing.Point(342, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(383, 278);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "表头预览";
            // 
            // btnAddSubNode
            // 
            this.btnAddSubNode.Location = new System.Drawing.Point(18, 63);
            this.btnAddSubNode.Name = "btnAddSubNode";
            this.btnAddSubNode.Size = new System.Drawing.Size(100, 23);
            this.btnAddSubNode.TabIndex = 1;
            this.btnAddSubNode.Text = "添加子节点";
            this.btnAddSubNode.UseVisualStyleBackColor = true;
            this.btnAddSubNode.Click += new System.EventHandler(this.btnAddSubNode_Click);
            // 
            // btnDeleteNode
            // 
            this.btnDeleteNode.Location = new System.Drawing.Point(18, 137);
            this.btnDeleteNode.Name = "btnDeleteNode";
            this.btnDeleteNode.Size = new System.Drawing.Size(100, 23);
            this.btnDeleteNode.TabIndex = 2;
            this.btnDeleteNode.Text = "删除节点";
            this.btnDeleteNode.UseVisualStyleBackColor = true;
            this.btnDeleteNode.Click += new System.EventHandler(this.btnDeleteNode_Click);
            // 
            // btnAddNode
            // 
            this.btnAddNode.Location = new System.Drawing.Point(18, 26);
            this.btnAddNode.Name = "btnAddNode";
            this.btnAddNode.Size = new System.Drawing.Size(100, 23);
            this.btnAddNode.TabIndex = 1;
            this.btnAddNode.Text = "添加根节点";
            this.btnAddNode.UseVisualStyleBackColor = true;
            this.btnAddNode.Click += new System.EventHandler(this.btnAddNode_Click);
            // 
            // tvHeader
            // 
            this.tvHeader.LabelEdit = true;
            this.tvHeader.Location = new System.Drawing.Point(9, 12);
            this.tvHeader.Name = "tvHeader";
            this.tvHeader.Size = new System.Drawing.Size(185, 270);
            this.tvHeader.TabIndex = 3;
            this.tvHeader.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvHeader_AfterLabelEdit);
            this.tvHeader.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvHeader_BeforeSelect);
            this.tvHeader.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvHeader_AfterSelect);
            this.tvHeader.Leave += new System.EventHandler(this.tvHeader_Leave);
            // 
            // btnReview
            // 
            this.btnReview.Location = new System.Drawing.Point(18, 174);
            this.btnReview.Name = "btnReview";
            this.btnReview.Size = new System.Drawing.Size(100, 23);
            this.btnReview.TabIndex = 1;
            this.btnReview.Text = "预览";
            this.btnReview.UseVisualStyleBackColor = true;
            this.btnReview.Click += new System.EventHandler(this.btnReview_Click);
            // 
            // btnReName
            // 
            this.btnReName.Location = new System.Drawing.Point(18, 100);
            this.btnReName.Name = "btnReName";
            this.btnReName.Size = new System.Drawing.Size(100, 23);
            this.btnReName.TabIndex = 1;
            this.btnReName.Text = "重命名";
            this.btnReName.UseVisualStyleBackColor = true;
            this.btnReName.Click += new System.EventHandler(this.btnReName_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(540, 292);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(80, 23);
            this.button3.TabIndex = 2;
            this.button3.Text = "确定";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(626, 292);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(80, 23);
            this.button4.TabIndex = 2;
            this.button4.Text = "取消";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.cmbParamter);
            this.groupBox2.Controls.Add(this.btnAddNode);
            this.groupBox2.Controls.Add(this.btnAddSubNode);
            this.groupBox2.Controls.Add(this.btnDeleteNode);
            this.groupBox2.Controls.Add(this.btnReview);
            this.groupBox2.Controls.Add(this.btnReName);
            this.groupBox2.Location = new System.Drawing.Point(200, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(136, 278);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "编辑";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 213);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "节点属性";
            // 
            // cmbParamter
            // 
            this.cmbParamter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParamter.FormattingEnabled = true;
            this.cmbParamter.Location = new System.Drawing.Point(18, 232);
            this.cmbParamter.Name = "cmbParamter";
            this.cmbParamter.Size = new System.Drawing.Size(100, 20);
            this.cmbParamter.TabIndex = 3;
            this.cmbParamter.SelectedIndexChanged += new System.EventHandler(this.cmbParamter_SelectedIndexChanged);
            // 
            // HeaderEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(735, 325);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.tvHeader);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(751, 363);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(751, 363);
            this.Name = "HeaderEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "编辑表头";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HeaderEditForm_FormClosing);
            this.Load += new System.EventHandler(this.WindowDoorStatisticForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvView)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private C1.Win.C1FlexGrid.C1FlexGrid dgvView;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAddSubNode;
        private System.Windows.Forms.Button btnDeleteNode;
        private System.Windows.Forms.Button btnAddNode;
        private System.Windows.Forms.TreeView tvHeader;
        private System.Windows.Forms.Button btnReview;
        private System.Windows.Forms.Button btnReName;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbParamter;
    }
}
