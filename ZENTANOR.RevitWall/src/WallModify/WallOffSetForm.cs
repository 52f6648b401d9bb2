/*
 * Collects how a wall should be offset: an optional distance in millimetres and a base line chosen
 * by button. LoadFormData runs on load, and on close SaveFormData runs before the form disposes
 * itself. Clicking a base-line button stores a code in i and hides the form instead of closing it,
 * so the caller can then read i, ByDistance and Distance.
 */
namespace ZENTANOR.RevitWall.WallModify
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ZENTANOR.RevitBaseDll.WinForms;
    using ZENTANOR.DotNetDll;
   

    public class WallOffSetForm : ModelessForm
    {

        private IContainer components;
        private CheckBox chkOffSet;
        private NumericTextBox txtDistance;
        private Label label1;
        private GroupBox groupBox1;
        private Button btnStruOuter;
        private Button btnStruCenter;
        private Button btnArcInside;
        private Button btnArcOuter;
        private Button btnArcCenter;
        private Button btnStruInside;

        /// <summary>
        /// Base-line code set by btn_click: 0 for a center line, 3 for an inside edge, 2 for an
        /// outer edge. It starts at 0 and keeps its last value when a clicked caption matches no
        /// case.
        /// </summary>
        public int i;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkOffSet = new System.Windows.Forms.CheckBox();
            this.txtDistance = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnStruInside = new System.Windows.Forms.Button();
            this.btnStruOuter = new System.Windows.Forms.Button();
            this.btnStruCenter = new System.Windows.Forms.Button();
            this.btnArcInside = new System.Windows.Forms.Button();
            this.btnArcOuter = new System.Windows.Forms.Button();
            this.btnArcCenter = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkOffSet
            // 
            this.chkOffSet.AutoSize = true;
            this.chkOffSet.Location = new System.Drawing.Point(6, 5);
            this.chkOffSet.Name = "chkOffSet";
            this.chkOffSet.Size = new System.Drawing.Size(72, 16);
            this.chkOffSet.TabIndex = 0;
            this.chkOffSet.Text = "偏移距离";
            this.chkOffSet.UseVisualStyleBackColor = true;
            this.chkOffSet.CheckedChanged += new System.EventHandler(this.chkOffSet_CheckedChanged);
            // 
            // txtDistance
            // 
            this.txtDistance.EnableContextMenu = true;
            this.txtDistance.EnablePaste = true;
            this.txtDistance.isintegral = false;
            this.txtDistance.IsNegativeNumber = false;
            this.txtDistance.Isreadonly = true;
            this.txtDistance.Location = new System.Drawing.Point(84, 3);
            this.txtDistance.MaxValue = null;
            this.txtDistance.MinValue = null;
            this.txtDistance.Name = "txtDistance";
            this.txtDistance.PointNumber = -1;
            this.txtDistance.Size = new System.Drawing.Size(100, 21);
            this.txtDistance.TabIndex = 1;
            this.txtDistance.Value = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(190, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "(mm)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnStruInside);
            this.groupBox1.Controls.Add(this.btnStruOuter);
            this.groupBox1.Controls.Add(this.btnStruCenter);
            this.groupBox1.Controls.Add(this.btnArcInside);
            this.groupBox1.Controls.Add(this.btnArcOuter);
            this.groupBox1.Controls.Add(this.btnArcCenter);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(225, 129);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基点位置";
            // 
            // btnStruInside
            // 
            this.btnStruInside.Location = new System.Drawing.Point(123, 101);
            this.btnStruInside.Name = "btnStruInside";
            this.btnStruInside.Size = new System.Drawing.Size(90, 23);
            this.btnStruInside.TabIndex = 5;
            this.btnStruInside.Text = "结构墙内边线";
            this.btnStruInside.UseVisualStyleBackColor = true;
            this.btnStruInside.Click += new System.EventHandler(this.btn_click);
            // 
            // btnStruOuter
            // 
            this.btnStruOuter.Location = new System.Drawing.Point(123, 57);
            this.btnStruOuter.Name = "btnStruOuter";
            this.btnStruOuter.Size = new System.Drawing.Size(90, 23);
            this.btnStruOuter.TabIndex = 4;
            this.btnStruOuter.Text = "结构墙外边线";
            this.btnStruOuter.UseVisualStyleBackColor = true;
            this.btnStruOuter.Click += new System.EventHandler(this.btn_click);
            // 
            // btnStruCenter
            // 
            this.btnStruCenter.Location = new System.Drawing.Point(123, 17);
            this.btnStruCenter.Name = "btnStruCenter";
            this.btnStruCenter.Size = new System.Drawing.Size(90, 23);
            this.btnStruCenter.TabIndex = 3;
            this.btnStruCenter.Text = "结构墙中心线";
            this.btnStruCenter.UseVisualStyleBackColor = true;
            this.btnStruCenter.Click += new System.EventHandler(this.btn_click);
            // 
            // btnArcInside
            // 
            this.btnArcInside.Location = new System.Drawing.Point(6, 101);
            this.btnArcInside.Name = "btnArcInside";
            this.btnArcInside.Size = new System.Drawing.Size(90, 23);
            this.btnArcInside.TabIndex = 2;
            this.btnArcInside.Text = "建筑墙内边线";
            this.btnArcInside.UseVisualStyleBackColor = true;
            this.btnArcInside.Click += new System.EventHandler(this.btn_click);
            // 
            // btnArcOuter
            // 
            this.btnArcOuter.Location = new System.Drawing.Point(6, 57);
            this.btnArcOuter.Name = "btnArcOuter";
            this.btnArcOuter.Size = new System.Drawing.Size(90, 23);
            this.btnArcOuter.TabIndex = 1;
            this.btnArcOuter.Text = "建筑墙外边线";
            this.btnArcOuter.UseVisualStyleBackColor = true;
            this.btnArcOuter.Click += new System.EventHandler(this.btn_click);
            // 
            // btnArcCenter
            // 
            this.btnArcCenter.Location = new System.Drawing.Point(6, 17);
            this.btnArcCenter.Name = "btnArcCenter";
            this.btnArcCenter.Size = new System.Drawing.Size(90, 23);
            this.btnArcCenter.TabIndex = 0;
            this.btnArcCenter.Text = "建筑墙中心线";
            this.btnArcCenter.UseVisualStyleBackColor = true;
            this.btnArcCenter.Click += new System.EventHandler(this.btn_click);
            // 
            // WallOffSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(225, 159);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDistance);
            this.Controls.Add(this.chkOffSet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "WallOffSetForm";
            this.Text = "墙偏移";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public WallOffSetForm()
        {
            InitializeComponent();
            this.AutoConfigForm();
        }
        /// <summary>
        /// 获取按距离偏移
        /// </summary>
        public bool ByDistance
        {
            get
            {
                return this.chkOffSet.Checked;
            }
        }
        /// <summary>
        /// 获取偏移距离
        /// </summary>
        public double Distance
        {
            get
            {
                // Parses the raw text even while the box is disabled. chkOffSet_CheckedChanged
                // writes "0" into an empty box when the checkbox is ticked.
                return this.txtDistance.Text.ToDouble();
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.LoadFormData();
            // This check comes after LoadFormData, so the box's enabled state matches the checkbox
            // state as loaded.
            if (!this.chkOffSet.Checked)
            {
                this.txtDistance.Enabled = false;
            }

        }

        protected override void OnClosed(EventArgs e)
        {
            this.SaveFormData();
            this.Dispose();
            base.OnClosed(e);
        }

        private void btn_click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            // Matching is on the caption, so the architectural and structural buttons of each kind
            // give the same code. Editing a button's Text breaks its mapping.
            switch(btn.Text)
            {
                case "建筑墙中心线":
                case "结构墙中心线":
                    i = 0;
                    break;
                case "建筑墙内边线":
                case "结构墙内边线":
                    i = 3;
                    break;
                case "建筑墙外边线":
                case "结构墙外边线":
                    i = 2;
                    break;
                default:

                    break;

            }
            this.Visible = false;

        }
        

        private void chkOffSet_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chkOffSet.Checked)
            {
                this.txtDistance.Enabled = false;
            }
            else
            {
                if (!this.txtDistance.Enabled)
                {
                    this.txtDistance.Enabled = true;
                }
                if (string.IsNullOrEmpty(this.txtDistance.Text))
                {
                    this.txtDistance.Text = "0";
                }
            }
        }

    }
}
