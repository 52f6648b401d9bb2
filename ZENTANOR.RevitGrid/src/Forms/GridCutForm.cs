/*
 * A modeless Revit dialog that collects grid-cutting options and starts the cut when the form
 * loads. The designer code builds three radio buttons for the cut mode, a forced-closing checkbox
 * and a selection control. On load, saved form values are restored, the checkbox state is synced,
 * and GridCutManage.GridCut receives this form through ExecuteCommand. GridCut reads the choices
 * back through IsRectangle and IsBlock.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.ComponentModel;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitGrid.Forms
{
    public class GridCutForm : RevitBaseDll.WinForms.ModelessForm
    {
        #region InitializeComponent
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private ZENTANOR.RevitBaseDll.UserControls.SelectControl selectControl1;
        private System.Windows.Forms.RadioButton rdoMore;
        private System.Windows.Forms.RadioButton rdoRec;
        private System.Windows.Forms.CheckBox chkBlock;
        private System.Windows.Forms.RadioButton radioButton1;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoMore = new System.Windows.Forms.RadioButton();
            this.rdoRec = new System.Windows.Forms.RadioButton();
            this.chkBlock = new System.Windows.Forms.CheckBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.selectControl1 = new ZENTANOR.RevitBaseDll.UserControls.SelectControl();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.rdoMore);
            this.groupBox1.Controls.Add(this.rdoRec);
            this.groupBox1.Location = new System.Drawing.Point(4, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(326, 64);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "剪裁方式";
            // 
            // rdoMore
            // 
            this.rdoMore.AutoSize = true;
            this.rdoMore.Location = new System.Drawing.Point(230, 30);
            this.rdoMore.Name = "rdoMore";
            this.rdoMore.Size = new System.Drawing.Size(83, 16);
            this.rdoMore.TabIndex = 1;
            this.rdoMore.Text = "多边形剪裁";
            this.rdoMore.UseVisualStyleBackColor = true;
            this.rdoMore.CheckedChanged += new System.EventHandler(this.rdoMore_CheckedChanged);
            // 
            // rdoRec
            // 
            this.rdoRec.AutoSize = true;
            this.rdoRec.Location = new System.Drawing.Point(129, 30);
            this.rdoRec.Name = "rdoRec";
            this.rdoRec.Size = new System.Drawing.Size(71, 16);
            this.rdoRec.TabIndex = 0;
            this.rdoRec.Text = "矩形剪裁";
            this.rdoRec.UseVisualStyleBackColor = true;
            this.rdoRec.CheckedChanged += new System.EventHandler(this.rdoMore_CheckedChanged);
            // 
            // chkBlock
            // 
            this.chkBlock.AutoSize = true;
            this.chkBlock.Location = new System.Drawing.Point(8, 20);
            this.chkBlock.Name = "chkBlock";
            this.chkBlock.Size = new System.Drawing.Size(246, 16);
            this.chkBlock.TabIndex = 1;
            this.chkBlock.Text = "强制封闭(多边形时,自动连接起点和终点)";
            this.chkBlock.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(16, 30);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(83, 16);
            this.radioButton1.TabIndex = 2;
            this.radioButton1.Text = "绘制剪裁线";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkBlock);
            this.groupBox2.Location = new System.Drawing.Point(4, 78);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(326, 49);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "剪裁参数";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.selectControl1);
            this.groupBox3.Location = new System.Drawing.Point(4, 133);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(326, 64);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "轴线选择方式";
            // 
            // selectControl1
            // 
            this.selectControl1.HasFrame = true;
            this.selectControl1.HasMulti = false;
            this.selectControl1.HasSingle = true;
            this.selectControl1.Location = new System.Drawing.Point(16, 13);
            this.selectControl1.Name = "selectControl1";
            this.selectControl1.SelectStyle = ZENTANOR.RevitBaseDll.UserControls.SelectStyle.None;
            this.selectControl1.Size = new System.Drawing.Size(216, 45);
            this.selectControl1.TabIndex = 0;
            // 
            // GridCutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 199);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "GridCutForm";
            this.Text = "轴线剪裁";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Controls are created before AutoConfigForm runs. Data loading waits until OnLoad.
        /// </summary>
        public GridCutForm()
        {
            this.InitializeComponent();
            this.AutoConfigForm();
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event first, so Load subscribers run before InitData.
            base.OnLoad(e);
            this.InitData();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

        }

        protected virtual void InitData()
        {
            this.LoadFormData();
            // Calling the handler directly syncs chkBlock's enabled state with the loaded radio
            // choice, since loading values may not raise CheckedChanged.
            this.rdoMore_CheckedChanged(null, null);
            // The cut runs through ExecuteCommand once on load, reading IsRectangle and IsBlock
            // from this form, so data must be loaded first.
            base.ExecuteCommand(() =>
            {
                // A new manager is built on each run from this.wrapper.
                ZENTANOR.RevitGrid.Manages.GridCutManage grid = new ZENTANOR.RevitGrid.Manages.GridCutManage(this.wrapper);
                return grid.GridCut(this);
            });

        }

        #region 基本属性
        /// <summary>
        /// False when either radioButton1 or rdoMore is checked, not only for polygon mode.
        /// </summary>
        public bool IsRectangle
        {
            get
            {
                return this.rdoRec.Checked;
            }
        }

        public bool IsBlock
        {
            get
            {
                // Reads Checked even while chkBlock is disabled, so a value loaded earlier is
                // still reported in the other two modes.
                return this.chkBlock.Checked;
            }
        }
        #endregion



        /// <summary>
        /// Both rdoRec and rdoMore use this handler; forced closing only applies to polygon
        /// clipping, so the checkbox is enabled only while rdoMore is checked.
        /// </summary>
        private void rdoMore_CheckedChanged(object sender, EventArgs e)
        {
            // radioButton1 has no handler of its own. Switching from rdoMore to it still unchecks
            // rdoMore, which raises this handler and disables the box. With the default
            // radioButton1 checked, rdoMore is false, so chkBlock starts disabled.
            chkBlock.Enabled = this.rdoMore.Checked;
        }


    }
}
