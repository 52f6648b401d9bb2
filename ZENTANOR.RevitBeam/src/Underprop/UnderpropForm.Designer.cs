namespace ZENTANOR.RevitBeam.Underprop
{
    partial class UnderpropForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        // 清理所有正在使用的资源。
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button btnLJParam;

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnLJParam = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(138, 5);
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(291, 5);
            // 
            // groupBox1
            // 
            this.groupBox1.Size = new System.Drawing.Size(128, 179);
            // 
            // picImg
            // 
            this.picImg.Image = global::ZENTANOR.RevitBeam.Properties.Resources.columnZC;
            this.picImg.Size = new System.Drawing.Size(122, 159);
            this.picImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // btnLJParam
            // 
            this.btnLJParam.Location = new System.Drawing.Point(334, 161);
            this.btnLJParam.Name = "btnLJParam";
            this.btnLJParam.Size = new System.Drawing.Size(75, 23);
            this.btnLJParam.TabIndex = 33;
            this.btnLJParam.Text = "连接板参数";
            this.btnLJParam.UseVisualStyleBackColor = true;
            this.btnLJParam.Click += new System.EventHandler(this.btnLJParam_Click);
            // 
            // UnderpropForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 188);
            this.Controls.Add(this.btnLJParam);
            this.Name = "UnderpropForm";
            this.Text = "柱间支撑参数";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.btnLJParam, 0);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
