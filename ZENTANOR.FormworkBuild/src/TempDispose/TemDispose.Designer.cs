namespace ZENTANOR.FormworkBuild.TempDispose
{
    partial class TemDispose
    {
        // 覆盖窗体釋放方法，清理元件清單。
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows 表單設計工具產生的程式碼

        // 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        // 這個方法的內容。
        private void InitializeComponent()
        {
            this.txtFactSpace = new ZENTANOR.DotNetDll.NumericTextBox();
            this.lbDistance = new System.Windows.Forms.Label();
            this.cmbScheme = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbDQType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDisposeSpace = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelScheme = new System.Windows.Forms.Button();
            this.btnUpMove = new System.Windows.Forms.Button();
            this.btnDownMove = new System.Windows.Forms.Button();
            this.btnDelTem = new System.Windows.Forms.Button();
            this.btnInsertBoard = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.dgView = new System.Windows.Forms.DataGridView();
            this.cmbSlabType = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.lbSlabType = new System.Windows.Forms.Label();
            this.txtArcWallLength = new ZENTANOR.DotNetDll.NumericTextBox();
            this.lbArcWallLength = new System.Windows.Forms.Label();
            this.lbLeftOffset = new System.Windows.Forms.Label();
            this.txtLeftOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.lbRightOffset = new System.Windows.Forms.Label();
            this.txtRightOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.lbMaxWidth = new System.Windows.Forms.Label();
            this.txtMaxWidth = new ZENTANOR.DotNetDll.NumericTextBox();
            this.btnUpdate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgView)).BeginInit();
            this.SuspendLayout();
            // 
            // txtFactSpace
            // 
            this.txtFactSpace.EnableContextMenu = true;
            this.txtFactSpace.Enabled = false;
            this.txtFactSpace.EnablePaste = true;
            this.txtFactSpace.isintegral = false;
            this.txtFactSpace.IsNegativeNumber = false;
            this.txtFactSpace.Isreadonly = true;
            this.txtFactSpace.Location = new System.Drawing.Point(69, 6);
            this.txtFactSpace.MaxValue = null;
            this.txtFactSpace.MinValue = null;
            this.txtFactSpace.Name = "txtFactSpace";
            this.txtFactSpace.PointNumber = -1;
            this.txtFactSpace.Size = new System.Drawing.Size(62, 21);
            this.txtFactSpace.TabIndex = 11;
            this.txtFactSpace.Value = null;
            // 
            // lbDistance
            // 
            this.lbDistance.AutoSize = true;
            this.lbDistance.Location = new System.Drawing.Point(10, 9);
            this.lbDistance.Name = "lbDistance";
            this.lbDistance.Size = new System.Drawing.Size(53, 12);
            this.lbDistance.TabIndex = 10;
            this.lbDistance.Text = "实际距离";
            // 
            // cmbScheme
            // 
            this.cmbScheme.AllowCacheHistoryData = false;
            this.cmbScheme.AllowFireSelectedIndexChanged = true;
            this.cmbScheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScheme.FormattingEnabled = true;
            this.cmbScheme.HistoryDataCacheName = null;
            this.cmbScheme.Location = new System.Drawing.Point(148, 32);
            this.cmbScheme.MaxValue = null;
            this.cmbScheme.MinValue = null;
            this.cmbScheme.Name = "cmbScheme";
            this.cmbScheme.NumberOnly = true;
            this.cmbScheme.Size = new System.Drawing.Size(187, 20);
            this.cmbScheme.TabIndex = 14;
            this.cmbScheme.Value = null;
            this.cmbScheme.SelectedIndexChanged += new System.EventHandler(this.cmbScheme_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(136, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "=";
            // 
            // cmbDQType
            // 
            this.cmbDQType.AllowCacheHistoryData = false;
            this.cmbDQType.AllowFireSelectedIndexChanged = true;
            this.cmbDQType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDQType.FormattingEnabled = true;
            this.cmbDQType.HistoryDataCacheName = null;
            this.cmbDQType.Location = new System.Drawing.Point(193, 6);
            this.cmbDQType.MaxValue = null;
            this.cmbDQType.MinValue = null;
            this.cmbDQType.Name = "cmbDQType";
            this.cmbDQType.NumberOnly = true;
            this.cmbDQType.Size = new System.Drawing.Size(85, 20);
            this.cmbDQType.TabIndex = 16;
            this.cmbDQType.Value = null;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(135, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 15;
            this.label3.Text = "对齐方式";
            // 
            // txtDisposeSpace
            // 
            this.txtDisposeSpace.EnableContextMenu = true;
            this.txtDisposeSpace.Enabled = false;
            this.txtDisposeSpace.EnablePaste = true;
            this.txtDisposeSpace.isintegral = false;
            this.txtDisposeSpace.IsNegativeNumber = false;
            this.txtDisposeSpace.Isreadonly = true;
            this.txtDisposeSpace.Location = new System.Drawing.Point(68, 32);
            this.txtDisposeSpace.MaxValue = null;
            this.txtDisposeSpace.MinValue = null;
            this.txtDisposeSpace.Name = "txtDisposeSpace";
            this.txtDisposeSpace.PointNumber = -1;
            this.txtDisposeSpace.Size = new System.Drawing.Size(62, 21);
            this.txtDisposeSpace.TabIndex = 18;
            this.txtDisposeSpace.Value = null;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 17;
            this.label4.Text = "布板距离";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(341, 29);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 19;
            this.btnAdd.Text = "添加方案";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelScheme
            // 
            this.btnDelScheme.Location = new System.Drawing.Point(432, 30);
            this.btnDelScheme.Name = "btnDelScheme";
            this.btnDelScheme.Size = new System.Drawing.Size(75, 23);
            this.btnDelScheme.TabIndex = 20;
            this.btnDelScheme.Text = "删除方案";
            this.btnDelScheme.UseVisualStyleBackColor = true;
            this.btnDelScheme.Click += new System.EventHandler(this.btnDelScheme_Click);
            // 
            // btnUpMove
            // 
            this.btnUpMove.Location = new System.Drawing.Point(432, 59);
            this.btnUpMove.Name = "btnUpMove";
            this.btnUpMove.Size = new System.Drawing.Size(75, 23);
            this.btnUpMove.TabIndex = 21;
            this.btnUpMove.Text = "上移";
            this.btnUpMove.UseVisualStyleBackColor = true;
            this.btnUpMove.Click += new System.EventHandler(this.btnUpMove_Click);
            // 
            // btnDownMove
            // 
            this.btnDownMove.Location = new System.Drawing.Point(432, 125);
            this.btnDownMove.Name = "btnDownMove";
            this.btnDownMove.Size = new System.Drawing.Size(75, 23);
            this.btnDownMove.TabIndex = 22;
            this.btnDownMove.Text = "下移";
            this.btnDownMove.UseVisualStyleBackColor = true;
            this.btnDownMove.Click += new System.EventHandler(this.btnDownMove_Click);
            // 
            // btnDelTem
            // 
            this.btnDelTem.Location = new System.Drawing.Point(432, 256);
            this.btnDelTem.Name = "btnDelTem";
            this.btnDelTem.Size = new System.Drawing.Size(75, 23);
            this.btnDelTem.TabIndex = 23;
            this.btnDelTem.Text = "删除模板";
            this.btnDelTem.UseVisualStyleBackColor = true;
            this.btnDelTem.Click += new System.EventHandler(this.btnDelTem_Click);
            // 
            // btnInsertBoard
            // 
            this.btnInsertBoard.Location = new System.Drawing.Point(432, 191);
            this.btnInsertBoard.Name = "btnInsertBoard";
            this.btnInsertBoard.Size = new System.Drawing.Size(75, 23);
            this.btnInsertBoard.TabIndex = 24;
            this.btnInsertBoard.Text = "插入模板";
            this.btnInsertBoard.UseVisualStyleBackColor = true;
            this.btnInsertBoard.Click += new System.EventHandler(this.btnInsertBoard_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(335, 285);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 25;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(432, 285);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.TabIndex = 26;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // dgView
            // 
            this.dgView.AllowUserToAddRows = false;
            this.dgView.AllowUserToDeleteRows = false;
            this.dgView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgView.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgView.Location = new System.Drawing.Point(80, 58);
            this.dgView.MultiSelect = false;
            this.dgView.Name = "dgView";
            this.dgView.RowHeadersVisible = false;
            this.dgView.RowTemplate.Height = 23;
            this.dgView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgView.Size = new System.Drawing.Size(346, 221);
            this.dgView.TabIndex = 27;
            // 
            // cmbSlabType
            // 
            this.cmbSlabType.AllowCacheHistoryData = false;
            this.cmbSlabType.AllowFireSelectedIndexChanged = true;
            this.cmbSlabType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSlabType.FormattingEnabled = true;
            this.cmbSlabType.HistoryDataCacheName = null;
            this.cmbSlabType.Location = new System.Drawing.Point(12, 144);
            this.cmbSlabType.MaxValue = null;
            this.cmbSlabType.MinValue = null;
            this.cmbSlabType.Name = "cmbSlabType";
            this.cmbSlabType.NumberOnly = true;
            this.cmbSlabType.Size = new System.Drawing.Size(62, 20);
            this.cmbSlabType.TabIndex = 28;
            this.cmbSlabType.Value = null;
            // 
            // lbSlabType
            // 
            this.lbSlabType.AutoSize = true;
            this.lbSlabType.Location = new System.Drawing.Point(12, 123);
            this.lbSlabType.Name = "lbSlabType";
            this.lbSlabType.Size = new System.Drawing.Size(47, 12);
            this.lbSlabType.TabIndex = 29;
            this.lbSlabType.Text = "内/外板";
            // 
            // txtArcWallLength
            // 
            this.txtArcWallLength.EnableContextMenu = true;
            this.txtArcWallLength.EnablePaste = true;
            this.txtArcWallLength.isintegral = false;
            this.txtArcWallLength.IsNegativeNumber = false;
            this.txtArcWallLength.Isreadonly = true;
            this.txtArcWallLength.Location = new System.Drawing.Point(12, 92);
            this.txtArcWallLength.MaxValue = null;
            this.txtArcWallLength.MinValue = null;
            this.txtArcWallLength.Name = "txtArcWallLength";
            this.txtArcWallLength.PointNumber = -1;
            this.txtArcWallLength.Size = new System.Drawing.Size(62, 21);
            this.txtArcWallLength.TabIndex = 30;
            this.txtArcWallLength.Text = "900";
            this.txtArcWallLength.Value = ((double?)(900D));
            // 
            // lbArcWallLength
            // 
            this.lbArcWallLength.AutoSize = true;
            this.lbArcWallLength.Location = new System.Drawing.Point(12, 70);
            this.lbArcWallLength.Name = "lbArcWallLength";
            this.lbArcWallLength.Size = new System.Drawing.Size(53, 12);
            this.lbArcWallLength.TabIndex = 31;
            this.lbArcWallLength.Text = "弧墙模数";
            // 
            // lbLeftOffset
            // 
            this.lbLeftOffset.AutoSize = true;
            this.lbLeftOffset.Location = new System.Drawing.Point(10, 174);
            this.lbLeftOffset.Name = "lbLeftOffset";
            this.lbLeftOffset.Size = new System.Drawing.Size(41, 12);
            this.lbLeftOffset.TabIndex = 33;
            this.lbLeftOffset.Text = "左偏移";
            // 
            // txtLeftOffset
            // 
            this.txtLeftOffset.EnableContextMenu = true;
            this.txtLeftOffset.EnablePaste = true;
            this.txtLeftOffset.isintegral = false;
            this.txtLeftOffset.IsNegativeNumber = false;
            this.txtLeftOffset.Isreadonly = true;
            this.txtLeftOffset.Location = new System.Drawing.Point(12, 194);
            this.txtLeftOffset.MaxValue = null;
            this.txtLeftOffset.MinValue = null;
            this.txtLeftOffset.Name = "txtLeftOffset";
            this.txtLeftOffset.PointNumber = -1;
            this.txtLeftOffset.Size = new System.Drawing.Size(62, 21);
            this.txtLeftOffset.TabIndex = 32;
            this.txtLeftOffset.Text = "500";
            this.txtLeftOffset.Value = ((double?)(500D));
            // 
            // lbRightOffset
            // 
            this.lbRightOffset.AutoSize = true;
            this.lbRightOffset.Location = new System.Drawing.Point(10, 224);
            this.lbRightOffset.Name = "lbRightOffset";
            this.lbRightOffset.Size = new System.Drawing.Size(41, 12);
            this.lbRightOffset.TabIndex = 35;
            this.lbRightOffset.Text = "右偏移";
            // 
            // txtRightOffset
            // 
            this.txtRightOffset.EnableContextMenu = true;
            this.txtRightOffset.EnablePaste = true;
            this.txtRightOffset.isintegral = false;
            this.txtRightOffset.IsNegativeNumber = false;
            this.txtRightOffset.Isreadonly = true;
            this.txtRightOffset.Location = new System.Drawing.Point(12, 244);
            this.txtRightOffset.MaxValue = null;
            this.txtRightOffset.MinValue = null;
            this.txtRightOffset.Name = "txtRightOffset";
            this.txtRightOffset.PointNumber = -1;
            this.txtRightOffset.Size = new System.Drawing.Size(62, 21);
            this.txtRightOffset.TabIndex = 34;
            this.txtRightOffset.Text = "500";
            this.txtRightOffset.Value = ((double?)(500D));
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(289, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 37;
            this.label9.Text = "高  度";
            // 
            // txtHeight
            // 
            this.txtHeight.EnableContextMenu = true;
            this.txtHeight.EnablePaste = true;
            this.txtHeight.isintegral = false;
            this.txtHeight.IsNegativeNumber = false;
            this.txtHeight.Isreadonly = true;
            this.txtHeight.Location = new System.Drawing.Point(335, 6);
            this.txtHeight.MaxValue = null;
            this.txtHeight.MinValue = null;
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.PointNumber = -1;
            this.txtHeight.Size = new System.Drawing.Size(53, 21);
            this.txtHeight.TabIndex = 36;
            this.txtHeight.Text = "3000";
            this.txtHeight.Value = ((double?)(3000D));
            // 
            // lbMaxWidth
            // 
            this.lbMaxWidth.AutoSize = true;
            this.lbMaxWidth.Location = new System.Drawing.Point(394, 9);
            this.lbMaxWidth.Name = "lbMaxWidth";
            this.lbMaxWidth.Size = new System.Drawing.Size(53, 12);
            this.lbMaxWidth.TabIndex = 39;
            this.lbMaxWidth.Text = "最大宽度";
            // 
            // txtMaxWidth
            // 
            this.txtMaxWidth.EnableContextMenu = true;
            this.txtMaxWidth.EnablePaste = true;
            this.txtMaxWidth.isintegral = false;
            this.txtMaxWidth.IsNegativeNumber = false;
            this.txtMaxWidth.Isreadonly = true;
            this.txtMaxWidth.Location = new System.Drawing.Point(452, 6);
            this.txtMaxWidth.MaxValue = null;
            this.txtMaxWidth.MinValue = null;
            this.txtMaxWidth.Name = "txtMaxWidth";
            this.txtMaxWidth.PointNumber = -1;
            this.txtMaxWidth.Size = new System.Drawing.Size(55, 21);
            this.txtMaxWidth.TabIndex = 38;
            this.txtMaxWidth.Text = "3000";
            this.txtMaxWidth.Value = ((double?)(3000D));
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(14, 285);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 40;
            this.btnUpdate.Text = "更新";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // TemDispose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 311);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.lbMaxWidth);
            this.Controls.Add(this.txtMaxWidth);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtHeight);
            this.Controls.Add(this.lbRightOffset);
            this.Controls.Add(this.txtRightOffset);
            this.Controls.Add(this.lbLeftOffset);
            this.Controls.Add(this.txtLeftOffset);
            this.Controls.Add(this.lbArcWallLength);
            this.Controls.Add(this.txtArcWallLength);
            this.Controls.Add(this.lbSlabType);
            this.Controls.Add(this.cmbSlabType);
            this.Controls.Add(this.dgView);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnInsertBoard);
            this.Controls.Add(this.btnDelTem);
            this.Controls.Add(this.btnDownMove);
            this.Controls.Add(this.btnUpMove);
            this.Controls.Add(this.btnDelScheme);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtDisposeSpace);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbDQType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbScheme);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFactSpace);
            this.Controls.Add(this.lbDistance);
            this.Name = "TemDispose";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TemDispose";
            this.Load += new System.EventHandler(this.TemDispose_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// 元件清單。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ZENTANOR.DotNetDll.NumericTextBox txtFactSpace;
        private System.Windows.Forms.Label lbDistance;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbScheme;
        private System.Windows.Forms.Label label1;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbDQType;
        private System.Windows.Forms.Label label3;
        private ZENTANOR.DotNetDll.NumericTextBox txtDisposeSpace;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelScheme;
        private System.Windows.Forms.Button btnUpMove;
        private System.Windows.Forms.Button btnDownMove;
        private System.Windows.Forms.Button btnDelTem;
        private System.Windows.Forms.Button btnInsertBoard;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.DataGridView dgView;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cmbSlabType;
        private System.Windows.Forms.Label lbSlabType;
        private ZENTANOR.DotNetDll.NumericTextBox txtArcWallLength;
        private System.Windows.Forms.Label lbArcWallLength;
        private System.Windows.Forms.Label lbLeftOffset;
        private ZENTANOR.DotNetDll.NumericTextBox txtLeftOffset;
        private System.Windows.Forms.Label lbRightOffset;
        private ZENTANOR.DotNetDll.NumericTextBox txtRightOffset;
        private System.Windows.Forms.Label label9;
        private ZENTANOR.DotNetDll.NumericTextBox txtHeight;
        private System.Windows.Forms.Label lbMaxWidth;
        private ZENTANOR.DotNetDll.NumericTextBox txtMaxWidth;
        private System.Windows.Forms.Button btnUpdate;
    }
}
