/*
 * Runs a modeless grid-labelling command. On load, the form restores its saved values and hands
 * Execute to ExecuteCommand. Execute asks selectControl1 for elements from the Revit selection,
 * filtered to grids. It then passes them, with the txtGridName text, to GridUtil.SubareaGrid and
 * returns that result. The util field keeps one GridUtil across runs, built from the base form's
 * wrapper.
 */
#region
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.UserControls;
using ZENTANOR.RevitBaseDll.WinForms;
#endregion

namespace ZENTANOR.RevitGrid.Forms
{
    /// <summary>
    /// Modeless form that labels the picked grids with the zone number typed in txtGridName.
    /// </summary>
    public class GridSubarea : ModelessForm
    {
        GridUtil util;
        #region 控件生成

        System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the designer components only on explicit disposal, then always calls the base
        /// form's Dispose.
        /// </summary>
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
            this.selectControl1 = new ZENTANOR.RevitBaseDll.UserControls.SelectControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtGridName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectControl1
            // 
            this.selectControl1.HasFrame = true;
            this.selectControl1.HasMulti = true;
            this.selectControl1.HasSingle = true;
            this.selectControl1.Location = new System.Drawing.Point(25, 13);
            this.selectControl1.Name = "selectControl1";
            this.selectControl1.SelectStyle = ZENTANOR.RevitBaseDll.UserControls.SelectStyle.Single;
            this.selectControl1.Size = new System.Drawing.Size(216, 45);
            this.selectControl1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.selectControl1);
            this.groupBox1.Location = new System.Drawing.Point(12, 39);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(254, 61);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选择方式";
            // 
            // txtGridName
            // 
            this.txtGridName.Location = new System.Drawing.Point(76, 12);
            this.txtGridName.Name = "txtGridName";
            this.txtGridName.Size = new System.Drawing.Size(190, 21);
            this.txtGridName.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "分区轴号";
            // 
            // GridSubarea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(275, 106);
            this.Controls.Add(this.txtGridName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "GridSubarea";
            this.Text = "分区轴号标注";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private SelectControl selectControl1;
        private GroupBox groupBox1;
        private TextBox txtGridName;
        public Label label1;
        #endregion


        public GridSubarea()
            : base()
        {
            InitializeComponent();
            AutoConfigForm();

        }

        /// <summary>
        /// 加载form
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, so the form's own load handling finishes before InitData
            // reads saved values and starts the pick.
            base.OnLoad(e);
            //获取读取上一次form保存的数据
            InitData();
        }
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

        }
        protected virtual void InitData()
        {
           LoadFormData();

            // Saved form values are loaded before Execute starts, so the zone number box is filled
            // before the pick prompt appears.
            ExecuteCommand(() => { return Execute(); });

        }
        private Result Execute()
        {
           // GridUtil is created on the first run and reused for later runs of this form.
           if (util == null)
            {
                util = new GridUtil(wrapper);
            }
            // The pick finishes before txtGridName is read, so the zone number must be typed
            // first, as the prompt says.
            List<Element> selectEleme = selectControl1.GetSelects(wrapper.UIApp,ZENTANOR.RevitBaseDll.Extends.SelectionFilters.Grid,"请填写分区轴号后,选择轴线。");
            // An empty txtGridName reaches SubareaGrid as an empty string, not null, because
            // TextBox.Text does not return null.
            return util.SubareaGrid(selectEleme, txtGridName.Text);
        }


    }
}
