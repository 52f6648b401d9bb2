using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.DotNetDll;


namespace ZENTANOR.RevitSign.Signs
{
    public class DetailTag : ModelessForm
    {
        public DetailTag()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        public int Num => drpNum.Text.ToInt();
        public string imgNum => drpImgNum.Text;
        public bool ShowScale
        {
            get
            {
                if (checkBox1.Checked) return true;
                else return false;
            }
        }
        public string Scales => drpScale.Text;
        public double FontSize
        {
            get
            {
                var d = 0d;
                d = drpFontHeight.Text.ToDouble();
                if (d == 0) d = 3;
                drpFontHeight.Text = d.ToString("F1");
                return d;
            }
        }
        protected override void InitializeData()
        {
            base.InitializeData();
            LoadDatas();
            ExecuteCommand(() =>
            {
                var tag = new DetailTagManage(wrapper, this);
                return tag.Create();
            });
        }

        private void LoadDatas()
        {
            checkBox1.Checked = true;
            var numItems = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9" };
            var symblos = new string[] { "-", "A", "B", "C", "D", "E", "F", "G", "H" };
            var scaleItems = new string[] { "1:" + wrapper.ActiveView.Scale, "1:10", "1:20", "1:25", "1:30", "1:50", "1:100", "1:150", "1:200", "1:300" };
            var heightItems = new string[] { "1.0", "1.5", "2.0", "2.5", "3.0", "3.5", "4.0", "5.0", "6.0", "7.0", "8.0", "9.0", "10.0" };
            drpNum.Items.Clear();
            drpNum.Items.AddRange(numItems);
            drpNum.SelectedIndex = 0;
            drpImgNum.Items.Clear();
            drpImgNum.Items.AddRange(symblos);
            drpImgNum.SelectedIndex = 1;
            drpScale.Items.Clear();
            drpScale.Items.AddRange(scaleItems);
            drpScale.SelectedIndex = 0;
            drpFontHeight.Items.Clear();
            drpFontHeight.ValueMember = "Value";
            drpFontHeight.DataSource = ValueTextPair<string, string>.CreateList(heightItems, heightItems);
            drpFontHeight.SelectedValue = "4.0";
        }



        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                drpScale.Enabled = true;
            }
            else
            {
                drpScale.Enabled = false;
            }
        }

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
            this.drpNum = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.drpImgNum = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.drpFontHeight = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.label6 = new System.Windows.Forms.Label();
            this.drpScale = new ZENTANOR.DotNetDll.WinForms.NumericComBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // drpNum
            // 
            this.drpNum.AllowCacheHistoryData = false;
            this.drpNum.AllowFireSelectedIndexChanged = true;
            this.drpNum.FormattingEnabled = true;
            this.drpNum.HistoryDataCacheName = null;
            this.drpNum.Location = new System.Drawing.Point(47, 10);
            this.drpNum.MaxValue = null;
            this.drpNum.MinValue = null;
            this.drpNum.Name = "drpNum";
            this.drpNum.NumberOnly = true;
            this.drpNum.Size = new System.Drawing.Size(110, 20);
            this.drpNum.TabIndex = 5;
            this.drpNum.Value = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "编号";
            // 
            // drpImgNum
            // 
            this.drpImgNum.AllowCacheHistoryData = false;
            this.drpImgNum.AllowFireSelectedIndexChanged = true;
            this.drpImgNum.FormattingEnabled = true;
            this.drpImgNum.HistoryDataCacheName = null;
            this.drpImgNum.Location = new System.Drawing.Point(47, 36);
            this.drpImgNum.MaxValue = null;
            this.drpImgNum.MinValue = null;
            this.drpImgNum.Name = "drpImgNum";
            this.drpImgNum.NumberOnly = false;
            this.drpImgNum.Size = new System.Drawing.Size(110, 20);
            this.drpImgNum.TabIndex = 7;
            this.drpImgNum.Value = null;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "图号";
            // 
            // drpFontHeight
            // 
            this.drpFontHeight.AllowCacheHistoryData = false;
            this.drpFontHeight.AllowFireSelectedIndexChanged = true;
            this.drpFontHeight.FormattingEnabled = true;
            this.drpFontHeight.HistoryDataCacheName = null;
            this.drpFontHeight.Location = new System.Drawing.Point(215, 36);
            this.drpFontHeight.MaxValue = null;
            this.drpFontHeight.MinValue = null;
            this.drpFontHeight.Name = "drpFontHeight";
            this.drpFontHeight.NumberOnly = true;
            this.drpFontHeight.Size = new System.Drawing.Size(110, 20);
            this.drpFontHeight.TabIndex = 24;
            this.drpFontHeight.Value = null;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(180, 39);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 23;
            this.label6.Text = "字高";
            // 
            // drpScale
            // 
            this.drpScale.AllowCacheHistoryData = false;
            this.drpScale.AllowFireSelectedIndexChanged = true;
            this.drpScale.FormattingEnabled = true;
            this.drpScale.HistoryDataCacheName = null;
            this.drpScale.Location = new System.Drawing.Point(215, 10);
            this.drpScale.MaxValue = null;
            this.drpScale.MinValue = null;
            this.drpScale.Name = "drpScale";
            this.drpScale.NumberOnly = true;
            this.drpScale.Size = new System.Drawing.Size(110, 20);
            this.drpScale.TabIndex = 22;
            this.drpScale.Value = null;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(163, 9);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(48, 16);
            this.checkBox1.TabIndex = 25;
            this.checkBox1.Text = "比例";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // DetailTag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 69);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.drpFontHeight);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.drpScale);
            this.Controls.Add(this.drpImgNum);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.drpNum);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "DetailTag";
            this.Text = "详图符号";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox drpFontHeight;
        private System.Windows.Forms.Label label6;
        private ZENTANOR.DotNetDll.WinForms.NumericComBox drpScale;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpNum;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpImgNum;
        private System.Windows.Forms.CheckBox checkBox1;
    }
}
