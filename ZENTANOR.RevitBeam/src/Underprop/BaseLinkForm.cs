using System;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitBeam.Underprop
{
    /// <summary>
    /// 连接板参数对话框的基类：左边一幅示意图，右边由各连接板对话框放它们的尺寸。
    /// 对话框未打开过时，支撑布置先调用 Initial 取得保存的（或缺省的）尺寸。
    /// </summary>
    public class BaseLinkForm : ModelessForm
    {
        protected GroupBox groupBox1;
        protected PictureBox picImg;

        public BaseLinkForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.picImg = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.picImg);
            this.groupBox1.Location = new System.Drawing.Point(4, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(143, 157);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "示意图";
            // 
            // picImg
            // 
            this.picImg.Location = new System.Drawing.Point(3, 17);
            this.picImg.Name = "picImg";
            this.picImg.Size = new System.Drawing.Size(137, 137);
            this.picImg.TabIndex = 0;
            this.picImg.TabStop = false;
            // 
            // BaseLinkForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "BaseLinkForm";
            this.Text = "连接板参数";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 对话框已打开过（尺寸已取得）
        /// </summary>
        public bool IsOpen { get; private set; }

        /// <summary>
        /// 不打开对话框而取得尺寸
        /// </summary>
        public void Initial()
        {
            InitData();
        }

        protected override void InitializeData()
        {
            base.InitializeData();
            InitData();
            IsOpen = true;
        }

        /// <summary>
        /// 填入各尺寸的选项，再取保存的数据或缺省值
        /// </summary>
        protected virtual void InitData()
        {
        }

        /// <summary>
        /// 取消：以 Cancel 关闭对话框
        /// </summary>
        protected void Cancel()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
