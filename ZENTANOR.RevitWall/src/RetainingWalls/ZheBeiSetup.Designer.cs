using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.RevitWall.RetainingWalls
{
    partial class ZheBeiSetup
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
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.labelLwidth = new System.Windows.Forms.Label();
            this.Lwidth = new System.Windows.Forms.Label();
            this.cboH = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbohj = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbohn = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbob = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cbobj = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cboBd = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label12 = new System.Windows.Forms.Label();
            this.cbom2 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label14 = new System.Windows.Forms.Label();
            this.cbon = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.gbCode = new System.Windows.Forms.GroupBox();
            this.cboCode = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.rbCodeHand = new System.Windows.Forms.RadioButton();
            this.rbCodeSystem = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.cboh1 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.gbCode.SuspendLayout();
            this.SuspendLayout();
            // 
            // picPlanView
            // 
            this.picPlanView.BackColor = System.Drawing.Color.White;
            this.picPlanView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPlanView.Image = global::ZENTANOR.RevitWall.Properties.Resources.zb;
            this.picPlanView.Location = new System.Drawing.Point(0, 2);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new System.Drawing.Size(164, 300);
            this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPlanView.TabIndex = 72;
            this.picPlanView.TabStop = false;
            // 
            // labelLwidth
            // 
            this.labelLwidth.AutoSize = true;
            this.labelLwidth.BackColor = System.Drawing.Color.Transparent;
            this.labelLwidth.Location = new System.Drawing.Point(248, 9);
            this.labelLwidth.Name = "labelLwidth";
            this.labelLwidth.Size = new System.Drawing.Size(17, 12);
            this.labelLwidth.TabIndex = 75;
            this.labelLwidth.Text = "mm";
            // 
            // Lwidth
            // 
            this.Lwidth.AutoSize = true;
            this.Lwidth.Location = new System.Drawing.Point(185, 9);
            this.Lwidth.Name = "Lwidth";
            this.Lwidth.Size = new System.Drawing.Size(11, 12);
            this.Lwidth.TabIndex = 74;
            this.Lwidth.Text = "H";
            // 
            // cboH
            // 
            this.cboH.AllowFireSelectedIndexChanged = true;
            this.cboH.FormattingEnabled = true;
            this.cboH.HistoryDataCacheName = null;
            this.cboH.Location = new System.Drawing.Point(200, 5);
            this.cboH.MaxValue = null;
            this.cboH.MinValue = null;
            this.cboH.Name = "cboH";
            this.cboH.NumberOnly = false;
            this.cboH.Size = new System.Drawing.Size(47, 20);
            this.cboH.TabIndex = 73;
            this.cboH.Tag = "长度";
            this.cboH.Text = "2000";
            this.cboH.Value = 2000D;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(248, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 78;
            this.label1.Text = "mm";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(179, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 77;
            this.label2.Text = "hj";
            // 
            // cbohj
            // 
            this.cbohj.AllowFireSelectedIndexChanged = true;
            this.cbohj.FormattingEnabled = true;
            this.cbohj.HistoryDataCacheName = null;
            this.cbohj.Location = new System.Drawing.Point(200, 57);
            this.cbohj.MaxValue = null;
            this.cbohj.MinValue = null;
            this.cbohj.Name = "cbohj";
            this.cbohj.NumberOnly = false;
            this.cbohj.Size = new System.Drawing.Size(47, 20);
            this.cbohj.TabIndex = 76;
            this.cbohj.Tag = "长度";
            this.cbohj.Text = "400";
            this.cbohj.Value = 400D;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(248, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 81;
            this.label3.Text = "mm";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(179, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 80;
            this.label4.Text = "hn";
            // 
            // cbohn
            // 
            this.cbohn.AllowFireSelectedIndexChanged = true;
            this.cbohn.FormattingEnabled = true;
            this.cbohn.HistoryDataCacheName = null;
            this.cbohn.Location = new System.Drawing.Point(200, 83);
            this.cbohn.MaxValue = null;
            this.cbohn.MinValue = null;
            this.cbohn.Name = "cbohn";
            this.cbohn.NumberOnly = false;
            this.cbohn.Size = new System.Drawing.Size(47, 20);
            this.cbohn.TabIndex = 79;
            this.cbohn.Tag = "长度";
            this.cbohn.Text = "310";
            this.cbohn.Value = 310D;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(248, 113);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 84;
            this.label5.Text = "mm";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(185, 113);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(11, 12);
            this.label6.TabIndex = 83;
            this.label6.Text = "b";
            // 
            // cbob
            // 
            this.cbob.AllowFireSelectedIndexChanged = true;
            this.cbob.FormattingEnabled = true;
            this.cbob.HistoryDataCacheName = null;
            this.cbob.Location = new System.Drawing.Point(200, 109);
            this.cbob.MaxValue = null;
            this.cbob.MinValue = null;
            this.cbob.Name = "cbob";
            this.cbob.NumberOnly = false;
            this.cbob.Size = new System.Drawing.Size(47, 20);
            this.cbob.TabIndex = 82;
            this.cbob.Tag = "长度";
            this.cbob.Text = "680";
            this.cbob.Value = 680D;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(248, 139);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 87;
            this.label7.Text = "mm";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(179, 139);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 86;
            this.label8.Text = "bj";
            // 
            // cbobj
            // 
            this.cbobj.AllowFireSelectedIndexChanged = true;
            this.cbobj.FormattingEnabled = true;
            this.cbobj.HistoryDataCacheName = null;
            this.cbobj.Location = new System.Drawing.Point(200, 135);
            this.cbobj.MaxValue = null;
            this.cbobj.MinValue = null;
            this.cbobj.Name = "cbobj";
            this.cbobj.NumberOnly = false;
            this.cbobj.Size = new System.Drawing.Size(47, 20);
            this.cbobj.TabIndex = 85;
            this.cbobj.Tag = "长度";
            this.cbobj.Text = "170";
            this.cbobj.Value = 170D;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(248, 165);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 90;
            this.label9.Text = "mm";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(179, 165);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 89;
            this.label10.Text = "Bd";
            // 
            // cboBd
            // 
            this.cboBd.AllowFireSelectedIndexChanged = true;
            this.cboBd.FormattingEnabled = true;
            this.cboBd.HistoryDataCacheName = null;
            this.cboBd.Location = new System.Drawing.Point(200, 161);
            this.cboBd.MaxValue = null;
            this.cboBd.MinValue = null;
            this.cboBd.Name = "cboBd";
            this.cboBd.NumberOnly = false;
            this.cboBd.Size = new System.Drawing.Size(47, 20);
            this.cboBd.TabIndex = 88;
            this.cboBd.Tag = "长度";
            this.cboBd.Text = "1570";
            this.cboBd.Value = 1570D;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(179, 191);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.TabIndex = 92;
            this.label12.Text = "m2";
            // 
            // cbom2
            // 
            this.cbom2.AllowFireSelectedIndexChanged = true;
            this.cbom2.FormattingEnabled = true;
            this.cbom2.HistoryDataCacheName = null;
            this.cbom2.Location = new System.Drawing.Point(200, 187);
            this.cbom2.MaxValue = null;
            this.cbom2.MinValue = null;
            this.cbom2.Name = "cbom2";
            this.cbom2.NumberOnly = false;
            this.cbom2.Size = new System.Drawing.Size(47, 20);
            this.cbom2.TabIndex = 91;
            this.cbom2.Tag = "长度";
            this.cbom2.Text = "0.80";
            this.cbom2.Value = 0.8D;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(185, 215);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(11, 12);
            this.label14.TabIndex = 95;
            this.label14.Text = "n";
            // 
            // cbon
            // 
            this.cbon.AllowFireSelectedIndexChanged = true;
            this.cbon.FormattingEnabled = true;
            this.cbon.HistoryDataCacheName = null;
            this.cbon.Location = new System.Drawing.Point(200, 211);
            this.cbon.MaxValue = null;
            this.cbon.MinValue = null;
            this.cbon.Name = "cbon";
            this.cbon.NumberOnly = false;
            this.cbon.Size = new System.Drawing.Size(47, 20);
            this.cbon.TabIndex = 94;
            this.cbon.Tag = "长度";
            this.cbon.Text = "0.20";
            this.cbon.Value = 0.2D;
            // 
            // gbCode
            // 
            this.gbCode.AccessibleName = " ";
            this.gbCode.Controls.Add(this.cboCode);
            this.gbCode.Controls.Add(this.rbCodeHand);
            this.gbCode.Controls.Add(this.rbCodeSystem);
            this.gbCode.Location = new System.Drawing.Point(170, 237);
            this.gbCode.Name = "gbCode";
            this.gbCode.Size = new System.Drawing.Size(116, 65);
            this.gbCode.TabIndex = 96;
            this.gbCode.TabStop = false;
            this.gbCode.Text = "编号";
            // 
            // cboCode
            // 
            this.cboCode.AllowFireSelectedIndexChanged = true;
            this.cboCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboCode.FormattingEnabled = true;
            this.cboCode.HistoryDataCacheName = null;
            this.cboCode.Location = new System.Drawing.Point(11, 42);
            this.cboCode.MaxValue = null;
            this.cboCode.MinValue = null;
            this.cboCode.Name = "cboCode";
            this.cboCode.NumberOnly = false;
            this.cboCode.Size = new System.Drawing.Size(100, 20);
            this.cboCode.TabIndex = 3;
            this.cboCode.Tag = "长度";
            this.cboCode.Value = null;
            // 
            // rbCodeHand
            // 
            this.rbCodeHand.AutoSize = true;
            this.rbCodeHand.Location = new System.Drawing.Point(64, 20);
            this.rbCodeHand.Name = "rbCodeHand";
            this.rbCodeHand.Size = new System.Drawing.Size(47, 16);
            this.rbCodeHand.TabIndex = 2;
            this.rbCodeHand.Text = "手动";
            this.rbCodeHand.UseVisualStyleBackColor = true;
            // 
            // rbCodeSystem
            // 
            this.rbCodeSystem.AutoSize = true;
            this.rbCodeSystem.Checked = true;
            this.rbCodeSystem.Location = new System.Drawing.Point(11, 20);
            this.rbCodeSystem.Name = "rbCodeSystem";
            this.rbCodeSystem.Size = new System.Drawing.Size(47, 16);
            this.rbCodeSystem.TabIndex = 0;
            this.rbCodeSystem.TabStop = true;
            this.rbCodeSystem.Text = "系统";
            this.rbCodeSystem.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(248, 35);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 12);
            this.label11.TabIndex = 99;
            this.label11.Text = "mm";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(179, 35);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(17, 12);
            this.label13.TabIndex = 98;
            this.label13.Text = "h1";
            // 
            // cboh1
            // 
            this.cboh1.AllowFireSelectedIndexChanged = true;
            this.cboh1.FormattingEnabled = true;
            this.cboh1.HistoryDataCacheName = null;
            this.cboh1.Location = new System.Drawing.Point(200, 31);
            this.cboh1.MaxValue = null;
            this.cboh1.MinValue = null;
            this.cboh1.Name = "cboh1";
            this.cboh1.NumberOnly = false;
            this.cboh1.Size = new System.Drawing.Size(47, 20);
            this.cboh1.TabIndex = 97;
            this.cboh1.Tag = "长度";
            this.cboh1.Text = "760";
            this.cboh1.Value = 760D;
            // 
            // ZheBeiSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(286, 312);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.cboh1);
            this.Controls.Add(this.gbCode);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.cbon);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cbom2);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cboBd);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cbobj);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbob);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbohn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbohj);
            this.Controls.Add(this.labelLwidth);
            this.Controls.Add(this.Lwidth);
            this.Controls.Add(this.cboH);
            this.Controls.Add(this.picPlanView);
            this.Name = "ZheBeiSetup";
            this.Text = "折背式挡土墙";
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.gbCode.ResumeLayout(false);
            this.gbCode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picPlanView;
        private System.Windows.Forms.Label labelLwidth;
        private System.Windows.Forms.Label Lwidth;
        public ComboBoxEx cboH;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public ComboBoxEx cbohj;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        public ComboBoxEx cbohn;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        public ComboBoxEx cbob;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        public ComboBoxEx cbobj;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        public ComboBoxEx cboBd;
        private System.Windows.Forms.Label label12;
        public ComboBoxEx cbom2;
        private System.Windows.Forms.Label label14;
        public ComboBoxEx cbon;
        private System.Windows.Forms.GroupBox gbCode;
        public ComboBoxEx cboCode;
        public System.Windows.Forms.RadioButton rbCodeHand;
        public System.Windows.Forms.RadioButton rbCodeSystem;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        public ComboBoxEx cboh1;
    }
}
