/*
 * Shows a fixed-size dialog of column-foot images for the given ZJTypes and turns the clicked
 * image's key into a ZJTypeDetails value. The constructor stores the type, and the Load event then
 * fills the image grid with keyed images chosen by that type. A click carrying event data sets
 * DialogResult to OK, which closes the form when it is shown modally. The caller then reads
 * ZJTypeDetail, which maps the grid's SelectedKey to a detail.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.RevitColumn.STS
{
    /// <summary>
    /// 选择类型窗体
    /// </summary>
    public class SelectZjDetailTypes : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutImages tableLayoutImages1;
        private ZJTypes zjType;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutImages1 = new TableLayoutImages();
            this.SuspendLayout();
            // 
            // tableLayoutImages1
            // 
            this.tableLayoutImages1.AutoScroll = true;
            this.tableLayoutImages1.Dock = DockStyle.Fill;
            this.tableLayoutImages1.Location = new Point(0, 0);
            this.tableLayoutImages1.Name = "tableLayoutImages1";
            this.tableLayoutImages1.Size = new Size(739, 194);
            this.tableLayoutImages1.TabIndex = 0;
            this.tableLayoutImages1.ImageClicked += new EventHandler<EventArgs>(this.tableLayoutImages1_ImageClicked);
            // 
            // SelectZjDetailTypes
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(739, 194);
            this.Controls.Add(this.tableLayoutImages1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectZjDetailTypes";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "柱脚样式";
            this.Load += new EventHandler(this.SelectZjDetailTypes_Load);
            this.ResumeLayout(false);
        }

        public SelectZjDetailTypes(ZJTypes zjType)
        {
            InitializeComponent();
            this.zjType = zjType;
        }

        /// <summary>
        /// J1 and G1 give T1, J2 and G2 give T2, and J3 gives T3, so the same detail value can come
        /// from either family. Any other key falls back to T1, including a key from no click at
        /// all.
        /// </summary>
        public ZJTypeDetails ZJTypeDetail
        {
            get
            {
                string type = this.tableLayoutImages1.SelectedKey;
                switch (type)
                {
                    case "J1":
                        return ZJTypeDetails.T1;
                    case "J2":
                        return ZJTypeDetails.T2;
                    case "J3":
                        return ZJTypeDetails.T3;
                    case "G1":
                        return ZJTypeDetails.T1;
                    case "G2":
                        return ZJTypeDetails.T2;
                }
                return ZJTypeDetails.T1;
            }
        }

        private void LoadImages()
        {
            Dictionary<string, Image> images = new Dictionary<string, Image>();

            // The keys added here must match the strings matched in ZJTypeDetail. Any other zjType
            // leaves the dictionary empty, so the grid gets no images.
            switch (zjType)
            {
                case ZJTypes.JiaoJie:
                    images.Add("J1", Res.ZJRes.J1);
                    images.Add("J2", Res.ZJRes.J2);
                    images.Add("J3", Res.ZJRes.J3);
                    break;
                case ZJTypes.GangJie:
                    images.Add("G1", Res.ZJRes.G1);
                    images.Add("G2", Res.ZJRes.G2);
                    break;
            }

            this.tableLayoutImages1.LoadImages(images, 3, new Size(240, 185));
        }

        private void SelectZjDetailTypes_Load(object sender, EventArgs e)
        {
            LoadImages();
        }

        private void tableLayoutImages1_ImageClicked(object sender, EventArgs e)
        {
            // A click whose args are null or EventArgs.Empty is ignored, so the dialog stays open.
            if (e != null && e != EventArgs.Empty)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
