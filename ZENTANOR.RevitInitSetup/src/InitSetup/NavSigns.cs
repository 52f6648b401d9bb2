/*
 * Provides the settings page for annotation symbols: four drop-down lists for font, text height,
 * width ratio and circle diameter. The Load handler fills each list and picks its default. Through
 * IDataProvide, the host dialog validates the page, collects its values into a dictionary keyed by
 * control name, and writes stored values back later. Every value is handled as a string, from the
 * list entries through saving and loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Configration;
using System.Linq;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.RevitInitSetup.InitSetup
{
    /// <summary>
    /// Settings page for annotation symbols: font, text height, width ratio and circle diameter,
    /// all kept as strings.
    /// </summary>
    public class NavSigns : UserControl, IDataProvide
    {

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        /// <summary>
        /// Circle diameter choice, labelled by label4; its list runs from 6.0 to 16.0.
        /// </summary>
        private ComboBox drpRound;
        private ComboBox drpFontFamily;
        private ComboBox drpFontScale;
        private ComboBox drpFontSize;
        private PictureBox pictureBox1;

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Initialize
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.drpRound = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpFontFamily = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpFontScale = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpFontSize = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(161, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "文字字体";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(173, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "宽高比";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(161, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 13;
            this.label3.Text = "文字高度";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(161, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "圆圈直径";
            // 
            // drpRound
            // 
            this.drpRound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpRound.FormattingEnabled = true;
            this.drpRound.Location = new System.Drawing.Point(220, 110);
            this.drpRound.Name = "drpRound";
            this.drpRound.Size = new System.Drawing.Size(106, 20);
            this.drpRound.TabIndex = 18;
            // 
            // drpFontFamily
            // 
            this.drpFontFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpFontFamily.FormattingEnabled = true;
            this.drpFontFamily.Location = new System.Drawing.Point(220, 10);
            this.drpFontFamily.Name = "drpFontFamily";
            this.drpFontFamily.Size = new System.Drawing.Size(106, 20);
            this.drpFontFamily.TabIndex = 15;
            // 
            // drpFontScale
            // 
            this.drpFontScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpFontScale.FormattingEnabled = true;
            this.drpFontScale.Location = new System.Drawing.Point(220, 75);
            this.drpFontScale.Name = "drpFontScale";
            this.drpFontScale.Size = new System.Drawing.Size(106, 20);
            this.drpFontScale.TabIndex = 17;
            // 
            // drpFontSize
            // 
            this.drpFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpFontSize.FormattingEnabled = true;
            this.drpFontSize.Location = new System.Drawing.Point(220, 41);
            this.drpFontSize.Name = "drpFontSize";
            this.drpFontSize.Size = new System.Drawing.Size(106, 20);
            this.drpFontSize.TabIndex = 16;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.Image = global::ZENTANOR.RevitInitSetup.Properties.Resources._2012_02_23_288;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(149, 137);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // NavSigns
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.drpRound);
            this.Controls.Add(this.drpFontFamily);
            this.Controls.Add(this.drpFontScale);
            this.Controls.Add(this.drpFontSize);
            this.Name = "NavSigns";
            this.Size = new System.Drawing.Size(329, 238);
            this.Load += new System.EventHandler(this.NavSigns_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public NavSigns()
        {
            InitializeComponent();
        }

        private void NavSigns_Load(object sender, EventArgs e)
        {
            // LoadSignParams clears the lists and resets each box to its default, so it must run
            // before LoadData or the loaded values are lost.
            LoadSignParams();
        }

        /// <summary>
        /// 加载配置参数
        /// </summary>
        private void LoadSignParams()
        {
            string[] fonts = PubMethod.GetFontFamilyNames();
            // Entries are fixed strings with one decimal place. The same text is what SaveData
            // stores and LoadData puts back, for example "6.0", never the number 6.
            string[] fontsize = { "1.0", "1.5", "2.0", "2.5", "3.0", "3.5", "4.0", "5.0", "6.0", "7.0", "8.0", "9.0", "10.0" };
            string[] fontscale = { "0.4", "0.5", "0.6", "0.7", "0.8", "0.9", "1.0", "1.2", "1.5", "2.0", "3.0", };
            string[] round = { "6.0", "7.0", "8.0", "9.0", "10.0", "11.0", "12.0", "13.0", "14.0", "15.0", "16.0", };


            // Clearing first keeps each list free of duplicate entries if this method runs more
            // than once.
            this.drpFontFamily.Items.Clear();
            this.drpFontFamily.Items.AddRange(fonts);
            // Each default must be an entry in its list, because these boxes are drop-down lists.
            this.drpFontFamily.Text = "宋体";

            this.drpFontSize.Items.Clear();
            this.drpFontSize.Items.AddRange(fontsize);
            this.drpFontSize.Text = "6.0";

            this.drpFontScale.Items.Clear();
            this.drpFontScale.Items.AddRange(fontscale);
            this.drpFontScale.Text = "0.7";

            this.drpRound.Items.Clear();
            this.drpRound.Items.AddRange(round);
            this.drpRound.Text = "10.0";
        }

        #region IDataProvide 成员

        public string ConfigName
        {
            // The type's full name is the key under which this page's data is stored; renaming or
            // moving the class orphans saved settings.
            get { return this.GetType().FullName; }
        }

        public bool ValidateData()
        {
            // Only a non-blank value is required; the values are not parsed as numbers.
            if (drpFontFamily.Text.Trim().Length <= 0) return false;
            // Trimming makes a whitespace-only value such as "  " count as blank, since it trims
            // to length 0 and fails the check.
            if (drpFontSize.Text.Trim().Length <= 0) return false;
            if (drpFontScale.Text.Trim().Length <= 0) return false;
            if (drpRound.Text.Trim().Length <= 0) return false;
            return true;
        }

        public bool SaveData(Dictionary<string, object> datas)
        {
            if (datas == null) throw new ArgumentNullException("datas");
            // SaveData validates on its own as well. A false return here makes
            // InitSetups.SaveConfig abandon the whole save, even when it is called without
            // ValidateConfig first.
            if (!ValidateData()) return false;
            // Keys are the control Names, so renaming a box breaks loading of earlier saves. Add
            // throws on an existing key, so the dictionary must arrive without these keys.
            datas.Add(drpFontFamily.Name, drpFontFamily.Text);
            // With the defaults, the dictionary ends up holding four entries: drpFontFamily "宋体",
            // drpFontSize "6.0", drpFontScale "0.7" and drpRound "10.0".
            datas.Add(drpFontSize.Name, drpFontSize.Text);
            datas.Add(drpFontScale.Name, drpFontScale.Text);
            datas.Add(drpRound.Name, drpRound.Text);
            return true;
        }

        public bool LoadData(Dictionary<string, object> datas)
        {
            // Null or empty data keeps the defaults. Otherwise all four keys must be present,
            // since the indexer throws on a missing one; a null value leaves that box unchanged.
            if (datas == null || datas.Count <= 0) return true;
            // Stored values go straight into Text without passing through ValidateData. ToString
            // returns the saved strings unchanged.
            if (datas[drpFontFamily.Name] != null) drpFontFamily.Text = datas[drpFontFamily.Name].ToString();
            if (datas[drpFontSize.Name] != null) drpFontSize.Text = datas[drpFontSize.Name].ToString();
            if (datas[drpFontScale.Name] != null) drpFontScale.Text = datas[drpFontScale.Name].ToString();
            if (datas[drpRound.Name] != null) drpRound.Text = datas[drpRound.Name].ToString();
            // Every path that does not throw reports success, so the caller never sees a false
            // result from this method.
            return true;
        }

        #endregion


    }
}
